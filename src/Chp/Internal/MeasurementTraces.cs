/*
 * Builds the single channel-power spectrum trace for the NR CHP measurement. Its float spectrum
 * attribute is fetched through StaticModeOperations.FetchChpSpectrum and tied to the mode's center
 * frequency and reference level. Availability is driven by the mode's measurement-enabled and
 * all-traces-enabled attributes.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Chp.Internal
{
    internal sealed class MeasurementTraces
    {        
        private static readonly string _measurementTraceEnabledTag = AttributeTag.CHP_AllTracesEnabled.ToString();        

        private static readonly string _measurementEnabledTag = AttributeTag.CHP_MeasurementEnabled.ToString();

        /// <summary>
        /// Read from the resource strings once, when the class is first used, and shared by every
        /// trace built here.
        /// </summary>
        private static readonly string _traceLabel = Strings.TraceLabel;

        /// <summary>
        /// Returns a list holding one CHP trace. The center frequency, reference level and both
        /// availability attributes are looked up by tag in modeAttributes, and the mode marker
        /// collection is passed straight through.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            List<ITrace> measurementTraces = new List<ITrace>();
            AttributeUtility.GetRepeatedAttributesCollectionFromIndexTag(modeRepeatedAttributesCollections, AttributeTag.CHP_Result_SubblockIndex.ToString());
            measurementTraces.Add(TraceFactory.CreateChPTrace(CreateSpectrumAttribute(), AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()), AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()), CreateAttributesDeterminingTraceAvailability(modeAttributes), false, modeMarkerCollection, -1L, _traceLabel, ConfigurationLexicon.CHPTrace));
            return measurementTraces;
        }
        private static IDriverAttribute CreateSpectrumAttribute()
        {
            // Selector is NRSignal 0 and NRResult 0. MeasurementTraceStateChecker combines the
            // measurement-enabled and all-traces-enabled tags, and data comes from the
            // FetchChpSpectrum delegate supplied as the attribute adapter.
            return AttributeFactory.CreateFloatSpectrumAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Output, 0, new Dictionary<string, int>(){{"NRSignal", 0}, {"NRResult", 0}}, cacheFetchedValue: true, displayName: "CHP Trace", tag: AttributeTag.CHP_Trace_SpectrumTrace.ToString(), folder: string.Empty, stateChecker: new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag), attributeAdapter: new AttributeFactory.FetchSpectrumDelegate(StaticModeOperations.FetchChpSpectrum), units: new DefaultMetricUnitsChecker(Units.Power));
        }
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // Lists measurement-enabled first, then all-traces-enabled; both are existing mode
            // attributes found by tag, not created here.
            return new List<IDriverAttribute>(){AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag), AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)};
        }
    }
}
