// Stand-in for the NR driver's instrument session: plain replacement, not the real driver.
// The session keeps one store per signal name (what was written, what was measured) and the signal
// file "connected" to its input (see SignalFile.cs for the format).

using System;
using System.Collections.Generic;
using System.IO;
using NationalInstruments.RFmx.NRMX;

namespace NationalInstruments.RFmx.InstrMX
{
    public enum RFmxInstrMXPersonalities
    {
        NR = 1,
        NRSignalAnalysis = 2,
    }

    public enum RFmxInstrMXSignalConfigurationState
    {
        Unallocated = 0,
        Allocated = 1,
        Committed = 2,
    }

    /// <summary>
    /// The instrument session. Selector strings: signal::NAME, result::NAME, subblockN, carrierN, ...
    /// joined by '/'; no signal part means the default signal (""), no result part the default result ("").
    /// </summary>
    public sealed class RFmxInstrMX : IDisposable
    {
        private readonly Dictionary<string, NRSignalState> _signals = new Dictionary<string, NRSignalState>(StringComparer.Ordinal);
        private bool _disposed;

        public RFmxInstrMX(string resourceName, string optionString)
        {
        }

        /// <summary>Describes the last error status this session or its signals returned (stand-in only).</summary>
        public string LastErrorDescription { get; private set; } = string.Empty;

        internal NRSignalFile LoadedSignal { get; private set; }

        public RFmxNRMX GetNRSignalConfiguration()
        {
            return GetNRSignalConfiguration(string.Empty);
        }

        public RFmxNRMX GetNRSignalConfiguration(string signalName)
        {
            return new RFmxNRMX(this, GetSignal(signalName ?? string.Empty));
        }

        public int GetSignalConfigurationState(string selectorString, RFmxInstrMXPersonalities personality, out RFmxInstrMXSignalConfigurationState signalConfigurationState, out ulong timeStamp)
        {
            CheckNotDisposed();
            var signal = FindSignal(selectorString);
            signalConfigurationState = signal?.State ?? RFmxInstrMXSignalConfigurationState.Unallocated;
            timeStamp = signal?.CommitCount ?? 0;
            return (int)RFmxNRMXErrorCodes.Success;
        }

        /// <summary>The result the signal last measured into ("" = the default result, also before any measurement).</summary>
        public int GetActiveResultName(string selectorString, RFmxInstrMXPersonalities personality, out string resultName, out int status)
        {
            CheckNotDisposed();
            resultName = FindSignal(selectorString)?.ActiveResultName ?? string.Empty;
            status = (int)RFmxNRMXErrorCodes.Success;
            return status;
        }

        /// <summary>Writes a value under the selector's signal, keyed by the rest of the selector and the id.</summary>
        public int SetAttribute(string selectorString, int attributeId, object value)
        {
            var selector = NRSelector.Parse(selectorString);
            GetSignal(selector.SignalName).Write(selector.Rest, attributeId, value);
            return (int)RFmxNRMXErrorCodes.Success;
        }

        /// <summary>
        /// With a result part: what that result measured (the signal's value, else the value written
        /// when it was measured; error status when that result was never measured). Without one: once
        /// the signal measured any result, the loaded signal's value, else the written value. A value
        /// neither gives is null with status 0 (the driver's default).
        /// </summary>
        public int GetAttribute(string selectorString, int attributeId, out object value)
        {
            var selector = NRSelector.Parse(selectorString);
            _signals.TryGetValue(selector.SignalName, out var signal);
            if (selector.ResultName != null)
            {
                return ReadMeasured(signal, selector.ResultName, selector.Rest, attributeId, out value);
            }

            value = null;
            if (signal != null && !(signal.Results.Count > 0 && LoadedSignal.TryGetValue(selector.Rest, attributeId, out value)))
            {
                signal.TryGetWritten(selector.Rest, attributeId, out value);
            }

            return (int)RFmxNRMXErrorCodes.Success;
        }

        public bool IsAttributeWritten(string selectorString, int attributeId)
        {
            var selector = NRSelector.Parse(selectorString);
            return _signals.TryGetValue(selector.SignalName, out var signal) && signal.TryGetWritten(selector.Rest, attributeId, out _);
        }

        /// <summary>
        /// Connects a signal file to the input: later measurements give what it holds. On error the
        /// input keeps the signal it had.
        /// </summary>
        public int LoadSignal(string filePath)
        {
            CheckNotDisposed();
            try
            {
                LoadedSignal = NRSignalFile.Load(filePath);
                return (int)RFmxNRMXErrorCodes.Success;
            }
            catch (FormatException exception)
            {
                return SetError(RFmxNRMXErrorCodes.SignalFileFormatError, exception.Message);
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is ArgumentException || exception is NotSupportedException)
            {
                return SetError(RFmxNRMXErrorCodes.FileNotReadable, $"can't read signal file \"{filePath}\": {exception.Message}");
            }
        }

        public void Dispose()
        {
            _disposed = true;
        }

        internal int SetError(RFmxNRMXErrorCodes status, string description)
        {
            LastErrorDescription = description;
            return (int)status;
        }

        internal NRSignalState GetSignal(string signalName)
        {
            CheckNotDisposed();
            if (!_signals.TryGetValue(signalName, out var signal))
            {
                signal = new NRSignalState(signalName);
                _signals.Add(signalName, signal);
            }

            return signal;
        }

        internal int ReadMeasured(NRSignalState signal, string resultName, string rest, int attributeId, out object value)
        {
            value = null;
            if (signal == null || !signal.Results.TryGetValue(resultName, out var measured))
            {
                return SetError(RFmxNRMXErrorCodes.ResultNotMeasured, $"result \"{resultName}\" of signal \"{signal?.Name}\" was never measured");
            }

            measured.TryGetValue(rest, attributeId, out value);
            return (int)RFmxNRMXErrorCodes.Success;
        }

        internal void CheckNotDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(RFmxInstrMX));
            }
        }

        private NRSignalState FindSignal(string selectorString)
        {
            _signals.TryGetValue(NRSelector.Parse(selectorString).SignalName, out var signal);
            return signal;
        }
    }
}
