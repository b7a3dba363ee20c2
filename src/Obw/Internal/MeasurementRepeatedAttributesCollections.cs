/*
 * Builds the per-subblock part of the OBW settings as one repeated collection. Its instance count
 * comes from the Number of Subblocks attribute, and each instance is built by passing
 * CreateSubblockInstance as the createInstance callback. That callback asks
 * CreateSubblockAttributes for the Span attribute addressed by signal 0 and the given subblock
 * index. Span's state checker is keyed to the Auto Span tag defined in MeasurementAttributes.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Obw.Internal
{
    internal static class MeasurementRepeatedAttributesCollections
    {
        private const string SubblockFolder = "Subblock";

        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // Coercible integer, at least 1 with a default of 1, flagged with dynamicMaximum; it
            // is the numberOfInstancesAttribute of the collection below.
            IRFmxAttribute numberOfSubblocksAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9437200,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "Number of Subblocks",
                tag: AttributeTag.OBW_NumberofSubblocks.ToString(),
                dataGroup: SubblockFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                range: new Range(1, int.MaxValue),
                dynamicMaximum: true);

            // The index attribute is hidden, has driver ID 0, and maps only the value 0 to "0"
            // with a default of 0.
            repeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                numberOfInstancesAttribute: numberOfSubblocksAttribute,
                indexAttribute: AttributeFactory.CreateEnumAttribute<long>(
                    attributeAccess: AttributeAccessBehavior.MonitorModeReadOnly,
                    updateBehavior: UpdateBehavior.AffectedByPlatformOrSignalChange,
                    driverAttributeId: 0,
                    expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                    visibleToUser: false,
                    obsolete: false,
                    displayName: "Subblock Index",
                    tag: AttributeTag.OBW_SubblockIndex.ToString(),
                    dataGroup: SubblockFolder,
                    stateChecker: new DefaultStateChecker(),
                    mappings: new Dictionary<long, string>()
                    {
                        { 0, "0" },
                    },
                    defaultValue: 0,
                    readOnlyWhenCommain: true,
                    readOnlyInNonCommaIdleState: false),
                createInstance: CreateSubblockInstance));

            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Subblocks carry no nested repeated collections, so the group gets an empty list beside
        /// its driver attributes.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> driverAttributes = CreateSubblockAttributes(index);

            List<IRepeatedAttributesCollection> repeatedAttributes = new List<IRepeatedAttributesCollection>();

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                driverAttributes: driverAttributes,
                repeatedAttributes: repeatedAttributes);
        }

        private static List<IDriverAttribute> CreateSubblockAttributes(int index)
        {
            // A new dictionary is built for every index, so each subblock's attributes are
            // addressed separately; for index 2 it holds NRSignal 0 and NRsubblock 2.
            var expectedInstances = new Dictionary<string, int> { { "NRSignal", 0 }, { "NRsubblock", index } };
            List<IDriverAttribute> driverAttributes = new List<IDriverAttribute>();

            // The default is 200e6 Hz, that is 200 MHz, and the range is unbounded in both
            // directions. The checker is built with the Auto Span tag and false.
            driverAttributes.Add(AttributeFactory.CreateDoubleAttribute(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461763,
                expectedInstances: expectedInstances,
                visibleToUser: true,
                obsolete: false,
                displayName: "Span",
                tag: AttributeTag.OBW_Span.ToString(),
                dataGroup: SubblockFolder,
                stateChecker: new AutoAttributeStateChecker(AttributeTag.OBW_Span_Auto.ToString(), false),
                defaultValue: 200e6,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                readOnlyWhenCommain: true));

            return driverAttributes;
        }
    }
}
