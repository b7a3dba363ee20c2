/*
 * Narrows the base checker's visibility to the case where one scrambling ID mode enum attribute
 * holds a chosen ScramblingIDMode value. The attribute is found by the tag and selector map given
 * at construction. It is looked up when first needed and kept, so later calls ignore the
 * collection they are passed. CheckState fetches it only when the base reports visible.
 * GetAttributesCausingVisibilityChange fetches it regardless and returns it as a one-element list.
 */
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    public class ScramblingIDModeStateChecker : RFSigAn.BaseEnabledStateChecker
    {
        private readonly string _scramblingIdModeTag;
        /// <summary>
        /// Handed unchanged to the lookup with the tag to choose which attribute instance is meant.
        /// </summary>
        private readonly IDictionary<string, int> _selectorString;
        private readonly ScramblingIDMode _scramblingIdModeDeterminingVisibility;
        private EnumAttribute<long> _scramblingIdModeAttribute;

        public ScramblingIDModeStateChecker(string scramblingIdModeTag, IDictionary<string, int> selectorString, ScramblingIDMode scramblingIdModeDeterminingVisibility)
        {
            _scramblingIdModeTag = scramblingIdModeTag;
            _selectorString = selectorString;
            _scramblingIdModeDeterminingVisibility = scramblingIdModeDeterminingVisibility;
        }

        public override void CheckState(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                _scramblingIdModeAttribute = _scramblingIdModeAttribute ??
                    (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _scramblingIdModeTag, _selectorString);

                // The chosen mode is compared through its int value with the attribute's long
                // current value. A base-hidden setting never reaches this line and stays hidden,
                // and enabled is left as the base set it.
                visible = _scramblingIdModeAttribute.CurrentValue == ((int)_scramblingIdModeDeterminingVisibility);
            }
        }

        public override IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes)
        {
            _scramblingIdModeAttribute = _scramblingIdModeAttribute ??
                    (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _scramblingIdModeTag, _selectorString);

            return new List<InstrumentFramework.RFSigAn.IDriverAttribute>() { _scramblingIdModeAttribute };
        }
    }
}
