/*
 * Builds the channel power settings panel in two tiers from static tag tables, converting each tag
 * enum to a string to look it up in attributeDictionary. Tier one holds the sweep time
 * auto/interval composite followed by averaging enabled and count. Tier two is a single list item
 * whose attributes come from a delegate, which builds them in this order: an untitled integration
 * bandwidth type group, then the RBW, Sweep Time, Averaging and Advanced groups. Sweep time and
 * two averaging tags appear in both tiers.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Chp.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        #region Group Members

        private const string CarrierBlock = "Component Carrier";
        private const string SubblockBlock = "Subblock";
        /// <summary>
        /// Group titles are shown as headers in tier two; AveragingGroup and AdvancedGroup also
        /// serve as dictionary keys below.
        /// </summary>
        private const string RBWGroup = "RBW";
        private const string SweepTimeGroup = "Sweep Time";
        private const string AveragingGroup = "Averaging";
        private const string AdvancedGroup = "Advanced";

        #endregion Group Members

        #region Tier One Members

        /// <summary>
        /// Each inner array is passed to CreateViewModelAttributesFromTags as its own string
        /// sequence; there is a single inner array here with two tags.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags = new[]
        {
            new[] { AttributeTag.CHP_Averaging_Enabled, AttributeTag.CHP_Averaging_Count }
        };

        #endregion Tier One Members

        #region Tier Two Members

        /// <summary>
        /// Passed under an empty group title at the top of tier two.
        /// </summary>
        private static readonly string[] _tier2TagsWithEmptyHeader = new[]
        {
            AttributeTag.CHP_IntegrationBandwidthType.ToString()
        };

        /// <summary>
        /// Each tuple pairs an auto tag with the numeric tag for
        /// CreateAutoCompositeViewModelAttributes.
        /// </summary>
        private static readonly List<(string auto, string numeric)> _tier2RBWTagsWithAutoSwitch
         = new List<(string, string)>
        {
            (AttributeTag.CHP_RBWFilter_AutoBandwidth.ToString(), AttributeTag.CHP_RBWFilter_Bandwidth.ToString())
        };

        /// <summary>
        /// Used by both tiers, so the sweep time controls appear on both.
        /// </summary>
        private static readonly List<(string auto, string numeric)> _sweepTimeTagsWithAutoSwitch
         = new List<(string, string)>
        {
            (AttributeTag.CHP_SweepTime_Auto.ToString(), AttributeTag.CHP_SweepTime_Interval.ToString())
        };

        /// <summary>
        /// Enabled and count are also in tier one; the averaging type appears only in tier two.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingAttributeTags =
        {
            AttributeTag.CHP_Averaging_Enabled,
            AttributeTag.CHP_Averaging_Count,
            AttributeTag.CHP_Averaging_Type
        };

        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.CHP_FFT_Window,
            AttributeTag.CHP_AmplitudeCorrectionType,
            AttributeTag.CHP_AllTracesEnabled
        };

        /// <summary>
        /// The key is the group title passed to CreateGroupViewModelAttributes; with a single
        /// entry, dictionary ordering has no effect.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupBeforeSubblock =
            new Dictionary<string, IList<string>>
            {
                {
                    AveragingGroup, _tier2AveragingAttributeTags.Select(x => x.ToString()).ToList()
                }
            };

        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupAfterCarrier =
            new Dictionary<string, IList<string>>
            {
                {
                    AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList()
                }
            };

        public SettingsPanel()
        {
        }

        #endregion Tier Two Members

        #region Interface Implementation

        /// <summary>
        /// Sweep time comes first, then the averaging row; AddRange keeps the builder's output
        /// order.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>(); //NOTE: VM = ViewModel

            viewModelAttributes.AddRange(
                tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));
            viewModelAttributes.AddRange(
                tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                    _tier1Tags.Select(row => row.Select(column => column.ToString())),
                    attributeDictionary));

            return viewModelAttributes;
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Nothing here runs until the list item invokes the delegate, and each invocation
            // builds a new list.
            ViewModelAttributeListCreatorDelegate viewModelAttributesCreator =
                () =>
                {
                    var viewModelAttributes = new List<IViewModelAttribute>(); // NOTE: VM = ViewModel

                    // An empty title places integration bandwidth type above the named groups.
                    viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder
                                                    .CreateGroupWithAttributes(string.Empty, 
                                                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2TagsWithEmptyHeader, attributeDictionary)));

                    // The RBW group holds the auto/bandwidth composite followed by the filter type
                    // attribute.
                    var rbwGroupAttributes = new List<IViewModelAttribute>();
                    rbwGroupAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2RBWTagsWithAutoSwitch));
                    rbwGroupAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(new[] { AttributeTag.CHP_RBWFilter_Type.ToString() }, attributeDictionary));
                    viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, rbwGroupAttributes));

                    var swpTimeAttributes = tierTwoSettingsPanelBuilder
                        .CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch);
                    viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, swpTimeAttributes));

                    // Added before the advanced group, so averaging appears above FFT window,
                    // amplitude correction and all-traces settings.
                    viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupBeforeSubblock));

                    viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupAfterCarrier));

                    return viewModelAttributes;
                };


            // Returns exactly one tier-two item, labeled with the CHP short string and the
            // measurement name.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
                    Resources.Strings.CHP, 
                    Measurement.MeasurementName, 
                    viewModelAttributesCreator)
            };
        }

        #endregion Interface Implementation
    }
}
