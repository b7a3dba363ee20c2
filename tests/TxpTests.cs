/*
 * Runs the transmit power measurement through Program.Run with two canned values and a power
 * trace. It then checks the settings panel for the measurement interval and its lower limit.
 */
using System.IO;
using NationalInstruments.InstrumentFramework.Example;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Tests
{
    public class TxpTests
    {
        /// <summary>
        /// The trace starts at 0 with a 1e-4 step, so the second point prints at 0.0001.
        /// </summary>
        private const string Signal = "value 9465866 = -3.25\nvalue 9465867 = 4.1\ntrace Txp.Power = 0 1e-4 : -3.1 4.1 -3.4\n";

        [Fact]
        public void TransmitPowerRunsThroughMefAndGivesAveragePowerAndPowerTrace()
        {
            var output = new StringWriter();

            Assert.Equal(0, Program.Run(new[] { "run", "TXP", "--signal", TestHost.SignalFile(Signal) }, output));

            // Header and row are joined with Environment.NewLine, so this check follows the
            // platform's line ending.
            Assert.Contains("table Transmit Power: Average Power Mean | Peak Power Maximum" + System.Environment.NewLine + "  -3.25 dBm | 4.10 dBm", output.ToString());
            Assert.Contains("Average Power Mean = -3.25 dBm", output.ToString());
            Assert.Contains("Peak Power Maximum = 4.10 dBm", output.ToString());
            Assert.Contains("Trace / Power Trace: 3 points [(0, -3.1), (0.0001, 4.1)", output.ToString());
        }

        [Fact]
        public void PanelShowsTheMeasuredIntervalAndAnIntervalBelowTenMicrosecondsIsRejected()
        {
            var output = new StringWriter();

            Program.Run(new[] { "settings", "TXP", "TXP_Measurement_Interval=2e-3" }, output);

            // 2e-3 s prints as 2 ms next to the default 0 s offset.
            Assert.Contains("TXP_Measurement_Offset = 0 s  TXP_Measurement_Interval = 2 ms", output.ToString());
            Assert.Contains("Advanced:" + System.Environment.NewLine + "      TXP_All_Traces_Enabled = True", output.ToString());
            // 5e-6 is below ten microseconds, so Program.Run throws ArgumentOutOfRangeException
            // instead of returning a status.
            Assert.Throws<System.ArgumentOutOfRangeException>(() => Program.Run(new[] { "settings", "TXP", "TXP_Measurement_Interval=5e-6" }, new StringWriter()));
        }
    }
}
