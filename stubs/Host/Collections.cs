// Stand-in for the host framework's repeated attribute collections and attribute look-ups: a plain replacement
// written from the plug-in's calls, not the real host framework. A collection's count attribute decides how many
// groups its instance delegate makes; each group holds attributes and nested collections.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>A repeated block of settings or results (subblocks, carriers, offsets ...).</summary>
    public interface IRepeatedAttributesCollection
    {
        /// <summary>How many groups there are.</summary>
        IDriverAttribute CountAttribute { get; }

        /// <summary>Which group is selected; its selector dictionary addresses the collection.</summary>
        IDriverAttribute IndexAttribute { get; }

        /// <summary>The groups, made by the instance delegate for the current count.</summary>
        IList<IRepeatedAttributeGroup> Groups { get; }

        /// <summary>Makes or drops groups so that there are as many as the count attribute says.</summary>
        void UpdateGroups();

        /// <summary>Reads the count attributes of this collection and of the collections nested in its groups.</summary>
        void QueryCountAttributes(InstrumentFramework.IDriverOperations driverOperations, IRepeatedAttributeSourceManager collectionManager);

        void CheckState(IEnumerable<IDriverAttribute> attributes, IRepeatedAttributeSourceManager collectionManager, IDeviceCapabilities deviceCapabilities);
    }

    /// <summary>One instance of a repeated block.</summary>
    public interface IRepeatedAttributeGroup
    {
        IList<IDriverAttribute> Attributes { get; }

        IList<IRepeatedAttributesCollection> Collections { get; }

        IList<string> IgnoredAttributeTags { get; }
    }

    /// <summary>Gives collections their counts when results are checked.</summary>
    public interface IRepeatedAttributeSourceManager
    {
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    public static partial class RepeatedAttributesCollectionFactory
    {
        public delegate IRepeatedAttributeGroup CreateInstanceDelegate(IRepeatedAttributesCollection parent, int index);

        public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(IDriverAttribute countAttribute, IDriverAttribute indexAttribute, CreateInstanceDelegate createInstance)
        {
            return new RepeatedAttributesCollection(countAttribute, indexAttribute, createInstance);
        }
    }

    public static partial class RepeatedAttributeGroupFactory
    {
        public static IRepeatedAttributeGroup CreateRepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes, IEnumerable<IRepeatedAttributesCollection> collections)
        {
            return new RepeatedAttributeGroup(attributes, collections, Enumerable.Empty<string>());
        }

        public static IRepeatedAttributeGroup CreateRepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes, IEnumerable<IRepeatedAttributesCollection> collections, IEnumerable<string> ignoredAttributeTags)
        {
            return new RepeatedAttributeGroup(attributes, collections, ignoredAttributeTags);
        }
    }

    internal sealed class RepeatedAttributeGroup : IRepeatedAttributeGroup
    {
        public RepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes, IEnumerable<IRepeatedAttributesCollection> collections, IEnumerable<string> ignoredAttributeTags)
        {
            Attributes = (attributes ?? Enumerable.Empty<IDriverAttribute>()).ToList();
            Collections = (collections ?? Enumerable.Empty<IRepeatedAttributesCollection>()).ToList();
            IgnoredAttributeTags = (ignoredAttributeTags ?? Enumerable.Empty<string>()).ToList();
        }

        public IList<IDriverAttribute> Attributes { get; }

        public IList<IRepeatedAttributesCollection> Collections { get; }

        public IList<string> IgnoredAttributeTags { get; }
    }

    internal sealed class RepeatedAttributesCollection : IRepeatedAttributesCollection
    {
        private readonly RepeatedAttributesCollectionFactory.CreateInstanceDelegate _createInstance;

        public RepeatedAttributesCollection(IDriverAttribute countAttribute, IDriverAttribute indexAttribute, RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstance)
        {
            CountAttribute = countAttribute;
            IndexAttribute = indexAttribute;
            _createInstance = createInstance;
            UpdateGroups();
        }

        public IDriverAttribute CountAttribute { get; }

        public IDriverAttribute IndexAttribute { get; }

        public IList<IRepeatedAttributeGroup> Groups { get; } = new List<IRepeatedAttributeGroup>();

        public void UpdateGroups()
        {
            var count = System.Math.Max(0, (int)System.Convert.ToInt64(CountAttribute.Value));
            while (Groups.Count > count)
            {
                Groups.RemoveAt(Groups.Count - 1);
            }

            while (Groups.Count < count)
            {
                Groups.Add(_createInstance(this, Groups.Count));
            }
        }

        public void QueryCountAttributes(InstrumentFramework.IDriverOperations driverOperations, IRepeatedAttributeSourceManager collectionManager)
        {
            CountAttribute.Query(driverOperations);
            UpdateGroups();
            foreach (var nested in Groups.SelectMany(group => group.Collections))
            {
                nested.QueryCountAttributes(driverOperations, collectionManager);
            }
        }

        public void CheckState(IEnumerable<IDriverAttribute> attributes, IRepeatedAttributeSourceManager collectionManager, IDeviceCapabilities deviceCapabilities)
        {
            UpdateGroups();
        }
    }

    /// <summary>Look-ups of attributes by tag and selector, and selector dictionary building.</summary>
    public static class AttributeUtility
    {
        public static IDriverAttribute GetAttributeFromTag(this IEnumerable<IDriverAttribute> attributes, string tag)
        {
            return attributes.FirstOrDefault(attribute => attribute != null && attribute.Tag == tag);
        }

        public static IDriverAttribute GetAttributeFromTagAndSelectorString(IEnumerable<IDriverAttribute> attributes, string tag, IDictionary<string, int> selectorString)
        {
            // Every key of the attribute's own selector must be in the asked one with the same index; the most specific wins.
            return attributes.Where(attribute => attribute != null && attribute.Tag == tag && WithinSelector(attribute.SelectorStringDictionary, selectorString))
                .OrderByDescending(attribute => attribute.SelectorStringDictionary.Count).FirstOrDefault()
                ?? attributes.GetAttributeFromTag(tag);
        }

        /// <summary>A copy of the attribute's selector dictionary with one more key.</summary>
        public static IDictionary<string, int> AppendSelectorString(this IDriverAttribute attribute, string key, int index)
        {
            var selector = new Dictionary<string, int>(attribute.SelectorStringDictionary);
            selector[key] = index;
            return selector;
        }

        public static IRepeatedAttributesCollection GetRepeatedAttributesCollectionFromIndexTag(IEnumerable<IRepeatedAttributesCollection> collections, string indexTag)
        {
            foreach (var collection in collections ?? Enumerable.Empty<IRepeatedAttributesCollection>())
            {
                if (collection.IndexAttribute.Tag == indexTag)
                {
                    return collection;
                }

                var nested = GetRepeatedAttributesCollectionFromIndexTag(collection.Groups.SelectMany(group => group.Collections), indexTag);
                if (nested != null)
                {
                    return nested;
                }
            }

            return null;
        }

        public static bool CompareRfmxSelectorString(IDictionary<string, int> first, IDictionary<string, int> second)
        {
            return SameSelector(first, second);
        }

        public static bool CompareRfmxSelectorString(IDriverAttribute attribute, IDictionary<string, int> selector)
        {
            return SameSelector(attribute.SelectorStringDictionary, selector);
        }

        private static bool SameSelector(IDictionary<string, int> first, IDictionary<string, int> second)
        {
            return first.Count == second.Count && WithinSelector(first, second);
        }

        private static bool WithinSelector(IDictionary<string, int> own, IDictionary<string, int> asked)
        {
            return own.All(pair => asked.TryGetValue(pair.Key, out int value) && value == pair.Value);
        }
    }

    /// <summary>Selector string text helpers: parts such as signal::NAME, result::NAME, subblock0 joined by '/'.</summary>
    public static class SelectorStringUtility
    {
        public static string BuildSignalString(string signalName)
        {
            return string.IsNullOrEmpty(signalName) ? string.Empty : "signal::" + signalName;
        }

        public static string AppendSelectorString(string first, string second)
        {
            if (string.IsNullOrEmpty(first))
            {
                return second ?? string.Empty;
            }

            return string.IsNullOrEmpty(second) ? first : first + "/" + second;
        }

        public static string RemoveSignalSpecifierFromSelectorString(string selectorString)
        {
            return RemoveSpecifierFromSelectorString(selectorString, "signal::");
        }

        public static string RemoveSpecifierFromSelectorString(string selectorString, string specifier)
        {
            return string.Join("/", (selectorString ?? string.Empty).Split('/').Where(part => part.Length > 0 && !part.StartsWith(specifier, System.StringComparison.Ordinal)));
        }

        public static IDictionary<string, int> RemoveSpecifierFromSelectorStringDictionary(this IDictionary<string, int> selectorStringDictionary, string specifier)
        {
            var selector = new Dictionary<string, int>(selectorStringDictionary);
            selector.Remove(specifier);
            return selector;
        }
    }
}
