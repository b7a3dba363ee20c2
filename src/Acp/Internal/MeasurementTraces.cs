/*
 * Builds the single ACP trace that the NR mode exposes, combining a spectrum result and an array
 * of absolute power results. CreateMeasurementTraces pulls existing mode attributes by tag (center
 * frequency, reference level, power units and two enable flags) and pairs them with two newly
 * created result attributes. Both result attributes share the same state checker inputs and the
 * same power units tag, so the trace's availability, fetch gating and units follow the same flags.
 * The absolute power attribute gets a selector-strings builder so that one attribute can fetch a
 * trace for each subblock, carrier and offset, while the spectrum attribute uses one fixed
 * selector.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using MxAttributeFactory = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;
using MxMarkerCollection = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.MarkerCollection;
using MxMeasurementTraceStateChecker = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.MeasurementTraceStateChecker;
using MxPowerUnitsChecker = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.PowerUnitsChecker;
using MxTrace = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Trace;
using MxAttributeUtility = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeUtility;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Acp.Internal
{
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// This tag and _measurementEnabledTag feed every state checker created here and also the
        /// availability list, so the trace is gated by the same two flags everywhere.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.ACP_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.ACP_MeasurementEnabled.ToString();
        private static readonly string _traceLabel = Strings.TraceLabel;
        private static readonly string _numberOfCarriersTag = AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString();
        private static readonly string _numberOfSubblocksTag = AttributeTag.NumberofSubblocks.ToString();
        /// <summary>
        /// The carrier, subblock and reported-offset count tags are handed by name to
        /// AcpTraceSelectorStringsBuilder, which uses them to decide how many per-subblock,
        /// per-carrier and per-offset selectors to produce.
        /// </summary>
        private static readonly string _numberOfReportedOffsetsTag = AttributeTag.ACP_Results_SubblockNumberofReportedOffsets.ToString();

        /// <summary>
        /// The specifier constants are both the keys of the selector dictionaries below and the
        /// names passed to the selector builder, so sharing one constant keeps keys and names in
        /// agreement.
        /// </summary>
        private const string SignalSpecifier = NR.Internal.Constants.SignalSpecifier;
        private const string ResultSpecifier = "NRResult";
        private const string SubblockSpecifier = "NRsubblock";
        private const string SubblockResultSpecifier = "NRsubblockResult";
        private const string CarrierSpecifier = "NRcarrier";
        private const string OffsetSpecifier = "NRoffset";

        /// <summary>
        /// Signal and result both at index 0; this fixed selector is used as-is by the spectrum
        /// attribute and as the base selector of the absolute power attribute.
        /// </summary>
        private static readonly Dictionary<string, int> _selectorString =
            new Dictionary<string, int>() {
                {SignalSpecifier, 0 },
                {ResultSpecifier, 0 }
            };

        /// <summary>
        /// Starting selector for subblock-level values; the builder is also given
        /// SubblockSpecifier, the key this dictionary adds.
        /// </summary>
        private static readonly Dictionary<string, int> _subblockSelectorString =
            new Dictionary<string, int>() {
                {SignalSpecifier, 0 },
                {ResultSpecifier, 0 },
                {SubblockSpecifier, 0 }
            };

        /// <summary>
        /// Same as the subblock selector but keyed by SubblockResultSpecifier, which is also passed
        /// to the builder, for reading subblock result values such as the reported-offset count.
        /// </summary>
        private static readonly Dictionary<string, int> _subblockResultSelectorString =
            new Dictionary<string, int>() {
                {SignalSpecifier, 0 },
                {ResultSpecifier, 0 },
                {SubblockResultSpecifier, 0 }
            };

        /// <summary>
        /// Returns a list holding exactly one trace.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections,
                                                                  IMarkerCollection modeMarkerCollection)
        {
            var measurementTraces = new List<ITrace>();

            // The absolute power attribute is passed right after the spectrum attribute; the
            // remaining mode attributes are looked up by tag, and the power units attribute passed
            // here is the same tag the units checkers read.
            measurementTraces.Add(TraceFactory.CreateAcpTrace(CreateSpectrumAttribute(), CreateAbsolutePowerAttribute(),
                                                              MxAttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()),
                                                              MxAttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()),
                                                              CreateAttributesDeterminingTraceAvailability(modeAttributes),
                                                              MxAttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ACP_PowerUnits.ToString()), false,
                                                              modeMarkerCollection, -1, _traceLabel, ConfigurationLexicon.ACPTrace));
            return measurementTraces;
        }

        private static IDriverAttribute CreateSpectrumAttribute()
        {
            // One spectrum, fetched through FetchAcpSpectrum under the fixed signal/result
            // selector; the state checker is created per call, so each attribute has its own
            // instance.
            return MxAttributeFactory.CreateFloatSpectrumAttribute(
                                               attributeAccess: AttributeAccess.inherent,
                                               updateBehavior: UpdateBehavior.AutoCommit,
                                               autoUpdateTimeout: 0,
                                               selectors: _selectorString,
                                               isResult: true,
                                               displayName: "ACP Spectrum Trace",
                                               driverTag: AttributeTag.ACP_Trace_SpectrumTrace.ToString(),
                                               iviTag: string.Empty,
                                               stateChecker: new MxMeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                                               fetchSpectrum: StaticModeOperations.FetchAcpSpectrum,
                                               unitsChecker: new MxPowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()));
        }

        private static IDriverAttribute CreateAbsolutePowerAttribute()
        {
            // An array result: unlike the spectrum attribute it gets a selector-strings builder,
            // which expands the base selector into one selector per subblock, carrier and reported
            // offset, and FetchAbsolutePowerTrace is called for those selectors.
            return MxAttributeFactory.CreateFloatSpectrumArrayAttribute(
                                               attributeAccess: AttributeAccess.inherent,
                                               updateBehavior: UpdateBehavior.AutoCommit,
                                               autoUpdateTimeout: 0,
                                               selectors: _selectorString,
                                               isResult: true,
                                               displayName: "ACP Absolute Power Trace",
                                               driverTag: AttributeTag.ACP_Trace_AbsolutePowerTrace.ToString(),
                                               iviTag: string.Empty,
                                               stateChecker: new MxMeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                                               selectorStringsBuilder: new AcpTraceSelectorStringsBuilder(_numberOfCarriersTag, _numberOfSubblocksTag, _numberOfReportedOffsetsTag,
                                                                                                          _subblockSelectorString, _subblockResultSelectorString,
                                                                                                          SubblockSpecifier, SubblockResultSpecifier, CarrierSpecifier, OffsetSpecifier),
                                               fetchSpectrumArray: StaticModeOperations.FetchAbsolutePowerTrace,
                                               unitsChecker: new MxPowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()));
        }

        /// <summary>
        /// The same two flags given to the state checkers, so availability and fetch gating rest on
        /// the same attributes.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>()
            {
                MxAttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                MxAttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag),
            };
        }
    }
}
