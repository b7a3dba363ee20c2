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
    }
}
