/*
 * Builds the nested tree of repeated attribute collections for an NR signal. Subblocks hold
 * component carriers, carriers hold bandwidth parts, bandwidth parts hold users and CORESETs,
 * users hold PUSCH and PDSCH slot configurations, and PUSCH configurations hold PUSCH clusters,
 * while PDSCH clusters get a flat attribute list. The carrier, BWP, user, PUSCH-configuration and
 * PUSCH-cluster group methods each pair a read-write integer count attribute with a monitor-mode
 * read-only index attribute and a per-instance factory, and pass all three to
 * RepeatedAttributesCollectionFactory. The methods that take a parent collection pass its
 * IndexAttribute and the instance index to the groups one level down, so each child's selector is
 * built from the parent's. State checkers on link direction, downlink channel configuration mode,
 * auto RB detection and carrier allocation decide which levels are visible.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using Range = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Range;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    /// <summary>Provides a method to create the mode-specific nested attributes collections.</summary>
    internal static partial class ModeRepeatedAttributesCollections
    {
        /// <summary>
        /// Returns two per-cluster attributes, RB offset and number of RBs. Both are addressed by
        /// passing the parent index attribute, the "NRpdschcluster" key and the index to
        /// AppendSelectorString. Unlike the other methods here, it returns plain attributes rather
        /// than repeated collections.
        /// </summary>
        private static List<IDriverAttribute> CreatePdschclusterAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            // The auto RB detection checker wraps a Downlink link-direction checker, and the mode
            // checker below admits only the Downlink and UserDefined pair. Each attribute gets its
            // own VisibilityStateChecker, but both wrap these same two checker instances.
            var pdschclusterLinkDirectionStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink);
            var pdschclusterAutoResourceBlockDetectionEnabledStateChecker = new AutoRBDetectionEnabledStateChecker(AttributeTag.SignalDetection_AutoResourceBlockDetectionEnabled.ToString(), pdschclusterLinkDirectionStateChecker);
            IStateChecker pdschclusterStateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>()
                {
                    new Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined),
                }
            );
            List<IDriverAttribute> pdschClusterDriverAttributes = new List<IDriverAttribute>();
            // RB offset defaults to 0, and its range checker allows 0 up to int.MaxValue.
            pdschClusterDriverAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Cacheable, 9437288, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdschcluster", index), true, false, "RB Offset", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_ResourceBlockOffset.ToString(), PdschclusterModeFolder, new VisibilityStateChecker(new IStateChecker[] { pdschclusterAutoResourceBlockDetectionEnabledStateChecker, pdschclusterStateChecker }), 0, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultIntegerRangeChecker(0, int.MaxValue), true));
            // Number of RBs defaults to -1, and its range checker starts at -1 so that this
            // default stays in range.
            pdschClusterDriverAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Cacheable, 9437289, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdschcluster", index), true, false, "Number of RBs", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_NumberofResourceBlocks.ToString(), PdschclusterModeFolder, new VisibilityStateChecker(new IStateChecker[] { pdschclusterAutoResourceBlockDetectionEnabledStateChecker, pdschclusterStateChecker }), -1, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultIntegerRangeChecker(-1, int.MaxValue), true));
            return pdschClusterDriverAttributes;
        }

        /// <summary>
        /// A subblock's children are only the carrier group. No parent collection is needed because
        /// the carrier selector is built directly from the subblock index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubblockRepeatedAttributesCollections(int index)
        {
            List<IRepeatedAttributesCollection> subblockNestedCollections = new List<IRepeatedAttributesCollection>();
            subblockNestedCollections.AddRange(CreateCarrierRepeatedAttributesGroup(index));
            return subblockNestedCollections;
        }

        /// <summary>
        /// Declared as IEnumerable, but it returns a List that holds exactly one carrier
        /// collection.
        /// </summary>
        private static IEnumerable<IRepeatedAttributesCollection> CreateCarrierRepeatedAttributesGroup(int index)
        {
            var carrierCollections = new List<IRepeatedAttributesCollection>();

            // The count's selector is a new dictionary with NRSignal fixed at 0 and NRsubblock set
            // to the index, so index 2 gives NRSignal 0 and NRsubblock 2. The count defaults to 1
            // with range 1 to Int32.MaxValue, so a subblock has at least one carrier.
            IRFmxAttribute numOfComponentCarrierAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Cacheable, 9437205, new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRsubblock", index } }, true, false, "Number of Component Carriers", AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(), CarrierFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.Hertz), new Range(1, Int32.MaxValue), true);

            // The index attribute uses the same selector keys but a separate dictionary instance.
            // It is a monitor-mode read-only long enum whose only listed choice is 0.
            // CreateCarrierInstance is the factory this collection is given for each carrier.
            carrierCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numOfComponentCarrierAttribute, AttributeFactory.CreateEnumAttribute<long>(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.Auto, 0, new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRsubblock", index } }, false, false, "Component Carrier Index", AttributeTag.ComponentCarrier_CarrierIndex.ToString(), CarrierFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "0" } }, 0, true, false), CreateCarrierInstance));

            return carrierCollections;
        }

        /// <summary>
        /// The parent's IndexAttribute, not its count attribute, becomes the selector base for the
        /// bandwidth part attributes.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierRepeatedAttributesCollections(IRepeatedAttributesCollection parent, int index)
        {
            List<IRepeatedAttributesCollection> carrierNestedCollections = new List<IRepeatedAttributesCollection>();
            carrierNestedCollections.AddRange(CreateBwpRepeatedAttributesGroup(parent.IndexAttribute, index));
            return carrierNestedCollections;
        }

        /// <summary>
        /// Selectors for both attributes come from the parent index attribute with the "NRcarrier"
        /// key at the given index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateBwpRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            var bwpCollections = new List<IRepeatedAttributesCollection>();

            // Range(1, 1) with default 1 fixes the bandwidth part count at exactly one.
            bwpCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Cacheable, 9437245, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrier", index), true, false, "Number of Bandwidth Parts", AttributeTag.ComponentCarrier_BandwidthPart_NumberofBandwidthParts.ToString(), BwpFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.Hertz), new Range(1, 1), true),
                        AttributeFactory.CreateEnumAttribute<long>(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.Auto, 0, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrier", index), false, false, "Bandwidth Part Index", AttributeTag.ComponentCarrier_BandwidthPart_BwpIndex.ToString(), BwpFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "0" } }, 0, true, false),
                        CreateBwpInstance));

            return bwpCollections;
        }

        /// <summary>
        /// The returned list keeps this order: user collections first, then CORESET collections,
        /// both built on the same parent index attribute and index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateBwpRepeatedAttributesCollections(IRepeatedAttributesCollection parent, int index)
        {
            List<IRepeatedAttributesCollection> bwpNestedCollections = new List<IRepeatedAttributesCollection>();
            bwpNestedCollections.AddRange(CreateUserRepeatedAttributesGroup(parent.IndexAttribute, index));
            bwpNestedCollections.AddRange(CreateCoresetRepeatedAttributesGroup(parent.IndexAttribute, index));
            return bwpNestedCollections;
        }

        private static List<IRepeatedAttributesCollection> CreateUserRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            // Users are visible for Uplink in either TestModel or UserDefined mode, but for
            // Downlink only in UserDefined mode.
            var userCollectionStateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>()
                {
                    new Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>(RFmxLinkDirection.Uplink, DownlinkChannelConfigurationMode.TestModel),
                    new Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>(RFmxLinkDirection.Uplink, DownlinkChannelConfigurationMode.UserDefined),
                    new Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined)
                }
            );

            // Combines the mode checker with a check on ComponentCarrier_Allocated, evaluated at
            // the parent's selector dictionary. The cast throws InvalidCastException if the parent
            // index attribute is an object that does not implement IRFmxAttribute.
            IStateChecker combinedStateChecker = new VisibilityStateChecker(new IStateChecker[] { userCollectionStateChecker,
            new EnabledAttributeBasedVisibilityStateChecker(
                AttributeTag.ComponentCarrier_Allocated.ToString(),
                ((IRFmxAttribute)parentIndexAttribute).SelectorStringDictionary) });

            var userCollections = new List<IRepeatedAttributesCollection>();
            // Number of Users defaults to 1, but its range starts at 0, so a bandwidth part can be
            // set to no users. The count and index attributes share one combined checker instance.
            userCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Cacheable, 9437284, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRbwp", index), true, false, "Number of Users", AttributeTag.ComponentCarrier_BandwidthPart_User_NumberofUsers.ToString(), UserFolder, combinedStateChecker, 1, new DefaultMetricUnitsChecker(Units.Hertz), new Range(0, int.MaxValue), true),
                        AttributeFactory.CreateEnumAttribute<long>(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.Auto, 0, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRbwp", index), false, false, "User Index", AttributeTag.ComponentCarrier_BandwidthPart_User_UserIndex.ToString(), UserFolder, combinedStateChecker, new Dictionary<long, string> { { 0, "0" } }, 0, true, false),
                        CreateUserInstance));

            return userCollections;
        }

        /// <summary>
        /// PUSCH slot configuration collections are added before PDSCH ones, and both use the
        /// user's index attribute as selector base.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateUserRepeatedAttributesCollections(IRepeatedAttributesCollection parent, int index)
        {
            List<IRepeatedAttributesCollection> userNestedCollections = new List<IRepeatedAttributesCollection>();
            userNestedCollections.AddRange(CreatePuschslotconfigRepeatedAttributesGroup(parent.IndexAttribute, index));
            userNestedCollections.AddRange(CreatePdschslotconfigRepeatedAttributesGroup(parent.IndexAttribute, index));
            return userNestedCollections;
        }

        private static List<IRepeatedAttributesCollection> CreatePuschslotconfigRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            // Each call creates a new Uplink link-direction checker. The count and index
            // attributes below share it, so the same link-direction check gates both.
            var uplinkLinkDirectionStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink);

            var puschslotconfigCollections = new List<IRepeatedAttributesCollection>();
            // Each user defaults to one PUSCH configuration, and the range does not allow fewer
            // than one. Selectors append the "NRuser" key at the given index.
            puschslotconfigCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Cacheable, 9437259, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRuser", index), true, false, "Number Of PUSCH Configurations", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_NumberofPUSCHConfigurations.ToString(), PuschslotconfigFolder, uplinkLinkDirectionStateChecker, 1, new DefaultMetricUnitsChecker(Units.Hertz), new Range(1, int.MaxValue), true),
                        AttributeFactory.CreateEnumAttribute<long>(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.Auto, 0, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRuser", index), false, false, "PUSCH Configuration Index", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PuschconfigIndex.ToString(), PuschslotconfigFolder, uplinkLinkDirectionStateChecker, new Dictionary<long, string> { { 0, "0" } }, 0, true, false),
                        CreatePuschslotconfigInstance));

            return puschslotconfigCollections;
        }

        /// <summary>
        /// A PUSCH configuration's children are only its cluster group.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreatePuschslotconfigRepeatedAttributesCollections(IRepeatedAttributesCollection parent, int index)
        {
            List<IRepeatedAttributesCollection> puschslotconfigNestedCollections = new List<IRepeatedAttributesCollection>();
            puschslotconfigNestedCollections.AddRange(CreatePuschclusterRepeatedAttributesGroup(parent.IndexAttribute, index));
            return puschslotconfigNestedCollections;
        }

        private static List<IRepeatedAttributesCollection> CreatePuschclusterRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            // Here the auto RB detection checker wraps an Uplink checker and alone gates both the
            // cluster count and the cluster index. Unlike the PDSCH cluster attributes, no channel
            // configuration mode checker is added.
            var uplinkLinkDirectionStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink);
            var autoResourceBlockDetectionEnabledStateChecker = new AutoRBDetectionEnabledStateChecker(AttributeTag.SignalDetection_AutoResourceBlockDetectionEnabled.ToString(), uplinkLinkDirectionStateChecker);

            // Selectors for both attributes pass the parent index attribute with the "NRpusch" key
            // at the given index. The count defaults to 1, and CreatePuschclusterInstance is the
            // factory this collection is given for each cluster.
            var puschclusterCollections = new List<IRepeatedAttributesCollection>();
            // This count's range starts at 1, as the PDSCH cluster count's does.
            puschclusterCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Cacheable, 9437223, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "Number of PUSCH RB Clusters", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_NumberofResourceBlockClusters.ToString(), PuschclusterFolder, autoResourceBlockDetectionEnabledStateChecker, 1, new DefaultMetricUnitsChecker(Units.Hertz), new Range(1, int.MaxValue), true),
                        AttributeFactory.CreateEnumAttribute<long>(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.Auto, 0, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), false, false, "PUSCH Cluster Index", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PuschclusterIndex.ToString(), PuschclusterFolder, autoResourceBlockDetectionEnabledStateChecker, new Dictionary<long, string> { { 0, "0" } }, 0, true, false),
                        CreatePuschclusterInstance));

            return puschclusterCollections;
        }
    }
}
