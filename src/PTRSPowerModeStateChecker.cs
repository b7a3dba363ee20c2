/*
 * Narrows the base checker's visibility to the case where one PTRS power-mode enum attribute holds
 * a chosen PTRSPowerMode value. The attribute is found by the tag and selector map given at
 * construction, then cached. CheckState fetches it only when the base reports visible.
 * GetAttributesCausingVisibilityChange fetches it regardless and returns it alone.
 */
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    public class PTRSPowerModeStateChecker : RFSigAn.BaseEnabledStateChecker
    {
        private readonly string _powerModeTag;
        /// <summary>
        /// Handed unchanged to the lookup together with the tag to select the attribute instance.
        /// </summary>
        private readonly IDictionary<string, int> _selectorString;
        private readonly PTRSPowerMode _powerModeDeterminingVisibility;
        private EnumAttribute<long> _powerModeAttribute;

        public PTRSPowerModeStateChecker(string powerModeTag, IDictionary<string, int> selectorString, PTRSPowerMode powerModeDeterminingVisibility)
        {
            _powerModeTag = powerModeTag;
            _selectorString = selectorString;
            _powerModeDeterminingVisibility = powerModeDeterminingVisibility;
        }

        public override void CheckState(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                _powerModeAttribute = _powerModeAttribute ??
                    (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _powerModeTag, _selectorString);

                // The chosen mode's int value is compared against the attribute's long current
                // value. Enabled is left as the base computed it.
                visible = _powerModeAttribute.CurrentValue == ((int)_powerModeDeterminingVisibility);
            }
        }

        public override IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes)
        {
            _powerModeAttribute = _powerModeAttribute ??
                (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _powerModeTag, _selectorString);

            return new List<InstrumentFramework.RFSigAn.IDriverAttribute>() { _powerModeAttribute };
        }
    }
}
