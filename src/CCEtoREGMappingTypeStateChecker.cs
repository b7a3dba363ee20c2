using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    using IDriverAttribute = NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute;

    /// <summary>
    ///  Represents a class that implements <see cref="BaseEnabledStateChecker"/> for checking the state of a <see cref="RFmxNRMXInstrAttributeId.ComponentCarrier_BandwidthPart_Coreset_CCEtoREGMappingType">CCE to REG Mapping Type</see> attribute.
    /// </summary>
    public class CCEtoREGMappingTypeStateChecker : BaseEnabledStateChecker
    {
        /// <summary>
        /// Values are compared against the raw long attribute value, so they must match the
        /// driver's numeric encoding.
        /// </summary>
        private enum CCEtoREGMappingType
        {
            NonInterleaved = 0,
            Interleaved = 1,
        }

        private readonly IDictionary<string, int> _selectorString;
        private readonly string _cceToRegMappingTypeTag = AttributeTag.ComponentCarrier_BandwidthPart_Coreset_CCEtoREGMappingType.ToString();

        private EnumAttribute<long> _cceToRegMappingTypeAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="CCEtoREGMappingTypeStateChecker"/> class.
        /// </summary>       
        /// <param name="selectorString">A <see cref="IDictionary{T,T}"/> that maps specifiers to their index</param>
        public CCEtoREGMappingTypeStateChecker(IDictionary<string, int> selectorString)
        {
            _selectorString = selectorString;
        }

        /// <inheritdoc/>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                // The lookup is filtered by selector string, so each coreset's checker reads its
                // own mapping type.
                _cceToRegMappingTypeAttribute ??= (EnumAttribute<long>)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _cceToRegMappingTypeTag, _selectorString);

                // Interleaving-specific settings are shown only for the interleaved mapping;
                // non-interleaved hides them.
                visible = _cceToRegMappingTypeAttribute.CurrentValue == (int)CCEtoREGMappingType.Interleaved;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            _cceToRegMappingTypeAttribute ??= (EnumAttribute<long>)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _cceToRegMappingTypeTag, _selectorString);

            // Making the list of attributes causing visiblity changes.
            return new List<IDriverAttribute>()
            {
                _cceToRegMappingTypeAttribute
            };
        }
    }
}
