/*
 * Defines the single OBW spectrum trace. CreateMeasurementTraces looks up the center frequency and
 * reference level attributes among the mode attributes by tag. It pairs them with a spectrum
 * attribute whose data comes from StaticModeOperations.FetchObwSpectrum, and with the
 * measurement-enabled and all-traces-enabled attributes that gate availability. The same two tags
 * feed the spectrum's MeasurementTraceStateChecker, so trace availability and spectrum state
 * follow one pair of settings.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Obw.Internal
{
    internal sealed class MeasurementTraces
    {
        #region Public Methods
        /// <summary>
        /// The list holds one channel-power-style trace. A resultsRetrieverTypeIndex of -1 and a
        /// disabled horizontal offset are passed as given.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            return new List<ITrace>()
            {
                TraceFactory.CreateChPTrace(
                CreateSpectrumAttribute(),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()),
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                showTraceHorzOffset: false,
                markerCollection: modeMarkerCollection,
                resultsRetrieverTypeIndex: -1,
                traceLabel: _traceLabel,
                documentationLink: ConfigurationLexicon.OBWTrace)
            };
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The spectrum attribute uses identifier 0 and an empty folder; its values are obtained
        /// through the FetchObwSpectrum delegate, in dBm.
        /// </summary>
        private static IDriverAttribute CreateSpectrumAttribute()
        {
            return AttributeFactory.
                CreateFloatSpectrumAttribute(
                AttributeAccess.RFmxPropertyGroup,
                UpdateBehavior.FetchOnDemand,
                0,
                new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRResult", 0 } },
                true,
                "OBW Trace",
                AttributeTag.OBW_Trace_SpectrumTrace.ToString(),
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                new AttributeFactory.FetchSpectrumDelegate(StaticModeOperations.FetchObwSpectrum),
                new DefaultMetricUnitsChecker(Units.dBm));
        }

        #endregion

        /// <summary>
        /// Creates the list of collection of attributes determining whether the trace are available or not.
        /// </summary>
        /// <returns>List of IDriverAttribute containing the collection of attributes Determining the Trace Availability</returns>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // Order is measurement-enabled first, then all-traces-enabled, matching the order of
            // the tags passed to the spectrum's state checker.
            return new List<IDriverAttribute>() {                   
            AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
            AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)
            };
        }

        /// <summary>
        /// Both tags must stay in step with the ones MeasurementResultsCollections uses, or trace
        /// and result state would depend on different settings.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.OBW_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.OBW_MeasurementEnabled.ToString();

        private static readonly string _traceLabel = NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.TraceLabel;
    }
}
