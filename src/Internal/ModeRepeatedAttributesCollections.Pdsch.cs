/*
 * Builds the attribute definitions for one PDSCH slot configuration, addressed by a parent index
 * attribute plus an index. It first assembles visibility state checkers, most of which pair a
 * shared condition (downlink link direction with the user-defined downlink channel configuration
 * mode) with a condition on another attribute under the same "NRpdsch" selector. It then creates
 * the attribute list through AttributeFactory and gives each attribute one of those checkers.
 * Dependencies between attributes exist only through the checkers. For example, DMRS nSCID and
 * DMRS Scrambling ID reference the DMRS Scrambling ID Mode attribute built in the same list.
 * Nothing is stored between calls.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    /// <summary>
    /// Responsible for constructing collections of attributes.
    /// </summary>
    internal static partial class ModeRepeatedAttributesCollections
    {
        /// <summary>
        /// Builds a new list for the PDSCH entry at index under parentIndexAttribute. Every
        /// attribute and every nested checker gets its selector from
        /// AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index),
        /// recomputed at each use with the same arguments. As a result, each checker that names a
        /// sibling attribute looks at that sibling within this same PDSCH entry, not at another
        /// index. All checker instances are created inside this call, so separate calls for
        /// different indices share none of them.
        /// </summary>
        private static List<IDriverAttribute> CreatePdschslotconfigAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            // This downlink condition on the LinkDirection attribute is not given to any attribute
            // directly. Its only use is as the inner checker of the auto resource block detection
            // checker below.
            LinkDirectionStateChecker linkDirectionIsDownlinkChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink);
            // Shared base condition used by nearly every attribute here: a list holding one
            // (Downlink, UserDefined) pair. Adding more tuples to this list would change the
            // visibility of every attribute that uses this checker, including the ones nested in
            // the composite checkers below.
            IStateChecker linkDirectionAndDlConfigModeChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>> { Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined) });
            // Combines the SignalDetection auto resource block detection attribute with the
            // downlink checker above. Only Modulation Type uses it, together with the shared base
            // condition, so this is the one attribute here that also depends on signal detection
            // settings.
            AutoRBDetectionEnabledStateChecker autoRBDetectionIsDisabledChecker = new AutoRBDetectionEnabledStateChecker(AttributeTag.SignalDetection_AutoResourceBlockDetectionEnabled.ToString(), linkDirectionIsDownlinkChecker);
            // Pairs the base condition with a check that this entry's DMRS Scrambling ID Mode
            // attribute equals ScramblingIDMode.UserDefined. The mode attribute is defined later
            // in the same list with codes 0 "Cell ID" and 1 "User Defined". Both DMRS nSCID and
            // DMRS Scrambling ID are tied to it.
            IStateChecker[] scramblingIDFormatChecker = new IStateChecker[] { linkDirectionAndDlConfigModeChecker, new ScramblingIDModeStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_PsuedoRandomSequence_ScramblingIDMode.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), ScramblingIDMode.UserDefined) };
            // Wraps the pair into one checker so that both nSCID and Scrambling ID can reference
            // the same instance.
            IStateChecker scramblingIDFormatIsInUserDefinedModeStateChecker = new VisibilityStateChecker(scramblingIDFormatChecker);

            // Same pattern for power: the base condition plus a check that this entry's DMRS Power
            // Mode attribute equals DMRSPowerMode.UserDefined. The list defines that mode with
            // codes 0 "CDM Groups" and 1 "User Defined".
            IStateChecker[] scramblingPowerModeChecker = new IStateChecker[] { linkDirectionAndDlConfigModeChecker, new DMRSPowerModeStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_DMRSPowerMode.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), DMRSPowerMode.UserDefined) };
            // Assigned only to the DMRS Power double attribute.
            IStateChecker scramblingPowerIsInUserDefinedModeStateChecker = new VisibilityStateChecker(scramblingPowerModeChecker);

            // Pairs the base condition with a check that this entry's Mapping Type attribute
            // equals MappingType.TypeA. In the list, that attribute maps 0 to "Type A" and 1 to
            // "Type B".
            IStateChecker[] dmrsMappingChecker = new IStateChecker[] { linkDirectionAndDlConfigModeChecker,
                                                                       new MappingTypeStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_Mapping_PDSCHMappingType.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), MappingType.TypeA)};
            // Assigned only to DMRS Type A Position, whose allowed codes are 2 and 3 with a
            // default of 2.
            IStateChecker dmrsMappingIsInTypeAModeStateChecker = new VisibilityStateChecker(dmrsMappingChecker);

            // Pairs the base condition with a check on this entry's boolean PTRS Enabled
            // attribute, which defaults to false. The check is keyed only by tag and selector,
            // with no expected value passed.
            IStateChecker[] ptrsEnabledChecker = new IStateChecker[] { linkDirectionAndDlConfigModeChecker, new EnabledAttributeBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_PTRS_Enabled.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index)) };
            // Used by PTRS Antenna Ports, PTRS Power Mode, EPRE Ratio Port, PTRS Time Density,
            // PTRS Frequency Density and PTRS RE Offset. It is also nested inside PTRS Power's
            // checker, which adds a PTRSPowerMode.UserDefined check on PTRS Power Mode.
            IStateChecker ptrsEnabledStateChecker = new VisibilityStateChecker(ptrsEnabledChecker);

            // Every entry uses FixedSetting | ConfigurationRead access,
            // SetBeforeConfigurationRead, this entry's selector and the same folder. Enum
            // attributes take a code-to-label dictionary plus a default code; Modulation Type, for
            // instance, maps 1–5 and 100 and defaults to 1, "QPSK". Numeric attributes carry units
            // and range checkers: DMRS Number of CDM Groups allows 1–3 (default 1), EPRE Ratio
            // Port allows 0–3, PTRS Power is bounded below by 0 dB, while DMRS Power and DMRS
            // Scrambling ID accept their type's full range. String defaults are "1000" for both
            // antenna-port attributes and "0-Last" for slot and symbol allocation.
            List<IDriverAttribute> pdschslotconfigAttributes = new List<IDriverAttribute> {
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437290, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "Modulation Type", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_ModulationType.ToString(), PdschslotconfigModeFolder, new VisibilityStateChecker(new IStateChecker[] { autoRBDetectionIsDisabledChecker, linkDirectionAndDlConfigModeChecker }), new Dictionary<long, string>
{
{1,"QPSK" },
{2,"16 QAM" },
{3,"64 QAM" },
{4,"256 QAM" },
{5,"1024 QAM" },
{ 100, "8 PSK"}
}, 1, true, false),
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437463, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "DMRS Release Version", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_ReleaseVersion.ToString(), PdschslotconfigModeFolder, linkDirectionAndDlConfigModeChecker, new Dictionary<long, string>
{
{0,"Release15" },
{ 1, "Release16"}
}, 0, true, false),
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437300, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "DMRS Configuration Type", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_Mapping_DMRSConfigurationType.ToString(), PdschslotconfigModeFolder, linkDirectionAndDlConfigModeChecker, new Dictionary<long, string>
{
{0,"Type 1" },
{ 1, "Type 2"}
}, 0, true, false),
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437301, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "Mapping Type", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_Mapping_PDSCHMappingType.ToString(), PdschslotconfigModeFolder, linkDirectionAndDlConfigModeChecker, new Dictionary<long, string>
{
{0,"Type A" },
{ 1, "Type B"}
}, 0, true, false),
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437302, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "DMRS Type A Position", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_Mapping_DMRSTypeAPosition.ToString(), PdschslotconfigModeFolder, dmrsMappingIsInTypeAModeStateChecker, new Dictionary<long, string>
{
{2,"2" },
{ 3, "3"}
}, 2, true, false),
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437303, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "DMRS Duration", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_Mapping_DMRSDuration.ToString(), PdschslotconfigModeFolder, linkDirectionAndDlConfigModeChecker, new Dictionary<long, string>
{
{1,"Single-Symbol" },
{ 2, "Double-Symbol"}
}, 1, true, false),
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437304, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "DMRS Additional Positions", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_Mapping_DMRSAdditionalPositions.ToString(), PdschslotconfigModeFolder, linkDirectionAndDlConfigModeChecker, new Dictionary<long, string>
{
{0,"0" },
{1, "1"},
{2, "2"},
{3, "3"}
}, 0, true, false),
AttributeFactory.CreateStringAttribute(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437291, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "DMRS Antenna Ports", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_AntennaPort.ToString(), PdschslotconfigModeFolder, linkDirectionAndDlConfigModeChecker, "1000", true),
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437295, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "DMRS Scrambling ID Mode", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_PsuedoRandomSequence_ScramblingIDMode.ToString(), PdschslotconfigModeFolder, linkDirectionAndDlConfigModeChecker, new Dictionary<long, string>
{
{0,"Cell ID" },
{ 1, "User Defined"}
}, 0, true, false),
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437297, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "DMRS nSCID", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_PsuedoRandomSequence_nSCID.ToString(), PdschslotconfigModeFolder, scramblingIDFormatIsInUserDefinedModeStateChecker, new Dictionary<long, string>
{
{0,"0" },
{ 1, "1"}
}, 0, true, false),
AttributeFactory.CreateIntegerAttribute(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437296, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "DMRS Scrambling ID", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_PsuedoRandomSequence_ScramblingID.ToString(), PdschslotconfigModeFolder, scramblingIDFormatIsInUserDefinedModeStateChecker, 0, new DefaultMetricUnitsChecker(Units.Dimensionless), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true),
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437292, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "DMRS Power Mode", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_DMRSPowerMode.ToString(), PdschslotconfigModeFolder, linkDirectionAndDlConfigModeChecker, new Dictionary<long, string>
{
{0,"CDM Groups" },
{ 1, "User Defined"}
}, 0, true, false),
AttributeFactory.CreateDoubleAttribute(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437293, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "DMRS Power", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_DMRSPower.ToString(), PdschslotconfigModeFolder, scramblingPowerIsInUserDefinedModeStateChecker, 0, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.DecimalDigitsAfterRadixPoint, true),
AttributeFactory.CreateIntegerAttribute(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437294, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "DMRS Number of CDM Groups", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_DMRS_NumberofCDMGroups.ToString(), PdschslotconfigModeFolder, linkDirectionAndDlConfigModeChecker, 1, new DefaultMetricUnitsChecker(Units.Dimensionless), new DefaultIntegerRangeChecker(1, 3), true),
AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437305, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "PTRS Enabled", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_PTRS_Enabled.ToString(), PdschslotconfigModeFolder, linkDirectionAndDlConfigModeChecker, false, true),
AttributeFactory.CreateStringAttribute(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437306, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "PTRS Antenna Ports", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_PTRS_AntennaPort.ToString(), PdschslotconfigModeFolder, ptrsEnabledStateChecker, "1000", true),
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437307, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "PTRS Power Mode", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_PTRS_PTRSPowerMode.ToString(), PdschslotconfigModeFolder, ptrsEnabledStateChecker, new Dictionary<long, string>
{
{0,"Standard" },
{ 1, "User Defined"}
}, 0, true, false),
AttributeFactory.CreateDoubleAttribute(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437308, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "PTRS Power", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_PTRS_PTRSPower.ToString(), PdschslotconfigModeFolder, new VisibilityStateChecker(new IStateChecker[]{ptrsEnabledStateChecker, new PTRSPowerModeStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_PTRS_PTRSPowerMode.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), PTRSPowerMode.UserDefined)}), 0, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), 2, DoubleFormattingMode.DecimalDigitsAfterRadixPoint, true),
AttributeFactory.CreateIntegerAttribute(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437330, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "EPRE Ratio Port", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_PTRS_EPRERatioPort.ToString(), PdschslotconfigModeFolder, ptrsEnabledStateChecker, 0, new DefaultMetricUnitsChecker(Units.Dimensionless), new DefaultIntegerRangeChecker(0, 3), true),
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437309, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "PTRS Time Density", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_PTRS_Mapping_PDSCHPTRSTimeDensity.ToString(), PdschslotconfigModeFolder, ptrsEnabledStateChecker, new Dictionary<long, string>
{
{1,"1" },
{2,"2" },
{4, "4"}
}, 1, true, false),
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437310, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "PTRS Frequency Density", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_PTRS_Mapping_PDSCHPTRSFrequencyDensity.ToString(), PdschslotconfigModeFolder, ptrsEnabledStateChecker, new Dictionary<long, string>
{
{2,"2" },
{ 4, "4"}
}, 2, true, false),
AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437311, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "PTRS RE Offset", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_PTRS_Mapping_PDSCHPTRSREOffset.ToString(), PdschslotconfigModeFolder, ptrsEnabledStateChecker, new Dictionary<long, string>
{
{0,"00" },
{1,"01" },
{2,"10" },
{ 3, "11"}
}, 0, true, false),
AttributeFactory.CreateStringAttribute(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437312, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "Slot Allocation", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_SlotAllocation.ToString(), PdschslotconfigModeFolder, linkDirectionAndDlConfigModeChecker, "0-Last", true),
AttributeFactory.CreateStringAttribute(AttributeAccess.FixedSetting | AttributeAccess.ConfigurationRead, UpdateBehavior.SetBeforeConfigurationRead, 9437313, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpdsch", index), true, false, "Symbol Allocation", AttributeTag.ComponentCarrier_BandwidthPart_User_PDSCH_SymbolAllocation.ToString(), PdschslotconfigModeFolder, linkDirectionAndDlConfigModeChecker, "0-Last", true)
        };
            // Returns the freshly built list, so a caller may add to it or reorder it without
            // affecting any other index. Its entries follow the order in which they were created
            // above.
            return pdschslotconfigAttributes;
        }
    }
}
