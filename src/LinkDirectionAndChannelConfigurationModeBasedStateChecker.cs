/*
 * Shows a setting only when the current link direction and downlink channel configuration mode,
 * taken together, match one of the pairs given at construction, and only if the base checker also
 * reports it visible. Both attributes are found by fixed tags and cached the first time either
 * public method runs. Later calls reuse the cached instances rather than searching the passed
 * collection again. GetAttributesCausingVisibilityChange returns both attributes, mode first and
 * direction second.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    public class LinkDirectionAndChannelConfigurationModeBasedStateChecker : RFSigAn.BaseEnabledStateChecker
    {
        /// <summary>
        /// Each tuple is one allowed combination, and it matches only when both its direction and
        /// its mode equal the attributes' current values. An empty list hides the setting whenever
        /// the base would show it.
        /// </summary>
        private readonly List<Tuple<RFSigAn.RFmxLinkDirection, DownlinkChannelConfigurationMode>> _listOfValuesDeterminingVisibility;
        private readonly string _downlinkChannelConfigurationModeTag = AttributeTag.DownlinkChannelConfigurationMode.ToString();
        private readonly string _linkDirectionTag = AttributeTag.LinkDirection.ToString();

        private EnumAttribute<long> _downlinkChannelConfigurationModeAttribute;
        private EnumAttribute<long> _linkDirectionAttribute;

        public LinkDirectionAndChannelConfigurationModeBasedStateChecker(List<Tuple<RFSigAn.RFmxLinkDirection, DownlinkChannelConfigurationMode>> listOfValuesDeterminingVisibility)
        {
            _listOfValuesDeterminingVisibility = listOfValuesDeterminingVisibility;
        }

        public override void CheckState(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            _downlinkChannelConfigurationModeAttribute = _downlinkChannelConfigurationModeAttribute ??
                (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTag(attributes, _downlinkChannelConfigurationModeTag);

            _linkDirectionAttribute = _linkDirectionAttribute ??
                (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTag(attributes, _linkDirectionTag);

            // Enabled keeps exactly the value the base computed.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            // A setting the base hides stays hidden, and the pairs are not consulted.
            if (visible)
            {
                visible = false;
                foreach (var valueSet in _listOfValuesDeterminingVisibility)
                {
                    // Enum members are compared through their long values. The loop stops at the
                    // first match, so repeated pairs in the list change nothing.
                    if (_linkDirectionAttribute.CurrentValue == (long)valueSet.Item1 &&
                        _downlinkChannelConfigurationModeAttribute.CurrentValue == (long)valueSet.Item2)
                    {
                        visible = true;
                        break;
                    }
                }
            }
        }

        public override IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes)
        {
            _downlinkChannelConfigurationModeAttribute = _downlinkChannelConfigurationModeAttribute ??
                (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTag(attributes, _downlinkChannelConfigurationModeTag);

            _linkDirectionAttribute = _linkDirectionAttribute ??
                (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTag(attributes, _linkDirectionTag);

            return new List<InstrumentFramework.RFSigAn.IDriverAttribute>() { _downlinkChannelConfigurationModeAttribute, _linkDirectionAttribute };
        }
    }
}
