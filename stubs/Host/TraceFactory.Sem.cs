// Stand-in for the host framework's trace factory: the spectral emission mask trace (the spectrum and the composite
// mask). A plain replacement written from the plug-in's calls, not the real host framework.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static partial class TraceFactory
    {
        /// <summary>The spectrum and its composite mask on one plot; the stand-in host draws no axes or markers.</summary>
        public static ITrace CreateSemTrace(IDriverAttribute spectrumAttribute, IDriverAttribute compositeMaskAttribute, IDriverAttribute centerFrequencyAttribute, IDriverAttribute referenceLevelAttribute, IEnumerable<IDriverAttribute> attributesDeterminingTraceAvailability, bool showTraceHorzOffset, IMarkerCollection markerCollection, long resultsRetrieverTypeIndex, string traceLabel, string documentationLink)
        {
            return CreateTrace(traceLabel, documentationLink, new[] { spectrumAttribute, compositeMaskAttribute }, attributesDeterminingTraceAvailability);
        }
    }
}
