// Stand-in for the host framework's results-table formatting: a plain replacement written from the plug-in's
// calls, not the real host framework. Results (or the named groups of them a formatter gives) and each result collection become a table; a measurement's
// formatter may split a collection's group into named subgroups with their own columns. A column whose state checker
// says hidden (in every row) is left out.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public abstract class BaseMeasurementResultsFormatter
    {
        /// <summary>The results split into named tables of result tags; none by default (one table of all results).</summary>
        public virtual IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings()
        {
            return new Dictionary<string, IEnumerable<string>>();
        }

        /// <summary>The subgroups a group (a collection's folder) is split into; none by default.</summary>
        public virtual IEnumerable<string> GetSubgroups(string groupIdentifier)
        {
            return Enumerable.Empty<string>();
        }

        /// <summary>The (tag, column header) pairs of a subgroup.</summary>
        public virtual IEnumerable<(string, string)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(string subGroupIdentifier)
        {
            return Enumerable.Empty<(string, string)>();
        }

        protected IEnumerable<(string, string)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(string subGroupIdentifier, IDictionary<string, List<(string, string)>> subGroups)
        {
            return subGroups.TryGetValue(subGroupIdentifier, out List<(string, string)> pairs) ? pairs : Enumerable.Empty<(string, string)>();
        }
    }

    internal sealed class ResultsTablesGrouping : IResultsTablesGrouping
    {
        private readonly BaseMeasurementResultsFormatter _formatter;

        public ResultsTablesGrouping(string name, BaseMeasurementResultsFormatter formatter)
        {
            Name = name;
            _formatter = formatter;
        }

        public string Name { get; }

        public IList<ResultsTable> CreateTables(IEnumerable<IDriverAttribute> results, IEnumerable<IRepeatedAttributesCollection> resultCollections, IEnumerable<IDriverAttribute> attributes)
        {
            var tables = new List<ResultsTable>();
            var resultList = results.Where(attribute => Shown(new[] { attribute }, attributes)).ToList();
            var groupings = _formatter.GetResultGroupings();
            foreach (var grouping in groupings)
            {
                var row = grouping.Value.Select(tag => resultList.FirstOrDefault(attribute => attribute.Tag == tag)).Where(attribute => attribute != null).ToList();
                tables.Add(new ResultsTable(grouping.Key, row.Select(attribute => attribute.DisplayName).ToList(), new List<IList<IDriverAttribute>> { row }));
            }

            if (resultList.Count > 0 && groupings.Count == 0)
            {
                tables.Add(new ResultsTable(Name, resultList.Select(attribute => attribute.DisplayName).ToList(), new List<IList<IDriverAttribute>> { resultList }));
            }

            foreach (var collection in resultCollections)
            {
                AddCollectionTables(collection, tables, attributes);
            }

            return tables;
        }

        /// <summary>Whether a column is shown: not when the state checker of each of its cells says hidden.</summary>
        private static bool Shown(IEnumerable<IDriverAttribute> cells, IEnumerable<IDriverAttribute> attributes)
        {
            return !cells.Any() || cells.Any(cell =>
            {
                bool visible = true;
                cell?.StateChecker.CheckState(attributes, null, out visible, out _);
                return visible;
            });
        }

        private void AddCollectionTables(IRepeatedAttributesCollection collection, List<ResultsTable> tables, IEnumerable<IDriverAttribute> attributes)
        {
            var folder = collection.IndexAttribute.Folder;
            var groups = collection.Groups;
            var subgroups = _formatter.GetSubgroups(folder).ToList();
            if (subgroups.Count == 0)
            {
                if (groups.Count > 0 && groups[0].Attributes.Count > 0)
                {
                    var columns = Enumerable.Range(0, groups[0].Attributes.Count).Where(index => Shown(groups.Select(group => group.Attributes[index]), attributes)).ToList();
                    tables.Add(new ResultsTable(folder, columns.Select(index => groups[0].Attributes[index].DisplayName).ToList(), groups.Select(group => (IList<IDriverAttribute>)columns.Select(index => group.Attributes[index]).ToList()).ToList()));
                }
            }
            else
            {
                foreach (var subgroup in subgroups)
                {
                    var pairs = _formatter.GetAttributeIdentifierAndDisplayNamePairsForSubGroup(subgroup).Where(pair => Shown(groups.Select(group => group.Attributes.FirstOrDefault(attribute => attribute.Tag == pair.Item1)), attributes)).ToList();
                    var rows = groups.Select(group => (IList<IDriverAttribute>)pairs.Select(pair => group.Attributes.FirstOrDefault(attribute => attribute.Tag == pair.Item1)).ToList()).ToList();
                    tables.Add(new ResultsTable($"{folder} {subgroup}", pairs.Select(pair => pair.Item2).ToList(), rows));
                }
            }

            foreach (var group in groups)
            {
                foreach (var child in group.Collections)
                {
                    AddCollectionTables(child, tables, attributes);
                }
            }
        }
    }
}
