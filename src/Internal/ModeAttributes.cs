/*
 * Builds the full list of NR-mode driver attributes, and the tag lists that callers use to pick
 * out subsets of them. CreateModeAttributes first creates the state checkers that several
 * attributes share and the chain of auto-level attributes. It then fills one list literal with
 * attributes from the factory, appends the auto-level attributes and a force-trigger attribute,
 * and returns the list. The three static tag arrays become attribute lists by looking up each
 * tag's string form in a tag-keyed dictionary that the caller passes in. Those helpers can only
 * find attributes that already sit in that dictionary. The class holds only constants and readonly
 * tag arrays, and each creation call returns new objects.
 */
using System;
using NationalInstruments.FeatureToggles;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Linq;

using DoubleAttribute = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DoubleAttribute;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    /// <summary>
    /// Static holder with no instances. Every caller shares the same constants and tag arrays, and
    /// each call to CreateModeAttributes builds its own attribute and checker objects from scratch.
    /// </summary>
    internal static class ModeAttributes
    {
        //Pid
        public const int CenterFrequencyId = 9437185;

        /// <summary>
        /// Public attribute id that callers can refer to by name instead of repeating the number.
        /// It is a compile-time constant, so code that uses it gets the value built in.
        /// </summary>
        public const int FrequencyDefinitionId = 9437201;
        /// <summary>
        /// Another public attribute id kept as a constant. Inside this class the subblock count is
        /// referred to by its tag string, AttributeTag.NumberofSubblocks, in the
        /// repeated-collection checkers.
        /// </summary>
        public const int NumberOfSubblocksId = 9437200;
        /// <summary>
        /// Name passed as modeFolder to every factory call in the list literal that takes one,
        /// including the reference-level-in-dBm and trigger-type factory calls. The auto-level
        /// attributes, the legacy-frequency attribute and the force-trigger attribute are built
        /// without it.
        /// </summary>
        private const string ModeFolder = "NR Personality";
        /// <summary>
        /// Ten tags whose attributes GetAttributesThatOverrideDriverDefault returns, in this order.
        /// Each tag is turned into a string with ToString and looked up, so every one must be a key
        /// in the dictionary the caller passes, or the lookup throws. SelectedPort also appears in
        /// the data capture array, so it belongs to both subsets.
        /// </summary>
        private static readonly AttributeTag[] _attributeTagsThatOverrideDriverDefault = new AttributeTag[]
        {
            AttributeTag.ModAcc_MeasurementEnabled,
            AttributeTag.ACP_MeasurementEnabled,
            AttributeTag.ModAcc_AllTracesEnabled,
            AttributeTag.OBW_AllTracesEnabled,
            AttributeTag.SEM_AllTracesEnabled,
            AttributeTag.ACP_AllTracesEnabled,
            AttributeTag.CHP_AllTracesEnabled,
            AttributeTag.PVT_AllTracesEnabled,
            AttributeTag.TXP_All_Traces_Enabled,
            AttributeTag.SelectedPort
        };
        /// <summary>
        /// Nine tags that GetDataCaptureConfigurationAttributesTag returns as strings, in this
        /// order. No dictionary lookup is done for them, so an absent attribute raises no error
        /// there. CenterFrequency, ReferenceLevel, ExternalAttenuation, the four trigger tags and
        /// the first-carrier bandwidth are all built in CreateModeAttributes.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[] {
        AttributeTag.SelectedPort,
        AttributeTag.CenterFrequency,
        AttributeTag.ReferenceLevel,
        AttributeTag.ExternalAttenuation,
        AttributeTag.Trigger_Type,
        AttributeTag.Trigger_DigitalEdge_Source,
        AttributeTag.Trigger_IQPowerEdge_Level,
        AttributeTag.Trigger_Delay,
        AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier
    };
        /// <summary>
        /// Two tags whose attributes GetAttributesThatNeedTobeQueriedInErroredState returns, in
        /// this order. ReferenceLevel is built in CreateModeAttributes. DeembeddingFilePath has to
        /// be present in the dictionary the caller supplies.
        /// </summary>
        private static readonly AttributeTag[] _attributeTagsThatNeedToBeQueriedInErroredState = new[]
        {
            AttributeTag.DeembeddingFilePath, AttributeTag.ReferenceLevel
        };

        /// <summary>
        /// Returns a new List of NR attributes on each call. The order inside matters: the state
        /// checkers and the auto-level chain are created first, because the list literal and the
        /// later Add calls refer to them. The bandwidth table is then chosen by the feature toggle,
        /// the literal is built, and four attributes are appended. A checker instance is shared by
        /// the attributes of one call, never across calls, so changing how a shared checker is
        /// built changes every attribute that lists it.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateModeAttributes(AttributeCreationInfo attributeCreationInfo)
        {
            // This checker is given RFmxLinkDirection.Uplink and is attached to the uplink PUSCH
            // settings further down.
            LinkDirectionStateChecker uplinkStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink);
            // Downlink counterpart of the uplink checker, built from the same link-direction tag.
            // It is the only state checker of gNodeB Category, gNodeB Type and Downlink Channel
            // Configuration Mode. The downlink auto RB detection checker two lines down also wraps
            // it. The Link Direction attribute offers 0 for Downlink and 1 for Uplink and defaults
            // to 1.
            LinkDirectionStateChecker downlinkStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink);
            // Combines the auto RB detection tag with the uplink checker. This wrapper, not the
            // bare uplink checker, guards the PUSCH RB Offset, Number of RBs and PUSCH Modulation
            // Type attributes. Transform precoding, slot allocation and symbol allocation use
            // uplinkStateChecker directly. The Auto RB Detection Enabled attribute whose tag it
            // reads defaults to true.
            IStateChecker uplinkAutoRBDetectionStateChecker = new AutoRBDetectionEnabledStateChecker(AttributeTag.SignalDetection_AutoResourceBlockDetectionEnabled.ToString(), uplinkStateChecker);
            // Same combination with the downlink checker. It guards the PDSCH RB Offset, Number of
            // RBs and Modulation Type attributes, and each of these also lists
            // userDefinedDataReferenceStateChecker and carrierVisibilityLogic in its
            // VisibilityStateChecker. PDSCH slot and symbol allocation leave this checker out and
            // keep only the user-defined checker and the carrier checker.
            IStateChecker downlinkAutoRBDetectionStateChecker = new AutoRBDetectionEnabledStateChecker(AttributeTag.SignalDetection_AutoResourceBlockDetectionEnabled.ToString(), downlinkStateChecker);
            // Holds one (direction, mode) pair, Downlink with UserDefined. All five PDSCH
            // attributes share it: slot allocation, symbol allocation, RB offset, number of RBs
            // and modulation type. The Downlink Channel Configuration Mode attribute offers 1
            // "User Defined" and 2 "Test Model" and defaults to 2.
            IStateChecker userDefinedDataReferenceStateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(
                new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>() { Tuple.Create(RFmxLinkDirection.Downlink,  DownlinkChannelConfigurationMode.UserDefined) });
            // Holds the single pair Downlink with TestModel. It guards the three first-carrier
            // test model attributes, Downlink Test Model, Modulation Type and Duplex Scheme. Each
            // of these also carries a two-level count check on the number of subblocks and
            // component carriers.
            IStateChecker testModelDataReferenceStateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(
                new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>() { Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.TestModel) });
            // Lists three of the four pairs that can be formed from Uplink or Downlink with
            // UserDefined or TestModel, leaving out only Downlink with TestModel. It is the only
            // state checker of Reference Grid Alignment Mode, whose values are 0 "Manual" and 1
            // "Auto" and whose default is 1.
            IStateChecker notDownlinkTestModelStateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(
                new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>()
                { Tuple.Create(RFmxLinkDirection.Uplink,  DownlinkChannelConfigurationMode.TestModel)
                , Tuple.Create(RFmxLinkDirection.Uplink, DownlinkChannelConfigurationMode.UserDefined)
                , Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined) });
            // Built from the trigger type tag with DigitalEdge. The digital edge Source and Edge
            // attributes share it. The trigger type attribute itself receives 9437189, the id of
            // that digital edge Source attribute, as one of its arguments.
            TriggerTypeStateChecker digitalEdgeTriggerStateChecker = new TriggerTypeStateChecker(AttributeTag.Trigger_Type.ToString(), RFmxTriggerType.DigitalEdge);
            // IQPowerEdge counterpart. The IQ power edge Source, Level, Level Type, Slope and Auto
            // Min Quiet Time attributes share it. It is also passed as triggerType into the
            // MinQuietTimeStateChecker of Min Quiet Time, which reads the Auto Min Quiet Time tag
            // as well. Trigger Delay uses its own TriggerEnabledStateChecker instead.
            TriggerTypeStateChecker iqPowerEdgeTriggerStateChecker = new TriggerTypeStateChecker(AttributeTag.Trigger_Type.ToString(), RFmxTriggerType.IQPowerEdge);
            // Created before the auto-level attribute because CreateAutoLevelAttribute takes it as
            // input. The same object is appended to the returned list near the end, so the list
            // entry and the auto-level attribute refer to one instance.
            var measurementIntervalAttribute = CreateMeasurementIntervalAttribute();
            // Takes the interval attribute from the line above and is itself captured by the
            // action attribute on the next line. The three calls must run in this order, because
            // each one needs the result of the previous one.
            var autoLevelAttribute = CreateAutoLevelAttribute(measurementIntervalAttribute);
            // Its action sets CurrentValue to true on the autoLevelAttribute object created just
            // above. That is the same object appended to the list below, so pressing the action
            // changes that list entry.
            var autoLevelActionAttribute = CreateAutoLevelActionAttribute(autoLevelAttribute);
            // Built from the ComponentCarrier_Allocated tag with the signal, subblock and carrier
            // indices all at 0, so it refers to the first carrier of the first subblock. The six
            // PUSCH attributes and the five PDSCH attributes share it. The first-carrier bandwidth
            // and the test model attributes do not include it.
            IStateChecker carrierVisibilityLogic = new EnabledAttributeBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_Allocated.ToString(),
                new Dictionary<string, int>()
                {
                    {"NRSignal", 0 },
                    {"NRsubblock", 0 },
                    {"NRcarrier", 0 }
                });
   
            // Maps bandwidths in hertz, as double keys, to display strings: 20 entries from 5e6 to
            // 2000e6. The table is the attributeValues of the first-carrier bandwidth attribute,
            // which passes useAsEnumStrings false. That attribute's default, 100e6 ("100 MHz"), is
            // a key in this table and in the toggled one.
            Dictionary<double, string> bandwidthStringValues = new Dictionary<double, string>
            {
                { 5e6, "5 MHz" },
                { 10e6, "10 MHz" },
                { 15e6, "15 MHz" },
                { 20e6, "20 MHz" },
                { 25e6, "25 MHz" },
                { 30e6, "30 MHz" },
                { 35e6, "35 MHz" },
                { 40e6, "40 MHz" },
                { 45e6, "45 MHz" },
                { 50e6, "50 MHz" },
                { 60e6, "60 MHz" },
                { 70e6, "70 MHz" },
                { 80e6, "80 MHz" },
                { 90e6, "90 MHz" },
                { 100e6, "100 MHz" },
                { 200e6, "200 MHz" },
                { 400e6, "400 MHz" },
                { 800e6, "800 MHz" },
                { 1600e6, "1600 MHz" },
                { 2000e6, "2000 MHz" }
            };

            // 3MHz bandwidth is supported from 2.40 on all devices for downlink sub-6
            if (IFRFSigAnFeatureToggles.AreRFmx240FeaturesEnabled)
            {
                 // When the toggle is on, the whole table is replaced by one with 21 entries: 3e6
                 // "3 MHz" first, then the same 20 as above. The toggle is read on each
                 // CreateModeAttributes call, so a change affects only attributes created after
                 // it. A bandwidth added to only one of the two tables is offered only in that
                 // toggle state.
                 bandwidthStringValues = new Dictionary<double, string>
                 {
                     { 3e6, "3 MHz" },
                     { 5e6, "5 MHz" },
                     { 10e6, "10 MHz" },
                     { 15e6, "15 MHz" },
                     { 20e6, "20 MHz" },
                     { 25e6, "25 MHz" },
                     { 30e6, "30 MHz" },
                     { 35e6, "35 MHz" },
                     { 40e6, "40 MHz" },
                     { 45e6, "45 MHz" },
                     { 50e6, "50 MHz" },
                     { 60e6, "60 MHz" },
                     { 70e6, "70 MHz" },
                     { 80e6, "80 MHz" },
                     { 90e6, "90 MHz" },
                     { 100e6, "100 MHz" },
                     { 200e6, "200 MHz" },
                     { 400e6, "400 MHz" },
                     { 800e6, "800 MHz" },
                     { 1600e6, "1600 MHz" },
                     { 2000e6, "2000 MHz" }
                 };
            }
            // Most entries come from generic AttributeFactory calls with Public access,
            // SelfConfiguring updates, hasIO true and isUserInterfaceVisible false. Each selector
            // dictionary has one key per hierarchy level, all at index 0. The
            // SingleRepeatedCollectionStateChecker gets one count tag per level below the signal.
            // For example, PUSCH RB Offset has seven selector keys, NRSignal through
            // NRpuschcluster, and six count tags, subblocks through RB clusters. Ids also link
            // entries: 9437186 is both the reference level id and the referenceLevelAttribute of
            // the dBm-unit attribute, and the trigger type receives 9437189 and 9437191, the ids
            // of the two trigger sources.
            var nrModeAttributes = new List<IDriverAttribute>
            {
                new LegacyFrequencyAuthoredAttribute(AttributeTag.LegacyFrequencyAuthored.ToString()),
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    CenterFrequencyId,
                    new Dictionary<string, int>() { { "NRSignal", 0 } },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Center Frequency",
                    tag: AttributeTag.CenterFrequency.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: 3500000000,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                    rangeChecker: new DefaultDoubleRangeChecker(),
                    formatter: new FrequencyFormatter(),
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateEnumAttribute<double>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437206,
                    new Dictionary<string, int>()
                    {

                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },
                        {"NRcarrier", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Bandwidth",
                    tag: AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new SingleRepeatedCollectionStateChecker(
                        new List<string>
                        {
                            AttributeTag.NumberofSubblocks.ToString(),
                            AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString()
                        }),
                    attributeValues: bandwidthStringValues,
                    defaultValue: 100e6,
                    controlDriverDefaultToModeDefault: true,
                    useAsEnumStrings: false),

                AttributeFactory.CreateEnumAttribute<double>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437211,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },
                        {"NRcarrier", 0 },
                        {"NRbwp", 0}
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Subcarrier Spacing",
                    tag: AttributeTag.ComponentCarrier_BandwidthPart_FirstSubcarrierSpacing.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new SingleRepeatedCollectionStateChecker(
                        new List<string>
                        {
                            AttributeTag.NumberofSubblocks.ToString(),
                            AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                            AttributeTag.ComponentCarrier_BandwidthPart_NumberofBandwidthParts.ToString()
                        }),
                        attributeValues: new Dictionary<double, string>()
                        {
                            {15000,"15 kHz" },
                            {30000, "30 kHz" },
                            {60000, "60 kHz" },
                            {120000, "120 kHz" },
                            {480000, "480 kHz" },
                            {960000, "960 kHz" }
                        },
                    controlDriverDefaultToModeDefault: true,
                    useAsEnumStrings: false,
                    defaultValue : 30000),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437237,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },

                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Frequency Range",
                    tag: AttributeTag.FrequencyRangeOfFirstSubblock.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new SingleRepeatedCollectionStateChecker(AttributeTag.NumberofSubblocks.ToString()),
                    attributeValues: new Dictionary<long, string>()
                    {
                        {0, "Range 1" },
                        {1, "Range 2-1" },
                        {2, "Range 2-2" }
                    },
                    controlDriverDefaultToModeDefault: true,
                    useAsEnumStrings: false,
                    defaultValue: 0),

                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437214,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },
                        {"NRcarrier", 0 },
                        {"NRbwp", 0},
                        {"NRuser", 0},
                        {"NRpusch", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "PUSCH Transform Precoding Enabled",
                    tag: AttributeTag.ComponentCarrier_Uplink_BandwidthPart_FirstPUSCH_TransformPrecodingEnabled.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new VisibilityStateChecker(new IStateChecker[] { uplinkStateChecker, carrierVisibilityLogic,
                        new SingleRepeatedCollectionStateChecker(
                            new List<string>
                            {
                                AttributeTag.NumberofSubblocks.ToString(),
                                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_NumberofBandwidthParts.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_NumberofUsers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_NumberofPUSCHConfigurations.ToString()
                            }) }),
                    defaultValue: false,
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateStringAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437260,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },
                        {"NRcarrier", 0 },
                        {"NRbwp", 0},
                        {"NRuser", 0},
                        {"NRpusch", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Slot Allocation",
                    tag: AttributeTag.ComponentCarrier_Uplink_BandwidthPart_PUSCH_SlotConfiguration_FirstSlotAllocation.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new VisibilityStateChecker(new IStateChecker[] { uplinkStateChecker, carrierVisibilityLogic,
                        new SingleRepeatedCollectionStateChecker(
                            new List<string>
                            {
                                AttributeTag.NumberofSubblocks.ToString(),
                                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_NumberofBandwidthParts.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_NumberofUsers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_NumberofPUSCHConfigurations.ToString()
                            }) }),
                    defaultValue: "0-Last",
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateStringAttribute(
                AttributeAccess.Public,
                UpdateBehavior.SelfConfiguring,
                attributeId: 9437261,
                new Dictionary<string, int>()
                {
                    {"NRSignal", 0 },
                    {"NRsubblock", 0 },
                    {"NRcarrier", 0 },
                    {"NRbwp", 0},
                    {"NRuser", 0},
                    {"NRpusch", 0 }
                },
                hasIO: true,
                isUserInterfaceVisible: false,
                folder: "Symbol Allocation",
                tag: AttributeTag.ComponentCarrier_Uplink_BandwidthPart_PUSCH_SlotConfiguration_FirstSymbolAllocation.ToString(),
                modeFolder: ModeFolder,
                stateChecker: new VisibilityStateChecker(new IStateChecker[] { uplinkStateChecker, carrierVisibilityLogic,
                    new SingleRepeatedCollectionStateChecker(
                        new List<string>
                        {
                                AttributeTag.NumberofSubblocks.ToString(),
                                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_NumberofBandwidthParts.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_NumberofUsers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_NumberofPUSCHConfigurations.ToString()
                        }) }),
                defaultValue: "0-Last",
                controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437224,
                    new Dictionary<string, int>
                    {
                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },
                        {"NRcarrier", 0 },
                        {"NRbwp", 0},
                        {"NRuser", 0},
                        {"NRpusch", 0 },
                        {"NRpuschcluster", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "RB Offset",
                    tag: AttributeTag.ComponentCarrier_Uplink_BandwidthPart_PUSCH_FirstResourceBlockOffset.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new VisibilityStateChecker(new IStateChecker[] { uplinkAutoRBDetectionStateChecker, carrierVisibilityLogic,
                        new SingleRepeatedCollectionStateChecker(
                            new List<string>
                            {
                                AttributeTag.NumberofSubblocks.ToString(),
                                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_NumberofBandwidthParts.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_NumberofUsers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_NumberofPUSCHConfigurations.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_NumberofResourceBlockClusters.ToString()
                            }
                            ) }),
                    defaultValue: 0,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                    rangeChecker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    controlDriverDefaultToModeDefault: true),

                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437225,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },
                        {"NRcarrier", 0 },
                        {"NRbwp", 0},
                        {"NRuser", 0},
                        {"NRpusch", 0 },
                        {"NRpuschcluster", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Number of RBs",
                    tag: AttributeTag.ComponentCarrier_Uplink_BandwidthPart_PUSCH_FirstNumberofResourceBlocks.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new VisibilityStateChecker(new IStateChecker[] { uplinkAutoRBDetectionStateChecker, carrierVisibilityLogic,
                        new SingleRepeatedCollectionStateChecker(
                            new List<string>
                            {
                                AttributeTag.NumberofSubblocks.ToString(),
                                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_NumberofBandwidthParts.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_NumberofUsers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_NumberofPUSCHConfigurations.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_NumberofResourceBlockClusters.ToString()
                            }
                            ) }),
                    defaultValue: -1,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                    rangeChecker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437222,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },
                        {"NRcarrier", 0 },
                        {"NRbwp", 0},
                        {"NRuser", 0},
                        {"NRpusch", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "PUSCH Modulation Type",
                    tag: AttributeTag.ComponentCarrier_Uplink_BandwidthPart_PUSCH_FirstModulationType.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new VisibilityStateChecker(new IStateChecker[] { uplinkAutoRBDetectionStateChecker, carrierVisibilityLogic,
                        new SingleRepeatedCollectionStateChecker(
                            new List<string>
                            {
                                AttributeTag.NumberofSubblocks.ToString(),
                                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_NumberofBandwidthParts.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_NumberofUsers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_NumberofPUSCHConfigurations.ToString()
                            }
                            ) }),
                    attributeValues: new Dictionary<long, string>()
                    {
                        {0,"PI/2 BPSK" },
                        {1,"QPSK" },
                        {2, "16 QAM" },
                        {3, "64 QAM" },
                        {4, "256 QAM" },
                        {5, "1024 QAM" },
                        {100,"8 PSK" }
                    },
                        defaultValue: 1,
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateStringAttribute(
                        AttributeAccess.Public,
                        UpdateBehavior.SelfConfiguring,
                        attributeId: 9437312,
                        new Dictionary<string, int>()
                        {
                            {"NRSignal", 0 },
                            {"NRsubblock", 0 },
                            {"NRcarrier", 0 },
                            {"NRbwp", 0},
                            {"NRuser", 0},
                            {"NRpdsch", 0 }
                        },
                        hasIO: true,
                        isUserInterfaceVisible: false,
                        folder: "Slot Allocation",
                        tag: AttributeTag.ComponentCarrier_Downlink_BandwidthPart_PDSCH_SlotConfiguration_FirstSlotAllocation.ToString(),
                        modeFolder: ModeFolder,
                        stateChecker: new VisibilityStateChecker(new IStateChecker[] { userDefinedDataReferenceStateChecker, carrierVisibilityLogic,
                            new SingleRepeatedCollectionStateChecker(
                                new List<string>
                                {
                                AttributeTag.NumberofSubblocks.ToString(),
                                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_NumberofBandwidthParts.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_NumberofUsers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_NumberofPDSCHConfigurations.ToString()
                                }) }),
                        defaultValue: "0-Last",
                        controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateStringAttribute(
                        AttributeAccess.Public,
                        UpdateBehavior.SelfConfiguring,
                        attributeId: 9437313,
                        new Dictionary<string, int>()
                        {

                            {"NRSignal", 0 },
                            {"NRsubblock", 0 },
                            {"NRcarrier", 0 },
                            {"NRbwp", 0},
                            {"NRuser", 0},
                            {"NRpdsch", 0 }
                        },
                        hasIO: true,
                        isUserInterfaceVisible: false,
                        folder: "Symbol Allocation",
                        tag: AttributeTag.ComponentCarrier_Downlink_BandwidthPart_PDSCH_SlotConfiguration_FirstSymbolAllocation.ToString(),
                        modeFolder: ModeFolder,
                        stateChecker: new VisibilityStateChecker(new IStateChecker[] { userDefinedDataReferenceStateChecker, carrierVisibilityLogic,
                            new SingleRepeatedCollectionStateChecker(
                                new List<string>
                                {
                                AttributeTag.NumberofSubblocks.ToString(),
                                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_NumberofBandwidthParts.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_NumberofUsers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_NumberofPDSCHConfigurations.ToString()
                                }) }),
                        defaultValue: "0-Last",
                        controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437288,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },
                        {"NRcarrier", 0 },
                        {"NRbwp", 0},
                        {"NRuser", 0},
                        {"NRpdsch", 0 },
                        {"NRpdschcluster", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "RB Offset",
                    tag: AttributeTag.ComponentCarrier_Downlink_BandwidthPart_PDSCH_FirstResourceBlockOffset.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new VisibilityStateChecker(new IStateChecker[] { downlinkAutoRBDetectionStateChecker, userDefinedDataReferenceStateChecker, carrierVisibilityLogic,
                        new SingleRepeatedCollectionStateChecker(
                            new List<string>
                            {
                                AttributeTag.NumberofSubblocks.ToString(),
                                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_NumberofBandwidthParts.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_NumberofUsers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_NumberofPDSCHConfigurations.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_NumberofResourceBlockClusters.ToString()
                            }
                            ) }),
                    defaultValue: 0,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                    rangeChecker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437289,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },
                        {"NRcarrier", 0 },
                        {"NRbwp", 0},
                        {"NRuser", 0},
                        {"NRpdsch", 0 },
                        {"NRpdschcluster", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Number of RBs",
                    tag: AttributeTag.ComponentCarrier_Downlink_BandwidthPart_PDSCH_FirstNumberofResourceBlocks.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new VisibilityStateChecker(new IStateChecker[] { downlinkAutoRBDetectionStateChecker, userDefinedDataReferenceStateChecker, carrierVisibilityLogic,
                        new SingleRepeatedCollectionStateChecker(
                            new List<string>
                            {
                                AttributeTag.NumberofSubblocks.ToString(),
                                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_NumberofBandwidthParts.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_NumberofUsers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_NumberofPDSCHConfigurations.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_NumberofResourceBlockClusters.ToString()
                            }
                            ) }),
                    defaultValue: -1,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                    rangeChecker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437290,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },
                        {"NRcarrier", 0 },
                        {"NRbwp", 0},
                        {"NRuser", 0},
                        {"NRpdsch", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "PDSCH Modulation Type",
                    tag: AttributeTag.ComponentCarrier_Downlink_BandwidthPart_PDSCH_FirstModulationType.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new VisibilityStateChecker(new IStateChecker[] { downlinkAutoRBDetectionStateChecker, userDefinedDataReferenceStateChecker, carrierVisibilityLogic,
                        new SingleRepeatedCollectionStateChecker(
                            new List<string>
                            {
                                AttributeTag.NumberofSubblocks.ToString(),
                                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_NumberofBandwidthParts.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_NumberofUsers.ToString(),
                                AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_NumberofPDSCHConfigurations.ToString()
                            }
                            ) }),
                    attributeValues: new Dictionary<long, string>()
                    {
                        {1,"QPSK" },
                        {2, "16 QAM" },
                        {3, "64 QAM" },
                        {4, "256 QAM" },
                        {5, "1024 QAM" },
                        {100,"8 PSK" }
                    },
                        defaultValue: 1,
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9438269,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Phase Compensation",
                    tag: AttributeTag.Advanced_PhaseCompensation.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new DefaultStateChecker(),
                    attributeValues: new Dictionary<long, string>()
                    {
                        {0,"Disabled" },
                        {1,"Auto" },
                        {2,"User Defined" }
                    },
                   defaultValue: 0),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9438267,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Transmitter Architecture",
                    tag: AttributeTag.Advanced_TransmitterArchitecture.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new DefaultStateChecker(),
                    attributeValues: new Dictionary<long, string>()
                    {
                        {0,"LO per Component Carrier" },
                        {1,"LO per Subblock" },

                    },
                       defaultValue: 1),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437239,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Reference Grid Alignment Mode",
                    tag: AttributeTag.Advanced_ReferenceGridAlignmentMode.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: notDownlinkTestModelStateChecker,
                    attributeValues: new Dictionary<long, string>()
                    {
                        {0,"Manual" },
                        {1,"Auto" },

                    },
                      defaultValue: 1),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437468,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Grid Size Mode",
                    tag: AttributeTag.Advanced_GridSizeMode.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new DefaultStateChecker(),
                    attributeValues: new Dictionary<long, string>()
                    {
                        {0,"Manual" },
                        {1,"Auto" },
                    },
                       defaultValue: 1),
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437186,
                    new Dictionary<string, int>() { { "NRSignal", 0 } },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Reference Level",
                    tag: AttributeTag.ReferenceLevel.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: 0.0,
                    unitsChecker: new ReferenceLevelUnitsChecker(),
                    rangeChecker: new DefaultDoubleRangeChecker(),
                    formatter: new PowerLevelFormatter(),
                controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateReferenceLevelInDbmUnitAttribute(
                    new Dictionary<string, int>() { { "NRSignal", 0 } },
                    AttributeTag.ReferenceLevelInDbmUnit.ToString(),
                    ModeFolder,
                    referenceLevelAttribute: 9437186),
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437187,
                    new Dictionary<string, int>() { { "NRSignal", 0 } },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "External Attenuation",
                    tag: AttributeTag.ExternalAttenuation.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: 0.0,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Decibel),
                    rangeChecker: new DefaultDoubleRangeChecker(),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.SignificantDigits,
                    controlDriverDefaultToModeDefault: true),

                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9441276,
                    new Dictionary<string, int>() { { "NRSignal", 0 } },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Reference Level Headroom",
                    tag: AttributeTag.ReferenceLevelHeadroom.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new ReferenceLevelHeadroomStateChecker(),
                    defaultValue: 0.0,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Decibel),
                    rangeChecker: new DefaultDoubleRangeChecker(),
                    formatter: new LogUnitsFormatter(),
                controlDriverDefaultToModeDefault: true),

               AttributeFactory.CreateTriggerTypeAttribute(
                   9437188,
                   new Dictionary<string, int>() { { "NRSignal", 0 } },
                   AttributeTag.Trigger_Type.ToString(),
                   ModeFolder,
                   0,
                   9437189,
                   9437191),

                AttributeFactory.CreateEnumAttribute<string>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437189,
                    new Dictionary<string, int>() {
                        { "NRSignal", 0 },
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Source",
                    tag: AttributeTag.Trigger_DigitalEdge_Source.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: digitalEdgeTriggerStateChecker,
                    attributeValues: Constants.DigitalEdgeSourceValuesDictionary,
                    defaultValue: "PXI_Trig0",
                    controlDriverDefaultToModeDefault: true,
                    useAsEnumStrings: true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437190,
                    new Dictionary<string, int>() {
                { "NRSignal", 0 },
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Edge",
                    tag: AttributeTag.Trigger_DigitalEdge_Edge.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: digitalEdgeTriggerStateChecker,
                    attributeValues: new Dictionary<long, string>()
                    {
                        { 0, "Rising Edge" },
                        { 1, "Falling Edge" }
                    },
                    defaultValue: 0,
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateStringAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437191,
                    new Dictionary<string, int>() {
                        { "NRSignal", 0 },
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Source",
                    tag: AttributeTag.Trigger_IQPowerEdge_Source.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: iqPowerEdgeTriggerStateChecker,
                    defaultValue: "0",
                    controlDriverDefaultToModeDefault: true),
          AttributeFactory.CreateDoubleAttribute(
            AttributeAccess.Public,
            UpdateBehavior.SelfConfiguring,
            attributeId: 9437192,
            new Dictionary<string, int>() {
                { "NRSignal", 0 },
            },
            hasIO: true,
            isUserInterfaceVisible: false,
            folder: "Level",
            tag: AttributeTag.Trigger_IQPowerEdge_Level.ToString(),
            modeFolder: ModeFolder,
            stateChecker: iqPowerEdgeTriggerStateChecker,
            defaultValue: -20.0,
            unitsChecker: new LevelTypeUnitsChecker(AttributeTag.Trigger_IQPowerEdge_LevelType.ToString()),
            rangeChecker: new DefaultDoubleRangeChecker(),
            formatter: new LogUnitsFormatter(),
            controlDriverDefaultToModeDefault: true),
        AttributeFactory.CreateEnumAttribute<long>(
            AttributeAccess.Public,
            UpdateBehavior.SelfConfiguring,
            attributeId: 9441279,
            new Dictionary<string, int>() {
                { "NRSignal", 0 },
            },
            hasIO: true,
            isUserInterfaceVisible: false,
            folder: "Level Type",
            tag: AttributeTag.Trigger_IQPowerEdge_LevelType.ToString(),
            modeFolder: ModeFolder,
            stateChecker: iqPowerEdgeTriggerStateChecker,
            attributeValues: new Dictionary<long, string>()
            {
                { 0, "Relative" },
                { 1, "Absolute" }
            },
            defaultValue: 0,
            controlDriverDefaultToModeDefault: true),
        AttributeFactory.CreateEnumAttribute<long>(
            AttributeAccess.Public,
            UpdateBehavior.SelfConfiguring,
            attributeId: 9437193,
            new Dictionary<string, int>() {
                { "NRSignal", 0 },
            },
            hasIO: true,
            isUserInterfaceVisible: false,
            folder: "Slope",
            tag: AttributeTag.Trigger_IQPowerEdge_Slope.ToString(),
            modeFolder: ModeFolder,
            stateChecker: iqPowerEdgeTriggerStateChecker,
            attributeValues: new Dictionary<long, string>()
            {
                { 0, "Rising Slope" },
                { 1, "Falling Slope" }
            },
            defaultValue: 0,
            controlDriverDefaultToModeDefault: true),
        AttributeFactory.CreateDoubleAttribute(
            AttributeAccess.Public,
            UpdateBehavior.SelfConfiguring,
            attributeId: 9437194,
            new Dictionary<string, int>() {
                { "NRSignal", 0 },
            },
            hasIO: true,
            isUserInterfaceVisible: false,
            folder: "Delay",
            tag: AttributeTag.Trigger_Delay.ToString(),
            modeFolder: ModeFolder,
            stateChecker: new TriggerEnabledStateChecker(AttributeTag.Trigger_Type.ToString()),
            defaultValue: 0.0,
            unitsChecker: new DefaultMetricUnitsChecker(Units.Seconds),
            rangeChecker: new DefaultDoubleRangeChecker(),
            formatter: new SecondsFormatter(),
            controlDriverDefaultToModeDefault: true),
          AttributeFactory.CreateBooleanEnumAttribute(
            AttributeAccess.Public,
            UpdateBehavior.SelfConfiguring,
            attributeId: 9437195,
            new Dictionary<string, int>() {
                { "NRSignal", 0 },
            },
            hasIO: true,
            isUserInterfaceVisible: false,
            folder: "Auto Min Quiet Time",
            tag: AttributeTag.Trigger_MinimumQuietTime_Mode.ToString(),
            modeFolder: ModeFolder,
            stateChecker: iqPowerEdgeTriggerStateChecker,
            defaultValue: true,
            controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437196,
                    new Dictionary<string, int>() {
                        { "NRSignal", 0 },
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Min Quiet Time",
                    tag: AttributeTag.Trigger_MinimumQuietTime_Duration.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new MinQuietTimeStateChecker(
                        modeQuietTimeStatus: AttributeTag.Trigger_MinimumQuietTime_Mode.ToString(),
                        triggerType: iqPowerEdgeTriggerStateChecker),
                    defaultValue: 0.000008,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Seconds),
                    rangeChecker: new DefaultDoubleRangeChecker(),
                    formatter: new SecondsFormatter(),
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437198,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Link Direction",
                    tag: AttributeTag.LinkDirection.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new DefaultStateChecker(),
                    attributeValues: new Dictionary<long, string>()
                    {
                        {0, "Downlink"},
                        {1, "Uplink"}
                    },
                      defaultValue: 1),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437279,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "gNodeB Category",
                    tag: AttributeTag.gNodeBCategory.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: downlinkStateChecker,
                    attributeValues: new Dictionary<long, string>()
                    {
                        {0, "Wide Area Base Station - Category A"},
                        {1, "Wide Area Base Station - Category B Option 1"},
                        {2, "Wide Area Base Station - Category B Option 2"},
                        {3, "Local Area Base Station"},
                        {5, "Medium Range Base Station"},
                        {6, "FR2 Category A"},
                        {7, "FR2 Category B"}
                    },
                        defaultValue: 0),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437344,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "gNodeB Type",
                    tag: AttributeTag.gNodeBType.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: downlinkStateChecker,
                    attributeValues: new Dictionary<long, string>()
                    {
                        {0, "Type 1-C"},
                        {1, "Type 1-H"},
                        {2, "Type 1-O"},
                        {3, "Type 2-O"}
                    },
                defaultValue: 0),
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437339,
                    new Dictionary<string, int>() { {"NRSignal", 0 } },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Tx Antenna to Analyze",
                    tag: AttributeTag.TransmitAntennatoAnalyze.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: 0,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                    rangeChecker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437340,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Power Class",
                    tag: AttributeTag.PowerClass.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new DefaultStateChecker(),
                    attributeValues: new Dictionary<long, string>()
                    {
                        {1, "1"},
                        {2, "2"},
                        {3, "3"},
                        {4, "4"},
                        {5, "5"},
                        {6, "6"},
                        {7, "7"}
                    },
                        defaultValue: 3),
                AttributeFactory.CreateBooleanAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437342,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "PIby2BPSK Power Boost Enabled",
                    tag: AttributeTag.PIby2BPSK_Power_Boost_Enabled.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: uplinkStateChecker,
                    defaultValue: false),
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437215,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Auto RB Detection Enabled",
                    tag: AttributeTag.SignalDetection_AutoResourceBlockDetectionEnabled.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: true,
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437326,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Downlink Channel Configuration Mode",
                    tag: AttributeTag.DownlinkChannelConfigurationMode.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: downlinkStateChecker,
                    attributeValues: new Dictionary<long, string>
                    {
                        { 1, "User Defined"},
                        { 2, "Test Model"}
                    },
                    defaultValue: 2),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437440,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },
                        {"NRcarrier", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Downlink Test Model",
                    tag: AttributeTag.ComponentCarrier_DownlinkTestModel_ForFirstCarrier.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new VisibilityStateChecker(new IStateChecker[] { testModelDataReferenceStateChecker,
                        new SingleRepeatedCollectionStateChecker(
                            new List<string>
                            {
                                AttributeTag.NumberofSubblocks.ToString(),
                                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString()
                            }) }),
                    attributeValues: new Dictionary<long, string>()
                    {
                        {0,"TM1.1" },
                        {1,"TM1.2" },
                        {2, "TM2" },
                        {3, "TM2a" },
                        {4, "TM3.1" },
                        {5, "TM3.1a" },
                        {6, "TM3.2" },
                        {7, "TM3.3" },
                        {8, "TM2b" },
                        {9, "TM3.1b" }
                    },
                        defaultValue: 0,
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437469,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },
                        {"NRcarrier", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Modulation Type",
                    tag: AttributeTag.ComponentCarrier_DownlinkTestModelModulationType_ForFirstCarrier.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new VisibilityStateChecker(new IStateChecker[] { testModelDataReferenceStateChecker,
                        new SingleRepeatedCollectionStateChecker(
                            new List<string>
                            {
                                AttributeTag.NumberofSubblocks.ToString(),
                                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString()
                            }) }),
                    attributeValues: new Dictionary<long, string>()
                    {
                        { 0,"Standard" },
                        { 1,"QPSK" },
                        { 2, "16 QAM" },
                        { 3, "64 QAM" }
                    },
                        defaultValue: 0,
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437441,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 },
                        {"NRsubblock", 0 },
                        {"NRcarrier", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Duplex Scheme",
                    tag: AttributeTag.ComponentCarrier_DownlinkTestModelDuplexScheme_ForFirstCarrier.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new VisibilityStateChecker(new IStateChecker[] { testModelDataReferenceStateChecker,
                        new SingleRepeatedCollectionStateChecker(
                                new List<string>
                                {
                                    AttributeTag.NumberofSubblocks.ToString(),
                                    AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString()
                                }) }),
                    attributeValues: new Dictionary<long, string>()
                    {
                        {0,"FDD" },
                        {1,"TDD" },
                    },
                        defaultValue: 0,
                    controlDriverDefaultToModeDefault: true),
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9490433,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Acquisition BW Optimization Enabled",
                    tag: AttributeTag.Advanced_AcquisitionBandwidthOptimizationEnabled.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: false),
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.Public,
                    UpdateBehavior.SelfConfiguring,
                    attributeId: 9437343,
                    new Dictionary<string, int>()
                    {
                        {"NRSignal", 0 }
                    },
                    hasIO: true,
                    isUserInterfaceVisible: false,
                    folder: "Auto Increment Cell ID Enabled",
                    tag: AttributeTag.AutoIncrementCellIDEnabled.ToString(),
                    modeFolder: ModeFolder,
                    stateChecker: new AutoAttributeBasedVisibilityStateChecker(AttributeTag.SignalDetection_AutoCellIDDetectionEnabled.ToString(), false),
                    defaultValue: false,
                    controlDriverDefaultToModeDefault:true),
                  AttributeFactory.CreateBooleanEnumAttribute(
                      AttributeAccess.Public,
                      UpdateBehavior.SelfConfiguring,
                      attributeId: 9437324,
                      new Dictionary<string, int>()
                      {
                        {"NRSignal", 0 }
                      },
                      hasIO: true,
                      isUserInterfaceVisible: false,
                      folder: "Auto Cell ID Detection Enabled",
                      tag: AttributeTag.SignalDetection_AutoCellIDDetectionEnabled.ToString(),
                      modeFolder: ModeFolder,
                      stateChecker: new DefaultStateChecker(),
                      defaultValue: false,
                      controlDriverDefaultToModeDefault:true)
            };
            // Appended after the literal because these attributes were created earlier as locals.
            // The action goes first, then the interval, then the auto-level attribute, so the
            // returned list always ends with these three followed by the force-trigger attribute.
            nrModeAttributes.Add(autoLevelActionAttribute);
            // Adds the interval object created first, which CreateAutoLevelAttribute also
            // received. Its default is 0.01 and its range starts at 1e-12.
            nrModeAttributes.Add(measurementIntervalAttribute);
            // Adds the auto-level attribute that the action's delegate writes to. The delegate
            // acts on this list entry.
            nrModeAttributes.Add(autoLevelAttribute);
            // Built from the trigger type tag string, like the trigger state checkers. It is the
            // last entry in the returned list.
            nrModeAttributes.Add(new ForceTriggerAttribute(AttributeTag.Trigger_Type.ToString()));
            // Returns the List itself behind the IEnumerable return type. Nothing is cached, so
            // each call yields a separate list with its own attribute and checker objects.
            return nrModeAttributes;
        }

        /// <summary>
        /// Maps each of the ten override tags to the attribute stored under its string form. The
        /// result keeps the order of _attributeTagsThatOverrideDriverDefault, starting with
        /// ModAcc_MeasurementEnabled and ending with SelectedPort.
        /// </summary>
        public static IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(IDictionary<string, IDriverAttribute> modeAttributesByTag)
        {
            // ToList forces every lookup now. A tag missing from modeAttributesByTag throws
            // KeyNotFoundException inside this call, and later changes to the dictionary do not
            // alter the list already returned.
            return _attributeTagsThatOverrideDriverDefault.Select(tag => modeAttributesByTag[tag.ToString()]).ToList();
        }

        /// <summary>
        /// Returns the attributes for DeembeddingFilePath and ReferenceLevel, in that order, each
        /// found by its tag string in modeAttributesByTag.
        /// </summary>
        public static IEnumerable<IDriverAttribute> GetAttributesThatNeedTobeQueriedInErroredState(IDictionary<string, IDriverAttribute> modeAttributesByTag, IEnumerable<IDriverAttribute> attributes)
        {
            // There is no ToList here, so the lookups run each time the result is enumerated. A
            // missing key throws only at enumeration, and an entry replaced in the dictionary
            // before a later enumeration is what that enumeration yields.
            return _attributeTagsThatNeedToBeQueriedInErroredState.Select(tag => modeAttributesByTag[tag.ToString()]);
        }

         /// <summary>
         /// Exposes the nine data capture tags as strings without touching any attribute or
         /// dictionary, so it can be called before any attributes exist.
         /// </summary>
         public static IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Deferred Select: each enumeration calls ToString on the enum values again and yields
            // their names in array order, with "SelectedPort" first and
            // "ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier" last.
            return _attributesForDataCaptureConfiguration.Select(x=> x.ToString());
        }

        /// <summary>
        /// Wraps the auto-level attribute in an action attribute tagged AutoLevel_ActionButton. Its
        /// action is the delegate returned by CreateAutoLevelAction.
        /// </summary>
        private static IDriverAttribute CreateAutoLevelActionAttribute(IDriverAttribute autoLevelAttribute)
        {
            // The delegate is built here and passed to the factory. It keeps a reference to
            // autoLevelAttribute, so the attribute passed in is the one the action sets later.
            return AttributeFactory.CreateAutoLevelActionAttribute(AttributeTag.AutoLevel_ActionButton.ToString(), CreateAutoLevelAction(autoLevelAttribute));
        }

        /// <summary>
        /// Builds the auto-level measurement interval for the signal level with a default of 0.01
        /// and a range checker from 1e-12 to double.MaxValue. Zero and negative values fall outside
        /// that range.
        /// </summary>
        private static DoubleAttribute CreateMeasurementIntervalAttribute()
        {
            // Same one-level selector shape as the signal-level attributes in the list: NRSignal
            // at index 0.
            var selectorStringDictionary = new Dictionary<string, int> { { "NRSignal", 0 } };
            // Uses the dedicated factory method instead of CreateDoubleAttribute, so no mode
            // folder, state checker or units checker is passed from here.
            return AttributeFactory.CreateAutoLevelMeasurementIntervalAttribute(
                selectorStringDictionary,
                AttributeTag.AutoLevel_Measurement_Interval.ToString(),
                0.01,
                new DefaultDoubleRangeChecker(1e-12, double.MaxValue));
        }

        /// <summary>
        /// Creates the attribute tagged AutoLevel with a DefaultStateChecker and the interval
        /// attribute. Its return type is IDriverAttribute, and CreateAutoLevelAction later casts it
        /// to IBooleanAttribute.
        /// </summary>
        private static IDriverAttribute CreateAutoLevelAttribute(IDoubleAttribute measurementIntervalAttribute)
        {
            // The interval attribute is handed over here, which is why
            // CreateMeasurementIntervalAttribute has to run before this method in
            // CreateModeAttributes.
            return AttributeFactory.CreateAutoLevelAttribute(AttributeTag.AutoLevel.ToString(), new DefaultStateChecker(), measurementIntervalAttribute);
        }

        /// <summary>
        /// Returns a delegate that turns auto-level on by setting CurrentValue to true on the
        /// captured attribute. It never sets false, so running it again writes true again.
        /// </summary>
        private static Action CreateAutoLevelAction(IDriverAttribute autoLevelAttribute)
        {
            // The cast runs each time the delegate is invoked, not when it is created. An
            // attribute that does not implement IBooleanAttribute therefore throws
            // InvalidCastException only when the action first runs.
            return () => ((IBooleanAttribute)autoLevelAttribute).CurrentValue = true;
        }
    }
}
