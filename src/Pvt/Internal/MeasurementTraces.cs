/*
 * Builds the NR power-versus-time trace as a tree of read-only driver attributes.
 * CreateMeasurementTraces wraps one PVT trace around a subblock collection, the mode's reference
 * level attribute and the two attributes that decide trace availability. Each subblock group holds
 * only a component carrier collection, and each carrier group holds three waveform attributes:
 * signal power, absolute limit and windowed signal power. Counts and indexes are addressed through
 * selector dictionaries, with the carrier level adding an NRsubblock entry. Every attribute's
 * state checker includes the measurement-enabled and all-traces-enabled check.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NrStrings = NationalInstruments.InstrumentFramework.RFmx.NR.Resources.Strings;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Pvt.Internal
{
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Tag strings that are looked up in the mode attributes and passed to every
        /// MeasurementTraceStateChecker built here.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.PVT_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.PVT_MeasurementEnabled.ToString();
        private static readonly string _traceLabel = Strings.TraceLabel;
        private const string SubblockFolder = "Subblock";
        private const string CarrierFolder = "Carrier";

        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            // A single trace, so the returned list always has exactly one element.
            return new List<ITrace>()
            {
                TraceFactory.CreatePvtTrace(CreatePvtTraceRepeatedAttributesCollection(), AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()), 
                CreateAttributesDeterminingTraceAvailability(modeAttributes), _traceLabel, ConfigurationLexicon.PVTTrace)
            };
        }

        public static IRepeatedAttributesCollection CreatePvtTraceRepeatedAttributesCollection()
        {
            // Read-only subblock count, updated when measurements are available. It is limited to
            // Range(1, int.MaxValue) and addressed only by the NRSignal selector.
            var subblockCountAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.MeasurementsAvailable, 9437200,
                new Dictionary<string, int> { { "NRSignal", 0 } }, true, false, "Number of Subblocks", AttributeTag.PVT_Trace_NumberofSubblocks.ToString(), SubblockFolder,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag), 1, new DefaultMetricUnitsChecker(Units.NoUnits), new Range(1, int.MaxValue), true);

            // The count is paired with a subblock index enum whose only listed value is 0 and
            // whose selectors add NRResult. CreateSubblockInstance is supplied to build the group
            // for a given subblock index.
            return RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(subblockCountAttribute, 
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadOnly, UpdateBehavior.FrequencyChanged, 0,
                new Dictionary<string, int> { { "NRSignal", 0 }, { "NRResult", 0 } }, 
                false, false, "Subblock Index", AttributeTag.PVT_Trace_SubblockIndex.ToString(), SubblockFolder, new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag), 
                new Dictionary<long, string>() { { 0L, "0" } }, 0, true, false), CreateSubblockInstance);
        }

        private static List<IDriverAttribute> CreatePvtTraceAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            // Carrier selectors are the parent index attribute's selectors plus an NRcarrier entry
            // for this index, so all three traces of one carrier share one selector set.
            var carrierSelectors = AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRcarrier", index);
            // This units checker receives the LinkDirection tag together with relative and
            // absolute decibel units, and all three traces share it.
            var metricUnitsChecker = new LinkDirectionBasedMetricUnitsChecker(AttributeTag.LinkDirection.ToString(), Units.RelativeDecibels, Units.AbsoluteDecibels);
            var linkStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink);

            // Only the windowed trace uses this combined checker, which adds the downlink
            // link-direction condition to the measurement and trace enabled check.
            var traceVisibilityChecker = new VisibilityStateChecker(new List<IStateChecker>()
            {
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                linkStateChecker
            });

            var traceAttributes = new List<IDriverAttribute>();

            // Each trace fetches through its own StaticModeOperations delegate, reports in dBm and
            // defaults to NaN.
            var pvtTraceAttribute = AttributeFactory.CreateFloatWaveformAttribute(AttributeAccess.ReadOnly, UpdateBehavior.MeasurementsAvailable, 0,
                carrierSelectors, true, NrStrings.PvtSignalPowerTrace, AttributeTag.PVT_Trace_SignalPowerTrace.ToString(),
                string.Empty, new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag), StaticModeOperations.FetchPvtSignalPowerTrace, metricUnitsChecker, Units.AbsoluteDecibelMilliwatts, double.NaN);

            var pvtMaskTraceAttribute = AttributeFactory.CreateFloatWaveformAttribute(AttributeAccess.ReadOnly, UpdateBehavior.MeasurementsAvailable, 0,
                carrierSelectors, true, NrStrings.PvtAbsoluteLimitTrace, AttributeTag.PVT_Trace_AbsoluteLimitTrace.ToString(),
                string.Empty, new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag), StaticModeOperations.FetchPvtAbsoluteLimitTrace, metricUnitsChecker, Units.AbsoluteDecibelMilliwatts, double.NaN);

            var pvtWindowedTraceAttribute = AttributeFactory.CreateFloatWaveformAttribute(AttributeAccess.ReadOnly, UpdateBehavior.MeasurementsAvailable, 0,
                carrierSelectors, true, NrStrings.PvtWindowedSignalPowerTrace, AttributeTag.PVT_Trace_WindowedSignalPowerTrace.ToString(),
                string.Empty, traceVisibilityChecker, StaticModeOperations.FetchPvtWindowedSignalPowerTrace, metricUnitsChecker, Units.AbsoluteDecibelMilliwatts, double.NaN);

            // List order is signal power, then absolute limit, then windowed signal power.
            traceAttributes.Add(pvtTraceAttribute);
            traceAttributes.Add(pvtMaskTraceAttribute);
            traceAttributes.Add(pvtWindowedTraceAttribute);

            return traceAttributes;
        }

        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // Fixed order: the measurement-enabled attribute first, then the all-traces-enabled
            // attribute, each looked up by tag in the mode attributes.
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)
            };
        }

        private static IRepeatedAttributeGroup CreateSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            var carrierCollections = CreateCarrierRepeatedAttributesCollection(index);

            // A subblock group carries no attributes of its own, only the carrier collection built
            // for its index.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(Enumerable.Empty<IDriverAttribute>().ToList(), carrierCollections);
        }

        private static List<IRepeatedAttributesCollection> CreateCarrierRepeatedAttributesCollection(int index)
        {
            var collections = new List<IRepeatedAttributesCollection>();

            // For subblock index 1 the count selectors are NRSignal 0 and NRsubblock 1, so each
            // subblock reads its own carrier count.
            var carrierCountAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.MeasurementsAvailable, 9437205,
                new Dictionary<string, int> { { "NRSignal", 0 }, { "NRsubblock", index } }, true, false, "Number of Component Carriers",
                AttributeTag.PVT_Trace_ComponentCarrier_NumberofComponentCarriers.ToString(), CarrierFolder, new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag), 1,
                new DefaultMetricUnitsChecker(Units.NoUnits), new Range(1, int.MaxValue), true);

            // Only one collection is added. Its index enum adds NRResult to the same selectors,
            // and CreateCarrierInstance builds each carrier group.
            collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(carrierCountAttribute,
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadOnly, UpdateBehavior.FrequencyChanged, 0,
                new Dictionary<string, int> { { "NRSignal", 0 }, { "NRResult", 0 }, { "NRsubblock", index } },
                false, false, "Component Carrier Index", AttributeTag.PVT_Trace_ComponentCarrier_CarrierIndex.ToString(), CarrierFolder, new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                new Dictionary<long, string>() { { 0L, "0" } }, 0, true, false), CreateCarrierInstance));

            return collections;
        }

        private static IRepeatedAttributeGroup CreateCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The parent's index attribute supplies the subblock-level selectors that
            // CreatePvtTraceAttributes extends with the carrier index; the group has no nested
            // collections.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(CreatePvtTraceAttributes(parent.IndexAttribute, index), Enumerable.Empty<IRepeatedAttributesCollection>().ToList());
        }
    }
}
