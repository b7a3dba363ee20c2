/*
 * Builds the driver settings that repeat once per index under a parent setting: one bandwidth
 * part, one user or one PUSCH slot configuration. Each method first creates the state checkers its
 * settings share. It then returns a new list in which AttributeFactory makes every attribute with
 * the same selector, which is the parent's selector extended by a prefix and the index. Through
 * these checkers, the link direction, the channel configuration mode and various modes decide
 * whether a setting applies. Each call creates its own checkers and its own list, so no state is
 * shared between indexes or between calls.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    internal static partial class ModeRepeatedAttributesCollections
    {
        /// <summary>
        /// Builds the settings of one bandwidth part. Every setting is addressed by the parent's
        /// selector with "NRbwp" and this index appended.
        /// </summary>
        private static List<IDriverAttribute> CreateBwpAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            // Every link direction and configuration mode pair except Downlink with Test Model. A
            // downlink test model fixes the bandwidth part layout itself.
            IStateChecker notDownlinkTestModelChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>
            {
                Tuple.Create(RFmxLinkDirection.Uplink, DownlinkChannelConfigurationMode.TestModel),
                Tuple.Create(RFmxLinkDirection.Uplink, DownlinkChannelConfigurationMode.UserDefined),
                Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined)
            });
            // The grid settings are entered by hand only while the matching mode is Manual (0),
            // as for the carrier's reference grid.
            IStateChecker referenceGridAlignmentModeManualChecker = new EnumValueBasedEnabledStateChecker<long>(AttributeTag.Advanced_ReferenceGridAlignmentMode.ToString(), 0);
            // Grid Start gets the test-model checker and the reference-grid checker, while Grid
            // Size also gets this one. The grid size mode therefore affects only Grid Size. For
            // example, with the alignment mode at 0 and the grid size mode at 1, Grid Size fails a
            // checker that Grid Start does not have.
            IStateChecker gridSizeModeManualChecker = new EnumValueBasedEnabledStateChecker<long>(AttributeTag.Advanced_GridSizeMode.ToString(), 0);

            // Subcarrier Spacing is keyed by its value in hertz, so the stored value is the
            // spacing itself, 30000 by default for "30 kHz". It is passed a raw attribute id
            // rather than a tag cast. It and both DC location flags use DefaultStateChecker, so
            // unlike the other settings they do not depend on the link direction or the
            // configuration mode. The integer settings are dimensionless and reject negative
            // values, except Number of RBs.
            return new List<IDriverAttribute>
            {
                AttributeFactory.CreateEnumAttribute<double>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, 9437211, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRbwp", index), true, false, "Subcarrier Spacing", AttributeTag.ComponentCarrier_BandwidthPart_SubcarrierSpacing.ToString(), BwpFolder, new DefaultStateChecker(), new Dictionary<double, string>
                {
                    {15000, "15 kHz" },
                    {30000, "30 kHz" },
                    {60000, "60 kHz" },
                    {120000, "120 kHz" },
                    {480000, "480 kHz" },
                    {960000, "960 kHz" }
                }, 30000.0, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_CyclicPrefixMode, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRbwp", index), true, false, "Cyclic Prefix Mode", AttributeTag.ComponentCarrier_BandwidthPart_CyclicPrefixMode.ToString(), BwpFolder, notDownlinkTestModelChecker, new Dictionary<long, string>
                {
                    {0, "Normal" },
                    {1, "Extended" }
                }, 0, true, false),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_GridStart, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRbwp", index), true, false, "Grid Start", AttributeTag.ComponentCarrier_BandwidthPart_GridStart.ToString(), BwpFolder, new CompositeStateChecker(new[] { notDownlinkTestModelChecker, referenceGridAlignmentModeManualChecker }), 0, new DefaultMetricUnitsChecker(Units.Dimensionless), new DefaultIntegerRangeChecker(0, int.MaxValue), true),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_GridSize, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRbwp", index), true, false, "Grid Size", AttributeTag.ComponentCarrier_BandwidthPart_GridSize.ToString(), BwpFolder, new CompositeStateChecker(new[] { notDownlinkTestModelChecker, referenceGridAlignmentModeManualChecker, gridSizeModeManualChecker }), 0, new DefaultMetricUnitsChecker(Units.Dimensionless), new DefaultIntegerRangeChecker(0, int.MaxValue), true),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_ResourceBlockOffset, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRbwp", index), true, false, "RB Offset", AttributeTag.ComponentCarrier_BandwidthPart_ResourceBlockOffset.ToString(), BwpFolder, notDownlinkTestModelChecker, 0, new DefaultMetricUnitsChecker(Units.Dimensionless), new DefaultIntegerRangeChecker(0, int.MaxValue), true),
                // -1 selects every resource block of the carrier, so the range starts at -1.
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_NumberofResourceBlocks, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRbwp", index), true, false, "Number of RBs", AttributeTag.ComponentCarrier_BandwidthPart_NumberofResourceBlocks.ToString(), BwpFolder, notDownlinkTestModelChecker, -1, new DefaultMetricUnitsChecker(Units.Dimensionless), new DefaultIntegerRangeChecker(-1, int.MaxValue), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_DCLocationKnown, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRbwp", index), true, false, "DC Location Known", AttributeTag.ComponentCarrier_BandwidthPart_DCLocationKnown.ToString(), BwpFolder, new DefaultStateChecker(), true, true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_AutoDCLocationKnown, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRbwp", index), true, false, "Auto DC Location Known", AttributeTag.ComponentCarrier_BandwidthPart_AutoDCLocationKnown.ToString(), BwpFolder, new DefaultStateChecker(), true, true)
            };
        }

        /// <summary>
        /// Builds the settings of one user. Every setting is addressed by the parent's selector
        /// with "NRuser" and this index appended.
        /// </summary>
        private static List<IDriverAttribute> CreateUserAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            // The same pairs the user group itself is shown for: uplink in either mode, or
            // downlink with the user-defined mode.
            IStateChecker userStateChecker = new LinkDirectionAndChannelConfigurationModeBasedStateChecker(new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>
            {
                Tuple.Create(RFmxLinkDirection.Uplink, DownlinkChannelConfigurationMode.TestModel),
                Tuple.Create(RFmxLinkDirection.Uplink, DownlinkChannelConfigurationMode.UserDefined),
                Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined)
            });

            // The single RNTI setting is addressed with "NRuser" rather than "NRbwp". It defaults
            // to 0, which lies inside its 0 to 65535 range. Its checker holds the same three pairs
            // as the bandwidth part's checker, but it is a separate instance built on every call.
            return new List<IDriverAttribute>
            {
                // The RNTI is a 16-bit identifier.
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_RNTI, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRuser", index), true, false, "RNTI", AttributeTag.ComponentCarrier_BandwidthPart_User_RNTI.ToString(), UserFolder, userStateChecker, 0, new DefaultMetricUnitsChecker(Units.Dimensionless), new DefaultIntegerRangeChecker(0, 65535), true)
            };
        }

        /// <summary>
        /// Builds the uplink shared-channel settings of one PUSCH slot configuration. Every setting
        /// is addressed by the parent's selector with "NRpusch" and this index appended, which is
        /// also the selector the state checkers below read their settings with.
        /// </summary>
        private static List<IDriverAttribute> CreatePuschslotconfigAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            // The base condition for every setting here: the link direction must be uplink.
            LinkDirectionStateChecker linkDirectionIsUplinkChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink);
            // Only Modulation Type uses this checker. It is hidden while the resource blocks are
            // detected automatically.
            AutoRBDetectionEnabledStateChecker autoRBDetectionIsDisabledChecker = new AutoRBDetectionEnabledStateChecker(AttributeTag.SignalDetection_AutoResourceBlockDetectionEnabled.ToString(), linkDirectionIsUplinkChecker);

            // The pseudo-random sequence settings follow transform precoding, modulation type and
            // DMRS release version of this same index.
            IStateChecker pseudoRandomSequenceChecker = new VisibilityStateChecker(new IStateChecker[] { linkDirectionIsUplinkChecker, new PUSCHDMRSScramblingStateChecker(AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index)) });
            // DMRS nSCID and DMRS Scrambling ID also need the scrambling ID mode to be User Defined.
            IStateChecker scramblingIDFormatIsInUserDefinedModeStateChecker = new VisibilityStateChecker(new IStateChecker[] { pseudoRandomSequenceChecker, new ScramblingIDModeStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_PsuedoRandomSequence_ScramblingIDMode.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), ScramblingIDMode.UserDefined) });

            // The low-PAPR sequence settings are used only while transform precoding is enabled.
            IStateChecker lowPAPRSequenceChecker = new VisibilityStateChecker(new IStateChecker[] { linkDirectionIsUplinkChecker, new TransformPrecodingStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_TransformPrecodingEnabled.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true) });
            // Only DMRS PUSCH ID uses this checker. It is hidden while the PUSCH ID mode is Cell ID.
            IStateChecker puschIDIsInUserDefinedModeStateChecker = new VisibilityStateChecker(new IStateChecker[] { lowPAPRSequenceChecker, new DMRSPUSCHIDModeStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_LowPAPRSequence_PUSCHIDMode.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), DMRSPUSCHIDMode.UserDefined) });

            // Only DMRS Power uses this checker. The setting applies on uplink once DMRS Power
            // Mode is User Defined, and it is excluded under the default "CDM Groups" entry.
            // Unlike the pseudo-random sequence and low-PAPR checkers, this one ignores transform
            // precoding. The power is in decibels with no range limit and two decimal digits,
            // while PTRS Power below rejects values under 0.
            IStateChecker scramblingPowerIsInUserDefinedModeStateChecker = new VisibilityStateChecker(new IStateChecker[] { linkDirectionIsUplinkChecker, new DMRSPowerModeStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_DMRSPowerMode.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), DMRSPowerMode.UserDefined) });

            // DMRS Type A Position is the only setting gated by this checker. Mapping Type
            // defaults to the entry labeled "Type A", so the position takes part by default and
            // drops out once the mapping type is set to "Type B". Its choices are limited to 2 and
            // 3, with 2 as the default.
            IStateChecker dmrsMappingIsInTypeAModeStateChecker = new VisibilityStateChecker(new IStateChecker[] { linkDirectionIsUplinkChecker, new MappingTypeStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_Mapping_PUSCHMappingType.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), MappingType.TypeA) });

            // Turning PTRS off hides every PTRS setting below it, though not the flag itself.
            IStateChecker ptrsEnabledStateChecker = new VisibilityStateChecker(new IStateChecker[] { linkDirectionIsUplinkChecker, new EnabledAttributeBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_Enabled.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index)) });
            // Antenna ports, frequency density and RE offset apply without transform precoding;
            // the PTRS group settings apply with it.
            IStateChecker ptrsWithoutTransformPrecodingStateChecker = new VisibilityStateChecker(new IStateChecker[] { ptrsEnabledStateChecker, new TransformPrecodingStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_TransformPrecodingEnabled.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), false) });
            // Both checkers build on ptrsEnabledStateChecker, so turning PTRS off removes both
            // groups whatever the transform precoding value. PTRS Power Mode and PTRS Time Density
            // use ptrsEnabledStateChecker directly and stay in either case. PTRS Power also needs
            // PTRS Power Mode to be User Defined, through a checker built inline in the list.
            // Transform precoding defaults to false, so a new slot configuration with PTRS enabled
            // starts with the non-precoding group applied.
            IStateChecker ptrsWithTransformPrecodingStateChecker = new VisibilityStateChecker(new IStateChecker[] { ptrsEnabledStateChecker, new TransformPrecodingStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_TransformPrecodingEnabled.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true) });

            // Modulation Type, Transform Precoding Enabled, Slot Allocation and Symbol Allocation
            // take raw attribute ids, while the other settings cast their tag to int. Modulation
            // codes run from 0 to 5, plus 100 for "8 PSK", and default to 1 for "QPSK". Slot and
            // symbol allocations are strings that default to "0-Last". DMRS Scrambling ID and DMRS
            // PUSCH ID accept any int, while DMRS Number of CDM Groups is limited to 1 through 3
            // with a default of 1.
            return new List<IDriverAttribute>
            {
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, 9437222, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "Modulation Type", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_ModulationType.ToString(), PuschslotconfigFolder, autoRBDetectionIsDisabledChecker, new Dictionary<long, string>
                {
                    {0, "PI/2 BPSK" },
                    {1, "QPSK" },
                    {2, "16 QAM" },
                    {3, "64 QAM" },
                    {4, "256 QAM" },
                    {5, "1024 QAM" },
                    {100, "8 PSK" }
                }, 1, true, false),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, 9437214, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "Transform Precoding Enabled", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_TransformPrecodingEnabled.ToString(), PuschslotconfigFolder, linkDirectionIsUplinkChecker, false, true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_ReleaseVersion, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS Release Version", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_ReleaseVersion.ToString(), PuschslotconfigFolder, linkDirectionIsUplinkChecker, new Dictionary<long, string>
                {
                    {0, "Release15" },
                    {1, "Release16" }
                }, 0, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_Mapping_DMRSConfigurationType, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS Configuration Type", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_Mapping_DMRSConfigurationType.ToString(), PuschslotconfigFolder, linkDirectionIsUplinkChecker, new Dictionary<long, string>
                {
                    {0, "Type 1" },
                    {1, "Type 2" }
                }, 0, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_Mapping_PUSCHMappingType, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "Mapping Type", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_Mapping_PUSCHMappingType.ToString(), PuschslotconfigFolder, linkDirectionIsUplinkChecker, new Dictionary<long, string>
                {
                    {0, "Type A" },
                    {1, "Type B" }
                }, 0, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_Mapping_DMRSTypeAPosition, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS Type A Position", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_Mapping_DMRSTypeAPosition.ToString(), PuschslotconfigFolder, dmrsMappingIsInTypeAModeStateChecker, new Dictionary<long, string>
                {
                    {2, "2" },
                    {3, "3" }
                }, 2, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_Mapping_DMRSDuration, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS Duration", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_Mapping_DMRSDuration.ToString(), PuschslotconfigFolder, linkDirectionIsUplinkChecker, new Dictionary<long, string>
                {
                    {1, "Single-Symbol" },
                    {2, "Double-Symbol" }
                }, 1, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_Mapping_DMRSAdditionalPositions, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS Additional Positions", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_Mapping_DMRSAdditionalPositions.ToString(), PuschslotconfigFolder, linkDirectionIsUplinkChecker, new Dictionary<long, string>
                {
                    {0, "0" },
                    {1, "1" },
                    {2, "2" },
                    {3, "3" }
                }, 0, true, false),
                // Uplink antenna ports are numbered from 0, not from 1000 as on the downlink.
                AttributeFactory.CreateStringAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_AntennaPort, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS Antenna Ports", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_AntennaPort.ToString(), PuschslotconfigFolder, linkDirectionIsUplinkChecker, "0", true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_PsuedoRandomSequence_ScramblingIDMode, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS Scrambling ID Mode", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_PsuedoRandomSequence_ScramblingIDMode.ToString(), PuschslotconfigFolder, pseudoRandomSequenceChecker, new Dictionary<long, string>
                {
                    {0, "Cell ID" },
                    {1, "User Defined" }
                }, 0, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_PsuedoRandomSequence_nSCID, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS nSCID", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_PsuedoRandomSequence_nSCID.ToString(), PuschslotconfigFolder, scramblingIDFormatIsInUserDefinedModeStateChecker, new Dictionary<long, string>
                {
                    {0, "0" },
                    {1, "1" }
                }, 0, true, false),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_PsuedoRandomSequence_ScramblingID, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS Scrambling ID", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_PsuedoRandomSequence_ScramblingID.ToString(), PuschslotconfigFolder, scramblingIDFormatIsInUserDefinedModeStateChecker, 0, new DefaultMetricUnitsChecker(Units.Dimensionless), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_LowPAPRSequence_PUSCHIDMode, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS PUSCH ID Mode", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_LowPAPRSequence_PUSCHIDMode.ToString(), PuschslotconfigFolder, lowPAPRSequenceChecker, new Dictionary<long, string>
                {
                    {0, "Cell ID" },
                    {1, "User Defined" }
                }, 0, true, false),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_LowPAPRSequence_PUSCHID, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS PUSCH ID", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_LowPAPRSequence_PUSCHID.ToString(), PuschslotconfigFolder, puschIDIsInUserDefinedModeStateChecker, 0, new DefaultMetricUnitsChecker(Units.Dimensionless), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_LowPAPRSequence_GroupHoppingEnabled, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS Group Hopping Enabled", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_LowPAPRSequence_GroupHoppingEnabled.ToString(), PuschslotconfigFolder, lowPAPRSequenceChecker, false, true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_LowPAPRSequence_SequenceHoppingEnabled, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS Sequence Hopping Enabled", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_LowPAPRSequence_SequenceHoppingEnabled.ToString(), PuschslotconfigFolder, lowPAPRSequenceChecker, false, true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_DMRSPowerMode, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS Power Mode", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_DMRSPowerMode.ToString(), PuschslotconfigFolder, linkDirectionIsUplinkChecker, new Dictionary<long, string>
                {
                    {0, "CDM Groups" },
                    {1, "User Defined" }
                }, 0, true, false),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_DMRSPower, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS Power", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_DMRSPower.ToString(), PuschslotconfigFolder, scramblingPowerIsInUserDefinedModeStateChecker, 0, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.DecimalDigitsAfterRadixPoint, true),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_NumberofCDMGroups, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "DMRS Number of CDM Groups", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_NumberofCDMGroups.ToString(), PuschslotconfigFolder, linkDirectionIsUplinkChecker, 1, new DefaultMetricUnitsChecker(Units.Dimensionless), new DefaultIntegerRangeChecker(1, 3), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_Enabled, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "PTRS Enabled", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_Enabled.ToString(), PuschslotconfigFolder, linkDirectionIsUplinkChecker, false, true),
                AttributeFactory.CreateStringAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_AntennaPort, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "PTRS Antenna Ports", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_AntennaPort.ToString(), PuschslotconfigFolder, ptrsWithoutTransformPrecodingStateChecker, "0", true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_PTRSPowerMode, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "PTRS Power Mode", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_PTRSPowerMode.ToString(), PuschslotconfigFolder, ptrsEnabledStateChecker, new Dictionary<long, string>
                {
                    {0, "Standard" },
                    {1, "User Defined" }
                }, 0, true, false),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_PTRSPower, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "PTRS Power", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_PTRSPower.ToString(), PuschslotconfigFolder, new VisibilityStateChecker(new IStateChecker[] { ptrsEnabledStateChecker, new PTRSPowerModeStateChecker(AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_PTRSPowerMode.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), PTRSPowerMode.UserDefined) }), 0, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), 2, DoubleFormattingMode.DecimalDigitsAfterRadixPoint, true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_Mapping_PUSCHPTRSTimeDensity, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "PTRS Time Density", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_Mapping_PUSCHPTRSTimeDensity.ToString(), PuschslotconfigFolder, ptrsEnabledStateChecker, new Dictionary<long, string>
                {
                    {1, "1" },
                    {2, "2" },
                    {4, "4" }
                }, 1, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_Mapping_PUSCHPTRSFrequencyDensity, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "PTRS Frequency Density", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_Mapping_PUSCHPTRSFrequencyDensity.ToString(), PuschslotconfigFolder, ptrsWithoutTransformPrecodingStateChecker, new Dictionary<long, string>
                {
                    {2, "2" },
                    {4, "4" }
                }, 2, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_Mapping_PUSCHPTRSREOffset, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "PTRS RE Offset", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_Mapping_PUSCHPTRSREOffset.ToString(), PuschslotconfigFolder, ptrsWithoutTransformPrecodingStateChecker, new Dictionary<long, string>
                {
                    {0, "00" },
                    {1, "01" },
                    {2, "10" },
                    {3, "11" }
                }, 0, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_TransformPrecodingSequence_NumberofPTRSGroups, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "Number of PTRS Groups", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_TransformPrecodingSequence_NumberofPTRSGroups.ToString(), PuschslotconfigFolder, ptrsWithTransformPrecodingStateChecker, new Dictionary<long, string>
                {
                    {2, "2" },
                    {4, "4" },
                    {8, "8" }
                }, 2, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, (int)AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_TransformPrecodingSequence_SamplesperPTRSGroup, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "Samples per PTRS Group", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_PTRS_TransformPrecodingSequence_SamplesperPTRSGroup.ToString(), PuschslotconfigFolder, ptrsWithTransformPrecodingStateChecker, new Dictionary<long, string>
                {
                    {2, "2" },
                    {4, "4" }
                }, 2, true, false),
                AttributeFactory.CreateStringAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, 9437260, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "Slot Allocation", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_SlotAllocation.ToString(), PuschslotconfigFolder, linkDirectionIsUplinkChecker, "0-Last", true),
                AttributeFactory.CreateStringAttribute(AttributeAccess.DynamicRead, UpdateBehavior.AutomaticallyCleanUpOnCreation, 9437261, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpusch", index), true, false, "Symbol Allocation", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_SymbolAllocation.ToString(), PuschslotconfigFolder, linkDirectionIsUplinkChecker, "0-Last", true)
            };
        }
    }
}
