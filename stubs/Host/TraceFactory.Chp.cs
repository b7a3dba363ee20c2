// Stand-in for the host framework's trace factory: the spectrum trace of the channel power measurement (the
// occupied bandwidth measurement makes its trace with it too). A plain replacement written from the plug-in's
// calls, not the real host framework.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static partial class TraceFactory
    {
        /// <summary>One spectrum, plotted against the mode's center frequency and reference level; the stand-in host draws no axes.</summary>
        public static ITrace CreateChPTrace(IDriverAttribute spectrumAttribute, IDriverAttribute centerFrequencyAttribute, IDriverAttribute referenceLevelAttribute, IEnumerable<IDriverAttribute> attributesDeterminingTraceAvailability, bool showTraceHorzOffset, IMarkerCollection markerCollection, long resultsRetrieverTypeIndex, string traceLabel, string documentationLink)
        {
            return CreateTrace(traceLabel, documentationLink, new[] { spectrumAttribute }, attributesDeterminingTraceAvailability);
        }
    }
}
