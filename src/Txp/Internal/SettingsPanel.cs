/*
 * Builds the TXP settings panel from attribute tags. Tier one lays out two rows: measurement
 * offset and interval, then averaging enable and count. Tier two yields one list item whose view
 * models are built on demand by a delegate. That content is an untitled group holding offset and
 * interval, followed by the Averaging and Advanced groups; the Advanced group holds only the
 * all-traces-enabled switch. Both tiers resolve their tags against the attribute dictionary passed
 * in.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR.Txp.Internal
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

    /// <summary>
    /// Settings panel for the TXP measurement, building both the tier one summary attributes and
    /// the single tier two list item.
    /// </summary>
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        #region Group Members

        /// <summary>
        /// This string is the key of the averaging entry in _tier2TagsByGroup.
        /// </summary>
        private const string AveragingGroup = "Averaging";
        private const string AdvancedGroup = "Advanced";

        #endregion Group Members

        #region Tier One Members

        /// <summary>
        /// Each inner array is one row of the tier one layout: the measured interval first, then
        /// averaging enable and count side by side.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags = new[]
        {
            new[] { AttributeTag.TXP_Measurement_Offset, AttributeTag.TXP_Measurement_Interval },
            new[] { AttributeTag.TXP_Averaging_Enabled, AttributeTag.TXP_Averaging_Count }
        };

        #endregion Tier One Members

        #region Tier Two Members

        /// <summary>
        /// Shown first in tier two, under an empty group header and ahead of the named groups.
        /// </summary>
        private static readonly string[] _tier2TagsWithEmptyHeader = new[]
        {
            AttributeTag.TXP_Measurement_Offset.ToString(),
            AttributeTag.TXP_Measurement_Interval.ToString()
        };

        /// <summary>
        /// The same averaging tags as the second row of tier one, shown again in tier two inside
        /// their own group.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingAttributeTags =
        {
            AttributeTag.TXP_Averaging_Enabled,
            AttributeTag.TXP_Averaging_Count
        };

        /// <summary>
        /// The only entry in the Advanced group.
        /// </summary>
        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.TXP_All_Traces_Enabled
        };

        /// <summary>
        /// Dictionary keys become the group headers, in this order: Averaging, then Advanced.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup =
            new Dictionary<string, IList<string>>
            {
                {
                    AveragingGroup, _tier2AveragingAttributeTags.Select(x => x.ToString()).ToList()
                },
                {
                    AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList()
                }
            };

        #endregion Tier Two Members

        #region Interface Implementation

        /// <inheritdoc />
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Each row of enum tags is turned into strings lazily, keeping the row and column
            // shape the builder lays out.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                _tier1Tags.Select(row => row.Select(column => column.ToString())),
                attributeDictionary);
        }

        /// <inheritdoc />
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Building the tier two view models is deferred until the list item calls this
            // delegate, and each call produces a new list.
            ViewModelAttributeListCreatorDelegate viewModelAttributesCreator =
                () =>
                {
                    var viewModelAttributes = new List<IViewModelAttribute>();

                    // Offset and interval are wrapped in a group with an empty title, so they come
                    // before the named groups added next.
                    viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder
                                                    .CreateGroupWithAttributes(string.Empty,
                                                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2TagsWithEmptyHeader, attributeDictionary)));
                    // The named groups are appended after the untitled group, so the untitled
                    // group always leads the list.
                    viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroup));

                    return viewModelAttributes;
                };

            // TXP has one tier two entry, keyed by the measurement name and labelled with the TXP
            // resource string.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
                    Strings.TXP,
                    Measurement.MeasurementName,
                    viewModelAttributesCreator)
            };
        }

        #endregion Interface Implementation
    }
}
