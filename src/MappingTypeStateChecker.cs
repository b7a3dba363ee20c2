/*
 * Narrows the base checker's visibility to the case where one mapping-type enum attribute holds a
 * chosen MappingType value. The attribute is found by the tag and selector map given at
 * construction, then cached. CheckState fetches it only when the base reports visible.
 * GetAttributesCausingVisibilityChange fetches it regardless and returns it as the single entry.
 */
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    public class MappingTypeStateChecker : RFSigAn.BaseEnabledStateChecker
    {
        private readonly string _mappingTypeTag;
        /// <summary>
        /// Passed unchanged to the lookup alongside the tag to pick the attribute instance; this
        /// class never reads or alters it.
        /// </summary>
        private readonly IDictionary<string, int> _selectorString;
        private readonly MappingType _mappingTypeDeterminingVisibility;
        private EnumAttribute<long> _mappingTypeAttribute;

        public MappingTypeStateChecker(string mappingTypeTag, IDictionary<string, int> selectorString, MappingType mappingTypeDeterminingVisibility)
        {
            _mappingTypeTag = mappingTypeTag;
            _selectorString = selectorString;
            _mappingTypeDeterminingVisibility = mappingTypeDeterminingVisibility;
        }

        public override void CheckState(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                _mappingTypeAttribute = _mappingTypeAttribute ??
                    (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _mappingTypeTag, _selectorString);

                // The wanted value is compared through its int value against the attribute's long
                // current value. Enabled stays as the base computed it.
                visible = _mappingTypeAttribute.CurrentValue == ((int)_mappingTypeDeterminingVisibility);
            }
        }

        public override IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes)
        {
            _mappingTypeAttribute = _mappingTypeAttribute ??
                (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _mappingTypeTag, _selectorString);

            return new List<InstrumentFramework.RFSigAn.IDriverAttribute>() { _mappingTypeAttribute };
        }
    }
}
