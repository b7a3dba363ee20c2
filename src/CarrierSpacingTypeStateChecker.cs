using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    using IDriverAttribute = NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute;

    /// <summary>
    /// Represents a class that implements <see cref="BaseEnabledStateChecker"/> to check the state of a <see cref="RFmxNRMXInstrAttributeId.CarrierSpacingType(string)"/> attribute.
    /// </summary>
    public sealed class CarrierSpacingTypeStateChecker : BaseEnabledStateChecker
    {
        private readonly string _carrierSpacingTypeTag;
        private readonly IDictionary<string, int> _carrierSpacingTypeSelectorString;
        private readonly CarrierSpacingType _carrierspacingTypeDeterminingEnabledState;
        private EnumAttribute<long> _carrierSpacingTypeAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="CarrierSpacingTypeStateChecker"/> class.
        /// </summary>
        /// <param name="carrierSpacingTypeTag">A string representing the attribute's tag.</param>
        /// <param name="carrierSpacingTypeSelectorString">Selector string to fetch the carrier spacing type attribute.</param>
        /// <param name="carrierspacingTypeDeterminingEnabledState">State of <see cref="RFmxNRMXInstrAttributeId.CarrierSpacingType(string)"/> attribute that determines if the attribute's value should be enabled.</param>
        public CarrierSpacingTypeStateChecker(string carrierSpacingTypeTag, IDictionary<string, int> carrierSpacingTypeSelectorString, CarrierSpacingType carrierspacingTypeDeterminingEnabledState)
        {
            _carrierSpacingTypeTag = carrierSpacingTypeTag;
            _carrierSpacingTypeSelectorString = carrierSpacingTypeSelectorString;
            _carrierspacingTypeDeterminingEnabledState = carrierspacingTypeDeterminingEnabledState;
        }

        /// <inheritdoc/>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            // This only narrows a base-enabled result and never turns a disabled attribute on.
            if (enabled)
            {
                _carrierSpacingTypeAttribute ??= (EnumAttribute<long>)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _carrierSpacingTypeTag, _carrierSpacingTypeSelectorString);

                // Enabled only on an exact match, which is the inverse of the visibility checker's
                // hide-on-match rule.
                enabled = (CarrierSpacingType)_carrierSpacingTypeAttribute.CurrentValue == _carrierspacingTypeDeterminingEnabledState;
            }
        }

        /// <inheritdoc/>
        public override bool CheckForConfigure(IDriverAttribute currentAttribute, IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities)
        {
            // Visibility is ignored here; only the enabled state gates reconfiguration.
            CheckState(attributes, deviceCapabilities, out _, out var isAttributeEnabled);

            // A change counts only when both the tag and the selector string match, so a carrier
            // spacing type change on another carrier or subblock does not trigger a configure.
            return isAttributeEnabled && changedAttributes
                  .Any(attribute => attribute.Tag == _carrierSpacingTypeTag && AttributeUtility.CompareRfmxSelectorString((IRFmxAttribute)attribute, _carrierSpacingTypeSelectorString));
        }
    }
}
