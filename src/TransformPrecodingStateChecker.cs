/*
 * Narrows the base checker's visibility with a transform precoding enabled attribute found by the
 * tag and selector map given at construction. The setting is visible when the base says so and the
 * attribute's current value equals the boolean given at construction. The attribute is looked up
 * when first needed and cached. CheckState fetches it only for base-visible settings.
 * GetAttributesCausingVisibilityChange fetches it regardless and returns it alone.
 */
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    public class TransformPrecodingStateChecker : RFSigAn.BaseEnabledStateChecker
    {
        private readonly string _transformPrecodingEnabledTag;
        private readonly IDictionary<string, int> _selectorString;
        /// <summary>
        /// The attribute value that keeps the setting visible. Passing true shows the setting only
        /// while transform precoding is enabled, and passing false shows it only while it is
        /// disabled.
        /// </summary>
        private readonly bool _transformPrecodingDeterminingVisibility;
        private BooleanAttribute _transformPrecodingEnabledAttribute;

        public TransformPrecodingStateChecker(string transformPrecodingEnabledTag, IDictionary<string, int> selectorString, bool transformPrecodingDeterminingVisibility)
        {
            _transformPrecodingEnabledTag = transformPrecodingEnabledTag;
            _selectorString = selectorString;
            _transformPrecodingDeterminingVisibility = transformPrecodingDeterminingVisibility;
        }

        public override void CheckState(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                _transformPrecodingEnabledAttribute = _transformPrecodingEnabledAttribute ??
                    (BooleanAttribute)RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _transformPrecodingEnabledTag, _selectorString);

                // Enabled is unaffected; a base-hidden setting skips this check and stays hidden.
                visible = _transformPrecodingEnabledAttribute.CurrentValue == _transformPrecodingDeterminingVisibility;
            }
        }

        public override IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes)
        {
            _transformPrecodingEnabledAttribute = _transformPrecodingEnabledAttribute ??
                    (BooleanAttribute)RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _transformPrecodingEnabledTag, _selectorString);

            return new List<InstrumentFramework.RFSigAn.IDriverAttribute>() { _transformPrecodingEnabledAttribute };
        }
    }
}
