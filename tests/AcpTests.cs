/*
 * Runs the NR plug-in's ACP measurement through the example host's command line and checks the
 * printed tables, per-carrier results, traces and offset settings. Each test goes through
 * TestHost.Run, which writes Signal to a temporary file and adds it as --signal only for the run
 * command. TestHost.Run also asserts exit code 0 and returns the output with \n line ends, so the
 * expected strings use \n. The settings tests check which offset-count attributes are shown,
 * hidden or disabled.
 */
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.Example;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Tests
{
    public class AcpTests
    {
        /// <summary>
        /// Value lines give an attribute a number, some of them under a selector. Trace lines give
        /// a start and an increment, then the points after the colon, and x is start + increment ×
        /// index. The spectrum below therefore gives (-2.5E+08, -101.2), (-2E+08, -31.5) and
        /// (-1.5E+08, -100.8) in G6 format.
        /// </summary>
        private const string Signal = @"
value 9441324 = -12.31
value 9441331 subblock0/carrier0 = -12.31
value 9441327 subblock0 = 2
value 9441335 subblock0/offset0 = -58.42
value 9441335 subblock0/offset1 = -63.8
trace Acp.Spectrum = -250e6 50e6 : -101.2 -31.5 -100.8
trace Acp.AbsolutePowers0 = 0 1 : -12.3
trace Acp.AbsolutePowers1 = 0 1 : -12.4
trace Acp.AbsolutePowers2 = 0 1 : -58.4
trace Acp.AbsolutePowers3 = 0 1 : -58.5
trace Acp.AbsolutePowers4 = 0 1 : -63.8
trace Acp.AbsolutePowers5 = 0 1 : -63.9
";

        [Fact]
        public void RunGivesResultsOffsetTablesAndTracesThroughThePlugin()
        {
            var output = TestHost.Run(Signal, "run", "ACP");

            Assert.Contains("table Adjacent Channel Power: Total Aggregated Power\n  -12.31 dBm", output);
            // The signal sets no offset frequency, integration bandwidth or relative power, so
            // those columns print NaN. Each lower-offset row carries only the absolute power of
            // offset0 or offset1.
            Assert.Contains("table Offset Lower: Offset Frequency | Integration Bandwidth | Absolute Power | Relative Power\n  NaN | NaN | -58.42 dBm | NaN\n  NaN | NaN | -63.8 dBm | NaN", output);
            Assert.Contains("subblockResult0/carrierResult0 Absolute Power = -12.31 dBm", output);
            Assert.Contains("Trace / ACP Spectrum Trace: 3 points [(-2.5E+08, -101.2)", output);
        }

        [Fact]
        public void AbsolutePowerTracesComeOnePerCarrierAndOffsetSideWithEachOffsetOnItsOwnPlot()
        {
            // Both the mode's and the ACP measurement's component-carrier counts are set to 2. Six
            // traces are then expected: two carriers plus the two sides of each of the two
            // offsets.
            var output = TestHost.Run(Signal, "run", "ACP", "ComponentCarrier_NumberofComponentCarriers=2", "ACP_ComponentCarrier_NumberofComponentCarriers=2");

            var traces = output.Split('\n').Where(line => line.Contains("ACP Absolute Power Trace")).ToList();
            Assert.Equal(6, traces.Count);
            // The expected order runs backwards over the signal's traces: trace 0 shows
            // AbsolutePowers5 and trace 5 shows AbsolutePowers0. The two sides of the second
            // offset share plot 3 and those of the first share plot 2, while each carrier gets its
            // own plot.
            Assert.StartsWith("  Trace / ACP Absolute Power Trace 0 (plot 3): 1 points [(0, -63.9)]", traces[0]);
            Assert.StartsWith("  Trace / ACP Absolute Power Trace 1 (plot 3): 1 points [(0, -63.8)]", traces[1]);
            Assert.StartsWith("  Trace / ACP Absolute Power Trace 2 (plot 2): 1 points [(0, -58.5)]", traces[2]);
            Assert.StartsWith("  Trace / ACP Absolute Power Trace 3 (plot 2): 1 points [(0, -58.4)]", traces[3]);
            Assert.StartsWith("  Trace / ACP Absolute Power Trace 4 (plot 1): 1 points [(0, -12.4)]", traces[4]);
            Assert.StartsWith("  Trace / ACP Absolute Power Trace 5 (plot 0): 1 points [(0, -12.3)]", traces[5]);
        }

        [Fact]
        public void TracesAreHiddenWhenAllTracesAreDisabledAndPowersFollowThePowerUnits()
        {
            // With AllTracesEnabled=false the trace is hidden but the results still print. The
            // power unit setting changes only the suffix, so -12.31 stays -12.31 under dBm/Hz.
            var output = TestHost.Run(Signal, "run", "ACP", "ACP_AllTracesEnabled=false", "ACP_PowerUnits=dBm/Hz");

            Assert.Contains("  Trace: hidden", output);
            Assert.Contains("subblockResult0/carrierResult0 Absolute Power = -12.31 dBm/Hz", output);
        }

        /// <summary>
        /// Standard shows both the UTRA and the NR offset counts, which are disabled while their
        /// auto switch is True. NS_29 hides only the UTRA pair, and Custom hides both pairs.
        /// </summary>
        [Theory]
        [InlineData("Standard", "ACP_Offset_Auto_NumberofUTRAOffsets = True  ACP_Offset_NumberofUTRAOffsets = 0 (disabled)", "ACP_Offset_Auto_NumberofNROffsets = True  ACP_Offset_NumberofNROffsets = 1 (disabled)")]
        [InlineData("NS_29", "ACP_Offset_Auto_NumberofUTRAOffsets = True (hidden)  ACP_Offset_NumberofUTRAOffsets = 0 (hidden)", "ACP_Offset_Auto_NumberofNROffsets = True  ACP_Offset_NumberofNROffsets = 1 (disabled)")]
        [InlineData("Custom", "ACP_Offset_Auto_NumberofUTRAOffsets = True (hidden)  ACP_Offset_NumberofUTRAOffsets = 0 (hidden)", "ACP_Offset_Auto_NumberofNROffsets = True (hidden)  ACP_Offset_NumberofNROffsets = 1 (hidden)")]
        public void ChannelConfigurationTypeDecidesWhichOffsetCountsAreShown(string type, string utra, string nr)
        {
            // This settings command gets no --signal, because TestHost.Run appends the signal file
            // only for run.
            var output = TestHost.Run(Signal, "settings", "ACP", "ACP_ChannelConfigurationType=" + type);

            Assert.Contains(utra, output);
            Assert.Contains(nr, output);
        }

        [Fact]
        public void OffsetCountIsEditableOnceItsAutoSwitchIsOff()
        {
            var output = TestHost.Run(Signal, "settings", "ACP", "ACP_Offset_Auto_NumberofNROffsets=false");

            // The trailing \n checks that no (disabled) or (hidden) suffix follows the count once
            // the auto switch is off.
            Assert.Contains("ACP_Offset_Auto_NumberofNROffsets = False  ACP_Offset_NumberofNROffsets = 1\n", output);
        }
    }
}
