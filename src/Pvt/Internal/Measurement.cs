using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Pvt.Internal
{
    /// <summary>
    /// Power vs time measurement: owns its settings panel, records the enabled attribute and
    /// default traces as the framework builds them, and reports no scalar results of its own.
    /// </summary>
    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Tag used to find the enabled attribute among the created attributes; it must match the
        /// tag given to that attribute at creation.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.PVT_MeasurementEnabled.ToString();

        /// <summary>
        /// Created once in the constructor and returned for the life of the instance.
        /// </summary>
        private readonly IMeasurementSettingsPanel _settingsPanel;

        /// <summary>
        /// Null until CreateAttributes runs, so MeasurementEnabledAttribute returns null if read
        /// before then.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;
        /// <summary>
        /// Null until CreateTraces runs; after that it holds the same collection CreateTraces
        /// returned.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        #region Overriden Properties
        /// <summary>
        /// Gets the Name of the measurement.
        /// </summary>
        public static string MeasurementName => Strings.PowerVsTime;

        /// <summary>
        /// Gets attribute identifier that indicates if the measurement is enabled or disabled.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 9474048;

        /// <summary>
        /// Gets the Name of the measurement.
        /// </summary>
        public override string Name => MeasurementName;

        /// <summary>
        /// Gets the shortened possibly programmatic name of the measurement.
        /// </summary>
        public override string ShortName => Strings.PVT;

        /// <summary>
        /// Gets a value indicating whether or not this measurement supports use as part of a
        /// composite coupled by <see cref="SignalConfiguration.CompositeRepeatMode"/>.
        /// </summary>
        public override bool SupportsCompositeMeasurement => true;

        /// <summary>
        /// Gets an attribute that indicates if the measurement is enabled or disabled.
        /// </summary>
        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        /// <summary>
        /// Gets the measurement settings panel.
        /// </summary>
        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        /// <summary>
        /// Gets the collection of traces to be shown by default on an unknown screen location.
        /// </summary>
        /// <value> A collection of the measurement traces. </value>
        /// <remarks>
        /// Once <see cref="DefaultVisibleTraces"/> is read from the measurement instance,
        /// modifying the internal members of any of the cells will cause undefined behavior.
        /// </remarks>
        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        
        /// <summary>
        /// Returns IEnumerable of all primary results for the measurement
        /// </summary>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => Enumerable.Empty<IDriverAttribute>();
        #endregion
        
        /// <summary>
        /// Creates a collection of the measurement attributes.
        /// </summary>
        /// <returns>A collection of the measurement attributes</returns>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            // A new set is built on every call, so each call replaces the cached enabled attribute
            // with one from the new set.
            IEnumerable<IDriverAttribute> attributes = MeasurementAttributes.CreateMeasurementAttributes();

            // Looked up by tag rather than by position, so reordering the attribute list does not
            // break this lookup.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);
            
            return attributes;
        }

        /// <summary>
        /// Gets the configuration attributes tag.
        /// </summary>
        /// <returns>A collection of the configuration attributes tag</returns>
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Only these settings are reported as affecting data capture; the other PVT settings
            // are left out of this list.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <summary>
        /// Method, averaging enabled and averaging count are the data capture settings, given as
        /// tag names.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[]
        {
            AttributeTag.PVT_MeasurementMethod,
            AttributeTag.PVT_Averaging_Enabled,
            AttributeTag.PVT_Averaging_Count
        };

        /// <summary>
        /// Creates a collection of the measurement result attributes.
        /// </summary>
        /// <returns>A collection of the method attributes</returns>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            // No standalone result attributes; results come only through the repeated result
            // collections.
            return Enumerable.Empty<IDriverAttribute>();
        }

        /// <summary>
        /// Creates a collection of the measurement attributes collections.
        /// </summary>
        /// <param name="attributeCreationInfo">Information needed to create the specific attribute.</param>
        /// <returns>A collection of the repeated attributes</returns>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            // The measurement defines no repeated configuration collections, so nothing is created
            // from the creation info.
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }
        
        /// <summary>
        /// Creates a collection of the measurement result attributes collections.
        /// </summary>
        /// <returns>A collection of the repeated attributes</returns>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            // Results are supplied entirely by these collections, which is why CreateResults
            // returns nothing.
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        /// <summary>
        /// Creates a collection of the measurement traces
        /// </summary>
        /// <param name="modeAttributes">Resolved instrument mode attributes.</param>
        /// <param name="measurementResultCollections">The measurement result collections.</param>
        /// <param name="markerCollection">The marker collection.</param>
        /// <returns>A collection of the measurement traces</returns>
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            // Kept as the default visible set so the traces shown first are the same instances
            // that were returned here.
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            _defaultVisibleTraces = traces;
            return traces;
        }
    }
}
