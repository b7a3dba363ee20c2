/*
 * Defines the PDCCH part of the NR mode's repeated attribute tree. One method returns a repeated
 * collection built from a PDCCH configuration count attribute, an index attribute and
 * CreatePdcchConfigInstance as the factory's instance delegate. The other method builds the
 * attributes of one PDCCH configuration: CCE aggregation level, CCE offset and slot allocation.
 * Both methods gate their attributes with a state checker that lists only the downlink link
 * direction paired with user-defined downlink channel configuration mode, and each method builds
 * its own copy of that checker.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    using System;
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    
    using Range = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Range;

    internal static partial class ModeRepeatedAttributesCollections
    {
        /// <summary>
        /// Returns a list with one collection. The count and index selectors both append
        /// "NRcoreset" and index to the parent attribute, so they sit one level above the "NRpdcch"
        /// selectors used by the per-configuration attributes.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreatePdcchConfigRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            // The checker accepts a single combination, Downlink with UserDefined.
            // CreatePdcchConfigAttributes builds an identical checker, so change both if the
            // accepted combinations change.
            var stateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>()
            {
                Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined),
            });

            // The count is a coercible integer with default 0, limited by Range(0, 1). The index
            // enum is read-only in monitor mode, takes no update action and lists only the value
            // 0. The range and the index dictionary agree: with a count of 1 the only index is 0,
            // and with the default count of 0 there is no configuration to pick. Change them
            // together.
            var pdcchCollections = new List<IRepeatedAttributesCollection>()
            {
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AllowOnlyWhenSessionIsStopped,
                9437458,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcoreset", index),
                generateEquivalentTestBenchDriverMethodCode: true,
                generateTestBenchSweepParameter: false,
                "Number Of PDCCH Configurations",
                AttributeTag.ComponentCarrier_BandwidthPart_Coreset_PDCCH_NumberofPdcchConfigurations.ToString(),
                PdcchFolder,
                stateChecker,
                defaultValue: 0,
                new DefaultMetricUnitsChecker(Units.Unitless),
                new Range(0, 1),
                supportsCoercion: true),
                AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccessBehavior.MonitorModeReadOnly,
                UpdateBehavior.NoAction,
                0,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcoreset", index),
                generateEquivalentTestBenchDriverMethodCode: false,
                generateTestBenchSweepParameter: false,
                "PDCCH Configuration Index",
                AttributeTag.ComponentCarrier_BandwidthPart_Coreset_PDCCH_PdcchConfigurationIndex.ToString(),
                PdcchFolder,
                stateChecker,
                new Dictionary<long, string>()
                {
                    { 0, "0" },
                },
                defaultValue: 0,
                supportsExpertAPIOverride: true,
                underlyingHardwareChanges: false),
                    new RepeatedAttributesCollectionFactory.CreateInstanceDelegate(CreatePdcchConfigInstance))
            };

            return pdcchCollections;
        }

        /// <summary>
        /// Builds the attributes of one PDCCH configuration in a fixed order: aggregation level,
        /// offset, then slot allocation. Each selector appends "NRpdcch" and index to the parent
        /// attribute.
        /// </summary>
        private static List<IDriverAttribute> CreatePdcchConfigAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            var stateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>()
            {
                Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined),
            });

            var driverAttributes = new List<IDriverAttribute>();
            // The enum keys are the numeric levels 1, 2, 4, 8 and 16, and each display string is
            // the same number. The default is the smallest level, 1.
            driverAttributes.Add(
                AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AllowOnlyWhenSessionIsStopped,
                9437459,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdcch", index),
                generateEquivalentTestBenchDriverMethodCode: true,
                generateTestBenchSweepParameter: false,
                "CCE Aggregation Level",
                AttributeTag.ComponentCarrier_BandwidthPart_Coreset_PDCCH_CCEAggregationLevel.ToString(),
                PdcchFolder,
                stateChecker,
                new Dictionary<long, string>()
                {
                    { 1, "1" },
                    { 2, "2" },
                    { 4, "4" },
                    { 8, "8" },
                    { 16, "16" },
                },
                defaultValue: 1,
                supportsExpertAPIOverride: true,
                underlyingHardwareChanges: false));

            // The offset is unitless and accepts any non-negative int through
            // DefaultIntegerRangeChecker(0, int.MaxValue), with default 0. No check here ties the
            // offset to the chosen aggregation level.
            driverAttributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.AllowOnlyWhenSessionIsStopped,
                    9437460,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdcch", index),
                    generateEquivalentTestBenchDriverMethodCode: true,
                    generateTestBenchSweepParameter: false,
                    "CCE Offset",
                    AttributeTag.ComponentCarrier_BandwidthPart_Coreset_PDCCH_CCEOffset.ToString(),
                    PdcchFolder,
                    stateChecker,
                    defaultValue: 0,
                    new DefaultMetricUnitsChecker(Units.Unitless),
                    new DefaultIntegerRangeChecker(0, int.MaxValue),
                    supportsExpertAPIOverride: true));

            // Slot allocation is free text with no range or units checker. Its default, "0-Last",
            // is a plain string.
            driverAttributes.Add(
                AttributeFactory.CreateStringAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.AllowOnlyWhenSessionIsStopped,
                    9437461,
                    AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdcch", index),
                    generateEquivalentTestBenchDriverMethodCode: true,
                    generateTestBenchSweepParameter: false,
                    "Slot Allocation",
                    AttributeTag.ComponentCarrier_BandwidthPart_Coreset_PDCCH_SlotAllocation.ToString(),
                    PdcchFolder,
                    stateChecker,
                    defaultValue: "0-Last",
                    supportsExpertAPIOverride: true));

            // Each call builds a new list for the given index.
            return driverAttributes;
        }
    }
}
