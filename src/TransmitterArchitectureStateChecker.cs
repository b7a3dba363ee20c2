/*
 * Narrows the base checker's visibility to the case where the transmitter architecture attribute
 * holds the LOperSubblock value. The attribute is found by a fixed tag with no selector map, then
 * cached for later calls. CheckState fetches it only when the base reports visible.
 * GetAttributesCausingVisibilityChange fetches it regardless and returns it as the only entry.
 */
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    public class TransmitterArchitectureStateChecker : RFSigAn.BaseEnabledStateChecker
    {
        private readonly string _transmitterArchitectureTag = AttributeTag.Advanced_TransmitterArchitecture.ToString();
        private EnumAttribute<long> _transmitterArchitectureAttribute;

        public TransmitterArchitectureStateChecker()
        {
        }

        public override void CheckState(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                _transmitterArchitectureAttribute = _transmitterArchitectureAttribute ??
                    (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTag(attributes, _transmitterArchitectureTag);

                // The attribute's long current value must equal 1, the LOperSubblock value below.
                // Enabled stays as the base computed it.
                visible = _transmitterArchitectureAttribute.CurrentValue == (long)TransmitterArchitecture.LOperSubblock;
            }
        }

        public override IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes)
        {
            _transmitterArchitectureAttribute = _transmitterArchitectureAttribute ??
                    (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTag(attributes, _transmitterArchitectureTag);

            return new List<InstrumentFramework.RFSigAn.IDriverAttribute>() { _transmitterArchitectureAttribute };
        }

        /// <summary>
        /// Only LOperSubblock, with value 1, is used in the comparison above; any other stored
        /// value hides the setting.
        /// </summary>
        private enum TransmitterArchitecture
        {
            LOperComponentCarrier = 0,
            LOperSubblock = 1
        }
    }
}
