/*
 * Builds the tree of repeated attribute collections for the NR SEM (spectral emission mask)
 * measurement: subblocks at the top, and offsets and component carriers under each subblock.
 * CreateRepeatedAttributesCollections is the entry point. It returns one subblock collection made
 * from a count attribute, an index attribute and a factory callback. Each subblock group built by
 * that callback adds its own offset collection and carrier collection, and their callbacks build
 * the per-offset and per-carrier attribute lists, which have no children. The selectors for
 * subblock-level attributes use a key dictionary with the signal fixed at 0 and the subblock
 * index. Offset and carrier selectors are derived from the parent collection's index attribute.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Sem.Internal
{
    /// <summary>
    /// Holds no state; every call builds fresh attribute, checker and formatter objects, so nothing
    /// is shared between the trees or groups it returns.
    /// </summary>
    internal static class MeasurementRepeatedAttributesCollections
    {
        /// <summary>
        /// Folder names group the attributes for display: subblock-level attributes go under
        /// Subblock, per-offset ones under Offset and per-carrier ones under Carrier.
        /// </summary>
        private const string SubblockFolder = "Subblock";
        private const string OffsetFolder = "Offset";
        private const string CarrierFolder = "Carrier";

        /// <summary>
        /// Returns a list holding exactly one collection, the subblock collection; a caller that
        /// walks the result sees the whole subblock/offset/carrier hierarchy through that single
        /// entry.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            // Kept as a list so more top-level collections could be added beside the subblock one
            // without changing the return type.
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // The factory gets the count attribute (Number of Subblocks, read/write, default 1,
            // valid range 1 to int.MaxValue, so at least one subblock always exists), a
            // monitor-mode read-only index attribute that lists only "0", and
            // CreateSubblockInstance as the callback that builds each group.
            var subblock = RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadWriteLocal,
                    RFmxConstants.ReverseInitChannelLocalAndGlobal,
                    9437200,
                    new Dictionary<string, int>() { { "NRSignal", 0 } },
                    isVectorAttribute: true,
                    forceCreate: false,
                    name: "Number of Subblocks",
                    tag: AttributeTag.SEM_NumberofSubblocks.ToString(),
                    folder: SubblockFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: 1L,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.MetricCommon),
                    validRange: new Range(1L, int.MaxValue)),

                AttributeFactory.CreateEnumAttribute(
                    AttributeAccessBehavior.MonitorModeReadOnly,
                    (UpdateBehavior)2,
                    0,
                    new Dictionary<string, int>() { { "NRSignal", 0 } },
                    isVectorAttribute: false,
                    forceCreate: false,
                    name: "Subblock Index",
                    tag: AttributeTag.SEM_SubblockIndex.ToString(),
                    folder: SubblockFolder,
                    stateChecker: new DefaultStateChecker(),
                    namedConstants: new Dictionary<long, string> { { 0, "0" } },
                    defaultValue: 0L),

                CreateSubblockInstance);
                // The subblock collection is the only item added here; offsets and carriers hang
                // beneath it rather than at this level.
                repeatedAttributesCollections.Add(subblock);

            // The returned sequence is the concrete List built above, with one element.
            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Builds the group for one subblock; parent is not used because subblock selectors come
        /// straight from index, for example index 1 gives the keys NRSignal=0 and NRsubblock=1.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Attributes and children must both use the same index so that the read-only
            // bandwidths and the nested offset/carrier collections address the same subblock.
            var attributes = CreateSubblockAttributes(index);
            // Children are the offset collection followed by the carrier collection, each with its
            // own count and index attributes for this subblock.
            var children = CreateSubblockRepeatedAttributesCollections(index);
            // Packs the two read-only subblock attributes and the two child collections into one
            // group.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, children);
        }

        /// <summary>
        /// Builds one offset group; the selector comes from parent.IndexAttribute, which is the
        /// Offset Index attribute of the offset collection that calls this back, plus this offset's
        /// index.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Creates the thirteen per-offset attributes, from Sideband down to Relative Limit
            // Stop.
            var attributes = CreateOffsetAttributes(parent.IndexAttribute, index);
            // Offsets are leaves: a capacity-zero empty list means the group has no nested
            // collections.
            var children = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, children);
        }

        /// <summary>
        /// Builds one component-carrier group, with its selector taken from the carrier
        /// collection's index attribute and this carrier's index, in the same way as
        /// CreateOffsetInstance.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Only two attributes per carrier: the read-only integration bandwidth and the
            // writable rated output power.
            var attributes = CreateCarrierAttributes(parent.IndexAttribute, index);
            var children = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, children);
        }

        /// <summary>
        /// Returns the two read-only double attributes for one subblock, both in Hz, unbounded and
        /// shown with a frequency formatter.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockAttributes(int index)
        {
            var attributes = new List<IDriverAttribute>();

            // ReadOnlyLocal access together with ReadOnlyStateChecker keeps this value
            // display-only; its default of 0.0 stands until a value is read back.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnlyLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469955,
                new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRsubblock", index } },
                isVectorAttribute: true,
                forceCreate: false,
                name: "Subblock Integration Bandwidth",
                tag: AttributeTag.SEM_SubblockIntegrationBandwidth.ToString(),
                folder: SubblockFolder,
                stateChecker: new ReadOnlyStateChecker(),
                defaultValue: 0.0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                doubleFormatter: new FrequencyFormatter()));

            // Same shape as the integration bandwidth above, differing only in its attribute id,
            // name and tag.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnlyLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469956,
                new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRsubblock", index } },
                isVectorAttribute: true,
                forceCreate: false,
                name: "Subblock Aggregated Channel Bandwidth",
                tag: AttributeTag.SEM_SubblockAggregatedChannelBandwidth.ToString(),
                folder: SubblockFolder,
                stateChecker: new ReadOnlyStateChecker(),
                defaultValue: 0.0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                doubleFormatter: new FrequencyFormatter()));

            return attributes;
        }

        /// <summary>
        /// Returns the per-offset attribute list; most entries are visible or editable only as
        /// maskTypeState allows, which reads the link direction and the downlink or uplink mask
        /// type tags.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            
            // Computed once and reused as the selector of every attribute below, so all thirteen
            // address the same offset of the same subblock.
            var offsetSelectorString = AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index);
            
            // Checks the LinkDirection tag against Downlink; it is used only inside the combined
            // checker below, never on its own.
            var linkDirectionState = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink);
            // One instance is shared by most attributes in this group, so a change of link
            // direction or mask type affects all of them together.
            var maskTypeState = new MaskTypeStateChecker(AttributeTag.LinkDirection.ToString(), AttributeTag.SEM_DownlinkMaskType.ToString(), AttributeTag.SEM_UplinkMaskType.ToString());
            // Combines the link-direction and mask-type checks; only Limit Fail Mask and the two
            // relative limits use it.
            var maskTypeAndLinkDirectionState = new VisibilityStateChecker(new IStateChecker[] { linkDirectionState, maskTypeState });

            var attributes = new List<IDriverAttribute>();

            // Sideband enum with 0 Neg, 1 Pos and 2 Both; the default of 2 applies the offset on
            // both sides.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469961,
                offsetSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "Sideband",
                tag: AttributeTag.SEM_Offset_Sideband.ToString(),
                folder: OffsetFolder,
                stateChecker: maskTypeState,
                namedConstants: new Dictionary<long, string>
                {
                    { 0L, "Neg" },
                    { 1L, "Pos" },
                    { 2L, "Both" },
                },
                defaultValue: 2L));

            // The Auto switch is handed the same numeric id as Frequency Definition below, and the
            // Frequency Definition checker looks it up by its tag to decide whether that value can
            // be edited.
            attributes.Add(AttributeFactory.CreateAutoAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                offsetSelectorString,
                name: "Auto Frequency Definition",
                tag: AttributeTag.SEM_Offset_FrequencyDefinition_Auto.ToString(),
                folder: OffsetFolder,
                stateChecker: maskTypeState,
                9470018));

            // Frequency Definition's allowed values are not contiguous (0, 2, 6); the default of 6
            // measures from the subblock edge to the measurement bandwidth center.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9470018,
                offsetSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "Frequency Definition",
                tag: AttributeTag.SEM_Offset_FrequencyDefinition.ToString(),
                folder: OffsetFolder,
                stateChecker: new CompositeStateChecker(
                            maskTypeState,
                            new AutoRepeatedAttributeStateChecker(AttributeTag.SEM_Offset_FrequencyDefinition_Auto.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index))
                ),
                namedConstants: new Dictionary<long, string>
                {
                    { 0L, "Carrier Center to Meas BW Center" },
                    { 2L, "Carrier Edge to Meas BW Center" },
                    { 6L, "Subblock Edge to Meas BW Center" },
                },
                defaultValue: 6L));

            // Start frequency in Hz, never negative (0 to +infinity), default 0.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469959,
                offsetSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "Start Frequency",
                tag: AttributeTag.SEM_Offset_StartFrequency.ToString(),
                folder: OffsetFolder,
                stateChecker: maskTypeState,
                defaultValue: 0.0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hz),
                rangeChecker: new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity),
                doubleFormatter: new FrequencyFormatter()));

            // Stop frequency default 1E6, so a new offset spans 0 Hz to 1 MHz; the range allows
            // only values of 0 or more and does not compare stop with start.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469960,
                offsetSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "Stop Frequency",
                tag: AttributeTag.SEM_Offset_StopFrequency.ToString(),
                folder: OffsetFolder,
                stateChecker: maskTypeState,
                defaultValue: 1E6,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hz),
                rangeChecker: new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity),
                doubleFormatter: new FrequencyFormatter()));

            // RBW defaults to 30000 Hz (30 kHz) and must be at least 1 Hz.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469962,
                offsetSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "RBW",
                tag: AttributeTag.SEM_Offset_RBWFilter_Bandwidth.ToString(),
                folder: OffsetFolder,
                stateChecker: maskTypeState,
                defaultValue: 30000.0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hz),
                rangeChecker: new DefaultDoubleRangeChecker(1.0, double.PositiveInfinity),
                doubleFormatter: new FrequencyFormatter()));

            // RBW filter type enum with 0 FFT Based, 1 Gaussian and 2 Flat; the default is
            // Gaussian.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469963,
                offsetSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "RBW Filter Type",
                tag: AttributeTag.SEM_Offset_RBWFilter_Type.ToString(),
                folder: OffsetFolder,
                stateChecker: maskTypeState,
                namedConstants: new Dictionary<long, string>
                {
                    { 0L, "FFT Based" },
                    { 1L, "Gaussian" },
                    { 2L, "Flat" },
                },
                defaultValue: 1L));

            // Integer with the full int range and a default of 1; unlike the subblock and offset
            // counts it is not coercible and has no Range object.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469964,
                offsetSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "Bandwidth Integral",
                tag: AttributeTag.SEM_Offset_BandwidthIntegral.ToString(),
                folder: OffsetFolder,
                stateChecker: maskTypeState,
                defaultValue: 1L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.MetricCommon),
                rangeChecker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue)));

            // Limit Fail Mask enum with 0 Abs AND Rel, 1 Abs OR Rel, 2 Absolute and 3 Relative;
            // the default of 2 tests only the absolute limit, and visibility also depends on the
            // link direction.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469965,
                offsetSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "Limit Fail Mask",
                tag: AttributeTag.SEM_Offset_LimitFailMask.ToString(),
                folder: OffsetFolder,
                stateChecker: maskTypeAndLinkDirectionState,
                namedConstants: new Dictionary<long, string>
                {
                    { 0L, "Abs AND Rel" },
                    { 1L, "Abs OR Rel" },
                    { 2L, "Absolute" },
                    { 3L, "Relative" },
                },
                defaultValue: 2L));

            // The absolute limits are in dBm with no bounds and a default of -21; they pass two
            // positional formatting arguments instead of a named formatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469966,
                offsetSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "Absolute Limit Start",
                tag: AttributeTag.SEM_Offset_AbsoluteLimit_Start.ToString(),
                folder: OffsetFolder,
                stateChecker: maskTypeState,
                defaultValue: -21.0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                (DoubleFormattingMode)2));

            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469967,
                offsetSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "Absolute Limit Stop",
                tag: AttributeTag.SEM_Offset_AbsoluteLimit_Stop.ToString(),
                folder: OffsetFolder,
                stateChecker: maskTypeState,
                defaultValue: -21.0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                (DoubleFormattingMode)2));

            // The relative limits are in dB with a log-units formatter; the default slope runs
            // from -53 at the start to -60 at the stop, and like Limit Fail Mask they use the
            // combined link-direction and mask-type checker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469968,
                offsetSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "Relative Limit Start",
                tag: AttributeTag.SEM_Offset_RelativeLimit_Start.ToString(),
                folder: OffsetFolder,
                stateChecker: maskTypeAndLinkDirectionState,
                defaultValue: -53.0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dB),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                doubleFormatter: new LogUnitsFormatter()));

            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469969,
                offsetSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "Relative Limit Stop",
                tag: AttributeTag.SEM_Offset_RelativeLimit_Stop.ToString(),
                folder: OffsetFolder,
                stateChecker: maskTypeAndLinkDirectionState,
                defaultValue: -60.0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dB),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                doubleFormatter: new LogUnitsFormatter()));

            // The order of the list follows the order of the Add calls, so Sideband comes first
            // and Relative Limit Stop last.
            return attributes;
        }

        /// <summary>
        /// Returns the per-carrier attributes; they use ordinary state checkers rather than the
        /// mask-type checks applied to offsets.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierAttributes(IDriverAttribute parentIndexAttribute, int index)
        {            
            // The "NRcarrier" key and the carrier index are appended to the selector of the parent
            // collection's index attribute, so each carrier sits under its own subblock.
            var carrierSelectorString = AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrier", index);

            var attributes = new List<IDriverAttribute>();

            // Read-only integration bandwidth in Hz with a default of 9e6 (9 MHz).
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnlyLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9469957,
                carrierSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "Integration Bandwidth",
                tag: AttributeTag.SEM_ComponentCarrier_IntegrationBandwidth.ToString(),
                folder: CarrierFolder,
                stateChecker: new ReadOnlyStateChecker(),
                defaultValue: 9e6,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                doubleFormatter: new FrequencyFormatter()));

            // Rated output power in dBm is writable, has no lower bound and is capped at 38 dBm;
            // values above 38 fall outside the range checker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWriteLocal,
                RFmxConstants.ReverseInitChannelLocalAndGlobal,
                9470010,
                carrierSelectorString,
                isVectorAttribute: true,
                forceCreate: false,
                name: "Rated Output Power",
                tag: AttributeTag.SEM_ComponentCarrier_RatedOutputPower.ToString(),
                folder: CarrierFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 0.0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, 38),
                2,
                (DoubleFormattingMode)2));

            return attributes;
        }

        /// <summary>
        /// Gathers a subblock's child collections in a fixed order, offsets first and then
        /// carriers; both are keyed by the same subblock index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubblockRepeatedAttributesCollections(int index)
        {
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // Each helper returns a list with one collection, so AddRange adds one item per call.
            repeatedAttributesCollections.AddRange(CreateOffsetRepeatedAttributesGroup(index));
            repeatedAttributesCollections.AddRange(CreateCarrierRepeatedAttributesGroup(index));

            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Builds the offset collection for one subblock, whose count and index attributes are
        /// keyed by NRSignal=0 and this subblock's index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateOffsetRepeatedAttributesGroup(int index)
        {
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // A separate MaskTypeStateChecker instance for the offset count; the per-offset
            // attributes each get their own instance from CreateOffsetAttributes.
            var offsetState = new MaskTypeStateChecker(AttributeTag.LinkDirection.ToString(), AttributeTag.SEM_DownlinkMaskType.ToString(), AttributeTag.SEM_UplinkMaskType.ToString());

            // Number of Offsets allows 0, unlike the subblock and carrier counts, so a subblock
            // may have no offset groups at all; the default is 1, and CreateOffsetInstance is the
            // per-offset callback.
            var offset = RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(

                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadWriteLocal,
                    RFmxConstants.ReverseInitChannelLocalAndGlobal,
                    9469958,
                    new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRsubblock", index } },
                    isVectorAttribute: true,
                    forceCreate: false,
                    name: "Number of Offsets",
                    tag: AttributeTag.SEM_Offset_NumberOfOffsets.ToString(),
                    folder: OffsetFolder,
                    stateChecker: offsetState,
                    defaultValue: 1L,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.MetricCommon),
                    validRange: new Range(0L, int.MaxValue)),

                AttributeFactory.CreateEnumAttribute(
                    AttributeAccessBehavior.MonitorModeReadOnly,
                    (UpdateBehavior)2,
                    0,
                    new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRsubblock", index } },
                    isVectorAttribute: false,
                    forceCreate: false,
                    name: "Offset Index",
                    tag: AttributeTag.SEM_Offset_OffsetIndex.ToString(),
                    folder: OffsetFolder,
                    stateChecker: new DefaultStateChecker(),
                    namedConstants: new Dictionary<long, string> { { 0, "0" } },
                    defaultValue: 0L),

                CreateOffsetInstance);

            // The list has a single entry, the offset collection.
            repeatedAttributesCollections.Add(offset);

            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Builds the carrier collection for one subblock in the same way as the offset collection,
        /// but its count is checked by DefaultStateChecker instead of the mask type.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierRepeatedAttributesGroup(int index)
        {
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // Number of Component Carriers runs from 1 to int.MaxValue with a default of 1, so
            // each subblock keeps at least one carrier; CreateCarrierInstance builds each carrier
            // group.
            var carrier = RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadWriteLocal,
                    RFmxConstants.ReverseInitChannelLocalAndGlobal,
                    9437205,
                    new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRsubblock", index } },
                    isVectorAttribute: true,
                    forceCreate: false,
                    name: "Number of Component Carriers",
                    tag: AttributeTag.SEM_ComponentCarrier_NumberofComponentCarriers.ToString(),
                    folder: CarrierFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: 1L,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.MetricCommon),
                    validRange: new Range(1L, int.MaxValue)),

                AttributeFactory.CreateEnumAttribute(
                    AttributeAccessBehavior.MonitorModeReadOnly,
                    (UpdateBehavior)2,
                    0,
                    new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRsubblock", index } },
                    isVectorAttribute: false,
                    forceCreate: false,
                    name: "Component Carrier Index",
                    tag: AttributeTag.SEM_ComponentCarrier_CarrierIndex.ToString(),
                    folder: CarrierFolder,
                    stateChecker: new DefaultStateChecker(),
                    namedConstants: new Dictionary<long, string> { { 0, "0" } },
                    defaultValue: 0L),

                CreateCarrierInstance);

            repeatedAttributesCollections.Add(carrier);

            return repeatedAttributesCollections;
        }
    }
}
