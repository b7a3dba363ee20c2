/*
 * Runs the power-versus-time measurement from a canned carrier signal and checks the carrier
 * results, the traces and the measurement interval panel. The signal gives two carrier values and
 * three traces, each with a start and a step before the colon. The windowed trace is expected only
 * when LinkDirection is Downlink.
 */
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.Example;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Tests
{
    public class PvtTests
    {
        /// <summary>
        /// The traces start at -0.5e-3 with a 0.5e-3 step, so three points fall at -0.0005, 0 and
        /// 0.0005; the windowed trace has two points.
        /// </summary>
        private const string Signal = @"
value 9474060 subblock0/carrier0 = 1
value 9474063 subblock0/carrier0 = 9.8
trace Pvt.SignalPower subblock0/carrier0 = -0.5e-3 0.5e-3 : -72.1 9.7 -71.6
trace Pvt.AbsoluteLimit subblock0/carrier0 = -0.5e-3 0.5e-3 : -50 -50 -50
trace Pvt.WindowedSignalPower subblock0/carrier0 = -0.5e-3 0.5e-3 : -72.0 -71.9
";

        [Fact]
        public void RunGivesCarrierResultsAndTheTwoTracesOfOneFetchEachUnderItsOwnLabel()
        {
            // The default run shows signal power and absolute limit, each under its own label.
            var output = TestHost.Run(Signal, "run", "PVT");

            Assert.Contains("subblockResult0/carrierResult0 Measurement Status = Pass", output);
            Assert.Contains("subblockResult0/carrierResult0 Absolute ON Power = 9.80 dBm", output);
            Assert.Contains("  Trace / Signal Power: 3 points [(-0.0005, -72.1), (0, 9.7), (0.0005, -71.6)]", output);
            Assert.Contains("  Trace / Absolute Limit: 3 points [(-0.0005, -50), (0, -50), (0.0005, -50)]", output);
        }

        [Theory]
        [InlineData("Uplink", false)]
        [InlineData("Downlink", true)]
        public void OnlyADownlinkSignalHasTheWindowedSignalPowerTrace(string linkDirection, bool windowed)
        {
            var output = TestHost.Run(Signal, "run", "PVT", "LinkDirection=" + linkDirection);

            Assert.Contains("  Trace / Signal Power: 3 points", output);
            // The two windowed points, -72.0 and -71.9, print as -72 and -71.9.
            Assert.Equal(windowed, output.Contains("  Trace / Windowed Signal Power: 2 points [(-0.0005, -72), (0, -71.9)]"));
        }

        [Fact]
        public void MeasurementIntervalIsSetByHandOnDownlinkOnceAutoIsOff()
        {
            // On downlink, auto mode disables the manual interval; turning auto off enables it,
            // and the line then ends right after the value.
            Assert.Contains("PVT_Auto_Measurement_Interval = True  PVT_Measurement_Interval = 10 ms (disabled)", TestHost.Run(Signal, "settings", "PVT", "LinkDirection=Downlink"));
            Assert.Contains("PVT_Auto_Measurement_Interval = False  PVT_Measurement_Interval = 10 ms\n", TestHost.Run(Signal, "settings", "PVT", "LinkDirection=Downlink", "PVT_Auto_Measurement_Interval=false"));
        }
    }
}
