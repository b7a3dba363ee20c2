/*
 * Runs the occupied bandwidth measurement with a canned signal that holds two per-subblock
 * bandwidth values and a three-point spectrum trace. One test goes through Program.Run and checks
 * the results table, the per-subblock line and the trace. The other test uses a Session to enable
 * OBW, set two subblocks and a manual span, and then checks whether the span is enabled, the
 * written span value and the hidden trace.
 */
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.Example;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Tests
{
    public class ObwTests
    {
        /// <summary>
        /// In the trace line, the start 3.4e9 and step 1e6 come before the colon and the points
        /// after it, so the second point lands at 3.401e9.
        /// </summary>
        private const string Signal = "value 9461781 subblock0 = 95.1e6\nvalue 9461781 subblock1 = 47.5e6\ntrace Obw.Spectrum = 3.4e9 1e6 : -60 -35 -60\n";

        [Fact]
        public void OccupiedBandwidthRunsThroughMefAndGivesBandwidthAndSpectrum()
        {
            var output = new StringWriter();

            Assert.Equal(0, Program.Run(new[] { "run", "OBW", "--signal", TestHost.SignalFile(Signal) }, output));

            // The table row holds the first subblock's 95.1 MHz, followed by NaN for absolute
            // power.
            Assert.Contains("table Subblock: Occupied Bandwidth | Absolute Power | Start Frequency | Stop Frequency" + System.Environment.NewLine + "  95.1 MHz | NaN", output.ToString());
            Assert.Contains("subblockResult0 Occupied Bandwidth = 95.1 MHz", output.ToString());
            Assert.Contains("Trace / OBW Trace: 3 points [(3.4E+09, -60), (3.401E+09, -35)", output.ToString());
        }

        [Fact]
        public void SpanAndResultsFollowTheSubblockCountAndAllTracesOffHidesTheSpectrum()
        {
            using (var session = new Session(TestHost.Load(), TestHost.SignalFile(Signal)))
            {
                var obw = session.FindMeasurement("OBW");
                session.Enable(obw);
                // @1 addresses the second span copy, and turning all traces off hides the spectrum
                // in the output.
                session.Apply(new[] { "OBW_NumberofSubblocks=2", "OBW_Span@1=100e6", "OBW_AllTracesEnabled=false" }, null);
                var span = session.AllAttributes().Where(attribute => attribute.Tag == "OBW_Span").ElementAt(1);
                // The span is disabled while auto span is on; its state is read again after auto
                // span is turned off.
                span.StateChecker.CheckState(session.AllAttributes(), null, out bool _, out bool enabledWithAutoSpan);
                session.Apply(new[] { "OBW_Span_Auto=false" }, null);
                span.StateChecker.CheckState(session.AllAttributes(), null, out bool _, out bool enabledWithoutAutoSpan);
                var output = new StringWriter();

                Host.Run(session, new[] { "OBW" }.ToList(), output);

                Assert.False(enabledWithAutoSpan);
                Assert.True(enabledWithoutAutoSpan);
                // The second span copy is written under subblock1.
                session.Instrument.GetAttribute("subblock1", 9461763, out object writtenSpan);
                Assert.Equal(100e6, writtenSpan);
                Assert.Contains("subblockResult1 Occupied Bandwidth = 47.5 MHz", output.ToString());
                Assert.Contains("Trace: hidden", output.ToString());
            }
        }
    }
}
