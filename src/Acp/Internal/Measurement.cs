/*
 * Defines the adjacent channel power measurement on top of BaseMeasurement by building its
 * attribute, result, collection and trace sets through static helper classes and keeping
 * references to the few items the base class reads later. Lookups into each new set go by tag
 * string through AttributeUtility. The Create methods must run before the matching state is used:
 * MeasurementEnabledAttribute, PrimaryResultsAttributes and DefaultVisibleTraces return null until
 * CreateAttributes, CreateResults and CreateTraces have run. UpdateResultsAvailability enumerates
 * the collections stored by CreateResultCollections, so calling it first throws a
 * NullReferenceException.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Acp.Internal
{
    /// <summary>
    /// RFmx NR ACP measurement.
    /// </summary>
    internal sealed class Measurement : BaseMeasurement
    {
        #region Fields

        /// <summary>
        /// Four tags that set sweep time and averaging; GetDataCaptureConfigurationAttributesTag
        /// returns them as strings, in this order.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
             AttributeTag.ACP_SweepTime_Auto,
             AttributeTag.ACP_SweepTime_Interval,
             AttributeTag.ACP_Averaging_Enabled,
             AttributeTag.ACP_Averaging_Count,
        };
        /// <summary>
        /// Kept as a string because AttributeUtility matches attributes by tag string rather than
        /// by enum value.
        /// </summary>
        private readonly string _measurementEnabledTag
            = AttributeTag.ACP_MeasurementEnabled.ToString();
        /// <summary>
        /// CreateResults resolves each tag here to an attribute in the new results set, keeping
        /// this order.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>
        {
                AttributeTag.ACP_Results_TotalAggregatedPower.ToString()
        };

        /// <summary>
        /// Index tags that pick which result collections get their item state checked in
        /// UpdateResultsAvailability.
        /// </summary>
        private readonly IEnumerable<string> _resultBasedCheckStateCollectionIndexTags = new List<string>
        {
            AttributeTag.ACP_Result_SubblockIndex.ToString()
        };

        private readonly IMeasurementSettingsPanel _settingsPanel;
        /// <summary>
        /// Assigned by CreateAttributes; stays null until then.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;
        /// <summary>
        /// Assigned by CreateTraces to the whole trace set it returns.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;
        private IEnumerable<IDriverAttribute> _primaryResults;
        /// <summary>
        /// Assigned by CreateResultCollections and read by both passes of
        /// UpdateResultsAvailability.
        /// </summary>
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
            // One panel per measurement instance, returned unchanged by the SettingsPanel
            // property.
            _settingsPanel = new SettingsPanel();
        }

        #region Properties

        /// <summary>
        /// Gets the name of the ACP measurement.
        /// </summary>
        public static string MeasurementName
        {
            get { return Resources.Strings.AdjacentChannelPower; }
        }

        /// <summary>
        /// Gets the <see cref="IDriverAttribute.Identifier"/> of the measurement enabled attribute for this measurement.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier
        { get => 9441280; }

        /// <inheritdoc/>
        public override string Name { get { return MeasurementName; } }

        /// <inheritdoc/>
        public override string ShortName { get { return Resources.Strings.ACP; } }

        /// <inheritdoc/>
        public override bool SupportsCompositeMeasurement { get { return true; } }

        /// <inheritdoc/>
        public override IDriverAttribute MeasurementEnabledAttribute
        {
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
            // This is every trace from the last CreateTraces call, so all of them count as visible
            // by default.
            get { return _defaultVisibleTraces; }
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            get { return _primaryResults; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Each call builds a new attribute set and replaces the stored enabled attribute, so the
        /// property always refers to the most recent set.
        /// </summary>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> attributes = MeasurementAttributes.CreateMeasurementAttributes();

            this._measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);

            return attributes;
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            IEnumerable<IDriverAttribute> results = MeasurementResults.CreateMeasurementResults();

            // ToArray runs the lookups now, once, instead of on every enumeration of
            // PrimaryResultsAttributes.
            _primaryResults =
                (from resultsTag
                 in _primaryResultsTags
                 select AttributeUtility.GetAttributeFromTag(results, resultsTag)).ToArray();

            return results;
        }

        /// <summary>
        /// Select is lazy, so the enum-to-string conversion runs each time the result is
        /// enumerated.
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
            // As with the primary results, ToArray fixes the resolved collections to this results
            // set at creation time.
            _resultBasedCheckStateRepeatedAttributeCollections =
                (from indexTag
                 in _resultBasedCheckStateCollectionIndexTags
                 select AttributeUtility.GetRepeatedAttributesCollectionFromIndexTag(resultsCollections, indexTag))
                .ToArray();

            return resultsCollections;
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            this._defaultVisibleTraces = traces;

            return traces;
        }

        /// <summary>
        /// Two separate loops mean every collection's counts are queried into collectionManager
        /// before any CheckState call runs, rather than interleaving query and check per
        /// collection.
        /// </summary>
        protected override void UpdateResultsAvailability(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager)
        {
            // Count and Available Result states must be provided to the Collection via the repeated attribute source.

            // 1: Query the Collection Count and Available Result Attributes.
            foreach (var resultsCollection in _resultBasedCheckStateRepeatedAttributeCollections)
            {
                resultsCollection.QueryCountAttributes(driverOperations, collectionManager);
            }

            // 2: Check state of each item in the Collection. This will :
            // - Set state based on Count
            // - Set state based on available result list (from the Available Result Attribute) Contains the each attributes result list
            foreach (var resultsCollection in _resultBasedCheckStateRepeatedAttributeCollections)
            {
                resultsCollection.CheckState(modeAttributes, collectionManager, deviceCapabilities);
            }
        }

        /// <summary>
        /// Uses the base class's default grouping, with this measurement's formatter supplying the
        /// result formatting.
        /// </summary>
        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
            => base.CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        #endregion Methods
    }
}
