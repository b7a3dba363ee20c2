using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    using IDriverAttribute = NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute;

    /// <summary>
    ///  Represents a class that implements <see cref="BaseEnabledStateChecker"/> for checking the state of a <see cref="RFmxNRMXInstrAttributeId.DmrsPUSCHIDMode"/> attribute.
    /// </summary>
    public class DMRSPUSCHIDModeStateChecker : BaseEnabledStateChecker
    {
        private readonly string _puschIdModeTypeTag;
        private readonly IDictionary<string, int> _selectorString;
        private readonly DMRSPUSCHIDMode _puschIdModeDeterminingVisibility;
        private EnumAttribute<long> _puschIdModeAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="DMRSPUSCHIDModeStateChecker"/> class.
        /// </summary>       
        /// <param name="puschIdModeTypeTag">A <see cref="string"/> representing the attribute's tag.</param>
        /// <param name="selectorString"><see cref="IDictionary{T,T}"/> that maps specifiers to their index.</param>
        /// <param name="puschIdModeDeterminingVisibility">State of <see cref="RFmxNRMXInstrAttributeId.DmrsPUSCHIDMode"/> attribute that determines if the attribute's value should be visible.</param>
        public DMRSPUSCHIDModeStateChecker(string puschIdModeTypeTag, IDictionary<string, int> selectorString, DMRSPUSCHIDMode puschIdModeDeterminingVisibility)
        {
            _puschIdModeTypeTag = puschIdModeTypeTag;
            _selectorString = selectorString;
            _puschIdModeDeterminingVisibility = puschIdModeDeterminingVisibility;
        }

        /// <inheritdoc/>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                // Whichever of CheckState or GetAttributesCausingVisibilityChange runs first
                // performs the lookup; the other reuses it.
                _puschIdModeAttribute ??= (EnumAttribute<long>)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _puschIdModeTypeTag, _selectorString);

                // Visible only for the one PUSCH ID mode passed at construction; every other mode
                // hides the attribute.
                visible = _puschIdModeAttribute.CurrentValue == (int)_puschIdModeDeterminingVisibility;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // This list must name the same attribute that CheckState reads, otherwise a mode
            // change would not refresh visibility.
            _puschIdModeAttribute ??= (EnumAttribute<long>)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _puschIdModeTypeTag, _selectorString);

            return new List<IDriverAttribute>() { _puschIdModeAttribute };
        }
    }
}
