/*
 * Lays out the PVT measurement's settings on two panel tiers by feeding static tag tables to
 * framework builders. Tier 1 shows the measurement method, then an auto composite pairing the auto
 * measurement interval switch with the interval value, then averaging enable and count. Tier 2
 * returns one list item whose content is built when its delegate is invoked. That content is an
 * untitled group (measurement method, interval auto composite, OFF power exclusion values)
 * followed by the Averaging and Advanced groups. The collection dictionaries passed to both
 * methods are not read.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Pvt.Internal
{
    /// <summary>
    /// Settings panel to configure the pvt measurement.
    /// </summary>
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// Group titles, used as the keys of _tier2TagsByGroup.
        /// </summary>
        private const string AveragingGroupLabel = "Averaging";
        private const string AdvancedGroupLabel = "Advanced";

        /// <summary>
        /// Tier 1 attributes displayed on the settings panel.
        /// </summary>
        private static readonly string[][] _tier1TagsByGroupBeforeAutoComposite =
        {
            new[]
            {
                AttributeTag.PVT_MeasurementMethod.ToString(), ""
            }
        };

        /// <summary>
        /// Tier 1 rows placed after the interval auto composite: averaging enable and count, but
        /// not averaging type, which appears only in tier 2.
        /// </summary>
        private static readonly string[][] _tier1TagsByGroupAfterAutoComposite =
        {
            new[]
            {
                AttributeTag.PVT_Averaging_Enabled.ToString(),
                AttributeTag.PVT_Averaging_Count.ToString(),
            }
        };

        /// <summary>
        /// Tier 2 attributes with no group header displayed on the settings panel before the AutoComposite attributes.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithNoGroupHeaderBeforeMeasurementInterval =
        {
            AttributeTag.PVT_MeasurementMethod,
        };

        /// <summary>
        /// Tier 2 attributes with no group header displayed on the settings panel after the AutoComposite attributes.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithNoGroupHeaderAfterMeasurementInterval =
        {
            AttributeTag.PVT_OFFPowerExclusionBefore,
            AttributeTag.PVT_OFFPowerExclusionAfter
        };

        /// <summary>
        /// Tier 2 attributes displayed on the averaging panel.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingTags =
        {
            AttributeTag.PVT_Averaging_Enabled,
            AttributeTag.PVT_Averaging_Count,
            AttributeTag.PVT_Averaging_Type
        };

        /// <summary>
        /// Tier 2 attributes displayed on the advanced settings panel.
        /// </summary>
        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.PVT_AllTracesEnabled,
        };

        /// <summary>
        /// Tag pairs for measurement interval attributes that drive AutoComposites.
        /// </summary>
        private static readonly List<(string Switch, string Value)> _measurementIntervalTagsWithAutoSwitch = new List<(string Switch, string Value)>()
        {
            {
                (AttributeTag.PVT_Auto_Measurement_Interval.ToString(), AttributeTag.PVT_Measurement_Interval.ToString())
            }
        };

        /// <summary>
        /// Tier 2 attributes list by group. A group with an empty list of tags implies it is empty.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup = new Dictionary<string, IList<string>>()
        {
            { AveragingGroupLabel, _tier2AveragingTags.Select(x => x.ToString()).ToList() },
            { AdvancedGroupLabel, _tier2AdvancedTags.Select(x => x.ToString()).ToList() },
        };

        /// <summary>
        /// Initializes a new instance of the <see cref = "SettingsPanel" /> class.
        /// </summary>
        public SettingsPanel()
        {
        }

        #region IMeasurementSettingsPanel Members
        /// <inheritdoc />
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The order of the three AddRange calls sets the display order: method row, then
            // interval auto composite, then averaging rows.
            List<IViewModelAttribute> attributesCreated = new List<IViewModelAttribute>();
            attributesCreated.AddRange(
                tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TagsByGroupBeforeAutoComposite, attributeDictionary));
            // Tier 2 uses the same tag pair, so both tiers tie the auto switch to the interval
            // value in the same way.
            attributesCreated.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _measurementIntervalTagsWithAutoSwitch));
            attributesCreated.AddRange(
                tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TagsByGroupAfterAutoComposite, attributeDictionary));
            return attributesCreated;
        }

        /// <inheritdoc />
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The delegate captures the builder and the attribute dictionary; its attributes are
            // created only when it is invoked, not while this method runs.
            ViewModelAttributeListCreatorDelegate listCreator = () =>
            {
                var attributesCreated = new List<IViewModelAttribute>();
                // The untitled group is added first, so it appears above the Averaging and
                // Advanced groups.
                attributesCreated.AddRange(CreateTier2NoGroupHeaderViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));
                attributesCreated.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroup));
                return attributesCreated;
            };

            // Exactly one tier 2 item, labelled with the PVT short string and
            // Measurement.MeasurementName.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.PVT, Measurement.MeasurementName, listCreator)
            };
        }
        #endregion

        private string[] AttributeTagsToStringArray(AttributeTag[] attributeTagArray)
        {
            // Converts enum tags to their names, since the builder takes string keys.
            return attributeTagArray.Select(row => row.ToString()).ToArray();
        }

        private IEnumerable<IViewModelAttribute> CreateTier2NoGroupHeaderViewModelAttribute(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var attributesCreated = new List<IViewModelAttribute>();
            // Same before, composite, after pattern as tier 1: measurement method, then the
            // interval auto composite, then OFF power exclusion before and after.
            attributesCreated.AddRange(
                tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(AttributeTagsToStringArray(_tier2TagsWithNoGroupHeaderBeforeMeasurementInterval), attributeDictionary));
            attributesCreated.AddRange(
                tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _measurementIntervalTagsWithAutoSwitch));
            attributesCreated.AddRange(
                tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(AttributeTagsToStringArray(_tier2TagsWithNoGroupHeaderAfterMeasurementInterval), attributeDictionary));

            // The three parts are wrapped in one group whose title is string.Empty, matching the
            // no-group-header tag tables.
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(string.Empty, attributesCreated);
        }
    }
}
