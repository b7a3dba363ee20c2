// Stand-in for the host framework's traces, results tables and markers: a plain replacement written from the
// plug-in's calls, not the real host framework. A trace keeps the data attributes whose fetch delegates the
// plug-in hands in, and calls them with the host's driver operations (which hold the plug-in's mode operations).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>Markers placed on traces; the stand-in host keeps none.</summary>
    public interface IMarkerCollection
    {
    }

    public static class MarkerCollectionFactory
    {
        public static IMarkerCollection CreateDefaultMarkerCollection()
        {
            return new RFmx.RFSigAn.MarkerCollection();
        }
    }

    /// <summary>One fetched series of a trace: its label and points.</summary>
    public sealed class TraceSeries
    {
        public TraceSeries(string label, IEnumerable<string> points)
        {
            Label = label;
            Points = points.ToList();
        }

        public string Label { get; }

        public IList<string> Points { get; }

        public override string ToString()
        {
            return $"{Label}: {Points.Count} points [{string.Join(", ", Points.Take(4))}{(Points.Count > 4 ? ", ..." : string.Empty)}]";
        }

        public static TraceSeries FromValues(string label, double start, double increment, IEnumerable<float> values)
        {
            var index = 0;
            return new TraceSeries(label, (values ?? Enumerable.Empty<float>()).Select(value => string.Format(CultureInfo.InvariantCulture, "({0:G6}, {1:G6})", start + (increment * index++), value)));
        }
    }

    /// <summary>An attribute that holds trace data and fetches it from the instrument.</summary>
    public interface ITraceDataAttribute : IDriverAttribute
    {
        /// <summary>Fetches through the plug-in's delegate; returns the driver status. The attributes feed its selector-strings builder.</summary>
        int Fetch(InstrumentFramework.IDriverOperations driverOperations, double timeout, IEnumerable<IDriverAttribute> attributes = null);

        IList<TraceSeries> Series { get; }
    }

    /// <summary>A trace the host plots.</summary>
    public interface ITrace
    {
        string Label { get; }

        /// <summary>The trace's data: its own and those in the groups of its repeated collections.</summary>
        IList<ITraceDataAttribute> DataAttributes { get; }

        /// <summary>Reads the counts of the trace's repeated collections, so that their groups match the result.</summary>
        void QueryCounts(InstrumentFramework.IDriverOperations driverOperations);

        bool IsAvailable(IEnumerable<IDriverAttribute> attributes);
    }

    /// <summary>A results table: rows of result attributes under a header.</summary>
    public sealed class ResultsTable
    {
        public ResultsTable(string header, IList<string> columns, IList<IList<IDriverAttribute>> rows)
        {
            Header = header;
            Columns = columns;
            Rows = rows;
        }

        public string Header { get; }

        public IList<string> Columns { get; }

        public IList<IList<IDriverAttribute>> Rows { get; }
    }

    /// <summary>Groups a measurement's results into tables.</summary>
    public interface IResultsTablesGrouping
    {
        IList<ResultsTable> CreateTables(IEnumerable<IDriverAttribute> results, IEnumerable<IRepeatedAttributesCollection> resultCollections, IEnumerable<IDriverAttribute> attributes);
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>The markers of a mode or measurement; the stand-in host places none.</summary>
    public sealed class MarkerCollection : IMarkerCollection
    {
    }

    public class Trace : ITrace
    {
        private readonly List<ITraceDataAttribute> _dataAttributes;

        public Trace(string label, IEnumerable<ITraceDataAttribute> dataAttributes, IEnumerable<IDriverAttribute> attributesDeterminingAvailability, IEnumerable<IRepeatedAttributesCollection> collections = null)
        {
            Label = label;
            _dataAttributes = (dataAttributes ?? Enumerable.Empty<ITraceDataAttribute>()).Where(attribute => attribute != null).ToList();
            Collections = (collections ?? Enumerable.Empty<IRepeatedAttributesCollection>()).Where(collection => collection != null).ToList();
            AttributesDeterminingAvailability = (attributesDeterminingAvailability ?? Enumerable.Empty<IDriverAttribute>()).Where(attribute => attribute != null).ToList();
        }

        public IList<IRepeatedAttributesCollection> Collections { get; }

        public string Label { get; }

        public IList<ITraceDataAttribute> DataAttributes => _dataAttributes.Concat(Collections.SelectMany(InCollection)).ToList();

        /// <summary>The attributes whose values decide whether the trace is shown.</summary>
        public IList<IDriverAttribute> AttributesDeterminingAvailability { get; }

        public void QueryCounts(InstrumentFramework.IDriverOperations driverOperations)
        {
            // Each collection reads the counts of the collections nested in its groups too.
            foreach (var collection in Collections)
            {
                collection.QueryCountAttributes(driverOperations, null);
            }
        }

        private static IEnumerable<ITraceDataAttribute> InCollection(IRepeatedAttributesCollection collection)
        {
            return collection.Groups.SelectMany(group => group.Attributes.OfType<ITraceDataAttribute>().Concat(group.Collections.SelectMany(InCollection)));
        }

        /// <summary>Shown when every availability attribute is on and a data attribute's state checker shows it (each data attribute fetches only while shown).</summary>
        public bool IsAvailable(IEnumerable<IDriverAttribute> attributes)
        {
            var all = attributes.ToList();
            if (AttributesDeterminingAvailability.Any(attribute => attribute.Value is bool on && !on))
            {
                return false;
            }

            var data = DataAttributes;
            return data.Count == 0 || data.Any(attribute => IsShown(attribute, all));
        }

        internal static bool IsShown(IDriverAttribute attribute, IEnumerable<IDriverAttribute> attributes)
        {
            attribute.StateChecker.CheckState(attributes, null, out bool visible, out bool _);
            return visible;
        }
    }

    /// <summary>Makes the host's traces; each measurement's trace shapes are in the partial files beside this one.</summary>
    public static partial class TraceFactory
    {
        public static ITrace CreateTrace(string label, string identifier, IEnumerable<IDriverAttribute> dataAttributes, IEnumerable<IDriverAttribute> attributesDeterminingAvailability, IEnumerable<IRepeatedAttributesCollection> collections = null)
        {
            return new Trace(label, (dataAttributes ?? Enumerable.Empty<IDriverAttribute>()).OfType<ITraceDataAttribute>(), attributesDeterminingAvailability, collections);
        }
    }
}
