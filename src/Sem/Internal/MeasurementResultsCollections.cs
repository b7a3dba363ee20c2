/*
 * Builds the tree of read-only result attributes for the SEM measurement on an NR signal, nested
 * as repeated collections: subblocks at the top, and component carriers and offsets inside each
 * subblock. CreateResultsCollections creates the top collection and hands it
 * CreateSubblockResultsInstance as its per-entry builder. That builder adds four subblock results
 * and, through CreateSubblockResultsCollections, a carrier collection and an offset collection.
 * Those collections are given CreateCarrierResultsInstance and CreateOffsetResultsInstance, which
 * build leaf groups whose keys come from the parent collection's index attribute. No state is
 * shared between calls: each builder creates its own MeasurementResultStateChecker tied to the
 * SEM_MeasurementEnabled tag.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Sem.Internal
{
    /// <summary>
    /// Holds only static builder methods and constants, with no static fields, so each call builds
    /// new lists and invokes the attribute factories again.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Folder that groups the offset count, the offset index and all 26 per-offset results; it
        /// is the only folder constant that is public, so code outside this class can name the same
        /// folder.
        /// </summary>
        public const string OffsetMeasurementFolder = "Offset";
        /// <summary>
        /// Folder that groups the subblock count, the subblock index and the four per-subblock
        /// results built in CreateSubblockResults.
        /// </summary>
        private const string SubblockMeasurementFolder = "Subblock";
        /// <summary>
        /// Folder that groups the component carrier count, the carrier index and the six
        /// per-carrier results built in CreateCarrierResults.
        /// </summary>
        private const string CarrierMeasurementFolder = "Carrier";
        /// <summary>
        /// Key name that is added with value 0 to the three index enums and to the subblock
        /// integration bandwidth and power; CreateCarrierResults also passes it to
        /// RemoveSpecifierFromSelectorStringDictionary for its two "NRcarrier" results.
        /// </summary>
        private const string ResultSpecifier = "NRResult";

        /// <summary>
        /// Returns a list that holds exactly one repeated collection, the subblock level; every
        /// deeper attribute is reached only through CreateSubblockResultsInstance, which this
        /// collection is given.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // This checker instance is shared only by the count and index attributes built in this
            // call; the other builder methods each create their own instance with the same tag.
            MeasurementResultStateChecker measurementEnabledStateChecker = new MeasurementResultStateChecker(AttributeTag.SEM_MeasurementEnabled.ToString());
            var ReadbackList = new List<IRepeatedAttributesCollection>();
           // Pairs a count attribute, coerced to an integer within Range(1, int.MaxValue), so 0
           // lies outside the range, with an index enum whose value map holds the single entry 0 →
           // "0". The count's dictionary holds only NRSignal 0, and the index's adds
           // ResultSpecifier 0. The index is built with UpdateImmediately and id 0, while the
           // count uses UpdateAfterMeasurement. CreateSubblockResultsInstance is passed as a
           // method group that matches the (parent collection, int index) builder shape.
           ReadbackList.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                 AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadInstrument,
                    UpdateBehavior.UpdateAfterMeasurement,
                    9437200,
                    new Dictionary<string, int> { { "NRSignal", 0 } },
                    true,
                    true,
                    "Number of Subblocks",
                    AttributeTag.SEM_Result_NumberofSubblocks.ToString(),
                    SubblockMeasurementFolder,
                    measurementEnabledStateChecker,
                    1,
                    new DefaultMetricUnitsChecker(Units.None),
                    new Range(1, int.MaxValue)),
                           AttributeFactory.CreateEnumAttribute<long>(
        AttributeAccess.ReadInstrument,
        UpdateBehavior.UpdateImmediately,
        0,
        new Dictionary<string, int> { { "NRSignal", 0 }, { ResultSpecifier, 0 } },
        false,
        true,
        "Subblock Index",
        AttributeTag.SEM_Result_SubblockIndex.ToString(),
        SubblockMeasurementFolder,
        measurementEnabledStateChecker,
        new Dictionary<long, string>
        {
            { 0, "0" },
        },
        0,
        true,
        false
    ),
                    CreateSubblockResultsInstance));
            // The list always holds one element; callers see it only as an IEnumerable.
            return ReadbackList;
            }

        /// <summary>
        /// Builds one subblock entry from index: its four result attributes plus its carrier and
        /// offset collections, all keyed by that same subblock number. The number goes straight
        /// into literal dictionaries as "NRsubblock" or "NRsubblockResult", not through the
        /// parent's index attribute, unlike the carrier and offset builders.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Attributes and nested collections are built separately and then handed to the group
            // factory together as the two halves of one entry.
            List<IDriverAttribute> attributes = CreateSubblockResults(index);
            // The carrier collection comes first in this list and the offset collection second, in
            // the order set by CreateSubblockResultsCollections.
            List<IRepeatedAttributesCollection> collections = CreateSubblockResultsCollections(index);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// Builds one component carrier entry. Its keys come from parent.IndexAttribute, extended
        /// through AttributeUtility.AppendSelectorString with this index. Each carrier's attributes
        /// therefore carry the keys of the subblock collection they belong to, instead of the
        /// literal dictionaries that the subblock level uses.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> attributes = CreateCarrierResults(parent.IndexAttribute, index);
            // Carriers are leaves: the empty list, with capacity 0, gives the group no nested
            // collections.
            List<IRepeatedAttributesCollection> collections = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// Builds one offset entry the same way as a carrier entry: keys come from the parent's
        /// index attribute and the group has no nested collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The 26 offset attributes are built fresh for each index, so every offset entry gets
            // its own attribute objects.
            List<IDriverAttribute> attributes = CreateOffsetResults(parent.IndexAttribute, index);
            List<IRepeatedAttributesCollection> collections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// Returns four double results for one subblock, in this order: center frequency, legacy
        /// center frequency, integration bandwidth and power. The first two are keyed by
        /// "NRsubblock" and the last two by "NRsubblockResult" with ResultSpecifier 0.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockResults(int index)
        {
            // One checker for all four results in this call; it is also placed inside the
            // VisibilityStateChecker of the two frequency attributes.
            MeasurementResultStateChecker measurementEnabledStateChecker = new MeasurementResultStateChecker(AttributeTag.SEM_MeasurementEnabled.ToString());
            var ReadbackList = new List<IDriverAttribute>();

            // The two "Frequency" attributes share display name, folder, units, formatter and keys
            // {NRSignal 0, NRsubblock index}. They differ only in id, tag and the boolean passed
            // to LegacyFrequencyStateChecker for the LegacyFrequencyAuthored tag: false here, true
            // in the next one. Visibility combines that check with the measurement-enabled checker
            // through a VisibilityStateChecker, so each twin is tied to the opposite value of the
            // same flag.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
             AttributeAccess.ReadInstrument,
             UpdateBehavior.UpdateAfterMeasurement,
             9437471,
             new Dictionary<string, int> { { "NRSignal", 0 }, { "NRsubblock", index } },
             true,
             true,
             "Frequency",
             AttributeTag.SEM_Results_SubblockCenterFrequency.ToString(),
             SubblockMeasurementFolder,
             new VisibilityStateChecker(new IStateChecker[] { measurementEnabledStateChecker, new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), false) }),
             double.NaN, // No default value
             new DefaultMetricUnitsChecker(Units.Hertz),
             new DefaultDoubleRangeChecker(),
             new FrequencyFormatter()));
            // Legacy twin of the frequency above, tied to the LegacyFrequencyAuthored tag with
            // true; both twins stay in the list, and only their visibility checks differ.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
             AttributeAccess.ReadInstrument,
             UpdateBehavior.UpdateAfterMeasurement,
             9437185,
             new Dictionary<string, int> { { "NRSignal", 0 }, { "NRsubblock", index } },
             true,
             true,
             "Frequency",
             AttributeTag.SEM_Results_LegacySubblockCenterFrequency.ToString(),
             SubblockMeasurementFolder,
             new VisibilityStateChecker(new IStateChecker[] { measurementEnabledStateChecker, new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), true) }),
             double.NaN, // No default value
             new DefaultMetricUnitsChecker(Units.Hertz),
             new DefaultDoubleRangeChecker(),
             new FrequencyFormatter()));
            // Integration bandwidth and power switch to the key set NRSignal 0, ResultSpecifier 0
            // and "NRsubblockResult" index. For subblock 2 the dictionary is {NRSignal: 0,
            // NRResult: 0, NRsubblockResult: 2}. Only the measurement-enabled checker governs
            // these two; they have no legacy check.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469982,
                new Dictionary<string, int> { { "NRSignal", 0 }, { ResultSpecifier, 0 }, { "NRsubblockResult", index } },
                true,
                true,
                "Integration Bandwidth",
                AttributeTag.SEM_Results_SubblockIntegrationBandwidth.ToString(),
                SubblockMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                new FrequencyFormatter()));
            // The power in dBm is formatted by the pair 2 and
            // DoubleFormattingMode.UseSignificantDigits instead of a formatter object. Every dBm
            // attribute in this file uses the same pair, while Hz values use FrequencyFormatter
            // and dB values use LogUnitsFormatter.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469983,
                new Dictionary<string, int> { { "NRSignal", 0 }, { ResultSpecifier, 0 }, { "NRsubblockResult", index } },
                true,
                true,
                "Power",
                AttributeTag.SEM_Results_SubblockPower.ToString(),
                SubblockMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.DecibelMilliwatts),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.UseSignificantDigits));

            // The list order is the order of the Add calls above; reordering them changes the
            // order of the attributes in the group.
            return ReadbackList;
        }

        /// <summary>
        /// Returns six carrier results: frequency, integration bandwidth, absolute and relative
        /// integrated power, absolute peak power and peak frequency. parentIndexAttribute is the
        /// owning collection's IndexAttribute, supplied by CreateCarrierResultsInstance, and every
        /// key set here is derived from it.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierResults(IDriverAttribute parentIndexAttribute, int index)
        {
            // A new checker for this carrier entry, shared by all six results it builds.
            MeasurementResultStateChecker measurementEnabledStateChecker = new MeasurementResultStateChecker(AttributeTag.SEM_MeasurementEnabled.ToString());
            var ReadbackList = new List<IDriverAttribute>();

            // The first two results use the "NRcarrier" key and pass the appended key set through
            // RemoveSpecifierFromSelectorStringDictionary with ResultSpecifier. The other four use
            // "NRcarrierResult" and take the appended key set as it is. Renaming a key or dropping
            // the removal changes which keys the frequency and bandwidth are read with.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9437207,
                SelectorStringUtility.RemoveSpecifierFromSelectorStringDictionary(
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrier", index),
                    ResultSpecifier),
                true,
                true,
                "Frequency",
                AttributeTag.SEM_Results_ComponentCarrier_Frequency.ToString(),
                CarrierMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                new FrequencyFormatter()));
            // Same key handling as the carrier frequency above, with the ResultSpecifier removal;
            // only the id, display name and tag differ, and the value is in Hz through
            // FrequencyFormatter.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469957,
                SelectorStringUtility.RemoveSpecifierFromSelectorStringDictionary(
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrier", index),
                    ResultSpecifier),
                true,
                true,
                "Integration Bandwidth",
                AttributeTag.SEM_Results_ComponentCarrier_IntegrationBandwidth.ToString(),
                CarrierMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                new FrequencyFormatter()));
            // From here on each carrier result keeps the appended key set unchanged, with
            // "NRcarrierResult" for this index; absolute powers in dBm use the
            // two-significant-digit pair.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469984,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                true,
                true,
                "Absolute Integrated Power",
                AttributeTag.SEM_Results_ComponentCarrier_AbsoluteIntegratedPower.ToString(),
                CarrierMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.DecibelMilliwatts),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.UseSignificantDigits));
            // A relative value in dB, so it uses LogUnitsFormatter rather than the
            // significant-digit pair that the absolute powers use.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469985,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                true,
                true,
                "Relative Integrated Power",
                AttributeTag.SEM_Results_ComponentCarrier_RelativeIntegratedPower.ToString(),
                CarrierMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(),
                new LogUnitsFormatter()));
            // Absolute peak power in dBm, with the same key set and formatting as the absolute
            // integrated power two entries above.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469986,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                true,
                true,
                "Absolute Peak Power",
                AttributeTag.SEM_Results_ComponentCarrier_AbsolutePeakPower.ToString(),
                CarrierMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                 new DefaultMetricUnitsChecker(Units.DecibelMilliwatts),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.UseSignificantDigits));
            // Frequency at which the peak occurs, in Hz; the last of the four "NRcarrierResult"
            // attributes.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469987,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                true,
                true,
                "Peak Frequency",
                AttributeTag.SEM_Results_ComponentCarrier_PeakFrequency.ToString(),
                CarrierMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                new FrequencyFormatter()));
      // Returns the six results in the order they were added.
      return ReadbackList;
    }

        /// <summary>
        /// Returns 26 results for one offset: thirteen for the lower side followed by thirteen for
        /// the upper side. All are keyed with "NRoffsetResult" appended to the parent's index
        /// attribute, except the two frequency definition enums, which append "semoffset" instead.
        /// Each side has start and stop frequency, measurement status, frequency definition,
        /// absolute and relative integrated power, absolute and relative peak power, peak
        /// frequency, and four margin values.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetResults(IDriverAttribute parentIndexAttribute, int index)
        {
            // A new checker for this offset entry, shared by all 26 attributes built here.
            MeasurementResultStateChecker measurementEnabledStateChecker = new MeasurementResultStateChecker(AttributeTag.SEM_MeasurementEnabled.ToString());
            var ReadbackList = new List<IDriverAttribute>();

            // Lower side start frequency in Hz; together with the stop frequency below it gives
            // the bounds of the lower offset segment.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470012,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Lower Offset Start Frequency",
                AttributeTag.SEM_Results_LowerOffset_StartFrequency.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                new FrequencyFormatter()));
            // Lower side stop frequency, with the same key set and formatting as the start
            // frequency.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470013,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Lower Offset Stop Frequency",
                AttributeTag.SEM_Results_LowerOffset_StopFrequency.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                new FrequencyFormatter()));
            // Status enum with the map 0 → "Fail" and 1 → "Pass"; a raw value other than those two
            // keys has no label in this map.
            ReadbackList.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469988,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Lower Offset Measurement Status",
                AttributeTag.SEM_Results_LowerOffset_MeasurementStatus.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                new Dictionary<long, string>
                {
                    { 0, "Fail" },
                    { 1, "Pass" },
                },
                0));
            // Uses the "semoffset" key instead of "NRoffsetResult", and its map has the sparse
            // keys 0, 2 and 6, so raw values 1, 3, 4 and 5 have no label. The upper-side twin
            // passes the same id 9470018 and builds the same key set; only the display name and
            // tag differ.
            ReadbackList.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470018,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index),
                true,
                true,
                "Lower Offset Frequency Definition",
                AttributeTag.SEM_Results_LowerOffset_FrequencyDefinition.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                new Dictionary<long, string>
                {
                    { 0, "Carrier Center" },
                    { 2, "Carrier Edge" },
                    { 6, "Subblock Edge" },
                },
                6));
            // Absolute integrated power of the lower segment in dBm, formatted with the
            // two-significant-digit pair.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469989,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Lower Offset Absolute Integrated Power",
                AttributeTag.SEM_Results_LowerOffset_AbsoluteIntegratedPower.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.DecibelMilliwatts),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.UseSignificantDigits));
            // Relative integrated power in dB, formatted with LogUnitsFormatter like the other
            // relative values.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469990,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Lower Offset Relative Integrated Power",
                AttributeTag.SEM_Results_LowerOffset_RelativeIntegratedPower.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(),
                new LogUnitsFormatter()));
            // Absolute peak power of the lower segment in dBm.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469991,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Lower Offset Absolute Peak Power",
                AttributeTag.SEM_Results_LowerOffset_AbsolutePeakPower.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.DecibelMilliwatts),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.UseSignificantDigits));
            // Relative peak power in dB.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469992,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Lower Offset Relative Peak Power",
                AttributeTag.SEM_Results_LowerOffset_RelativePeakPower.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(),
                new LogUnitsFormatter()));
            // Frequency of the lower-side peak in Hz.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469993,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Lower Offset Peak Frequency",
                AttributeTag.SEM_Results_LowerOffset_PeakFrequency.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                new FrequencyFormatter()));
            // Start of the four margin results for the lower side: margin in dB, margin absolute
            // power in dBm, margin relative power in dB and margin frequency in Hz. The upper side
            // repeats the same four in the same order.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469994,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Lower Offset Margin",
                AttributeTag.SEM_Results_LowerOffset_Margin.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(),
                new LogUnitsFormatter()));
            // Margin expressed as absolute power, in dBm with the significant-digit pair.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469995,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Lower Offset Margin Absolute Power",
                AttributeTag.SEM_Results_LowerOffset_MarginAbsolutePower.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.DecibelMilliwatts),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.UseSignificantDigits));
            // Margin expressed as relative power, in dB.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469996,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Lower Offset Margin Relative Power",
                AttributeTag.SEM_Results_LowerOffset_MarginRelativePower.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(),
                new LogUnitsFormatter()));
            // Frequency at which the lower margin applies, in Hz; this is the last lower-side
            // attribute.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469997,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Lower Offset Margin Frequency",
                AttributeTag.SEM_Results_LowerOffset_MarginFrequency.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                new FrequencyFormatter()));
            // The upper side starts here with start and stop frequency. Unlike the lower side, its
            // frequency definition comes before its measurement status, so the two sides do not
            // list these attributes in the same order.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470014,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Upper Offset Start Frequency",
                AttributeTag.SEM_Results_UpperOffset_StartFrequency.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                new FrequencyFormatter()));
            // Upper side stop frequency in Hz.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470015,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Upper Offset Stop Frequency",
                AttributeTag.SEM_Results_UpperOffset_StopFrequency.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                new FrequencyFormatter()));
            // Upper frequency definition: same id, "semoffset" key set and 0/2/6 value map as the
            // lower one.
            ReadbackList.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470018,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index),
                true,
                true,
                "Upper Offset Frequency Definition",
                AttributeTag.SEM_Results_UpperOffset_FrequencyDefinition.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                new Dictionary<long, string>
                {
                    { 0, "Carrier Center" },
                    { 2, "Carrier Edge" },
                    { 6, "Subblock Edge" },
                },
                6));
            // Upper status enum with the same Fail/Pass map as the lower side.
            ReadbackList.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469998,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Upper Offset Measurement Status",
                AttributeTag.SEM_Results_UpperOffset_MeasurementStatus.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                new Dictionary<long, string>
                {
                    { 0, "Fail" },
                    { 1, "Pass" },
                },
                0));
            // Upper absolute integrated power in dBm.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9469999,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Upper Offset Absolute Integrated Power",
                AttributeTag.SEM_Results_UpperOffset_AbsoluteIntegratedPower.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.DecibelMilliwatts),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.UseSignificantDigits));
            // Upper relative integrated power in dB.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470000,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Upper Offset Relative Integrated Power",
                AttributeTag.SEM_Results_UpperOffset_RelativeIntegratedPower.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(),
                new LogUnitsFormatter()));
            // Upper absolute peak power in dBm.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470001,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Upper Offset Absolute Peak Power",
                AttributeTag.SEM_Results_UpperOffset_AbsolutePeakPower.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.DecibelMilliwatts),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.UseSignificantDigits));
            // Upper relative peak power in dB.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470002,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Upper Offset Relative Peak Power",
                AttributeTag.SEM_Results_UpperOffset_RelativePeakPower.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(),
                new LogUnitsFormatter()));
            // Upper peak frequency in Hz.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470003,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Upper Offset Peak Frequency",
                AttributeTag.SEM_Results_UpperOffset_PeakFrequency.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                new FrequencyFormatter()));
            // Upper margin in dB; the first of the four upper margin results.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470004,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Upper Offset Margin",
                AttributeTag.SEM_Results_UpperOffset_Margin.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(),
                new LogUnitsFormatter()));
            // Upper margin absolute power in dBm.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470005,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Upper Offset Margin Absolute Power",
                AttributeTag.SEM_Results_UpperOffset_MarginAbsolutePower.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.DecibelMilliwatts),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.UseSignificantDigits));
            // Upper margin relative power in dB.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470006,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Upper Offset Margin Relative Power",
                AttributeTag.SEM_Results_UpperOffset_MarginRelativePower.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(),
                new LogUnitsFormatter()));
            // Upper margin frequency in Hz; the final attribute in the offset list.
            ReadbackList.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadInstrument,
                UpdateBehavior.UpdateAfterMeasurement,
                9470007,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRoffsetResult", index),
                true,
                true,
                "Upper Offset Margin Frequency",
                AttributeTag.SEM_Results_UpperOffset_MarginFrequency.ToString(),
                OffsetMeasurementFolder,
                measurementEnabledStateChecker,
                double.NaN, // No default value
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                new FrequencyFormatter()));


            // Returns all 26 offset attributes, lower side first and then upper side.
            return ReadbackList;
        }
        
        /// <summary>
        /// Collects the nested collections for subblock index: the carrier collection first, then
        /// the offset collection. Each group builder returns a one-element list, so the result
        /// holds two collections.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubblockResultsCollections(int index)
        {
            List<IRepeatedAttributesCollection> collections = new List<IRepeatedAttributesCollection>();


            // AddRange copies the single carrier collection into this list.
            collections.AddRange(CreateCarrierResultsGroup(index));
            // The offset collection follows the carrier collection, so it always sits second.
            collections.AddRange(CreateOffsetResultsGroup(index));
            return collections;
        }

        /// <summary>
        /// Builds the component carrier collection for one subblock. Its count "Number of Component
        /// Carriers" is keyed {NRSignal 0, NRsubblock index} and limited to Range(1, int.MaxValue).
        /// Its index enum adds ResultSpecifier 0, and CreateCarrierResultsInstance builds each
        /// carrier entry.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierResultsGroup(int index)
        {
            // A checker for the count and index attributes of this one collection.
            MeasurementResultStateChecker measurementEnabledStateChecker = new MeasurementResultStateChecker(AttributeTag.SEM_MeasurementEnabled.ToString());
            var ReadbackList = new List<IRepeatedAttributesCollection>();

            // For subblock 1, the count's dictionary is {NRSignal: 0, NRsubblock: 1} and the index
            // enum's is {NRSignal: 0, NRResult: 0, NRsubblock: 1}. As at the subblock level, the
            // index uses UpdateImmediately with id 0 and a value map holding only 0 → "0".
            ReadbackList.Add( RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                       AttributeFactory.CreateIntegerCoercibleAttribute(
                           AttributeAccess.ReadInstrument,
                           UpdateBehavior.UpdateAfterMeasurement,
                           9437205,
                           new Dictionary<string, int> { { "NRSignal", 0 }, { "NRsubblock", index } },
                           true,
                           true,
                           "Number of Component Carriers",
                           AttributeTag.SEM_Result_ComponentCarrier_NumberofComponentCarriers.ToString(),
                           CarrierMeasurementFolder,
                           measurementEnabledStateChecker,
                           1,
                           new DefaultMetricUnitsChecker(Units.None),
                           new Range(1, int.MaxValue)),
                       AttributeFactory.CreateEnumAttribute<long>(
                           AttributeAccess.ReadInstrument,
                           UpdateBehavior.UpdateImmediately,
                           0,
                           new Dictionary<string, int> { { "NRSignal", 0 }, { ResultSpecifier, 0 }, { "NRsubblock", index } },
                           false,
                           true,
                           "Component Carrier Index",
                           AttributeTag.SEM_Result_ComponentCarrier_CarrierIndex.ToString(),
                           CarrierMeasurementFolder,
                           measurementEnabledStateChecker,
                           new Dictionary<long, string>
                           {
                    { 0, "0" },
                           },
                          0,
                          true,
                          false),
                       CreateCarrierResultsInstance
                   ));
            // Returns a one-element list so the caller can merge it with AddRange.
            return ReadbackList;
        }
            
        /// <summary>
        /// Builds the offset collection for one subblock with the same layout as the carrier
        /// collection. Its count, however, is limited to Range(0, int.MaxValue), so zero offsets
        /// fits its range while zero subblocks or zero carriers does not fit theirs.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateOffsetResultsGroup(int index)
        {
           // A checker for the count and index attributes of the offset collection.
           MeasurementResultStateChecker measurementEnabledStateChecker = new MeasurementResultStateChecker(AttributeTag.SEM_MeasurementEnabled.ToString());
           var ReadbackList = new List<IRepeatedAttributesCollection>();

            // The count is keyed {NRSignal 0, NRsubblock index}, and the index enum adds
            // ResultSpecifier 0. The index tag is SEM_Result__Offset_OffsetIndex, spelled with a
            // double underscore, and any lookup by tag must use that exact spelling.
            // CreateOffsetResultsInstance builds each offset entry.
            ReadbackList.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                       AttributeFactory.CreateIntegerCoercibleAttribute(
                           AttributeAccess.ReadInstrument,
                                UpdateBehavior.UpdateAfterMeasurement,
                                9469958,
                                new Dictionary<string, int> { { "NRSignal", 0 }, { "NRsubblock", index } },
                                true,
                                true,
                                "Number of Offsets",
                                AttributeTag.SEM_Result_Offset_NumberOfOffsets.ToString(),
                                OffsetMeasurementFolder,
                                measurementEnabledStateChecker,
                                1,
                                new DefaultMetricUnitsChecker(Units.None),
                                new Range(0, int.MaxValue)),
                       AttributeFactory.CreateEnumAttribute<long>(
                           AttributeAccess.ReadInstrument,
                           UpdateBehavior.UpdateImmediately,
                           0,
                           new Dictionary<string, int> { { "NRSignal", 0 }, { ResultSpecifier, 0 }, { "NRsubblock", index } },
                           false,
                           true,
                           "Offset Index",
                           AttributeTag.SEM_Result__Offset_OffsetIndex.ToString(),
                           OffsetMeasurementFolder,
                           measurementEnabledStateChecker,
                           new Dictionary<long, string>
                           {
                    { 0, "0" },
                           },
                          0,
                          true,
                          false),
                       CreateOffsetResultsInstance));
            // Returns a one-element list holding the offset collection.
            return ReadbackList;
        }
    }  
}
