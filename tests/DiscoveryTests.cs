using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.Example;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Tests
{
    public class DiscoveryTests
    {
        [Fact]
        public void HostFindsTheNRModeAndItsMeasurementsThroughMef()
        {
            var host = TestHost.Load();

            Assert.Equal("NR", host.ModeName);
            var measurements = host.ModeFactory.GetSupportedMeasurements().ToList();
            Assert.Equal(measurements, host.ModeFactory.MeasurementEnabledAttributeIdentifiersByName.Keys.ToList());
            var output = new StringWriter();
            Assert.Equal(0, Program.Run(new[] { "list" }, output));
            Assert.StartsWith("mode NR", output.ToString());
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
