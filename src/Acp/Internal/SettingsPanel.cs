/*
 * Lays out the NR ACP settings in two tiers of the instrument panel. Tier 1 is built directly from
 * the non-repeated attributes: the sweep time auto/value composite followed by the averaging row.
 * Tier 2 is wrapped in a delegate inside a single list item, and each call of the delegate builds,
 * in this order, an unlabeled channel configuration group, subblock, carrier and offset groups
 * drawn from repeated collections, RBW and sweep time groups, and then the averaging, FFT and
 * advanced groups from _tier2TagsByGroup. Every tag array and pair list is static and shared by
 * all instances.
 */
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Acp.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// Group headings shown in tier 2; the last three are also keys of _tier2TagsByGroup.
        /// </summary>
        private const string SubblockBlock = "Subblock Settings";
        private const string CarrierBlock = "Carrier Settings";
        private const string OffsetBlock = "Offset Settings";
        private const string RBWGroup = "RBW";
        private const string SweepTimeGroup = "Sweep Time";
        private const string AveragingGroup = "Averaging";
        private const string FFTTier2GroupLabel = "FFT";
        private const string AdvancedGroup = "Advanced";

        /// <summary>
        /// Jagged array: each inner array is one row of tier 1, so averaging enabled and count sit
        /// together on a single row.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags =
        {
            new [] { AttributeTag.ACP_Averaging_Enabled, AttributeTag.ACP_Averaging_Count }
        };

        /// <summary>
        /// Shown under an empty heading at the top of tier 2.
        /// </summary>
        private static readonly string[] _tier2TagsWithEmptyHeader =
        {
            AttributeTag.ACP_ChannelConfigurationType.ToString()
        };

        /// <summary>
        /// The subblock index tag is listed here and also used as the index tag when this
        /// collection is read, so it shows as a setting as well as selecting the instance.
        /// </summary>
        private static readonly string[] _subblockConfigTags =
        {
            AttributeTag.ACP_SubblockIndex.ToString(),
            AttributeTag.ACP_SubblockIntegrationBandwidth.ToString(),
            AttributeTag.ACP_SubblockOffset.ToString(),
            AttributeTag.ACP_Offset_ChannelSpacingAdjustment.ToString()
        };

        /// <summary>
        /// Read with the subblock index tag as the index, like the subblock and offset groups.
        /// </summary>
        private static readonly string[] _carrierConfigTags =
        {
            AttributeTag.ACP_ComponentCarrier_CarrierIndex.ToString(),
            AttributeTag.ACP_ComponentCarrier_IntegrationBandwidth.ToString()
        };

        private static readonly string[] _offsetConfigTags =
        {
            AttributeTag.ACP_Offset_NumberofOffsets.ToString(),
            AttributeTag.ACP_Offset_OffsetIndex.ToString(),
            AttributeTag.ACP_Offset_Frequency.ToString(),
            AttributeTag.ACP_Offset_IntegrationBandwidth.ToString(),
            AttributeTag.ACP_Offset_Sideband.ToString()
        };

        /// <summary>
        /// Each auto-switch pair puts the auto flag first and the value it governs second; the
        /// builder turns each pair into one composite control.
        /// </summary>
        private static readonly List<(string, string)> _tier2RBWTagsWithAutoSwitch = new List<(string, string)>()
        {
            (AttributeTag.ACP_RBWFilter_AutoBandwidth.ToString(), AttributeTag.ACP_RBWFilter_Bandwidth.ToString())
        };

        /// <summary>
        /// Used for both tier 1 and tier 2, so sweep time appears in both panels.
        /// </summary>
        private static readonly List<(string, string)> _sweepTimeTagsWithAutoSwitch = new List<(string, string)>()
        {
            (AttributeTag.ACP_SweepTime_Auto.ToString(), AttributeTag.ACP_SweepTime_Interval.ToString())
        };

        /// <summary>
        /// Enabled and count also appear on tier 1, so these two attributes are shown twice.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingAttributeTags = new []
        {
            AttributeTag.ACP_Averaging_Enabled,
            AttributeTag.ACP_Averaging_Count,
            AttributeTag.ACP_Averaging_Type
        };

        private static readonly AttributeTag[] _tier2FFTAttributeTags = new []
        {
            AttributeTag.ACP_FFT_OverlapMode,
            AttributeTag.ACP_FFT_Overlap
        };

        private static readonly AttributeTag[] _tier2AdvancedTags = new []
        {
            AttributeTag.ACP_PowerUnits,
            AttributeTag.ACP_MeasurementMethod,
            AttributeTag.ACP_Advanced_SequentialFFTSize,
            AttributeTag.ACP_NoiseCompensationEnabled,
            AttributeTag.ACP_NoiseCompensationType,
            AttributeTag.ACP_FFT_Window,
            AttributeTag.ACP_AmplitudeCorrectionType,
            AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto,
            AttributeTag.ACP_Advanced_NearIFOutputPowerOffset,
            AttributeTag.ACP_Advanced_FarIFOutputPowerOffset,
            AttributeTag.ACP_AllTracesEnabled
        };

        /// <summary>
        /// One auto/count pair per offset family; these composites come from repeated collections
        /// indexed by subblock, not from the non-repeated dictionary.
        /// </summary>
        private static readonly List<(string, string)> _offsetRepeatedConfigTagsWithAutoSwitch = new List<(string, string)>()
        {
            (AttributeTag.ACP_Offset_Auto_NumberofUTRAOffsets.ToString(), AttributeTag.ACP_Offset_NumberofUTRAOffsets.ToString()),
            (AttributeTag.ACP_Offset_Auto_NumberofEUTRAOffsets.ToString(), AttributeTag.ACP_Offset_NumberofEUTRAOffsets.ToString()),
            (AttributeTag.ACP_Offset_Auto_NumberofNROffsets.ToString(), AttributeTag.ACP_Offset_NumberofNROffsets.ToString()),
            (AttributeTag.ACP_Offset_Auto_NumberofENDCOffsets.ToString(), AttributeTag.ACP_Offset_NumberofENDCOffsets.ToString())
        };

        /// <summary>
        /// Keys are the group headings and values the tag strings for
        /// CreateGroupViewModelAttributes; the tags are converted to strings once, when the type is
        /// initialized.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup = new Dictionary<string, IList<string>>()
        {
            {AveragingGroup, _tier2AveragingAttributeTags.Select(x=>x.ToString()).ToList()},
            {FFTTier2GroupLabel, _tier2FFTAttributeTags.Select(x=>x.ToString()).ToList()},
            {AdvancedGroup, _tier2AdvancedTags.Select(x=>x.ToString()).ToList()}
        };

        /// <summary>
        /// Creates view model attributes to populate the tier 1 panel.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">Tier one setting builder.</param>
        /// <param name="attributeDictionary">Dictionary of non-repeated attributes.</param>
        /// <param name="attributeCollectionDictionary">Dictionary of repeated attributes.</param>
        /// <returns>Tier 1 view model attributes.</returns>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
                                                                                Dictionary<string, IDriverAttribute> attributeDictionary,
                                                                                Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Sweep time comes first, then the averaging row, so the sweep time composite appears
            // ahead of averaging in tier 1.
            List<IViewModelAttribute> viewModelAttributes = new List<IViewModelAttribute>();

            viewModelAttributes.AddRange(
                tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));
            // Each row of AttributeTag values is converted to tag strings, keeping the row shape
            // the builder expects.
            viewModelAttributes.AddRange(
                tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                    _tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary));

            return viewModelAttributes;
        }

        /// <summary>
        /// Creates a list of TierTwoListItems to populate the Tier 2 panel.
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">Tier two setting panel builder.</param>
        /// <param name="attributeDictionary">Dictionary of non-repeated attributes.</param>
        /// <param name="attributeCollectionDictionary">Dictionary of repeated attributes.</param>
        /// <returns>Tier 2 view model attributes.</returns>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
                                                                                    Dictionary<string, IDriverAttribute> attributeDictionary,
                                                                                    Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The tier 2 attributes are assembled only when the returned list item invokes this
            // delegate, and each invocation builds a fresh list from the dictionaries captured
            // here.
            ViewModelAttributeListCreatorDelegate viewModelAttributeListCreatorDelegate = () =>
            {
                var tier2ViewModelAttributes = new List<IViewModelAttribute>();

                tier2ViewModelAttributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(
                        string.Empty,
                        tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2TagsWithEmptyHeader, attributeDictionary)));

                // Repeated settings are read from attributeCollectionDictionary using the subblock
                // index tag, so one group covers all subblock instances.
                var subblockGroup = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(
                    SubblockBlock,
                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(
                        AttributeTag.ACP_SubblockIndex.ToString(),
                        attributeCollectionDictionary,
                        _subblockConfigTags));
                tier2ViewModelAttributes.AddRange(subblockGroup);

                var carrierGroup = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(
                    CarrierBlock,
                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(
                        AttributeTag.ACP_SubblockIndex.ToString(),
                        attributeCollectionDictionary,
                        _carrierConfigTags));
                tier2ViewModelAttributes.AddRange(carrierGroup);

                // The offset auto/count composites are added before the plain offset settings so
                // they come first in the Offset group.
                var offsetAttributes = new List<IViewModelAttribute>();
                offsetAttributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributesFromCollection(
                        attributeCollectionDictionary,
                        AttributeTag.ACP_SubblockIndex.ToString(),
                        _offsetRepeatedConfigTagsWithAutoSwitch));
                offsetAttributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(
                        AttributeTag.ACP_SubblockIndex.ToString(),
                        attributeCollectionDictionary,
                        _offsetConfigTags));
                var offsetConfigGroup = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(OffsetBlock, offsetAttributes);
                tier2ViewModelAttributes.AddRange(offsetConfigGroup);

                var rbwGroup = new List<IViewModelAttribute>();
                // Auto bandwidth/bandwidth composite first, then RBW filter type wrapped as a
                // one-item sequence.
                rbwGroup.AddRange(
                    tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2RBWTagsWithAutoSwitch));
                rbwGroup.AddRange(
                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(AttributeTag.ACP_RBWFilter_Type.ToString().ToEnumerable(), attributeDictionary));
                tier2ViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, rbwGroup));

                // The same sweep time composite as tier 1 is built again for tier 2.
                var sweepTimeAttributes =
                    tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch);

                tier2ViewModelAttributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, sweepTimeAttributes));

                // The averaging, FFT and advanced groups are added last, below the sweep time
                // group.
                tier2ViewModelAttributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroup));

                return tier2ViewModelAttributes;
            };

            // Only one item is returned, so tier 2 shows ACP as a single entry whose content comes
            // from the delegate.
            return new[] { InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.ACP, Measurement.MeasurementName, viewModelAttributeListCreatorDelegate) };
        }
    }
}
