/*
 * Declares the internal contract that an NR measurement mode uses to run ModAcc auto-leveling and
 * to pull result traces (EVM, constellations, in-band emissions, IQ impairments, spectral
 * flatness, SEM, ACP, OBW, CHP, PVT and TXP) from RFmx. Every member returns an int, and each
 * fetch hands its trace back through a ref or out parameter instead of the return value. Every
 * fetch except one takes a single selector string that picks the result to read, plus a timeout,
 * so callers must configure and run the measurement before fetching.
 */
using NationalInstruments;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Internal;
namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    /// <summary>
    /// Extends Mode.IModeOperations, so an implementer must supply the base mode operations as well
    /// as these NR-specific fetches.
    /// </summary>
    internal interface IModeOperationsInternal : Mode.IModeOperations
    {
        /// <summary>
        /// The only member with no selector, timeout or trace parameter, so it acts on whatever
        /// ModAcc configuration is current rather than on a chosen result.
        /// </summary>
        int PerformModAccAutoLevel();
        /// <summary>
        /// The EVM trace fetches take the waveform by ref, so the caller must pass an initialized
        /// variable, which the implementation may read, fill or replace.
        /// </summary>
        int FetchModAccRMSEVMPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSubcarrierMeanTraces);
        int FetchModAccPeakEVMPerSubcarrierMaximumTrace(string selectorString, double timeout, ref AnalogWaveform<float> peakEvmPerSubcarrierMaximumTraces);
        int FetchModAccRMSEVMPerSlotMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSlotMeanTraces);
        int FetchModAccPeakEVMPerSlotMaximumTrace(string selectorString, double timeout, ref AnalogWaveform<float> peakEvmPerSlotMaximumTraces);
        int FetchModAccRMSEVMPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSymbolMeanTraces);
        int FetchModAccPeakEVMPerSymbolMaximumTrace(string selectorString, double timeout, ref AnalogWaveform<float> peakEvmPerSymbolMaximumTraces);
        int FetchModAccRMSEVMHighPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmHighPerSymbolMeanTraces);
        int FetchModAccRMSEVMLowPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmLowPerSymbolMeanTraces);
        /// <summary>
        /// Constellations come back as a sequence of complex waveforms through out, so the
        /// implementation must assign a new sequence on every normal return and any value the
        /// caller held is discarded.
        /// </summary>
        int FetchPUSCHConstellationTrace(string selectorString, double timeout, out System.Collections.Generic.IEnumerable<GenericWaveform<ComplexSingle>> puschConstellationArray);
        /// <summary>
        /// Unlike the EVM fetches, the in-band emissions trace and its mask use out, so no existing
        /// waveform is passed in.
        /// </summary>
        int FetchModAccInBandEmissionsTrace(string selectorString, double timeout, out AnalogWaveform<float> inBandEmissionsTraces);
        int FetchModAccInBandEmissionsMaskTrace(string selectorString, double timeout, out AnalogWaveform<float> inBandEmissionsMaskTraces);
        /// <summary>
        /// The subblock variant returns a sequence of PointWaveform values rather than a single
        /// float waveform.
        /// </summary>
        int FetchModAccSubblockInBandEmissionsTrace(string selectorString, double timeout, out System.Collections.Generic.IEnumerable<PointWaveform> subblockInBandEmissionsTraces);
        int FetchIQGainImbalancePerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        int FetchIQQuadratureErrorPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);
        /// <summary>
        /// Spectral flatness returns the measured spectrum and its lower and upper limits through
        /// three separate out calls, so a caller that compares them makes three fetches with the
        /// same selector.
        /// </summary>
        int FetchSpectralFlatnessSpectrumTraces(string selectorString, double timeout, out Spectrum<float> spectralFlatnessSpectrumTraces);
        int FetchSpectralFlatnessLowerLimitTraces(string selectorString, double timeout, out Spectrum<float> spectralFlatnessLowerLimitTraces);
        int FetchSpectralFlatnessUpperLimitTraces(string selectorString, double timeout, out Spectrum<float> spectralFlatnessUpperLimitTraces);
        int FetchPDSCHDMRSConstellationTrace(string selectorString, double timeout, out System.Collections.Generic.IEnumerable<GenericWaveform<ComplexSingle>> dmrsConstellationArray);
        int FetchPUSCHPTRSConstellationTrace(string selectorString, double timeout, out System.Collections.Generic.IEnumerable<GenericWaveform<ComplexSingle>> ptrsConstellationArray);
        int FetchPDSCHPTRSConstellationTrace(string selectorString, double timeout, out System.Collections.Generic.IEnumerable<GenericWaveform<ComplexSingle>> ptrsConstellationArray);
        int FetchQPSKConstellationTrace(string selectorString, double timeout, out System.Collections.Generic.IEnumerable<GenericWaveform<ComplexSingle>> qpskConstellationArray);
        int Fetch16QAMConstellationTrace(string selectorString, double timeout, out System.Collections.Generic.IEnumerable<GenericWaveform<ComplexSingle>> pdsch16QAMConstellationArray);
        int Fetch64QAMConstellationTrace(string selectorString, double timeout, out System.Collections.Generic.IEnumerable<GenericWaveform<ComplexSingle>> pdsch64QAMConstellationArray);
        int Fetch256QAMConstellationTrace(string selectorString, double timeout, out System.Collections.Generic.IEnumerable<GenericWaveform<ComplexSingle>> pdsch256QAMConstellationArray);
        int FetchModAccPSSConstellationTrace(string selectorString, double timeout, out System.Collections.Generic.IEnumerable<GenericWaveform<ComplexSingle>> pssConstellationArray);
        int FetchModAccSSSConstellationTrace(string selectorString, double timeout, out System.Collections.Generic.IEnumerable<GenericWaveform<ComplexSingle>> sssConstellationArray);
        int FetchModAccPBCHConstellationTrace(string selectorString, double timeout, out System.Collections.Generic.IEnumerable<GenericWaveform<ComplexSingle>> pbchConstellationArray);
        /// <summary>
        /// These SSB fetches follow the ref pattern of the main EVM traces, split per subcarrier
        /// and per symbol for PSS, SSS, PBCH data and PBCH DMRS.
        /// </summary>
        int FetchModAccPSSRMSEVMPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> pssRMSEvmPerSubcarrierMeanTrace);
        int FetchModAccSSSRMSEVMPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> sssRMSEvmPerSubcarrierMeanTrace);
        int FetchModAccPBCHDataRMSEVMPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> pbchDataRMSEvmPerSubcarrierMeanTrace);
        int FetchModAccPBCHDMRSRMSEVMPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> pbchDMRSRMSEvmPerSubcarrierMeanTrace);
        int FetchModAccPSSRMSEVMPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> pssRMSEvmPerSymbolMeanTrace);
        int FetchModAccSSSRMSEVMPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> sssRMSEvmPerSymbolMeanTrace);
        int FetchModAccPBCHDataRMSEVMPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> pbchDataRMSEvmPerSymbolMeanTrace);
        int FetchModAccPBCHDMRSRMSEVMPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> pbchDMRSRMSEvmPerSymbolMeanTrace);
        /// <summary>
        /// SEM, ACP, OBW and CHP spectra use ref, so the caller supplies the Spectrum variable to
        /// be filled or replaced.
        /// </summary>
        int FetchSemSpectrum(string selectorString, double timeout, ref Spectrum<float> semTrace);
        int FetchSemCompositeMaskTrace(string selectorString, double timeout, ref Spectrum<float> compositeMaskTrace);
        int FetchAcpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);
        /// <summary>
        /// The only batch fetch: it takes an array of selector strings and returns an array of
        /// spectra through out, where the other fetches read one selector and one trace per call.
        /// </summary>
        int FetchAbsolutePowerTrace(string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums);
        int FetchObwSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);
        int FetchChpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);
        /// <summary>
        /// Returns PDSCH constellation points as a sequence through out, like the PUSCH and
        /// modulation-specific constellation fetches above.
        /// </summary>
        int FetchPDSCHConstellationTrace(string selectorString, double timeout, out System.Collections.Generic.IEnumerable<GenericWaveform<ComplexSingle>> pdschConstellationArray);
        /// <summary>
        /// The PVT fetches return the signal power, the absolute limit and the windowed signal
        /// power as separate ref waveforms, one call each.
        /// </summary>
        int FetchPvtSignalPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> signalPowerTrace);
        int FetchPvtAbsoluteLimitTrace(string selectorString, double timeout, ref AnalogWaveform<float> absoluteLimitTrace);
        int FetchPvtWindowedSignalPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> windowedSignalPowerTrace);
        int FetchTxpPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> powerTrace);
        /// <summary>
        /// The remaining ModAcc traces (frequency error per slot, transient period locations and
        /// PUSCH phase offset) use ref float waveforms like the EVM traces.
        /// </summary>
        int FetchModAccFrequencyErrorPerSlotMaximumTrace(string selectorString, double timeout, ref AnalogWaveform<float> frequencyErrorPerSlotMaximumTrace);
        int FetchModAccTransientPeriodLocationsTrace(string selectorString, double timeout, ref AnalogWaveform<float> transientPeriodLocationsTrace);
        int FetchModAccPUSCHPhaseOffsetTrace(string selectorString, double timeout, ref AnalogWaveform<float> puschPhaseOffsetTrace);
    }
}
