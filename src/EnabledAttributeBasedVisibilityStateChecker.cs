using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    using IDriverAttribute = NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute;

    /// <summary>
    /// Represents a class that implements <see cref="BaseEnabledStateChecker"/> for checking the visibility state of an attribute based on a particular attribute's selected value.
    /// </summary>
    public sealed class EnabledAttributeBasedVisibilityStateChecker : BaseEnabledStateChecker
    {
        private readonly string _enabledAttributeTag;
        private BooleanAttribute _enabledAttribute;
        private readonly IDictionary<string, int> _selectorString;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnabledAttributeBasedVisibilityStateChecker"/> class.
        /// </summary>
        /// <param name="enabledAttributeTag">Tag of the attribute that determines visibility.</param>
        /// <param name="selectorString">Selector string to fetch the specified attribute.</param>
        public EnabledAttributeBasedVisibilityStateChecker(string enabledAttributeTag, IDictionary<string, int> selectorString)
        {
            _enabledAttributeTag = enabledAttributeTag;
            _selectorString = selectorString;
        }

        /// <inheritdoc/>
        /// This method checks whether the visibility of this attribute is affected by the disable visibility attribute.
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                _enabledAttribute ??= (BooleanAttribute)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _enabledAttributeTag, _selectorString);
                // The boolean value maps directly to visibility: false hides the attribute, true
                // keeps the base result.
                visible = _enabledAttribute.CurrentValue;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // Both methods share this cached lookup, so the attribute resolved first is the one
            // reused afterwards.
            _enabledAttribute ??= (BooleanAttribute)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _enabledAttributeTag, _selectorString);
            // Yields a sequence holding only the controlling boolean attribute.
            return _enabledAttribute.ToEnumerable().Cast<IDriverAttribute>();
        }
    }
}
