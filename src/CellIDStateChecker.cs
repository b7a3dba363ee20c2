/*
 * Works out whether a cell ID attribute is shown and editable from five attributes found by tag
 * alone: auto cell ID detection, auto-increment cell ID, link direction, downlink channel
 * configuration mode and cell ID mode. Each one is looked up on first use and cached in a field,
 * so later calls keep using the objects found first. CheckState narrows the base result.
 * CheckForConfigure reports a change of the cell ID mode while it is manual.
 * GetAttributesCausingVisibilityChange lists the attributes that visibility reads.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    using IDriverAttribute = NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute;

    /// <summary>
    /// Represents a class that implements <see cref="BaseEnabledStateChecker"/> to check the state of a <see cref="RFmxNRMXInstrAttributeId.DownlinkTestModelCellID(string)"/>  attribute.
    /// </summary>
    public class CellIDStateChecker : BaseEnabledStateChecker
    {
        private readonly string _downlinkChannelConfigurationModeTag = AttributeTag.DownlinkChannelConfigurationMode.ToString();
        private readonly string _linkDirectionTag = AttributeTag.LinkDirection.ToString();
        private readonly string _cellIDModeTag = AttributeTag.DownlinkTestModelCellIDMode.ToString();
        private readonly string _autoIncrementCellIDEnabledTag = AttributeTag.AutoIncrementCellIDEnabled.ToString();
        private readonly string _autoCellIDDetectionEnabledTag = AttributeTag.SignalDetection_AutoCellIDDetectionEnabled.ToString();

        /// <summary>
        /// Cell ID mode value that both the enabled check and CheckForConfigure treat as manual.
        /// </summary>
        private readonly long _cellIDModeAttributeManualValue = 1;

        /// <summary>
        /// Cached on first lookup and never refreshed, so a checker stays tied to the attribute
        /// objects from its first call.
        /// </summary>
        private IEnumAttribute<long> _downlinkChannelConfigurationModeAttribute;
        private IEnumAttribute<long> _linkDirectionAttribute;
        private IEnumAttribute<long> _cellIDModeAttribute;
        private IBooleanAttribute _autoIncrementCellIDEnabledAttribute;
        private IBooleanAttribute _autoCellIDDetectionEnabledAttribute;

        /// <inheritdoc/>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // All five are resolved before the base check because the enabled branch below reads
            // link direction, configuration mode and cell ID mode even when the attribute is
            // hidden.
            _downlinkChannelConfigurationModeAttribute ??= (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _downlinkChannelConfigurationModeTag);
            _linkDirectionAttribute ??= (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _linkDirectionTag);
            _cellIDModeAttribute ??= (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _cellIDModeTag);
            _autoIncrementCellIDEnabledAttribute ??= (IBooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _autoIncrementCellIDEnabledTag);
            _autoCellIDDetectionEnabledAttribute ??= (IBooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _autoCellIDDetectionEnabledTag);

            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                // Auto cell ID detection being on hides the attribute whatever the other settings
                // are.
                visible = !_autoCellIDDetectionEnabledAttribute.CurrentValue;

                if (visible)
                {
                    // For uplink, or for downlink with user-defined configuration, auto-increment
                    // also hides it; for a downlink test model, auto-increment has no effect on
                    // visibility.
                    if (_linkDirectionAttribute.CurrentValue == (int)RFSigAn.RFmxLinkDirection.Uplink ||
                        _downlinkChannelConfigurationModeAttribute.CurrentValue == (int)DownlinkChannelConfigurationMode.UserDefined)
                    {
                        visible = !_autoIncrementCellIDEnabledAttribute.CurrentValue;
                    }
                }
            }

            // Enabled is narrowed only for a downlink test model; in every other combination the
            // base result stands.
            if (enabled && _linkDirectionAttribute.CurrentValue == (int)RFSigAn.RFmxLinkDirection.Downlink &&
                _downlinkChannelConfigurationModeAttribute.CurrentValue == (int)DownlinkChannelConfigurationMode.TestModel)
            {
                // For example, a cell ID mode of 1 keeps the attribute enabled, and any other mode
                // value disables it.
                enabled = _cellIDModeAttribute.CurrentValue == _cellIDModeAttributeManualValue;
            }
        }

        /// <inheritdoc/>
        public override bool CheckForConfigure(IDriverAttribute currentAttribute, IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities)
        {
            // This does not call CheckState. It returns true only when the mode is manual and a
            // changed attribute carries the mode tag, whatever that attribute's selector.
            _cellIDModeAttribute ??= (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _cellIDModeTag);

            return _cellIDModeAttribute.CurrentValue.Equals(_cellIDModeAttributeManualValue) && changedAttributes
                .FirstOrDefault(attribute => attribute.Tag.Equals(_cellIDModeTag)) != null;
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            _downlinkChannelConfigurationModeAttribute ??= (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _downlinkChannelConfigurationModeTag);
            _linkDirectionAttribute ??= (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _linkDirectionTag);
            _autoIncrementCellIDEnabledAttribute ??= (IBooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _autoIncrementCellIDEnabledTag);
            _autoCellIDDetectionEnabledAttribute ??= (IBooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _autoCellIDDetectionEnabledTag);

            // Cell ID mode is left out because it affects only the enabled state, not visibility.
            return new List<IDriverAttribute>
            {
                (IDriverAttribute)_downlinkChannelConfigurationModeAttribute,
                (IDriverAttribute)_linkDirectionAttribute,
                (IDriverAttribute)_autoIncrementCellIDEnabledAttribute,
                (IDriverAttribute)_autoCellIDDetectionEnabledAttribute
            };
        }
    }
}
