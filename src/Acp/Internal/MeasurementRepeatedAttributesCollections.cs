/*
 * Describes the settings of a 5G NR ACP measurement as nested repeated groups. At the top is a
 * subblock collection sized by its count attribute. Each subblock group holds its own attributes
 * plus a carrier collection and an offset collection, and each carrier or offset group holds only
 * leaf attributes. CreateRepeatedAttributesCollections is the entry point: it hands
 * CreateSubblockInstance to the collection factory, and that builder hands CreateCarrierInstance
 * and CreateOffsetInstance to the nested collections. Subblock-level attributes are keyed by a
 * signal-and-subblock index map, while carrier and offset attributes build their selector from the
 * parent collection's index attribute.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Acp.Internal
{
    /// <summary>
    /// Static builders with no fields beyond three folder constants. Each call creates new checker
    /// and dictionary objects, so separate subblocks do not share those instances.
    /// </summary>
    internal static class MeasurementRepeatedAttributesCollections
    {
        // The folder that should be applied to Subblock attriubutes.
        private const string SubblockFolder = "Subblock";

        // The folder that should be applied to Carrier attriubutes.
        private const string CarrierFolder = "Carrier";

        // The folder that should be applied to Offset attriubutes.
        private const string OffsetFolder = "Offset";

        /// <summary>
        /// Builds a list of repeated attributes collection to be used within a 5G NR ACP measurements
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            // Ends up holding a single entry, the subblock collection.
            var repeatedGroups = new List<IRepeatedAttributesCollection>();

            // Count attribute that sizes the subblock collection. It is keyed only by signal index
            // 0 because it sits above every subblock. Its range starts at 1, so zero subblocks is
            // outside the allowed values, and the default is 1.
            var subblockCountAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9437200,
                selectorToIndexMap: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibility: true,
                hasAutoMode: false,
                displayName: "Number of Subblocks",
                attributeTag: AttributeTag.ACP_NumberofSubblocks.ToString(),
                folderName: SubblockFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1,
                coerceChecker: new DefaultMetricUnitsChecker(Units.None),
                range: new Range(1, int.MaxValue),
                muxable: true);

            // Pairs the count attribute with a hidden, monitor-mode read-only index attribute and
            // passes CreateSubblockInstance as the builder for subblock groups. The index
            // attribute's display map holds only the entry 0. It uses DefaultStateChecker, unlike
            // the carrier and offset index attributes below, which are gated on Custom.
            repeatedGroups.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    subblockCountAttribute,
                    AttributeFactory.CreateEnumAttribute(
                        accessBehavior: AttributeAccessBehavior.MonitorModeReadOnly,
                        updateBehavior: UpdateBehavior.BufferProperty,
                        returnValue: 0,
                        selectorToIndexMap: new Dictionary<string, int> { { "NRSignal", 0 } },
                        visibility: false,
                        hasAutoMode: false,
                        displayName: "Index",
                        attributeTag: AttributeTag.ACP_SubblockIndex.ToString(),
                        folderName: SubblockFolder,
                        stateChecker: new DefaultStateChecker(),
                        returnValueToDisplayNameMap: new Dictionary<long, string> { { 0, "0" } },
                        defaultValue: 0L,
                        muxable: true,
                        showInBrowser: false),
                        CreateSubblockInstance));

            return repeatedGroups;
        }

        /// <summary>
        /// Build an instance of a 5G NR Subblock group
        /// </summary>
        /// <param name="parent">The parent repeated attributes collection.</param>
        /// <param name="index">The index of this new instance.</param>
        public static IRepeatedAttributeGroup CreateSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Subblock attributes take only the index, because their selector is built from signal
            // index 0 and this subblock index rather than from the parent collection.
            var attributes = CreateSubblockAttributes(index);
            // The nested carrier and offset collections get the same index, so their count
            // attributes address this subblock. For index 2, both are keyed by NRSignal 0 and
            // NRsubblock 2.
            var nestedCollections = CreateSubblockRepeatedAttributesCollections(index);
            // Attaches this subblock's carrier and offset collections under its own attributes in
            // one group.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, nestedCollections);
        }

        /// <summary>
        /// Build an instance of a 5G NR Carrier group
        /// </summary>
        /// <param name="parent">The parent repeated attributes collection.</param>
        /// <param name="index">The index of this new instance.</param>
        public static IRepeatedAttributeGroup CreateCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The carrier selector is derived from the parent collection's IndexAttribute plus
            // this carrier index. This means the subblock addressing comes from the parent rather
            // than from a map built here.
            var attributes = CreateCarrierAttributes(parent.IndexAttribute, index);
            // Carriers are leaves: an empty list with zero capacity, so nothing nests below a
            // carrier.
            var nestedCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, nestedCollections);
        }

        /// <summary>
        /// Build an instance of a 5G NR Offset group
        /// </summary>
        /// <param name="parent">The parent repeated attributes collection.</param>
        /// <param name="index">The index of this new instance.</param>
        public static IRepeatedAttributeGroup CreateOffsetInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Same pattern as carriers, but the selector is appended with "NRoffset" and the
            // offset index.
            var attributes = CreateOffsetAttributes(parent.IndexAttribute, index);
            // Offsets are leaves as well, with no nested collections.
            var nestedCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, nestedCollections);
        }

        /// <summary>
        /// Builds the subblock-level settings for one subblock index. These are its Custom-only
        /// bandwidth and offset, four pairs of auto flag and count for UTRA, EUTRA, NR and ENDC
        /// offsets, and a channel spacing adjustment. The checkers created first are shared by
        /// several attributes below.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockAttributes(int index)
        {
            // Matches when the channel configuration type attribute equals Custom. It gates the
            // subblock integration bandwidth and offset.
            var visibilityCheckerChannelConfigurationTypeCustom = new EnumValueBasedVisibilityStateChecker<long>(
                AttributeTag.ACP_ChannelConfigurationType.ToString(),
                (long)ChannelConfigurationType.Custom);

            // Matches Standard. It gates the UTRA, EUTRA and ENDC offset settings directly and the
            // NR ones through the Or combination.
            var visibilityCheckerChannelConfigurationTypeStandard = new EnumValueBasedVisibilityStateChecker<long>(
                AttributeTag.ACP_ChannelConfigurationType.ToString(),
                (long)ChannelConfigurationType.Standard);

            // Matches NS29. It is only used through the Or combination below.
            var visibilityCheckerChannelConfigurationTypeNS29 = new EnumValueBasedVisibilityStateChecker<long>(
                AttributeTag.ACP_ChannelConfigurationType.ToString(),
                (long)ChannelConfigurationType.NS29);

            // Or-combination, so the NR offset settings show under either Standard or NS29, while
            // the UTRA, EUTRA and ENDC ones show under Standard only.
            var visibilityCheckerStandardOrNS29 = new VisibilityStateChecker(
                new List<IStateChecker>
                {
                    visibilityCheckerChannelConfigurationTypeStandard,
                    visibilityCheckerChannelConfigurationTypeNS29,
                },
                LogicalOperation.Or);

            // The same dictionary object is passed to every attribute and auto state checker built
            // here. For index 3 it maps NRSignal to 0 and NRsubblock to 3.
            var selectorMap = new Dictionary<string, int> { { "NRSignal", 0 }, { "NRsubblock", index } };
            var attributes = new List<IDriverAttribute>();

            // Subblock integration bandwidth, shown only under Custom. The default is 9e6 Hz, that
            // is 9 MHz. The range checker spans negative to positive infinity, so it sets no bound
            // of its own.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441282,
                selectorToIndexMap: selectorMap,
                visibility: true,
                hasAutoMode: false,
                displayName: "Integration Bandwidth",
                attributeTag: AttributeTag.ACP_SubblockIntegrationBandwidth.ToString(),
                folderName: SubblockFolder,
                stateChecker: visibilityCheckerChannelConfigurationTypeCustom,
                defaultValue: 9e6,
                coerceChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                muxable: true));

            // Subblock offset, also Custom-only. It defaults to 0 Hz and has the same unbounded
            // range as the bandwidth.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441358,
                selectorToIndexMap: selectorMap,
                visibility: true,
                hasAutoMode: false,
                displayName: "Offset",
                attributeTag: AttributeTag.ACP_SubblockOffset.ToString(),
                folderName: SubblockFolder,
                stateChecker: visibilityCheckerChannelConfigurationTypeCustom,
                defaultValue: 0.0,
                coerceChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                muxable: true));

            // Auto flag for the UTRA offset count. It and the count below share the same
            // returnValue and selector map, and the flag itself is gated on Standard.
            attributes.Add(AttributeFactory.CreateAutoAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441289,
                selectorToIndexMap: selectorMap,
                displayName: "Auto Number of UTRA Offsets",
                attributeTag: AttributeTag.ACP_Offset_Auto_NumberofUTRAOffsets.ToString(),
                folderName: SubblockFolder,
                stateChecker: visibilityCheckerChannelConfigurationTypeStandard,
                muxable: true));

            // The composite checker combines the Standard check with an auto state checker that
            // looks up the matching UTRA auto tag under the same selector map. The count defaults
            // to 0 and its range starts at 0.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441289,
                selectorToIndexMap: selectorMap,
                visibility: true,
                hasAutoMode: false,
                displayName: "Number of UTRA Offsets",
                attributeTag: AttributeTag.ACP_Offset_NumberofUTRAOffsets.ToString(),
                folderName: SubblockFolder,
                stateChecker: new CompositeStateChecker(
                    visibilityCheckerChannelConfigurationTypeStandard,
                    new AutoRepeatedAttributeStateChecker(
                        AttributeTag.ACP_Offset_Auto_NumberofUTRAOffsets.ToString(),
                        selectorMap)),
                defaultValue: 0,
                coerceChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(0, int.MaxValue),
                muxable: true));

            // Auto flag for the EUTRA offset count, following the same pattern as the UTRA pair
            // and sharing its returnValue with the count below.
            attributes.Add(AttributeFactory.CreateAutoAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441290,
                selectorToIndexMap: selectorMap,
                displayName: "Auto Number of EUTRA Offsets",
                attributeTag: AttributeTag.ACP_Offset_Auto_NumberofEUTRAOffsets.ToString(),
                folderName: SubblockFolder,
                stateChecker: visibilityCheckerChannelConfigurationTypeStandard,
                muxable: true));

            // EUTRA count gated by Standard plus the EUTRA auto checker. It defaults to 0 with a
            // range from 0 up.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441290,
                selectorToIndexMap: selectorMap,
                visibility: true,
                hasAutoMode: false,
                displayName: "Number of EUTRA Offsets",
                attributeTag: AttributeTag.ACP_Offset_NumberofEUTRAOffsets.ToString(),
                folderName: SubblockFolder,
                stateChecker: new CompositeStateChecker(
                    visibilityCheckerChannelConfigurationTypeStandard,
                    new AutoRepeatedAttributeStateChecker(
                        AttributeTag.ACP_Offset_Auto_NumberofEUTRAOffsets.ToString(),
                        selectorMap)),
                defaultValue: 0,
                coerceChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(0, int.MaxValue),
                muxable: true));

            // The NR auto flag uses the Standard-or-NS29 checker, which makes NR the only offset
            // kind here also offered under NS29.
            attributes.Add(AttributeFactory.CreateAutoAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441291,
                selectorToIndexMap: selectorMap,
                displayName: "Auto Number of NR Offsets",
                attributeTag: AttributeTag.ACP_Offset_Auto_NumberofNROffsets.ToString(),
                folderName: SubblockFolder,
                stateChecker: visibilityCheckerStandardOrNS29,
                muxable: true));

            // Defaults to 1, unlike the UTRA, EUTRA and ENDC counts, which default to 0. It is
            // gated by Standard or NS29 together with its own auto checker.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441291,
                selectorToIndexMap: selectorMap,
                visibility: true,
                hasAutoMode: false,
                displayName: "Number of NR Offsets",
                attributeTag: AttributeTag.ACP_Offset_NumberofNROffsets.ToString(),
                folderName: SubblockFolder,
                stateChecker: new CompositeStateChecker(
                    visibilityCheckerStandardOrNS29,
                    new AutoRepeatedAttributeStateChecker(
                        AttributeTag.ACP_Offset_Auto_NumberofNROffsets.ToString(),
                        selectorMap)),
                defaultValue: 1,
                coerceChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(0, int.MaxValue),
                muxable: true));

            // Auto flag for the ENDC offset count, gated on Standard only and sharing its
            // returnValue with the count below.
            attributes.Add(AttributeFactory.CreateAutoAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441347,
                selectorToIndexMap: selectorMap,
                displayName: "Auto Number of ENDC Offsets",
                attributeTag: AttributeTag.ACP_Offset_Auto_NumberofENDCOffsets.ToString(),
                folderName: SubblockFolder,
                stateChecker: visibilityCheckerChannelConfigurationTypeStandard,
                muxable: true));

            // ENDC count gated by Standard plus the ENDC auto checker. It defaults to 0 with a
            // range from 0 up.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441347,
                selectorToIndexMap: selectorMap,
                visibility: true,
                hasAutoMode: false,
                displayName: "Number of ENDC Offsets",
                attributeTag: AttributeTag.ACP_Offset_NumberofENDCOffsets.ToString(),
                folderName: SubblockFolder,
                stateChecker: new CompositeStateChecker(
                    visibilityCheckerChannelConfigurationTypeStandard,
                    new AutoRepeatedAttributeStateChecker(
                        AttributeTag.ACP_Offset_Auto_NumberofENDCOffsets.ToString(),
                        selectorMap)),
                defaultValue: 0,
                coerceChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(0, int.MaxValue),
                muxable: true));

            // An enum over double values: nine steps from -40 kHz to 40 kHz, each key in hertz
            // paired with its display text. The default of 0.0 matches the "0 Hz" entry.
            // DefaultStateChecker makes it the only attribute in this method that does not depend
            // on the channel configuration type, and it is hidden from the browser.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441349,
                selectorToIndexMap: selectorMap,
                visibility: true,
                hasAutoMode: false,
                displayName: "Channel Spacing Adjustment",
                attributeTag: AttributeTag.ACP_Offset_ChannelSpacingAdjustment.ToString(),
                folderName: SubblockFolder,
                stateChecker: new DefaultStateChecker(),
                returnValueToDisplayNameMap: new Dictionary<double, string>
                {
                    { -40000.0, "-40 kHz" },
                    { -20000.0, "-20 kHz" },
                    { -10000.0, "-10 kHz" },
                    { -5000.0, "-5 kHz" },
                    { 0.0, "0 Hz" },
                    { 5000.0, "5 kHz" },
                    { 10000.0, "10 kHz" },
                    { 20000.0, "20 kHz" },
                    { 40000.0, "40 kHz" },
                },
                defaultValue: 0.0,
                muxable: true,
                showInBrowser: false));

            return attributes;
        }

        /// <summary>
        /// Builds the single setting of one carrier, its integration bandwidth, addressed through
        /// the parent's index attribute rather than through a selector map.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            // Recreated for each carrier. It shows the bandwidth only under Custom.
            var visibilityCheckerChannelConfigurationTypeCustom = new EnumValueBasedVisibilityStateChecker<long>(
                AttributeTag.ACP_ChannelConfigurationType.ToString(),
                (long)ChannelConfigurationType.Custom);

            var attributes = new List<IDriverAttribute>();

            // AppendSelectorString extends the parent index attribute's selector with "NRcarrier"
            // and this index. The default is 9e6 Hz with no range bound, matching the subblock
            // bandwidth.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441286,
                selectorString: AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrier", index),
                visibility: true,
                hasAutoMode: false,
                displayName: "Integration Bandwidth",
                attributeTag: AttributeTag.ACP_ComponentCarrier_IntegrationBandwidth.ToString(),
                folderName: CarrierFolder,
                stateChecker: visibilityCheckerChannelConfigurationTypeCustom,
                defaultValue: 9e6,
                coerceChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                muxable: true));

            return attributes;
        }

        /// <summary>
        /// Builds the three settings of one offset: frequency, sideband and integration bandwidth.
        /// All three are Custom-only and built on the same appended selector.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            // This one checker instance is shared by all three offset attributes.
            var visibilityCheckerChannelConfigurationTypeCustom = new EnumValueBasedVisibilityStateChecker<long>(
                AttributeTag.ACP_ChannelConfigurationType.ToString(),
                (long)ChannelConfigurationType.Custom);

            var attributes = new List<IDriverAttribute>();

            // AppendSelectorString is called once per attribute here, each time with the same
            // parent, "NRoffset" and index, so all three attributes address the same offset.
            // Frequency defaults to 1e7 Hz, that is 10 MHz.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441294,
                selectorString: AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffset", index),
                visibility: true,
                hasAutoMode: false,
                displayName: "Frequency",
                attributeTag: AttributeTag.ACP_Offset_Frequency.ToString(),
                folderName: OffsetFolder,
                stateChecker: visibilityCheckerChannelConfigurationTypeCustom,
                defaultValue: 1e7,
                coerceChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                muxable: true));

            // Sideband codes 0, 1 and 2 display as Negative, Positive and Both, and the default of
            // 2L selects Both. It is hidden from the browser.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441295,
                selectorString: AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffset", index),
                visibility: true,
                hasAutoMode: false,
                displayName: "Sideband",
                attributeTag: AttributeTag.ACP_Offset_Sideband.ToString(),
                folderName: OffsetFolder,
                stateChecker: visibilityCheckerChannelConfigurationTypeCustom,
                returnValueToDisplayNameMap: new Dictionary<long, string>
                {
                    { 0, "Negative" },
                    { 1, "Positive" },
                    { 2, "Both" },
                },
                defaultValue: 2L,
                muxable: true,
                showInBrowser: false));

            // Offset integration bandwidth, defaulting to 9e6 Hz like the carrier and subblock
            // bandwidths.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441298,
                selectorString: AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffset", index),
                visibility: true,
                hasAutoMode: false,
                displayName: "Integration Bandwidth",
                attributeTag: AttributeTag.ACP_Offset_IntegrationBandwidth.ToString(),
                folderName: OffsetFolder,
                stateChecker: visibilityCheckerChannelConfigurationTypeCustom,
                defaultValue: 9e6,
                coerceChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                muxable: true));

            return attributes;
        }

        /// <summary>
        /// Carriers are added before offsets, so a subblock group's nested collections keep that
        /// order. Each helper returns a one-entry list.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubblockRepeatedAttributesCollections(int index)
        {
            var repeatedGroups = new List<IRepeatedAttributesCollection>();
            repeatedGroups.AddRange(CreateCarrierRepeatedAttributesGroup(index));
            repeatedGroups.AddRange(CreateOffsetRepeatedAttributesGroup(index));
            return repeatedGroups;
        }

        /// <summary>
        /// Creates the carrier collection for one subblock from its count attribute, its index
        /// attribute and CreateCarrierInstance as the group builder.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierRepeatedAttributesGroup(int index)
        {
            // Used only by the carrier index attribute; the carrier count itself uses
            // DefaultStateChecker.
            var visibilityCheckerChannelConfigurationTypeCustom = new EnumValueBasedVisibilityStateChecker<long>(
                AttributeTag.ACP_ChannelConfigurationType.ToString(),
                (long)ChannelConfigurationType.Custom);

            var repeatedGroups = new List<IRepeatedAttributesCollection>();

            // Carrier count keyed by signal 0 and this subblock index. The range starts at 1 with
            // a default of 1, and DefaultStateChecker keeps it independent of the channel
            // configuration type.
            var carrierCountAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9437205,
                selectorToIndexMap: new Dictionary<string, int> { { "NRSignal", 0 }, { "NRsubblock", index } },
                visibility: true,
                hasAutoMode: false,
                displayName: "Number of Component Carriers",
                attributeTag: AttributeTag.ACP_ComponentCarrier_NumberofComponentCarriers.ToString(),
                folderName: CarrierFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1,
                coerceChecker: new DefaultMetricUnitsChecker(Units.None),
                range: new Range(1, int.MaxValue),
                muxable: true);

            // Pairs the carrier count with a hidden, read-only index attribute on the same signal
            // and subblock keys, gated on Custom, and with CreateCarrierInstance as the builder
            // for carrier groups.
            repeatedGroups.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    carrierCountAttribute,
                    AttributeFactory.CreateEnumAttribute(
                        accessBehavior: AttributeAccessBehavior.MonitorModeReadOnly,
                        updateBehavior: UpdateBehavior.BufferProperty,
                        returnValue: 0,
                        selectorToIndexMap: new Dictionary<string, int> { { "NRSignal", 0 }, { "NRsubblock", index } },
                        visibility: false,
                        hasAutoMode: false,
                        displayName: "Index",
                        attributeTag: AttributeTag.ACP_ComponentCarrier_CarrierIndex.ToString(),
                        folderName: CarrierFolder,
                        stateChecker: visibilityCheckerChannelConfigurationTypeCustom,
                        returnValueToDisplayNameMap: new Dictionary<long, string> { { 0, "0" } },
                        defaultValue: 0L,
                        muxable: true,
                        showInBrowser: false),
                        CreateCarrierInstance));

            return repeatedGroups;
        }

        /// <summary>
        /// Creates the offset collection for one subblock. It mirrors the carrier helper, but both
        /// the count and the index attribute are gated on Custom.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateOffsetRepeatedAttributesGroup(int index)
        {
            var visibilityCheckerChannelConfigurationTypeCustom = new EnumValueBasedVisibilityStateChecker<long>(
                AttributeTag.ACP_ChannelConfigurationType.ToString(),
                (long)ChannelConfigurationType.Custom);

            var repeatedGroups = new List<IRepeatedAttributesCollection>();

            // The range starts at 0, so a subblock may have no custom offsets, whereas subblocks
            // and carriers need at least one. The default is 1 and it is shown only under Custom.
            var offsetCountAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                accessType: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.AcquisitionProperty,
                returnValue: 9441292,
                selectorToIndexMap: new Dictionary<string, int> { { "NRSignal", 0 }, { "NRsubblock", index } },
                visibility: true,
                hasAutoMode: false,
                displayName: "Number of Offsets",
                attributeTag: AttributeTag.ACP_Offset_NumberofOffsets.ToString(),
                folderName: OffsetFolder,
                stateChecker: visibilityCheckerChannelConfigurationTypeCustom,
                defaultValue: 1,
                coerceChecker: new DefaultMetricUnitsChecker(Units.None),
                range: new Range(0, int.MaxValue),
                muxable: true);

            // Pairs the offset count with a hidden, read-only index attribute on the same signal
            // and subblock keys and with CreateOffsetInstance as the builder for offset groups.
            repeatedGroups.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    offsetCountAttribute,
                    AttributeFactory.CreateEnumAttribute(
                        accessBehavior: AttributeAccessBehavior.MonitorModeReadOnly,
                        updateBehavior: UpdateBehavior.BufferProperty,
                        returnValue: 0,
                        selectorToIndexMap: new Dictionary<string, int> { { "NRSignal", 0 }, { "NRsubblock", index } },
                        visibility: false,
                        hasAutoMode: false,
                        displayName: "Index",
                        attributeTag: AttributeTag.ACP_Offset_OffsetIndex.ToString(),
                        folderName: OffsetFolder,
                        stateChecker: visibilityCheckerChannelConfigurationTypeCustom,
                        returnValueToDisplayNameMap: new Dictionary<long, string> { { 0, "0" } },
                        defaultValue: 0L,
                        muxable: true,
                        showInBrowser: false),
                        CreateOffsetInstance));

            return repeatedGroups;
        }
    }
}
