/*
 * Builds the OBW settings panels from dictionaries of attributes keyed by tag string. Tier one
 * shows the sweep-time auto/interval pair followed by averaging enabled and count. Tier two
 * returns one list item whose delegate, when invoked, assembles groups in a fixed order: RBW,
 * Sweep Time, Averaging, Span, Advanced. The Span group mixes the plain Span Auto attribute with
 * per-subblock attributes drawn from the repeated collection keyed by OBW_SubblockIndex. The
 * static tables at the bottom decide which attributes land in which group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Obw.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        public SettingsPanel() { }

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
          Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();
            // The auto-switch composite comes first, so sweep time appears above the averaging
            // controls.
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));
            // Each row of _tier1Tags becomes a sequence of tag strings; the single row yields
            // averaging enabled and averaging count side by side.
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary));

            return viewModelAttributes;
        }

        /// <copydoc IMeasurementSettingsPanelMultipleMeasurements.CreateTierTwoListItems(ITierTwoSettingsPanelBuilder, Dictionary{string, IDriverAttribute}, Dictionary{string, IRepeatedAttributesCollection})/>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The group list is built only when the delegate runs, reading the captured
            // dictionaries at that moment rather than at panel creation.
            ViewModelAttributeListCreatorDelegate viewModelAttributesCreator = () =>
            {
                var viewModelAttributes = new List<IViewModelAttribute>();
                   
                #region Measurement and spectrum settings
                // RBW
                var rbwViewModelAttributes = new List<IViewModelAttribute>();
                // The RBW auto switch and bandwidth are combined into one composite; the filter
                // type is added after it in the same group.
                rbwViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2RBWTagsWithAutoSwitch));
                rbwViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(new List<string>() { AttributeTag.OBW_RBWFilter_Type.ToString() }, attributeDictionary));
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, rbwViewModelAttributes));
                // Sweep Time
                var sweepTimeViewModelAttributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch);
                // Sweep time reuses the same auto/interval pair that tier one shows.
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, sweepTimeViewModelAttributes));
                // Averaging 
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupBeforeSpan));
                // Span
                var spanViewModelAttributes = new List<IViewModelAttribute>();
                spanViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2SpanTags, attributeDictionary));
                // Span values come per subblock from the repeated collection, with the subblock
                // index listed first so it acts as the selector for the span beside it.
                spanViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.OBW_SubblockIndex.ToString(), attributeCollectionDictionary, _tier2SpanRepeatedConfigTags));
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SpanBlock, spanViewModelAttributes));
                // Advanced
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupAfterSpan));
                #endregion

                return viewModelAttributes;
            };

            // Exactly one tier-two item, labelled by the OBW resource string and tied to
            // Measurement.MeasurementName.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.OBW, Measurement.MeasurementName, viewModelAttributesCreator)
            };
        }

        #region Static Constants
        /// <summary>
        /// Jagged array where each inner array is one row of tier-one controls.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags = new[] { new[] { AttributeTag.OBW_Averaging_Enabled, AttributeTag.OBW_Averaging_Count } };

        /// <summary>
        /// Each tuple is (auto switch tag, value tag) for an auto composite.
        /// </summary>
        private static readonly List<(string, string)> _tier2RBWTagsWithAutoSwitch = new List<(string, string)>
        {
            ( AttributeTag.OBW_RBWFilter_AutoBandwidth.ToString(), AttributeTag.OBW_RBWFilter_Bandwidth.ToString())
        };
        private static readonly List<(string, string)> _sweepTimeTagsWithAutoSwitch = new List<(string, string)>
        {
            ( AttributeTag.OBW_SweepTime_Auto.ToString(), AttributeTag.OBW_SweepTime_Interval.ToString())
        };

        /// <summary>
        /// Must stay declared above _tier2TagsByGroupBeforeSpan, because static initializers run in
        /// text order and that dictionary reads this array.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingAttributeTags = { AttributeTag.OBW_Averaging_Enabled, AttributeTag.OBW_Averaging_Count, AttributeTag.OBW_Averaging_Type };

        private static readonly string[] _tier2SpanTags = { AttributeTag.OBW_Span_Auto.ToString() };

        private static readonly string[] _tier2SpanRepeatedConfigTags = { AttributeTag.OBW_SubblockIndex.ToString(), AttributeTag.OBW_Span.ToString() };

        /// <summary>
        /// Likewise must precede _tier2TagsByGroupAfterSpan, which reads it during static
        /// initialization.
        /// </summary>
        private static readonly AttributeTag[] _tier2AdvancedTags = { AttributeTag.OBW_FFT_Window,
                                                                       AttributeTag.OBW_AmplitudeCorrectionType,
                                                                       AttributeTag.OBW_AllTracesEnabled
       };

        #region CONFIG Predefined Groups

        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupBeforeSpan = new Dictionary<string, IList<string>>
        {
            { AveragingGroup, _tier2AveragingAttributeTags.Select(x => x.ToString()).ToList()}
        };

        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupAfterSpan = new Dictionary<string, IList<string>>
        {
            { AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList() }
        };
        #endregion
        #endregion
        #region CONFIG Display Panel Groups
        /// <summary>
        /// These names serve as group titles and as keys of the group dictionaries above.
        /// </summary>
        private const string RBWGroup = "RBW";
        private const string SweepTimeGroup = "Sweep Time";
        private const string AveragingGroup = "Averaging";
        private const string AdvancedGroup = "Advanced";
        private const string SpanBlock = "Span";
        #endregion
    }
}
