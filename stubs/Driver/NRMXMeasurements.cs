// Stand-in for the NR driver's measurement objects (configuration and result fetches): plain replacement, not the real driver.
// Every fetch reads the trace of the selector's result (result::NAME, none = the default result)
// under the rest of the selector. Trace names (as the signal file names them) are
// "<Measurement>.<fetch method name without Fetch and Trace>", with one name per output for the
// fetches with several outputs (see each class). A result never measured gives an error status; a
// trace the signal file doesn't have comes back empty. Outputs are always set (never left null).
// The timeout is not used.

using System.Globalization;

namespace NationalInstruments.RFmx.NRMX
{
    /// <summary>A measurement of the NR signal: NR.Acp, NR.Chp, ... give their result fetches in Results.</summary>
    public sealed class RFmxNRMXMeasurement<TResults>
    {
        internal RFmxNRMXMeasurement(TResults results)
        {
            Results = results;
        }

        public TResults Results { get; }
    }

    public abstract class RFmxNRMXResults
    {
        internal RFmxNRMXResults(RFmxNRMX nr)
        {
            Nr = nr;
        }

        internal RFmxNRMX Nr { get; }
    }

    public sealed class RFmxNRMXModAcc
    {
        internal RFmxNRMXModAcc(RFmxNRMX nr)
        {
            Configuration = new RFmxNRMXModAccConfiguration(nr);
            Results = new RFmxNRMXModAccResults(nr);
        }

        public RFmxNRMXModAccConfiguration Configuration { get; }

        public RFmxNRMXModAccResults Results { get; }
    }

    public sealed class RFmxNRMXModAccConfiguration
    {
        private readonly RFmxNRMX _nr;

        internal RFmxNRMXModAccConfiguration(RFmxNRMX nr)
        {
            _nr = nr;
        }

        /// <summary>
        /// Like RFmxNRMX.AutoLevel: writes the connected signal's reference_level as the reference
        /// level. The headroom is not applied (the signal file gives the settled level).
        /// </summary>
        public int AutoLevel(string selectorString, double referenceLevelHeadroom)
        {
            return _nr.AutoLevel(selectorString, 0, out _);
        }
    }

    /// <summary>
    /// Trace names: ModAcc.&lt;name&gt; for each Fetch&lt;name&gt;Trace; FetchInBandEmissionTrace gives
    /// ModAcc.InBandEmission and ModAcc.InBandEmissionMask; FetchSpectralFlatnessTrace gives
    /// ModAcc.SpectralFlatness, ModAcc.SpectralFlatnessLowerMask and ModAcc.SpectralFlatnessUpperMask;
    /// FetchSubblockInBandEmissionTrace gives ModAcc.SubblockInBandEmission, ...Mask and ...Frequency.
    /// </summary>
    public sealed class RFmxNRMXModAccResults : RFmxNRMXResults
    {
        internal RFmxNRMXModAccResults(RFmxNRMX nr) : base(nr)
        {
        }

        public int FetchRmsEvmPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.RmsEvmPerSubcarrierMean", out trace);
        public int FetchPeakEvmPerSubcarrierMaximumTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.PeakEvmPerSubcarrierMaximum", out trace);
        public int FetchRmsEvmPerSlotMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.RmsEvmPerSlotMean", out trace);
        public int FetchPeakEvmPerSlotMaximumTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.PeakEvmPerSlotMaximum", out trace);
        public int FetchRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.RmsEvmPerSymbolMean", out trace);
        public int FetchPeakEvmPerSymbolMaximumTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.PeakEvmPerSymbolMaximum", out trace);
        public int FetchRmsEvmHighPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.RmsEvmHighPerSymbolMean", out trace);
        public int FetchRmsEvmLowPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.RmsEvmLowPerSymbolMean", out trace);
        public int FetchIQGainImbalancePerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.IQGainImbalancePerSubcarrierMean", out trace);
        public int FetchIQQuadratureErrorPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.IQQuadratureErrorPerSubcarrierMean", out trace);
        public int FetchPssRmsEvmPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.PssRmsEvmPerSubcarrierMean", out trace);
        public int FetchSssRmsEvmPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.SssRmsEvmPerSubcarrierMean", out trace);
        public int FetchPbchDataRmsEvmPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.PbchDataRmsEvmPerSubcarrierMean", out trace);
        public int FetchPbchDmrsRmsEvmPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.PbchDmrsRmsEvmPerSubcarrierMean", out trace);
        public int FetchPssRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.PssRmsEvmPerSymbolMean", out trace);
        public int FetchSssRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.SssRmsEvmPerSymbolMean", out trace);
        public int FetchPbchDataRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.PbchDataRmsEvmPerSymbolMean", out trace);
        public int FetchPbchDmrsRmsEvmPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.PbchDmrsRmsEvmPerSymbolMean", out trace);
        public int FetchFrequencyErrorPerSlotMaximumTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.FrequencyErrorPerSlotMaximum", out trace);
        public int FetchTransientPeriodLocationsTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.TransientPeriodLocations", out trace);
        public int FetchPuschPhaseOffsetTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace) => Nr.FetchWaveform(selectorString, "ModAcc.PuschPhaseOffset", out trace);

        public int FetchPuschDataConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.PuschDataConstellation", out constellation);
        public int FetchPuschDmrsConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.PuschDmrsConstellation", out constellation);
        public int FetchPuschPtrsConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.PuschPtrsConstellation", out constellation);
        public int FetchPdschQpskConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.PdschQpskConstellation", out constellation);
        public int FetchPdsch16QamConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.Pdsch16QamConstellation", out constellation);
        public int FetchPdsch64QamConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.Pdsch64QamConstellation", out constellation);
        public int FetchPdsch256QamConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.Pdsch256QamConstellation", out constellation);
        public int FetchPdsch1024QamConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.Pdsch1024QamConstellation", out constellation);
        public int FetchPdsch8PskConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.Pdsch8PskConstellation", out constellation);
        public int FetchPdschDmrsConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.PdschDmrsConstellation", out constellation);
        public int FetchPdschPtrsConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.PdschPtrsConstellation", out constellation);
        public int FetchPssConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.PssConstellation", out constellation);
        public int FetchSssConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.SssConstellation", out constellation);
        public int FetchPbchDataConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.PbchDataConstellation", out constellation);
        public int FetchPbchDmrsConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation) => Nr.FetchComplex(selectorString, "ModAcc.PbchDmrsConstellation", out constellation);

        public int FetchInBandEmissionTrace(string selectorString, double timeout, ref AnalogWaveform<float> inBandEmission, ref AnalogWaveform<float> inBandEmissionMask)
        {
            Nr.FetchWaveform(selectorString, "ModAcc.InBandEmissionMask", out inBandEmissionMask);
            return Nr.FetchWaveform(selectorString, "ModAcc.InBandEmission", out inBandEmission);
        }

        public int FetchSpectralFlatnessTrace(string selectorString, double timeout, ref Spectrum<float> spectralFlatness, ref Spectrum<float> spectralFlatnessLowerMask, ref Spectrum<float> spectralFlatnessUpperMask)
        {
            Nr.FetchSpectrum(selectorString, "ModAcc.SpectralFlatnessLowerMask", out spectralFlatnessLowerMask);
            Nr.FetchSpectrum(selectorString, "ModAcc.SpectralFlatnessUpperMask", out spectralFlatnessUpperMask);
            return Nr.FetchSpectrum(selectorString, "ModAcc.SpectralFlatness", out spectralFlatness);
        }

        public int FetchSubblockInBandEmissionTrace(string selectorString, double timeout, ref double[] subblockInBandEmission, ref double[] subblockInBandEmissionMask, ref double[] subblockInBandEmissionFrequency)
        {
            Nr.FetchArray(selectorString, "ModAcc.SubblockInBandEmissionMask", out subblockInBandEmissionMask);
            Nr.FetchArray(selectorString, "ModAcc.SubblockInBandEmissionFrequency", out subblockInBandEmissionFrequency);
            return Nr.FetchArray(selectorString, "ModAcc.SubblockInBandEmission", out subblockInBandEmission);
        }
    }

    /// <summary>Trace names: Acp.Spectrum; Acp.AbsolutePowers&lt;traceIndex&gt; (Acp.AbsolutePowers0, ...).</summary>
    public sealed class RFmxNRMXAcpResults : RFmxNRMXResults
    {
        internal RFmxNRMXAcpResults(RFmxNRMX nr) : base(nr)
        {
        }

        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum) => Nr.FetchSpectrum(selectorString, "Acp.Spectrum", out spectrum);

        public int FetchAbsolutePowersTrace(string selectorString, double timeout, int traceIndex, ref Spectrum<float> absolutePowersTrace)
        {
            return Nr.FetchSpectrum(selectorString, "Acp.AbsolutePowers" + traceIndex.ToString(CultureInfo.InvariantCulture), out absolutePowersTrace);
        }
    }

    /// <summary>Trace names: Chp.Spectrum.</summary>
    public sealed class RFmxNRMXChpResults : RFmxNRMXResults
    {
        internal RFmxNRMXChpResults(RFmxNRMX nr) : base(nr)
        {
        }

        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum) => Nr.FetchSpectrum(selectorString, "Chp.Spectrum", out spectrum);
    }

    /// <summary>Trace names: Obw.Spectrum.</summary>
    public sealed class RFmxNRMXObwResults : RFmxNRMXResults
    {
        internal RFmxNRMXObwResults(RFmxNRMX nr) : base(nr)
        {
        }

        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum) => Nr.FetchSpectrum(selectorString, "Obw.Spectrum", out spectrum);
    }

    /// <summary>Trace names: Sem.Spectrum and Sem.CompositeMask (both from FetchSpectrum).</summary>
    public sealed class RFmxNRMXSemResults : RFmxNRMXResults
    {
        internal RFmxNRMXSemResults(RFmxNRMX nr) : base(nr)
        {
        }

        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum, ref Spectrum<float> compositeMask)
        {
            Nr.FetchSpectrum(selectorString, "Sem.CompositeMask", out compositeMask);
            return Nr.FetchSpectrum(selectorString, "Sem.Spectrum", out spectrum);
        }
    }

    /// <summary>Trace names: Pvt.SignalPower and Pvt.AbsoluteLimit (both from FetchSignalPowerTrace), Pvt.WindowedSignalPower.</summary>
    public sealed class RFmxNRMXPvtResults : RFmxNRMXResults
    {
        internal RFmxNRMXPvtResults(RFmxNRMX nr) : base(nr)
        {
        }

        public int FetchSignalPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> signalPower, ref AnalogWaveform<float> absoluteLimit)
        {
            Nr.FetchWaveform(selectorString, "Pvt.AbsoluteLimit", out absoluteLimit);
            return Nr.FetchWaveform(selectorString, "Pvt.SignalPower", out signalPower);
        }

        public int FetchWindowedSignalPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> windowedSignalPower) => Nr.FetchWaveform(selectorString, "Pvt.WindowedSignalPower", out windowedSignalPower);
    }

    /// <summary>Trace names: Txp.Power.</summary>
    public sealed class RFmxNRMXTxpResults : RFmxNRMXResults
    {
        internal RFmxNRMXTxpResults(RFmxNRMX nr) : base(nr)
        {
        }

        public int FetchPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> power) => Nr.FetchWaveform(selectorString, "Txp.Power", out power);
    }
}
