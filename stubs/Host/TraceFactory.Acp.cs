// Stand-in for the host framework's trace factory: the adjacent channel power trace (the spectrum and the
// absolute powers of each carrier and offset). A plain replacement written from the plug-in's calls, not the real
// host framework.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static partial class TraceFactory
    {
        /// <summary>The spectrum and the absolute-power traces on one plot; the stand-in host draws no axes, units or markers.</summary>
        public static ITrace CreateAcpTrace(IDriverAttribute spectrumAttribute, IDriverAttribute absolutePowerAttribute, IDriverAttribute centerFrequencyAttribute, IDriverAttribute referenceLevelAttribute, IEnumerable<IDriverAttribute> attributesDeterminingTraceAvailability, IDriverAttribute powerUnitsAttribute, bool showTraceHorzOffset, IMarkerCollection markerCollection, long resultsRetrieverTypeIndex, string traceLabel, string documentationLink)
        {
            return CreateTrace(traceLabel, documentationLink, new[] { spectrumAttribute, absolutePowerAttribute }, attributesDeterminingTraceAvailability);
        }
    }
}
