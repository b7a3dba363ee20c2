/*
 * Serves localized label text from the embedded resource table
 * "NationalInstruments.InstrumentFramework.RFmx.NR.Resources.Strings" in this assembly, through
 * one static property per key. The ResourceManager is built on first use and kept in a static
 * field. Every string property calls GetString with its own name as the key and the culture held
 * in Culture. When Culture is null, lookups use the current UI culture. A key with no entry for
 * that culture or its fallbacks yields null.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal class Strings
    {
        /// <summary>
        /// Cached manager; null until ResourceManager is first read, then reused by every lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Culture override for all lookups; while null, GetString uses the current thread's UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// No member here needs an instance; every lookup goes through the static members.
        /// </summary>
        internal Strings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // This check has no lock, so concurrent first reads may each build a manager and
                // the last assignment is kept; both managers read the same table.
                if ((resourceMan == null))
                {
                    // The base name must match the embedded resource's full name, namespace
                    // included, or lookups throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.InstrumentFramework.RFmx.NR.Resources.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            // A new value changes only later property reads; strings already returned keep their
            // language.
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each read calls GetString again; nothing is cached here, so a Culture change shows on
        /// the next read.
        /// </summary>
        internal static string DataConstellation
        {
            get
            {
                return ResourceManager.GetString("DataConstellation", resourceCulture);
            }
        }

        /// <summary>
        /// Key "DMRSConstellation", read with the same culture as every other label.
        /// </summary>
        internal static string DMRSConstellation
        {
            get
            {
                return ResourceManager.GetString("DMRSConstellation", resourceCulture);
            }
        }

        /// <summary>
        /// Yields null if neither the chosen culture nor its fallbacks define this key.
        /// </summary>
        internal static string ModAccFrequencyErrorPerSlotMaximumTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccFrequencyErrorPerSlotMaximumTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Mask label for in-band emission plots; key equals the property name.
        /// </summary>
        internal static string ModAccInBandEmissionMaskPlotLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccInBandEmissionMaskPlotLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Trace label; the key text must stay identical to the property name.
        /// </summary>
        internal static string ModAccIQGainImbalancePerSubcarrierMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccIQGainImbalancePerSubcarrierMeanTraceLabel", resourceCulture);
            }
        }

        internal static string ModAccIQQuadratureErrorPerSubcarrierMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccIQQuadratureErrorPerSubcarrierMeanTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Key "ModAccPBCHDataRmsEvmPerSubcarrierMeanTraceLabel".
        /// </summary>
        internal static string ModAccPBCHDataRmsEvmPerSubcarrierMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPBCHDataRmsEvmPerSubcarrierMeanTraceLabel", resourceCulture);
            }
        }

        internal static string ModAccPBCHDataRmsEvmPerSymbolMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPBCHDataRmsEvmPerSymbolMeanTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Renaming this property without renaming the resource key breaks the lookup.
        /// </summary>
        internal static string ModAccPBCHDmrsRmsEvmPerSubcarrierMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPBCHDmrsRmsEvmPerSubcarrierMeanTraceLabel", resourceCulture);
            }
        }

        internal static string ModAccPBCHDmrsRmsEvmPerSymbolMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPBCHDmrsRmsEvmPerSymbolMeanTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Constellation trace label, looked up under its own name.
        /// </summary>
        internal static string ModAccPDSCHConstellationTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPDSCHConstellationTraceLabel", resourceCulture);
            }
        }

        internal static string ModAccPDSCHDMRSConstellationTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPDSCHDMRSConstellationTraceLabel", resourceCulture);
            }
        }

        internal static string ModAccPDSCHPTRSConstellationTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPDSCHPTRSConstellationTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Per-slot maximum trace label; null when the key is missing.
        /// </summary>
        internal static string ModAccPeakEvmPerSlotMaximumTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPeakEvmPerSlotMaximumTraceLabel", resourceCulture);
            }
        }

        internal static string ModAccPeakEvmPerSubcarrierMaximumTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPeakEvmPerSubcarrierMaximumTraceLabel", resourceCulture);
            }
        }

        internal static string ModAccPeakEvmPerSymbolMaximumTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPeakEvmPerSymbolMaximumTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Key "ModAccPSSRmsEvmPerSubcarrierMeanTraceLabel", culture from Culture.
        /// </summary>
        internal static string ModAccPSSRmsEvmPerSubcarrierMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPSSRmsEvmPerSubcarrierMeanTraceLabel", resourceCulture);
            }
        }

        internal static string ModAccPSSRmsEvmPerSymbolMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPSSRmsEvmPerSymbolMeanTraceLabel", resourceCulture);
            }
        }

        internal static string ModAccPUSCHPhaseOffsetTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPUSCHPhaseOffsetTraceLabel", resourceCulture);
            }
        }

        internal static string ModAccPUSCHPTRSConstellationTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccPUSCHPTRSConstellationTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Label for the high per-symbol mean trace; key equals the property name.
        /// </summary>
        internal static string ModAccRmsEvmHighPerSymbolMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccRmsEvmHighPerSymbolMeanTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Label for the low per-symbol mean trace; key equals the property name.
        /// </summary>
        internal static string ModAccRmsEvmLowPerSymbolMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccRmsEvmLowPerSymbolMeanTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// The key keeps the upper-case "EVM" spelling, and GetString matches keys case-sensitively
        /// by default.
        /// </summary>
        internal static string ModAccRmsEVMPerSlotMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccRmsEVMPerSlotMeanTraceLabel", resourceCulture);
            }
        }

        internal static string ModAccRmsEvmPerSubcarrierMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccRmsEvmPerSubcarrierMeanTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Also spelled "EVM" in upper case, unlike the per-subcarrier key above.
        /// </summary>
        internal static string ModAccRmsEVMPerSymbolMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccRmsEVMPerSymbolMeanTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Lower mask label; paired with the upper mask label below.
        /// </summary>
        internal static string ModAccSpectralFlatnessLowerMaskPlotLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccSpectralFlatnessLowerMaskPlotLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Upper mask label; paired with the lower mask label above.
        /// </summary>
        internal static string ModAccSpectralFlatnessUpperMaskPlotLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccSpectralFlatnessUpperMaskPlotLabel", resourceCulture);
            }
        }

        internal static string ModAccSSSRmsEvmPerSubcarrierMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccSSSRmsEvmPerSubcarrierMeanTraceLabel", resourceCulture);
            }
        }

        internal static string ModAccSSSRmsEvmPerSymbolMeanTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccSSSRmsEvmPerSymbolMeanTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Subblock variant of the in-band emission mask label.
        /// </summary>
        internal static string ModAccSubblockInBandEmissionMaskPlotLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccSubblockInBandEmissionMaskPlotLabel", resourceCulture);
            }
        }

        internal static string ModAccTransientPeriodLocationsTraceLabel
        {
            get
            {
                return ResourceManager.GetString("ModAccTransientPeriodLocationsTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Key "NRLabel".
        /// </summary>
        internal static string NRLabel
        {
            get
            {
                return ResourceManager.GetString("NRLabel", resourceCulture);
            }
        }

        internal static string PBCHConstellationTraceLabel
        {
            get
            {
                return ResourceManager.GetString("PBCHConstellationTraceLabel", resourceCulture);
            }
        }

        internal static string PSSConstellationTraceLabel
        {
            get
            {
                return ResourceManager.GetString("PSSConstellationTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Limit trace label, read under its own key.
        /// </summary>
        internal static string PvtAbsoluteLimitTrace
        {
            get
            {
                return ResourceManager.GetString("PvtAbsoluteLimitTrace", resourceCulture);
            }
        }

        /// <summary>
        /// Signal power trace label.
        /// </summary>
        internal static string PvtSignalPowerTrace
        {
            get
            {
                return ResourceManager.GetString("PvtSignalPowerTrace", resourceCulture);
            }
        }

        /// <summary>
        /// Windowed signal power trace label.
        /// </summary>
        internal static string PvtWindowedSignalPowerTrace
        {
            get
            {
                return ResourceManager.GetString("PvtWindowedSignalPowerTrace", resourceCulture);
            }
        }

        /// <summary>
        /// Composite mask label, key "SEMCompositeMask".
        /// </summary>
        internal static string SEMCompositeMask
        {
            get
            {
                return ResourceManager.GetString("SEMCompositeMask", resourceCulture);
            }
        }

        internal static string SSSConstellationTraceLabel
        {
            get
            {
                return ResourceManager.GetString("SSSConstellationTraceLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Name shown for snapshot results.
        /// </summary>
        internal static string SnapshotResultName
        {
            get
            {
                return ResourceManager.GetString("SnapshotResultName", resourceCulture);
            }
        }

        /// <summary>
        /// Key "CHP".
        /// </summary>
        internal static string CHP
        {
            get
            {
                return ResourceManager.GetString("CHP", resourceCulture);
            }
        }

        /// <summary>
        /// Key "ACP".
        /// </summary>
        internal static string ACP
        {
            get
            {
                return ResourceManager.GetString("ACP", resourceCulture);
            }
        }

        /// <summary>
        /// Key "AdjacentChannelPower".
        /// </summary>
        internal static string AdjacentChannelPower
        {
            get
            {
                return ResourceManager.GetString("AdjacentChannelPower", resourceCulture);
            }
        }

        /// <summary>
        /// Key "SpectralEmissionMask"; null if the table lacks it.
        /// </summary>
        internal static string SpectralEmissionMask
        {
            get
            {
                return ResourceManager.GetString("SpectralEmissionMask", resourceCulture);
            }
        }
    }
}
