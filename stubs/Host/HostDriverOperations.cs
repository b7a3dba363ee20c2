// Stand-in for the host framework's driver operations: what the host hands to attributes and traces. It holds
// the instrument session and the plug-in's mode operations, and reads and writes attribute values on the
// session. A plain replacement written from the plug-in's calls, not the real host framework.
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.NRFamily;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public sealed class HostDriverOperations : IDriverOperations
    {
        public HostDriverOperations(RFmxInstrMX session, IModeOperations modeOperations)
        {
            Session = session;
            ModeOperations = modeOperations;
        }

        public RFmxInstrMX Session { get; }

        public IModeOperations ModeOperations { get; }

        public int SetAttribute(string selectorString, int attributeId, object value)
        {
            return Session.SetAttribute(selectorString, attributeId, value);
        }

        public int GetAttribute(string selectorString, int attributeId, out object value)
        {
            return Session.GetAttribute(selectorString, attributeId, out value);
        }

        /// <summary>True when any legacy per-subblock attribute the mode names was written on the instrument.</summary>
        public bool IsAnyLegacyCenterFrequencyAttributesAuthored()
        {
            if (!(ModeOperations is ILegacyFrequencyOperations legacy))
            {
                return false;
            }

            var signal = SelectorStringUtility.BuildSignalString(ModeOperations.ActiveSignalName);
            Session.GetAttribute(signal, legacy.NumberOfSubblockAttributeId, out object count);
            var subblocks = count == null ? 1 : System.Convert.ToInt32(count);
            return Enumerable.Range(0, subblocks).Any(subblock => legacy.LegacyPerSubblockAttributeIds.Any(id =>
                Session.IsAttributeWritten(SelectorStringUtility.AppendSelectorString(signal, "subblock" + subblock), id)));
        }
    }

    /// <summary>The notification collection the host hands to a run; the plug-in adds none.</summary>
    public sealed class InstrumentNotificationCollection : IInstrumentNotificationCollection
    {
    }
}
