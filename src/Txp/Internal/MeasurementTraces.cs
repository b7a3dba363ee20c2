namespace NationalInstruments.InstrumentFramework.RFmx.NR.Txp.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

    /// <summary>
    /// Creates the NR Transmit Power measurement trace: the power against time of the measured
    /// interval.
    /// </summary>
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// The trace depends on two flags: the measurement must be enabled and all traces must be
        /// enabled.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.TXP_All_Traces_Enabled.ToString();

        private static readonly string _measurementEnabledTag = AttributeTag.TXP_Enabled.ToString();

        private static readonly string _traceLabel = Strings.TraceLabel;

        /// <summary>
        /// Creates NR Transmit Power measurement traces.
        /// </summary>
        /// <returns>A collection with the power trace.</returns>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            // The reference level attribute sets the trace's vertical scale. The two availability
            // attributes decide when the trace can be shown.
            return new List<ITrace>()
            {
                TraceFactory.CreateTxpTrace(CreatePowerTraceAttribute(), AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()), CreateAttributesDeterminingTraceAvailability(modeAttributes), _traceLabel, ConfigurationLexicon.TXPTrace)
            };
        }

        /// <summary>
        /// The power trace is fetched through StaticModeOperations.FetchTxpPowerTrace. It is
        /// visible only when both the measurement and the traces are enabled.
        /// </summary>
        private static IDriverAttribute CreatePowerTraceAttribute()
        {
            return AttributeFactory.CreateFloatWaveformAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnRun, 0, new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRResult", 0 } }, true, "TXP Trace", AttributeTag.TXP_Trace_PowerTrace.ToString(), string.Empty, new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag), StaticModeOperations.FetchTxpPowerTrace, new DefaultMetricUnitsChecker(Units.Power));
        }

        /// <summary>
        /// The order is the measurement flag first, then the trace flag, which matches the
        /// checker above.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)
            };
        }
    }
}
