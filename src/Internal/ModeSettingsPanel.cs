/*
 * Builds the NR mode's instrument settings panel by turning fixed lists of attribute tags into
 * view-model attributes through tier-one and tier-two builders supplied by the caller. Tier-one
 * methods build their attributes at once. Each tier-two method instead returns a delegate that
 * captures the builder and the dictionaries and rebuilds its list every time it is invoked.
 * Sections mix this class's tag lists with group helpers from BaseRFSigAnModeSettingsPanel, such
 * as frequency reference, LO, trigger, bandwidth and de-embedding. The class keeps no instance
 * state; all its fields are static or const.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
#pragma warning disable SA1201
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFmx.NR.Resources;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Implements the ModeSettingsPanel.
    /// </summary>
    internal sealed class ModeSettingsPanel : BaseRFSigAnModeSettingsPanel, IModeSettingsPanelMultipleMeasurements, IModeSettingsPanel
    {
        /// <summary>
        /// Header text for the Advanced groups built in the amplitude, bandwidth and frame
        /// sections.
        /// </summary>
        private const string AdvancedBlock = "Advanced";
        private const string SubblockBlock = "Subblock";
        /// <summary>
        /// Header passed to the repeated-capability UI in CreateAdditionalModeTierTwoListItems.
        /// </summary>
        private const string Frame = "Frame";
        /// <summary>
        /// Key that names the auto-level entry in _amplitudeTier2TagsBeforeAutoLevelAndAutoLevel.
        /// </summary>
        private const string AutoLevelBlock = "Auto Level";

        /// <summary>
        /// Tier-one personality layout. Each inner array is one row of tags, and rows hold one to
        /// four entries. The values stay typed as AttributeTag and are turned into strings in
        /// CreatePersonalityTier1ViewModelAttributes, unlike the trigger layout below, which stores
        /// strings.
        /// </summary>
        private static readonly AttributeTag[][] _personalitySectionTier1Tags =
        {
            new AttributeTag[] { AttributeTag.CenterFrequency, AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier },
            new AttributeTag[] { AttributeTag.ReferenceLevel, AttributeTag.AutoLevel_ActionButton },
            new AttributeTag[] { AttributeTag.LinkDirection, AttributeTag.FrequencyRangeOfFirstSubblock },
            new AttributeTag[] { AttributeTag.DownlinkChannelConfigurationMode },
            new AttributeTag[] { AttributeTag.ComponentCarrier_DownlinkTestModel_ForFirstCarrier, AttributeTag.ComponentCarrier_DownlinkTestModelModulationType_ForFirstCarrier },
            new[] { AttributeTag.ComponentCarrier_BandwidthPart_FirstSubcarrierSpacing, AttributeTag.ComponentCarrier_Uplink_BandwidthPart_PUSCH_FirstModulationType, AttributeTag.ComponentCarrier_Downlink_BandwidthPart_PDSCH_FirstModulationType, AttributeTag.ComponentCarrier_DownlinkTestModelDuplexScheme_ForFirstCarrier },
            new[] { AttributeTag.ComponentCarrier_Uplink_BandwidthPart_FirstPUSCH_TransformPrecodingEnabled },
            new[] { AttributeTag.ComponentCarrier_Uplink_BandwidthPart_PUSCH_SlotConfiguration_FirstSlotAllocation, AttributeTag.ComponentCarrier_Uplink_BandwidthPart_PUSCH_SlotConfiguration_FirstSymbolAllocation },
            new[] { AttributeTag.ComponentCarrier_Uplink_BandwidthPart_PUSCH_FirstResourceBlockOffset, AttributeTag.ComponentCarrier_Uplink_BandwidthPart_PUSCH_FirstNumberofResourceBlocks },
            new[] { AttributeTag.ComponentCarrier_Downlink_BandwidthPart_PDSCH_SlotConfiguration_FirstSlotAllocation, AttributeTag.ComponentCarrier_Downlink_BandwidthPart_PDSCH_SlotConfiguration_FirstSymbolAllocation },
            new[] { AttributeTag.ComponentCarrier_Downlink_BandwidthPart_PDSCH_FirstResourceBlockOffset, AttributeTag.ComponentCarrier_Downlink_BandwidthPart_PDSCH_FirstNumberofResourceBlocks }
        };

        /// <summary>
        /// One row of four trigger tags. The same four tags are also listed in _triggerTier2Tags.
        /// </summary>
        private static readonly string[][] _triggerSectionTier1Tags =
        {
            new[] {AttributeTag.Trigger_IQPowerEdge_Level.ToString(),
                   AttributeTag.Trigger_Delay.ToString(),
                   AttributeTag.Trigger_MinimumQuietTime_Duration.ToString(),
                   AttributeTag.Trigger_DigitalEdge_Source.ToString()}
        };

        /// <summary>
        /// Header-less amplitude group. ReferenceLevel also appears in the tier-one personality
        /// layout.
        /// </summary>
        private static readonly IList<string> _amplitudeTier2Tags = new List<string>()
        {
            AttributeTag.ReferenceLevel.ToString(),
            AttributeTag.ExternalAttenuation.ToString(),
            AttributeTag.ReferenceLevelHeadroom.ToString()
        };

        private static readonly IList<string> _autoLevelTier2Tags = new List<string>()
        {
            AttributeTag.AutoLevel_ActionButton.ToString(),
            AttributeTag.AutoLevel_Measurement_Interval.ToString()
        };

        /// <summary>
        /// Flat tier-two trigger list. The last entry comes from InstrAttributeTag rather than
        /// AttributeTag, and it is resolved through the same attributeDictionary.
        /// </summary>
        private static readonly IList<string> _triggerTier2Tags = new List<string>()
        {
            AttributeTag.Trigger_Type.ToString(),
            AttributeTag.Trigger_IQPowerEdge_Source.ToString(),
            AttributeTag.Trigger_IQPowerEdge_LevelType.ToString(),
            AttributeTag.Trigger_IQPowerEdge_Level.ToString(),
            AttributeTag.Trigger_IQPowerEdge_Slope.ToString(),
            AttributeTag.Trigger_DigitalEdge_Source.ToString(),
            AttributeTag.Trigger_DigitalEdge_Edge.ToString(),
            AttributeTag.Trigger_Delay.ToString(),
            AttributeTag.Trigger_MinimumQuietTime_Mode.ToString(),
            AttributeTag.Trigger_MinimumQuietTime_Duration.ToString(),
            InstrAttributeTag.TriggerOutputTerminals.ToString()
        };

        /// <summary>
        /// Non-repeated frame settings, added after the subblock collection in
        /// CollectFrameViewModelAttributes.
        /// </summary>
        private static readonly IList<string> _commonFrameConfigurationTags = new List<string>()
        {
            AttributeTag.CenterFrequency.ToString(),
            AttributeTag.LinkDirection.ToString(),
            AttributeTag.SignalDetection_AutoResourceBlockDetectionEnabled.ToString(),
            AttributeTag.SignalDetection_AutoCellIDDetectionEnabled.ToString(),
            AttributeTag.AutoIncrementCellIDEnabled.ToString(),
            AttributeTag.gNodeBCategory.ToString(),
            AttributeTag.gNodeBType.ToString(),
            AttributeTag.TransmitAntennatoAnalyze.ToString(),
            AttributeTag.PowerClass.ToString(),
            AttributeTag.PIby2BPSK_Power_Boost_Enabled.ToString(),
            AttributeTag.DownlinkChannelConfigurationMode.ToString(),
        };

        /// <summary>
        /// Tags for the Advanced group at the end of the frame list.
        /// </summary>
        private static readonly IList<string> _frameAdvancedConfigurationTags = new List<string>()
        {
            AttributeTag.Advanced_AcquisitionBandwidthOptimizationEnabled.ToString(),
            AttributeTag.Advanced_TransmitterArchitecture.ToString(),
            AttributeTag.Advanced_PhaseCompensation.ToString(),
            AttributeTag.Advanced_ReferenceGridAlignmentMode.ToString(),
            AttributeTag.Advanced_GridSizeMode.ToString()
        };

        /// <summary>
        /// Maps each group key to its tag list: string.Empty holds the amplitude tags and
        /// AutoLevelBlock holds the auto-level tags. ToList gives each entry its own list, separate
        /// from the static source lists.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _amplitudeTier2TagsBeforeAutoLevelAndAutoLevel = new Dictionary<string, IList<string>>()
        {
            { string.Empty, _amplitudeTier2Tags.ToList() },
            { AutoLevelBlock, _autoLevelTier2Tags.ToList() },
        };

        /// <summary>
        /// Center frequency and frequency settling, which come first in the frequency tier-two
        /// list, ahead of the base-class groups.
        /// </summary>
        private static readonly IList<string> _frequencyTier2TagsWithEmptyHeader = new List<string>()
        {
            AttributeTag.CenterFrequency.ToString(),
            InstrAttributeTag.FrequencySettling.ToString()
        };

        /// <summary>
        /// Passes both attribute infos straight to the base panel.
        /// </summary>
        public ModeSettingsPanel(RFmxAttributeInfo selectedPortAttributeInfo, RFmxAttributeInfo deembeddingFilePathAttributeInfo)
            : base(selectedPortAttributeInfo, deembeddingFilePathAttributeInfo)
        {
        }

        /// <inheritdoc />
        public override string ModeName => "NR";

        /// <inheritdoc />
        public string PersonalityTier2PanelIdentifier => Strings.NRLabel;

        /// <inheritdoc />
        public IEnumerable<IViewModelAttribute> CreatePersonalityTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The builder receives the rows as sequences of strings, so the row structure is kept.
            // For example, the second row becomes "ReferenceLevel" and "AutoLevel_ActionButton",
            // because enum ToString returns the member name.
            var attributes = new List<IViewModelAttribute>();

            attributes.AddRange(
                tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                    _personalitySectionTier1Tags.Select(row => row.Select(column => column.ToString())),
                    attributeDictionary));

            return attributes;
        }

        public override void CreateTriggerSection(ISettingsPanelViewModelAttributeBuilder builder, ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Func<IEnumAttribute<long>, IBooleanAttribute, IDisposable> createTriggerHeaderSectionAction)
        {
            // The tier-one trigger items are built before the header section is opened, so only
            // AddItem runs inside it.
            var attributes = new List<IViewModelAttribute>();

            attributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_triggerSectionTier1Tags, attributeDictionary));

            // The indexer throws KeyNotFoundException if the trigger type tag or the force-trigger
            // tag is missing. Each as cast yields null when the entry exists but has another type.
            // The using block disposes the returned IDisposable only after the last item is added.
            using (createTriggerHeaderSectionAction.Invoke(attributeDictionary[AttributeTag.Trigger_Type.ToString()] as IEnumAttribute<long>, attributeDictionary[ForceTriggerAttribute.ForceTriggerAttributeTag] as IBooleanAttribute))
            {
                foreach (var item in attributes)
                {
                    builder.AddItem(item);
                }
            }
        }

        /// <inheritdoc />
        public ViewModelAttributeListCreatorDelegate CreateFrequencyTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // On every call the lambda builds a new list, in this order: the header-less frequency
            // tags, frequency reference, LO, repeated LO, then the frequency settling group. Only
            // the repeated LO group reads attributeCollectionDictionary.
            return () =>
            {
                var attributes = new List<IViewModelAttribute>();

                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_frequencyTier2TagsWithEmptyHeader, attributeDictionary));
                attributes.AddRange(CreateInstrumentTier2FrequencyReferenceGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
                attributes.AddRange(CreateInstrumentTier2LOGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
                attributes.AddRange(CreateInstrumentTier2RepeatedLOGroup(tierTwoSettingsPanelBuilder, attributeCollectionDictionary));
                attributes.AddRange(CreateInstrumentTier2FrequencySettlingGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                return attributes;
            };
        }

        /// <inheritdoc />
        public ViewModelAttributeListCreatorDelegate CreateAmplitudeTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Amplitude order: the header-less amplitude group and the Auto Level group from the
            // dictionary, then the de-embedding attributes, then an Advanced group filled by
            // GetAmplitudeTier2Attributes.
            return () =>
            {
                var attributes = new List<IViewModelAttribute>();

                attributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(
                        attributeDictionary,
                        _amplitudeTier2TagsBeforeAutoLevelAndAutoLevel));
                // base. calls the BaseRFSigAnModeSettingsPanel implementation directly, even if
                // this class later overrides the method.
                attributes.AddRange(base.CreateDeembeddingViewModelAttributeList(tierTwoSettingsPanelBuilder, attributeDictionary));
                attributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(
                        AdvancedBlock,
                        GetAmplitudeTier2Attributes(tierTwoSettingsPanelBuilder, attributeDictionary)));

                return attributes;
            };
        }

        public ViewModelAttributeListCreatorDelegate CreateBandwidthTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Bandwidth defines no tags of its own. It returns the base bandwidth group, with
            // AdvancedBlock passed as a header argument.
            return () =>
            {
                return CreateInstrumentTier2BandwidthGroup(tierTwoSettingsPanelBuilder, attributeDictionary, AdvancedBlock);
            };
        }

        public override ViewModelAttributeListCreatorDelegate CreateTriggerTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The flat trigger tags come first, followed by the base class's start-trigger and
            // advance-trigger groups.
            return () =>
            {
                var attributes = new List<IViewModelAttribute>();

                attributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_triggerTier2Tags, attributeDictionary));
                attributes.AddRange(CreateInstrumentTier2StartTriggerGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
                attributes.AddRange(CreateInstrumentTier2AdvanceTriggerGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                return attributes;
            };
        }

        public override IEnumerable<IInstrumentPanelsTierTwoListItem> CreateAdditionalModeTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Returns one list item: a repeated-capability UI labelled with Strings.NRLabel,
            // headed Frame and driven by the subblock index collection. The indexer throws
            // KeyNotFoundException if that collection is absent. The non-repeated groups are
            // produced only when the builder invokes the delegate.
            return new[]
            {
                tierTwoSettingsPanelBuilder.CreateRepeatedCapabilityUI(
                                Strings.NRLabel,
                                Frame,
                                new[] { attributeCollectionDictionary[AttributeTag.SubblockIndex.ToString()] },
                                createAttributesForNonRepeatedCapabilityGroupsDelegate: () =>
                                {
                                    return CollectFrameViewModelAttributes(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
                                })
            };
        }

        private IEnumerable<IViewModelAttribute> CollectFrameViewModelAttributes(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Order: the subblock collection attributes, then the common frame tags, then the
            // Advanced frame group.
            var attributes = new List<IViewModelAttribute>();

            // NumberofSubblocks is listed as a header the builder should not insert into the view
            // while it expands the subblock collection.
            var headersToNotInsertToView = new List<string>() { AttributeTag.NumberofSubblocks.ToString() };
            attributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.SubblockIndex.ToString(), attributeCollectionDictionary, headersToNotInsertToView));
            attributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_commonFrameConfigurationTags, attributeDictionary));
            attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(AdvancedBlock, tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_frameAdvancedConfigurationTags, attributeDictionary)));

            return attributes;
        }
    }
}
