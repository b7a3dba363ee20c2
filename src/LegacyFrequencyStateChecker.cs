/*
 * Narrows the base checker's visibility with one boolean attribute found by the tag given at
 * construction. The setting is visible only when the base reports it visible and that attribute's
 * current value equals the boolean given at construction. Whichever of CheckState or
 * GetAttributesCausingVisibilityChange runs first looks the attribute up and stores it in a field.
 * Later calls reuse the stored instance, even when they are passed a different attribute
 * collection.
 */
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    internal sealed class LegacyFrequencyStateChecker : RFSigAn.BaseEnabledStateChecker
    {
        /// <summary>
        /// The attribute value that makes the setting visible. With false, the setting shows only
        /// while the attribute reads false.
        /// </summary>
        private readonly bool _valueDeterminingVisibility;
        private readonly string _legacyFrequencyAuthoredTag;
        private BooleanAttribute _legacyFrequencyAuthoredAttribute;

        public LegacyFrequencyStateChecker(string legacyFrequencyAuthoredTag, bool valueDeterminingVisibility)
        {
            _valueDeterminingVisibility = valueDeterminingVisibility;
            _legacyFrequencyAuthoredTag = legacyFrequencyAuthoredTag;
        }

        public override void CheckState(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            if (_legacyFrequencyAuthoredAttribute == null)
            {
                _legacyFrequencyAuthoredAttribute = (BooleanAttribute)RFSigAn.AttributeUtility.GetAttributeFromTag(attributes, _legacyFrequencyAuthoredTag);
            }

            base.CheckState(attributes, deviceCapabilities, out bool baseVisible, out enabled);

            // Enabled is passed through from the base unchanged; only visibility is narrowed here.
            visible = baseVisible && (_legacyFrequencyAuthoredAttribute.CurrentValue == _valueDeterminingVisibility);
        }

        public override IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes)
        {
            if (_legacyFrequencyAuthoredAttribute == null)
            {
                _legacyFrequencyAuthoredAttribute = (BooleanAttribute)RFSigAn.AttributeUtility.GetAttributeFromTag(attributes, _legacyFrequencyAuthoredTag);
            }

            return new List<InstrumentFramework.RFSigAn.IDriverAttribute>() { _legacyFrequencyAuthoredAttribute };
        }
    }
}
