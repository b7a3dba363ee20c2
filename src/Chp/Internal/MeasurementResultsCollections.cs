/*
 * Declares the read-only NR channel-power result attributes as a two-level repeated tree. The top
 * level is a collection of subblocks sized by a "Number Of Subblocks" count attribute. Inside each
 * subblock is a collection of component carriers sized by its own count attribute. Entries are
 * built through delegates: CreateSubblockResultsInstance builds a subblock and nests its carrier
 * collection, and CreateCarrierResultsInstance builds each carrier. Every result is gated by a
 * MeasurementResultStateChecker on the CHP_MeasurementEnabled tag, and each level addresses the
 * driver through a selector dictionary carrying the entry's index.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Chp.Internal
{
    internal static class MeasurementResultsCollections
    {
        private const string SubblockFolder = "Subblock";

        /// <summary>
        /// Resolved once when the class is first used. Each factory method builds its own state
        /// checker from this same tag, so every result here is gated by the one measurement-enabled
        /// attribute.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.CHP_MeasurementEnabled.ToString();

        private const string CarrierFolder = "Carrier";

        /// <summary>
        /// Selector key removed from the carrier frequency and integration-bandwidth selectors; the
        /// carrier power selectors are not passed through that removal.
        /// </summary>
        private const string ResultSpecifier = "NRResult";

        /// <summary>
        /// Entry point that returns a one-element sequence holding the subblock collection. Its
        /// count and index attributes are keyed only by NRSignal 0, and the delegate passed with
        /// them is what builds a subblock's attributes and nested carriers for a given index.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            MeasurementResultStateChecker measurementEnabledChecker = new MeasurementResultStateChecker(_measurementEnabledTag);
            List<IRepeatedAttributesCollection> subblockCollection = new List<IRepeatedAttributesCollection>();
            // Subblock count, with uninitialized state 1 before any fetch and coercion range 1 to
            // int.MaxValue.
            IRFmxAttribute indexAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Output, 9437200, new Dictionary<string, int>(){{"NRSignal", 0}}, cacheFetchedValue: true, updateOutputInParallel: true, displayName:"Number Of Subblocks", tag: AttributeTag.CHP_Result_NumberofSubblocks.ToString(), folder: SubblockFolder, stateChecker: measurementEnabledChecker, UninitializedState: 1L, units:  new DefaultMetricUnitsChecker(Units.None), coercionRange:  new Range(1L, int.MaxValue), isMutable: true);
            // The subblock index is a read-only enum with isSupported false and the single mapping
            // 0 to "0". It is fetched before attributes that depend on it, and the collection
            // pairs it with the count attribute above.
            subblockCollection.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(indexAttribute, AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Input, 0, new Dictionary<string, int>(){{"NRSignal", 0}}, isSupported:false, fetchBeforeFetchDependentAttributes:true, displayName: "Subblock Index", tag: AttributeTag.CHP_Result_SubblockIndex.ToString(), folder: SubblockFolder, stateChecker: measurementEnabledChecker, displayValueMapping:new Dictionary<long, string>(){{0, "0"}}, UninitializedState:0L, isMutable:true, valueIsDisplayValue:false), new RepeatedAttributesCollectionFactory.CreateInstanceDelegate(CreateSubblockResultsInstance)));
            return subblockCollection;
        }
        /// <summary>
        /// Builds one subblock entry for position index by combining its four scalar results with
        /// its nested carrier collection into a single group.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> attributeList = CreateSubblockResults(index);
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = CreateSubblockResultsCollections(parent, index);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributeList, repeatedAttributesCollections);
        }
        /// <summary>
        /// Builds one carrier entry; carriers are leaves, so the group gets an empty list of nested
        /// collections. The parent's IndexAttribute is the base every carrier selector is appended
        /// to.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> attributeList = CreateCarrierResults(parent.IndexAttribute, index);
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributeList, repeatedAttributesCollections);
        }        
        /// <summary>
        /// Frequency is keyed by NRSignal and NRsubblock, whereas integration bandwidth and power
        /// are keyed by NRSignal, NRResult 0 and NRsubblockResult. So the same subblock index lands
        /// under a different key depending on which result is read.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockResults(int index)
        {
            MeasurementResultStateChecker measurementEnabledChecker = new MeasurementResultStateChecker(_measurementEnabledTag);
            List<IDriverAttribute> attributeList = new List<IDriverAttribute>();
            // Two "Frequency" attributes are declared per subblock, differing only in ID, tag and
            // the valueDeterminingVisibility flag (false here, true on the next) given to a
            // LegacyFrequencyStateChecker on LegacyFrequencyAuthored. Each is combined with the
            // measurement-enabled checker in a VisibilityStateChecker, so its visibility depends
            // on both the measurement-enabled state and the LegacyFrequencyAuthored value.
            attributeList.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Output, 9437471, new Dictionary<string, int>(){{"NRSignal", 0}, {"NRsubblock", index}}, cacheFetchedValue: true, updateOutputInParallel: true, displayName: "Frequency", tag: AttributeTag.CHP_Results_SubblockCenterFrequency.ToString(), folder: SubblockFolder,
                stateChecker: new VisibilityStateChecker(new List<IStateChecker>(){measurementEnabledChecker, new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), valueDeterminingVisibility: false)}), UninitializedState: double.NaN, units: new DefaultMetricUnitsChecker(Units.Frequency), coercionRange: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), displayUnitStringFormatter: new FrequencyFormatter(), isMutable: true));
            // Legacy center-frequency variant, built with the opposite valueDeterminingVisibility
            // flag to the attribute above.
            attributeList.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Output, 9437185, new Dictionary<string, int>(){{"NRSignal", 0}, {"NRsubblock", index}}, cacheFetchedValue: true, updateOutputInParallel: true, displayName: "Frequency", tag: AttributeTag.CHP_Results_LegacySubblockCenterFrequency.ToString(), folder: SubblockFolder,
                stateChecker: new VisibilityStateChecker(new List<IStateChecker>(){measurementEnabledChecker, new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), valueDeterminingVisibility: true)}), UninitializedState: double.NaN, units: new DefaultMetricUnitsChecker(Units.Frequency), coercionRange: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), displayUnitStringFormatter: new FrequencyFormatter(), isMutable: true));
            attributeList.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Output, 9449497, new Dictionary<string, int>(){{"NRSignal", 0}, {"NRResult", 0}, {"NRsubblockResult", index}}, cacheFetchedValue: true, updateOutputInParallel: true, displayName: "Integration Bandwidth", tag: AttributeTag.CHP_Results_SubblockIntegrationBandwidth.ToString(),
                folder: SubblockFolder, stateChecker: measurementEnabledChecker, UninitializedState: double.NaN,
                units: new DefaultMetricUnitsChecker(Units.Frequency),coercionRange: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), displayUnitStringFormatter: new FrequencyFormatter(), isMutable: true));
            // Power is displayed through LogUnitsFormatter, while the frequency-valued results use
            // FrequencyFormatter. All these doubles accept the full infinite range and start as
            // NaN until fetched.
            attributeList.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Output, 9449498, new Dictionary<string, int>(){{"NRSignal", 0}, {"NRResult", 0}, {"NRsubblockResult", index}}, cacheFetchedValue: true, updateOutputInParallel: true, displayName: "Power", tag: AttributeTag.CHP_Results_SubblockPower.ToString(), folder: SubblockFolder,
                stateChecker: measurementEnabledChecker, UninitializedState: double.NaN,
                units: new DefaultMetricUnitsChecker(Units.Power), coercionRange: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), displayUnitStringFormatter: new LogUnitsFormatter(), isMutable: true));
            return attributeList;
        }
        /// <summary>
        /// parentIndexAttribute is the collection's carrier count. AppendSelectorString adds the
        /// carrier index under NRcarrier for frequency and bandwidth, and under NRcarrierResult for
        /// the two power readings.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierResults(IDriverAttribute parentIndexAttribute, int index)
        {
            MeasurementResultStateChecker measurementEnabledChecker = new MeasurementResultStateChecker(_measurementEnabledTag);
            List<IDriverAttribute> attributeList = new List<IDriverAttribute>();
            // The appended selector has the ResultSpecifier key removed, so for carrier 2 the
            // selector carries NRcarrier 2 without an NRResult entry.
            attributeList.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Output, 9437207, SelectorStringUtility.RemoveSpecifierFromSelectorStringDictionary(AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrier", index), specifier: ResultSpecifier), cacheFetchedValue: true, updateOutputInParallel: true, displayName:"Frequency", tag: AttributeTag.CHP_Results_ComponentCarrier_Frequency.ToString(), folder: CarrierFolder,
                stateChecker: measurementEnabledChecker, UninitializedState: double.NaN,
                units: new DefaultMetricUnitsChecker(Units.Frequency), coercionRange: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), displayUnitStringFormatter: new FrequencyFormatter(), isMutable: true));
            attributeList.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Output, 9449478, SelectorStringUtility.RemoveSpecifierFromSelectorStringDictionary(AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrier", index), specifier: ResultSpecifier), cacheFetchedValue: true, updateOutputInParallel: true,
                displayName: "Integration Bandwidth", tag: AttributeTag.CHP_Results_ComponentCarrier_IntegrationBandwidth.ToString(), folder: CarrierFolder,
                stateChecker: measurementEnabledChecker, UninitializedState: double.NaN, units: new DefaultMetricUnitsChecker(Units.Frequency),
                coercionRange: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), displayUnitStringFormatter: new FrequencyFormatter(),
                isMutable: true));
            // Power results use the appended selector unchanged, with the index under
            // NRcarrierResult, mirroring the NRsubblockResult key used for subblock power.
            attributeList.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Output, 9449501, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index), cacheFetchedValue: true, updateOutputInParallel: true, displayName: "Absolute Power", tag: AttributeTag.CHP_Results_ComponentCarrier_AbsolutePower.ToString(), folder: CarrierFolder,
                stateChecker: measurementEnabledChecker, UninitializedState: double.NaN, units: new DefaultMetricUnitsChecker(Units.Power), coercionRange: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                displayUnitStringFormatter: new LogUnitsFormatter(), isMutable: true));
            // Relative power differs from absolute power only in ID, tag, display name and
            // RelativePower units.
            attributeList.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Output, 9449503,  AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index), cacheFetchedValue: true, updateOutputInParallel: true, displayName: "Relative Power", tag: AttributeTag.CHP_Results_ComponentCarrier_RelativePower.ToString(), folder: CarrierFolder,
                stateChecker: measurementEnabledChecker, UninitializedState: double.NaN, units: new DefaultMetricUnitsChecker(Units.RelativePower), coercionRange: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                displayUnitStringFormatter: new LogUnitsFormatter(), isMutable: true));             
            return attributeList;
        }
        /// <summary>
        /// The carrier collection is the only nested collection a subblock gets.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubblockResultsCollections(IRepeatedAttributesCollection parent, int index)
        {
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();
            repeatedAttributesCollections.AddRange(CreateCarrierResultsGroup(parent.IndexAttribute, index));
            return repeatedAttributesCollections;
        }
              
        /// <summary>
        /// Builds the carrier collection for one subblock. Its count and index attributes include
        /// NRsubblock index, so each subblock reads its own carrier count.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierResultsGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            MeasurementResultStateChecker measurementEnabledChecker = new MeasurementResultStateChecker(_measurementEnabledTag);
            List<IRepeatedAttributesCollection> carrierCollection = new List<IRepeatedAttributesCollection>();
            // Carrier count, like the subblock count, starts at 1 and has coercion range 1 to
            // int.MaxValue.
            IRFmxAttribute indexAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Output, 9437205, new Dictionary<string, int>(){{"NRSignal", 0}, {"NRsubblock", index}}, cacheFetchedValue: true, updateOutputInParallel: true, displayName: "Number of Component Carriers", tag: AttributeTag.CHP_Result_ComponentCarrier_NumberofComponentCarriers.ToString(), folder: CarrierFolder, stateChecker: measurementEnabledChecker,
                 UninitializedState: 1L, units: new DefaultMetricUnitsChecker(Units.None), coercionRange: new Range(1L, int.MaxValue), isMutable: true);
            // The carrier index selector adds NRResult 0 to the NRSignal and NRsubblock keys used
            // by the count. CreateCarrierResultsInstance is registered as the builder for each
            // carrier entry.
            carrierCollection.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(indexAttribute, AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Input, 0, new Dictionary<string, int>(){{"NRSignal", 0}, {"NRResult", 0}, {"NRsubblock", index}},
                isSupported: false, fetchBeforeFetchDependentAttributes: true,
                displayName: "Component Carrier Index", tag: AttributeTag.CHP_Result_ComponentCarrier_CarrierIndex.ToString(), folder: CarrierFolder,
                stateChecker: measurementEnabledChecker, displayValueMapping: new Dictionary<long, string>(){{0, "0"}}, UninitializedState: 0L,
                isMutable: true, valueIsDisplayValue: false), new RepeatedAttributesCollectionFactory.CreateInstanceDelegate(CreateCarrierResultsInstance)));
            return carrierCollection;
        }
    }
}
