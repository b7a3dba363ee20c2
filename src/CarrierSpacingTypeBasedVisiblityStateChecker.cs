using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    using IDriverAttribute = NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute;

    /// <summary>
    /// Represents a class that implements <see cref="BaseEnabledStateChecker"/> for checking the visibility state of an attribute based on <see cref="RFmxNRMXInstrAttributeId.CarrierSpacingType(string)"/> value.
    /// </summary>
    public sealed class CarrierSpacingTypeBasedVisiblityStateChecker : BaseEnabledStateChecker
    {
        private readonly string _carrierSpacingTypeTag;
        private readonly IDictionary<string, int> _carrierSpacingTypeSelectorString;
        private readonly CarrierSpacingType _carrierspacingTypeDeterminingHiddenState;
        private IEnumAttribute<long> _carrierSpacingTypeAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="CarrierSpacingTypeBasedVisiblityStateChecker"/> class.
        /// </summary>
        /// <param name="carrierSpacingTypeTag">A string representing the attribute's tag.</param>
        /// <param name="carrierSpacingTypeSelectorString">Selector string to fetch the carrier spacing type attribute.</param>
        /// <param name="carrierspacingTypeDeterminingHiddenState">State of <see cref="RFmxNRMXInstrAttributeId.CarrierSpacingType(string)"/> attribute that determines if the attribute's value should be hidden.</param>
        public CarrierSpacingTypeBasedVisiblityStateChecker(string carrierSpacingTypeTag, IDictionary<string, int> carrierSpacingTypeSelectorString, CarrierSpacingType carrierspacingTypeDeterminingHiddenState)
        {
            _carrierSpacingTypeTag = carrierSpacingTypeTag;
            _carrierSpacingTypeSelectorString = carrierSpacingTypeSelectorString;
            _carrierspacingTypeDeterminingHiddenState = carrierspacingTypeDeterminingHiddenState;
        }

        /// <inheritdoc/>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // The base result takes priority: once it hides the attribute, the carrier spacing
            // type is never read.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                // The lookup is cached on first use. If the attribute set is later replaced, this
                // keeps pointing at the first instance that was found.
                _carrierSpacingTypeAttribute ??= (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _carrierSpacingTypeTag, _carrierSpacingTypeSelectorString);

                // Hidden only when the current value equals the configured state; any other
                // carrier spacing type leaves the attribute visible.
                visible = !((CarrierSpacingType)_carrierSpacingTypeAttribute.CurrentValue == _carrierspacingTypeDeterminingHiddenState);
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // Uses the same cache as CheckState, so whichever method runs first fixes the instance
            // both of them use.
            _carrierSpacingTypeAttribute ??= (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _carrierSpacingTypeTag, _carrierSpacingTypeSelectorString);

            // Listing this attribute lets visibility be re-evaluated whenever the carrier spacing
            // type changes.
            return new List<IDriverAttribute>() { (IDriverAttribute)_carrierSpacingTypeAttribute };
        }
    }
}
