/*
 * Builds the tree of fetch-only result attributes for the NR ModAcc measurement, arranged as
 * subblocks that hold component carriers. CreateResultsCollections returns one repeated collection
 * made of a subblock count attribute, an index attribute and the callback
 * CreateSubblockResultsInstance, which builds the group for one subblock index. That group pairs
 * subblock-level attributes with a nested carrier collection from CreateCarrierResultsGroup. The
 * carrier collection's callback, CreateCarrierResultsInstance, builds one carrier's attributes
 * from the parent collection's IndexAttribute and gives them no further collections, so carriers
 * are the leaves. No state is kept between calls: each builder makes its own state checkers, and
 * the subblock or carrier index enters only through the selector dictionaries it builds.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.ModAcc.Internal
{
    /// <summary>
    /// Provides the result collections for the NR ModAcc measurement
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Folder for subblock-level items. CreateResultsCollections uses it for the Number of
        /// Subblocks count and the Subblock Index attribute, and CreateSubblockResults uses it for
        /// the four LO, origin offset and in-band emission results. Renaming it moves all of those
        /// together.
        /// </summary>
        private const string SubblockFolder = @"Subblock";
        /// <summary>
        /// Folder for carrier-wide items. CreateCarrierResultsGroup uses it for the Number of
        /// Component Carriers and Component Carrier Index attributes, and CreateCarrierResults uses
        /// it for the composite EVM, flatness, timing, frequency and I/Q results that are fetched
        /// with the carrier-wide selector.
        /// </summary>
        private const string CarrierFolder = @"Carrier";
        /// <summary>
        /// Folder shared by the user 0 PUSCH and PDSCH results read through user0Selector and the
        /// SCH detected modulation type. The PUSCH transient EVM result and the eight PSS, SSS and
        /// PBCH results also name this folder, although they are fetched with the carrier-wide
        /// selector.
        /// </summary>
        private const string UserFolder = @"User";
        /// <summary>
        /// Folder used only by the six PDSCH per-modulation RMS EVM means, which are the only
        /// results fetched through bwp0Selector.
        /// </summary>
        private const string BwpFolder = @"Bwp";
        /// <summary>
        /// Prefix joined to descriptions of most user 0 results. The trailing space keeps the words
        /// apart, so "User 0 " plus "PUSCH Data RMS EVM Mean" gives "User 0 PUSCH Data RMS EVM
        /// Mean". The SCH detected modulation type writes the same words directly in its literal
        /// description instead of using this constant.
        /// </summary>
        private const string CarrierUser0RepeatedResultsLabel = @"User 0 ";

        /// <summary>
        /// Creates attributes inside the Results group for ModAcc.
        /// </summary>
        /// <returns>A list of repeated attribute collections that define the results</returns>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // Checker keyed to the ModAcc_MeasurementEnabled tag. It is passed to both the count
            // and the index attribute in the position where the result builders pass a
            // visibilityStateChecker. Here one instance serves both attributes, while the other
            // builders each create their own instance with the same tag.
            var measurementResultStateChecker = new MeasurementResultStateChecker(AttributeTag.ModAcc_MeasurementEnabled.ToString());

            // Holds the top-level collections. Exactly one collection is added below, so the
            // sequence returned to the caller has a single element: the subblock collection.
            var collections = new List<IRepeatedAttributesCollection>();
            // The subblock collection is made from three arguments: a count attribute, an index
            // attribute and the callback that builds one subblock group. The count is a coercible
            // integer limited by Range(1, int.MaxValue) with default 1, fetched with the selector
            // {NRSignal 0}. The index is a read-only enum whose dictionary lists only 0 → "0". It
            // uses UpdateBehavior.None and appendSelectorStringToInstrumentSpecifier false, where
            // the count uses Reset and true. CreateSubblockResultsInstance is passed as a method
            // group, so the framework, not this class, decides which indices it is called with.
            collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9437200,
                    new Dictionary<string, int> { { "NRSignal", 0 } },
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: @"Number of Subblocks",
                    tag: AttributeTag.ModAcc_Result_NumberofSubblocks.ToString(),
                    folder: SubblockFolder,
                    measurementResultStateChecker,
                    defaultValue: 1,
                    new DefaultMetricUnitsChecker(Units.None),
                    new Range(1, int.MaxValue),
                    extendedPropertiesProvider: true),
                AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.None,
                    0,
                    new Dictionary<string, int> { { "NRSignal", 0 } },
                    appendSelectorStringToInstrumentSpecifier: false,
                    appendSelectorStringToConfigurationList: true,
                    description: @"Subblock Index",
                    tag: AttributeTag.ModAcc_Result_SubblockIndex.ToString(),
                    folder: SubblockFolder,
                    measurementResultStateChecker,
                    new Dictionary<long, string>
                    {
                        {0, "0"},
                    },
                    0,
                    isReadOnly: true,
                    extendedPropertiesProvider: false),
                CreateSubblockResultsInstance));
            // Nothing is cached. Each call returns a new list with new attributes and checkers, so
            // two calls never share checker instances.
            return collections;
        }

        /// <summary>
        /// Create view groups for the subblock measurements.
        /// </summary>
        /// <param name="parent">Property Group the Subblock results are bound to.</param>
        /// <param name="index">repeated capability index the groups corresponds to</param>
        /// <returns>List of groups under Subblock section</returns>
        public static IRepeatedAttributeGroup CreateSubblockResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Gets the subblock-level attributes for this index: LO carrier index, LO subcarrier
            // index, I/Q origin offset and in-band emission margin. They sit directly in the
            // group, beside the nested carrier collections built next.
            var subblockGroup = CreateSubblockResults(index);
            // Builds the nested carrier collection for the same index. Both calls receive the same
            // index variable, so a subblock's own results and its carrier list are keyed to the
            // same subblock. With index 1, for example, the subblock results carry
            // NRsubblockResult 1 and the carrier count carries NRsubblock 1.
            var repeatedCollections = CreateSubblockResultsCollections(index);

            // The group joins the flat attribute list with the nested collections. This is how the
            // results tree gains its second level, with carriers below subblocks.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(subblockGroup, repeatedCollections);
        }

        /// <summary>
        /// Callback handed to the carrier collection in CreateCarrierResultsGroup. It builds one
        /// carrier's attributes and passes an empty list of repeated collections, so nothing nests
        /// below a carrier. The subblock is not passed as a number. It is identified only through
        /// parent.IndexAttribute, whose selector dictionary was built with the NRsubblock key in
        /// CreateCarrierResultsGroup.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Here index is the carrier's position in the parent collection. For example, index 2
            // makes each carrier-wide, user 0 and bandwidth part 0 selector built in
            // CreateCarrierResults carry NRcarrierResult 2, and makes the SSB enable check use
            // NRcarrier 2.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(CreateCarrierResults(parent.IndexAttribute, index), new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Builds the four attributes shown directly under one subblock. Each one gets its own new
        /// dictionary of NRSignal 0, NRResult 0 and NRsubblockResult set to the subblock index, so
        /// no selector instance is shared between them. For example, index 1 gives {NRSignal 0,
        /// NRResult 0, NRsubblockResult 1}. All four are fetched with UpdateBehavior.Reset.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockResults(int index)
        {

            // A separate checker instance from the one in CreateResultsCollections, with the same
            // ModAcc_MeasurementEnabled tag. Here it is never used alone. Each result below wraps
            // it in a VisibilityStateChecker together with a second checker.
            var measurementResultStateChecker = new MeasurementResultStateChecker(AttributeTag.ModAcc_MeasurementEnabled.ToString());
            // The order of the Add calls sets the order of the returned list: LO component carrier
            // index, LO subcarrier index, I/Q origin offset mean, then in-band emission margin.
            var results = new List<IDriverAttribute>();

            // Integer result with no unit, default 0, and a range checker spanning int.MinValue to
            // int.MaxValue, so no integer value is excluded by range. Visibility is a
            // VisibilityStateChecker over two members, the measurement checker and a new
            // TransmitterArchitectureStateChecker. The next two results rebuild the same pairing
            // instead of sharing this instance.
            results.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453666,
                    new Dictionary<string, int>
                    {
                        { "NRSignal", 0 },
                        { "NRResult", 0 },
                        { "NRsubblockResult", index },
                    },
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "LO Component Carrier Index",
                    tag: AttributeTag.ModAcc_Results_SubblockLOComponentCarrierIndex.ToString(),
                    folder: SubblockFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new List<IStateChecker>() { measurementResultStateChecker, new TransmitterArchitectureStateChecker() }),
                    0,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    extendedPropertiesProvider: true));

            // Companion to the LO component carrier index above. It has the same selector keys,
            // unit, range, default and two-checker visibility, and differs only in capability
            // number, description and tag.
            results.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453667,
                    new Dictionary<string, int>
                    {
                        { "NRSignal", 0 },
                        { "NRResult", 0 },
                        { "NRsubblockResult", index },
                    },
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "LO Subcarrier Index",
                    tag: AttributeTag.ModAcc_Results_SubblockLOSubcarrierIndex.ToString(),
                    folder: SubblockFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new List<IStateChecker>() { measurementResultStateChecker, new TransmitterArchitectureStateChecker() }),
                    0,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    extendedPropertiesProvider: true));

            // Double result in dBc with default NaN, so a value that has not been fetched cannot
            // be mistaken for any real reading, including 0. The range checker admits both
            // infinities. LogUnitsFormatter formats it, where the carrier-level origin offset in
            // CreateCarrierResults uses two further fixed digits instead.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453622,
                    new Dictionary<string, int>
                    {
                        { "NRSignal", 0 },
                        { "NRResult", 0 },
                        { "NRsubblockResult", index },
                    },
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "I/Q Origin Offset Mean",
                    tag: AttributeTag.ModAcc_Results_SubblockIQOriginOffsetMean.ToString(),
                    folder: SubblockFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new List<IStateChecker>() { measurementResultStateChecker, new TransmitterArchitectureStateChecker() }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Dbc),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // Visibility swaps the transmitter-architecture checker used by the three results
            // above for a LinkDirectionStateChecker on the LinkDirection tag with
            // RFmxLinkDirection.Uplink. The unit here is decibels, not dBc. The checkers are
            // passed as an array instead of a List, which VisibilityStateChecker accepts in both
            // forms.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453612,
                    new Dictionary<string, int>
                    {
                        { "NRSignal", 0 },
                        { "NRResult", 0 },
                        { "NRsubblockResult", index },
                    },
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "In-Band Emission Margin",
                    tag: AttributeTag.ModAcc_Results_SubblockInBandEmissionMargin.ToString(),
                    folder: SubblockFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[]{ measurementResultStateChecker, new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink), }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));
            // Returns the four subblock attributes. Per-carrier values are not added here; they
            // come from the nested collection built in CreateSubblockResultsCollections.
            return results;
        }

        /// <summary>
        /// Builds the 70 attributes of one component carrier. Results fall into four selector
        /// scopes. Carrier-wide results each make a fresh AppendSelectorString call with
        /// NRcarrierResult = index. User 0 results share user0Selector. Bandwidth part 0 results
        /// share bwp0Selector. The SSB results use the carrier-wide selector with a visibility
        /// checker of their own. Visibility draws on four shared checkers: measurement enabled,
        /// uplink, downlink and the SSB composite. A few results build extra checkers inline.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierResults(IDriverAttribute parentIndexAttribute, int index)
        {
            // Used alone by the link-independent carrier results and as a member of every
            // composite checker in this method. It is a separate instance from the checkers in the
            // other builders.
            var measurementResultStateChecker = new MeasurementResultStateChecker(AttributeTag.ModAcc_MeasurementEnabled.ToString());
            // Uplink checker on the LinkDirection tag. The in-band emission margin, all spectral
            // flatness results and all PUSCH results pair it with the measurement checker.
            var isUplinkStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink);
            // Downlink checker on the same tag. Each PDSCH result, both the bandwidth part 0 ones
            // and the user 0 ones, pairs it with the measurement checker.
            var isDownlinkStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink);

            // Selector for user 0 of bandwidth part 0 of this carrier. The carrier key
            // NRcarrierResult = index is appended to the parent index attribute's selector, and
            // the two keys below are then added. For carrier 3 it ends up holding NRcarrierResult
            // 3, NRbwpResult 0 and NRuserResult 0 on top of the parent's keys.
            var user0Selector = RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index);
            // Both extra keys are added before any attribute receives this selector. The same
            // instance is then passed to each user 0 result, so its keys must be complete at this
            // point.
            user0Selector.Add("NRbwpResult", 0);
            // User 0 is the only user index that any attribute in this method reads.
            user0Selector.Add("NRuserResult", 0);

            // Built by a second AppendSelectorString call and given only the NRbwpResult key, for
            // results that are kept per bandwidth part rather than per user.
            var bwp0Selector = RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index);
            // Bandwidth part 0 is the only part read. The six PDSCH per-modulation RMS EVM means
            // use this selector.
            bwp0Selector.Add("NRbwpResult", 0);

            // The list passed to this checker holds one pair of link direction and downlink
            // channel configuration mode: Downlink with UserDefined. This pair is the mode
            // condition for the SSB results.
            var ssbVisibility = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>(new[] { Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined) }));
            // Ties SSB visibility to the ComponentCarrier_SSB_SSBEnabled attribute. That attribute
            // is reached through a selector built with the NRcarrier key for this index, not the
            // NRcarrierResult key that the fetched results use.
            var ssbCarrierInstanceVisibility = new EnabledAttributeBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_SSB_SSBEnabled.ToString(), RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrier", index));
            // Joins the mode check, the per-carrier SSB enable check and the measurement checker.
            // It is built once and shared by the eight PSS, SSS and PBCH results at the end of
            // this method.
            var ssbVisibilityStateChecker = new VisibilityStateChecker(new IStateChecker[] { ssbVisibility, ssbCarrierInstanceVisibility, measurementResultStateChecker });

            // The returned list follows the order of the Add calls below: composite EVM and error
            // values, detected cell and SCH values, uplink flatness, timing and I/Q values, then
            // PUSCH, PDSCH and SSB results.
            var carrierResults = new List<IDriverAttribute>();

            // Composite RMS EVM mean for the whole carrier, fetched with a fresh carrier-wide
            // selector. Its unit is looked up by EVMUnitsChecker from the ModAcc_EVMUnit tag, not
            // fixed. It is shown with two further precision digits in FixedDigitsAfterDecimal
            // mode. Only the measurement checker governs its visibility, with no link-direction
            // condition.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453590,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Composite RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_CompositeRMSEVMMean.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // Peak EVM maximum. The slot, symbol and subcarrier index results that follow locate
            // the same peak, and all four share the carrier-wide selector scope and the
            // measurement-only visibility.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453591,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Composite Peak EVM Maximum",
                    tag: AttributeTag.ModAcc_Results_CompositePeakEVMMaximum.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // Integer slot index with default 0, no unit and the full int range. No link-direction
            // checker is attached, so link direction plays no part in its visibility.
            carrierResults.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453596,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Composite Peak EVM Slot Index",
                    tag: AttributeTag.ModAcc_Results_CompositePeakEVMSlotIndex.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    0,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    extendedPropertiesProvider: true));

            // Symbol index of the peak EVM, with the same selector scope, default, unit and range
            // as the slot index above.
            carrierResults.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453597,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Composite Peak EVM Symbol Index",
                    tag: AttributeTag.ModAcc_Results_CompositePeakEVMSymbolIndex.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    0,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    extendedPropertiesProvider: true));

            // Subcarrier index, the third coordinate of the peak EVM. Like the slot and symbol
            // indices, it is an integer with no unit and default 0.
            carrierResults.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453598,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Composite Peak EVM Subcarrier Index",
                    tag: AttributeTag.ModAcc_Results_CompositePeakEVMSubcarrierIndex.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    0,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    extendedPropertiesProvider: true));

            // Magnitude error uses EVMUnitsChecker on ModAcc_EVMUnit, like the EVM results, so its
            // unit comes from the same tag. The phase error results below use fixed degrees
            // instead.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453592,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Composite RMS Magnitude Error Mean",
                    tag: AttributeTag.ModAcc_Results_CompositeRMSMagnitudeErrorMean.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // Peak magnitude error maximum, with the same unit checker and the same two-digit
            // fixed formatting as the RMS mean above.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453593,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Composite Peak Magnitude Error Maximum",
                    tag: AttributeTag.ModAcc_Results_CompositePeakMagnitudeErrorMaximum.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // Phase error reported in fixed degrees through
            // DefaultMetricUnitsChecker(Units.Degrees), so the ModAcc_EVMUnit setting has no
            // effect on it.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453594,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Composite RMS Phase Error Mean",
                    tag: AttributeTag.ModAcc_Results_CompositeRMSPhaseErrorMean.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Degrees),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // Peak phase error maximum, also in degrees with two further precision digits.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453595,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Composite Peak Phase Error Maximum",
                    tag: AttributeTag.ModAcc_Results_CompositePeakPhaseErrorMaximum.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Degrees),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // Integer result whose default is -1, where the other integer results here default to
            // 0. The range still spans int.MinValue to int.MaxValue, so -1 passes the range
            // checker.
            carrierResults.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453626,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Detected Cell ID",
                    tag: AttributeTag.ModAcc_Results_DetectedCellID.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    -1,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    extendedPropertiesProvider: true));

            // Power in dBm formatted by LogUnitsFormatter. It is fetched with the carrier-wide
            // selector and has measurement-only visibility, so link direction does not hide it.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453679,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "SCH Symbol Power Mean",
                    tag: AttributeTag.ModAcc_Results_SCH_SymbolPowerMean.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Dbm),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // Enum result fetched through user0Selector. The dictionary maps fetched codes to
            // names, for example 2 → "16 QAM" and 100 → "8 PSK". Codes 6 to 99 have no entry. The
            // default, 1, maps to "QPSK". It is read-only and passes extendedPropertiesProvider
            // false, unlike the numeric results.
            carrierResults.Add(
                AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453680,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "User 0 SCH Detected Modulation Type",
                    tag: AttributeTag.ModAcc_Results_SCH_DetectedModulationType.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    new Dictionary<long, string>
                    {
                        {0, "PI/2 BPSK"},
                        {1, "QPSK"},
                        {2, "16 QAM"},
                        {3, "64 QAM"},
                        {4, "256 QAM"},
                        {5, "1024 QAM"},
                        {100, "8 PSK"}
                    },
                    1,
                    isReadOnly: true,
                    extendedPropertiesProvider: false));

            // Carrier-level in-band emission margin in decibels, shown when both the measurement
            // and uplink checkers apply. It mirrors the subblock-level margin in
            // CreateSubblockResults, but reads the carrier-wide selector and builds its uplink
            // checker from the shared isUplinkStateChecker.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453607,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "In-Band Emission Margin",
                    tag: AttributeTag.ModAcc_Results_InBandEmissionMargin.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // Slot index of the spectral flatness margin, an integer with default 0. It opens the
            // run of uplink spectral flatness results, which all use a VisibilityStateChecker over
            // the measurement and uplink checkers.
            carrierResults.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453704,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Spectral Flatness Margin Slot Index",
                    tag: AttributeTag.ModAcc_Results_SpectralFlatness_Margin_Slot_Index.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    0,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    extendedPropertiesProvider: true));

            // The four ratio results cover the range pairings 1 to 1, 2 to 2, 1 to 2 and 2 to 1,
            // each in decibels with default NaN and LogUnitsFormatter. This one is Range1-Max to
            // Range1-Min.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453608,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Spectral Flatness Range1-Max to Range1-Min",
                    tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range1MaxtoRange1Min.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // Range2-Max to Range2-Min, with the same unit, default, range and formatter as the
            // previous pairing.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453609,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Spectral Flatness Range2-Max to Range2-Min",
                    tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range2MaxtoRange2Min.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // Cross-range pairing from Range1-Max to Range2-Min, with the same uplink visibility
            // and decibel unit.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453610,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Spectral Flatness Range1-Max to Range2-Min",
                    tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range1MaxtoRange2Min.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // Cross-range pairing from Range2-Max to Range1-Min, the last of the four ratio
            // results.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453611,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Spectral Flatness Range2-Max to Range1-Min",
                    tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range2MaxtoRange1Min.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // The absolute extremes follow, one attribute per range and extreme, all in decibels.
            // This one is the Range1-Max value.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453705,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Spectral Flatness Range1-Max",
                    tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range1_Max.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // Range1-Min, the lower extreme of range 1, read with a fresh carrier-wide selector
            // like its neighbours.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453706,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Spectral Flatness Range1-Min",
                    tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range1_Min.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // Range2-Max, the upper extreme of range 2.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453707,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Spectral Flatness Range2-Max",
                    tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range2_Max.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // Range2-Min, the last of the four absolute extremes.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453708,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Spectral Flatness Range2-Min",
                    tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range2_Min.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // The subcarrier positions of the four extremes follow as integer attributes with no
            // unit and default 0. This one locates Range1-Max.
            carrierResults.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453709,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Spectral Flatness Range1-Max Subcarrier Index",
                    tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range1_Max_Subcarrier_Index.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    0,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    extendedPropertiesProvider: true));

            // Subcarrier index of Range1-Min.
            carrierResults.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453710,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Spectral Flatness Range1-Min Subcarrier Index",
                    tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range1_Min_Subcarrier_Index.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    0,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    extendedPropertiesProvider: true));

            // Subcarrier index of Range2-Max.
            carrierResults.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453711,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Spectral Flatness Range2-Max Subcarrier Index",
                    tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range2_Max_Subcarrier_Index.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    0,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    extendedPropertiesProvider: true));

            // Subcarrier index of Range2-Min, the last of the spectral flatness results that
            // depend on the uplink checker.
            carrierResults.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453712,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Spectral Flatness Range2-Min Subcarrier Index",
                    tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range2_Min_Subcarrier_Index.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    0,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    extendedPropertiesProvider: true));

            // Time offset mean in seconds, formatted by SecondsFormatter. The measurement checker
            // alone governs its visibility, as it does for the frequency, clock and I/Q impairment
            // results that follow.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453618,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Time Offset Mean",
                    tag: AttributeTag.ModAcc_Results_ComponentCarrierTimeOffsetMean.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Seconds),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new SecondsFormatter(),
                    extendedPropertiesProvider: true));

            // Frequency error mean in hertz, formatted by FrequencyFormatter.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453613,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Frequency Error Mean",
                    tag: AttributeTag.ModAcc_Results_ComponentCarrierFrequencyErrorMean.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    extendedPropertiesProvider: true));

            // Slot-based maximum counterpart of the frequency error mean, with the same hertz unit
            // and FrequencyFormatter.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453729,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Slot Frequency Error Maximum",
                    tag: AttributeTag.ModAcc_Results_ComponentCarrierSlotFrequencyErrorMaximium.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    extendedPropertiesProvider: true));

            // Symbol clock error in parts per million. It is formatted with two further digits in
            // FixedDigitsAfterDecimal mode rather than by a unit formatter.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453619,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Symbol Clock Error Mean",
                    tag: AttributeTag.ModAcc_Results_ComponentCarrierSymbolClockErrorMean.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.PartsPerMillion),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // Carrier-level I/Q origin offset mean in dBc. The subblock-level origin offset uses
            // LogUnitsFormatter, while this one is shown with two further fixed digits.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453614,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "I/Q Origin Offset Mean",
                    tag: AttributeTag.ModAcc_Results_ComponentCarrierIQOriginOffsetMean.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Dbc),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // Maximum counterpart of the origin offset mean, with the same dBc unit and fixed
            // two-digit formatting.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453730,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "I/Q Origin Offset Maximum",
                    tag: AttributeTag.ModAcc_Results_ComponentCarrierSlotIQOriginOffsetMaximium.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Dbc),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // I/Q gain imbalance in decibels, formatted by LogUnitsFormatter.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453615,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "I/Q Gain Imbalance Mean",
                    tag: AttributeTag.ModAcc_Results_ComponentCarrierIQGainImbalanceMean.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // Quadrature error in degrees, shown with two further fixed digits like the phase
            // error results.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453616,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "Quadrature Error Mean",
                    tag: AttributeTag.ModAcc_Results_ComponentCarrierQuadratureErrorMean.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Degrees),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // I/Q timing skew in seconds, formatted by SecondsFormatter like the time offset mean.
            // This is the last link-independent carrier-wide result.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453617,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "I/Q Timing Skew Mean",
                    tag: AttributeTag.ModAcc_Results_ComponentCarrierIQTimingSkewMean.ToString(),
                    folder: CarrierFolder,
                    visibilityStateChecker: measurementResultStateChecker,
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Seconds),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new SecondsFormatter(),
                    extendedPropertiesProvider: true));

            // First of the user 0 PUSCH results. It reads user0Selector, sits in UserFolder and
            // gets the User 0 prefix, so its description reads "User 0 PUSCH Data RMS EVM Mean".
            // Visibility is a VisibilityStateChecker over the measurement and uplink checkers, and
            // its EVM unit comes from ModAcc_EVMUnit.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453599,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PUSCH Data RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_PUSCH_PUSCHDataRMSEVMMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PUSCH data peak EVM maximum for user 0, with the same selector, unit source and
            // uplink visibility as the mean above.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453600,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PUSCH Data Peak EVM Maximum",
                    tag: AttributeTag.ModAcc_Results_PUSCH_PUSCHDataPeakEVMMaximum.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PUSCH DMRS RMS EVM mean for user 0.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453603,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PUSCH DMRS RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_PUSCH_PUSCHDMRSRMSEVMMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PUSCH DMRS peak EVM maximum for user 0, with its unit from ModAcc_EVMUnit.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                   AttributeAccess.Fetch,
                   UpdateBehavior.Reset,
                   repeatedCapabilityIndex: 9453604,
                   user0Selector,
                   appendSelectorStringToInstrumentSpecifier: true,
                   appendSelectorStringToConfigurationList: true,
                   description: CarrierUser0RepeatedResultsLabel + "PUSCH DMRS Peak EVM Maximum",
                   tag: AttributeTag.ModAcc_Results_PUSCH_PUSCHDMRSPeakEVMMaximum.ToString(),
                   folder: UserFolder,
                   visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                   defaultValue: double.NaN,
                   new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                   new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                   further_precision_digits: 2,
                   rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                   extendedPropertiesProvider: true));

            // PUSCH PTRS RMS EVM mean for user 0.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453640,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PUSCH PTRS RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_PUSCH_PUSCHPTRSRMSEVMMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PUSCH PTRS peak EVM maximum for user 0, the last PUSCH EVM result that uses
            // VisibilityStateChecker.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453641,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PUSCH PTRS Peak EVM Maximum",
                    tag: AttributeTag.ModAcc_Results_PUSCH_PUSCHPTRSPeakEVMMaximum.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // Resource element power in dBm with LogUnitsFormatter. From here on, the PUSCH
            // results wrap the same measurement and uplink members in a CompositeStateChecker
            // instead of a VisibilityStateChecker.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                   AttributeAccess.Fetch,
                   UpdateBehavior.Reset,
                   repeatedCapabilityIndex: 9453737,
                   user0Selector,
                   appendSelectorStringToInstrumentSpecifier: true,
                   appendSelectorStringToConfigurationList: true,
                   description: CarrierUser0RepeatedResultsLabel + "PUSCH Data RE Power Mean",
                   tag: AttributeTag.ModAcc_Results_PUSCH_PUSCHDataREPowerMean.ToString(),
                   folder: UserFolder,
                   visibilityStateChecker: new CompositeStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                   defaultValue: double.NaN,
                   new DefaultMetricUnitsChecker(Units.Dbm),
                   new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                   new LogUnitsFormatter(),
                   extendedPropertiesProvider: true));

            // PUSCH DMRS resource element power mean for user 0, in dBm.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453738,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PUSCH DMRS RE Power Mean",
                    tag: AttributeTag.ModAcc_Results_PUSCH_PUSCHDMRSREPowerMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new CompositeStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Dbm),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // PUSCH PTRS resource element power mean for user 0, in dBm.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453739,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PUSCH PTRS RE Power Mean",
                    tag: AttributeTag.ModAcc_Results_PUSCH_PUSCHPTRSREPowerMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new CompositeStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Dbm),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // Transient-period EVM with three checkers: measurement, uplink, and an
            // EnumValueBasedVisibilityStateChecker over ModAcc_TransientPeriodEvmMode. The
            // accepted list of that checker holds only RFmxNRModAccTransientPeriodEvmMode.On, cast
            // to long to match the checker's type argument. The result is fetched with the
            // carrier-wide selector, not user0Selector, and its description has no User 0 prefix.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453734,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "PUSCH Data Transient RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_PUSCH_PUSCHDataTransientRmsEvmMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new CompositeStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker, new EnumValueBasedVisibilityStateChecker<long>(AttributeTag.ModAcc_TransientPeriodEvmMode.ToString(), new[] { (long)RFmxNRModAccTransientPeriodEvmMode.On }) }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // Peak phase offset maximum for user 0, in fixed degrees with two further digits.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453735,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PUSCH Peak Phase Offset Maximum",
                    tag: AttributeTag.ModAcc_Results_PUSCH_PUSCHPeakPhaseOffsetMaximum.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new CompositeStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Degrees),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // Slot index where the user 0 peak phase offset occurs: an integer with no unit,
            // default 0, and the full int range.
            carrierResults.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453736,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PUSCH Peak Phase Offset Slot Index",
                    tag: AttributeTag.ModAcc_Results_PUSCH_PUSCHPeakPhaseOffsetSlotIndex.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new CompositeStateChecker(new IStateChecker[] { measurementResultStateChecker, isUplinkStateChecker }),
                    0,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    extendedPropertiesProvider: true));

            // PDSCH Modulation Accuracy
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453653,
                    bwp0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "PDSCH QPSK RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_PDSCH_PDSCHQPSKRMSEVMMean.ToString(),
                    folder: BwpFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // The PDSCH per-modulation means use bwp0Selector and BwpFolder, with visibility from
            // the measurement and downlink checkers. This one covers 16 QAM; the QPSK mean just
            // before it opens the set.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453654,
                    bwp0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "PDSCH 16 QAM RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_PDSCH_PDSCH16QAMRMSEVMMean.ToString(),
                    folder: BwpFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PDSCH 64 QAM RMS EVM mean for bandwidth part 0.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453655,
                    bwp0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "PDSCH 64 QAM RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_PDSCH_PDSCH64QAMRMSEVMMean.ToString(),
                    folder: BwpFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PDSCH 256 QAM RMS EVM mean for bandwidth part 0.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453656,
                    bwp0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "PDSCH 256 QAM RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_PDSCH_PDSCH256QAMRMSEVMMean.ToString(),
                    folder: BwpFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PDSCH 1024 QAM RMS EVM mean for bandwidth part 0.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453683,
                    bwp0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "PDSCH 1024 QAM RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_PDSCH_PDSCH1024QAMRMSEVMMean.ToString(),
                    folder: BwpFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PDSCH 8 PSK RMS EVM mean, the last of the six per-modulation means read through
            // bwp0Selector.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453713,
                    bwp0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "PDSCH 8 PSK RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_PDSCH_PDSCH8PSKRMSEVMMean.ToString(),
                    folder: BwpFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // The user 0 PDSCH results mirror the PUSCH set, using the same user0Selector,
            // UserFolder and User 0 prefix, but with isDownlinkStateChecker in place of the uplink
            // checker. The data RMS EVM mean comes first.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453657,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PDSCH Data RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_PDSCH_PDSCHDataRMSEVMMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PDSCH data peak EVM maximum for user 0.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453658,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PDSCH Data Peak EVM Maximum",
                    tag: AttributeTag.ModAcc_Results_PDSCH_PDSCHDataPeakEVMMaximum.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PDSCH DMRS RMS EVM mean for user 0.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453659,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PDSCH DMRS RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_PDSCH_PDSCHDMRSRMSEVMMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PDSCH DMRS peak EVM maximum for user 0. Its tag name has an extra underscore
            // compared with its neighbours and is used as it stands.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                   AttributeAccess.Fetch,
                   UpdateBehavior.Reset,
                   repeatedCapabilityIndex: 9453660,
                   user0Selector,
                   appendSelectorStringToInstrumentSpecifier: true,
                   appendSelectorStringToConfigurationList: true,
                   description: CarrierUser0RepeatedResultsLabel + "PDSCH DMRS Peak EVM Maximum",
                   tag: AttributeTag.ModAcc_Results_PDSCH_PDSCH_DMRSPeakEVMMaximum.ToString(),
                   folder: UserFolder,
                   visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                   defaultValue: double.NaN,
                   new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                   new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                   further_precision_digits: 2,
                   rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                   extendedPropertiesProvider: true));

            // PDSCH PTRS RMS EVM mean for user 0.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453661,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PDSCH PTRS RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_PDSCH_PDSCHPTRSRMSEVMMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PDSCH PTRS peak EVM maximum for user 0, the last PDSCH EVM result that uses
            // VisibilityStateChecker.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453662,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PDSCH PTRS Peak EVM Maximum",
                    tag: AttributeTag.ModAcc_Results_PDSCH_PDSCHPTRSPeakEVMMaximum.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new VisibilityStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // The PDSCH resource element power results switch to CompositeStateChecker over the
            // measurement and downlink checkers, as the PUSCH ones did. Values are in dBm with
            // LogUnitsFormatter.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                   AttributeAccess.Fetch,
                   UpdateBehavior.Reset,
                   repeatedCapabilityIndex: 9453740,
                   user0Selector,
                   appendSelectorStringToInstrumentSpecifier: true,
                   appendSelectorStringToConfigurationList: true,
                   description: CarrierUser0RepeatedResultsLabel + "PDSCH Data RE Power Mean",
                   tag: AttributeTag.ModAcc_Results_PDSCH_PDSCHDataREPowerMean.ToString(),
                   folder: UserFolder,
                   visibilityStateChecker: new CompositeStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                   defaultValue: double.NaN,
                   new DefaultMetricUnitsChecker(Units.Dbm),
                   new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                   new LogUnitsFormatter(),
                   extendedPropertiesProvider: true));

            // PDSCH DMRS resource element power mean for user 0, in dBm.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453741,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PDSCH DMRS RE Power Mean",
                    tag: AttributeTag.ModAcc_Results_PDSCH_PDSCHDMRSREPowerMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new CompositeStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Dbm),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // PDSCH PTRS resource element power mean for user 0, the last result that reads
            // user0Selector.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453742,
                    user0Selector,
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: CarrierUser0RepeatedResultsLabel + "PDSCH PTRS RE Power Mean",
                    tag: AttributeTag.ModAcc_Results_PDSCH_PDSCHPTRSREPowerMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: new CompositeStateChecker(new IStateChecker[] { measurementResultStateChecker, isDownlinkStateChecker }),
                    defaultValue: double.NaN,
                    new DefaultMetricUnitsChecker(Units.Dbm),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    extendedPropertiesProvider: true));

            // The SSB results start here. They use the carrier-wide selector and
            // ssbVisibilityStateChecker, so the Downlink/UserDefined pair and this carrier's SSB
            // enable value take part in visibility along with the measurement state. This one is
            // the PSS RMS EVM mean.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453689,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "PSS RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_SSB_PSSRMSEVMMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: ssbVisibilityStateChecker,
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PSS peak EVM maximum, with its unit taken from ModAcc_EVMUnit.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453690,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "PSS Peak EVM Maximum",
                    tag: AttributeTag.ModAcc_Results_SSB_PSSPeakEVMMaximum.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: ssbVisibilityStateChecker,
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // SSS RMS EVM mean, under the same shared SSB checker.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453691,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "SSS RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_SSB_SSSRMSEVMMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: ssbVisibilityStateChecker,
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // SSS peak EVM maximum.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453692,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "SSS Peak EVM Maximum",
                    tag: AttributeTag.ModAcc_Results_SSB_SSSPeakEVMMaximum.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: ssbVisibilityStateChecker,
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PBCH data RMS EVM mean.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453693,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "PBCH Data RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_SSB_PBCHDataRMSEVMMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: ssbVisibilityStateChecker,
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PBCH data peak EVM maximum.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453694,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "PBCH Data Peak EVM Maximum",
                    tag: AttributeTag.ModAcc_Results_SSB_PBCHDataPeakEVMMaximum.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: ssbVisibilityStateChecker,
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PBCH DMRS RMS EVM mean.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453695,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "PBCH DMRS RMS EVM Mean",
                    tag: AttributeTag.ModAcc_Results_SSB_PBCHDMRSRMSEVMMean.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: ssbVisibilityStateChecker,
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));

            // PBCH DMRS peak EVM maximum, the last of the eight results that share
            // ssbVisibilityStateChecker.
            carrierResults.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9453696,
                    RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: "PBCH DMRS Peak EVM Maximum",
                    tag: AttributeTag.ModAcc_Results_SSB_PBCHDMRSPeakEVMMaximum.ToString(),
                    folder: UserFolder,
                    visibilityStateChecker: ssbVisibilityStateChecker,
                    defaultValue: double.NaN,
                    new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    further_precision_digits: 2,
                    rmsFormattingMode: DoubleFormattingMode.FixedDigitsAfterDecimal,
                    extendedPropertiesProvider: true));
            // Returns the carrier's 70 attributes in the order they were added.
            // CreateCarrierResultsInstance places them in a group with no nested collections.
            return carrierResults;
        }

        /// <summary>
        /// Collects the repeated collections that nest under one subblock group.
        /// CreateCarrierResultsGroup is its only source, so subblocks contain carrier collections
        /// and nothing else.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubblockResultsCollections(int index)
        {
            // A fresh list for each subblock index, so the collections of different subblocks are
            // never the same list.
            var collections = new List<IRepeatedAttributesCollection>();
            // AddRange copies the elements of the carrier group list into this one; for this index
            // that is the single carrier collection.
            collections.AddRange(CreateCarrierResultsGroup(index));
            // Returned to CreateSubblockResultsInstance as the nested collections of the subblock
            // group.
            return collections;
        }

        /// <summary>
        /// Builds the repeated carrier collection under one subblock. The count attribute's
        /// selector is {NRSignal 0, NRsubblock index}, and the index attribute's selector also has
        /// NRResult 0; for subblock 1 that gives {NRSignal 0, NRResult 0, NRsubblock 1}.
        /// CreateCarrierResultsInstance is passed as the callback, and its parent argument's
        /// IndexAttribute is the base for carrier selectors.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierResultsGroup(int index)
        {
            // A separate measurement checker instance for this collection, shared by its count and
            // index attributes.
            var measurementResultStateChecker = new MeasurementResultStateChecker(AttributeTag.ModAcc_MeasurementEnabled.ToString());

            // Holds exactly one collection, the component carrier collection for this subblock.
            var collections = new List<IRepeatedAttributesCollection>();
            // The count is a coercible integer limited by Range(1, int.MaxValue) with default 1,
            // fetched with UpdateBehavior.Reset. The index is a read-only enum listing only 0 →
            // "0", with UpdateBehavior.None and appendSelectorStringToInstrumentSpecifier false,
            // as for the subblock index. The callback then builds each carrier's attributes.
            collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.Reset,
                    repeatedCapabilityIndex: 9437205,
                    new Dictionary<string, int> { { "NRSignal", 0 }, { "NRsubblock", index } },
                    appendSelectorStringToInstrumentSpecifier: true,
                    appendSelectorStringToConfigurationList: true,
                    description: @"Number of Component Carriers",
                    tag: AttributeTag.ModAcc_Result_ComponentCarrier_NumberofComponentCarriers.ToString(),
                    folder: CarrierFolder,
                    measurementResultStateChecker,
                    defaultValue: 1,
                    new DefaultMetricUnitsChecker(Units.None),
                    new Range(1, int.MaxValue),
                    extendedPropertiesProvider: true),
                AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.Fetch,
                    UpdateBehavior.None,
                    0,
                    new Dictionary<string, int> { { "NRSignal", 0 }, { "NRResult", 0 }, { "NRsubblock", index } },
                    appendSelectorStringToInstrumentSpecifier: false,
                    appendSelectorStringToConfigurationList: true,
                    description: @"Component Carrier Index",
                    tag: AttributeTag.ModAcc_Result_ComponentCarrier_CarrierIndex.ToString(),
                    folder: CarrierFolder,
                    measurementResultStateChecker,
                    new Dictionary<long, string>
                    {
                        {0, "0"},
                    },
                    0,
                    isReadOnly: true,
                    extendedPropertiesProvider: false),
                CreateCarrierResultsInstance));
            // Returned through CreateSubblockResultsCollections, which copies its elements into
            // the subblock group's collection list.
            return collections;
        }
    }
}
