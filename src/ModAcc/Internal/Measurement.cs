/*
 * Describes a measurement to the base measurement by supplying its attributes, results, result
 * collections, traces and results-table groupings. Three of the Create methods also cache a
 * selection for later property reads. MeasurementEnabledAttribute, PrimaryResultsAttributes and
 * DefaultVisibleTraces stay null until CreateAttributes, CreateResults and CreateTraces have run.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.ModAcc.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Built once in the constructor, so SettingsPanel returns the same instance every time.
        /// </summary>
        private readonly IMeasurementSettingsPanel _settingsPanel;
        /// <summary>
        /// Null until CreateTraces assigns it.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;
        /// <summary>
        /// Null until CreateAttributes finds it by _measurementEnabledTag.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;
        /// <summary>
        /// Null until CreateResults fills it from _primaryResultsTags.
        /// </summary>
        private IEnumerable<IDriverAttribute> _primaryResults;
        /// <summary>
        /// The order of these tags sets the order of PrimaryResultsAttributes; it holds one tag.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>
        {
            AttributeTag.ModAcc_Results_NoiseCompensationApplied.ToString(),
        };

        /// <summary>
        /// Shared by all instances; GetDataCaptureConfigurationAttributesTag reports these three
        /// tags as strings, in this order.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
            AttributeTag.ModAcc_SynchronizationMode,
            AttributeTag.ModAcc_MeasurementOffset,
            AttributeTag.ModAcc_MeasurementLength
        };

        private readonly string _measurementEnabledTag = AttributeTag.ModAcc_MeasurementEnabled.ToString();

        public Measurement(
            IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName => NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.ModulationAccuracy;

        public static int MeasurementEnabledAttributeIdentifier => 9453568;

        public override string Name => MeasurementName;

        public override string ShortName => NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.ModAcc;

        public override bool SupportsCompositeMeasurement => true;

        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => _primaryResults;

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> measurementAttributes = MeasurementAttributes.CreateMeasurementAttributes();
            // The attribute is cached from the same set that is returned, so the property refers
            // to an attribute the caller holds.
            _measurementEnabledAttribute = measurementAttributes.GetAttributeFromTag(_measurementEnabledTag);
            return measurementAttributes;
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            IEnumerable<IDriverAttribute> results = MeasurementResults.CreateMeasurementResults();
            // ToArray runs the lookups now against this results set instead of repeating them each
            // time PrimaryResultsAttributes is enumerated.
            _primaryResults = _primaryResultsTags.Select(resultsTag => results.GetAttributeFromTag(resultsTag)).ToArray();
            return results;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Select is deferred, so the tag strings are rebuilt on each enumeration.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            // This measurement defines no repeated attribute collections.
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        public override IEnumerable<ITrace> CreateTraces(
            IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections,
            IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Take is deferred and yields at most the first three traces, in factory order, or
            // fewer if fewer exist.
            _defaultVisibleTraces = traces.Take(3);
            return traces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // The default groupings use this measurement's own results formatter.
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
