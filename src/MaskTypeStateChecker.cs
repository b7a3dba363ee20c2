/*
 * Leaves visibility to the base checker but enables a setting only when the mask type for the
 * current link direction is Custom. The link direction attribute picks which of two mask type
 * attributes is read. Each of the three attributes is looked up by its tag when first needed and
 * then cached. CheckForConfigure reuses CheckState and returns true only when the setting is
 * enabled and the changed attributes include a mask type.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    public class MaskTypeStateChecker : RFSigAn.BaseEnabledStateChecker
    {
        /// <summary>
        /// The only link direction value treated as downlink; every other value takes the uplink
        /// branch.
        /// </summary>
        private const long DownlinkLinkDirection = 0;
        private readonly string _linkDirectionTag;
        private readonly string _downlinkMaskTypeTag;
        private readonly string _uplinkMaskTypeTag;

        private EnumAttribute<long> _linkDirectionAttribute;
        private EnumAttribute<long> _downlinkMaskTypeAttribute;
        private EnumAttribute<long> _uplinkMaskTypeAttribute;

        public MaskTypeStateChecker(string linkDirectionTag, string downlinkMaskTypeTag, string uplinkMaskTypeTag)
        {
            _downlinkMaskTypeTag = downlinkMaskTypeTag;
            _uplinkMaskTypeTag = uplinkMaskTypeTag;
            _linkDirectionTag = linkDirectionTag;
        }

        public override void CheckState(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out bool baseEnabled);

            _linkDirectionAttribute = _linkDirectionAttribute ??
                (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTag(attributes, _linkDirectionTag);

            // Only the mask type for the active direction is fetched, so the other one may still
            // be uncached.
            if (_linkDirectionAttribute.CurrentValue == DownlinkLinkDirection)
            {
                _downlinkMaskTypeAttribute = _downlinkMaskTypeAttribute ??
                    (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTag(attributes, _downlinkMaskTypeTag);
                // Enabled requires both the base's enabled state and a Custom mask, so the base
                // can still disable the setting.
                enabled = baseEnabled && _downlinkMaskTypeAttribute.CurrentValue == (long)DownlinkMaskType.Custom;
            }
            else
            {
                _uplinkMaskTypeAttribute = _uplinkMaskTypeAttribute ??
                    (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTag(attributes, _uplinkMaskTypeTag);
                enabled = baseEnabled && _uplinkMaskTypeAttribute.CurrentValue == (long)UplinkMaskType.Custom;
            }
        }

        public override bool CheckForConfigure(InstrumentFramework.RFSigAn.IDriverAttribute currentAttribute, IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities)
        {
            CheckState(attributes, deviceCapabilities, out _, out bool enabled);

            // Tags are matched by string equality against both mask type tags whatever the current
            // direction is, so a change to the inactive direction's mask type also counts. An
            // empty changed set returns false.
            return enabled && changedAttributes.FirstOrDefault((attribute) => attribute.Tag.Equals(_downlinkMaskTypeTag) || attribute.Tag.Equals(_uplinkMaskTypeTag)) != null;
        }

        /// <summary>
        /// Only Custom, with value 2, takes part in the comparison. The uplink enum gives Custom
        /// the same value.
        /// </summary>
        private enum DownlinkMaskType
        {
            gNodeB_Category_Based = 0,
            Custom = 2
        }

        private enum UplinkMaskType
        {
            General = 0,
            NS_35 = 1,
            Custom = 2,
            NS_03 = 3,
            NS_04 = 4,
            NS_06 = 5
        }
    }
}
