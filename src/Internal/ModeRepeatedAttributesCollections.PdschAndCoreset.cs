/*
 * Builds the NR attribute tree for PDSCH slot configurations, PDSCH resource block clusters,
 * CORESETs and CORESET clusters, each as a repeated collection. Each *RepeatedAttributesGroup
 * method returns one collection that pairs a read/write count attribute with a monitor-mode
 * read-only index attribute and an instance factory. Each *RepeatedAttributesCollections method
 * returns the groups nested under one instance, passing that instance's IndexAttribute down as the
 * new parent. Each *Attributes method returns the settings of a single instance. Nesting is
 * carried by selector strings, each level adding its own label and index to the parent's, and
 * every call builds its own state checkers, so no state is shared between calls.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    internal static partial class ModeRepeatedAttributesCollections
    {
        /// <summary>
        /// Returns a one-element list holding the repeated collection of PDSCH slot configurations
        /// under a user, addressed through the parent's selector plus the NRuser label and the
        /// given index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreatePdschslotconfigRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            // Limits visibility to a downlink link direction combined with the user-defined
            // downlink channel configuration mode; the count and index attributes below share this
            // single checker instance.
            var downlinkUserDefinedStateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>
            {
                Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined),
            });

            var returnedCollection = new List<IRepeatedAttributesCollection>();
            // The count starts at 1 and its Range lower bound is 1, so this level cannot be set to
            // zero instances. The index attribute uses the same selector and checker, is preserved
            // rather than auto-updated, and offers only the single choice 0 labelled "0" at
            // construction. CreatePdschslotconfigInstance is handed over as the per-instance
            // factory.
            returnedCollection.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(NationalInstruments.InstrumentFramework.AttributeAccess.ReadWrite, NationalInstruments.InstrumentFramework.UpdateBehavior.Auto, 9437328, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRuser", index), true, false, "Number Of PDSCH Configurations", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_NumberofPDSCHConfigurations.ToString(), PdschslotconfigModeFolder, downlinkUserDefinedStateChecker, 1L, new DefaultMetricUnitsChecker(Units.None), new Range(1L, int.MaxValue), true),
                AttributeFactory.CreateEnumAttribute(NationalInstruments.InstrumentFramework.AttributeAccessBehavior.MonitorModeReadOnly, NationalInstruments.InstrumentFramework.UpdateBehavior.Preserved, 0, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRuser", index), false, false, "PDSCH Configuration Index", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_PdschconfigIndex.ToString(), PdschslotconfigModeFolder, downlinkUserDefinedStateChecker, new Dictionary<long, string> { { 0, "0" } }, 0L, true, false),
                CreatePdschslotconfigInstance));
            return returnedCollection;
        }

        /// <summary>
        /// Builds the groups nested under one PDSCH slot configuration instance; currently only the
        /// PDSCH cluster group, built from the parent's IndexAttribute and the instance index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreatePdschslotconfigRepeatedAttributesCollections(IRepeatedAttributesCollection parent, int index)
        {
            var returnedCollections = new List<IRepeatedAttributesCollection>();
            returnedCollections.AddRange(CreatePdschclusterRepeatedAttributesGroup(parent.IndexAttribute, index));
            return returnedCollections;
        }

        private static List<IRepeatedAttributesCollection> CreatePdschclusterRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            // The auto resource block detection checker wraps the downlink link direction checker,
            // so its decision is built on top of the link direction.
            LinkDirectionStateChecker linkDirectionStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink);
            var returnedCollection = new List<IRepeatedAttributesCollection>();
            AutoRBDetectionEnabledStateChecker autoRBDetectionStateChecker = new AutoRBDetectionEnabledStateChecker(AttributeTag.SignalDetection_AutoResourceBlockDetectionEnabled.ToString(), linkDirectionStateChecker);
            IStateChecker downlinkUserDefinedStateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>
            {
                Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined),
            });
            // Count and index each receive their own VisibilityStateChecker, but both combine the
            // same two checkers in the same order: auto RB detection first, then downlink
            // user-defined mode. The count defaults to 1 with a lower bound of 1, and the selector
            // adds the NRpdsch label to the parent's selector.
            returnedCollection.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(NationalInstruments.InstrumentFramework.AttributeAccess.ReadWrite, NationalInstruments.InstrumentFramework.UpdateBehavior.Auto, 9437287, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "Number of PDSCH RB Clusters", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_NumberofResourceBlockClusters.ToString(), PdschclusterModeFolder, new VisibilityStateChecker(new IStateChecker[] { autoRBDetectionStateChecker, downlinkUserDefinedStateChecker }), 1L, new DefaultMetricUnitsChecker(Units.None), new Range(1L, int.MaxValue), true),
                AttributeFactory.CreateEnumAttribute(NationalInstruments.InstrumentFramework.AttributeAccessBehavior.MonitorModeReadOnly, NationalInstruments.InstrumentFramework.UpdateBehavior.Preserved, 0, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), false, false, "PUSCH Cluster Index", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_PdschclusterIndex.ToString(), PdschclusterModeFolder, new VisibilityStateChecker(new IStateChecker[] { autoRBDetectionStateChecker, downlinkUserDefinedStateChecker }), new Dictionary<long, string> { { 0, "0" } }, 0L, true, false),
                CreatePdschclusterInstance));
            return returnedCollection;
        }

        /// <summary>
        /// Returns the CORESET repeated collection under a bandwidth part, selected by the NRbwp
        /// label and the given index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCoresetRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            IStateChecker downlinkUserDefinedStateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>
            {
                Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined),
            });
            // Adds to the downlink user-defined condition a check on the component carrier's
            // Allocated attribute, read through the parent's selector dictionary. The explicit
            // cast throws InvalidCastException when the parent index attribute is not an
            // IRFmxAttribute.
            IStateChecker combinedStateChecker = new VisibilityStateChecker(new List<IStateChecker>() { downlinkUserDefinedStateChecker, new EnabledAttributeBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_Allocated.ToString(), ((IRFmxAttribute)parentIndexAttribute).SelectorStringDictionary) });

            var returnedCollection = new List<IRepeatedAttributesCollection>();
            // Unlike the PDSCH levels, the count defaults to 0 and its range starts at 0, so a
            // bandwidth part can carry no CORESETs at all.
            returnedCollection.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(NationalInstruments.InstrumentFramework.AttributeAccess.ReadWrite, NationalInstruments.InstrumentFramework.UpdateBehavior.Auto, 9437446, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRbwp", index), true, false, "Number of CORESETs", AttributeTag.ComponentCarrier_BandwidthPart_Coreset_NumberofCoresets.ToString(), CoresetFolder, combinedStateChecker, 0L, new DefaultMetricUnitsChecker(Units.None), new Range(0L, int.MaxValue), true),
                AttributeFactory.CreateEnumAttribute(NationalInstruments.InstrumentFramework.AttributeAccessBehavior.MonitorModeReadOnly, NationalInstruments.InstrumentFramework.UpdateBehavior.Preserved, 0, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRbwp", index), false, false, "CORESET Index", AttributeTag.ComponentCarrier_BandwidthPart_Coreset_CoresetIndex.ToString(), CoresetFolder, combinedStateChecker, new Dictionary<long, string> { { 0, "0" } }, 0L, true, false),
                CreateCoresetInstance));
            return returnedCollection;
        }

        /// <summary>
        /// Returns the seven settings of one CORESET instance, in a fixed list order that callers
        /// receive unchanged.
        /// </summary>
        private static List<IDriverAttribute> CreateCoresetAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            // Computed once and shared by every attribute here and by the mapping type checker, so
            // all of them address the same CORESET.
            var selectorString = AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcoreset", index);
            LinkDirectionAndChannelConfigurationModeBasedStateChecker linkDirectionAndChannelConfigurationModeBasedStateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>
            {
                Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined),
            });

            // Interleaver Size and Shift Index use this combined checker, which adds a dependency
            // on the CCE to REG Mapping Type of this same CORESET selector; the other five
            // attributes depend only on link direction and channel configuration mode.
            var interleavedMappingStateChecker = new VisibilityStateChecker(new List<IStateChecker>()
            {
                linkDirectionAndChannelConfigurationModeBasedStateChecker,
                new CCEtoREGMappingTypeStateChecker(selectorString),
            });
            var coresetAttributes = new List<IDriverAttribute>();
            coresetAttributes.Add(AttributeFactory.CreateIntegerAttribute(NationalInstruments.InstrumentFramework.AttributeAccess.ReadWrite, NationalInstruments.InstrumentFramework.UpdateBehavior.Auto, 9437447, selectorString, true, false, "Symbol Offset", AttributeTag.ComponentCarrier_BandwidthPart_Coreset_SymbolOffset.ToString(), CoresetFolder, linkDirectionAndChannelConfigurationModeBasedStateChecker, 0L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(0L, int.MaxValue), true));
            // The symbol count is bounded to 1 through 3, with 1 as the default.
            coresetAttributes.Add(AttributeFactory.CreateIntegerAttribute(NationalInstruments.InstrumentFramework.AttributeAccess.ReadWrite, NationalInstruments.InstrumentFramework.UpdateBehavior.Auto, 9437448, selectorString, true, false, "Number of Symbols", AttributeTag.ComponentCarrier_BandwidthPart_Coreset_NumberofSymbols.ToString(), CoresetFolder, linkDirectionAndChannelConfigurationModeBasedStateChecker, 1L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1L, 3L), true));
            // Enum values 0 and 1 map to the two display labels; default 0 selects "Same As REG
            // Bundle".
            coresetAttributes.Add(AttributeFactory.CreateEnumAttribute(NationalInstruments.InstrumentFramework.AttributeAccess.ReadWrite, NationalInstruments.InstrumentFramework.UpdateBehavior.Auto, 9437452, selectorString, true, false, "Precoding Granularity", AttributeTag.ComponentCarrier_BandwidthPart_Coreset_PrecodingGranularity.ToString(), CoresetFolder, linkDirectionAndChannelConfigurationModeBasedStateChecker, new Dictionary<long, string> { { 0, "Same As REG Bundle" }, { 1, "All Contiguous Resource Blocks" } }, 0L, true, false));
            coresetAttributes.Add(AttributeFactory.CreateEnumAttribute(NationalInstruments.InstrumentFramework.AttributeAccess.ReadWrite, NationalInstruments.InstrumentFramework.UpdateBehavior.Auto, 9437453, selectorString, true, false, "CCE to REG Mapping Type", AttributeTag.ComponentCarrier_BandwidthPart_Coreset_CCEtoREGMappingType.ToString(), CoresetFolder, linkDirectionAndChannelConfigurationModeBasedStateChecker, new Dictionary<long, string> { { 0, "Non-Interleaved" }, { 1, "Interleaved" } }, 0L, true, false));
            // Enum keys equal their labels, so the stored value is the bundle size itself, e.g. 6
            // selects "6", which is also the default.
            coresetAttributes.Add(AttributeFactory.CreateEnumAttribute(NationalInstruments.InstrumentFramework.AttributeAccess.ReadWrite, NationalInstruments.InstrumentFramework.UpdateBehavior.Auto, 9437454, selectorString, true, false, "REG Bundle Size", AttributeTag.ComponentCarrier_BandwidthPart_Coreset_REGBundleSize.ToString(), CoresetFolder, linkDirectionAndChannelConfigurationModeBasedStateChecker, new Dictionary<long, string> { { 2, "2" }, { 3, "3" }, { 6, "6" } }, 6L, true, false));
            // Same 2, 3, 6 choices as REG Bundle Size but defaulting to 2; shown only under the
            // interleaved-mapping checker.
            coresetAttributes.Add(AttributeFactory.CreateEnumAttribute(NationalInstruments.InstrumentFramework.AttributeAccess.ReadWrite, NationalInstruments.InstrumentFramework.UpdateBehavior.Auto, 9437455, selectorString, true, false, "Interleaver Size", AttributeTag.ComponentCarrier_BandwidthPart_Coreset_InterleaverSize.ToString(), CoresetFolder, interleavedMappingStateChecker, new Dictionary<long, string> { { 2, "2" }, { 3, "3" }, { 6, "6" } }, 2L, true, false));
            // Accepts 0 through 274 inclusive, defaulting to 0.
            coresetAttributes.Add(AttributeFactory.CreateIntegerAttribute(NationalInstruments.InstrumentFramework.AttributeAccess.ReadWrite, NationalInstruments.InstrumentFramework.UpdateBehavior.Auto, 9437456, selectorString, true, false, "Shift Index", AttributeTag.ComponentCarrier_BandwidthPart_Coreset_ShiftIndex.ToString(), CoresetFolder, interleavedMappingStateChecker, 0L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(0L, 274L), true));
            return coresetAttributes;
        }

        /// <summary>
        /// Builds the groups nested under one CORESET instance: the RB cluster group first, then
        /// the PDCCH configuration group, both from the same parent IndexAttribute and index; the
        /// returned list keeps that order.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCoresetRepeatedAttributesCollections(IRepeatedAttributesCollection parent, int index)
        {
            var returnedCollections = new List<IRepeatedAttributesCollection>();
            returnedCollections.AddRange(CreateCoresetClusterRepeatedAttributesGroup(parent.IndexAttribute, index));
            returnedCollections.AddRange(CreatePdcchConfigRepeatedAttributesGroup(parent.IndexAttribute, index));
            return returnedCollections;
        }

        /// <summary>
        /// Returns the RB cluster repeated collection under one CORESET, selected by the NRcoreset
        /// label and the given index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCoresetClusterRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            LinkDirectionAndChannelConfigurationModeBasedStateChecker linkDirectionAndChannelConfigurationModeBasedStateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>
            {
                Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined),
            });
            var returnedCollection = new List<IRepeatedAttributesCollection>();
            // The count defaults to 1 while its Range starts at 0, so zero clusters remain a valid
            // setting even though a new CORESET starts with one. Both attributes share the single
            // downlink user-defined checker, and CreateCoresetClusterInstance is the per-instance
            // factory.
            returnedCollection.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(NationalInstruments.InstrumentFramework.AttributeAccess.ReadWrite, NationalInstruments.InstrumentFramework.UpdateBehavior.Auto, 9437449, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcoreset", index), true, false, "Number of RB Clusters", AttributeTag.ComponentCarrier_BandwidthPart_Coreset_NumberofResourceBlockClusters.ToString(), CoresetClusterFolder, linkDirectionAndChannelConfigurationModeBasedStateChecker, 1L, new DefaultMetricUnitsChecker(Units.None), new Range(0L, int.MaxValue), true),
                AttributeFactory.CreateEnumAttribute(NationalInstruments.InstrumentFramework.AttributeAccessBehavior.MonitorModeReadOnly, NationalInstruments.InstrumentFramework.UpdateBehavior.Preserved, 0, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcoreset", index), false, false, "Cluster Index", AttributeTag.ComponentCarrier_BandwidthPart_Coreset_ClusterIndex.ToString(), CoresetClusterFolder, linkDirectionAndChannelConfigurationModeBasedStateChecker, new Dictionary<long, string> { { 0, "0" } }, 0L, true, false),
                CreateCoresetClusterInstance));
            return returnedCollection;
        }

        /// <summary>
        /// Returns the two settings of one CORESET cluster, both selected by the NRcoresetcluster
        /// label and the given index and both using one shared downlink user-defined checker.
        /// </summary>
        private static List<IDriverAttribute> CreateCoresetClusterAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            LinkDirectionAndChannelConfigurationModeBasedStateChecker linkDirectionAndChannelConfigurationModeBasedStateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>
            {
                Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined),
            });
            var coresetClusterAttributes = new List<IDriverAttribute>();
            // The offset is non-negative, defaulting to 0.
            coresetClusterAttributes.Add(AttributeFactory.CreateIntegerAttribute(NationalInstruments.InstrumentFramework.AttributeAccess.ReadWrite, NationalInstruments.InstrumentFramework.UpdateBehavior.Auto, 9437450, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcoresetcluster", index), true, false, "RB Offset", AttributeTag.ComponentCarrier_BandwidthPart_Coreset_ResourceBlockOffset.ToString(), CoresetClusterFolder, linkDirectionAndChannelConfigurationModeBasedStateChecker, 0L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(0L, int.MaxValue), true));
            // The default of -1 is also the range's lower bound, so -1 is the only negative value
            // the range checker admits; all other accepted values run from 0 to int.MaxValue.
            coresetClusterAttributes.Add(AttributeFactory.CreateIntegerAttribute(NationalInstruments.InstrumentFramework.AttributeAccess.ReadWrite, NationalInstruments.InstrumentFramework.UpdateBehavior.Auto, 9437451, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcoresetcluster", index), true, false, "Number of RBs", AttributeTag.ComponentCarrier_BandwidthPart_Coreset_NumberofResourceBlocks.ToString(), CoresetClusterFolder, linkDirectionAndChannelConfigurationModeBasedStateChecker, -1L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(-1L, int.MaxValue), true));
            return coresetClusterAttributes;
        }
    }
}
