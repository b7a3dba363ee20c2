/*
 * Lays out the NR SEM settings in two tiers. Tier one shows, in order, the uplink and downlink
 * mask types, the sweep-time auto/manual pair, and the averaging enable and count. Tier two is
 * produced by a delegate. When invoked, it builds the header-less top-level settings first, then
 * Subblock, Carrier and Offset groups drawn from repeated attribute collections, then a Sweep Time
 * group, and finally the Averaging and Advanced groups. All tag tables are static and are turned
 * into attribute name strings before they reach the panel builders.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Sem.Internal
{
    /// <summary>
    /// Helper class to create all settings for the SEM measurement
    /// </summary>
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// Information for second tier attribute names
        /// </summary>
        private const string SubblockBlock = "Subblock";

        private const string CarrierBlock = "Carrier";
        private const string OffsetBlock = "Offset";
        /// <summary>
        /// Header of the tier-two group only; tier one shows the sweep-time pair without a group.
        /// </summary>
        private const string SweepTimeGroup = "Sweep Time";
        private const string AveragingGroup = "Averaging";
        private const string AdvancedGroup = "Advanced";

        /// <summary>
        /// Nested as an array of tag arrays because the tier-one builder takes a sequence of
        /// sequences. Here there is one inner array, holding both mask types.
        /// </summary>
        private static readonly AttributeTag[][] _tier1TagsBeforeSweepTime = new[]
        {
            new[]
            {
                AttributeTag.SEM_UplinkMaskType,
                AttributeTag.SEM_DownlinkMaskType
            }
        };

        /// <summary>
        /// Shown after the sweep-time pair in tier one; averaging type is left to the tier-two
        /// Averaging group.
        /// </summary>
        private static readonly AttributeTag[][] _tier1TagsAfterSweepTime = new[]
        {
            new[]
            {
                AttributeTag.SEM_Averaging_Enabled,
                AttributeTag.SEM_Averaging_Count
            }
        };

        /// <summary>
        /// Added to tier two ahead of every group and without a header. As a result, the mask types
        /// appear in both tiers, while DeltaF maximum appears only in tier two.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithEmptyHeader = new[]
        {
            AttributeTag.SEM_UplinkMaskType,
            AttributeTag.SEM_DownlinkMaskType,
            AttributeTag.SEM_DeltaF_Maximum
        };

        /// <summary>
        /// Pairs the auto tag with the manual interval tag, as the tuple element names state. The
        /// same list feeds tier one and the tier-two Sweep Time group.
        /// </summary>
        private static readonly List<(string auto, string manual)> _sweepTimeTagsWithAutoSwitch =
            new List<(string auto, string manual)>
            {
                (AttributeTag.SEM_SweepTime_Auto.ToString(), AttributeTag.SEM_SweepTime_Interval.ToString())
            };

        /// <summary>
        /// Same auto/manual pairing, applied to offset frequency definition. It is read from the
        /// repeated collections rather than from attributeDictionary.
        /// </summary>
        private static readonly List<(string auto, string manual)> _frequencyDefinitionTagsWithAutoSwitch =
            new List<(string auto, string manual)>
            {
                (AttributeTag.SEM_Offset_FrequencyDefinition_Auto.ToString(), AttributeTag.SEM_Offset_FrequencyDefinition.ToString())
            };

        /// <summary>
        /// Averaging type appears only here, so tier two adds it to the enable and count already
        /// shown in tier one.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingAttributeTags =
        {
            AttributeTag.SEM_Averaging_Enabled,
            AttributeTag.SEM_Averaging_Count,
            AttributeTag.SEM_Averaging_Type
        };

        /// <summary>
        /// Read from the repeated collection found under the SEM subblock index tag. The carrier
        /// and offset tables below use that same key.
        /// </summary>
        private static readonly string[] _subblockConfigTags =
        {
            AttributeTag.SEM_SubblockIndex.ToString(),
            AttributeTag.SEM_SubblockAggregatedChannelBandwidth.ToString()
        };

        private static readonly string[] _carrierConfigTags =
        {
            AttributeTag.SEM_ComponentCarrier_CarrierIndex.ToString(),
            AttributeTag.SEM_ComponentCarrier_RatedOutputPower.ToString()
        };

        /// <summary>
        /// Offset tags are split around frequency definition so that its auto/manual pair lands
        /// between sideband and start frequency inside the Offset group.
        /// </summary>
        private static readonly string[] _offsetConfigTagsPreFrequencyDefinition =
        {
            AttributeTag.SEM_Offset_NumberOfOffsets.ToString(),
            AttributeTag.SEM_Offset_OffsetIndex.ToString(),
            AttributeTag.SEM_Offset_Sideband.ToString()
        };

        private static readonly string[] _offsetConfigTagsPostFrequencyDefinition =
        {
            AttributeTag.SEM_Offset_StartFrequency.ToString(),
            AttributeTag.SEM_Offset_StopFrequency.ToString(),
            AttributeTag.SEM_Offset_RBWFilter_Bandwidth.ToString(),
            AttributeTag.SEM_Offset_RBWFilter_Type.ToString(),
            AttributeTag.SEM_Offset_BandwidthIntegral.ToString(),
            AttributeTag.SEM_Offset_LimitFailMask.ToString(),
            AttributeTag.SEM_Offset_AbsoluteLimit_Start.ToString(),
            AttributeTag.SEM_Offset_AbsoluteLimit_Stop.ToString(),
            AttributeTag.SEM_Offset_RelativeLimit_Start.ToString(),
            AttributeTag.SEM_Offset_RelativeLimit_Stop.ToString()
        };

        /// <summary>
        /// Includes the all-traces-enabled tag, which is also one of the two attributes that decide
        /// SEM trace availability.
        /// </summary>
        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.SEM_FFT_Window,
            AttributeTag.SEM_AmplitudeCorrectionType,
            AttributeTag.SEM_AllTracesEnabled
        };

        /// <summary>
        /// Maps each remaining tier-two group header to its tag names. It must be declared after
        /// the two tag arrays it reads, since static fields initialize in textual order.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup =
            new Dictionary<string, IList<string>>
            {
                { AveragingGroup, _tier2AveragingAttributeTags.Select(x => x.ToString()).ToList() },
                { AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList() }
            };

        /// <inheritdoc/>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The order of the three AddRange calls fixes the order of the returned list: mask
            // types, then sweep time, then averaging.
            var attributes = new List<IViewModelAttribute>();
            attributes.AddRange(
                tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                    _tier1TagsBeforeSweepTime.Select(row => row.Select(column => column.ToString())),
                    attributeDictionary));
            // Sweep time is built by the auto-composite helper from its (auto, manual) pair rather
            // than as two plain tags.
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(
                attributeDictionary,
                _sweepTimeTagsWithAutoSwitch));
            attributes.AddRange(
                tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                    _tier1TagsAfterSweepTime.Select(row => row.Select(column => column.ToString())),
                    attributeDictionary));
            return attributes;
        }

        /// <inheritdoc/>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Nothing inside this lambda runs when CreateTierTwoListItems is called. It captures
            // the builder and both dictionaries, and builds a new list each time it is invoked.
            ViewModelAttributeListCreatorDelegate tier2Attributes = () =>
            {
                var attributes = new List<IViewModelAttribute>();
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                    _tier2TagsWithEmptyHeader.Select(x => x.ToString()),
                    attributeDictionary));
                // Subblock, Carrier and Offset settings all come from the repeated collection
                // stored under the subblock index tag in attributeCollectionDictionary.
                var subblockViewModelAttributes = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SubblockBlock,
                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.SEM_SubblockIndex.ToString(),
                        attributeCollectionDictionary,
                        _subblockConfigTags));
                attributes.AddRange(subblockViewModelAttributes);
                var carrierViewModelAttributes = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(CarrierBlock,
                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.SEM_SubblockIndex.ToString(),
                        attributeCollectionDictionary,
                        _carrierConfigTags));
                attributes.AddRange(carrierViewModelAttributes);

                // Offset attributes are gathered in three parts: plain tags before the
                // frequency-definition pair, the pair itself, then the remaining tags. The whole
                // set is then wrapped in a single Offset group.
                var offsetViewModelAttributes = new List<IViewModelAttribute>();
                offsetViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.SEM_SubblockIndex.ToString(),
                    attributeCollectionDictionary,
                    _offsetConfigTagsPreFrequencyDefinition));
                offsetViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributesFromCollection(
                    attributeCollectionDictionary,
                    AttributeTag.SEM_SubblockIndex.ToString(),
                    _frequencyDefinitionTagsWithAutoSwitch));
                offsetViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.SEM_SubblockIndex.ToString(),
                    attributeCollectionDictionary,
                    _offsetConfigTagsPostFrequencyDefinition));
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(OffsetBlock, offsetViewModelAttributes));
                // The same sweep-time pair that tier one shows, wrapped here in its own group.
                var sweepTimeAttributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(
                    attributeDictionary,
                    _sweepTimeTagsWithAutoSwitch);
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, sweepTimeAttributes));
                // Averaging and Advanced groups come last, built from _tier2TagsByGroup.
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(
                    attributeDictionary,
                    _tier2TagsByGroup));
                return attributes;
            };

            // Returns a single tier-two list item labelled with the SEM string. It is given
            // Measurement.MeasurementName and the deferred attribute builder.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
                    Strings.SEM,
                    Measurement.MeasurementName,
                    tier2Attributes)
            };
        }
    }
}
