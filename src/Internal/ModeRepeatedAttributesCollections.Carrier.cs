/*
 * Builds the list of settings that describe one carrier, chosen by index: test model, bandwidth,
 * frequency, allocation, cell ID, reference grid, SSB block and rated power. Each setting is an
 * attribute descriptor made through AttributeFactory. Most of them are addressed through a
 * selector built from the parent index attribute, "NRcarrier" and the index. State checkers are
 * built first and then passed, as shared instances, to several attributes, so a single condition
 * governs each group of related settings. The bandwidth choices are picked while the method runs,
 * from a feature toggle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.Grpc;
using NationalInstruments.InstrumentFramework.Grpc.Tasks;
using NationalInstruments.Restricted;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using RFmxLinkDirection = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxLinkDirection;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    internal static partial class ModeRepeatedAttributesCollections
    {
        /// <summary>
        /// Returns a new list on each call, so callers can change or keep the result without
        /// affecting other carriers. The index is not checked here. It only goes into the selector
        /// strings, one AppendSelectorString("NRcarrier", index) call per attribute, and into the
        /// SSB Enabled watcher, so every attribute and checker of one call points at the same
        /// carrier.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierAttributes(IDriverAttribute parentIndexAttribute, int index)
        {

            // These three pairs cover every link direction and configuration-mode combination
            // except Downlink with TestModel. The checker built from this list
            // (notDownlinkTestModelChecker) therefore matches every case but that one.
            List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>> dltmList = new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>();
            dltmList.Add(Tuple.Create(RFmxLinkDirection.Uplink, DownlinkChannelConfigurationMode.TestModel));
            dltmList.Add(Tuple.Create(RFmxLinkDirection.Uplink, DownlinkChannelConfigurationMode.UserDefined));
            dltmList.Add(Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined));

            // Both mode values are 0, but they are compared against two different attributes,
            // named by the tags on the next two lines. Changing one of them affects only its own
            // checker, not the other.
            long referenceGridAlignmentModeManual = 0;
            long gridSizeModeManual = 0;
            // Shared by Reference Grid Subcarrier Spacing, Reference Grid Start, Reference Grid
            // Size and SSB Grid Start. Each of these places it inside a CompositeStateChecker
            // together with other checkers. Changing the compared value here moves all four
            // settings at once.
            IStateChecker referenceGridAlignmentModeManualChecker = new EnumValueBasedEnabledStateChecker<long>(AttributeTag.Advanced_ReferenceGridAlignmentMode.ToString(), referenceGridAlignmentModeManual);
            // Used only by Reference Grid Size and SSB Grid Size. Those are the only two settings
            // whose composite also depends on the grid size mode attribute.
            IStateChecker gridSizeModeManualChecker = new EnumValueBasedEnabledStateChecker<long>(AttributeTag.Advanced_GridSizeMode.ToString(), gridSizeModeManual);


            // One instance is shared by the three reference grid settings, each through its own
            // CompositeStateChecker. Editing dltmList before this line changes the condition for
            // all three together.
            var notDownlinkTestModelChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(dltmList);
            // Compares the LinkDirection attribute with Downlink. Only Rated TRP and Rated EIRP
            // use it, and both sit at the end of the returned list.
            var linkDirectionChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink);
            // Passed directly to SSB Enabled and also placed inside visibleStateCheckers. Because
            // of this, the condition under which SSB Enabled is shown is also part of the
            // condition for every SSB setting that depends on it.
            var userDefinedDownlinkVisibilityChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>
            {
                Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined)
            });

            // This checker matches only Downlink with TestModel. It gates the three test model
            // settings and Cell ID Mode. It is the exact counterpart of the case that
            // notDownlinkTestModelChecker leaves out.
            var testModelDownlinkVisibiltyChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(
                new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>()
            {
                Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.TestModel)
            });

            // The second checker watches SSB Enabled through the same parentIndexAttribute,
            // "NRcarrier" and index arguments that the SSB Enabled attribute in the list uses.
            // Keeping these arguments identical makes the SSB settings follow this carrier's own
            // SSB Enabled value and not some other carrier's.
            IStateChecker[] visibleStateCheckers = {
                userDefinedDownlinkVisibilityChecker,
                new EnabledAttributeBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_SSB_SSBEnabled.ToString(), parentIndexAttribute.AppendSelectorString("NRcarrier", index))
            };
            // Wraps the two checkers above into one instance. It is passed to SSB CRB Offset, SSB
            // Subcarrier Spacing Common, SSB Subcarrier Offset, SSB Periodicity, SSB Pattern, SSB
            // Active Blocks, SSB HRF Index and the four SSB power settings. It is also combined
            // with a grid mode checker for SSB Grid Start and SSB Grid Size.
            IStateChecker ssbEnabledVisibiltyChecker = new VisibilityStateChecker(visibleStateCheckers);



            // Keys are bandwidths in hertz stored as doubles, and values are the shown labels; for
            // example, 5e6 maps to "5 MHz". The Bandwidth attribute's default of 100e6 must remain
            // a key. The collection initializer calls Add, so a duplicate key would throw
            // ArgumentException when this runs.
            Dictionary<double, string> validBandwidths = new Dictionary<double, string>
            {
                {5e6, "5 MHz"},
                {10e6, "10 MHz"},
                {15e6, "15 MHz"},
                {20e6, "20 MHz"},
                {25e6, "25 MHz"},
                {30e6, "30 MHz"},
                {35e6, "35 MHz"},
                {40e6, "40 MHz"},
                {45e6, "45 MHz"},
                {50e6, "50 MHz"},
                {60e6, "60 MHz"},
                {70e6, "70 MHz"},
                {80e6, "80 MHz"},
                {90e6, "90 MHz"},
                {100e6, "100 MHz"},
                {200e6, "200 MHz"},
                {400e6, "400 MHz"},
                {800e6, "800 MHz"},
                {1600e6, "1600 MHz"},
                {2000e6, "2000 MHz"},
            };
            
            // The toggle is read on every call, so lists built before and after a toggle change
            // can offer different bandwidths. When the toggle is on, the only difference is an
            // extra 3e6 entry, "3 MHz", which makes 21 choices instead of 20.
            if (IFRFSigAnFeatureToggles.AreRFmx240FeaturesEnabled)
            {
                // This replaces the first dictionary rather than adding to it. The two tables
                // therefore repeat the 20 shared entries, and any change to a shared entry has to
                // be made in both, or the results will differ depending on the toggle.
                validBandwidths = new Dictionary<double, string>
                {
                    {3e6, "3 MHz"},
                    {5e6, "5 MHz"},
                    {10e6, "10 MHz"},
                    {15e6, "15 MHz"},
                    {20e6, "20 MHz"},
                    {25e6, "25 MHz"},
                    {30e6, "30 MHz"},
                    {35e6, "35 MHz"},
                    {40e6, "40 MHz"},
                    {45e6, "45 MHz"},
                    {50e6, "50 MHz"},
                    {60e6, "60 MHz"},
                    {70e6, "70 MHz"},
                    {80e6, "80 MHz"},
                    {90e6, "90 MHz"},
                    {100e6, "100 MHz"},
                    {200e6, "200 MHz"},
                    {400e6, "400 MHz"},
                    {800e6, "800 MHz"},
                    {1600e6, "1600 MHz"},
                    {2000e6, "2000 MHz"},
                };
            }

            // Attribute IDs are either literal numbers or AttributeTag values cast to int, and
            // each attribute's tag string comes from the same AttributeTag member. Each enum
            // default is a key in its own table; for example, SSB Pattern defaults to 3, "Case B
            // 3GHz to 6GHz", and SSB Periodicity defaults to 0.005, "5 ms". Cell ID is limited to
            // 0 through 1007, Reference Grid Start allows the full int range, and SSB Grid Start
            // allows 0 through int.MaxValue. Cell ID Mode alone uses a fixed selector map instead
            // of this carrier's selector.
            return new List<IDriverAttribute>
            {
                AttributeFactory.CreateEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, 9437440, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Downlink Test Model", AttributeTag.ComponentCarrier_DownlinkTestModel.ToString(), CarrierFolder, testModelDownlinkVisibiltyChecker, new Dictionary<long, string>
                {
                    {0, "TM1.1"},
                    {1, "TM1.2"},
                    {2, "TM2"},
                    {3, "TM2a"},
                    {4, "TM3.1"},
                    {5, "TM3.1a"},
                    {6, "TM3.2"},
                    {7, "TM3.3"},
                    {8, "TM2b"},
                    {9, "TM3.1b"}
                }, 0, true, false),
                
                AttributeFactory.CreateEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, 9437469, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Downlink Test Model Modulation Type", AttributeTag.ComponentCarrier_DownlinkTestModelModulationType.ToString(), CarrierFolder, testModelDownlinkVisibiltyChecker, new Dictionary<long, string>()
                {
                    {0, "Standard"},  
                    {1, "QPSK"},
                    {2, "16 QAM"},
                    {3, "64 QAM"},
                }, 0),
                
                AttributeFactory.CreateEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, 9437441, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Downlink Test Model Duplex Scheme", AttributeTag.ComponentCarrier_DownlinkTestModelDuplexScheme.ToString(), CarrierFolder, testModelDownlinkVisibiltyChecker, new Dictionary<long, string>()
                {
                    {0, "FDD"},
                    {1, "TDD"},
                }, 0),
                
                AttributeFactory.CreateEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, 9437206, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Bandwidth", AttributeTag.ComponentCarrier_Bandwidth.ToString(), CarrierFolder, new DefaultStateChecker(), validBandwidths,100e6),

                AttributeFactory.CreateDoubleAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, 9437207, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Frequency", AttributeTag.ComponentCarrier_Frequency.ToString(), CarrierFolder,
                    new CarrierSpacingTypeStateChecker(AttributeTag.ComponentCarrierSpacingType.ToString(), parentIndexAttribute.AppendSelectorString("NRcarrier", index), CarrierSpacingType.User),
                    0.0, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(), new FrequencyFormatter(), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_Allocated, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Allocated", AttributeTag.ComponentCarrier_Allocated.ToString(), CarrierFolder, new DefaultStateChecker(), true, true),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_RadioAccessType, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Radio Access Type", AttributeTag.ComponentCarrier_RadioAccessType.ToString(), CarrierFolder, new DefaultStateChecker(), new Dictionary<long, string>{{ 0, "NR"} , { 1, "EUTRA"} }, 0),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.DownlinkTestModelCellIDMode, new Dictionary<string, int> { { "NRSignal", 0 } }, true, false, "Cell ID Mode", AttributeTag.DownlinkTestModelCellIDMode.ToString(), CarrierFolder, testModelDownlinkVisibiltyChecker, new Dictionary<long, string>()
                {
                    {0, "Auto"},
                    {1, "Manual"}
                }, 0),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_CellID, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Cell ID", AttributeTag.ComponentCarrier_CellID.ToString(), CarrierFolder, new CellIDStateChecker(), 0, new DefaultMetricUnitsChecker(), new DefaultIntegerRangeChecker(0, 1007)),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_ReferenceGridSubcarrierSpacing, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Reference Grid Subcarrier Spacing", AttributeTag.ComponentCarrier_ReferenceGridSubcarrierSpacing.ToString(), CarrierFolder, new CompositeStateChecker(new []{notDownlinkTestModelChecker, referenceGridAlignmentModeManualChecker}), new Dictionary<double, string>()
                {
                    {15000, "15 kHz" },
                    {30000, "30 kHz" },
                    {60000, "60 kHz" },
                    {120000, "120 kHz" },
                    {240000, "240 kHz" },
                    {480000, "480 kHz" },
                    {960000, "960 kHz" }
                }, 30000.0),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_ReferenceGridStart, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Reference Grid Start", AttributeTag.ComponentCarrier_ReferenceGridStart.ToString(), CarrierFolder, new CompositeStateChecker(new []{notDownlinkTestModelChecker, referenceGridAlignmentModeManualChecker}), 0, new DefaultMetricUnitsChecker(), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue)),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_ReferenceGridSize, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Reference Grid Size", AttributeTag.ComponentCarrier_ReferenceGridSize.ToString(), CarrierFolder, new CompositeStateChecker(new []{notDownlinkTestModelChecker, referenceGridAlignmentModeManualChecker, gridSizeModeManualChecker}), 0, new DefaultMetricUnitsChecker(), new DefaultIntegerRangeChecker()),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_SSBEnabled, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "SSB Enabled", AttributeTag.ComponentCarrier_SSB_SSBEnabled.ToString(), CarrierFolder, userDefinedDownlinkVisibilityChecker, false, true),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_SSBGridStart, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "SSB Grid Start", AttributeTag.ComponentCarrier_SSB_SSBGridStart.ToString(), CarrierFolder, new CompositeStateChecker(new []{ssbEnabledVisibiltyChecker, referenceGridAlignmentModeManualChecker}), 0, new DefaultMetricUnitsChecker(), new DefaultIntegerRangeChecker(0, int.MaxValue)),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_SSBGridSize, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "SSB Grid Size", AttributeTag.ComponentCarrier_SSB_SSBGridSize.ToString(), CarrierFolder, new CompositeStateChecker(new []{ssbEnabledVisibiltyChecker, gridSizeModeManualChecker}), 0, new DefaultMetricUnitsChecker(), new DefaultIntegerRangeChecker()),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_SSBCRBOffset, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "SSB CRB Offset", AttributeTag.ComponentCarrier_SSB_SSBCRBOffset.ToString(), CarrierFolder, ssbEnabledVisibiltyChecker, 0, new DefaultMetricUnitsChecker(), new DefaultIntegerRangeChecker()),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_SubcarrierSpacingCommon, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "SSB Subcarrier Spacing Common", AttributeTag.ComponentCarrier_SSB_SubcarrierSpacingCommon.ToString(), CarrierFolder, ssbEnabledVisibiltyChecker, new Dictionary<double, string>
                {
                    {60000, "60 kHz"},
                    {120000, "120 kHz"}
                },60000),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_SSBSubcarrierOffset, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "SSB Subcarrier Offset", AttributeTag.ComponentCarrier_SSB_SSBSubcarrierOffset.ToString(), CarrierFolder, ssbEnabledVisibiltyChecker, 0, new DefaultMetricUnitsChecker(), new DefaultIntegerRangeChecker()),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_SSBPeriodicity, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "SSB Periodicity", AttributeTag.ComponentCarrier_SSB_SSBPeriodicity.ToString(), CarrierFolder, ssbEnabledVisibiltyChecker, new Dictionary<double, string>{{0.005, "5 ms"},{0.01, "10 ms"},{0.02, "20 ms"},{0.04, "40 ms" },{ 0.08, "80 ms" },{ 0.16, "160 ms" }}, 0.005),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_SSBPattern, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "SSB Pattern", AttributeTag.ComponentCarrier_SSB_SSBPattern.ToString(), CarrierFolder, ssbEnabledVisibiltyChecker, new Dictionary<long, string>
                {
                    {0,  "Case A up to 3GHz"},
                    {1, "Case A 3GHz to 6GHz"},
                    {2, "Case B up to 3GHz"},
                    {3, "Case B 3GHz to 6GHz"},
                    {4, "Case C up to 3GHz"},
                    {5, "Case C 3GHz to 6GHz"},
                    {6, "Case D"},
                    {7, "Case E"},
                    {8, "Case F"},
                    {9, "Case G"},
                }, 3),
                 AttributeFactory.CreateStringAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_SSBActiveBlocks, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "SSB Active Blocks", AttributeTag.ComponentCarrier_SSB_SSBActiveBlocks.ToString(), CarrierFolder, ssbEnabledVisibiltyChecker, "0-Last"),
                 AttributeFactory.CreateEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_SSBHRFIndex, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "SSB HRF Index", AttributeTag.ComponentCarrier_SSB_SSBHRFIndex.ToString(), CarrierFolder, ssbEnabledVisibiltyChecker, new Dictionary<long, string>{{ 0, "0"}, {1, "1"}}, 0),
                 AttributeFactory.CreateDoubleAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_PSSPower, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "PSS Power", AttributeTag.ComponentCarrier_SSB_PSSPower.ToString(), CarrierFolder, ssbEnabledVisibiltyChecker, 0.0, new DefaultMetricUnitsChecker(Units.Db), new DefaultDoubleRangeChecker(), new LogUnitsFormatter(), true),
                 AttributeFactory.CreateDoubleAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_SSSPower, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "SSS Power", AttributeTag.ComponentCarrier_SSB_SSSPower.ToString(), CarrierFolder, ssbEnabledVisibiltyChecker, 0.0, new DefaultMetricUnitsChecker(Units.Db), new DefaultDoubleRangeChecker(), new LogUnitsFormatter(), true),
                 AttributeFactory.CreateDoubleAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_PBCHPower, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "PBCH Power", AttributeTag.ComponentCarrier_SSB_PBCHPower.ToString(), CarrierFolder, ssbEnabledVisibiltyChecker, 0.0, new DefaultMetricUnitsChecker(Units.Db), new DefaultDoubleRangeChecker(), new LogUnitsFormatter(), true),
                 AttributeFactory.CreateDoubleAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SSB_PBCHDMRSPower, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "PBCH DMRS Power", AttributeTag.ComponentCarrier_SSB_PBCHDMRSPower.ToString(), CarrierFolder, ssbEnabledVisibiltyChecker, 0.0, new DefaultMetricUnitsChecker(Units.Db), new DefaultDoubleRangeChecker(), new LogUnitsFormatter(), true),
                 AttributeFactory.CreateDoubleAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.Rated_TRP, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Rated TRP", AttributeTag.Rated_TRP.ToString(), CarrierFolder, linkDirectionChecker, 0.0, new DefaultMetricUnitsChecker(Units.DBm), new DefaultDoubleRangeChecker(), new LogUnitsFormatter(),true),
                 AttributeFactory.CreateDoubleAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.Rated_EIRP, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Rated EIRP", AttributeTag.Rated_EIRP.ToString(), CarrierFolder, linkDirectionChecker, 0.0, new DefaultMetricUnitsChecker(Units.DBm), new DefaultDoubleRangeChecker(), new LogUnitsFormatter(), true),
                 AttributeFactory.CreateStringAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_SubBandAllocation, parentIndexAttribute.AppendSelectorString("NRcarrier", index), true, false, "Sub-band Allocation", AttributeTag.ComponentCarrier_SubBandAllocation.ToString(), CarrierFolder, new DefaultStateChecker(), "0-Last"),
            };
        }
    }
}
