/*
 * Runs the spectral emission mask measurement from a canned signal. It checks the total power and
 * status table, the offset segment rows, both traces, the index rows of a named result, and which
 * mask settings each link direction shows. Some signal values sit under subblock0/offset0, and the
 * two traces are given as a start and a step.
 */
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.Example;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Tests
{
    public class SemTests
    {
        /// <summary>
        /// The traces start at -51e6 with a 17e6 step, which gives -5.1E+07, -3.4E+07 and -1.7E+07
        /// in the output.
        /// </summary>
        private const string Signal = @"
value 9469979 = -12.31
value 9469980 = 1
value 9469988 subblock0/offset0 = 1
value 9469994 subblock0/offset0 = -26.5
value 9469998 subblock0/offset0 = 0
value 9470004 subblock0/offset0 = 0.5
trace Sem.Spectrum = -51e6 17e6 : -47.5 -31.2 -48.1
trace Sem.CompositeMask = -51e6 17e6 : -21 0 -21
";

        [Fact]
        public void RunGivesStatusOffsetSegmentsAndBothTracesThroughThePlugin()
        {
            var output = TestHost.Run(Signal, "run", "SEM");

            Assert.Contains("table Spectral Emission Mask: Total Aggregated Power | Measurement Status\n  -12.31 dBm | Pass", output);
            Assert.Contains("table Offset Lower: Measurement Status | Frequency Definition | Start Frequency | Stop Frequency | Margin |", output);
            // The rows show a -26.50 dB margin passing and a 0.50 dB margin failing; start and
            // stop frequencies print as NaN.
            Assert.Contains("\n  Pass | Subblock Edge | NaN | NaN | -26.50 dB |", output);
            Assert.Contains("\n  Fail | Subblock Edge | NaN | NaN | 0.50 dB |", output);
            Assert.Contains("Trace / SEM Trace: 3 points [(-5.1E+07, -47.5), (-3.4E+07, -31.2), (-1.7E+07, -48.1)]", output);
            Assert.Contains("Trace / Composite Mask: 3 points [(-5.1E+07, -21), (-3.4E+07, 0), (-1.7E+07, -21)]", output);
        }

        [Fact]
        public void IndexRowsOfANamedResultShowTheirIndex()
        {
            // --result A runs as a named result, and that is what adds the index rows.
            var output = TestHost.Run(Signal, "run", "SEM", "--result", "A");

            Assert.Contains("  Subblock Index = 0\n", output);
            Assert.Contains("  subblock0 Component Carrier Index = 0\n", output);
            Assert.Contains("  subblock0 Offset Index = 0\n", output);
        }

        [Theory]
        [InlineData("Uplink", "SEM_UplinkMaskType=Custom", "SEM_UplinkMaskType = Custom  SEM_DownlinkMaskType = Standard (hidden)", "SEM_Offset_StartFrequency = 0 Hz  ")]
        [InlineData("Uplink", "SEM_UplinkMaskType=NS_35", "SEM_UplinkMaskType = NS_35  SEM_DownlinkMaskType = Standard (hidden)", "SEM_Offset_StartFrequency = 0 Hz (disabled)")]
        [InlineData("Downlink", "SEM_DownlinkMaskType=Custom", "SEM_UplinkMaskType = General (hidden)  SEM_DownlinkMaskType = Custom", "SEM_Offset_StartFrequency = 0 Hz  ")]
        public void LinkDirectionPicksTheMaskTypeAndOnlyACustomMaskOpensTheOffsets(string linkDirection, string maskType, string maskRow, string offsetStart)
        {
            // Each case passes a link direction and a mask type. The mask for the other direction
            // is hidden at its default, and only Custom leaves the offset start frequency enabled.
            var output = TestHost.Run(Signal, "settings", "SEM", "LinkDirection=" + linkDirection, maskType);

            Assert.Contains(maskRow, output);
            Assert.Contains(offsetStart, output);
        }
    }
}
