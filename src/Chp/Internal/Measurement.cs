/*
 * Describes the channel power measurement to the host. It creates attributes, results, result
 * collections and traces through static creator helpers, and keeps the pieces that later property
 * reads return. MeasurementEnabledAttribute, PrimaryResultsAttributes and DefaultVisibleTraces
 * stay null until CreateAttributes, CreateResults and CreateTraces have run. So those creators
 * must be called before the matching properties are read. The constructor passes the mode
 * attributes, marker collection and creation info to the base class unchanged.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Chp.Internal
{
	internal sealed class Measurement : BaseMeasurement
	{
		private readonly IMeasurementSettingsPanel _settingsPanel;

		/// <summary>
		/// Kept as a tag string because attributes are looked up by tag. CreateAttributes uses it
		/// to pick the enable switch out of the set it has just created.
		/// </summary>
		private readonly string _measurementEnabledTag = AttributeTag.CHP_MeasurementEnabled.ToString();

		/// <summary>
		/// Holds one tag, so once CreateResults has run, PrimaryResultsAttributes holds exactly one
		/// attribute: the total aggregated power.
		/// </summary>
		private readonly IEnumerable<string> _primaryResultsTags = new List<string> { AttributeTag.CHP_Results_TotalAggregatedPower.ToString() };

		/// <summary>
		/// Sweep-time and averaging settings reported by GetDataCaptureConfigurationAttributesTag,
		/// as tag strings.
		/// </summary>
		private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new AttributeTag[4]
	  {
		  AttributeTag.CHP_SweepTime_Auto,
		  AttributeTag.CHP_SweepTime_Interval,
		  AttributeTag.CHP_Averaging_Enabled,
		  AttributeTag.CHP_Averaging_Count
	  };

		private IDriverAttribute _measurementEnabledAttribute;

		private IEnumerable<ITrace> _defaultVisibleTraces;

		private IEnumerable<IDriverAttribute> _primaryResults;

		public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
			: base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
		{
			_settingsPanel = new SettingsPanel();
		}

		public static string MeasurementName => Strings.ChannelPower;

		/// <summary>
		/// Static so the factory can report the identifier without creating a measurement.
		/// </summary>
		public static int MeasurementEnabledAttributeIdentifier => 9449472;

		public override string Name => MeasurementName;

		public override string ShortName => Strings.CHP;

		public override bool SupportsCompositeMeasurement => true;

		public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

		public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

		public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

		public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => _primaryResults;

		public override IEnumerable<IDriverAttribute> CreateAttributes()
		{
			IEnumerable<IDriverAttribute> attributes = MeasurementAttributes.CreateMeasurementAttributes();
			// Caches the enable attribute from this call's set. A second call replaces it with the
			// attribute from the new set.
			_measurementEnabledAttribute = attributes.GetAttributeFromTag(_measurementEnabledTag);
			return attributes;
		}

		public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
		{
			// Select is lazy, so every enumeration by a caller converts the four tags to strings
			// again.
			return _attributesForDataCaptureConfiguration.Select((AttributeTag x) => x.ToString());
		}

		public override IEnumerable<IDriverAttribute> CreateResults()
		{
			IEnumerable<IDriverAttribute> results = MeasurementResults.CreateMeasurementResults();
			// ToArray runs the lookups now, against this call's results. Without it, the query
			// would hold the captured results and repeat the lookups on every read of
			// PrimaryResultsAttributes.
			_primaryResults = _primaryResultsTags.Select((string resultsTag) => results.GetAttributeFromTag(resultsTag)).ToArray();
			return results;
		}

		public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
		{
			// No repeated attribute collections are created for this measurement, so the result is
			// always empty.
			return Enumerable.Empty<IRepeatedAttributesCollection>();
		}

		public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
		{
			return MeasurementResultsCollections.CreateResultsCollections();
		}

		public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
		{
			IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
			// Every created trace becomes default-visible. The same enumerable is both kept and
			// returned.
			_defaultVisibleTraces = traces;
			return traces;
		}

		protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
		{
			// Uses the base class's default groupings, with values formatted by
			// MeasurementResultsFormatter.
			return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
		}
	}
}
