// Stand-in for the host framework's settings panels: builders that turn attribute tags into rows and groups in
// the order the plug-in asks for them. A plain replacement written from the plug-in's calls, not the real host
// framework; a row is a header with the attributes shown in it.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>One row or group of a settings panel.</summary>
    public interface IViewModelAttribute
    {
        string Header { get; }

        IList<IDriverAttribute> Attributes { get; }

        IList<IViewModelAttribute> Children { get; }
    }

    public delegate IEnumerable<IViewModelAttribute> ViewModelAttributeListCreatorDelegate();

    /// <summary>An entry of the tier two list: a label and the rows it opens.</summary>
    public interface IInstrumentPanelsTierTwoListItem
    {
        string DisplayName { get; }

        IEnumerable<IViewModelAttribute> CreateViewModelAttributes();
    }

    public interface ITierOneSettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> rowsOfTags, Dictionary<string, IDriverAttribute> attributeDictionary);

        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string auto, string numeric)> autoAndNumericTags);
    }

    public interface ITierTwoSettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary);

        IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string header, IEnumerable<IViewModelAttribute> attributes);

        IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, IDictionary<string, IList<string>> tagsByGroup);

        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string auto, string numeric)> autoAndNumericTags);

        /// <summary>Rows per group, each with its settings and the count settings of its nested collections. Tags that name an index tag or a setting of the collection's groups pick what is shown (a level shows when its index tag or one of its settings is named); other tags name settings to leave out.</summary>
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string indexTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IEnumerable<string> tags = null);

        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributesFromCollection(Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, string indexTag, IEnumerable<(string auto, string numeric)> autoAndNumericTags);

        IInstrumentPanelsTierTwoListItem CreateRepeatedCapabilityUI(string displayName, string identifier, IEnumerable<IRepeatedAttributesCollection> collections, ViewModelAttributeListCreatorDelegate createAttributesForNonRepeatedCapabilityGroupsDelegate);
    }

    public interface ISettingsPanelViewModelAttributeBuilder
    {
        void AddItem(IViewModelAttribute item);
    }

    /// <summary>A measurement's settings panel.</summary>
    public interface IMeasurementSettingsPanel
    {
    }

    public interface IMeasurementSettingsPanelMultipleMeasurements : IMeasurementSettingsPanel
    {
        IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);

        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    /// <summary>The mode's own settings panel.</summary>
    public interface IModeSettingsPanel
    {
        string ModeName { get; }
    }

    public interface IModeSettingsPanelMultipleMeasurements
    {
        string PersonalityTier2PanelIdentifier { get; }

        IEnumerable<IViewModelAttribute> CreatePersonalityTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);

        ViewModelAttributeListCreatorDelegate CreateFrequencyTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);

        ViewModelAttributeListCreatorDelegate CreateAmplitudeTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);

        ViewModelAttributeListCreatorDelegate CreateBandwidthTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);

        ViewModelAttributeListCreatorDelegate CreateTriggerTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);

        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateAdditionalModeTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    public sealed class ViewModelAttribute : IViewModelAttribute
    {
        public ViewModelAttribute(string header, IEnumerable<IDriverAttribute> attributes, IEnumerable<IViewModelAttribute> children = null)
        {
            Header = header;
            Attributes = attributes.Where(attribute => attribute != null).ToList();
            Children = (children ?? Enumerable.Empty<IViewModelAttribute>()).ToList();
        }

        public string Header { get; }

        public IList<IDriverAttribute> Attributes { get; }

        public IList<IViewModelAttribute> Children { get; }
    }

    /// <summary>The host's builder of a tier one section: items added while a header section is open go under that header.</summary>
    public sealed class SettingsPanelViewModelAttributeBuilder : ISettingsPanelViewModelAttributeBuilder
    {
        private List<IViewModelAttribute> _section;

        public List<IViewModelAttribute> Items { get; } = new List<IViewModelAttribute>();

        public void AddItem(IViewModelAttribute item)
        {
            (_section ?? Items).Add(item);
        }

        /// <summary>Opens a header row with the given attributes; disposing it closes the section with the items added meanwhile.</summary>
        public System.IDisposable OpenSection(string header, params IDriverAttribute[] headerAttributes)
        {
            var section = _section = new List<IViewModelAttribute>();
            return new Closer(() =>
            {
                _section = null;
                Items.Add(new ViewModelAttribute(header, headerAttributes, section));
            });
        }

        private sealed class Closer : System.IDisposable
        {
            private readonly System.Action _close;

            public Closer(System.Action close)
            {
                _close = close;
            }

            public void Dispose()
            {
                _close();
            }
        }
    }

    public static class InstrumentPanelsTierTwoListItemFactory
    {
        public static IInstrumentPanelsTierTwoListItem CreateInstrumentPanelsTierTwoListItem(string displayName, string identifier, ViewModelAttributeListCreatorDelegate creator)
        {
            return new TierTwoListItem(displayName, creator);
        }

        private sealed class TierTwoListItem : IInstrumentPanelsTierTwoListItem
        {
            private readonly ViewModelAttributeListCreatorDelegate _creator;

            public TierTwoListItem(string displayName, ViewModelAttributeListCreatorDelegate creator)
            {
                DisplayName = displayName;
                _creator = creator;
            }

            public string DisplayName { get; }

            public IEnumerable<IViewModelAttribute> CreateViewModelAttributes()
            {
                return _creator();
            }
        }
    }

    /// <summary>The host's panel builder: one row per tag list, groups under headers, in the order asked.</summary>
    public sealed class SettingsPanelBuilder : ITierOneSettingsPanelBuilder, ITierTwoSettingsPanelBuilder
    {
        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> rowsOfTags, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return rowsOfTags.Select(row => (IViewModelAttribute)new ViewModelAttribute(string.Empty, Lookup(row, attributeDictionary))).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Lookup(tags, attributeDictionary).Select(attribute => (IViewModelAttribute)new ViewModelAttribute(string.Empty, new[] { attribute })).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string auto, string numeric)> autoAndNumericTags)
        {
            return autoAndNumericTags.Select(pair => (IViewModelAttribute)new ViewModelAttribute(string.Empty, Lookup(new[] { pair.auto, pair.numeric }, attributeDictionary))).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string header, IEnumerable<IViewModelAttribute> attributes)
        {
            return new[] { new ViewModelAttribute(header, Enumerable.Empty<IDriverAttribute>(), attributes) };
        }

        public IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, IDictionary<string, IList<string>> tagsByGroup)
        {
            return tagsByGroup.SelectMany(group => CreateGroupWithAttributes(group.Key, CreateViewModelAttributesFromTags(group.Value, attributeDictionary))).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string indexTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IEnumerable<string> tags = null)
        {
            var listed = new HashSet<string>(tags ?? Enumerable.Empty<string>());
            var collection = attributeCollectionDictionary[indexTag];
            return CollectionRows(collection, listed, IndexTags(collection).Any(listed.Contains)).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributesFromCollection(Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, string indexTag, IEnumerable<(string auto, string numeric)> autoAndNumericTags)
        {
            return AutoCompositeRows(attributeCollectionDictionary[indexTag], autoAndNumericTags.ToList());
        }

        /// <summary>Per group, one row for each pair it holds, and the rows of its nested groups under one more row.</summary>
        private static List<IViewModelAttribute> AutoCompositeRows(IRepeatedAttributesCollection collection, List<(string auto, string numeric)> autoAndNumericTags)
        {
            var rows = new List<IViewModelAttribute>();
            for (var index = 0; index < collection.Groups.Count; index++)
            {
                var header = $"{collection.IndexAttribute.Folder} {index}";
                var attributes = collection.Groups[index].Attributes;
                foreach (var pair in autoAndNumericTags.Where(pair => attributes.Any(attribute => attribute.Tag == pair.auto || attribute.Tag == pair.numeric)))
                {
                    rows.Add(new ViewModelAttribute(header, attributes.Where(attribute => attribute.Tag == pair.auto || attribute.Tag == pair.numeric)));
                }

                var nested = collection.Groups[index].Collections.SelectMany(child => AutoCompositeRows(child, autoAndNumericTags)).ToList();
                if (nested.Count > 0)
                {
                    rows.Add(new ViewModelAttribute(header, Enumerable.Empty<IDriverAttribute>(), nested));
                }
            }

            return rows;
        }

        /// <summary>The count setting of each collection, then the rows the delegate makes.</summary>
        public IInstrumentPanelsTierTwoListItem CreateRepeatedCapabilityUI(string displayName, string identifier, IEnumerable<IRepeatedAttributesCollection> collections, ViewModelAttributeListCreatorDelegate createAttributesForNonRepeatedCapabilityGroupsDelegate)
        {
            return InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(displayName, identifier, () => collections.Select(collection => (IViewModelAttribute)new ViewModelAttribute(string.Empty, new[] { collection.CountAttribute })).Concat(createAttributesForNonRepeatedCapabilityGroupsDelegate()).ToList());
        }

        private static IEnumerable<IViewModelAttribute> CollectionRows(IRepeatedAttributesCollection collection, HashSet<string> listed, bool pick)
        {
            for (var index = 0; index < collection.Groups.Count; index++)
            {
                var group = collection.Groups[index];
                var attributes = group.Attributes.Concat(group.Collections.Select(child => child.CountAttribute)).Where(attribute => listed.Contains(attribute.Tag) == pick && !group.IgnoredAttributeTags.Contains(attribute.Tag));
                var children = group.Collections.Where(child => !pick || IndexTags(child).Any(listed.Contains)).SelectMany(child => CollectionRows(child, listed, pick));
                yield return new ViewModelAttribute($"{collection.IndexAttribute.Folder} {index}", attributes, children);
            }
        }

        private static IEnumerable<string> IndexTags(IRepeatedAttributesCollection collection)
        {
            return new[] { collection.IndexAttribute.Tag }.Concat(collection.Groups.SelectMany(group => group.Attributes.Select(attribute => attribute.Tag).Concat(group.Collections.Select(child => child.CountAttribute.Tag)).Concat(group.Collections.SelectMany(IndexTags))));
        }

        private static IEnumerable<IDriverAttribute> Lookup(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tags.Select(tag => attributeDictionary.TryGetValue(tag, out IDriverAttribute attribute) ? attribute : null).Where(attribute => attribute != null);
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>The part of a mode settings panel every signal-analysis mode shares.</summary>
    public abstract class BaseRFSigAnModeSettingsPanel
    {
        protected BaseRFSigAnModeSettingsPanel(RFmxAttributeInfo selectedPortAttributeInfo, RFmxAttributeInfo deembeddingFilePathAttributeInfo)
        {
            SelectedPortAttributeInfo = selectedPortAttributeInfo;
            DeembeddingFilePathAttributeInfo = deembeddingFilePathAttributeInfo;
        }

        public abstract string ModeName { get; }

        protected RFmxAttributeInfo SelectedPortAttributeInfo { get; }

        protected RFmxAttributeInfo DeembeddingFilePathAttributeInfo { get; }

        public virtual void CreateTriggerSection(ISettingsPanelViewModelAttributeBuilder builder, ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, System.Func<IEnumAttribute<long>, IBooleanAttribute, System.IDisposable> createTriggerHeaderSectionAction)
        {
        }

        public virtual ViewModelAttributeListCreatorDelegate CreateTriggerTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return () => Enumerable.Empty<IViewModelAttribute>();
        }

        public virtual IEnumerable<IInstrumentPanelsTierTwoListItem> CreateAdditionalModeTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return Enumerable.Empty<IInstrumentPanelsTierTwoListItem>();
        }

        protected IEnumerable<IViewModelAttribute> CreateDeembeddingViewModelAttributeList(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(new[] { DeembeddingFilePathAttributeInfo.Tag }, attributeDictionary);
        }

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2FrequencyReferenceGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        /// <summary>The instrument's own advanced amplitude settings; the stand-in instrument has none.</summary>
        protected IEnumerable<IViewModelAttribute> GetAmplitudeTier2Attributes(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2LOGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2RepeatedLOGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2FrequencySettlingGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2BandwidthGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, string advancedHeader)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2StartTriggerGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2AdvanceTriggerGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }
    }
}
