// Stand-in for the host framework's trace factory: the power vs time trace (signal power, absolute limit and
// windowed signal power of each subblock's carriers). A plain replacement written from the plug-in's calls, not the
// real host framework.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static partial class TraceFactory
    {
        /// <summary>The waveforms in the groups of the repeated collection on one plot; the stand-in host draws no axes.</summary>
        public static ITrace CreatePvtTrace(IRepeatedAttributesCollection traceCollection, IDriverAttribute referenceLevelAttribute, IEnumerable<IDriverAttribute> attributesDeterminingTraceAvailability, string traceLabel, string documentationLink)
        {
            return CreateTrace(traceLabel, documentationLink, null, attributesDeterminingTraceAvailability, new[] { traceCollection });
        }
    }
}
