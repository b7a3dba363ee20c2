/*
 * Builds the read-only ACP result attributes for an NR signal as nested repeated collections, with
 * subblocks at the top and a carrier collection and an offset collection inside each subblock
 * instance. Each collection pairs a count attribute and an index attribute with a factory
 * delegate, which is called with an instance index to build that instance's attribute group.
 * Subblock attributes put the subblock index straight into their selector dictionaries. Carrier
 * and offset attributes instead extend the selectors of their parent collection's index attribute
 * with their own index. The class holds only constants, and every builder creates new attribute
 * and state-checker objects on each call.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Acp.Internal
{
    /// <summary>
    /// Static factory with no mutable state, so every method can be called any number of times and
    /// returns independent objects.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Folder name that groups the offset result attributes. It is the only folder constant
        /// exposed outside the class.
        /// </summary>
        public const string OffsetFolder = "Offset";
        private const string SubblockFolder = "Subblock";
        private const string CarrierFolder = "Carrier";

        private const string ResultSpecifier = "NRResult";

        /// <summary>
        /// Entry point that returns a single collection of subblocks. Its instances are built
        /// lazily through CreateSubblockResultsInstance, which in turn nests the carrier and offset
        /// collections, so the whole result tree hangs from this one element.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // One checker instance keyed on the ACP measurement-enabled tag is shared by the count
            // attribute and the index attribute built below.
            MeasurementResultStateChecker measurementResultStateChecker = new MeasurementResultStateChecker(AttributeTag.ACP_MeasurementEnabled.ToString());
            List<IRepeatedAttributesCollection> collections = new List<IRepeatedAttributesCollection>();

            // Subblock count, addressed only by signal 0, with a default of 1 and a range of 1 to
            // int.MaxValue. It sizes the repeated collection created next.
            IRFmxAttribute numberOfSubblocks = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_Results_NumberOfSubblocks, new Dictionary<string, int>
            {
                {AttributeSelectors.NRSignal,0}
            }, true, true, Strings.NumberOfSubblocks, AttributeTag.ACP_Result_NumberofSubblocks.ToString(), SubblockFolder,
                measurementResultStateChecker, 1, new DefaultMetricUnitsChecker(), new Range(1, int.MaxValue), hasPersistedValue: true);

            // The index attribute has ID 0 and selectors signal 0 and result 0, and its enum map
            // holds only the entry 0 to "0". The delegate passed last is invoked per subblock
            // index.
            collections.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    numberOfSubblocks,
                    AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadOnly, UpdateBehavior.HardwareState, 0,
                    new Dictionary<string, int>
                    {
                        {AttributeSelectors.NRSignal,0},
                        {AttributeSelectors.NRResult,0},
                    },
                    hasRuntimeValue: false, isObservable: true, Strings.SubblockIndex, AttributeTag.ACP_Result_SubblockIndex.ToString(), SubblockFolder,
                    measurementResultStateChecker, new Dictionary<long, string>() { { 0, "0" } }, 0, true, false),
                    CreateSubblockResultsInstance
                    ));

            return collections;
        }

        /// <summary>
        /// Builds one subblock instance by combining its four scalar results with its nested
        /// carrier and offset collections. Both parts are keyed on the same subblock index. The
        /// parent argument is not consulted here, because subblock selectors are built from the
        /// index alone.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // For example, index 2 gives attributes whose selectors contain the subblock value 2
            // as either NRsubblock or NRsubblockResult.
            List<IDriverAttribute> groupAttributes = CreateSubblockResults(index);
            List<IRepeatedAttributesCollection> groupCollections = CreateSubblockResultsCollections(index);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(groupAttributes, groupCollections);
        }

        /// <summary>
        /// Builds one carrier instance. The parent's index attribute supplies the selectors of the
        /// enclosing subblock, set in CreateCarrierResultsGroup, so the carrier index can be
        /// appended to them.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> groupAttributes = CreateCarrierResults(parent.IndexAttribute, index);
            // Carriers are leaves of the tree, so the group gets an empty nested-collection list
            // with capacity 0.
            List<IRepeatedAttributesCollection> groupCollections = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(groupAttributes, groupCollections);
        }

        /// <summary>
        /// Builds one offset instance in the same way as a carrier instance, taking selectors from
        /// the offset collection's index attribute that CreateOffsetResultsGroup built for the
        /// enclosing subblock.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> groupAttributes = CreateOffsetResults(parent.IndexAttribute, index);
            // Offsets are leaves too, so no nested collections are attached.
            List<IRepeatedAttributesCollection> groupCollections = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(groupAttributes, groupCollections);
        }

        /// <summary>
        /// Returns four attributes for one subblock, in this order: center frequency, legacy center
        /// frequency, integration bandwidth and power. All are doubles that default to NaN. The two
        /// frequency attributes are addressed by NRsubblock without a result selector. Bandwidth
        /// and power are addressed by NRResult 0 plus NRsubblockResult.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockResults(int index)
        {
            // Shared by all four attributes in this subblock. Each call gets its own instance.
            MeasurementResultStateChecker measurementResultStateChecker = new MeasurementResultStateChecker(AttributeTag.ACP_MeasurementEnabled.ToString());

            List<IDriverAttribute> results = new List<IDriverAttribute>();
            // Visibility combines the measurement-result checker with a legacy-frequency checker
            // on the LegacyFrequencyAuthored tag, here given false. This attribute differs from
            // the next one only in attribute ID, tag and that boolean.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_SubblockResults_CenterFrequency,
                    new Dictionary<string, int>
                    {
                        {AttributeSelectors.NRSignal,0},
                        {AttributeSelectors.NRsubblock,index},
                    },
                    true, true,
                    Strings.Frequency, AttributeTag.ACP_Results_SubblockCenterFrequency.ToString(), SubblockFolder,
                    new VisibilityStateChecker(new IStateChecker[]
                    {
                        measurementResultStateChecker,
                        new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), false),
                    }), double.NaN, new DefaultMetricUnitsChecker(), new DefaultDoubleRangeChecker(), new FrequencyFormatter(),
                    hasPersistedValue: true));

            // Counterpart of the previous attribute, with the legacy-frequency checker given true.
            // The two share display name, folder, selectors and formatting, and are told apart by
            // that flag.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_LegacySubblockResults_CenterFrequency,
                    new Dictionary<string, int>
                    {
                        {AttributeSelectors.NRSignal,0},
                        {AttributeSelectors.NRsubblock,index},
                    },
                    true, true,
                    Strings.Frequency, AttributeTag.ACP_Results_LegacySubblockCenterFrequency.ToString(), SubblockFolder,
                    new VisibilityStateChecker(new IStateChecker[]
                    {
                        measurementResultStateChecker,
                        new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), true),
                    }), double.NaN, new DefaultMetricUnitsChecker(), new DefaultDoubleRangeChecker(), new FrequencyFormatter(),
                    hasPersistedValue: true));

            // Unlike the two frequencies, this attribute uses the result-side selectors: signal 0,
            // result 0 and NRsubblockResult set to the index.
            results.Add(
                 AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_Results_SubblockIntegrationBandwidth,
                    new Dictionary<string, int>
                    {
                        {AttributeSelectors.NRSignal,0},
                        {AttributeSelectors.NRResult,0},
                        {AttributeSelectors.NRsubblockResult,index},
                    },
                    true, true,
                    Strings.IntegrationBandwidth, AttributeTag.ACP_Results_SubblockIntegrationBandwidth.ToString(), SubblockFolder,
                    measurementResultStateChecker, double.NaN, new DefaultMetricUnitsChecker(), new DefaultDoubleRangeChecker(), new FrequencyFormatter(),
                    hasPersistedValue: true));

            // Power gets its units from a PowerUnitsChecker bound to the ACP power-units tag
            // rather than the default metric checker. It has no frequency formatter.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_Results_SubblockPower,
                    new Dictionary<string, int>
                    {
                        {AttributeSelectors.NRSignal,0},
                        {AttributeSelectors.NRResult,0},
                        {AttributeSelectors.NRsubblockResult,index},
                    },
                    true, true,
                    Strings.Power, AttributeTag.ACP_Results_SubblockPower.ToString(), SubblockFolder,
                    measurementResultStateChecker, double.NaN, new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()), new DefaultDoubleRangeChecker(), hasPersistedValue: true));

            return results;
        }

        /// <summary>
        /// Returns four carrier attributes: frequency, integration bandwidth, absolute power and
        /// relative power. Each selector dictionary starts from the parent index attribute's
        /// selectors and has one carrier entry added for this index.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierResults(IDriverAttribute parentIndexAttribute, int index)
        {
            MeasurementResultStateChecker measurementResultStateChecker = new MeasurementResultStateChecker(AttributeTag.ACP_MeasurementEnabled.ToString());

            List<IDriverAttribute> results = new List<IDriverAttribute>();
            // Appends NRcarrier with the carrier index, then passes the dictionary through
            // RemoveSpecifierFromSelectorStringDictionary with NRResult. For subblock 1 and
            // carrier 2 the starting selectors are signal 0, result 0, NRsubblockResult 1, and
            // NRcarrier 2 is added.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent,
                    AttributeIDs.ACP_CarrierResults_Frequency,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, AttributeSelectors.NRcarrier, index).RemoveSpecifierFromSelectorStringDictionary(AttributeSelectors.NRResult),
                    true, true,
                    Strings.Frequency,
                    AttributeTag.ACP_Results_ComponentCarrier_Frequency.ToString(),
                    CarrierFolder,
                    measurementResultStateChecker, double.NaN, new DefaultMetricUnitsChecker(), new DefaultDoubleRangeChecker(), new FrequencyFormatter(), true));

            // Uses the same selector construction as frequency, but visibility comes from a
            // DefaultStateChecker instead of the measurement-enabled checker.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent,
                    AttributeIDs.ACP_CarrierResults_IntegrationBandwidth,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, AttributeSelectors.NRcarrier, index).RemoveSpecifierFromSelectorStringDictionary(AttributeSelectors.NRResult),
                    true, true,
                    Strings.IntegrationBandwidth,
                    AttributeTag.ACP_Results_ComponentCarrier_IntegrationBandwidth.ToString(),
                    CarrierFolder,
                    new DefaultStateChecker(), double.NaN, new DefaultMetricUnitsChecker(), new DefaultDoubleRangeChecker(), new FrequencyFormatter(), true));

            // Power attributes append NRcarrierResult rather than NRcarrier and skip the removal
            // call. For subblock 1 and carrier 2 this yields signal 0, result 0, NRsubblockResult
            // 1 and NRcarrierResult 2. The attribute ID is a literal rather than an AttributeIDs
            // member.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, 9441331,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, AttributeSelectors.NRcarrierResult, index),
                    true, true,
                    Strings.AbsolutePower,
                    AttributeTag.ACP_Results_ComponentCarrier_AbsolutePower.ToString(),
                    CarrierFolder,
                    measurementResultStateChecker, double.NaN, new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()), new DefaultDoubleRangeChecker(), hasPersistedValue: true));

            // Relative power is expressed in dB-relative units through DefaultMetricUnitsChecker,
            // while absolute power above follows the ACP power-units setting.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, 9441332,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, AttributeSelectors.NRcarrierResult, index),
                    true, true,
                    Strings.RelativePower,
                    AttributeTag.ACP_Results_ComponentCarrier_RelativePower.ToString(),
                    CarrierFolder,
                    measurementResultStateChecker, double.NaN, new DefaultMetricUnitsChecker(Units.DBRelativeUnits), new DefaultDoubleRangeChecker(), hasPersistedValue: true));

            return results;
        }

        /// <summary>
        /// Returns eight offset attributes, with lower-side frequency, bandwidth, absolute power
        /// and relative power followed by the same four for the upper side. Every one appends
        /// NRoffsetResult with the offset index to the parent index attribute's selectors.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetResults(IDriverAttribute parentIndexAttribute, int index)
        {
            MeasurementResultStateChecker measurementResultStateChecker = new MeasurementResultStateChecker(AttributeTag.ACP_MeasurementEnabled.ToString());

            List<IDriverAttribute> results = new List<IDriverAttribute>();
            // No removal call follows the append here, so the resulting dictionary keeps the
            // result selector inherited from the offset index attribute.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_OffsetResults_LowerFrequency,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, AttributeSelectors.NRoffsetResult, index),
                    true, true,
                    Strings.LowerOffsetFrequency,
                    AttributeTag.ACP_Results_LowerOffset_Frequency.ToString(),
                    OffsetFolder,
                    measurementResultStateChecker, double.NaN, new DefaultMetricUnitsChecker(), new DefaultDoubleRangeChecker(), new FrequencyFormatter(), true));

            // As with carriers, the integration bandwidths on both sides use DefaultStateChecker
            // rather than the measurement-enabled checker.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_OffsetResults_LowerIntegrationBandwidth,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, AttributeSelectors.NRoffsetResult, index),
                    true, true,
                    Strings.LowerOffsetIntegrationBandwidth,
                    AttributeTag.ACP_Results_LowerOffset_IntegrationBandwidth.ToString(),
                    OffsetFolder,
                    new DefaultStateChecker(), double.NaN, new DefaultMetricUnitsChecker(), new DefaultDoubleRangeChecker(), new FrequencyFormatter(), true));

            // Absolute power follows the ACP power-units tag, and relative power on the next
            // attribute uses dB-relative units. The upper side repeats this pairing.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_OffsetResults_LowerAbsolutePower,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, AttributeSelectors.NRoffsetResult, index),
                    true, true,
                    Strings.LowerOffsetAbsolutePower,
                    AttributeTag.ACP_Results_LowerOffset_AbsolutePower.ToString(),
                    OffsetFolder,
                    measurementResultStateChecker, double.NaN, new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()), new DefaultDoubleRangeChecker(), hasPersistedValue: true));

            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_OffsetResults_LowerRelativePower,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, AttributeSelectors.NRoffsetResult, index),
                    true, true,
                    Strings.LowerOffsetRelativePower,
                    AttributeTag.ACP_Results_LowerOffset_RelativePower.ToString(),
                    OffsetFolder,
                    measurementResultStateChecker, double.NaN, new DefaultMetricUnitsChecker(Units.DBRelativeUnits), new DefaultDoubleRangeChecker(), hasPersistedValue: true));

            // Upper-side attributes mirror the lower side, differing only in attribute ID, tag and
            // display string.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_OffsetResults_UpperFrequency,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, AttributeSelectors.NRoffsetResult, index),
                    true, true,
                    Strings.UpperOffsetFrequency,
                    AttributeTag.ACP_Results_UpperOffset_Frequency.ToString(),
                    OffsetFolder,
                    measurementResultStateChecker, double.NaN, new DefaultMetricUnitsChecker(), new DefaultDoubleRangeChecker(), new FrequencyFormatter(), true));

            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_OffsetResults_UpperIntegrationBandwidth,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, AttributeSelectors.NRoffsetResult, index),
                    true, true,
                    Strings.UpperOffsetIntegrationBandwidth,
                    AttributeTag.ACP_Results_UpperOffset_IntegrationBandwidth.ToString(),
                    OffsetFolder,
                    new DefaultStateChecker(), double.NaN, new DefaultMetricUnitsChecker(), new DefaultDoubleRangeChecker(), new FrequencyFormatter(), true));

            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_OffsetResults_UpperAbsolutePower,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, AttributeSelectors.NRoffsetResult, index),
                    true, true,
                    Strings.UpperOffsetAbsolutePower,
                    AttributeTag.ACP_Results_UpperOffset_AbsolutePower.ToString(),
                    OffsetFolder,
                    measurementResultStateChecker, double.NaN, new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()), new DefaultDoubleRangeChecker(), hasPersistedValue: true));

            results.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_OffsetResults_UpperRelativePower,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, AttributeSelectors.NRoffsetResult, index),
                    true, true,
                    Strings.UpperOffsetRelativePower,
                    AttributeTag.ACP_Results_UpperOffset_RelativePower.ToString(),
                    OffsetFolder,
                    measurementResultStateChecker, double.NaN, new DefaultMetricUnitsChecker(Units.DBRelativeUnits), new DefaultDoubleRangeChecker(), hasPersistedValue: true));

            return results;
        }

        /// <summary>
        /// Gathers the two nested collections held by each subblock instance, with carriers added
        /// before offsets. Both are keyed on the same subblock index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubblockResultsCollections(int index)
        {
            List<IRepeatedAttributesCollection> collections = new List<IRepeatedAttributesCollection>();
            collections.AddRange(CreateCarrierResultsGroup(index));
            collections.AddRange(CreateOffsetResultsGroup(index));
            return collections;
        }

        /// <summary>
        /// Builds the carrier collection for one subblock from a count attribute, an index
        /// attribute and CreateCarrierResultsInstance as the per-carrier factory.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierResultsGroup(int index)
        {
            MeasurementResultStateChecker measurementResultStateChecker = new MeasurementResultStateChecker(AttributeTag.ACP_MeasurementEnabled.ToString());

            List<IRepeatedAttributesCollection> collections = new List<IRepeatedAttributesCollection>();

            // Carrier count is addressed by NRsubblock with the index and no result selector,
            // defaults to 1 and accepts 1 to int.MaxValue.
            IRFmxAttribute numberOfCarriers = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_Results_NumberOfCarriers,
                new Dictionary<string, int>
                {
                    {AttributeSelectors.NRSignal,0},
                    {AttributeSelectors.NRsubblock,index},
                }, true, true, Strings.NumberOfComponentCarriers, AttributeTag.ACP_Result_ComponentCarrier_NumberofComponentCarriers.ToString(), CarrierFolder,
                measurementResultStateChecker, 1, new DefaultMetricUnitsChecker(), new Range(1, int.MaxValue), hasPersistedValue: true);

            // This index attribute's selectors are the ones CreateCarrierResultsInstance later
            // receives as parent.IndexAttribute and extends with the carrier index: signal 0,
            // result 0 and NRsubblockResult set to the subblock index.
            collections.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    numberOfCarriers,
                    AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadOnly, UpdateBehavior.HardwareState, 0,
                    new Dictionary<string, int>
                    {
                        {AttributeSelectors.NRSignal,0},
                        {AttributeSelectors.NRResult,0},
                        {AttributeSelectors.NRsubblockResult,index},
                    },
                    hasRuntimeValue: false, isObservable: true, Strings.ComponentCarrierIndex, AttributeTag.ACP_Result_ComponentCarrier_CarrierIndex.ToString(), CarrierFolder,
                    measurementResultStateChecker, new Dictionary<long, string>() { { 0, "0" } }, 0, true, false),
                    CreateCarrierResultsInstance
                    ));

            return collections;
        }

        /// <summary>
        /// Builds the offset collection for one subblock, structured like the carrier collection
        /// but with CreateOffsetResultsInstance as the per-offset factory.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateOffsetResultsGroup(int index)
        {
            MeasurementResultStateChecker measurementResultStateChecker = new MeasurementResultStateChecker(AttributeTag.ACP_MeasurementEnabled.ToString());

            List<IRepeatedAttributesCollection> collections = new List<IRepeatedAttributesCollection>();

            // Unlike the carrier and subblock counts, this count uses result-side selectors,
            // defaults to 0 and has a range from int.MinValue to int.MaxValue, so it is not held
            // to a minimum of 1.
            IRFmxAttribute numberOfOffsets = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.HardwareStateIndependent, AttributeIDs.ACP_Results_NumberOfOffsets,
                new Dictionary<string, int>
                {
                        {AttributeSelectors.NRSignal,0},
                        {AttributeSelectors.NRResult,0},
                        {AttributeSelectors.NRsubblockResult,index},
                }, true, true, Strings.NumberOfReportedOffsets, AttributeTag.ACP_Results_SubblockNumberofReportedOffsets.ToString(), OffsetFolder,
                measurementResultStateChecker, 0, new DefaultMetricUnitsChecker(), new Range(int.MinValue, int.MaxValue), hasPersistedValue: true);

            // Its selectors match those of the carrier index attribute, so offset attributes start
            // from the same subblock-result path before NRoffsetResult is appended.
            collections.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    numberOfOffsets,
                    AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadOnly, UpdateBehavior.HardwareState, 0,
                    new Dictionary<string, int>
                    {
                        {AttributeSelectors.NRSignal,0},
                        {AttributeSelectors.NRResult,0},
                        {AttributeSelectors.NRsubblockResult,index},
                    },
                    hasRuntimeValue: false, isObservable: true, Strings.OffsetIndex, AttributeTag.ACP_Result_Offset_OffsetIndex.ToString(), OffsetFolder,
                    measurementResultStateChecker, new Dictionary<long, string>() { { 0, "0" } }, 0, true, false),
                    CreateOffsetResultsInstance
                    ));

            return collections;
        }
    }
}
