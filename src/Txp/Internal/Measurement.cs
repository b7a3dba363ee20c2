/*
 * Defines the NR transmit power measurement for the framework by wiring its attribute, result and
 * trace definitions into the base measurement. The framework's Create calls fill the fields behind
 * MeasurementEnabledAttribute, PrimaryResultsAttributes and DefaultVisibleTraces. Those properties
 * therefore return null until CreateAttributes, CreateResults and CreateTraces have each run on
 * this instance. The enabled attribute and the primary results are found by tag in the lists just
 * created. No repeated attribute or result collections are produced.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR.Txp.Internal
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

    /// <summary>
    /// Provides facilities to create an NR Transmit Power measurement.
    /// </summary>
    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Attributes whose values shape the data capture; GetDataCaptureConfigurationAttributesTag
        /// exposes them as tag strings.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[]
        {
            AttributeTag.TXP_Measurement_Offset,
            AttributeTag.TXP_Measurement_Interval,
            AttributeTag.TXP_Averaging_Enabled,
            AttributeTag.TXP_Averaging_Count,
        };

        /// <summary>
        /// Tag used to pick the enabled attribute out of the list built by CreateAttributes.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.TXP_Enabled.ToString();
        /// <summary>
        /// Each tag here is resolved against the results list in CreateResults; this list has one
        /// entry, so there is one primary result.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>()
        {
            AttributeTag.TXP_Results_Average_Power_Mean.ToString(),
        };

        private readonly IMeasurementSettingsPanel _settingsPanel;

        /// <summary>
        /// Set by CreateAttributes; a later call replaces it with the attribute from the new list.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;
        /// <summary>
        /// Set by CreateResults; null before that call.
        /// </summary>
        private IEnumerable<IDriverAttribute> _primaryResults;
        /// <summary>
        /// Set by CreateTraces; null before that call.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            // The settings panel is created once per measurement and returned by SettingsPanel.
            _settingsPanel = new SettingsPanel();
        }

        /// <inheritdoc/>
        public static string MeasurementName
        {
            get
            {
                return Strings.TransmitPower;
            }
        }

        /// <inheritdoc/>
        public static int MeasurementEnabledAttributeIdentifier
        {
            get
            {
                // Same number passed as the enabled attribute's identifier in
                // MeasurementAttributes, so the two stay in step.
                return 9465856;
            }
        }

        /// <inheritdoc/>
        public override string Name
        {
            get
            {
                return MeasurementName;
            }
        }

        /// <inheritdoc/>
        public override string ShortName
        {
            get
            {
                return Strings.TXP;
            }
        }

        /// <inheritdoc />
        public override bool SupportsCompositeMeasurement
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc/>
        public override IDriverAttribute MeasurementEnabledAttribute
        {
            get
            {
                return _measurementEnabledAttribute;
            }
        }

        /// <inheritdoc/>
        public override IMeasurementSettingsPanel SettingsPanel
        {
            get
            {
                return _settingsPanel;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            get
            {
                return _defaultVisibleTraces;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            get
            {
                return _primaryResults;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // Keeps a reference to the attribute in the list being returned, so
            // MeasurementEnabledAttribute points at the live attribute.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);
            return attributes;
        }

        /// <inheritdoc />
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            var results = MeasurementResults.CreateMeasurementResults();
            // ToArray runs the lookups now against this results list; a lazy Select would search
            // again on every enumeration.
            _primaryResults = _primaryResultsTags.Select(resultsTag =>
            {
                return AttributeUtility.GetAttributeFromTag(results, resultsTag);
            })
            .ToArray();
            return results;
        }

        /// <inheritdoc />
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Converted lazily, so each enumeration calls ToString on the four tags again.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <inheritdoc/>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        /// <inheritdoc/>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        /// <inheritdoc/>
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Every created trace is visible by default; the same sequence is stored and returned.
            _defaultVisibleTraces = traces;
            return traces;
        }

        /// <inheritdoc/>
        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // Result tables use the base class's default grouping, with values formatted by
            // MeasurementResultsFormatter.
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
