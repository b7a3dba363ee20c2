using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.Example;
using Xunit;

// Each test loads the plug-in file through Host.Load; Mono can fail (BadImageFormatException) when several threads
// call Assembly.LoadFrom on the same file at once, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Tests
{
    public class DiscoveryTests
    {
        [Fact]
        public void HostFindsTheNRModeAndItsMeasurementsThroughMef()
        {
            var host = TestHost.Load();

            Assert.Equal("NR", host.ModeName);
            var listed = new[]
            {
                "Transmit Power (enabled attribute 9465856)", "Spectral Emission Mask (enabled attribute 9469952)", "Power vs Time (enabled attribute 9474048)",
                "Occupied Bandwidth (enabled attribute 9461760)", "Modulation Accuracy (enabled attribute 9453568)", "Channel Power (enabled attribute 9449472)",
                "Adjacent Channel Power (enabled attribute 9441280)",
            };
            var output = new StringWriter();
            Assert.Equal(0, Program.Run(new[] { "list" }, output));
            Assert.Equal(new[] { "mode NR", "capabilities: capture raw IQ data = True, import generation configuration file = True, force all traces enabled = True" }.Concat(listed.Select(line => "  measurement " + line)), output.ToString().Replace("\r", string.Empty).TrimEnd().Split('\n'));
            using (var session = new Session(host, null))
            {
                Assert.All(session.Measurements, measurement => Assert.Contains($"{measurement.Name} (enabled attribute {measurement.MeasurementEnabledAttribute.Identifier})", listed));
            }
        }
    }

    internal static class TestHost
    {
        public static Host Load()
        {
            return Host.Load(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "NationalInstruments.InstrumentFramework.RFmx.NR.dll"));
        }

        /// <summary>Writes a signal file the test names the lines of; returns its path.</summary>
        public static string SignalFile(params string[] lines)
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>Runs the example host's command (run gets the signal as its --signal file); returns what it printed.</summary>
        public static string Run(string signal, params string[] args)
        {
            var path = SignalFile(signal);
            try
            {
                var output = new StringWriter();
                Assert.Equal(0, Program.Run(args[0] == "run" ? args.Concat(new[] { "--signal", path }).ToArray() : args, output));
                return output.ToString().Replace("\r\n", "\n");
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
