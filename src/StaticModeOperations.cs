using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.NR.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    /// <summary>
    /// Defines static methods for RFmx NR functions.
    /// </summary>
    public static class StaticModeOperations
    {
        /// <summary>
        /// Fetches the detected PUSCH constellation points.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorStrings">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="constellationArray">Returns an array of generic waveforms that contain the constellation points.</param>
        /// <returns>Returns an array of generic waveforms that contain the constellation points.</returns>
        public static int FetchPUSCHConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<NationalInstruments.ComplexSingle>> constellationArray)
        {
            // Only selectorStrings[0] is used; any further entries are silently ignored. A null
            // array throws NullReferenceException and an empty array throws
            // IndexOutOfRangeException before the driver is called. driverOperations must be an
            // RFSigAn.IDriverOperations whose ModeOperations also implements
            // IModeOperationsInternal, otherwise the casts throw InvalidCastException. The int
            // status from the internal call is returned unchanged.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPUSCHConstellationTrace(selectorStrings[0], timeout, out constellationArray);
        }

        /// <summary>
        /// Fetches the RMS mean EVM per subcarrier in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="rmsEvmPerSubcarrierTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccRMSEVMPerSubcarrierMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSubcarrierTrace)
        {
            // The waveform is passed by ref straight through, so whether the caller's instance is
            // filled in place or replaced depends on the internal implementation. The int status
            // is returned as is.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccRMSEVMPerSubcarrierMeanTrace(selectorString, timeout, ref rmsEvmPerSubcarrierTrace);
        }

        /// <summary>
        /// Fetches the peak maximum EVM per subcarrier in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="peakEvmPerSubcarrierMaximumTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccPeakEVMPerSubcarrierMaximumTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> peakEvmPerSubcarrierMaximumTrace)
        {
            // The ref waveform and the status code are passed through unchanged. A driver object
            // of the wrong type throws InvalidCastException.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccPeakEVMPerSubcarrierMaximumTrace(selectorString, timeout, ref peakEvmPerSubcarrierMaximumTrace);
        }

        /// <summary>
        /// Fetches the RMS mean EVM per slot.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="rmsEvmPerSlotMeanTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccRMSEVMPerSlotMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSlotMeanTrace)
        {
            // This is a pure pass-through: the caller's ref waveform goes to the internal fetch,
            // and its status is returned without checking.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccRMSEVMPerSlotMeanTrace(selectorString, timeout, ref rmsEvmPerSlotMeanTrace);
        }

        /// <summary>
        /// Fetches the peak maximum EVM per slot.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="peakEvmPerSlotMaximumTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccPeakEVMPerSlotMaximumTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> peakEvmPerSlotMaximumTrace)
        {
            // This is a pass-through with ref semantics. Errors from the driver surface only
            // through the returned int, unless the casts themselves throw.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccPeakEVMPerSlotMaximumTrace(selectorString, timeout, ref peakEvmPerSlotMaximumTrace);
        }

        /// <summary>
        /// Fetches the RMS mean EVM per symbol.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="rmsEvmPerSymbolMeanTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccRMSEVMPerSymbolMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSymbolMeanTrace)
        {
            // This is a pass-through; the per-symbol mean trace is written into the caller's ref
            // waveform by the internal call.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccRMSEVMPerSymbolMeanTrace(selectorString, timeout, ref rmsEvmPerSymbolMeanTrace);
        }

        /// <summary>
        /// Fetches the peak maximum EVM per symbol.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="peakEvmPerSymbolMaximumTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccPeakEVMPerSymbolMaximumTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> peakEvmPerSymbolMaximumTrace)
        {
            // This is a pass-through; the per-symbol maximum trace is written through the caller's
            // ref waveform.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccPeakEVMPerSymbolMaximumTrace(selectorString, timeout, ref peakEvmPerSymbolMaximumTrace);
        }

        /// <summary>
        /// Fetches the RMS mean high EVM per symbol.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="rmsEvmHighPerSymbolMeanTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccRMSEVMHighPerSymbolMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmHighPerSymbolMeanTrace)
        {
            // This is a pass-through; the high-EVM per-symbol trace goes through the ref
            // parameter.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccRMSEVMHighPerSymbolMeanTrace(selectorString, timeout, ref rmsEvmHighPerSymbolMeanTrace);
        }

        /// <summary>
        /// Fetches the RMS mean low EVM per symbol.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="rmsEvmLowPerSymbolMeanTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccRMSEVMLowPerSymbolMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmLowPerSymbolMeanTrace)
        {
            // This is a pass-through; the low-EVM per-symbol trace goes through the ref parameter.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccRMSEVMLowPerSymbolMeanTrace(selectorString, timeout, ref rmsEvmLowPerSymbolMeanTrace);
        }

        /// <summary>
        /// Fetches the average per-RE in-band emissions relative to per-RE signal power of the whole bandwidth per OFDM symbol in the measurement interval.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="inBandEmissionsTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccInBandEmissionsTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> inBandEmissionsTrace)
        {
            // The public parameter is ref, but the internal call takes it as out, so whatever
            // waveform the caller passes in is never read and is always replaced by the fetched
            // trace.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccInBandEmissionsTrace(selectorString, timeout, out inBandEmissionsTrace);
        }

        /// <summary>
        /// Fetches the in-band emissions mask for the measurement interval estimated by RFmx from TS 38.521-1.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="inBandEmissionsMaskTrace">Specifies that access to an AnalogWaveform object</param>
        /// <returns></returns>
        public static int FetchModAccInBandEmissionsMaskTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> inBandEmissionsMaskTrace)
        {
            // Same ref-to-out pattern as the in-band emissions trace: the caller's incoming mask
            // waveform is discarded and overwritten, so callers should not rely on pre-sizing or
            // reusing it.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccInBandEmissionsMaskTrace(selectorString, timeout, out inBandEmissionsMaskTrace);
        }

        /// <summary>
        /// Fetches the average IQ Gain Imbalance per subcarrier over all slots in the measurement interval.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchIQGainImbalancePerSubcarrierMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            // Unlike the in-band emission wrappers, this forwards the argument as ref, so the
            // caller's instance is given to the internal call.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchIQGainImbalancePerSubcarrierMeanTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the IQ Quadrature Error per subcarrier over all slots the measurement interval.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchIQQuadratureErrorPerSubcarrierMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            // The argument is forwarded as ref, and the status is returned unchanged.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchIQQuadratureErrorPerSubcarrierMeanTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the maximum power within the subblock for each measured subblock for the measurement interval on a per slot basis. This corresponds per OFDM symbol and per subcarrier measurement of the in-bandemission measurement present in TS 38.521-1.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="subblockInBandEmissionsTraces">Returns an array of subblock in-band emissions</param>
        /// <returns>Returns an array of subblock in-band emissions</returns>
        public static int FetchModAccSubblockInBandEmissionsTrace(IDriverOperations driverOperations, string[] selectorString, double timeout, out IEnumerable<PointWaveform> subblockInBandEmissionsTraces)
        {
            // Only the first selector is forwarded, so passing several selectors does not fetch
            // several subblock results. A null or empty array throws before any fetch.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccSubblockInBandEmissionsTrace(selectorString[0], timeout, out subblockInBandEmissionsTraces);
        }

        /// <summary>
        /// Fetches the spectral flatness spectrum.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para> 
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="spectralFlatnessSpectrumTrace">Specifies a spectrum.</param>
        /// <returns>Returns a spectrum.</returns>
        public static int FetchSpectralFlatnessSpectrumTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectralFlatnessSpectrumTrace)
        {
            // Passed as out to the internal call, so the caller's existing spectrum is ignored and
            // replaced. The internal method name is plural, but this wrapper returns a single
            // spectrum.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchSpectralFlatnessSpectrumTraces(selectorString, timeout, out spectralFlatnessSpectrumTrace);
        }

        /// <summary>
        /// Fetches the lower limit spectrum for the spectral flatness measurement.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para> 
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="spectralFlatnessLowerLimitTrace">Specifies a spectrum.</param>
        /// <returns>Returns a spectrum.</returns>
        public static int FetchSpectralFlatnessLowerLimitTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectralFlatnessLowerLimitTrace)
        {
            // As with the flatness spectrum, the ref argument is forwarded as out, so any spectrum
            // the caller supplies is not read and is always reassigned.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchSpectralFlatnessLowerLimitTraces(selectorString, timeout, out spectralFlatnessLowerLimitTrace);
        }

        /// <summary>
        /// Fetches the upper limit spectrum for the spectral flatness measurement.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para> 
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="spectralFlatnessUpperLimitTrace">Specifies a spectrum.</param>
        /// <returns>Returns a spectrum.</returns>
        public static int FetchSpectralFlatnessUpperLimitTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectralFlatnessUpperLimitTrace)
        {
            // The ref argument is forwarded as out, so the incoming upper-limit spectrum is never
            // read. Callers should fetch the lower and upper limits into separate variables.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchSpectralFlatnessUpperLimitTraces(selectorString, timeout, out spectralFlatnessUpperLimitTrace);
        }

        /// <summary>
        /// Fetches the detected PDSCH DMRS constellation points.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para> 
        /// </param>
        /// <param name="selectorStrings">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="constellationArray">Returns an array of generic waveform that contain the constellation points.</param>
        /// <returns>Returns an array of generic waveform that contain the constellation points.</returns>
        public static int FetchPDSCHDMRSConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> constellationArray)
        {
            // Only selectorStrings[0] reaches the internal call. An empty array throws
            // IndexOutOfRangeException rather than returning a status code.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPDSCHDMRSConstellationTrace(selectorStrings[0], timeout, out constellationArray);
        }

        /// <summary>
        /// Fetches the detected PUSCH PTRS constellation points.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorStrings">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="ptrsConstellationArray">Returns an array of generic waveforms that contain the constellation points.</param>
        /// <returns>Returns an array of generic waveforms that contain the constellation points.</returns>
        public static int FetchPUSCHPTRSConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<NationalInstruments.ComplexSingle>> ptrsConstellationArray)
        {
            // Only the first selector is used; the remaining entries have no effect on the fetched
            // PTRS points.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPUSCHPTRSConstellationTrace(selectorStrings[0], timeout, out ptrsConstellationArray);
        }
        

        /// <summary>
        /// Fetches the detected PDSCH PTRS constellation points.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorStrings">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="ptrsConstellationArray">Returns an array of generic waveform that contain the constellation points.</param>
        /// <returns>Returns an array of generic waveform that contain the constellation points.</returns>
        public static int FetchPDSCHPTRSConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> ptrsConstellationArray)
        {
            // Only the first selector is used. A null or empty array fails with an exception
            // instead of a driver status.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPDSCHPTRSConstellationTrace(selectorStrings[0], timeout, out ptrsConstellationArray);
        }

        /// <summary>
        /// Fetches the detected PDSCH QPSK constellation points.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorStrings">Specifies  the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="pdschQPSKConstellationArray">Returns an array of generic waveforms that contain the constellation points.</param>
        /// <returns>Returns an array of generic waveforms that contain the constellation points.</returns>
        public static int FetchPDSCHQPSKConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdschQPSKConstellationArray)
        {
            // Routed to the internal FetchQPSKConstellationTrace, whose name does not carry the
            // PDSCH prefix. Only selectorStrings[0] is forwarded.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchQPSKConstellationTrace(selectorStrings[0], timeout, out pdschQPSKConstellationArray);
        }

        /// <summary>
        /// Fetches the detected PDSCH 16 QAM constellation points.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorStrings">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="pdsch16QAMConstellationArray">Returns an array of generic waveforms that contain the constellation points.</param>
        /// <returns>Returns an array of generic waveforms that contain the constellation points.</returns>
        public static int FetchPDSCH16QAMConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch16QAMConstellationArray)
        {
            // Routed to the internal Fetch16QAMConstellationTrace, and only the first selector is
            // forwarded.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).Fetch16QAMConstellationTrace(selectorStrings[0], timeout, out pdsch16QAMConstellationArray);
        }

        /// <summary>
        /// Fetches the detected PDSCH 64 QAM constellation points.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorStrings">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="pdsch64QAMConstellationArray">Returns an array of generic waveforms that contain the constellation points.</param>
        /// <returns>Returns an array of generic waveforms that contain the constellation points.</returns>
        public static int FetchPDSCH64QAMConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch64QAMConstellationArray)
        {
            // Routed to the internal Fetch64QAMConstellationTrace, and only the first selector is
            // forwarded.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).Fetch64QAMConstellationTrace(selectorStrings[0], timeout, out pdsch64QAMConstellationArray);
        }

        /// <summary>
        /// Fetches the detected PDSCH 256 QAM constellation points.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorStrings">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="pdsch256QAMConstellationArray">Returns an array of generic waveforms that contain the constellation points.</param>
        /// <returns>Returns an array of generic waveforms that contain the constellation points.</returns>
        public static int FetchPDSCH256QAMConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch256QAMConstellationArray)
        {
            // Routed to the internal Fetch256QAMConstellationTrace, and only the first selector is
            // forwarded.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).Fetch256QAMConstellationTrace(selectorStrings[0], timeout, out pdsch256QAMConstellationArray);
        }

        /// <summary>
        /// Fetches the detected PSS constellation points.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorStrings">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="pssConstellationArray">Returns an array of generic waveforms that contain the constellation points.</param>
        /// <returns>Returns an array of generic waveforms that contain the constellation points.</returns>
        public static int FetchModAccPSSConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pssConstellationArray)
        {
            // Only selectorStrings[0] is used for the PSS points; the other entries are ignored.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccPSSConstellationTrace(selectorStrings[0], timeout, out pssConstellationArray);
        }

        /// <summary>
        /// Fetches the detected SSS constellation points.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorStrings">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="sssConstellationArray">Returns an array of generic waveforms that contain the constellation points.</param>
        /// <returns>Returns an array of generic waveforms that contain the constellation points.</returns>
        public static int FetchModAccSSSConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> sssConstellationArray)
        {
            // Only selectorStrings[0] is used for the SSS points; the other entries are ignored.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccSSSConstellationTrace(selectorStrings[0], timeout, out sssConstellationArray);
        }

        /// <summary>
        /// Fetches the detected PBCH constellation points.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorStrings">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="pbchconstellationTraceArray">Returns an array of generic waveforms that contain the constellation points.</param>
        /// <returns>Returns an array of generic waveforms that contain the constellation points.</returns>
        public static int FetchModAccPBCHConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pbchconstellationTraceArray)
        {
            // Only selectorStrings[0] is used for the PBCH points; the other entries are ignored.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccPBCHConstellationTrace(selectorStrings[0], timeout, out pbchconstellationTraceArray);
        }

        /// <summary>
        /// Fetches the average per subcarrier RMS EVM for PSS in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="pssRMSEvmPerSubcarrierTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccPSSRMSEVMPerSubcarrierMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> pssRMSEvmPerSubcarrierTrace)
        {
            // This is a pass-through for the PSS per-subcarrier trace, with ref semantics
            // preserved.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccPSSRMSEVMPerSubcarrierMeanTrace(selectorString, timeout, ref pssRMSEvmPerSubcarrierTrace);
        }

        /// <summary>
        /// Fetches the average per subcarrier RMS EVM for SSS in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="sssRMSEvmPerSubcarrierTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccSSSRMSEVMPerSubcarrierMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> sssRMSEvmPerSubcarrierTrace)
        {
            // This is a pass-through for the SSS per-subcarrier trace, with ref semantics
            // preserved.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccSSSRMSEVMPerSubcarrierMeanTrace(selectorString, timeout, ref sssRMSEvmPerSubcarrierTrace);
        }

        /// <summary>
        /// Fetches the average per subcarrier RMS EVM for PBCH data in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="pbchDataRMSEvmPerSubcarrierTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccPBCHDataRMSEVMPerSubcarrierMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> pbchDataRMSEvmPerSubcarrierTrace)
        {
            // This is a pass-through for the PBCH data per-subcarrier trace.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccPBCHDataRMSEVMPerSubcarrierMeanTrace(selectorString, timeout, ref pbchDataRMSEvmPerSubcarrierTrace);
        }

        /// <summary>
        /// Fetches the average per subcarrier RMS EVM for PBCH DMRS in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="pbchDMRSRMSEvmPerSubcarrierTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccPBCHDMRSRMSEVMPerSubcarrierMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> pbchDMRSRMSEvmPerSubcarrierTrace)
        {
            // This is a pass-through for the PBCH DMRS per-subcarrier trace.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccPBCHDMRSRMSEVMPerSubcarrierMeanTrace(selectorString, timeout, ref pbchDMRSRMSEvmPerSubcarrierTrace);
        }

        /// <summary>
        ///  Fetches the average per symbol RMS EVM for PSS in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="pssRMSEvmPerSymbolTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccPSSRMSEVMPerSymbolMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> pssRMSEvmPerSymbolTrace)
        {
            // This is a pass-through for the PSS per-symbol trace.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccPSSRMSEVMPerSymbolMeanTrace(selectorString, timeout, ref pssRMSEvmPerSymbolTrace);
        }

        /// <summary>
        /// Fetches the average per symbol RMS EVM for SSS in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="sssRMSEvmPerSymbolTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccSSSRMSEVMPerSymbolMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> sssRMSEvmPerSymbolTrace)
        {
            // This is a pass-through for the SSS per-symbol trace.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccSSSRMSEVMPerSymbolMeanTrace(selectorString, timeout, ref sssRMSEvmPerSymbolTrace);
        }

        /// <summary>
        /// Fetches the average per symbol EVM for PBCH data in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="pbchDataRMSEvmPerSymbolTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccPBCHDataRMSEVMPerSymbolMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> pbchDataRMSEvmPerSymbolTrace)
        {
            // This is a pass-through for the PBCH data per-symbol trace.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccPBCHDataRMSEVMPerSymbolMeanTrace(selectorString, timeout, ref pbchDataRMSEvmPerSymbolTrace);
        }

        /// <summary>
        /// Fetches the average per symbol EVM for PBCH DMRS in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="pbchDMRSRMSEvmPerSymbolTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchModAccPBCHDMRSRMSEVMPerSymbolMeanTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> pbchDMRSRMSEvmPerSymbolTrace)
        {
            // This is a pass-through for the PBCH DMRS per-symbol trace.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccPBCHDMRSRMSEVMPerSymbolMeanTrace(selectorString, timeout, ref pbchDMRSRMSEvmPerSymbolTrace);
        }

        /// <summary>
        /// Fetches the the Spectrum Emissions Mask (SEM) measurement spectrum.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="spectrum">Specifies a spectrum.</param>
        /// <returns>Returns a spectrum.</returns>
        public static int FetchSemSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // The spectrum is forwarded by ref, and the status code is returned unchanged.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchSemSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the composite mask for the Spectrum Emissions Mask (SEM) measurement.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="compositeMaskTrace">Specifies a spectrum.</param>
        /// <returns>Returns a spectrum.</returns>
        public static int FetchSemCompositeMaskTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> compositeMaskTrace)
        {
            // The composite mask is forwarded by ref; fetch it with the same selector as the SEM
            // spectrum so the two can be compared point for point.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchSemCompositeMaskTrace(selectorString, timeout, ref compositeMaskTrace);
        }

        /// <summary>
        /// Fetches the spectrum measured by the adjacent channel leakage power ratio (ACP) measurement.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="spectrum">Specifies a spectrum.</param>
        /// <returns>Returns a spectrum.</returns>
        public static int FetchAcpSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // The ACP spectrum is forwarded by ref, and the status is returned as is.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchAcpSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the absolute power computed by the channel power or adjacent channel leakage power ratio (ACP) measurement on the spectrum acquired by the same measurement.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorStrings">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="spectrums">Specifies an array of spectrums.</param>
        /// <returns>Returns an array of spectrums.</returns>
        public static int FetchAbsolutePowerTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums)
        {
            // This is the only array-taking wrapper that forwards the whole selector array rather
            // than just its first element, so every entry reaches the internal call and yields its
            // own spectrum.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchAbsolutePowerTrace(selectorStrings, timeout, out spectrums);
        }

        /// <summary>
        /// Fetches the spectrum measured by the occupied bandwidth (OBW) measurement.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="spectrum">Specifies a spectrum.</param>
        /// <returns>Returns a spectrum.</returns>
        public static int FetchObwSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // The OBW spectrum is forwarded by ref, and the status is returned as is.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchObwSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the spectrum measured by the channel power (CHP) measurement.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="spectrum">Specifies a spectrum.</param>
        /// <returns>Returns a spectrum.</returns>
        public static int FetchChpSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // The CHP spectrum is forwarded by ref, and the status is returned as is.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchChpSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the detected PDSCH constellation points.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorStrings">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="pdschConstellationArray">Returns an array of generic waveforms that contain the constellation points.</param>
        /// <returns>Returns an array of generic waveforms that contain the constellation points.</returns>
        public static int FetchPDSCHConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdschConstellationArray)
        {
            // Only the first selector is forwarded, as in the other constellation wrappers that
            // take an array.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPDSCHConstellationTrace(selectorStrings[0], timeout, out pdschConstellationArray);
        } 

        /// <summary>
        /// Fetches the signal power acquired by the power versus time (defunct) measurement in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="signalPowerTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchPvtSignalPowerTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> signalPowerTrace)
        {
            // The signal power trace is forwarded by ref, and the status is returned unchanged.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPvtSignalPowerTrace(selectorString, timeout, ref signalPowerTrace);
        }
        
        /// <summary>
        /// Fetches the  high and low limits for the power versus time (defunct) measurement in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specified the time to wait in seconds.</param>
        /// <param name="absoluteLimitTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchPvtAbsoluteLimitTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> absoluteLimitTrace)
        {
            // The limit trace is forwarded by ref, and the status is returned unchanged.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPvtAbsoluteLimitTrace(selectorString, timeout, ref absoluteLimitTrace);
        }

        /// <summary>
        /// Fetches the signal power computed by the power versus time (defunct) measurement performed on the windowed signal in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="windowedSignalPowerTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchPvtWindowedSignalPowerTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> windowedSignalPowerTrace)
        {
            // The windowed power trace is forwarded by ref, and the status is returned unchanged.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPvtWindowedSignalPowerTrace(selectorString, timeout, ref windowedSignalPowerTrace);
        }

        /// <summary>
        /// Fetches the power in an analog waveform.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        /// <param name="selectorString">Specifies the result name.</param>
        /// <param name="timeout">Specifies the time to wait in seconds.</param>
        /// <param name="powerTrace">Specifies an analog waveform.</param>
        /// <returns>Returns an analog waveform.</returns>
        public static int FetchTxpPowerTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> powerTrace)
        {
            // The power trace is forwarded by ref, and the status is returned unchanged.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchTxpPowerTrace(selectorString, timeout, ref powerTrace);
        }

        /// <summary>
        /// Uses the auto level functionality to compute the optimal settings for the acquisition loop: Center Frequency, Reference Level, and I/Q Rate.
        /// </summary>
        /// <param name="driverOperations">
        ///     <para>Specifies the RFSigAn driver instance.</para>
        ///     <para>Specifies an instance of RFmx NR DriverOperations.</para>
        /// </param>
        public static void PerformModAccAutoLevel(IDriverOperations driverOperations)
        {
            ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).PerformModAccAutoLevel();
        }

        /// <summary>
        /// Fetches the peak maximum frequency error per slotin an analog waveform.
        ///<para>This method returns the Selector string configured in the selectorString parameter.</para>
        ///<para>If you set selectorString to "", the method will return the default result instance, which is "ModAccResult/r0/signal".</para>
        ///<para>You can use the separator to append multiple selectors using "<fontName>;</fontName>" separator.</para>
        ///<para>You can set <a href="9A7F941B-5ADC-4CE4-97A6-38E9E186E8BA#GUID-E4557235-FEE4-4825-A89E-5653DF7D443A">RFMXNR_ATTR_RESULT_NAME</a> to configure the result name. For more information about named results, refer to the Named Result topic in the RFmx NR help. For more information about selector string, refer to the NR Selector String topic in the RFmx NR help.</para>
        /// </summary>
        /// <param name="driverOperations"></param>
        /// <param name="selectorString"></param>
        /// <param name="timeout"></param>
        /// <param name="frequencyErrorPerSlotMaximumTrace"></param>
        /// <returns></returns>
        public static int FetchModAccFrequencyErrorPerSlotMaximumTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> frequencyErrorPerSlotMaximumTrace)
        {
            // The selector is forwarded as given, so an empty string relies on the internal
            // default result handling. The ref trace and the status pass straight through.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccFrequencyErrorPerSlotMaximumTrace(selectorString, timeout, ref frequencyErrorPerSlotMaximumTrace);
        }

        /// <summary>
        /// Fetches the average per slot transient period locations in analog waveform. 
        ///<para>This method returns the Selector string configured in the selectorString parameter.</para>
        ///<para>If you set selectorString to "", the method will return the default result instance, which is "ModAccResult/r0/signal".</para>
        ///<para>You can use the separator to append multiple selectors using "<fontName>;</fontName>" separator.</para>
        ///<para>You can set <a href="9A7F941B-5ADC-4CE4-97A6-38E9E186E8BA#GUID-E4557235-FEE4-4825-A89E-5653DF7D443A">RFMXNR_ATTR_RESULT_NAME</a> to configure the result name. For more information about named results, refer to the Named Result topic in the RFmx NR help. For more information about selector string, refer to the NR Selector String topic in the RFmx NR help.</para>
        /// </summary>
        /// <param name="driverOperations"></param>
        /// <param name="selectorString"></param>
        /// <param name="timeout"></param>
        /// <param name="transientPeriodLocationsTrace"></param>
        /// <returns></returns>
        public static int FetchModAccTransientPeriodLocationsTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> transientPeriodLocationsTrace)
        {
            // The selector and the ref trace are forwarded unchanged, and the status code is
            // returned without checking.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccTransientPeriodLocationsTrace(selectorString, timeout, ref transientPeriodLocationsTrace);
        }

        /// <summary>
        /// Fetches the average PUSCH phase offset that you can use for phase noise compensation across slots using an analog waveform.
        ///<para>This method returns the Selector string configured in the selectorString parameter.</para>
        ///<para>If you set selectorString to "", the method will return the default result instance, which is "ModAccResult/r0/signal".</para>
        ///<para>You can use the separator to append multiple selectors using "<fontName>;</fontName>" separator.</para>
        ///<para>You can set <a href="9A7F941B-5ADC-4CE4-97A6-38E9E186E8BA#GUID-E4557235-FEE4-4825-A89E-5653DF7D443A">RFMXNR_ATTR_RESULT_NAME</a> to configure the result name. For more information about named results, refer to the Named Result topic in the RFmx NR help. For more information about selector string, refer to the NR Selector String topic in the RFmx NR help.</para>
        /// </summary>
        /// <param name="driverOperations"></param>
        /// <param name="selectorString"></param>
        /// <param name="timeout"></param>
        /// <param name="puschPhaseOffsetTrace"></param>
        /// <returns></returns>
        public static int FetchModAccPUSCHPhaseOffsetTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> puschPhaseOffsetTrace)
        {
            // The selector and the ref trace are forwarded unchanged, and the status code is
            // returned without checking.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccPUSCHPhaseOffsetTrace(selectorString, timeout, ref puschPhaseOffsetTrace);
        }
    }
}
