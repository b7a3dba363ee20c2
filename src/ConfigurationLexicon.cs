namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    /// <summary>
    /// RFmx NR Traces configuration lexicons
    /// </summary>
    public static class ConfigurationLexicon
    {
        #region RFmx NR AMC

        /// <summary>
        /// The key strings are stored in configuration files. If a value is renamed, existing files
        /// no longer match. Change the property name if needed, but keep the string unchanged.
        /// </summary>
        private const string ModAccRmsEvmHighPerSymbolMeanTraceKey = "ModAccRmsEvmHighPerSymbolMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc RMS EVM High Per Symbol Mean trace within a configuration file.
        /// </summary>
        public static string ModAccRmsEvmHighPerSymbolMeanTrace
        {
            get { return ModAccRmsEvmHighPerSymbolMeanTraceKey; }
        }

        /// <summary>
        /// Low and High per-symbol EVM have separate keys. Do not merge them, because each key
        /// finds its own trace.
        /// </summary>
        private const string ModAccRmsEvmLowPerSymbolMeanTraceKey = "ModAccRmsEvmLowPerSymbolMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc RMS EVM Low Per Symbol Mean trace within a configuration file.
        /// </summary>
        public static string ModAccRmsEvmLowPerSymbolMeanTrace
        {
            get { return ModAccRmsEvmLowPerSymbolMeanTraceKey; }
        }

        /// <summary>
        /// The constant's name uses the IBE abbreviation, but the stored key spells out
        /// InBandEmissions. The string is the key that matches files.
        /// </summary>
        private const string ModAccIBETraceKey = "ModAccInBandEmissionsTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc In-Band Emissions trace within a configuration file.
        /// </summary>
        public static string ModAccInBandEmissionsTrace
        {
            get { return ModAccIBETraceKey; }
        }

        /// <summary>
        /// Gain imbalance and quadrature error are kept as two separate per-subcarrier keys.
        /// </summary>
        private const string ModAccIQGainImbalancePerSubcarrierMeanTraceKey = "ModAccIQGainImbalancePerSubcarrierMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc IQ Gain Imbalance Per Subcarrier Mean trace within a configuration file.
        /// </summary>
        public static string ModAccIQGainImbalancePerSubcarrierMeanTrace
        {
            get { return ModAccIQGainImbalancePerSubcarrierMeanTraceKey; }
        }

        private const string ModAccIQQuadratureErrorPerSubcarrierMeanTraceKey = "ModAccIQQuadratureErrorPerSubcarrierMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc IQ Quadrature Error Per Subcarrier Mean trace within a configuration file.
        /// </summary>
        public static string ModAccIQQuadratureErrorPerSubcarrierMeanTrace
        {
            get { return ModAccIQQuadratureErrorPerSubcarrierMeanTraceKey; }
        }

        /// <summary>
        /// The subblock key is different from the carrier-level in-band emissions key. Both can be
        /// present in one file.
        /// </summary>
        private const string ModAccSubblockIBETraceKey = "ModAccSubblockInBandEmissionsTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Subblock In-Band Emissions trace within a configuration file.
        /// </summary>
        public static string ModAccSubblockInBandEmissionsTrace
        {
            get { return ModAccSubblockIBETraceKey; }
        }

        /// <summary>
        /// The per-slot, per-subcarrier and per-symbol peak keys each name a different trace axis.
        /// </summary>
        private const string ModAccPeakEvmPerSlotMaximumTraceKey = "ModAccPeakEvmPerSlotMaximumTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Peak EVM Per Slot Maximum trace within a configuration file.
        /// </summary>
        public static string ModAccPeakEvmPerSlotMaximumTrace
        {
            get { return ModAccPeakEvmPerSlotMaximumTraceKey; }
        }

        /// <summary>
        /// The constant's name says Peak, but the stored key and the public property both say
        /// Maximum. Files are matched on the string value, so the word Maximum is what counts.
        /// </summary>
        private const string ModAccPeakEvmPerSubcarrierPeakTraceKey = "ModAccPeakEvmPerSubcarrierMaximumTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Peak EVM Per Subcarrier Peak trace within a configuration file.
        /// </summary>
        public static string ModAccPeakEvmPerSubcarrierMaximumTrace
        {
            get { return ModAccPeakEvmPerSubcarrierPeakTraceKey; }
        }

        private const string ModAccPeakEvmPerSymbolMaximumTraceKey = "ModAccPeakEvmPerSymbolMaximumTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Peak EVM Per Symbol Maximum trace within a configuration file.
        /// </summary>
        public static string ModAccPeakEvmPerSymbolMaximumTrace
        {
            get { return ModAccPeakEvmPerSymbolMaximumTraceKey; }
        }

        /// <summary>
        /// The PUSCH constellation key exists alongside the constellation keys for each modulation.
        /// </summary>
        private const string ModAccPUSCHConstellationTraceKey = "ModAccPUSCHConstellationTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Constellation trace within a configuration file.
        /// </summary>
        public static string ModAccPUSCHConstellationTrace
        {
            get { return ModAccPUSCHConstellationTraceKey; }
        }

        /// <summary>
        /// The PUSCH phase offset key is separate from the constellation key.
        /// </summary>
        private const string ModAccPUSCHPhaseOffsetTraceKey = "ModAccPUSCHPhaseOffsetTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc PUSCH phase offset trace within a configuration file.
        /// </summary>
        public static string ModAccPUSCHPhaseOffsetTrace
        {
            get { return ModAccPUSCHPhaseOffsetTraceKey; }
        }

        /// <summary>
        /// These mean-EVM keys come without a channel prefix, unlike the PSS, SSS and PBCH variants
        /// further down.
        /// </summary>
        private const string ModAccRmsEvmPerSlotMeanTraceKey = "ModAccRmsEvmPerSlotMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc RMS EVM Per Slot Mean trace within a configuration file.
        /// </summary>
        public static string ModAccRmsEvmPerSlotMeanTrace
        {
            get { return ModAccRmsEvmPerSlotMeanTraceKey; }
        }

        private const string ModAccRmsEvmPerSubcarrierMeanTraceKey = "ModAccRmsEvmPerSubcarrierMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc RMS EVM Per Subcarrier Mean trace within a configuration file.
        /// </summary>
        public static string ModAccRmsEvmPerSubcarrierMeanTrace
        {
            get { return ModAccRmsEvmPerSubcarrierMeanTraceKey; }
        }

        private const string ModAccRmsEvmPerSymbolMeanTraceKey = "ModAccRmsEvmPerSymbolMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc RMS EVM Per Symbol Mean trace within a configuration file.
        /// </summary>
        public static string ModAccRmsEvmPerSymbolMeanTrace
        {
            get { return ModAccRmsEvmPerSymbolMeanTraceKey; }
        }

        /// <summary>
        /// Spectral flatness has its own key, apart from the EVM traces.
        /// </summary>
        private const string ModAccSpectralFlatnessTraceKey = "ModAccSpectralFlatnessTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Spectral Flatness trace within a configuration file.
        /// </summary>
        public static string ModAccSpectralFlatnessTrace
        {
            get { return ModAccSpectralFlatnessTraceKey; }
        }

        /// <summary>
        /// The property name writes QAM in capitals, but the key writes Qam in mixed case. Any
        /// comparison that is case-sensitive relies on this exact casing.
        /// </summary>
        private const string ModAcc256QamConstellationTraceKey = "ModAcc256QamConstellationTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Constellation (256 Qam) trace within a configuration file.
        /// </summary>
        public static string ModAcc256QAMConstellationTrace
        {
            get { return ModAcc256QamConstellationTraceKey; }
        }

        /// <summary>
        /// 64 QAM follows the same casing split as 256 QAM: Qam in the key, QAM in the property
        /// name.
        /// </summary>
        private const string ModAcc64QamConstellationTraceKey = "ModAcc64QamConstellationTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Constellation (64 Qam) trace within a configuration file.
        /// </summary>
        public static string ModAcc64QAMConstellationTrace
        {
            get { return ModAcc64QamConstellationTraceKey; }
        }

        /// <summary>
        /// 16 QAM follows the same casing split: Qam in the key, QAM in the property name.
        /// </summary>
        private const string ModAcc16QamConstellationTraceKey = "ModAcc16QamConstellationTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Constellation (16 Qam) trace within a configuration file.
        /// </summary>
        public static string ModAcc16QAMConstellationTrace
        {
            get { return ModAcc16QamConstellationTraceKey; }
        }

        /// <summary>
        /// The constellation keys for synchronization and broadcast channels start here. They
        /// continue through PSS, SSS and PBCH.
        /// </summary>
        private const string ModAccPSSConstellationTraceKey = "ModAccPSSConstellationTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Constellation (PSS) trace within a configuration file.
        /// </summary>
        public static string ModAccPSSConstellationTrace
        {
            get { return ModAccPSSConstellationTraceKey; }
        }

        private const string ModAccSSSConstellationTraceKey = "ModAccSSSConstellationTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Constellation (SSS) trace within a configuration file.
        /// </summary>
        public static string ModAccSSSConstellationTrace
        {
            get { return ModAccSSSConstellationTraceKey; }
        }

        private const string ModAccPBCHConstellationTraceKey = "ModAccPBCHConstellationTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Constellation (PBCH) trace within a configuration file.
        /// </summary>
        public static string ModAccPBCHConstellationTrace
        {
            get { return ModAccPBCHConstellationTraceKey; }
        }

        /// <summary>
        /// The key writes the channel and the reference signal together as one lower-case word
        /// (Pdschptrs). The property uses separate capitalised parts. Keep the key's form when
        /// editing.
        /// </summary>
        private const string ModAccPdschptrsConstellationTraceKey = "ModAccPdschptrsConstellationTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Constellation (PDSCH PTRS) trace within a configuration file.
        /// </summary>
        public static string ModAccPDSCHPTRSConstellationTrace
        {
            get { return ModAccPdschptrsConstellationTraceKey; }
        }

        /// <summary>
        /// PUSCH PTRS uses the same run-together lower-case form in its key.
        /// </summary>
        private const string ModAccPuschptrsConstellationTraceKey = "ModAccPuschptrsConstellationTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Constellation (PUSCH PTRS) trace within a configuration file.
        /// </summary>
        public static string ModAccPUSCHPTRSConstellationTrace
        {
            get { return ModAccPuschptrsConstellationTraceKey; }
        }
        /// <summary>
        /// PDSCH DMRS follows the same run-together key form.
        /// </summary>
        private const string ModAccPdschdmrsConstellationTraceKey = "ModAccPdschdmrsConstellationTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Constellation (PDSCH DMRS) trace within a configuration file.
        /// </summary>
        public static string ModAccPDSCHDMRSConstellationTrace
        {
            get { return ModAccPdschdmrsConstellationTraceKey; }
        }

        /// <summary>
        /// The key writes Qpsk in mixed case, and the property writes QPSK in capitals.
        /// </summary>
        private const string ModAccQpskConstellationTraceKey = "ModAccQpskConstellationTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Constellation (QPSK) trace within a configuration file.
        /// </summary>
        public static string ModAccQPSKConstellationTrace
        {
            get { return ModAccQpskConstellationTraceKey; }
        }

        /// <summary>
        /// The per-subcarrier mean EVM keys for PSS, SSS and PBCH data and DMRS start here. Each
        /// one needs a matching entry in the file.
        /// </summary>
        private const string ModAccPSSRmsEvmPerSubcarrierMeanTraceKey = "ModAccPSSRmsEvmPerSubcarrierMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc PSS RMS EVM Per Subcarrier Mean trace within a configuration file.
        /// </summary>
        public static string ModAccPSSRmsEvmPerSubcarrierMeanTrace
        {
            get { return ModAccPSSRmsEvmPerSubcarrierMeanTraceKey; }
        }

        private const string ModAccSSSRmsEvmPerSubcarrierMeanTraceKey = "ModAccSSSRmsEvmPerSubcarrierMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc SSS RMS EVM Per Subcarrier Mean trace within a configuration file.
        /// </summary>
        public static string ModAccSSSRmsEvmPerSubcarrierMeanTrace
        {
            get { return ModAccSSSRmsEvmPerSubcarrierMeanTraceKey; }
        }

        /// <summary>
        /// PBCH data and PBCH DMRS are kept as two separate keys.
        /// </summary>
        private const string ModAccPBCHDataRmsEvmPerSubcarrierMeanTraceKey = "ModAccPBCHDataRmsEvmPerSubcarrierMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc PBCH Data RMS EVM Per Subcarrier Mean trace within a configuration file.
        /// </summary>
        public static string ModAccPBCHDataRmsEvmPerSubcarrierMeanTrace
        {
            get { return ModAccPBCHDataRmsEvmPerSubcarrierMeanTraceKey; }
        }

        private const string ModAccPBCHDmrsRmsEvmPerSubcarrierMeanTraceKey = "ModAccPBCHDmrsRmsEvmPerSubcarrierMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc PBCH DMRS RMS EVM Per Subcarrier Mean trace within a configuration file.
        /// </summary>
        public static string ModAccPBCHDmrsRmsEvmPerSubcarrierMeanTrace
        {
            get { return ModAccPBCHDmrsRmsEvmPerSubcarrierMeanTraceKey; }
        }

        /// <summary>
        /// The per-symbol counterparts of the PSS, SSS and PBCH per-subcarrier keys start here.
        /// </summary>
        private const string ModAccPSSRmsEvmPerSymbolMeanTraceKey = "ModAccPSSRmsEvmPerSymbolMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc PSS RMS EVM Per Symbol Mean trace within a configuration file.
        /// </summary>
        public static string ModAccPSSRmsEvmPerSymbolMeanTrace
        {
            get { return ModAccPSSRmsEvmPerSymbolMeanTraceKey; }
        }

        private const string ModAccSSSRmsEvmPerSymbolMeanTraceKey = "ModAccSSSRmsEvmPerSymbolMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc SSS RMS EVM Per Symbol Mean trace within a configuration file.
        /// </summary>
        public static string ModAccSSSRmsEvmPerSymbolMeanTrace
        {
            get { return ModAccSSSRmsEvmPerSymbolMeanTraceKey; }
        }

        private const string ModAccPBCHDataRmsEvmPerSymbolMeanTraceKey = "ModAccPBCHDataRmsEvmPerSymbolMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc PBCH Data RMS EVM Per Symbol Mean trace within a configuration file.
        /// </summary>
        public static string ModAccPBCHDataRmsEvmPerSymbolMeanTrace
        {
            get { return ModAccPBCHDataRmsEvmPerSymbolMeanTraceKey; }
        }

        private const string ModAccPBCHDmrsRmsEvmPerSymbolMeanTraceKey = "ModAccPBCHDmrsRmsEvmPerSymbolMeanTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc PBCH DMRS RMS EVM Per Symbol Mean trace within a configuration file.
        /// </summary>
        public static string ModAccPBCHDmrsRmsEvmPerSymbolMeanTrace
        {
            get { return ModAccPBCHDmrsRmsEvmPerSymbolMeanTraceKey; }
        }

        /// <summary>
        /// This key holds the maximum frequency error for each slot.
        /// </summary>
        private const string ModAccFrequencyErrorPerSlotMaximumTraceKey = "ModAccFrequencyErrorPerSlotMaximumTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Frequency Error Per Slot Maximum trace within a configuration file.
        /// </summary>
        public static string ModAccFrequencyErrorPerSlotMaximumTrace
        {
            get { return ModAccFrequencyErrorPerSlotMaximumTraceKey; }
        }

        /// <summary>
        /// The transient period locations key follows here.
        /// </summary>
        private const string ModAccTransientPeriodLocationsTraceKey = "ModAccTransientPeriodLocationsTrace";

        /// <summary>
        /// Gets the key string to find the Mod Acc Transient Period Locations Infomration trace within a configuration file.
        /// </summary>
        public static string ModAccTransientPeriodLocationsTrace
        {
            get { return ModAccTransientPeriodLocationsTraceKey; }
        }

        #endregion

        #region RFmx NR Measurements

        /// <summary>
        /// The measurement-level trace keys start here, one key for each measurement.
        /// </summary>
        private const string ACPTraceKey = "ACPTrace";

        /// <summary>
        /// Gets the ACP measurement trace key defined in the configuration file.
        /// </summary>
        public static string ACPTrace
        {
            get { return ACPTraceKey; }
        }

        private const string SEMTraceKey = "SEMTrace";

        /// <summary>
        /// Gets the SEM measurement trace key defined in the configuration file.
        /// </summary>
        public static string SEMTrace
        {
            get { return SEMTraceKey; }
        }

        private const string OBWTraceKey = "OBWTrace";

        /// <summary>
        /// Gets the OBW measurement trace key defined in the configuration file.
        /// </summary>
        public static string OBWTrace
        {
            get { return OBWTraceKey; }
        }

        private const string CHPTraceKey = "CHPTrace";

        /// <summary>
        /// Gets the CHP measurement trace key defined in the configuration file.
        /// </summary>
        public static string CHPTrace
        {
            get { return CHPTraceKey; }
        }

        private const string PVTTraceKey = "PVTTrace";

        /// <summary>
        /// Gets the PVT measurement trace key defined in the configuration file.
        /// </summary>
        public static string PVTTrace
        {
            get { return PVTTraceKey; }
        }

        /// <summary>
        /// This key has no public accessor. It can be read only from inside this class.
        /// </summary>
        private const string PvtWindowedSignalPowerTraceKey = "PvtWindowedSignalPowerTrace";

        private const string TXPTraceKey = "TXPTrace";

        /// <summary>
        /// Gets the TXP measurement trace key defined in the configuration file.
        /// </summary>
        public static string TXPTrace
        {
            get { return TXPTraceKey; }
        }

        #endregion
    }
}
