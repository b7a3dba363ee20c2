/*
 * Builds the read-only tree of PVT result attributes. At the top is a repeated subblock
 * collection, sized by a subblock-count attribute. Each subblock instance owns a repeated
 * component-carrier collection, and each carrier instance holds eight result attributes.
 * CreateResultsCollections is the entry point and hands CreateSubblockResultsInstance to the
 * collection factory as the builder for subblock instances. That method reaches
 * CreateComponentCarrierResultsGroup, which in turn hands over
 * CreateComponentCarrierResultsInstance for carrier instances. The subblock index and then the
 * carrier index are passed down into selectors, so each attribute addresses its own subblock and
 * carrier.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Pvt.Internal
{
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Computed once and shared by every MeasurementResultStateChecker in the class, so every
        /// attribute in this tree is gated on the same PVT measurement-enabled tag.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.PVT_MeasurementEnabled.ToString();
        /// <summary>
        /// The subblock count and subblock index go in this folder; the carrier count, carrier
        /// index and all per-carrier results go in CarrierFolder.
        /// </summary>
        private const string SubblockFolder = "Subblock";
        private const string CarrierFolder = "Carrier";

        /// <summary>
        /// Returns a list holding exactly one collection, the subblock collection, whose instances
        /// carry the nested carrier collections.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            var collections = new List<IRepeatedAttributesCollection>();

            // This is the count attribute with hasInstances set, handed to the collection factory
            // as the first argument. Its default of 1 and range of 1 to int.MaxValue mean the
            // count is never zero, so at least one subblock exists. It is keyed only by NRSignal 0
            // because the count belongs to the signal, not to any subblock.
            var subblockCountAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
            AttributeAccess.Read,
            UpdateBehavior.SingleInitiate,
            9437200,
            selectors: new Dictionary<string, int> { { "NRSignal", 0 } },
            hasInstances: true,
            isUserCoercible: true,
            description: "Number of Subblocks",
            tag: AttributeTag.PVT_Results_NumberofSubblocks.ToString(),
            folderName: SubblockFolder,
            stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
            defaultValue: 1,
            units: new DefaultMetricUnitsChecker(UnitConstants.Unitless),
            rangeChecker: new Range(1, int.MaxValue),
            isSpecificationBasedDefault: true);

            // The enum attribute with id 0 is handed to the factory as the collection's index
            // attribute. It is not user coercible, and its value map lists only 0, so 0 is its
            // only named value. CreateSubblockResultsInstance is handed over as the method that
            // builds a subblock instance from the parent collection and an index.
            collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
               subblockCountAttribute,
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Read,
                    UpdateBehavior.GetIfCommitted,
                    0,
                    selectors: new Dictionary<string, int>
                    {
                        { "NRSignal", 0 },
                        { "NRResult", 0 }
                    },
                    isUserCoercible: false,
                    isUserFetchable: true,
                    description: "Subblock Index",
                    tag: AttributeTag.PVT_Results_SubblockIndex.ToString(),
                    folderName: SubblockFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    valueMap: new Dictionary<long, string>() { { 0, "0" } },
                    defaultValue: 0,
                    isSpecificationBasedDefault: true,
                    isSpecificationInitialValue: false),
                CreateSubblockResultsInstance));
            return collections;

        }
        /// <summary>
        /// A subblock instance has no attributes of its own, only the child carrier collection. The
        /// index received here becomes that child's subblock selector, so each subblock reads its
        /// own carrier count.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            var children = CreateSubblockResultsCollections(parent, index);
            // An empty attribute list is passed rather than null, so the group always gets a
            // concrete list even though it only holds children.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(Enumerable.Empty<IDriverAttribute>().ToList(), children);
        }

        /// <summary>
        /// A carrier instance is a leaf: it holds the result attributes and an empty child list,
        /// which ends the nesting at two levels.
        /// </summary>
        public static IRepeatedAttributeGroup CreateComponentCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The parent collection's index attribute is passed down so that each result's
            // selector can be built from it together with this carrier index.
            var attributes = CreateComponentCarrierResults(parent.IndexAttribute, index);
            var children = Enumerable.Empty<IRepeatedAttributesCollection>().ToList();
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, children);
        }
        /// <summary>
        /// All eight attributes get the same selector. AppendSelectorString builds it from the
        /// parent index attribute, the NRcarrierResult key and the carrier index, so for carrier 2
        /// every result here is built with index 2. Each attribute is read-only and uses
        /// SingleInitiate, and each has its own id and tag.
        /// </summary>
        private static List<IDriverAttribute> CreateComponentCarrierResults(IDriverAttribute parentIndexAttribute, int index)
        {
            var list = new List<IDriverAttribute>();

            // Maps 0 to Fail and 1 to Pass. Because the default is 0, the status shows Fail until
            // a real value is read.
            list.Add(AttributeFactory.CreateEnumAttribute<long>(
            AttributeAccess.Read,
            UpdateBehavior.SingleInitiate,
            9474060,
            AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
            isUserCoercible: true,
            isUserFetchable: true,
            description: "Measurement Status",
            tag: AttributeTag.PVT_Results_MeasurementStatus.ToString(),
            folderName: CarrierFolder,
            stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
            valueMap: new Dictionary<long, string> { { 0, "Fail" }, { 1, "Pass" } },
            defaultValue: 0,
            isSpecificationBasedDefault: true,
            isSpecificationInitialValue: false));

            // The double results default to NaN, so a value that has not been read is not a number
            // rather than zero. Their range runs from negative to positive infinity, so the range
            // checker accepts any finite reading.
            list.Add(AttributeFactory.CreateDoubleAttribute(
            AttributeAccess.Read,
            UpdateBehavior.SingleInitiate,
            9474061,
            AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
            isUserCoercible: true,
            isUserFetchable: true,
            description: "Absolute OFF Power Before",
            tag: AttributeTag.PVT_Results_AbsoluteOFFPowerBefore.ToString(),
            folderName: CarrierFolder,
            stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
            defaultValue: double.NaN,
            units: new DefaultMetricUnitsChecker(UnitConstants.DBmThermalNoise),
            rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
            doubleFormatter: new LogUnitsFormatter(),
            isSpecificationInitialValue: true));

            // Uses the same DBmThermalNoise units and log formatter as the before-burst value,
            // differing only in id, description and tag.
            list.Add(AttributeFactory.CreateDoubleAttribute(
            AttributeAccess.Read,
            UpdateBehavior.SingleInitiate,
            9474062,
            AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
             isUserCoercible: true,
            isUserFetchable: true,
            description: "Absolute OFF Power After",
            tag: AttributeTag.PVT_Results_AbsoluteOFFPowerAfter.ToString(),
            folderName: CarrierFolder,
            stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
            defaultValue: double.NaN,
            units: new DefaultMetricUnitsChecker(UnitConstants.DBmThermalNoise),
            rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
            doubleFormatter: new LogUnitsFormatter(),
            isSpecificationInitialValue: true));

            // This is the third absolute power. It has the same units, formatter and NaN default
            // as the two OFF power values.
            list.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.SingleInitiate,
                9474063,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                isUserCoercible: true,
                isUserFetchable: true,
                description: "Absolute ON Power",
                tag: AttributeTag.PVT_Results_AbsoluteONPower.ToString(),
                folderName: CarrierFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN,
                units: new DefaultMetricUnitsChecker(UnitConstants.DBmThermalNoise),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                doubleFormatter: new LogUnitsFormatter(),
                isSpecificationInitialValue: true));

            // This is a time, not a power, so it uses Second units and SecondsFormatter instead of
            // the log formatter.
            list.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.SingleInitiate,
                9474064,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                isUserCoercible: true,
                isUserFetchable: true,
                description: "Burst Width",
                tag: AttributeTag.PVT_Results_BurstWidth.ToString(),
                folderName: CarrierFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN,
                units: new DefaultMetricUnitsChecker(UnitConstants.Second),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                doubleFormatter: new SecondsFormatter(),
                isSpecificationInitialValue: true));

            // Uses plain DBm units, unlike the three absolute powers, which use DBmThermalNoise.
            list.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.SingleInitiate,
                9474070,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                isUserCoercible: true,
                isUserFetchable: true,
                description: "Peak Windowed Off Power",
                tag: AttributeTag.PVT_Results_Peak_Windowed_Off_Power.ToString(),
                folderName: CarrierFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN,
                units: new DefaultMetricUnitsChecker(UnitConstants.DBm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                doubleFormatter: new LogUnitsFormatter(),
                isSpecificationInitialValue: true));

            // This margin is a relative quantity, so it uses DBRelative units while keeping the
            // log formatter.
            list.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.SingleInitiate,
                9474071,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                isUserCoercible: true,
                isUserFetchable: true,
                description: "Peak Windowed Off Power Margin",
                tag: AttributeTag.PVT_Results_Peak_Windowed_Off_Power_Margin.ToString(),
                folderName: CarrierFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN,
                units: new DefaultMetricUnitsChecker(UnitConstants.DBRelative),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                doubleFormatter: new LogUnitsFormatter(),
                isSpecificationInitialValue: true));

            // This is a time value, so it uses Second units and SecondsFormatter, like Burst
            // Width.
            list.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.SingleInitiate,
                9474072,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrierResult", index),
                isUserCoercible: true,
                isUserFetchable: true,
                description: "Peak Windowed Off Power Time",
                tag: AttributeTag.PVT_Results_Peak_Windowed_Off_Power_Time.ToString(),
                folderName: CarrierFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN,
                units: new DefaultMetricUnitsChecker(UnitConstants.Second),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                doubleFormatter: new SecondsFormatter(),
                isSpecificationInitialValue: true));

            // The list holds eight attributes, in the order they were added above, and becomes the
            // attribute list of one carrier group.
            return list;
        }
        /// <summary>
        /// Returns the subblock's children, which here is the single carrier collection built for
        /// this subblock index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubblockResultsCollections(IRepeatedAttributesCollection parent, int index)
        {
            List<IRepeatedAttributesCollection> children = new List<IRepeatedAttributesCollection>();
            children.AddRange(CreateComponentCarrierResultsGroup(index));
            return children;
        }
        /// <summary>
        /// The index is the subblock index. It goes into both the count selectors and the carrier
        /// index selectors, so each subblock gets its own carrier collection.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateComponentCarrierResultsGroup(int index)
        {
            var collections = new List<IRepeatedAttributesCollection>();

            // Mirrors the subblock count: the default is 1 and the minimum is 1, so every subblock
            // has at least one carrier. The NRsubblock selector means the count is read separately
            // for each subblock.
            var carrierCountAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
            AttributeAccess.Read,
            UpdateBehavior.SingleInitiate,
            9437205,
            selectors: new Dictionary<string, int> { { "NRSignal", 0 }, { "NRsubblock", index } },
            hasInstances: true,
            isUserCoercible: true,
            description: "Number of Component Carriers",
            tag: AttributeTag.PVT_Results_ComponentCarrier_NumberOfComponentCarriers.ToString(),
            folderName: CarrierFolder,
            stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
            defaultValue: 1,
            units: new DefaultMetricUnitsChecker(UnitConstants.Unitless),
            rangeChecker: new Range(1, int.MaxValue),
            isSpecificationBasedDefault: true);

            // The carrier index attribute adds an NRsubblockResult entry to the NRSignal and
            // NRResult selectors used at the subblock level. CreateComponentCarrierResultsInstance
            // is handed over as the builder for each carrier instance.
            collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
               carrierCountAttribute,
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Read,
                    UpdateBehavior.GetIfCommitted,
                    0,
                    selectors: new Dictionary<string, int>
                    {
                        { "NRSignal", 0 },
                        { "NRResult", 0 },
                        { "NRsubblockResult", index }
                    },
                    isUserCoercible: false,
                    isUserFetchable: true,
                    description: "Component Carrier Index",
                    tag: AttributeTag.PVT_Results_ComponentCarrier_CarrierIndex.ToString(),
                    folderName: CarrierFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    valueMap: new Dictionary<long, string>() { { 0, "0" } },
                    defaultValue: 0,
                    isSpecificationBasedDefault: true,
                    isSpecificationInitialValue: false),
                CreateComponentCarrierResultsInstance));
            // As at the top level, this returns exactly one collection.
            return collections;
        }
    }
}
