/*
 * Describes the occupied bandwidth measurement to the surrounding framework by overriding
 * BaseMeasurement: names, a settings panel, attributes, result collections, traces and results
 * tables. Most creation work is handed to MeasurementAttributes,
 * MeasurementRepeatedAttributesCollections, MeasurementResultsCollections and MeasurementTraces.
 * Two fields are filled only as side effects of the Create calls. MeasurementEnabledAttribute
 * therefore stays null until CreateAttributes has run. DefaultVisibleTraces likewise stays null
 * until CreateTraces has run.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Obw.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Tags returned as strings by GetDataCaptureConfigurationAttributesTag: the sweep time
        /// auto switch and interval, plus the averaging switch and count.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new AttributeTag[]
        {
            AttributeTag.OBW_SweepTime_Auto, AttributeTag.OBW_SweepTime_Interval, AttributeTag.OBW_Averaging_Enabled,
            AttributeTag.OBW_Averaging_Count
        };

        private readonly IMeasurementSettingsPanel _settingsPanel;
        private IDriverAttribute _measurementEnabledAttribute;
        private IEnumerable<ITrace> _defaultVisibleTraces;

        /// <summary>
        /// Tag string used by CreateAttributes to pick the enabled attribute out of the freshly
        /// created attribute list.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.OBW_MeasurementEnabled.ToString();

        public static string MeasurementName
        {
            get { return Strings.OccupiedBandwidth; }
        }

        public static int MeasurementEnabledAttributeIdentifier
        {
            get { return 9461760; }
        }

        public override string Name
        {
            get
            {
                return MeasurementName;
            }
        }

        public override string ShortName
        {
            get { return Strings.OBW; }
        }

        public override bool SupportsCompositeMeasurement
        {
            get { return true; }
        }

        public override IDriverAttribute MeasurementEnabledAttribute
        {
            get
            {
                return _measurementEnabledAttribute;
            }
        }

        public override IMeasurementSettingsPanel SettingsPanel
        {
            get
            {
                return _settingsPanel;
            }
        }

        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            get
            {
                return _defaultVisibleTraces;
            }
        }

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            get
            {
                // Empty, so this measurement names no primary result attributes.
                return Enumerable.Empty<IDriverAttribute>();
            }
        }

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            // The panel is created once per instance, and SettingsPanel returns this same object
            // for the object's whole life.
            _settingsPanel = new SettingsPanel();
        }

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // Cached so MeasurementEnabledAttribute can return it; calling CreateAttributes again
            // replaces it with the attribute from the new list.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);

            return attributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // The string is built lazily from the static tag array each time the sequence is
            // enumerated.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            // No standalone result attributes; results come only through CreateResultCollections.
            return Enumerable.Empty<IDriverAttribute>();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            // The attributeCreationInfo argument is not read; the collections come solely from
            // MeasurementRepeatedAttributesCollections.
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);

            // Every created trace becomes default visible, and a later call replaces the stored
            // list.
            _defaultVisibleTraces = traces;
            return traces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // Default results-table groupings, with values formatted by a new
            // MeasurementResultsFormatter.
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
