// Stand-in for the NR driver and instrument (selector parsing, signal file, signal state): plain replacement, not the real driver.
//
// The instrument does no NR analysis. What it would measure comes from a plain text signal file,
// "connected" to its input with RFmxInstrMX.LoadSignal(path). Format, one entry per line:
//
//   # comment (a '#' starts a comment anywhere on a line; blank lines are skipped)
//   reference_level = <dBm>
//       What AutoLevel and ModAcc AutoLevel settle on: both write it to the reference level
//       attribute (id 9437186) under the signal.
//   value <attributeId> [<selector>] = <value>
//       A measured value, read back with GetAttribute (see RFmxInstrMX.GetAttribute).
//   trace <TraceName> [<selector>] = [<start> <increment> :] <v1> <v2> ...
//       A measured trace, read back by the fetch methods. Waveform traces: start is the time of the
//       first point and increment the spacing; spectrum traces: start and increment are frequencies
//       in Hz; both default to 0 and 1 when left out. Complex traces (constellations) are re im
//       pairs and take no start/increment. Array traces (subblock in-band emission) are plain values.
//
// <selector> is how the plug-in addresses the value, with the signal:: and result:: parts removed,
// e.g. subblock0/carrier0 or subblock0/offset1; left out = the root of the result. Parts are joined
// by '/', may come in any order and are compared without regard to case.
// <value>: a number (read back as double), true or false (bool), "text" (string), several numbers
// separated by spaces or commas (double[]); any other text is read back as that text (string).
// A key given twice keeps the later line. Unknown trace names are an error (see NRTraceKinds below).
//
// A generation configuration file (RFmxNRMX.LoadFromGenerationConfigurationFile) is read the same
// way but only its lines "set <attributeId> [<selector>] = <value>" count: each is applied as an
// attribute write on the signal; every other line is ignored.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.RFmx.NRMX
{
    /// <summary>A selector string taken apart: signal name, result name and the rest in canonical form.</summary>
    internal sealed class NRSelector
    {
        private static readonly string[] PartOrder =
        {
            "subblock", "carrier", "offset", "bwp", "user", "pusch", "puschcluster", "pdsch", "pdschcluster", "coreset", "coresetcluster", "pdcch",
        };

        /// <summary>Signal name; "" when there is no signal part (the default signal).</summary>
        public string SignalName { get; private set; } = string.Empty;

        /// <summary>Result name; null when there is no result part.</summary>
        public string ResultName { get; private set; }

        /// <summary>The other parts, lower case, in canonical order, joined by '/'.</summary>
        public string Rest { get; private set; } = string.Empty;

        public static NRSelector Parse(string selectorString)
        {
            var selector = new NRSelector();
            var rest = new List<string>();
            foreach (var rawPart in (selectorString ?? string.Empty).Split('/'))
            {
                var part = rawPart.Trim();
                if (part.Length == 0)
                {
                    continue;
                }

                if (part.StartsWith("signal::", StringComparison.OrdinalIgnoreCase))
                {
                    selector.SignalName = part.Substring("signal::".Length);
                }
                else if (part.StartsWith("result::", StringComparison.OrdinalIgnoreCase))
                {
                    selector.ResultName = part.Substring("result::".Length);
                }
                else
                {
                    rest.Add(part.ToLowerInvariant());
                }
            }

            selector.Rest = string.Join("/", rest.OrderBy(Rank));
            return selector;
        }

        private static int Rank(string part)
        {
            var stem = new string(part.TakeWhile(char.IsLetter).ToArray());
            var index = Array.IndexOf(PartOrder, stem);
            return index < 0 ? PartOrder.Length : index;
        }
    }

    /// <summary>The kinds of trace a fetch method returns.</summary>
    internal enum NRTraceKind
    {
        Waveform,
        Spectrum,
        Complex,
        Array,
    }

    /// <summary>One trace read from a signal file.</summary>
    internal sealed class NRTrace
    {
        public double Start;
        public double Increment = 1;
        public double[] Values;

        public AnalogWaveform<float> ToAnalogWaveform()
        {
            return new AnalogWaveform<float>(Values.Select(value => (float)value).ToArray(), Start, Increment);
        }

        public Spectrum<float> ToSpectrum()
        {
            return new Spectrum<float>(Values.Select(value => (float)value).ToArray(), Start, Increment);
        }

        public ComplexSingle[] ToComplex()
        {
            var points = new ComplexSingle[Values.Length / 2];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = new ComplexSingle((float)Values[2 * i], (float)Values[(2 * i) + 1]);
            }

            return points;
        }
    }

    /// <summary>Trace names the signal file may use, one per output of each fetch method (NRMXMeasurements.cs).</summary>
    internal static class NRTraceKinds
    {
        private const string ModAccWaveforms = "RmsEvmPerSubcarrierMean PeakEvmPerSubcarrierMaximum RmsEvmPerSlotMean PeakEvmPerSlotMaximum RmsEvmPerSymbolMean "
            + "PeakEvmPerSymbolMaximum RmsEvmHighPerSymbolMean RmsEvmLowPerSymbolMean InBandEmission InBandEmissionMask IQGainImbalancePerSubcarrierMean "
            + "IQQuadratureErrorPerSubcarrierMean PssRmsEvmPerSubcarrierMean SssRmsEvmPerSubcarrierMean PbchDataRmsEvmPerSubcarrierMean PbchDmrsRmsEvmPerSubcarrierMean "
            + "PssRmsEvmPerSymbolMean SssRmsEvmPerSymbolMean PbchDataRmsEvmPerSymbolMean PbchDmrsRmsEvmPerSymbolMean FrequencyErrorPerSlotMaximum "
            + "TransientPeriodLocations PuschPhaseOffset";

        private const string ModAccConstellations = "PuschData PuschDmrs PuschPtrs PdschQpsk Pdsch16Qam Pdsch64Qam Pdsch256Qam Pdsch1024Qam Pdsch8Psk "
            + "PdschDmrs PdschPtrs Pss Sss PbchData PbchDmrs";

        private static readonly Dictionary<string, NRTraceKind> Kinds = new Dictionary<string, NRTraceKind>(StringComparer.OrdinalIgnoreCase);

        static NRTraceKinds()
        {
            Add(NRTraceKind.Waveform, ModAccWaveforms.Split(' ').Select(name => "ModAcc." + name));
            Add(NRTraceKind.Waveform, new[] { "Pvt.SignalPower", "Pvt.AbsoluteLimit", "Pvt.WindowedSignalPower", "Txp.Power" });
            Add(NRTraceKind.Complex, ModAccConstellations.Split(' ').Select(name => "ModAcc." + name + "Constellation"));
            Add(NRTraceKind.Spectrum, new[] { "ModAcc.SpectralFlatness", "ModAcc.SpectralFlatnessLowerMask", "ModAcc.SpectralFlatnessUpperMask", "Acp.Spectrum", "Chp.Spectrum", "Obw.Spectrum", "Sem.Spectrum", "Sem.CompositeMask" });
            Add(NRTraceKind.Array, new[] { "ModAcc.SubblockInBandEmission", "ModAcc.SubblockInBandEmissionMask", "ModAcc.SubblockInBandEmissionFrequency" });
        }

        /// <summary>Acp.AbsolutePowers&lt;traceIndex&gt; is a spectrum for any index.</summary>
        public static bool TryGetKind(string name, out NRTraceKind kind)
        {
            const string AbsolutePowers = "Acp.AbsolutePowers";
            if (name.StartsWith(AbsolutePowers, StringComparison.OrdinalIgnoreCase) && name.Length > AbsolutePowers.Length && name.Substring(AbsolutePowers.Length).All(char.IsDigit))
            {
                kind = NRTraceKind.Spectrum;
                return true;
            }

            return Kinds.TryGetValue(name, out kind);
        }

        private static void Add(NRTraceKind kind, IEnumerable<string> names)
        {
            foreach (var name in names)
            {
                Kinds.Add(name, kind);
            }
        }
    }

    /// <summary>What the loaded signal gives: the reference level, result values and traces.</summary>
    internal sealed class NRSignalFile
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.Ordinal);
        private Dictionary<string, NRTrace> _traces = new Dictionary<string, NRTrace>(StringComparer.Ordinal);

        public double? ReferenceLevel { get; private set; }

        public string Path { get; private set; }

        public static string ValueKey(string rest, int attributeId)
        {
            return attributeId.ToString(CultureInfo.InvariantCulture) + "|" + rest;
        }

        /// <summary>What a measurement of this signal gives: its values and traces, and where it gives no value, the written one.</summary>
        public NRSignalFile Measured(Dictionary<string, object> written)
        {
            var measured = new NRSignalFile { Path = Path, ReferenceLevel = ReferenceLevel, _traces = _traces };
            foreach (var pair in written.Concat(_values))
            {
                measured._values[pair.Key] = pair.Value;
            }

            return measured;
        }

        public bool TryGetValue(string rest, int attributeId, out object value)
        {
            var found = _values.TryGetValue(ValueKey(rest, attributeId), out value);
            value = value is double[] array ? array.Clone() : value;
            return found;
        }

        public NRTrace GetTrace(string traceName, string rest)
        {
            _traces.TryGetValue((traceName + "|" + rest).ToLowerInvariant(), out var trace);
            return trace;
        }

        /// <summary>
        /// Reads a signal file; throws FormatException (with file and line) on a bad line and
        /// IOException or UnauthorizedAccessException when the file can't be read.
        /// </summary>
        public static NRSignalFile Load(string path)
        {
            var file = new NRSignalFile { Path = path };
            var lines = File.ReadAllLines(path);
            for (int i = 0; i < lines.Length; i++)
            {
                try
                {
                    file.ParseLine(lines[i]);
                }
                catch (FormatException exception)
                {
                    throw new FormatException($"{path}:{i + 1}: {exception.Message}");
                }
            }

            file.CheckSubblockInBandEmission();
            return file;
        }

        /// <summary>Splits "keyword name [selector] = value" into its pieces; false for blank and comment lines.</summary>
        public static bool SplitLine(string line, out string keyword, out string name, out string selector, out string valueText)
        {
            keyword = name = selector = valueText = null;
            var hash = line.IndexOf('#');
            line = (hash >= 0 ? line.Substring(0, hash) : line).Trim();
            if (line.Length == 0)
            {
                return false;
            }

            var equals = line.IndexOf('=');
            if (equals < 0)
            {
                throw new FormatException($"no '=' in \"{line}\"");
            }

            var words = line.Substring(0, equals).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words.Length > 3)
            {
                throw new FormatException($"expected \"keyword [name] [selector] = value\" in \"{line}\"");
            }

            keyword = words[0].ToLowerInvariant();
            name = words.Length > 1 ? words[1] : null;
            selector = words.Length > 2 ? words[2] : string.Empty;
            valueText = line.Substring(equals + 1).Trim();
            return true;
        }

        public static int ParseAttributeId(string text)
        {
            if (text == null || !int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int id))
            {
                throw new FormatException($"\"{text}\" is not an attribute id");
            }

            return id;
        }

        /// <summary>Number → double, true/false → bool, "text" → string, several numbers → double[], other text → string.</summary>
        public static object ParseValue(string text)
        {
            text = text.Trim();
            if (text.Length >= 2 && text.StartsWith("\"", StringComparison.Ordinal) && text.EndsWith("\"", StringComparison.Ordinal))
            {
                return text.Substring(1, text.Length - 2);
            }

            if (bool.TryParse(text, out bool flag))
            {
                return flag;
            }

            var numbers = TryParseNumbers(text);
            if (numbers == null || numbers.Length == 0)
            {
                return text;
            }

            return numbers.Length == 1 ? (object)numbers[0] : numbers;
        }

        private static double[] TryParseNumbers(string text)
        {
            var words = text.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
            var numbers = new double[words.Length];
            for (int i = 0; i < words.Length; i++)
            {
                if (!double.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]))
                {
                    return null;
                }
            }

            return numbers;
        }

        private void ParseLine(string line)
        {
            if (!SplitLine(line, out string keyword, out string name, out string selector, out string valueText))
            {
                return;
            }

            var rest = NRSelector.Parse(selector).Rest;
            switch (keyword)
            {
                case "reference_level":
                    var level = TryParseNumbers(valueText);
                    if (name != null || level == null || level.Length != 1)
                    {
                        throw new FormatException("expected \"reference_level = <number>\"");
                    }

                    ReferenceLevel = level[0];
                    break;
                case "value":
                    _values[ValueKey(rest, ParseAttributeId(name))] = ParseValue(valueText);
                    break;
                case "trace":
                    if (name == null || !NRTraceKinds.TryGetKind(name, out NRTraceKind kind))
                    {
                        throw new FormatException($"unknown trace name \"{name}\"");
                    }

                    _traces[(name + "|" + rest).ToLowerInvariant()] = ParseTrace(kind, valueText);
                    break;
                default:
                    throw new FormatException($"unknown keyword \"{keyword}\" (expected reference_level, value or trace)");
            }
        }

        private static NRTrace ParseTrace(NRTraceKind kind, string valueText)
        {
            var trace = new NRTrace();
            var colon = valueText.IndexOf(':');
            if (colon >= 0)
            {
                var axis = TryParseNumbers(valueText.Substring(0, colon));
                if (kind == NRTraceKind.Complex || kind == NRTraceKind.Array)
                {
                    throw new FormatException("this trace takes no \"start increment :\"");
                }

                if (axis == null || axis.Length != 2)
                {
                    throw new FormatException("expected \"<start> <increment> : <values>\"");
                }

                trace.Start = axis[0];
                trace.Increment = axis[1];
                valueText = valueText.Substring(colon + 1);
            }

            trace.Values = TryParseNumbers(valueText) ?? throw new FormatException($"trace values must be numbers: \"{valueText.Trim()}\"");
            if (kind == NRTraceKind.Complex && trace.Values.Length % 2 != 0)
            {
                throw new FormatException("a complex trace needs re im pairs (an even count of numbers)");
            }

            return trace;
        }

        /// <summary>
        /// The plug-in reads the subblock in-band emission, its mask and its frequencies by the same
        /// index, so they must come together and be of one length.
        /// </summary>
        private void CheckSubblockInBandEmission()
        {
            var names = new[] { "modacc.subblockinbandemission|", "modacc.subblockinbandemissionmask|", "modacc.subblockinbandemissionfrequency|" };
            foreach (var key in _traces.Keys.Where(key => names.Any(name => key.StartsWith(name, StringComparison.Ordinal))))
            {
                var rest = key.Substring(key.IndexOf('|') + 1);
                var lengths = names.Select(name => _traces.TryGetValue(name + rest, out var trace) ? trace.Values.Length : -1).Distinct().ToList();
                if (lengths.Count != 1 || lengths[0] < 0)
                {
                    throw new FormatException($"{Path}: ModAcc.SubblockInBandEmission, ...Mask and ...Frequency under \"{rest}\" must all be given, with one length");
                }
            }
        }
    }

    /// <summary>Everything the instrument keeps for one NR signal: written values, measured results and state.</summary>
    internal sealed class NRSignalState
    {
        public NRSignalState(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>Written values keyed by NRSignalFile.ValueKey(rest, id).</summary>
        public Dictionary<string, object> Written { get; } = new Dictionary<string, object>(StringComparer.Ordinal);

        /// <summary>Measured results: result name ("" = default result) → what the signal gave, with the values written then.</summary>
        public Dictionary<string, NRSignalFile> Results { get; } = new Dictionary<string, NRSignalFile>(StringComparer.Ordinal);

        /// <summary>Named results in the order they were first measured.</summary>
        public List<string> ResultOrder { get; } = new List<string>();

        public string ActiveResultName { get; set; } = string.Empty;

        /// <summary>The result initiated with a software trigger that was not sent yet; null when none.</summary>
        public string PendingResultName { get; set; }

        public RFmxInstrMXSignalConfigurationState State { get; set; } = RFmxInstrMXSignalConfigurationState.Allocated;

        public ulong CommitCount { get; set; }

        public void Write(string rest, int attributeId, object value)
        {
            Written[NRSignalFile.ValueKey(rest, attributeId)] = value;
        }

        public bool TryGetWritten(string rest, int attributeId, out object value)
        {
            return Written.TryGetValue(NRSignalFile.ValueKey(rest, attributeId), out value);
        }

        public void Commit()
        {
            State = RFmxInstrMXSignalConfigurationState.Committed;
            CommitCount++;
        }

        public void StoreResult(string resultName, NRSignalFile signal)
        {
            resultName = resultName ?? string.Empty;
            if (!Results.ContainsKey(resultName) && resultName.Length > 0)
            {
                ResultOrder.Add(resultName);
            }

            Results[resultName] = signal.Measured(Written);
            ActiveResultName = resultName;
            Commit();
        }
    }
}
