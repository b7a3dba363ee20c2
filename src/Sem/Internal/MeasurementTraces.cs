/*
 * Builds the single SEM spectrum trace for the NR mode. Two read-only float spectrum attributes,
 * the measured SEM spectrum and the composite mask, are created on each call. They are handed to
 * TraceFactory.CreateSemTrace together with existing mode attributes for center frequency and
 * reference level, and with the two enable attributes that decide when the trace is available.
 * Both spectrum attributes fetch through StaticModeOperations delegates and report in dBm.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Sem.Internal
{
    /// <summary>
    /// Helper class to create all traces for SEM measurement
    /// </summary>
    internal sealed class MeasurementTraces
    {
        private const string SignalSpecifier = "NRSignal";
        private const string ResultSpecifier = "NRResult";

        /// <summary>
        /// Tag names are converted to strings once, because both the attribute lookups and
        /// MeasurementTraceStateChecker take string names.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag =
            AttributeTag.SEM_AllTracesEnabled.ToString();

        private static readonly string _measurementEnabledTag =
            AttributeTag.SEM_MeasurementEnabled.ToString();

        private static readonly string _traceLabel =
            Strings.TraceLabel;

        /// <summary>
        /// Passed as the selector table to both spectrum attributes; each of the two specifiers
        /// starts at index 0.
        /// </summary>
        private static readonly Dictionary<string, int> _selectorString =
            new Dictionary<string, int>
            {
                { SignalSpecifier, 0 },
                { ResultSpecifier, 0 }
            };

        /// <summary>
        /// This method creates all traces for the SEM measurement.
        /// </summary>
        /// <param name="modeAttributes">The attributes on the current mode.</param>
        /// <param name="modeRepeatedAttributesCollections">The repeated attribute collections on the current mode.</param>
        /// <param name="modeMarkerCollection">The spectrum marker collection for the current mode.</param>
        /// <returns>The SEM traces.</returns>
        public static IEnumerable<ITrace> CreateMeasurementTraces(
            IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections,
            IMarkerCollection modeMarkerCollection)
        {
            // Only the two spectrum attributes are created here. Center frequency, reference level
            // and the availability attributes are looked up by tag in modeAttributes, and the
            // result is a one-element list.
            return new List<ITrace>
            {
                TraceFactory.CreateSemTrace(
                    CreateSemSpectrumAttribute(),
                    CreateCompositeMaskSpectrumAttribute(),
                    AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()),
                    AttributeUtility.GetAttributeFromTag(modeAttributes,
                        AttributeTag.ReferenceLevelInDbmUnit.ToString()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    false,
                    modeMarkerCollection,
                    -1L,
                    _traceLabel,
                    ConfigurationLexicon.SEMTrace
                )
            };
        }

        /// <summary>
        /// Measured SEM spectrum, labelled "SEM Trace" and read-only with fetch updates. Its state
        /// checker combines the measurement-enabled and all-traces-enabled tags, and its values
        /// come from StaticModeOperations.FetchSemSpectrum.
        /// </summary>
        private static IDriverAttribute CreateSemSpectrumAttribute()
        {
            return AttributeFactory.CreateFloatSpectrumAttribute(
                AttributeAccess.Read,
                UpdateBehavior.Fetch,
                0,
                _selectorString,
                true,
                "SEM Trace",
                AttributeTag.SEM_Trace_SpectrumTrace.ToString(),
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                StaticModeOperations.FetchSemSpectrum,
                new DefaultMetricUnitsChecker(Units.Dbm));
        }

        /// <summary>
        /// Uses the same arguments as the SEM spectrum except for the localized label, the
        /// composite-mask tag and FetchSemCompositeMaskTrace. Shared settings such as the units or
        /// the selector table therefore have to be changed in both methods.
        /// </summary>
        private static IDriverAttribute CreateCompositeMaskSpectrumAttribute()
        {
            return AttributeFactory.CreateFloatSpectrumAttribute(
                AttributeAccess.Read,
                UpdateBehavior.Fetch,
                0,
                _selectorString,
                true,
                NR.Resources.Strings.SEMCompositeMask,
                AttributeTag.SEM_Trace_CompositeMaskTrace.ToString(),
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                StaticModeOperations.FetchSemCompositeMaskTrace,
                new DefaultMetricUnitsChecker(Units.Dbm));
        }

        /// <summary>
        /// Lists measurement-enabled first, then all-traces-enabled, matching the two tags given to
        /// each MeasurementTraceStateChecker above.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)
            };
        }
    }
}
