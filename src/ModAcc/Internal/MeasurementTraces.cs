/*
 * Builds every NR modulation-accuracy trace the mode offers, together with the nested attribute
 * trees that fetch each trace's data. CreateMeasurementTraces pairs each TraceFactory call with a
 * fresh subblock collection. That collection's per-index delegate creates an attribute-less group
 * holding a component-carrier collection, and the carrier collection's delegate creates the leaf
 * attributes that fetch the trace. The per-subblock in-band emissions trace is the one exception:
 * its leaf hangs directly off the subblock level. Each leaf gets a selector built from its parent
 * index attribute, a StaticModeOperations fetch delegate, a units checker and a state checker
 * composed from the measurement-enabled, all-traces-enabled, link-direction and SSB-enabled tags.
 * Everything is static, and the only shared state is the readonly tag strings and one EVM units
 * checker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.Plugin;
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NRStrings = NationalInstruments.InstrumentFramework.RFmx.NR.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.ModAcc.Internal
{
    /// <summary>
    /// Creates the various measurement graphs
    /// </summary>
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Selector key that every carrier-level leaf builder pairs with the carrier index, and
        /// that the SSB-enabled checker pairs with the same index. A trace attribute and its SSB
        /// gate therefore address the same carrier, and changing this value moves all of those
        /// selectors together.
        /// </summary>
        private const string CarrierSpecifier = "NRcarrier";

        // Subblock folders
        private const string CarrierFolder = "Carrier";
        /// <summary>
        /// Folder that receives the subblock count attribute, the subblock index attribute and the
        /// per-subblock in-band emissions attribute. Everything that sits below a component carrier
        /// goes under CarrierFolder instead.
        /// </summary>
        private const string SubblockFolder = "Subblock";
        // Subblock specifier
        private const string SubblockSpecifier = "NRsubblock";

        // MeasurementTraceEnabled
        private static readonly string _measurementTraceEnabledTag = AttributeTag.ModAcc_AllTracesEnabled.ToString();

        /// <summary>
        /// Used in two places: CreateAttributesDeterminingTraceAvailability uses it to find the
        /// mode attribute, and every measurement trace state checker is constructed with it. The
        /// availability list given to TraceFactory and the per-attribute checks therefore name the
        /// same setting.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.ModAcc_MeasurementEnabled.ToString();

        /// <summary>
        /// Read only by the EVM units checker initializer below. C# runs static field initializers
        /// in textual order, so this field must stay declared above _eVMUnitsChecker; otherwise the
        /// checker would be constructed while this field is still null.
        /// </summary>
        private static readonly string _eVMUnitsTag = AttributeTag.ModAcc_EVMUnit.ToString();
        /// <summary>
        /// Shared by the availability list handed to every trace and by each uplink and downlink
        /// state checker. The SSB checker does not read it and relies on its own link-direction and
        /// channel-configuration checker instead.
        /// </summary>
        private static readonly string _linkDirectionTag = AttributeTag.LinkDirection.ToString();
        /// <summary>
        /// A single instance is reused by every EVM waveform attribute: mean, peak, high and low
        /// EVM, plus the PSS, SSS and PBCH data and DMRS variants. Every other units checker here
        /// is created new for each attribute, so any state added to EVMUnitsChecker would be shared
        /// by all EVM traces of all subblocks and carriers.
        /// </summary>
        private static readonly EVMUnitsChecker _eVMUnitsChecker = new EVMUnitsChecker(_eVMUnitsTag);
        /// <summary>
        /// Create Measurement Traces
        /// </summary>
        /// <param name="modeAttributes"></param>
        /// <param name="modeRepeatedAttributesCollections"></param>
        /// <param name="modeMarkerCollection"></param>
        /// <returns></returns>
        public static IEnumerable<ITrace> CreateMeasurementTraces(
            IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections,
            IMarkerCollection modeMarkerCollection)
        {
            // Only the spectral flatness trace consumes this attribute and the reference level
            // looked up next. Every other trace receives just the availability list, so removing
            // the flatness trace would leave both lookups without a reader.
            var centerFrequencyAttribute = AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString());
            // Looked up by the ReferenceLevelInDbmUnit tag and passed, together with center
            // frequency, to CreateSpectralFlatnessTrace.
            var refLevAttribute = AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString());
            // Built once, and the same list instance goes to all traces. Its three entries
            // (measurement enabled, all traces enabled, link direction) are therefore the common
            // inputs TraceFactory receives for every trace's availability.
            var attributesDeterminingTraceAvailability = CreateAttributesDeterminingTraceAvailability(modeAttributes);

            // The list order is the order in which traces reach the caller. Each entry wraps its
            // own subblock collection. The instance delegates passed in are not called here; they
            // go to RepeatedAttributesCollectionFactory, whose delegate signature supplies a
            // parent collection and an index. Of the 32 traces, 21 go through CreateModAccTrace as
            // numeric-axis line plots over subcarrier, slot or symbol, 8 are constellations, and
            // in-band emissions, subblock in-band emissions and spectral flatness use dedicated
            // factory methods.
            return new List<ITrace>
            {
                TraceFactory.CreateConstellationTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePUSCHConstellationTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.ModAccPUSCHConstellationTraceLabel,
                    ConfigurationLexicon.ModAccPUSCHConstellationTrace),

                TraceFactory.CreateConstellationTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePDSCHConstellationTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    NRStrings.ModAccPDSCHConstellationTraceLabel,
                    ConfigurationLexicon.ModAccQPSKConstellationTrace),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateEVMPerSubcarrierTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Subcarrier,
                    NRStrings.ModAccRmsEvmPerSubcarrierMeanTraceLabel,
                    ConfigurationLexicon.ModAccRmsEvmPerSubcarrierMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateMaxEVMPerSubcarrierTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Subcarrier,
                    NRStrings.ModAccPeakEvmPerSubcarrierMaximumTraceLabel,
                    ConfigurationLexicon.ModAccPeakEvmPerSubcarrierMaximumTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateEVMPerSlotTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Slot,
                    NRStrings.ModAccRmsEVMPerSlotMeanTraceLabel,
                    ConfigurationLexicon.ModAccRmsEvmPerSlotMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateMaxEVMPerSlotTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Slot,
                    NRStrings.ModAccPeakEvmPerSlotMaximumTraceLabel,
                    ConfigurationLexicon.ModAccPeakEvmPerSlotMaximumTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateEVMPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    NRStrings.ModAccRmsEVMPerSymbolMeanTraceLabel,
                    ConfigurationLexicon.ModAccRmsEvmPerSymbolMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateMaxEVMPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    NRStrings.ModAccPeakEvmPerSymbolMaximumTraceLabel,
                    ConfigurationLexicon.ModAccPeakEvmPerSymbolMaximumTrace,
                    AxisType.Numeric,
                    PlotType.Line), 

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateEVMHighPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    NRStrings.ModAccRmsEvmHighPerSymbolMeanTraceLabel,
                    ConfigurationLexicon.ModAccRmsEvmHighPerSymbolMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),

               TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateEVMLowPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    NRStrings.ModAccRmsEvmLowPerSymbolMeanTraceLabel,
                    ConfigurationLexicon.ModAccRmsEvmLowPerSymbolMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),
                    

                TraceFactory.CreateInBandEmissionsTrace(
                    CreateTraceRepeatedAttributesCollection(CreateInBandEmissionsTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.ResourceBlock,
                    Strings.ModAccIBETraceLabel,
                    ConfigurationLexicon.ModAccInBandEmissionsTrace),

                TraceFactory.CreateSubblockInBandEmissionsTrace(
                    CreateTraceRepeatedAttributesCollection(CreateSubblockInBandEmissionsTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.ModAccSubblockIBETraceLabel,
                    ConfigurationLexicon.ModAccSubblockInBandEmissionsTrace),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateIQGainImbalancePerSubcarrierMeanTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Subcarrier,
                    NRStrings.ModAccIQGainImbalancePerSubcarrierMeanTraceLabel,
                    ConfigurationLexicon.ModAccIQGainImbalancePerSubcarrierMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateIQQuadratureErrorPerSubcarrierMeanTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Subcarrier,
                    NRStrings.ModAccIQQuadratureErrorPerSubcarrierMeanTraceLabel,
                    ConfigurationLexicon.ModAccIQQuadratureErrorPerSubcarrierMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateSpectralFlatnessTrace(
                    CreateTraceRepeatedAttributesCollection(CreateSpectralFlatnessTraceSubblockInstance),
                    centerFrequencyAttribute,
                    refLevAttribute,
                    attributesDeterminingTraceAvailability,
                    Strings.ModAccSpectralFlatnessTraceLabel,
                    ConfigurationLexicon.ModAccSpectralFlatnessTrace),

                TraceFactory.CreateConstellationTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePDSCHDMRSConstellationTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    NRStrings.ModAccPDSCHDMRSConstellationTraceLabel,
                    ConfigurationLexicon.ModAccPDSCHDMRSConstellationTrace),

                TraceFactory.CreateConstellationTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePUSCHPTRSConstellationTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    NRStrings.ModAccPUSCHPTRSConstellationTraceLabel,
                    ConfigurationLexicon.ModAccPUSCHPTRSConstellationTrace),

                TraceFactory.CreateConstellationTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePDSCHPTRSConstellationTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    NRStrings.ModAccPDSCHPTRSConstellationTraceLabel,
                    ConfigurationLexicon.ModAccPDSCHPTRSConstellationTrace),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePSSRMSEVMPerSubcarrierTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Subcarrier,
                    NRStrings.ModAccPSSRmsEvmPerSubcarrierMeanTraceLabel,
                    ConfigurationLexicon.ModAccPSSRmsEvmPerSubcarrierMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateSSSRMSEVMPerSubcarrierTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Subcarrier,
                    NRStrings.ModAccSSSRmsEvmPerSubcarrierMeanTraceLabel,
                    ConfigurationLexicon.ModAccSSSRmsEvmPerSubcarrierMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePBCHDataRMSEVMPerSubcarrierTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Subcarrier,
                    NRStrings.ModAccPBCHDataRmsEvmPerSubcarrierMeanTraceLabel,
                    ConfigurationLexicon.ModAccPBCHDataRmsEvmPerSubcarrierMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePBCHDMRSRMSEVMPerSubcarrierTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Subcarrier,
                    NRStrings.ModAccPBCHDmrsRmsEvmPerSubcarrierMeanTraceLabel,
                    ConfigurationLexicon.ModAccPBCHDmrsRmsEvmPerSubcarrierMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePSSRMSEVMPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    NRStrings.ModAccPSSRmsEvmPerSymbolMeanTraceLabel,
                    ConfigurationLexicon.ModAccPSSRmsEvmPerSymbolMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateSSSRMSEVMPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    NRStrings.ModAccSSSRmsEvmPerSymbolMeanTraceLabel,
                    ConfigurationLexicon.ModAccSSSRmsEvmPerSymbolMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePBCHDataRMSEVMPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    NRStrings.ModAccPBCHDataRmsEvmPerSymbolMeanTraceLabel,
                    ConfigurationLexicon.ModAccPBCHDataRmsEvmPerSymbolMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePBCHDMRSRMSEVMPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    NRStrings.ModAccPBCHDmrsRmsEvmPerSymbolMeanTraceLabel,
                    ConfigurationLexicon.ModAccPBCHDmrsRmsEvmPerSymbolMeanTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateConstellationTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePSSConstellationTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.ModAccPSSConstellationTraceLabel,
                    ConfigurationLexicon.ModAccPSSConstellationTrace),

                TraceFactory.CreateConstellationTrace(
                    CreateTraceRepeatedAttributesCollection(CreateSSSConstellationTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.ModAccSSSConstellationTraceLabel,
                    ConfigurationLexicon.ModAccSSSConstellationTrace),

                TraceFactory.CreateConstellationTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePBCHConstellationTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.ModAccPBCHConstellationTraceLabel,
                    ConfigurationLexicon.ModAccPBCHConstellationTrace),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateMaxFrequencyErrorPerSlotTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Slot,
                    NRStrings.ModAccFrequencyErrorPerSlotMaximumTraceLabel,
                    ConfigurationLexicon.ModAccFrequencyErrorPerSlotMaximumTrace,
                    AxisType.Numeric,
                    PlotType.Line),

                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateTransientPeriodLocationsTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    NRStrings.ModAccTransientPeriodLocationsTraceLabel,
                    ConfigurationLexicon.ModAccTransientPeriodLocationsTrace,
                    AxisType.Numeric,
                    PlotType.Line),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreatePUSCHPhaseOffsetTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Slot,
                    NRStrings.ModAccPUSCHPhaseOffsetTraceLabel,
                    ConfigurationLexicon.ModAccPUSCHPhaseOffsetTrace,
                    AxisType.Numeric,
                    PlotType.Line)
            };
        }
        /// <summary>
        /// Returns the result of CreateSubblockRepeatedAttributesCollection unchanged. Each call
        /// builds new subblock count and index attributes, so no two traces share subblock-level
        /// attributes, and editing one trace's subblock count cannot reach another trace's tree
        /// through a shared object.
        /// </summary>
        private static IRepeatedAttributesCollection CreateTraceRepeatedAttributesCollection(
            RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstanceDelegate)
        {
            return CreateSubblockRepeatedAttributesCollection(createInstanceDelegate);
        }

        // ------------------ Subblock -> PUSCH constellation trace ------------------
        private static IRepeatedAttributeGroup CreatePUSCHConstellationTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // A subblock group owns no attributes; the empty list keeps this level a pure
            // container. Its only child is the carrier collection created with this subblock's
            // index, so the PUSCH constellation leaf lives one level lower, under each component
            // carrier.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreatePUSCHConstellationTraceCarrierInstance));
        }

        // ------------------ Subblock -> EVM Per Subcarrier trace ------------------
        private static IRepeatedAttributeGroup CreateEVMPerSubcarrierTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // The subblock index passed here becomes the NRsubblock entry in the carrier count and
            // carrier index selectors. For example, subblock index 1 yields carrier attributes
            // keyed {NRSignal: 0, NRsubblock: 1}, and the mean EVM per subcarrier leaf is then
            // created for each carrier of that subblock.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMPerSubcarrierTraceCarrierInstance));
        }

        // ------------------ Subblock -> Max EVM Per Subcarrier trace ------------------
        private static IRepeatedAttributeGroup CreateMaxEVMPerSubcarrierTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Same container shape as the mean EVM per subcarrier subblock. Only the carrier
            // delegate differs; it selects the peak-per-subcarrier tag and fetch operation.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxEVMPerSubcarrierTraceCarrierInstance));
        }

        // ------------------ Subblock -> EVM Per Slot trace ------------------
        private static IRepeatedAttributeGroup CreateEVMPerSlotTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Container for the mean EVM per slot leaves. The slot-based x axis is chosen in
            // CreateMeasurementTraces, not here; this level only carries the subblock index down.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMPerSlotTraceCarrierInstance));
        }

        // ------------------ Subblock -> Max EVM Per Slot trace ------------------
        private static IRepeatedAttributeGroup CreateMaxEVMPerSlotTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Peak EVM per slot uses the same two-level tree. The carrier leaf differs from the
            // mean-per-slot leaf only in tag, label and fetch delegate.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxEVMPerSlotTraceCarrierInstance));
        }

        // ------------------ Subblock -> EVM Per Symbol trace ------------------
        private static IRepeatedAttributeGroup CreateEVMPerSymbolTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Per-symbol mean EVM container. Like the other EVM traces, its leaf uses the plain
            // measurement trace checker, so no link-direction condition is attached at the
            // attribute level.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMPerSymbolTraceCarrierInstance));
        }

        // ------------------ Subblock -> Max EVM Per Symbol trace ------------------
        private static IRepeatedAttributeGroup CreateMaxEVMPerSymbolTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Peak EVM per symbol container. Its carrier delegate yields a leaf with the shared
            // EVM units checker and a fresh measurement trace checker.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxEVMPerSymbolTraceCarrierInstance));
        }

        // ------------------ Subblock -> EVMHigh Per Symbol trace ------------------
        private static IRepeatedAttributeGroup CreateEVMHighPerSymbolTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // EVMHigh per symbol container. It is paired with the EVMLow container below and
            // mirrors it except for the carrier delegate.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMHighPerSymbolTraceCarrierInstance));
        }

        // ------------------ Subblock -> EVMLow Per Symbol trace ------------------
        private static IRepeatedAttributeGroup CreateEVMLowPerSymbolTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // EVMLow per symbol container. The leaf fetches through
            // FetchModAccRMSEVMLowPerSymbolMeanTrace under its own trace tag.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMLowPerSymbolTraceCarrierInstance));
        }

        // ------------------ Subblock -> Component Carrier -> IBE trace ------------------
        private static IRepeatedAttributeGroup CreateInBandEmissionsTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // In-band emissions here are built per component carrier, with an emissions curve and
            // a mask curve in each carrier group. The subblock-wide in-band emissions trace that
            // follows skips the carrier level entirely.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(
                    index,
                    CreateInBandEmissionsTraceCarrierInstance));
        }

        // ------------------ Subblock IBE trace ------------------
        private static IRepeatedAttributeGroup CreateSubblockInBandEmissionsTraceSubblockInstance(
                IRepeatedAttributesCollection parent,
                int index)
        {
            // This is the only subblock instance that creates leaf attributes itself.
            // parent.IndexAttribute here is the subblock index attribute, and the XY builder keys
            // it with NRsubblock. The child list is empty, so the tree has no carrier level for
            // this trace. The single point-array attribute carries two legend labels, one for the
            // emissions and one for the mask. It uses a dBm units checker while passing Units.None
            // as its separate unit argument, and it is shown only under the uplink checker.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(CreateXYArrayAttributes(
                parent.IndexAttribute,
                index,
                Strings.ModAccSubblockIBETraceLabel,
                AttributeTag.ModAcc_Trace_SubblockInBandEmissionsTrace.ToString(),
                StaticModeOperations.FetchModAccSubblockInBandEmissionsTrace,
                new DefaultMetricUnitsChecker(Units.Dbm),
                CreateUplinkTraceStateChecker(),
                Units.None,
                new[] { Strings.ModAccSubblockIBETraceLabel, NRStrings.ModAccSubblockInBandEmissionMaskPlotLabel}
                ),
                new List<IRepeatedAttributesCollection>());
        }

        // ------------------ Subblock -> Component Carrier -> IQ Gain Imbalance Per Subcarrier Mean trace ------------------
        private static IRepeatedAttributeGroup CreateIQGainImbalancePerSubcarrierMeanTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Calls CreateCarrierRepeatedAttributesCollection directly instead of going through
            // CreateTraceCarrierRepeatedAttributesCollection. That wrapper only forwards its
            // arguments, so the resulting tree matches every other carrier-level trace.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateCarrierRepeatedAttributesCollection(
                    index,
                    CreateIQGainImbalancePerSubcarrierMeanTraceCarrierInstance));
        }

        // ------------------ Subblock -> Component Carrier -> IQ Quadrature Error Per Subcarrier Mean trace ------------------
        private static IRepeatedAttributeGroup CreateIQQuadratureErrorPerSubcarrierMeanTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Same tree as the gain-imbalance trace. Both IQ leaves use DefaultStateChecker rather
            // than the measurement trace checkers, so their per-attribute check does not involve
            // the measurement-enabled or all-traces-enabled tags.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateCarrierRepeatedAttributesCollection(
                    index,
                    CreateIQQuadratureErrorPerSubcarrierMeanTraceCarrierInstance));
        }

        // ------------------ Subblock -> Component Carrier -> Transient Period Locations trace ------------------
        private static IRepeatedAttributeGroup CreateTransientPeriodLocationsTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Container for the transient period locations trace. Its carrier leaf uses the uplink
            // checker and a unitless units checker.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(
                    index,
                    CreateTransientPeriodLocationsTraceCarrierInstance));
        }

        // ------------------ Subblock -> Component Carrier -> PUSCH Phase Offset trace ------------------
        private static IRepeatedAttributeGroup CreatePUSCHPhaseOffsetTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Container for the PUSCH phase offset trace. Its carrier leaf is gated by the uplink
            // checker and reports in degrees.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(
                    index,
                    CreatePUSCHPhaseOffsetTraceCarrierInstance));
        }

        /// <summary>
        /// Returns a one-element list holding the carrier collection for the given subblock index.
        /// It behaves exactly like calling CreateCarrierRepeatedAttributesCollection, and each call
        /// creates a new collection with its own count and index attributes.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateTraceCarrierRepeatedAttributesCollection(
            int index,
            RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstanceDelegate)
        {
            return CreateCarrierRepeatedAttributesCollection(index, createInstanceDelegate);
        }

        // ---------------------Component Carrier -> PUSCH constellation trace ---------------------
        private static IRepeatedAttributeGroup CreatePUSCHConstellationTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // A single complex-array attribute holds the PUSCH constellation. Its two legend
            // labels separate the data points from the DMRS points, and the uplink checker adds
            // the uplink link-direction condition to the measurement checks.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(parent.IndexAttribute,
                    index,
                    Strings.ModAccPUSCHConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_PUSCH_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPUSCHConstellationTrace,
                    CreateUplinkTraceStateChecker(),
                    new[] { NRStrings.DataConstellation,
                        NRStrings.DMRSConstellation }),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> EVM Per Subcarrier trace ---------------------
        private static IRepeatedAttributeGroup CreateEVMPerSubcarrierTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // The mean EVM per subcarrier leaf. It shares the static EVM units checker and gets a
            // fresh measurement trace checker with no link-direction condition, unlike the PUSCH-
            // and PDSCH-specific leaves.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccRmsEvmPerSubcarrierMeanTraceLabel,
                    AttributeTag.ModAcc_Trace_RMSEVMPerSubcarrierTrace.ToString(),
                    StaticModeOperations.FetchModAccRMSEVMPerSubcarrierMeanTrace,
                    _eVMUnitsChecker,
                    CreateTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> Max EVM Per Subcarrier trace ---------------------
        private static IRepeatedAttributeGroup CreateMaxEVMPerSubcarrierTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Peak EVM per subcarrier leaf. The attribute's units are governed by the same EVM
            // units checker as the mean trace, so both follow the configured EVM unit attribute
            // together.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccPeakEvmPerSubcarrierMaximumTraceLabel,
                    AttributeTag.ModAcc_Trace_MaximumEVMPerSubcarrierTrace.ToString(),
                    StaticModeOperations.FetchModAccPeakEVMPerSubcarrierMaximumTrace,
                    _eVMUnitsChecker,
                    CreateTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> EVM Per Slot trace ---------------------
        private static IRepeatedAttributeGroup CreateEVMPerSlotTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Mean EVM per slot leaf. It is built by CreateWaveformTraceAttributes, so the
            // attribute is a float waveform without a selector-strings builder.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccRmsEVMPerSlotMeanTraceLabel,
                    AttributeTag.ModAcc_Trace_RMSEVMPerSlotTrace.ToString(),
                    StaticModeOperations.FetchModAccRMSEVMPerSlotMeanTrace,
                    _eVMUnitsChecker,
                    CreateTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> Max EVM Per Slot trace ---------------------
        private static IRepeatedAttributeGroup CreateMaxEVMPerSlotTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Peak EVM per slot leaf. Its tag, label and fetch delegate are the only inputs that
            // differ from the mean-per-slot leaf.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccPeakEvmPerSlotMaximumTraceLabel,
                    AttributeTag.ModAcc_Trace_MaximumEVMPerSlotTrace.ToString(),
                    StaticModeOperations.FetchModAccPeakEVMPerSlotMaximumTrace,
                    _eVMUnitsChecker,
                    CreateTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> EVM Per Symbol trace ---------------------
        private static IRepeatedAttributeGroup CreateEVMPerSymbolTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Mean EVM per symbol leaf. A new MeasurementTraceStateChecker is created for each
            // carrier instance, while the units checker is the one static instance.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccRmsEVMPerSymbolMeanTraceLabel,
                    AttributeTag.ModAcc_Trace_RMSEVMPerSymbolTrace.ToString(),
                    StaticModeOperations.FetchModAccRMSEVMPerSymbolMeanTrace,
                    _eVMUnitsChecker,
                    CreateTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> Max EVM Per Symbol trace ---------------------
        private static IRepeatedAttributeGroup CreateMaxEVMPerSymbolTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Peak EVM per symbol leaf, fetched through FetchModAccPeakEVMPerSymbolMaximumTrace.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccPeakEvmPerSymbolMaximumTraceLabel,
                    AttributeTag.ModAcc_Trace_MaximumEVMPerSymbolTrace.ToString(),
                    StaticModeOperations.FetchModAccPeakEVMPerSymbolMaximumTrace,
                    _eVMUnitsChecker,
                    CreateTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> EVMHigh Per Symbol trace ---------------------
        private static IRepeatedAttributeGroup CreateEVMHighPerSymbolTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // EVMHigh per symbol leaf. It has the same checkers as the other EVM leaves, differing
            // only in tag, label and fetch delegate.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccRmsEvmHighPerSymbolMeanTraceLabel,
                    AttributeTag.ModAcc_Trace_EVMHighPerSymbolTrace.ToString(),
                    StaticModeOperations.FetchModAccRMSEVMHighPerSymbolMeanTrace,
                    _eVMUnitsChecker,
                    CreateTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> EVMLow Per Symbol trace ---------------------
        private static IRepeatedAttributeGroup CreateEVMLowPerSymbolTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // EVMLow per symbol leaf. It completes the set of EVM waveform leaves that use the
            // plain trace state checker.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccRmsEvmLowPerSymbolMeanTraceLabel,
                    AttributeTag.ModAcc_Trace_EVMLowPerSymbolTrace.ToString(),
                    StaticModeOperations.FetchModAccRMSEVMLowPerSymbolMeanTrace,
                    _eVMUnitsChecker,
                    CreateTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> IBE trace ---------------------
        private static IRepeatedAttributeGroup CreateInBandEmissionsTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Creates the emissions curve first. Both curves for this carrier use the same parent
            // index attribute and index, so they receive equal selectors and land in the same
            // carrier group.
            var inBandEmissionsAttributes = CreateWaveformTraceAttributes(
                parent.IndexAttribute,
                index,
                Strings.ModAccIBETraceLabel,
                AttributeTag.ModAcc_Trace_InBandEmissionsTrace.ToString(),
                StaticModeOperations.FetchModAccInBandEmissionsTrace,
                new DefaultMetricUnitsChecker(Units.Dbm),
                CreateUplinkTraceStateChecker());
            // Appends the mask curve after the emissions curve, so the group lists emission then
            // mask. Each curve gets its own new dBm units checker and its own uplink checker
            // instance.
            inBandEmissionsAttributes.AddRange(CreateWaveformTraceAttributes(
                parent.IndexAttribute,
                index,
                NRStrings.ModAccInBandEmissionMaskPlotLabel,
                AttributeTag.ModAcc_Trace_InBandEmissionsMaskTrace.ToString(),
                StaticModeOperations.FetchModAccInBandEmissionsMaskTrace,
                new DefaultMetricUnitsChecker(Units.Dbm),
                CreateUplinkTraceStateChecker()));

            // The combined two-attribute list becomes one leaf group with no children. A caller
            // iterating the group sees both the emissions and mask attributes for the same
            // carrier.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                inBandEmissionsAttributes,
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> IQ Gain Imbalance Per Subcarrier Mean trace ---------------------
        private static IRepeatedAttributeGroup CreateIQGainImbalancePerSubcarrierMeanTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // IQ gain imbalance per subcarrier leaf in decibels. It uses DefaultStateChecker
            // instead of a measurement, link or SSB checker, so no link-direction condition is
            // attached to this attribute.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    string.Empty,
                    AttributeTag.ModAcc_Trace_IQGainImbalancePerSubcarrierMeanTrace.ToString(),
                    StaticModeOperations.FetchIQGainImbalancePerSubcarrierMeanTrace,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> IQ Quadrature Error Per Subcarrier Mean trace ---------------------
        private static IRepeatedAttributeGroup CreateIQQuadratureErrorPerSubcarrierMeanTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // IQ quadrature error per subcarrier leaf, reported in degrees, with the same
            // DefaultStateChecker arrangement as the gain-imbalance leaf.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    string.Empty,
                    AttributeTag.ModAcc_Trace_IQQuadratureErrorPerSubcarrierMeanTrace.ToString(),
                    StaticModeOperations.FetchIQQuadratureErrorPerSubcarrierMeanTrace,
                    new DefaultMetricUnitsChecker(Units.Degrees),
                    new DefaultStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ------------------ Subblock -> Spectral flatness trace ------------------
        private static IRepeatedAttributeGroup CreateSpectralFlatnessTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Spectral flatness container. Its carrier leaves are spectrum attributes rather than
            // waveforms, matching the center frequency and reference level that
            // CreateMeasurementTraces hands to CreateSpectralFlatnessTrace.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateSpectralFlatnessTraceCarrierInstance));
        }

        // -------------- Subblock -> Component Carrier -> Spectral flatness trace --------------
        private static IRepeatedAttributeGroup CreateSpectralFlatnessTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // First of three spectrum attributes in the flatness group: the measured flatness
            // spectrum. All three share the parent index attribute and index, so they carry equal
            // carrier selectors.
            var spectrumTraceAttributes = CreateSpectrumTraceAttributes(
                parent.IndexAttribute,
                index,
                Strings.ModAccSpectralFlatnessTraceLabel,
                AttributeTag.ModAcc_Trace_SpectralFlatness_SpectrumTrace.ToString(),
                StaticModeOperations.FetchSpectralFlatnessSpectrumTrace,
                new DefaultMetricUnitsChecker(Units.Dbm),
                CreateUplinkTraceStateChecker());
            // Upper mask curve, appended second. It uses its own dBm units checker and uplink
            // checker instance.
            spectrumTraceAttributes.AddRange(CreateSpectrumTraceAttributes(
                parent.IndexAttribute,
                index,
                NRStrings.ModAccSpectralFlatnessUpperMaskPlotLabel,
                AttributeTag.ModAcc_Trace_SpectralFlatness_UpperMaskTrace.ToString(),
                StaticModeOperations.FetchSpectralFlatnessUpperLimitTrace,
                new DefaultMetricUnitsChecker(Units.Dbm),
                CreateUplinkTraceStateChecker()));
            // Lower mask curve, appended last. The group order is therefore spectrum, upper mask,
            // lower mask.
            spectrumTraceAttributes.AddRange(CreateSpectrumTraceAttributes(
                parent.IndexAttribute,
                index,
                NRStrings.ModAccSpectralFlatnessLowerMaskPlotLabel,
                AttributeTag.ModAcc_Trace_SpectralFlatness_LowerMaskTrace.ToString(),
                StaticModeOperations.FetchSpectralFlatnessLowerLimitTrace,
                new DefaultMetricUnitsChecker(Units.Dbm),
                CreateUplinkTraceStateChecker()));

            // Wraps the three flatness attributes in a childless group, so each carrier exposes
            // its flatness spectrum and both masks together.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                spectrumTraceAttributes,
                new List<IRepeatedAttributesCollection>());
        }

        // ------------------ Subblock -> Component Carrier -> PDSCH DMRS constellation trace ------------------
        private static IRepeatedAttributeGroup CreatePDSCHDMRSConstellationTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // PDSCH DMRS constellation container. Its carrier leaf is gated by the downlink
            // checker.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreatePDSCHDMRSConstellationTraceCarrierInstance));
        }

        // ------------------ Subblock -> Component Carrier -> PUSCH PTRS constellation trace ------------------
        private static IRepeatedAttributeGroup CreatePUSCHPTRSConstellationTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // PUSCH PTRS constellation container. Its carrier leaf is gated by the uplink checker.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreatePUSCHPTRSConstellationTraceCarrierInstance));
        }

        // ------------------ Subblock -> Component Carrier -> PDSCH PTRS constellation trace ------------------
        private static IRepeatedAttributeGroup CreatePDSCHPTRSConstellationTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // PDSCH PTRS constellation container. Its carrier leaf is gated by the downlink
            // checker.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreatePDSCHPTRSConstellationTraceCarrierInstance));
        }

        // ------------------ Subblock -> Component Carrier -> QPSK constellation (PDSCH) trace ------------------
        private static IRepeatedAttributeGroup CreateQPSKConstellationTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateQPSKConstellationTraceCarrierInstance));
        }

        // ------------------ Subblock -> Component Carrier -> 16-QAM constellation (PDSCH) trace ------------------
        private static IRepeatedAttributeGroup Create16QAMConstellationTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, Create16QAMConstellationTraceCarrierInstance));
        }

        // ------------------ Subblock -> Component Carrier -> 64-QAM constellation (PDSCH) trace ------------------
        private static IRepeatedAttributeGroup Create64QAMConstellationTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, Create64QAMConstellationTraceCarrierInstance));
        }

        // ------------------ Subblock -> Component Carrier -> 256-QAM constellation (PDSCH) trace ------------------
        private static IRepeatedAttributeGroup Create256QAMConstellationTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, Create256QAMConstellationTraceCarrierInstance));
        }

        // ------------------ Subblock -> Component Carrier -> constellation (PDSCH) trace ------------------
        private static IRepeatedAttributeGroup CreatePDSCHConstellationTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // PDSCH constellation container, paired in CreateMeasurementTraces with the PDSCH
            // constellation label.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreatePDSCHConstellationTraceCarrierInstance));
        }

        // ---------------------Component Carrier -> PDSCH DMRS constellation trace ---------------------
        private static IRepeatedAttributeGroup CreatePDSCHDMRSConstellationTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Passes no legend labels, so CreateConstellationTraceAttributes substitutes an empty
            // sequence. The downlink checker adds the downlink link-direction condition to the
            // measurement checks.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(parent.IndexAttribute, index, NRStrings.ModAccPDSCHDMRSConstellationTraceLabel, AttributeTag.ModAcc_Trace_PDSCH_DMRS_ConstellationTrace.ToString(), StaticModeOperations.FetchPDSCHDMRSConstellationTrace, CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> PUSCH PTRS constellation trace ---------------------
        private static IRepeatedAttributeGroup CreatePUSCHPTRSConstellationTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // PUSCH PTRS leaf. It uses the uplink checker and, like the other PTRS and DMRS
            // leaves, has no legend labels.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(parent.IndexAttribute, index, NRStrings.ModAccPUSCHPTRSConstellationTraceLabel, AttributeTag.ModAcc_Trace_PUSCH_PTRS_ConstellationTrace.ToString(), StaticModeOperations.FetchPUSCHPTRSConstellationTrace, CreateUplinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> PDSCH PTRS constellation trace ---------------------
        private static IRepeatedAttributeGroup CreatePDSCHPTRSConstellationTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // PDSCH PTRS leaf, identical in shape to the PUSCH PTRS leaf except for its tag, fetch
            // delegate and downlink checker.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(parent.IndexAttribute, index, NRStrings.ModAccPDSCHPTRSConstellationTraceLabel, AttributeTag.ModAcc_Trace_PDSCH_PTRS_ConstellationTrace.ToString(), StaticModeOperations.FetchPDSCHPTRSConstellationTrace, CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> QPSK constellation (PDSCH) trace---------------------
        private static IRepeatedAttributeGroup CreateQPSKConstellationTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAccQPSKConstellationTraceLabel, AttributeTag.ModAcc_Trace_QPSK_ConstellationTrace.ToString(), StaticModeOperations.FetchPDSCHQPSKConstellationTrace, CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> 16-QAM constellation (PDSCH) trace---------------------
        private static IRepeatedAttributeGroup Create16QAMConstellationTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAcc16QAMConstellationTraceLabel, AttributeTag.ModAcc_Trace_16QAM_ConstellationTrace.ToString(), StaticModeOperations.FetchPDSCH16QAMConstellationTrace, CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> 64-QAM constellation (PDSCH) trace---------------------
        private static IRepeatedAttributeGroup Create64QAMConstellationTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAcc64QAMConstellationTraceLabel, AttributeTag.ModAcc_Trace_64QAM_ConstellationTrace.ToString(), StaticModeOperations.FetchPDSCH64QAMConstellationTrace, CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> 256-QAM constellation (PDSCH) trace---------------------
        private static IRepeatedAttributeGroup Create256QAMConstellationTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAcc256QAMConstellationTraceLabel, AttributeTag.ModAcc_Trace_256QAM_ConstellationTrace.ToString(), StaticModeOperations.FetchPDSCH256QAMConstellationTrace, CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        // ---------------------Component Carrier -> Constellation (PDSCH) trace---------------------
        private static IRepeatedAttributeGroup CreatePDSCHConstellationTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // PDSCH constellation leaf fetched through FetchPDSCHConstellationTrace under the
            // downlink checker and without legend labels.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(parent.IndexAttribute, index, NRStrings.ModAccPDSCHConstellationTraceLabel, AttributeTag.ModAcc_Trace_PDSCH_ConstellationTrace.ToString(), StaticModeOperations.FetchPDSCHConstellationTrace, CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Subblock container for the PSS RMS EVM per subcarrier trace. Its leaves use the SSB
        /// composite checker built per carrier.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSRMSEVMPerSubcarrierTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // As in the other containers, the subblock group is empty and the carrier collection
            // carries this subblock's index into the carrier selectors.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreatePSSRMSEVMPerSubcarrierTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock container for the SSS RMS EVM per subcarrier trace.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSSSRMSEVMPerSubcarrierTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Forwards the subblock index to the SSS carrier leaves, whose SSB checker is built
            // from the carrier index attribute.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateSSSRMSEVMPerSubcarrierTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock container for the PBCH data RMS EVM per subcarrier trace.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHDataRMSEVMPerSubcarrierTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // The carrier leaves created below each get an SSB checker keyed to their own carrier
            // selector.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreatePBCHDataRMSEVMPerSubcarrierTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock container for the PBCH DMRS RMS EVM per subcarrier trace.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHDMRSRMSEVMPerSubcarrierTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Carries the subblock index into the PBCH DMRS per-subcarrier carrier leaves.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreatePBCHDMRSRMSEVMPerSubcarrierTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock container for the PSS RMS EVM per symbol trace.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSRMSEVMPerSymbolTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Produces the same tree as the per-subcarrier PSS container; only the leaf's fetch
            // delegate and tag differ.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreatePSSRMSEVMPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock container for the SSS RMS EVM per symbol trace.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSSSRMSEVMPerSymbolTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Carries the subblock index into the SSS per-symbol carrier leaves.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateSSSRMSEVMPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock container for the PBCH data RMS EVM per symbol trace.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHDataRMSEVMPerSymbolTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Carries the subblock index into the PBCH data per-symbol carrier leaves.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreatePBCHDataRMSEVMPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock container for the PBCH DMRS RMS EVM per symbol trace.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHDMRSRMSEVMPerSymbolTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Carries the subblock index into the PBCH DMRS per-symbol carrier leaves.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreatePBCHDMRSRMSEVMPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock container for the PSS constellation.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSConstellationTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // The PSS constellation leaves below use the SSB checker instead of a plain downlink
            // checker.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreatePSSConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock container for the SSS constellation.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSSSConstellationTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Carries the subblock index into the SSS constellation carrier leaves.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateSSSConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock container for the PBCH constellation.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHConstellationTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Carries the subblock index into the PBCH constellation leaves, which are the only
            // SSB leaves with legend labels.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreatePBCHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// PSS RMS EVM per subcarrier leaf. It uses the shared EVM units checker, but its state
        /// checker is the SSB composite rather than the plain trace checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSRMSEVMPerSubcarrierTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // parent.IndexAttribute and index are used twice: once for the attribute selector
            // inside CreateWaveformTraceAttributes, and again for the SSB-enabled lookup. Both
            // therefore resolve to the same carrier selector.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccPSSRmsEvmPerSubcarrierMeanTraceLabel,
                    AttributeTag.ModAcc_Trace_PSS_RMSEVMPerSubcarrierMeanTrace.ToString(),
                    StaticModeOperations.FetchModAccPSSRMSEVMPerSubcarrierMeanTrace,
                    _eVMUnitsChecker,
                    CreateSSBEnabledTraceStateChecker(parent.IndexAttribute, index)),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// SSS RMS EVM per subcarrier leaf, with the same checker arrangement as the PSS leaf.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSSSRMSEVMPerSubcarrierTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Builds a new SSB composite checker for this carrier instance, keyed to the carrier's
            // selector.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccSSSRmsEvmPerSubcarrierMeanTraceLabel,
                    AttributeTag.ModAcc_Trace_SSS_RMSEVMPerSubcarrierMeanTrace.ToString(),
                    StaticModeOperations.FetchModAccSSSRMSEVMPerSubcarrierMeanTrace,
                    _eVMUnitsChecker,
                    CreateSSBEnabledTraceStateChecker(parent.IndexAttribute, index)),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PBCH data RMS EVM per subcarrier leaf.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHDataRMSEVMPerSubcarrierTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Uses the shared EVM units checker together with a per-carrier SSB composite checker.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccPBCHDataRmsEvmPerSubcarrierMeanTraceLabel,
                    AttributeTag.ModAcc_Trace_PBCH_Data_RMSEVMPerSubcarrierMeanTrace.ToString(),
                    StaticModeOperations.FetchModAccPBCHDataRMSEVMPerSubcarrierMeanTrace,
                    _eVMUnitsChecker,
                    CreateSSBEnabledTraceStateChecker(parent.IndexAttribute, index)),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PBCH DMRS RMS EVM per subcarrier leaf.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHDMRSRMSEVMPerSubcarrierTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Same composition as the PBCH data leaf; only the tag, label and fetch delegate
            // differ.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccPBCHDmrsRmsEvmPerSubcarrierMeanTraceLabel,
                    AttributeTag.ModAcc_Trace_PBCH_DMRS_RMSEVMPerSubcarrierMeanTrace.ToString(),
                    StaticModeOperations.FetchModAccPBCHDMRSRMSEVMPerSubcarrierMeanTrace,
                    _eVMUnitsChecker,
                    CreateSSBEnabledTraceStateChecker(parent.IndexAttribute, index)),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PSS RMS EVM per symbol leaf.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSRMSEVMPerSymbolTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Symbol-based counterpart of the PSS per-subcarrier leaf, with identical checkers.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccPSSRmsEvmPerSymbolMeanTraceLabel,
                    AttributeTag.ModAcc_Trace_PSS_RMSEVMPerSymbolMeanTrace.ToString(),
                    StaticModeOperations.FetchModAccPSSRMSEVMPerSymbolMeanTrace,
                    _eVMUnitsChecker,
                    CreateSSBEnabledTraceStateChecker(parent.IndexAttribute, index)),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// SSS RMS EVM per symbol leaf.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSSSRMSEVMPerSymbolTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Identical checkers to the SSS per-subcarrier leaf, with a different tag, label and
            // fetch delegate.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccSSSRmsEvmPerSymbolMeanTraceLabel,
                    AttributeTag.ModAcc_Trace_SSS_RMSEVMPerSymbolMeanTrace.ToString(),
                    StaticModeOperations.FetchModAccSSSRMSEVMPerSymbolMeanTrace,
                    _eVMUnitsChecker,
                    CreateSSBEnabledTraceStateChecker(parent.IndexAttribute, index)),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PBCH data RMS EVM per symbol leaf.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHDataRMSEVMPerSymbolTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Uses the EVM units checker and the per-carrier SSB composite checker.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccPBCHDataRmsEvmPerSymbolMeanTraceLabel,
                    AttributeTag.ModAcc_Trace_PBCH_Data_RMSEVMPerSymbolMeanTrace.ToString(),
                    StaticModeOperations.FetchModAccPBCHDataRMSEVMPerSymbolMeanTrace,
                    _eVMUnitsChecker,
                    CreateSSBEnabledTraceStateChecker(parent.IndexAttribute, index)),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PBCH DMRS RMS EVM per symbol leaf.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHDMRSRMSEVMPerSymbolTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Uses the same checker pair as the other SSB-gated EVM leaves.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    NRStrings.ModAccPBCHDmrsRmsEvmPerSymbolMeanTraceLabel,
                    AttributeTag.ModAcc_Trace_PBCH_DMRS_RMSEVMPerSymbolMeanTrace.ToString(),
                    StaticModeOperations.FetchModAccPBCHDMRSRMSEVMPerSymbolMeanTrace,
                    _eVMUnitsChecker,
                    CreateSSBEnabledTraceStateChecker(parent.IndexAttribute, index)),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PSS constellation leaf. It omits legend labels, so an empty label sequence is used.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSConstellationTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // The SSB composite checker replaces the downlink checker here. Its link condition
            // comes from the tuple list inside CreateSSBEnabledTraceStateChecker.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(parent.IndexAttribute,
                    index,
                    Strings.ModAccPSSConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_PSS_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchModAccPSSConstellationTrace,
                    CreateSSBEnabledTraceStateChecker(parent.IndexAttribute, index)),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// SSS constellation leaf, built like the PSS constellation leaf.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSSSConstellationTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Its SSB checker is keyed to the same carrier selector as this constellation
            // attribute.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(parent.IndexAttribute,
                    index,
                    Strings.ModAccSSSConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_SSS_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchModAccSSSConstellationTrace,
                    CreateSSBEnabledTraceStateChecker(parent.IndexAttribute, index)),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PBCH constellation leaf.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHConstellationTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Like the PUSCH constellation, it passes data and DMRS legend labels for the two
            // point sets held in one complex-array attribute.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(parent.IndexAttribute,
                    index,
                    Strings.ModAccPBCHConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_PBCH_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchModAccPBCHConstellationTrace,
                    CreateSSBEnabledTraceStateChecker(parent.IndexAttribute, index),
                    new[] { NRStrings.DataConstellation,
                        NRStrings.DMRSConstellation }),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Subblock container for the maximum frequency error per slot trace.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxFrequencyErrorPerSlotTraceSubblockInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Carries the subblock index into the frequency-error carrier leaves.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                new List<IDriverAttribute>(),
                CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxFrequencyErrorPerSlotTraceCarrierInstance));
        }

        /// <summary>
        /// Maximum frequency error per slot leaf.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxFrequencyErrorPerSlotTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Uses a hertz units checker and the plain trace state checker, so no link-direction
            // condition is attached to this attribute.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute, index, NRStrings.ModAccFrequencyErrorPerSlotMaximumTraceLabel,
                AttributeTag.ModAcc_Trace_MaximumFrequencyErrorPerSlotTrace.ToString(),
                StaticModeOperations.FetchModAccFrequencyErrorPerSlotMaximumTrace,
                new DefaultMetricUnitsChecker(Units.Hertz),
                CreateTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Transient period locations leaf.
        /// </summary>
        private static IRepeatedAttributeGroup CreateTransientPeriodLocationsTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // The unitless units checker is paired with the uplink checker, so this attribute's
            // checks include the uplink link-direction condition.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute, index, NRStrings.ModAccTransientPeriodLocationsTraceLabel,
                AttributeTag.ModAcc_Trace_TransientPeriodLocationsTrace.ToString(),
                StaticModeOperations.FetchModAccTransientPeriodLocationsTrace,
                new DefaultMetricUnitsChecker(Units.None),
                CreateUplinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PUSCH phase offset leaf.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePUSCHPhaseOffsetTraceCarrierInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // A degrees units checker combined with the uplink checker. The x axis is slots, as
            // set in CreateMeasurementTraces.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute, index, NRStrings.ModAccPUSCHPhaseOffsetTraceLabel,
                AttributeTag.ModAcc_Trace_PUSCH_PhaseOffsetTrace.ToString(),
                StaticModeOperations.FetchModAccPUSCHPhaseOffsetTrace,
                new DefaultMetricUnitsChecker(Units.Degrees),
                CreateUplinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Creates the top level of every trace tree. A read-write, KeepLongestValue count
        /// attribute defaults to 1 and is limited to the range 1 to int.MaxValue. A read-only,
        /// IgnoreChanges index enum offers the single choice 0 as its default. The count selector
        /// holds only NRSignal 0, and the index selector adds NRResult 0. Both attributes are filed
        /// under SubblockFolder.
        /// </summary>
        private static IRepeatedAttributesCollection CreateSubblockRepeatedAttributesCollection(
            RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstanceDelegate)
        {
            // The arguments are positional. Changing their order, or either selector dictionary,
            // alters how the count and index attributes are addressed for every trace, since all
            // traces pass through here.
            return RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.KeepLongestValue,
                    9437200,
                    new Dictionary<string, int>
                    {
                        {"NRSignal", 0}
                    },
                    true,
                    false,
                    "Number of Subblocks",
                    AttributeTag.ModAcc_Trace_NumberofSubblocks.ToString(),
                    SubblockFolder,
                    new DefaultStateChecker(),
                    1,
                    new DefaultMetricUnitsChecker(Units.None),
                    new Range(1, int.MaxValue),
                    true),
                AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.IgnoreChanges,
                    0,
                    new Dictionary<string, int>
                    {
                        {"NRSignal", 0},
                        {"NRResult", 0},
                    },
                    false,
                    false,
                    "Subblock Index",
                    AttributeTag.ModAcc_Trace_SubblockIndex.ToString(),
                    SubblockFolder,
                    new DefaultStateChecker(),
                    new Dictionary<long, string> { { 0L, "0" } },
                    0L,
                    true,
                    false),
                createInstanceDelegate);
        }

        /// <summary>
        /// Carrier-level counterpart of the subblock collection. It uses the same count and index
        /// attribute pattern, but both selectors also carry NRsubblock set to the owning subblock's
        /// index, and both attributes are filed under CarrierFolder. The count again defaults to 1
        /// within 1 to int.MaxValue. The index enum again starts with only the choice 0.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierRepeatedAttributesCollection(
            int index,
            RepeatedAttributesCollectionFactory.CreateInstanceDelegate createCarrierInstance)
        {
            // Wrapped in a one-element list because CreateRepeatedAttributeGroup takes a list of
            // child collections. For example, with subblock index 2, the count attribute is keyed
            // {NRSignal: 0, NRsubblock: 2} and the index attribute is keyed {NRSignal: 0,
            // NRResult: 0, NRsubblock: 2}.
            return new List<IRepeatedAttributesCollection>
            {
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.KeepLongestValue,
                9437205,
                new Dictionary<string, int>
                {
                    {"NRSignal", 0},
                    {SubblockSpecifier, index }
                },
                true,
                false,
                "Number of Component Carriers",
                AttributeTag.ModAcc_Trace_ComponentCarrier_NumberofComponentCarriers.ToString(),
                CarrierFolder,
                new DefaultStateChecker(),
                1,
                new DefaultMetricUnitsChecker(Units.None),
                new Range(1, int.MaxValue),
                true),
                AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.IgnoreChanges,
                    0,
                    new Dictionary<string, int>
                    {
                        {"NRSignal", 0},
                        {"NRResult", 0},
                        {SubblockSpecifier, index }
                    },
                    false,
                    false,
                    "Component Carrier Index",
                    AttributeTag.ModAcc_Trace_ComponentCarrier_CarrierIndex.ToString(),
                    CarrierFolder,
                    new DefaultStateChecker(),
                    new Dictionary<long, string> { { 0L, "0" } },
                    0L,
                    true,
                    false),
                createCarrierInstance),
            };
        }

        /// <summary>
        /// Creates the attributes for a constellation trace.
        /// </summary>
        /// <param name="parentIndexAttribute">Index attribute of the parent collection</param>
        /// <param name="index">The index in the collection</param>
        /// <param name="label">The name of the attribute</param>
        /// <param name="traceTag">The trace tag</param>
        /// <param name="fetchcomplexTraceArrayDelegate">Delegate function to get the trace</param>
        /// <param name="stateChecker">Delegate function to check if units and update state</param>
        /// <param name="plotLegendLabels">PlotLabel list</param>
        /// <returns></returns>
        private static List<IDriverAttribute> CreateConstellationTraceAttributes(
            IDriverAttribute parentIndexAttribute,
            int index,
            string label,
            string traceTag,
            AttributeFactory.FetchComplexTraceArrayDelegate fetchcomplexTraceArrayDelegate,
            IStateChecker stateChecker,
            IEnumerable<string> plotLegendLabels = null)
        {
            // One selector is used for both the attribute and its
            // SubblockCarrierSelectorStringsBuilder, so the attribute and its selector-string
            // builder refer to the same subblock and carrier.
            var selectorDict = AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierSpecifier, index);

            // Callers may omit legend labels. Replacing null with an empty sequence means
            // CreateComplexSingleArrayAttribute always receives a non-null label sequence.
            plotLegendLabels = plotLegendLabels ?? Enumerable.Empty<string>();

            // Returns a list with one read-write, KeepLongestValue complex-array attribute in
            // CarrierFolder, with a fixed unitless units checker. The caller's stateChecker is the
            // only per-trace gating input here.
            return new List<IDriverAttribute>
            {
                AttributeFactory.CreateComplexSingleArrayAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.KeepLongestValue,
                    0,
                    selectorDict,
                    true,
                    label,
                    traceTag,
                    CarrierFolder,
                    stateChecker,
                    new SubblockCarrierSelectorStringsBuilder(selectorDict),
                    fetchcomplexTraceArrayDelegate,
                    new DefaultMetricUnitsChecker(Units.None),
                    plotLegendLabels)
            };
        }

        /// <summary>
        /// Create the attributes for a wave trace
        /// </summary>
        /// <param name="parentIndexAttribute">Index attribute of the parent collection</param>
        /// <param name="index">The index in the collection</param>
        /// <param name="label">The label name of the attribute</param>
        /// <param name="traceTag">The trace tag</param>
        /// <param name="fetchAnalogWaveformDelegate">Delegate function to get the trace</param>
        /// <param name="unitsChecker">Delegate function to check the units</param>
        /// <param name="stateChecker">Delegate function to check the state updates</param>
        /// <returns></returns>
        private static List<IDriverAttribute> CreateWaveformTraceAttributes(
            IDriverAttribute parentIndexAttribute,
            int index,
            string label,
            string traceTag,
            AttributeFactory.FetchAnalogWaveformDelegate fetchAnalogWaveformDelegate,
            IUnitsChecker unitsChecker,
            IStateChecker stateChecker)
        {
            // Built from the carrier index attribute handed down by the carrier collection plus
            // CarrierSpecifier and the carrier index, exactly as the constellation and spectrum
            // builders do.
            var selectorDict = AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierSpecifier, index);

            // Unlike the constellation and XY builders, no selector-strings builder is passed. The
            // units checker comes from the caller, so EVM leaves can share the static EVM checker
            // while other leaves pass fixed units.
            return new List<IDriverAttribute>
            {
                AttributeFactory.CreateFloatWaveformAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.KeepLongestValue,
                    0,
                    selectorDict,
                    true,
                    label,
                    traceTag,
                    CarrierFolder,
                    stateChecker,
                    fetchAnalogWaveformDelegate,
                    unitsChecker)
            };
        }

        /// <summary>
        /// Creates the attributes for a spectrum trace.
        /// </summary>
        /// <param name="parentIndexAttribute">Index attribute of the parent collection</param>
        /// <param name="index">The index in the collection</param>
        /// <param name="label">The name of the attribute</param>
        /// <param name="traceTag">The trace tag</param>
        /// <param name="fetchSpectrumDelegate">Delegate function to get the trace</param>
        /// <param name="unitsChecker">Delegate function to check the units</param>
        /// <param name="stateChecker">Delegate function to check updates</param>
        /// <returns></returns>
        private static List<IDriverAttribute> CreateSpectrumTraceAttributes(
            IDriverAttribute parentIndexAttribute,
            int index,
            string label,
            string traceTag,
            AttributeFactory.FetchSpectrumDelegate fetchSpectrumDelegate,
            IUnitsChecker unitsChecker,
            IStateChecker stateChecker)
        {
            // Same selector derivation as the waveform builder, keyed by CarrierSpecifier and the
            // carrier index.
            var selectorDict = AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierSpecifier, index);

            // Produces a single float-spectrum attribute. Callers combine several of these lists
            // with AddRange to form the flatness group of spectrum, upper mask and lower mask.
            return new List<IDriverAttribute>
            {
                AttributeFactory.CreateFloatSpectrumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.KeepLongestValue,
                    0,
                    selectorDict,
                    true,
                    label,
                    traceTag,
                    CarrierFolder,
                    stateChecker,
                    fetchSpectrumDelegate,
                    unitsChecker)
            };
        }

        /// <summary>
        /// Creates the XY array attributes.
        /// </summary>
        /// <param name="parentIndexAttribute">Index attribute of the parent collection</param>
        /// <param name="index">The index in the collection</param>
        /// <param name="label">The name of the attribute</param>
        /// <param name="traceTag">The trace tag</param>
        /// <param name="fetchPointArrayDelegate">Delegate function to get the trace</param>
        /// <param name="unitsChecker">Delegate function to check the units</param>
        /// <param name="stateChecker">Delegate function to check units and updates</param>
        /// <param name="unit">The unit to use</param>
        /// <param name="plotLegendLabels">PlotLabel list</param>
        /// <returns></returns>
        private static List<IDriverAttribute> CreateXYArrayAttributes(
            IDriverAttribute parentIndexAttribute,
            int index,
            string label,
            string traceTag,
            AttributeFactory.FetchPointArrayDelegate fetchPointArrayDelegate,
            IUnitsChecker unitsChecker,
            IStateChecker stateChecker,
            Units unit,
            IEnumerable<string> plotLegendLabels)
        {
            // Keys on SubblockSpecifier instead of CarrierSpecifier, because the parent here is
            // the subblock collection's index attribute and the attribute sits directly at
            // subblock level.
            var selectorDict = AttributeUtility.AppendSelectorString(parentIndexAttribute, SubblockSpecifier, index);

            // The point-array attribute goes to SubblockFolder and, unlike the other builders,
            // receives both a units checker and a separate unit value, along with the legend
            // labels for each curve.
            return new List<IDriverAttribute>
            {
                AttributeFactory.CreatePointWaveformArrayAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.KeepLongestValue,
                    0,
                    selectorDict,
                    true,
                    label,
                    traceTag,
                    SubblockFolder,
                    stateChecker,
                    new SubblockCarrierSelectorStringsBuilder(selectorDict),
                    fetchPointArrayDelegate,
                    unitsChecker,
                    unit,
                    plotLegendLabels)
            };
        }

        /// <summary>
        /// Looks up, by tag, the three mode attributes that all traces receive. Their order in the
        /// list is measurement enabled, all traces enabled, link direction. The result depends
        /// entirely on what GetAttributeFromTag returns for each tag.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(
            IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _linkDirectionTag)
            };
        }
        #region IStateCheckers

        /// <summary>
        /// Pairs the measurement-enabled and all-traces-enabled tags. It returns the concrete type
        /// so the uplink and downlink composites can place it in their checker lists.
        /// </summary>
        private static MeasurementTraceStateChecker CreateMeasurementTraceStateChecker()
        {
            return new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag);
        }

        /// <summary>
        /// Composes the measurement trace checker with an uplink link-direction checker inside a
        /// VisibilityStateChecker. A new composite is created on each call, so no two attributes
        /// share an uplink checker instance.
        /// </summary>
        private static IStateChecker CreateUplinkTraceStateChecker()
        {
            return new VisibilityStateChecker(new List<IStateChecker>
            {
                CreateMeasurementTraceStateChecker(),
                new LinkDirectionStateChecker(_linkDirectionTag, RFmxLinkDirection.Uplink)
            });
        }

        /// <summary>
        /// Downlink counterpart of the uplink composite, differing only in the RFmxLinkDirection
        /// value given to LinkDirectionStateChecker.
        /// </summary>
        private static IStateChecker CreateDownlinkTraceStateChecker()
        {
            return new VisibilityStateChecker(new List<IStateChecker>
            {
                CreateMeasurementTraceStateChecker(),
                new LinkDirectionStateChecker(_linkDirectionTag, RFmxLinkDirection.Downlink)
            });
        }
        /// <summary>
        /// Constructs the same checker type with the same two tags as
        /// CreateMeasurementTraceStateChecker, but returns it as IStateChecker. It backs the
        /// link-independent EVM and frequency-error leaves and is the final member of the SSB
        /// composite.
        /// </summary>
        private static IStateChecker CreateTraceStateChecker()
        {
            return new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag);
        }

        /// <summary>
        /// Composes three conditions for the PSS, SSS and PBCH leaves: a link-direction and
        /// channel-configuration checker, an SSB-enabled check, and the measurement trace checker.
        /// The SSB-enabled check's selector is rebuilt from the same parent index attribute and
        /// index as the leaf, so each carrier is gated by its own SSB enabled setting.
        /// </summary>
        private static IStateChecker CreateSSBEnabledTraceStateChecker(IDriverAttribute parentIndexAttribute, int index)
        {
            // The tuple list holds one pair, downlink with a user-defined channel configuration
            // mode. The SSB-enabled check is built from
            // AttributeTag.ComponentCarrier_SSB_SSBEnabled and the carrier selector. Adding
            // further pairs to the list adds further link and mode combinations for the first
            // checker to evaluate.
            return new VisibilityStateChecker(new List<IStateChecker>
            {
                new LinkDirectionAndChannelConfigurationModeBasedStateChecker(
                    new List<Tuple<RFmxLinkDirection, DownlinkChannelConfigurationMode>>
                    {
                        Tuple.Create(RFmxLinkDirection.Downlink, DownlinkChannelConfigurationMode.UserDefined)
                    }),
                new EnabledAttributeBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_SSB_SSBEnabled.ToString(), AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierSpecifier, index)),
                CreateTraceStateChecker()
            });
        }
        #endregion
    }
}
