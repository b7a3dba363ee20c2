using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    using IDriverAttribute = NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute;

    /// <summary>
    ///  Represents a class that implements <see cref="BaseEnabledStateChecker"/> for checking the state of a <see cref="RFmxNRMXInstrAttributeId.DmrsPowerMode"/> attribute.
    /// </summary>
    public class DMRSPowerModeStateChecker : BaseEnabledStateChecker
    {
        private readonly string _powerModeTag;
        private readonly IDictionary<string, int> _selectorString;
        private readonly DMRSPowerMode _powerModeDeterminingVisibility;
        private EnumAttribute<long> _powerModeAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="DMRSPowerModeStateChecker"/> class.
        /// </summary>       
        /// <param name="powerModeTag">A <see cref="string"/> representing the attribute's tag.</param>
        /// <param name="selectorString"><see cref="IDictionary{T,T}"/> that maps specifiers to their index.</param>
        /// <param name="powerModeDeterminingVisibility">State of <see cref="RFmxNRMXInstrAttributeId.DmrsPowerMode"/> attribute that determines if the attribute's value should be visible.</param>
        public DMRSPowerModeStateChecker(string powerModeTag, IDictionary<string, int> selectorString, DMRSPowerMode powerModeDeterminingVisibility)
        {
            _powerModeTag = powerModeTag;
            _selectorString = selectorString;
            _powerModeDeterminingVisibility = powerModeDeterminingVisibility;
        }

        /// <inheritdoc/>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                // The cached attribute is bound to the selector string from the constructor, so
                // one instance serves a single DMRS configuration.
                _powerModeAttribute ??= (EnumAttribute<long>)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _powerModeTag, _selectorString);

                // Visible only when the power mode equals the configured value. The enum is cast
                // to int for comparison against the long current value.
                visible = _powerModeAttribute.CurrentValue == (int)_powerModeDeterminingVisibility;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // Returning the power mode attribute means a change to it re-runs CheckState for the
            // dependent attribute.
            _powerModeAttribute ??= (EnumAttribute<long>)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _powerModeTag, _selectorString);

            return new List<IDriverAttribute>() { _powerModeAttribute };
        }
    }
}
