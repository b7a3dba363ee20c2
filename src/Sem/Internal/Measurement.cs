/*
 * Implements the NR SEM measurement on top of BaseMeasurement by handing the creation of
 * attributes, results, repeated collections and traces to static factories, and keeping the pieces
 * it needs later. CreateAttributes keeps the measurement-enabled attribute. CreateResults keeps
 * the measurement status and total aggregated power results. CreateResultCollections keeps the
 * collections indexed by subblock, and CreateTraces keeps the trace list as the default visible
 * set. The properties that expose these cached values return null until the matching Create method
 * has run. UpdateResultsAvailability needs CreateResultCollections to have run first.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Sem.Internal
{
    /// <summary>
    /// RFmx NR SEM measurement.
    /// </summary>
    internal sealed class Measurement : BaseMeasurement
    {
        #region Fields

        /// <summary>
        /// Holds the sweep time auto and interval settings plus the averaging enable and count.
        /// GetDataCaptureConfigurationAttributesTag hands these out as tag strings, in this order.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
             AttributeTag.SEM_SweepTime_Auto,
             AttributeTag.SEM_SweepTime_Interval,
             AttributeTag.SEM_Averaging_Enabled,
             AttributeTag.SEM_Averaging_Count,
        };
        /// <summary>
        /// CreateAttributes uses this tag string to find the measurement-enabled attribute among
        /// the attributes it created.
        /// </summary>
        private readonly string _measurementEnabledTag
            = AttributeTag.SEM_MeasurementEnabled.ToString();
        /// <summary>
        /// Tags of the results exposed through PrimaryResultsAttributes. CreateResults resolves
        /// them in this order, measurement status first and total aggregated power second.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>
        {
                AttributeTag.SEM_Results_MeasurementStatus.ToString(),
                AttributeTag.SEM_Results_TotalAggregatedPower.ToString()
        };

        /// <summary>
        /// Index tags of the result collections whose counts and state UpdateResultsAvailability
        /// refreshes. With the single tag here, only the subblock-indexed collection takes part.
        /// </summary>
        private readonly IEnumerable<string> _resultBasedCheckStateCollectionIndexTags = new List<string>
        {
            AttributeTag.SEM_Result_SubblockIndex.ToString()
        };

        private readonly IMeasurementSettingsPanel _settingsPanel;
        private IDriverAttribute _measurementEnabledAttribute;
        private IEnumerable<ITrace> _defaultVisibleTraces;
        private IEnumerable<IDriverAttribute> _primaryResults;
        private IEnumerable<IRepeatedAttributesCollection> _resultBasedCheckStateRepeatedAttributeCollections;

        #endregion Fields

        /// <summary>
        /// Creates a new instance of <see cref="Measurement"/>.
        /// </summary>
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            // The panel is built once per measurement, and the SettingsPanel property returns this
            // same instance every time.
            _settingsPanel = new SettingsPanel();
        }

        #region Properties

        /// <summary>
        /// Gets the name of the SEM measurement.
        /// </summary>
        public static string MeasurementName
        {
            get { return Resources.Strings.SpectralEmissionMask; }
        }

        /// <summary>
        /// Gets the <see cref="IDriverAttribute.Identifier"/> of the measurement enabled attribute for this measurement.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier
        { get => 9469952; }

        /// <summary>
        /// Gets the selector dictionary of the SEM settings: the signal and its first subblock.
        /// </summary>
        public static Dictionary<string, int> SubblockOnlyIndexDictionary
        {
            // Each get builds a new dictionary, so a caller that edits it does not change what the
            // next caller receives. Both the signal selector and the subblock selector are set to
            // index 0.
            get { return new Dictionary<string, int> { { NR.Internal.Constants.SignalSpecifier, 0 }, { "NRsubblock", 0 } }; }
        }

        /// <inheritdoc/>
        public override string Name { get { return MeasurementName; } }

        /// <inheritdoc/>
        public override string ShortName { get { return InstrumentFramework.RFSigAn.Resources.Strings.SEM; } }

        /// <inheritdoc/>
        public override bool SupportsCompositeMeasurement { get { return true; } }

        /// <inheritdoc/>
        public override IDriverAttribute MeasurementEnabledAttribute
        {
            // Null until CreateAttributes has run.
            get { return _measurementEnabledAttribute; }
        }

        /// <inheritdoc/>
        public override IMeasurementSettingsPanel SettingsPanel
        {
            get { return _settingsPanel; }
        }

        /// <inheritdoc/>
        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            get { return _defaultVisibleTraces; }
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            // Null until CreateResults has run.
            get { return _primaryResults; }
        }

        #endregion Properties

        #region Methods

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> attributes = MeasurementAttributes.CreateMeasurementAttributes();

            // The lookup result is stored for MeasurementEnabledAttribute, which has no other
            // source for it.
            this._measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);

            return attributes;
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            IEnumerable<IDriverAttribute> results = MeasurementResults.CreateMeasurementResults();

            // ToArray runs every tag lookup once, here. Later enumerations of
            // PrimaryResultsAttributes reuse the array instead of searching results again.
            _primaryResults =
                (from resultsTag
                 in _primaryResultsTags
                 select AttributeUtility.GetAttributeFromTag(results, resultsTag)).ToArray();

            return results;
        }

        /// <summary>
        /// Select is lazy, so each enumeration of the returned sequence converts the four tags to
        /// strings again.
        /// </summary>
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
            => _attributesForDataCaptureConfiguration.Select(x => x.ToString());

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            IEnumerable<IRepeatedAttributesCollection> resultsCollections = MeasurementResultsCollections.CreateResultsCollections();
            // Resolved once and materialized with ToArray. UpdateResultsAvailability enumerates
            // this array, so this method must run before it.
            _resultBasedCheckStateRepeatedAttributeCollections =
                (from indexTag
                 in _resultBasedCheckStateCollectionIndexTags
                 select AttributeUtility.GetRepeatedAttributesCollectionFromIndexTag(resultsCollections, indexTag))
                .ToArray();

            return resultsCollections;
        }

        /// <inheritdoc/>
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // The full trace list becomes the default visible set, so every created trace starts
            // out visible.
            this._defaultVisibleTraces = traces;

            return traces;
        }

        protected override void UpdateResultsAvailability(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager)
        {
            // Counts are queried in a separate first pass, so every collection holds a fresh count
            // before any CheckState call runs in the second loop.
            foreach (var resultsCollection in _resultBasedCheckStateRepeatedAttributeCollections)
            {
                resultsCollection.QueryCountAttributes(driverOperations, collectionManager);
            }

            foreach (var resultsCollection in _resultBasedCheckStateRepeatedAttributeCollections)
            {
                resultsCollection.CheckState(modeAttributes, collectionManager, deviceCapabilities);
            }
        }

        /// <summary>
        /// Results tables use the default groupings, with the offsets split into lower and upper
        /// segments by the SEM results formatter.
        /// </summary>
        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
            => base.CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());

        #endregion Methods
    }
}
