// Stand-in for the NR driver's signal object, selector builders, ids and status codes: plain replacement, not the real driver.
// Written values live in the session's store for the signal; measuring (Initiate, Analyze...) makes
// the signal file connected to the input readable under a result name ("" = the default result).

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.RFmx.NRMX
{
    /// <summary>
    /// Only the ids the plug-in names. IdleDurationPresent and CcOffsetExcessBandwidth take ids no
    /// attribute in the plug-in uses. Any int casts to this type (ResetAttribute).
    /// </summary>
    public enum RFmxNRMXPropertyId
    {
        NumberOfSubblocks = 9437200,
        IdleDurationPresent = 9437900,
        CcOffsetExcessBandwidth = 9437901,
    }

    [Flags]
    public enum RFmxNRMXMeasurementTypes
    {
        ModAcc = 1,
        Acp = 2,
        Chp = 4,
        Obw = 8,
        Sem = 16,
        Pvt = 32,
        Txp = 64,
    }

    public enum RFmxNRMXErrorCodes
    {
        Success = 0,

        /// <summary>A fetch, query or wait on a result that was never measured (no Initiate or Analyze into it).</summary>
        ResultNotMeasured = -2001,

        /// <summary>A measurement or auto level with no signal file connected, or one without reference_level.</summary>
        NoSignalLoaded = -2003,

        /// <summary>A signal or generation configuration file that can't be opened or read.</summary>
        FileNotReadable = -2004,

        /// <summary>A signal file line that doesn't follow the format (see LastErrorDescription).</summary>
        SignalFileFormatError = -2005,

        /// <summary>A wait on a result that still waits for its software trigger.</summary>
        Timeout = -2006,
    }

    /// <summary>The NR signal object: one per signal name, from RFmxInstrMX.GetNRSignalConfiguration.</summary>
    public sealed class RFmxNRMX : IDisposable
    {
        internal const int ReferenceLevelId = 9437186;
        internal const int SelectedPortsId = 9441277;
        internal const int TriggerTypeId = 9437188;
        internal const long SoftwareTriggerType = 3;

        /// <summary>
        /// The measurement-enabled and all-traces-enabled attributes of each measurement, as the plug-in's
        /// attributes name them.
        /// </summary>
        private static readonly (RFmxNRMXMeasurementTypes Type, int Id, int TracesId)[] EnabledIds =
        {
            (RFmxNRMXMeasurementTypes.ModAcc, 9453568, 9453587), (RFmxNRMXMeasurementTypes.Acp, 9441280, 9441321), (RFmxNRMXMeasurementTypes.Chp, 9449472, 9449491),
            (RFmxNRMXMeasurementTypes.Obw, 9461760, 9461778), (RFmxNRMXMeasurementTypes.Sem, 9469952, 9469976), (RFmxNRMXMeasurementTypes.Pvt, 9474048, 9474057),
            (RFmxNRMXMeasurementTypes.Txp, 9465856, 9465863),
        };

        private readonly RFmxInstrMX _session;
        private readonly NRSignalState _signal;
        private bool _disposed;

        internal RFmxNRMX(RFmxInstrMX session, NRSignalState signal)
        {
            _session = session;
            _signal = signal;
            ModAcc = new RFmxNRMXModAcc(this);
            Acp = new RFmxNRMXMeasurement<RFmxNRMXAcpResults>(new RFmxNRMXAcpResults(this));
            Chp = new RFmxNRMXMeasurement<RFmxNRMXChpResults>(new RFmxNRMXChpResults(this));
            Obw = new RFmxNRMXMeasurement<RFmxNRMXObwResults>(new RFmxNRMXObwResults(this));
            Sem = new RFmxNRMXMeasurement<RFmxNRMXSemResults>(new RFmxNRMXSemResults(this));
            Pvt = new RFmxNRMXMeasurement<RFmxNRMXPvtResults>(new RFmxNRMXPvtResults(this));
            Txp = new RFmxNRMXMeasurement<RFmxNRMXTxpResults>(new RFmxNRMXTxpResults(this));
        }

        internal string SignalName => _signal.Name;

        /// <summary>The signal's store; throws once this handle or the session is disposed.</summary>
        private NRSignalState Signal
        {
            get
            {
                _session.CheckNotDisposed();
                return _disposed ? throw new ObjectDisposedException(nameof(RFmxNRMX)) : _signal;
            }
        }

        public RFmxNRMXModAcc ModAcc { get; }

        public RFmxNRMXMeasurement<RFmxNRMXAcpResults> Acp { get; }

        public RFmxNRMXMeasurement<RFmxNRMXChpResults> Chp { get; }

        public RFmxNRMXMeasurement<RFmxNRMXObwResults> Obw { get; }

        public RFmxNRMXMeasurement<RFmxNRMXSemResults> Sem { get; }

        public RFmxNRMXMeasurement<RFmxNRMXPvtResults> Pvt { get; }

        public RFmxNRMXMeasurement<RFmxNRMXTxpResults> Txp { get; }

        /// <summary>"" for the default result (empty name), else result::NAME.</summary>
        public static string BuildResultString(string resultName)
        {
            return string.IsNullOrEmpty(resultName) ? string.Empty : "result::" + resultName;
        }

        public static string BuildSubblockString(string selectorString, int subblockNumber) => Append(selectorString, "subblock", subblockNumber);
        public static string BuildCarrierString(string selectorString, int carrierNumber) => Append(selectorString, "carrier", carrierNumber);
        public static string BuildOffsetString(string selectorString, int offsetNumber) => Append(selectorString, "offset", offsetNumber);
        public static string BuildUserString(string selectorString, int userNumber) => Append(selectorString, "user", userNumber);
        public static string BuildBandwidthPartString(string selectorString, int bandwidthPartNumber) => Append(selectorString, "bwp", bandwidthPartNumber);
        public static string BuildPuschString(string selectorString, int puschNumber) => Append(selectorString, "pusch", puschNumber);
        public static string BuildPuschClusterString(string selectorString, int puschClusterNumber) => Append(selectorString, "puschcluster", puschClusterNumber);
        public static string BuildPdschString(string selectorString, int pdschNumber) => Append(selectorString, "pdsch", pdschNumber);
        public static string BuildPdschClusterString(string selectorString, int pdschClusterNumber) => Append(selectorString, "pdschcluster", pdschClusterNumber);
        public static string BuildCoresetString(string selectorString, int coresetNumber) => Append(selectorString, "coreset", coresetNumber);
        public static string BuildCoresetClusterString(string selectorString, int coresetClusterNumber) => Append(selectorString, "coresetcluster", coresetClusterNumber);
        public static string BuildPdcchString(string selectorString, int pdcchNumber) => Append(selectorString, "pdcch", pdcchNumber);

        private static string Append(string selectorString, string specifier, int number)
        {
            var part = specifier + number.ToString(CultureInfo.InvariantCulture);
            return string.IsNullOrEmpty(selectorString) ? part : selectorString + "/" + part;
        }

        /// <summary>
        /// Enables the given measurements and disables the others, as writes of their enabled
        /// attributes under the selector would.
        /// </summary>
        public int SelectMeasurements(string selectorString, RFmxNRMXMeasurementTypes measurements, bool enableAllTraces)
        {
            var rest = Parse(selectorString).Rest;
            foreach (var (type, id, tracesId) in EnabledIds)
            {
                Signal.Write(rest, id, measurements.HasFlag(type));
                if (enableAllTraces && measurements.HasFlag(type))
                {
                    Signal.Write(rest, tracesId, true);
                }
            }

            return (int)RFmxNRMXErrorCodes.Success;
        }

        /// <summary>Settles on the connected signal's reference_level and writes it as the reference level.</summary>
        public int AutoLevel(string selectorString, double measurementInterval, out double referenceLevel)
        {
            referenceLevel = double.NaN;
            var signal = _session.LoadedSignal;
            if (signal?.ReferenceLevel == null)
            {
                return _session.SetError(RFmxNRMXErrorCodes.NoSignalLoaded, signal == null ? "auto level: no signal file is connected" : $"auto level: {signal.Path} has no reference_level");
            }

            referenceLevel = signal.ReferenceLevel.Value;
            Signal.Write(Parse(selectorString).Rest, ReferenceLevelId, referenceLevel);
            return (int)RFmxNRMXErrorCodes.Success;
        }

        /// <summary>The written selected-ports value, or "" when never written.</summary>
        public int GetSelectedPorts(string selectorString, out string selectedPorts)
        {
            selectedPorts = Signal.TryGetWritten(Parse(selectorString).Rest, SelectedPortsId, out object value) ? Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty : string.Empty;
            return (int)RFmxNRMXErrorCodes.Success;
        }

        /// <summary>
        /// Named results measured so far, in the order first measured (the default result is not
        /// named, so it is not listed). The snapshot is the result stored under the engine's snapshot
        /// name: it is not listed among the names, isSnapshotAvailable tells whether it exists.
        /// </summary>
        public int GetAllNamedResultNames(string selectorString, out string[] resultNames, out bool isSnapshotAvailable)
        {
            resultNames = Signal.ResultOrder.Where(name => name != SnapshotResultName).ToArray();
            isSnapshotAvailable = Signal.Results.ContainsKey(SnapshotResultName);
            return (int)RFmxNRMXErrorCodes.Success;
        }

        /// <summary>The engine's name of the snapshot result.</summary>
        public const string SnapshotResultName = "**Result";

        public int ResetAttribute(string selectorString, RFmxNRMXPropertyId attributeId)
        {
            Signal.Written.Remove(NRSignalFile.ValueKey(Parse(selectorString).Rest, (int)attributeId));
            return (int)RFmxNRMXErrorCodes.Success;
        }

        /// <summary>
        /// Applies the file's lines "set &lt;id&gt; [&lt;selector&gt;] = &lt;value&gt;" as writes on this
        /// signal (the selector is taken below selectorString); other lines are ignored, and so is index.
        /// </summary>
        public int LoadFromGenerationConfigurationFile(string selectorString, string filePath, int index)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(filePath);
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is ArgumentException || exception is NotSupportedException)
            {
                return _session.SetError(RFmxNRMXErrorCodes.FileNotReadable, $"can't read generation configuration file \"{filePath}\": {exception.Message}");
            }

            var writes = new List<(string Key, int Id, object Value)>();
            for (int i = 0; i < lines.Length; i++)
            {
                try
                {
                    if (lines[i].TrimStart().StartsWith("set ", StringComparison.OrdinalIgnoreCase) && NRSignalFile.SplitLine(lines[i], out _, out string name, out string selector, out string valueText))
                    {
                        writes.Add((Parse(selectorString + "/" + selector).Rest, NRSignalFile.ParseAttributeId(name), NRSignalFile.ParseValue(valueText)));
                    }
                }
                catch (FormatException exception)
                {
                    return _session.SetError(RFmxNRMXErrorCodes.SignalFileFormatError, $"{filePath}:{i + 1}: {exception.Message}");
                }
            }

            writes.ForEach(write => Signal.Write(write.Key, write.Id, write.Value));
            return (int)RFmxNRMXErrorCodes.Success;
        }

        public int Commit(string selectorString)
        {
            Signal.Commit();
            return (int)RFmxNRMXErrorCodes.Success;
        }

        /// <summary>
        /// Measures the connected signal into resultName ("" = the default result), which becomes the
        /// signal's active result: at once, or with the trigger type Software written, once the software
        /// edge trigger is sent (until then the result is pending).
        /// </summary>
        public int Initiate(string selectorString, string resultName)
        {
            if (Signal.TryGetWritten(Parse(selectorString).Rest, TriggerTypeId, out object triggerType) && Convert.ToInt64(triggerType, CultureInfo.InvariantCulture) == SoftwareTriggerType)
            {
                Signal.PendingResultName = resultName ?? string.Empty;
                return (int)RFmxNRMXErrorCodes.Success;
            }

            return Measure(resultName);
        }

        /// <summary>The waveform itself is not analysed: the result gives the connected signal file.</summary>
        public int AnalyzeIQ1Waveform(string selectorString, string resultName, ComplexWaveform<ComplexSingle> iq, bool reset, long reserved)
        {
            return Measure(resultName);
        }

        /// <summary>The spectrum itself is not analysed: the result gives the connected signal file.</summary>
        public int AnalyzeSpectrum1Waveform(string selectorString, string resultName, Spectrum<float> spectrum, bool reset, long reserved)
        {
            return Measure(resultName);
        }

        /// <summary>The timeout is not used: a pending result times out at once.</summary>
        public int WaitForMeasurementComplete(string selectorString, double timeout)
        {
            var resultName = Parse(selectorString).ResultName ?? string.Empty;
            if (resultName == Signal.PendingResultName)
            {
                return _session.SetError(RFmxNRMXErrorCodes.Timeout, $"wait: result \"{resultName}\" of signal \"{SignalName}\" waits for its software trigger");
            }

            return Signal.Results.ContainsKey(resultName)
                ? (int)RFmxNRMXErrorCodes.Success
                : _session.SetError(RFmxNRMXErrorCodes.ResultNotMeasured, $"wait: result \"{resultName}\" of signal \"{SignalName}\" was never measured");
        }

        /// <summary>A result is done once it was measured and is not pending.</summary>
        public int CheckMeasurementStatus(string selectorString, out bool isDone)
        {
            var resultName = Parse(selectorString).ResultName ?? string.Empty;
            isDone = Signal.Results.ContainsKey(resultName) && resultName != Signal.PendingResultName;
            return (int)RFmxNRMXErrorCodes.Success;
        }

        /// <summary>Drops the measurement that waits for its software trigger.</summary>
        public int AbortMeasurements(string selectorString)
        {
            Signal.PendingResultName = null;
            return (int)RFmxNRMXErrorCodes.Success;
        }

        /// <summary>Measures the pending result, if any.</summary>
        public int SendSoftwareEdgeTrigger()
        {
            var resultName = Signal.PendingResultName;
            Signal.PendingResultName = null;
            return resultName == null ? (int)RFmxNRMXErrorCodes.Success : Measure(resultName);
        }

        /// <summary>Releases this handle; the session keeps the signal's values and results.</summary>
        public void Dispose()
        {
            _disposed = true;
        }

        internal int FetchWaveform(string selectorString, string traceName, out AnalogWaveform<float> waveform)
        {
            var status = FindTrace(selectorString, traceName, out NRTrace trace);
            waveform = trace?.ToAnalogWaveform() ?? new AnalogWaveform<float>(new float[0]);
            return status;
        }

        internal int FetchSpectrum(string selectorString, string traceName, out Spectrum<float> spectrum)
        {
            var status = FindTrace(selectorString, traceName, out NRTrace trace);
            spectrum = trace?.ToSpectrum() ?? new Spectrum<float>(new float[0]);
            return status;
        }

        internal int FetchComplex(string selectorString, string traceName, out ComplexSingle[] points)
        {
            var status = FindTrace(selectorString, traceName, out NRTrace trace);
            points = trace?.ToComplex() ?? new ComplexSingle[0];
            return status;
        }

        internal int FetchArray(string selectorString, string traceName, out double[] values)
        {
            var status = FindTrace(selectorString, traceName, out NRTrace trace);
            values = trace?.Values.ToArray() ?? new double[0];
            return status;
        }

        /// <summary>
        /// An error status when the selector's result was never measured; otherwise success, with
        /// trace null when the signal file has no such trace (the fetch then returns it empty).
        /// </summary>
        private int FindTrace(string selectorString, string traceName, out NRTrace trace)
        {
            trace = null;
            var selector = Parse(selectorString);
            var resultName = selector.ResultName ?? string.Empty;
            if (!Signal.Results.TryGetValue(resultName, out var measured))
            {
                return _session.SetError(RFmxNRMXErrorCodes.ResultNotMeasured, $"fetch {traceName}: result \"{resultName}\" of signal \"{SignalName}\" was never measured");
            }

            trace = measured.GetTrace(traceName, selector.Rest);
            return (int)RFmxNRMXErrorCodes.Success;
        }

        private int Measure(string resultName)
        {
            if (_session.LoadedSignal == null)
            {
                return _session.SetError(RFmxNRMXErrorCodes.NoSignalLoaded, "measure: no signal file is connected (RFmxInstrMX.LoadSignal)");
            }

            Signal.StoreResult(resultName, _session.LoadedSignal);
            return (int)RFmxNRMXErrorCodes.Success;
        }

        private static NRSelector Parse(string selectorString)
        {
            return NRSelector.Parse(selectorString);
        }
    }
}
