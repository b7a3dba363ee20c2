// Stand-in for the host framework's attribute factory: the waveform trace data attribute the transmit power
// measurement's trace holds. A plain replacement written from the plug-in's calls, not the real host framework.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static partial class AttributeFactory
    {
        public static IRFmxAttribute CreateFloatWaveformAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool isResult, string displayName, string tag, string folder, IStateChecker stateChecker, FetchAnalogWaveformDelegate fetchWaveform, IUnitsChecker unitsChecker)
        {
            return new FloatWaveformAttribute(access.Access, updateBehavior, selector, displayName, tag, folder, stateChecker, fetchWaveform, unitsChecker);
        }
    }
}
