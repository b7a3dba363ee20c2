// Stand-in for the host framework's trace factory: the power-against-time trace of the transmit power
// measurement. A plain replacement written from the plug-in's calls, not the real host framework.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static partial class TraceFactory
    {
        /// <summary>One waveform, plotted against the mode's reference level; the stand-in host draws no axes.</summary>
        public static ITrace CreateTxpTrace(IDriverAttribute powerTraceAttribute, IDriverAttribute referenceLevelAttribute, IEnumerable<IDriverAttribute> attributesDeterminingTraceAvailability, string traceLabel, string documentationLink)
        {
            return CreateTrace(traceLabel, documentationLink, new[] { powerTraceAttribute }, attributesDeterminingTraceAvailability);
        }
    }
}
