/*
 * Wraps one signal configuration of an RFmx NR session for a measurement framework: it selects,
 * runs, waits for and fetches NR measurements, and reports which named results exist.
 * ChangeSignalConfigurationName, Initialize or InitializeForMonitorMode must run first, since they
 * bind the NR object that every wrapper uses and set the active and current results. Selector
 * strings are built by GetSelectorString, which first runs the caller's append actions, then adds
 * signal and result parts, then per-key specifiers. Fetch wrappers remove the signal part before
 * calling NR, because the NR object is already bound to that signal. Dispose releases the NR
 * object and clears it.
 */
using NationalInstruments;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.NR.Resources;
using NationalInstruments.InstrumentFramework.RFmx.NRFamily;
using NationalInstruments.InstrumentFramework.RFmx.Plugin;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.NRMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    internal sealed class ModeOperations : IModeOperationsInternal, IModeOperations, ILegacyFrequencyOperations
    {
        #region Members

        /// <summary>
        /// Channel names given to constellation waveforms. Data and DMRS are shared by the PUSCH
        /// and PBCH pairs, and PTRS is shared by the PUSCH and PDSCH fetches, so those traces carry
        /// the same label.
        /// </summary>
        private const string DataConstellation = "Data Constellation";
        private const string DMRSConstellation = "DMRS Constellation";
        private const string PTRSConstellation = "PTRS Constellation";
        private const string QPSKConstellation = "QPSK Constellation";
        private const string Constellation16QAM = "16QAM Constellation";
        private const string Constellation64QAM = "64QAM Constellation";
        private const string Constellation256QAM = "256QAM Constellation";
        private const string PDSCHConstellation = "PDSCH Constellation";
        private const string PSSConstellation = "PSS Constellation";
        private const string SSSConstellation = "SSS Constellation";

        /// <summary>
        /// Only the two keys matter here: GetSelectorString turns "NRSignal" and "NRResult" into
        /// the signal and result parts and ignores their values. FetchAbsolutePowerTrace uses this
        /// to target the whole signal and current result.
        /// </summary>
        private readonly Dictionary<string, int> _acpAbsolutePowersTraceSelectorStringDictionary = new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRResult", 0 } };

        /// <summary>
        /// Empty until a signal is chosen; an empty name binds the session's default NR signal
        /// configuration.
        /// </summary>
        private string _activeSignalName = "";
        /// <summary>
        /// The result that Initiate, analysis, waiting and status checks work on. ChangeResult can
        /// point it away from the active result.
        /// </summary>
        private Result _currentResult = new Result(string.Empty, ResultType.Active);
        /// <summary>
        /// The result the instrument reports as active for the signal. GetAllResults always puts it
        /// first in the list.
        /// </summary>
        private Result _activeResult = new Result(string.Empty, ResultType.Active);

        #endregion /*Members*/

        #region Constructor

        /// <summary>
        /// Stores the attribute info as given; the NR object is not bound until one of the
        /// initialize methods runs.
        /// </summary>
        public ModeOperations(RFmxAttributeInfo limitedConfigurationChangeAttributeInfo)
        {
            LimitedConfigurationChangeAttributeInfo = limitedConfigurationChangeAttributeInfo;
        }

        #endregion /*Constructor*/

        #region IPersonality Members

        public RFmxInstrMXPersonalities PersonalityID { get; } = RFmxInstrMXPersonalities.NRSignalAnalysis;

        public string ActiveSignalName => _activeSignalName;

        public string CurrentResultName => _currentResult.ResultName;

        public Result CurrentResult => _currentResult;

        /// <summary>
        /// Always false: this mode keeps no cached result.
        /// </summary>
        public bool CachedResultAvailable => false;

        public RFmxAttributeInfo LimitedConfigurationChangeAttributeInfo { get; }

        public int NumberOfSubblockAttributeId => (int)RFmxNRMXPropertyId.NumberOfSubblocks;

        /// <summary>
        /// Builds a new list on each access, holding the two NR attribute ids that are treated per
        /// subblock.
        /// </summary>
        public IEnumerable<int> LegacyPerSubblockAttributeIds => new List<int>() { (int)RFmxNRMXPropertyId.IdleDurationPresent, (int)RFmxNRMXPropertyId.CcOffsetExcessBandwidth };

        /// <summary>
        /// Null until ChangeSignalConfigurationName or InitializeForMonitorMode runs, and null
        /// again after Dispose. Every wrapper below dereferences it.
        /// </summary>
        private RFmxNRMX NR { get; set; }

        #endregion /*IPersonality Members*/

        #region IModeOperations Members

        /// <summary>
        /// Same as a signal name change; it also sets both the active and current results from the
        /// instrument's state.
        /// </summary>
        public void Initialize(string signalName, RFmxInstrMX instrSession)
        {
            ChangeSignalConfigurationName(signalName, instrSession);
        }

        /// <summary>
        /// Unlike ChangeSignalConfigurationName, this does not ask the instrument for its state:
        /// the caller's result becomes both the active and the current result.
        /// </summary>
        public void InitializeForMonitorMode(string signalName, Result result, RFmxInstrMX instrSession)
        {
            _activeSignalName = signalName;
            // A null or empty name binds the default NR signal configuration; any other name binds
            // the configuration of that name.
            if (string.IsNullOrEmpty(signalName) || signalName.Equals(string.Empty))
            {
                NR = instrSession.GetNRSignalConfiguration();
            }
            else
            {
                NR = instrSession.GetNRSignalConfiguration(signalName);
            }
            _activeResult = result;
            _currentResult = result;
        }

        /// <summary>
        /// Rebinds NR to the named signal, then works out the active result. The order matters
        /// because ActiveSignalName must be set before the state query builds its signal string.
        /// </summary>
        public void ChangeSignalConfigurationName(string newSignalName, RFmxInstrMX instrSession)
        {
            _activeSignalName = newSignalName;
            if (string.IsNullOrEmpty(newSignalName) || newSignalName.Equals(string.Empty))
            {
                NR = instrSession.GetNRSignalConfiguration();
            }
            else
            {
                NR = instrSession.GetNRSignalConfiguration(newSignalName);
            }

            // Stays Unallocated if the query below throws, so a failed query is treated like an
            // uncommitted signal.
            RFmxInstrMXSignalConfigurationState signalState = RFmxInstrMXSignalConfigurationState.Unallocated;

            try
            {
                // The second out value is not used; only the configuration state decides the
                // result name.
                instrSession.GetSignalConfigurationState(SelectorStringUtility.BuildSignalString(ActiveSignalName), PersonalityID, out signalState, out ulong _);
            }
            catch (Exception) { }

            // Only a committed signal has an active result name worth asking for; any other state
            // gives an empty-named active result.
            if (signalState == RFmxInstrMXSignalConfigurationState.Committed)
            {
                _activeResult = new Result(GetActiveResultName(instrSession), ResultType.Active);
            }
            else
            {
                _activeResult = new Result("", ResultType.Active);
            }

            // A signal change drops any result picked earlier with ChangeResult and goes back to
            // the active one.
            _currentResult = _activeResult;
        }

        public int EnableDefaultMeasurement()
        {
            // Makes ModAcc the selected measurement on the whole signal, with all of its traces
            // enabled.
            return NR.SelectMeasurements(string.Empty, RFmxNRMXMeasurementTypes.ModAcc, enableAllTraces: true);
        }

        public void AutoLevel(double measurementInterval, double measurementBandwidth)
        {
            double actual = 0;
            // The measurement bandwidth argument is not passed on; only the interval reaches the
            // NR auto-level call.
            NR.AutoLevel(string.Empty, measurementInterval, out actual);
        }

        public int PerformModAccAutoLevel()
        {
            // Fixed headroom of 10 passed to the ModAcc auto-level, on the whole signal.
            double referenceLevelHeadroom = 10;
            return NR.ModAcc.Configuration.AutoLevel(string.Empty, referenceLevelHeadroom);
        }

        public void GetSelectedPorts(out string selectedPorts)
        {
            NR.GetSelectedPorts(string.Empty, out selectedPorts);
        }

        /// <summary>
        /// Changes only the current result; the active result, and so the order from GetAllResults,
        /// stays the same.
        /// </summary>
        public void ChangeResult(Result newResult)
        {
            _currentResult = newResult;
        }

        /// <summary>
        /// Lists every result with the active one first. For example, if the names are A and B, the
        /// active result is B and a snapshot exists, the list becomes A, B, snapshot; B is then
        /// removed by name and the active result inserted, giving B, A, snapshot.
        /// </summary>
        public IEnumerable<Result> GetAllResults()
        {
            // Stays empty if the query throws, so a failure yields a list holding only the active
            // result.
            string[] allResultNames = new string[] { };
            bool isSnapshotAvailable = false;
            try
            {
                NR.GetAllNamedResultNames(string.Empty, out allResultNames, out isSnapshotAvailable);
            }
            catch (Exception)
            { } // Return empty result name list

            var resultList = new List<Result>();
            foreach (var resultName in allResultNames)
            {
                // Marked as Active when its name matches the active result; the entry is removed
                // again below in favor of the stored active result object.
                var resultType = resultName.Equals(_activeResult.ResultName) ? ResultType.Active : ResultType.Named;
                resultList.Add(new Result(resultName, resultType));
            }

            if (isSnapshotAvailable)
            {
                var snapshotResultName = Strings.SnapshotResultName;
                var resultType = snapshotResultName.Equals(_activeResult.ResultName) ? ResultType.Active : ResultType.Snapshot;
                // The snapshot entry is built with the shared snapshot name and the extra
                // "**Result" name; GetStringSpecifiers uses the SnapshotResultName of a Snapshot
                // result when it adds the result part.
                resultList.Add(new Result(snapshotResultName, "**Result", resultType));
            }

            // Ensures the active result appears once even when the instrument listed it, or when
            // its name is empty and matched nothing.
            resultList.RemoveWhere(result => result.ResultName.Equals(_activeResult.ResultName)); // remove any active result with the same name if present
            resultList.Insert(0, _activeResult); // add active result to the top of the list
            return resultList;
        }

        public int AbortMeasurements(string selectorString)
        {
            // The selector string is passed through unchanged, unlike the fetch wrappers, which
            // remove the signal part first.
            return NR.AbortMeasurements(selectorString);
        }

        public int Commit(string selectorString)
        {
            return NR.Commit(selectorString);
        }

        public int WaitForMeasurementComplete(double timeout, IInstrumentNotificationCollection notificationCollection)
        {
            // Waits on the current result, not the active one, so it matches what Initiate
            // started.
            return NR.WaitForMeasurementComplete(RFmxNRMX.BuildResultString(CurrentResultName), timeout);
        }

        public void Dispose()
        {
            // Guarded so a second Dispose, or a Dispose before initialization, does nothing.
            if (NR != null)
            {
                NR.Dispose();
                NR = null;
            }
        }

        /// <summary>
        /// Always returns Success. Keys are handled in the dictionary's enumeration order, and each
        /// one appends one specifier to the string. For example, with keys NRSignal, subblock = 1
        /// and carrier = 2, the signal part comes first, then subblock 1 is appended, then carrier
        /// 2.
        /// </summary>
        public int GetSelectorString(IDictionary<string, int> selectorStringDictionary, out string value, SelectorStringActionBuilder selectorStringActionBuilder = null)
        {
            // Iterate through all the actions specific to the mode
            var selectorString = GetStringSpecifiers(selectorStringDictionary, selectorStringActionBuilder?.ModeSelectorStringAppendActions ?? new List<SelectorStringActionBuilder.ModeSelectorStringBuilderDelegate>());

            // Iterate through the rest of the dictionary (remaining string specifiers)
            foreach (var stringIdSelector in selectorStringDictionary)
            {
                // Keys are matched by substring in case order, so the cluster cases must stay
                // ahead of coreset, pusch and pdsch. A key such as "coresetcluster" would
                // otherwise match "coreset", and a key containing two fragments takes the first
                // case that matches.
                switch (stringIdSelector.Key)
                {
                    // Already handled by GetStringSpecifiers, so nothing is appended here.
                    case "NRSignal":
                    case "NRResult":
                        break;
                    case { } key when key.Contains("carrier"):
                        selectorString = RFmxNRMX.BuildCarrierString(selectorString, stringIdSelector.Value);
                        break;
                    case { } key when key.Contains("offset"):
                        selectorString = RFmxNRMX.BuildOffsetString(selectorString, stringIdSelector.Value);
                        break;
                    case { } key when key.Contains("subblock"):
                        selectorString = RFmxNRMX.BuildSubblockString(selectorString, stringIdSelector.Value);
                        break;
                    case { } key when key.Contains("user"):
                        selectorString = RFmxNRMX.BuildUserString(selectorString, stringIdSelector.Value);
                        break;
                    case { } key when key.Contains("coresetcluster"):
                        selectorString = RFmxNRMX.BuildCoresetClusterString(selectorString, stringIdSelector.Value);
                        break;
                    case { } key when key.Contains("coreset"):
                        selectorString = RFmxNRMX.BuildCoresetString(selectorString, stringIdSelector.Value);
                        break;
                    case { } key when key.Contains("puschcluster"):
                        selectorString = RFmxNRMX.BuildPuschClusterString(selectorString, stringIdSelector.Value);
                        break;
                    case { } key when key.Contains("pusch"):
                        selectorString = RFmxNRMX.BuildPuschString(selectorString, stringIdSelector.Value);
                        break;
                    case { } key when key.Contains("bwp"):
                        selectorString = RFmxNRMX.BuildBandwidthPartString(selectorString, stringIdSelector.Value);
                        break;
                    case { } key when key.Contains("pdschcluster"):
                        selectorString = RFmxNRMX.BuildPdschClusterString(selectorString, stringIdSelector.Value);
                        break;
                    case { } key when key.Contains("pdsch"):
                        selectorString = RFmxNRMX.BuildPdschString(selectorString, stringIdSelector.Value);
                        break;
                    case { } key when key.Contains("pdcch"):
                        selectorString = RFmxNRMX.BuildPdcchString(selectorString, stringIdSelector.Value);
                        break;
                    // Unknown keys add nothing to the selector string.
                    default:
                        selectorString += string.Empty;
                        break;
                }
            }
            value = selectorString;
            return (int)RFmxNRMXErrorCodes.Success;
        }

        /// <summary>
        /// Adds the snapshot's result part only when the current result is a snapshot, a signal
        /// part was requested and no result part was. GetStringSpecifiers adds a result part only
        /// for the "NRResult" key, so this covers a signal-only request.
        /// </summary>
        public void GetSnapshotStringSpecifiers(IDictionary<string, int> selectorStringDictionary, ref string selectorString)
        {
            if (_currentResult.IsSnapshot() && selectorStringDictionary.ContainsKey("NRSignal") && !selectorStringDictionary.ContainsKey("NRResult"))
            {
                var snapshotResultName = CurrentResult.SnapshotResultName;
                selectorString = SelectorStringUtility.AppendSelectorString(selectorString, RFmxNRMX.BuildResultString(snapshotResultName));
            }
        }

        #endregion

        #region API Function Wrappers

        public int Initiate()
        {
            // Runs on the whole signal and stores into the current result's name.
            return NR.Initiate(string.Empty, CurrentResultName);
        }

        public void AnalyzeIQWaveform(ComplexWaveform<ComplexSingle> waveform)
        {
            // Analyzes into the current result, the same result Initiate would fill.
            NR.AnalyzeIQ1Waveform(string.Empty, CurrentResultName, waveform, true, 0);
        }

        public void AnalyzeSpectrumWaveform(Spectrum<float> spectrum)
        {
            NR.AnalyzeSpectrum1Waveform(string.Empty, CurrentResultName, spectrum, true, 0);
        }

        public int ConfigureFrequencyStartStop(string selectorString, double startFrequency, double stopFrequency)
        {
            return (int)RFmxNRMXErrorCodes.Success;
        }

        public int ResetAttribute(string selectorString, int identifier)
        {
            // Removes the signal part because NR is already bound to that signal; the integer id
            // is cast straight to an NR property id.
            return NR.ResetAttribute(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), (RFmxNRMXPropertyId)identifier);
        }

        public int ImportGenerationConfiguration(string filePath)
        {
            return NR.LoadFromGenerationConfigurationFile(string.Empty, filePath, 0);
        }

        public bool IsMeasurementDone()
        {
            bool isMeasurementDone;
            // Checks the current result, the one Initiate and the analyze calls write to.
            NR.CheckMeasurementStatus(RFmxNRMX.BuildResultString(CurrentResultName), out isMeasurementDone);
            return isMeasurementDone;
        }

        public int FetchModAccRMSEVMPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSubcarrierMeanTraces)
        {
            // The per-trace ModAcc fetches below all follow this pattern: remove the signal part
            // from the selector, then fill the caller's ref waveform and return the NR status
            // code.
            return NR.ModAcc.Results.FetchRmsEvmPerSubcarrierMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref rmsEvmPerSubcarrierMeanTraces);
        }

        public int FetchModAccPeakEVMPerSubcarrierMaximumTrace(string selectorString, double timeout, ref AnalogWaveform<float> peakEvmPerSubcarrierMaximumTraces)
        {
            return NR.ModAcc.Results.FetchPeakEvmPerSubcarrierMaximumTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref peakEvmPerSubcarrierMaximumTraces);
        }

        public int FetchModAccRMSEVMPerSlotMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSlotMeanTraces)
        {
            return NR.ModAcc.Results.FetchRmsEvmPerSlotMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref rmsEvmPerSlotMeanTraces);
        }

        public int FetchModAccPeakEVMPerSlotMaximumTrace(string selectorString, double timeout, ref AnalogWaveform<float> peakEvmPerSlotMaximumTraces)
        {
            return NR.ModAcc.Results.FetchPeakEvmPerSlotMaximumTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref peakEvmPerSlotMaximumTraces);
        }

        public int FetchModAccRMSEVMPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSymbolMeanTraces)
        {
            return NR.ModAcc.Results.FetchRmsEvmPerSymbolMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref rmsEvmPerSymbolMeanTraces);
        }

        public int FetchModAccPeakEVMPerSymbolMaximumTrace(string selectorString, double timeout, ref AnalogWaveform<float> peakEvmPerSymbolMaximumTraces)
        {
            return NR.ModAcc.Results.FetchPeakEvmPerSymbolMaximumTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref peakEvmPerSymbolMaximumTraces);
        }

        public int FetchModAccRMSEVMHighPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmHighPerSymbolMeanTraces)
        {
            return NR.ModAcc.Results.FetchRmsEvmHighPerSymbolMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref rmsEvmHighPerSymbolMeanTraces);
        }

        public int FetchModAccRMSEVMLowPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmLowPerSymbolMeanTraces)
        {
            return NR.ModAcc.Results.FetchRmsEvmLowPerSymbolMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref rmsEvmLowPerSymbolMeanTraces);
        }

        public int FetchPUSCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> puschConstellationArray)
        {
            ComplexSingle[] puschData = null;
            ComplexSingle[] puschDmrs = null;

            // Both fetches run even if the first fails. Math.Min keeps the smaller status code, so
            // a negative code from either call outranks zero or a positive one.
            var error = NR.ModAcc.Results.FetchPuschDataConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref puschData);
            error = Math.Min(error, NR.ModAcc.Results.FetchPuschDmrsConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref puschDmrs));

            // Always returns two waveforms, data then DMRS.
            puschConstellationArray = new GenericWaveform<ComplexSingle>[]
            {
                new GenericWaveform<ComplexSingle>(DataConstellation, puschData),
                new GenericWaveform<ComplexSingle>(DMRSConstellation, puschDmrs)
            };

            return error;
        }

        public int FetchModAccInBandEmissionsTrace(string selectorString, double timeout, out AnalogWaveform<float> inBandEmissionsTraces)
        {
            // The fetch fills emission into slot 0 and mask into slot 1. The index filter with
            // FirstOrDefault picks slot 0 of this two-item array, or null if the fetch left it
            // unset.
            AnalogWaveform<float>[] emissionAndMaskTraces = new AnalogWaveform<float>[2];
            var error = NR.ModAcc.Results.FetchInBandEmissionTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref emissionAndMaskTraces[0], ref emissionAndMaskTraces[1]);
            inBandEmissionsTraces = emissionAndMaskTraces.Where((value, index) => index % 2 == 0).FirstOrDefault();
            // Only renamed when the fetch produced a trace.
            if (inBandEmissionsTraces != null)
                inBandEmissionsTraces.ChannelName = "In-Band Emissions";
            return error;
        }

        public int FetchModAccInBandEmissionsMaskTrace(string selectorString, double timeout, out AnalogWaveform<float> inBandEmissionsMaskTraces)
        {
            AnalogWaveform<float>[] emissionAndMaskTraces = new AnalogWaveform<float>[2];
            var error = NR.ModAcc.Results.FetchInBandEmissionTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref emissionAndMaskTraces[0], ref emissionAndMaskTraces[1]);
            // Index 1 of the two slots is the mask trace; the emission trace fetched alongside it
            // is dropped.
            inBandEmissionsMaskTraces = emissionAndMaskTraces.Where((value, index) => index % 2 == 1).FirstOrDefault();
            if (inBandEmissionsMaskTraces != null)
                inBandEmissionsMaskTraces.ChannelName = "In-Band Emissions Mask";
            return error;
        }

        public int FetchModAccSubblockInBandEmissionsTrace(string selectorString, double timeout, out IEnumerable<PointWaveform> subblockInBandEmissionsTraces)
        {
            double[] inBandEmission = null;
            double[] inBandEmissionMask = null;
            double[] frequency = null;
            // Removes both the signal and the carrier parts, so the fetch is made at subblock
            // level whatever carrier the caller selected.
            var error = NR.ModAcc.Results.FetchSubblockInBandEmissionTrace(SelectorStringUtility.RemoveSpecifierFromSelectorString(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), "carrier"), timeout, ref inBandEmission, ref inBandEmissionMask, ref frequency);

            // Two point arrays of the emission's length, one for emission and one for mask, both
            // set against the same frequency axis.
            var point = new System.Windows.Point[][] { new System.Windows.Point[inBandEmission.Length], new System.Windows.Point[inBandEmission.Length] };
            int i = 0;
            // Point i pairs frequency[i] with each value. For example, frequency 10 with emission
            // −40 and mask −30 gives points (10, −40) and (10, −30).
            foreach (var value in inBandEmission)
            {
                point[0][i].X = frequency[i];
                point[0][i].Y = inBandEmission[i];

                point[1][i].X = frequency[i];
                point[1][i].Y = inBandEmissionMask[i];
                i++;
            }

            // Always returns the emission waveform first, then the mask.
            subblockInBandEmissionsTraces = new PointWaveform[]
            {
                new PointWaveform("In-Band Emission", point[0]),
                new PointWaveform("In-Band Emission Mask", point[1]),
            };
            return error;
        }

        public int FetchIQGainImbalancePerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            return NR.ModAcc.Results.FetchIQGainImbalancePerSubcarrierMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref analogWaveform);
        }

        public int FetchIQQuadratureErrorPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            return NR.ModAcc.Results.FetchIQQuadratureErrorPerSubcarrierMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref analogWaveform);
        }

        public int FetchSpectralFlatnessSpectrumTraces(string selectorString, double timeout, out Spectrum<float> spectralFlatnessSpectrumTraces)
        {
            // The fetch fills three slots: spectral flatness, lower mask and upper mask. The index
            // % 3 filter picks slot 0 here, or null if it is unset.
            Spectrum<float>[] spectralFlatness = new Spectrum<float>[3];
            var error = NR.ModAcc.Results.FetchSpectralFlatnessTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectralFlatness[0], ref spectralFlatness[1], ref spectralFlatness[2]);
            spectralFlatnessSpectrumTraces = spectralFlatness.Where((value, index) => index % 3 == 0).FirstOrDefault();
            if (spectralFlatnessSpectrumTraces != null)
                spectralFlatnessSpectrumTraces.ChannelName = "Spectral Flatness";
            return error;
        }

        public int FetchSpectralFlatnessLowerLimitTraces(string selectorString, double timeout, out Spectrum<float> spectralFlatnessLowerLimitTraces)
        {
            Spectrum<float>[] spectralFlatness = new Spectrum<float>[3];
            var error = NR.ModAcc.Results.FetchSpectralFlatnessTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectralFlatness[0], ref spectralFlatness[1], ref spectralFlatness[2]);
            // Slot 1 is the lower mask; the other two fetched traces are dropped.
            spectralFlatnessLowerLimitTraces = spectralFlatness.Where((value, index) => index % 3 == 1).FirstOrDefault();
            if (spectralFlatnessLowerLimitTraces != null)
                spectralFlatnessLowerLimitTraces.ChannelName = "Lower Mask";
            return error;
        }

        public int FetchSpectralFlatnessUpperLimitTraces(string selectorString, double timeout, out Spectrum<float> spectralFlatnessUpperLimitTraces)
        {
            Spectrum<float>[] spectralFlatness = new Spectrum<float>[3];
            var error = NR.ModAcc.Results.FetchSpectralFlatnessTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectralFlatness[0], ref spectralFlatness[1], ref spectralFlatness[2]);
            // Slot 2 is the upper mask; the other two fetched traces are dropped.
            spectralFlatnessUpperLimitTraces = spectralFlatness.Where((value, index) => index % 3 == 2).FirstOrDefault();
            if (spectralFlatnessUpperLimitTraces != null)
                spectralFlatnessUpperLimitTraces.ChannelName = "Upper Mask";
            return error;
        }

        public int FetchPDSCHDMRSConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> dmrsConstellationArray)
        {
            // Starts as an empty array, so a fetch that leaves it unchanged still yields an empty,
            // labeled waveform.
            ComplexSingle[] pdschDmrs = new ComplexSingle[] { };
            var error = NR.ModAcc.Results.FetchPdschDmrsConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pdschDmrs);

            // Wrapped as a sequence with ToEnumerable so it fits the same out type as the
            // two-trace constellation fetches.
            dmrsConstellationArray = new GenericWaveform<ComplexSingle>(DMRSConstellation, pdschDmrs).ToEnumerable();
            return error;
        }

        public int FetchPUSCHPTRSConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> ptrsConstellationArray)
        {
            ComplexSingle[] puschPtrs = new ComplexSingle[] { };
            var error = NR.ModAcc.Results.FetchPuschPtrsConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref puschPtrs);

            ptrsConstellationArray = new GenericWaveform<ComplexSingle>(PTRSConstellation, puschPtrs).ToEnumerable();
            return error;
        }

        public int FetchPDSCHPTRSConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> ptrsConstellationArray)
        {
            ComplexSingle[] pdschPtrs = new ComplexSingle[] { };
            var error = NR.ModAcc.Results.FetchPdschPtrsConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pdschPtrs);

            ptrsConstellationArray = new GenericWaveform<ComplexSingle>(PTRSConstellation, pdschPtrs).ToEnumerable();
            return error;
        }

        public int FetchQPSKConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> qpskConstellationArray)
        {
            ComplexSingle[] qpskConstellation = new ComplexSingle[] { };
            // Uses the PDSCH QPSK trace; the 16, 64 and 256QAM methods below do the same for their
            // orders.
            var error = NR.ModAcc.Results.FetchPdschQpskConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref qpskConstellation);

            qpskConstellationArray = new GenericWaveform<ComplexSingle>(QPSKConstellation, qpskConstellation).ToEnumerable();
            return error;
        }

        public int Fetch16QAMConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch16QAMConstellationArray)
        {
            ComplexSingle[] pdsch16QamConstellation = new ComplexSingle[] { };
            var error = NR.ModAcc.Results.FetchPdsch16QamConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pdsch16QamConstellation);

            pdsch16QAMConstellationArray = new GenericWaveform<ComplexSingle>(Constellation16QAM, pdsch16QamConstellation).ToEnumerable();
            return error;
        }

        public int Fetch64QAMConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch64QAMConstellationArray)
        {
            ComplexSingle[] pdsch64QamConstellation = new ComplexSingle[] { };
            var error = NR.ModAcc.Results.FetchPdsch64QamConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pdsch64QamConstellation);

            pdsch64QAMConstellationArray = new GenericWaveform<ComplexSingle>(Constellation64QAM, pdsch64QamConstellation).ToEnumerable();
            return error;
        }

        public int Fetch256QAMConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch256QAMConstellationArray)
        {
            ComplexSingle[] pdsch256QamConstellation = new ComplexSingle[] { };
            var error = NR.ModAcc.Results.FetchPdsch256QamConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pdsch256QamConstellation);

            pdsch256QAMConstellationArray = new GenericWaveform<ComplexSingle>(Constellation256QAM, pdsch256QamConstellation).ToEnumerable();
            return error;
        }

        public int FetchModAccPSSConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pssConstellationArray)
        {
            ComplexSingle[] pss = new ComplexSingle[] { };
            var error = NR.ModAcc.Results.FetchPssConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pss);

            pssConstellationArray = new GenericWaveform<ComplexSingle>(PSSConstellation, pss).ToEnumerable();
            return error;
        }

        public int FetchModAccSSSConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> sssConstellationArray)
        {
            ComplexSingle[] sss = new ComplexSingle[] { };
            var error = NR.ModAcc.Results.FetchSssConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref sss);

            sssConstellationArray = new GenericWaveform<ComplexSingle>(SSSConstellation, sss).ToEnumerable();
            return error;
        }

        public int FetchModAccPBCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pbchConstellationArray)
        {
            ComplexSingle[] pbchData = null;
            ComplexSingle[] pbchDmrs = null;
            // Same pattern as the PUSCH pair: both fetches run, the smaller status code is kept,
            // and data then DMRS are returned.
            var error = NR.ModAcc.Results.FetchPbchDataConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pbchData);
            error = Math.Min(error, NR.ModAcc.Results.FetchPbchDmrsConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pbchDmrs));

            pbchConstellationArray = new GenericWaveform<ComplexSingle>[]
            {
                new GenericWaveform<ComplexSingle>(DataConstellation, pbchData),
                new GenericWaveform<ComplexSingle>(DMRSConstellation, pbchDmrs)
            };

            return error;
        }

        public int FetchModAccPSSRMSEVMPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> pssRMSEvmPerSubcarrierMeanTrace)
        {
            return NR.ModAcc.Results.FetchPssRmsEvmPerSubcarrierMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pssRMSEvmPerSubcarrierMeanTrace);
        }

        public int FetchModAccSSSRMSEVMPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> sssRMSEvmPerSubcarrierMeanTrace)
        {
            return NR.ModAcc.Results.FetchSssRmsEvmPerSubcarrierMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref sssRMSEvmPerSubcarrierMeanTrace);
        }

        public int FetchModAccPBCHDataRMSEVMPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> pbchDataRMSEvmPerSubcarrierMeanTrace)
        {
            return NR.ModAcc.Results.FetchPbchDataRmsEvmPerSubcarrierMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pbchDataRMSEvmPerSubcarrierMeanTrace);
        }

        public int FetchModAccPBCHDMRSRMSEVMPerSubcarrierMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> pbchDMRSRMSEvmPerSubcarrierMeanTrace)
        {
            return NR.ModAcc.Results.FetchPbchDmrsRmsEvmPerSubcarrierMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pbchDMRSRMSEvmPerSubcarrierMeanTrace);
        }

        public int FetchModAccPSSRMSEVMPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> pssRMSEvmPerSymbolMeanTrace)
        {
            return NR.ModAcc.Results.FetchPssRmsEvmPerSymbolMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pssRMSEvmPerSymbolMeanTrace);
        }

        public int FetchModAccSSSRMSEVMPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> sssRMSEvmPerSymbolMeanTrace)
        {
            return NR.ModAcc.Results.FetchSssRmsEvmPerSymbolMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref sssRMSEvmPerSymbolMeanTrace);
        }

        public int FetchModAccPBCHDataRMSEVMPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> pbchDataRMSEvmPerSymbolMeanTrace)
        {
            return NR.ModAcc.Results.FetchPbchDataRmsEvmPerSymbolMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pbchDataRMSEvmPerSymbolMeanTrace);
        }

        public int FetchModAccPBCHDMRSRMSEVMPerSymbolMeanTrace(string selectorString, double timeout, ref AnalogWaveform<float> pbchDMRSRMSEvmPerSymbolMeanTrace)
        {
            return NR.ModAcc.Results.FetchPbchDmrsRmsEvmPerSymbolMeanTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref pbchDMRSRMSEvmPerSymbolMeanTrace);
        }

        public int FetchSemSpectrum(string selectorString, double timeout, ref Spectrum<float> semTrace)
        {
            // The composite mask is fetched with the spectrum and then dropped.
            Spectrum<float> compositeMaskTrace = null;
            return NR.Sem.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref semTrace, ref compositeMaskTrace);
        }

        public int FetchSemCompositeMaskTrace(string selectorString, double timeout, ref Spectrum<float> compositeMaskTrace)
        {
            Spectrum<float> semTrace = null;
            // The SEM spectrum is fetched alongside the mask and dropped. The returned mask is
            // then relabeled with the resource name.
            int error = NR.Sem.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref semTrace, ref compositeMaskTrace);
            compositeMaskTrace.ChannelName = Strings.SEMCompositeMask;
            return error;
        }

        public int FetchAcpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return NR.Acp.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }

        /// <summary>
        /// The caller's strings give only the count and the offset test; every fetch uses the
        /// signal-level selector from the stored two-key dictionary. Spectra are stored in reverse,
        /// so fetch index 0 lands in the last slot.
        /// </summary>
        public int FetchAbsolutePowerTrace(string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums)
        {
            string selectorString;
            int error = 0;
            // Starts at −1. A non-offset entry adds 1 and an offset entry adds 0.5, and the
            // ceiling becomes the plot number. For example, carrier, offset, offset, offset,
            // offset gives 0, 0.5, 1.0, 1.5, 2.0, which become plot numbers 0, 1, 1, 2, 2, so
            // offsets share plots in pairs.
            double channelPlotNumber = -1.00;
            spectrums = new Spectrum<float>[selectorStrings.Length];

            // Gives the signal and current-result parts; the signal part is removed again before
            // each fetch below.
            GetSelectorString(_acpAbsolutePowersTraceSelectorStringDictionary, out selectorString);
            for (int index = 0; index < selectorStrings.Length; index++)
            {
                // Error starts at 0 and Math.Min keeps the smallest code seen over all fetches,
                // while the loop continues after a failed one.
                error = Math.Min(error, NR.Acp.Results.FetchAbsolutePowersTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, index, ref spectrums[selectorStrings.Length - index - 1]));
                if (selectorStrings[index].Contains("offset"))
                {
                    channelPlotNumber += 0.50;
                }
                else
                {
                    channelPlotNumber++;
                }
                spectrums[selectorStrings.Length - index - 1].ExtendedProperties.Add("PlotVisualSpecifier", (int)Math.Ceiling(channelPlotNumber));
            }
            return error;
        }

        public int FetchObwSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return NR.Obw.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }

        public int FetchChpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return NR.Chp.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }

        public int FetchPDSCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdschConstellationArray)
        {
            // One slot for each modulation order, in priority order: QPSK, 16QAM, 64QAM, 256QAM,
            // 1024QAM, then 8PSK.
            ComplexSingle[][] constellation = new ComplexSingle[6][];

            var error = NR.ModAcc.Results.FetchPdschQpskConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellation[0]);
            error = Math.Min(error, NR.ModAcc.Results.FetchPdsch16QamConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellation[1]));
            error = Math.Min(error, NR.ModAcc.Results.FetchPdsch64QamConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellation[2]));
            error = Math.Min(error, NR.ModAcc.Results.FetchPdsch256QamConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellation[3]));
            error = Math.Min(error, NR.ModAcc.Results.FetchPdsch1024QamConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellation[4]));
            error = Math.Min(error, NR.ModAcc.Results.FetchPdsch8PskConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellation[5]));

            // Picks the first non-empty trace in slot order, skipping null slots. For example, if
            // QPSK is empty and both 16QAM and 64QAM have points, only 16QAM is returned. If all
            // are empty, an empty array is used.
            var pdschConstellation = constellation.FirstOrDefault(constellationTrace => constellationTrace?.Any() == true) ?? new ComplexSingle[] { };

            pdschConstellationArray = new GenericWaveform<ComplexSingle>(PDSCHConstellation, pdschConstellation).ToEnumerable();
            return error;
        }

        public int FetchPvtSignalPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> signalPowerTrace)
        {
            AnalogWaveform<float> absoluteLimitTrace = null;
            // The absolute limit trace comes from the same fetch and is dropped;
            // FetchPvtAbsoluteLimitTrace makes the same call and keeps the other output.
            int error = NR.Pvt.Results.FetchSignalPowerTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref signalPowerTrace, ref absoluteLimitTrace);
            signalPowerTrace.ChannelName = Strings.PvtSignalPowerTrace;
            return error;
        }

        public int FetchPvtAbsoluteLimitTrace(string selectorString, double timeout, ref AnalogWaveform<float> absoluteLimitTrace)
        {
            AnalogWaveform<float> signalPowerTrace = null;
            int error = NR.Pvt.Results.FetchSignalPowerTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref signalPowerTrace, ref absoluteLimitTrace);
            absoluteLimitTrace.ChannelName = Strings.PvtAbsoluteLimitTrace;
            return error;
        }

        public int FetchPvtWindowedSignalPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> windowedSignalPowerTrace)
        {
            var error = NR.Pvt.Results.FetchWindowedSignalPowerTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref windowedSignalPowerTrace);
            windowedSignalPowerTrace.ChannelName = Strings.PvtWindowedSignalPowerTrace;
            return error;
        }

        public int FetchTxpPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> powerTrace)
        {
            var error = NR.Txp.Results.FetchPowerTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref powerTrace);
            // The RFSigAn resource namespace is not imported, so its Strings class is reached by
            // full name; the bare Strings used elsewhere in this class is a different class.
            powerTrace.ChannelName = global::NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.PowerTrace;
            return error;
        }

        public int FetchModAccFrequencyErrorPerSlotMaximumTrace(string selectorString, double timeout, ref AnalogWaveform<float> frequencyErrorPerSlotMaximumTrace)
        {
            return NR.ModAcc.Results.FetchFrequencyErrorPerSlotMaximumTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref frequencyErrorPerSlotMaximumTrace);
        }

        public int FetchModAccTransientPeriodLocationsTrace(string selectorString, double timeout, ref AnalogWaveform<float> transientPeriodLocationsTrace)
        {
            return NR.ModAcc.Results.FetchTransientPeriodLocationsTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref transientPeriodLocationsTrace);
        }

        public int FetchModAccPUSCHPhaseOffsetTrace(string selectorString, double timeout, ref AnalogWaveform<float> puschPhaseOffsetTrace)
        {
            return NR.ModAcc.Results.FetchPuschPhaseOffsetTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref puschPhaseOffsetTrace);
        }

        public void SendSoftwareEdgeTrigger()
        {
            NR.SendSoftwareEdgeTrigger();
        }

        #endregion /* API Function Wrappers */

        #region private

        /// <summary>
        /// Returns an empty name if the query throws. The error value from the call is read into a
        /// local and not checked.
        /// </summary>
        private string GetActiveResultName(RFmxInstrMX instrSession)
        {
            string resultName;

            try
            {
                int error;
                instrSession.GetActiveResultName(SelectorStringUtility.BuildSignalString(ActiveSignalName), PersonalityID, out resultName, out error);
            }
            catch (Exception) // return empty string to skip this error
            {
                return string.Empty;
            }

            return resultName;
        }

        /// <summary>
        /// Runs the append actions on an empty string first, then places the signal part in front
        /// of whatever they built. The result part goes last, using the snapshot name for a
        /// Snapshot result and the plain result name otherwise.
        /// </summary>
        private string GetStringSpecifiers(IDictionary<string, int> selectorStringDictionary, IEnumerable<SelectorStringActionBuilder.ModeSelectorStringBuilderDelegate> stringAppendActions)
        {
            var selectorString = string.Empty;

            foreach (var action in stringAppendActions)
            {
                action.Invoke(this, selectorStringDictionary, ref selectorString);
            }

            if (selectorStringDictionary.ContainsKey("NRSignal"))
            {
                // The signal part goes in front, so the actions' specifiers follow it.
                selectorString = SelectorStringUtility.AppendSelectorString(SelectorStringUtility.BuildSignalString(ActiveSignalName), selectorString);
            }

            if (selectorStringDictionary.ContainsKey("NRResult"))
            {
                var resultName = CurrentResult.ResultType == ResultType.Snapshot ? CurrentResult.SnapshotResultName : CurrentResult.ResultName;
                selectorString = SelectorStringUtility.AppendSelectorString(selectorString, RFmxNRMX.BuildResultString(resultName));
            }

            return selectorString;
        }

        #endregion /*private*/

    }
}
