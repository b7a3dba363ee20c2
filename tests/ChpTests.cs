/*
 * Runs the channel power measurement through the example host, both from the command line and
 * through a Session driven step by step. It checks the total power table, the carrier results,
 * named and snapshot results, and the legacy subblock-frequency switch. Tests that call
 * Program.Run directly keep the platform's line ends, while TestHost.Run turns \r\n into \n.
 * Visibility is read by asking each attribute's state checker against the full attribute list.
 */
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.Example;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Tests
{
    public class ChpTests
    {
        private const string Carriers = "ComponentCarrier_NumberofComponentCarriers=2";
        /// <summary>
        /// Sets one plain value, one value under subblock0/carrier1 and a three-point spectrum
        /// starting at 3.4e9 in 1e6 steps. In G6 format the x values are 3.4E+09, 3.401E+09 and
        /// 3.402E+09.
        /// </summary>
        private const string Signal = "value 9449494 = -7.5\nvalue 9449501 subblock0/carrier1 = -10.25\ntrace Chp.Spectrum = 3.4e9 1e6 : -60 -35 -60\n";

        [Fact]
        public void ChannelPowerRunsThroughMefAndGivesTotalPowerAndSpectrum()
        {
            var output = new StringWriter();

            Assert.Equal(0, Program.Run(new[] { "run", "CHP", "--signal", TestHost.SignalFile(Signal) }, output));

            // Program.Run writes Environment.NewLine here, so the expected table text uses it
            // rather than \n. The value -7.5 prints with two decimals as -7.50.
            Assert.Contains("table Channel Power: Total Aggregated Power" + System.Environment.NewLine + "  -7.50 dBm", output.ToString());
            Assert.Contains("Total Aggregated Power = -7.50 dBm", output.ToString());
            Assert.Contains("Trace / CHP Trace: 3 points [(3.4E+09, -60), (3.401E+09, -35)", output.ToString());
        }

        [Fact]
        public void CarrierResultsFollowTheConfiguredCarriersUnderTheCarrierResultSelector()
        {
            var output = new StringWriter();

            // With two carriers configured, the carrier1 value is expected under the
            // carrierResult1 selector rather than the carrier1 selector the signal uses.
            Program.Run(new[] { "run", "CHP", "--signal", TestHost.SignalFile(Signal), "ComponentCarrier_NumberofComponentCarriers=2" }, output);

            Assert.Contains("subblock0/carrierResult1 Absolute Power = -10.25 dBm", output.ToString());
        }

        [Fact]
        public void ANamedResultReadsWhatTheDefaultResultReads()
        {
            var signal = Signal + "value 9437207 subblock0/carrier0 = 3.45e9\n";
            // --result A names a result. The configuration value keeps the carrier0 selector and
            // shows 3.45e9 as 3.45 GHz, while carrierResult0 prints NaN because the signal sets
            // only carrier1.
            var named = TestHost.Run(signal, "run", "CHP", Carriers, "--result", "A");

            Assert.Contains("subblock0/carrier0 Frequency = 3.45 GHz", named);
            Assert.Contains("subblock0/carrierResult0 Absolute Power = NaN", named);
            // The results block of the named run must match that of a run without --result.
            Assert.Equal(Results(TestHost.Run(signal, "run", "CHP", Carriers)), Results(named));
        }

        [Fact]
        public void TheSnapshotReadsBackTheSettingsItWasMeasuredWith()
        {
            // The assertions look only at the text after the 'on result 'Snapshot'' heading, so
            // lines printed for other results cannot satisfy them. The carrier count read back is
            // the 2 given on the command line.
            var output = TestHost.Run(Signal, "run", "CHP", Carriers, "--result", "**Result", "--read", "Snapshot");
            var snapshot = output.Substring(output.IndexOf("on result 'Snapshot'"));

            Assert.Contains("  Number Of Subblocks = 1\n", snapshot);
            Assert.Contains("  subblock0 Frequency = 0 Hz\n", snapshot);
            Assert.Contains("  subblock0 Number of Component Carriers = 2\n", snapshot);
            Assert.Contains("  Total Aggregated Power = -7.50 dBm *\n", snapshot);
        }

        [Fact]
        public void LegacyAuthoringSwapsTheSubblockFrequencyPairAndAllTracesOffHidesTheSpectrum()
        {
            // The steps run in order: enable CHP, apply the setting, configure, then query the
            // mode attribute that is tagged LegacyFrequencyAuthored.
            using (var session = new Session(TestHost.Load(), TestHost.SignalFile(Signal)))
            {
                var chp = session.FindMeasurement("CHP");
                session.Enable(chp);
                session.Apply(new[] { "CHP_AllTracesEnabled=false" }, null);
                session.ConfigureAll();
                var legacyAuthored = session.ModeAttributes.First(attribute => attribute.Tag == "LegacyFrequencyAuthored");
                legacyAuthored.Query(session.DriverOperations);
                Assert.Equal((true, false), FrequencyPairVisibility(session));

                // Attribute 9437900 on subblock0 is set to 1.0 on the instrument, and the mode
                // attribute is queried again so it holds the new value before the checkers are
                // asked. The visibility pair then flips to the legacy frequency.
                session.Instrument.SetAttribute("subblock0", 9437900, 1.0);
                legacyAuthored.Query(session.DriverOperations);
                Assert.Equal((false, true), FrequencyPairVisibility(session));

                var output = new StringWriter();
                // CHP_AllTracesEnabled=false was applied before configuring, so this run prints
                // the spectrum as hidden.
                Host.Run(session, new[] { "CHP" }.ToList(), output);
                Assert.Contains("Trace: hidden", output.ToString());
            }
        }

        private static string Results(string output)
        {
            // Cuts from the first 'results (' up to 'results available'. If either text is
            // missing, IndexOf gives -1 and Substring throws, which fails the test.
            return output.Substring(output.IndexOf("results ("), output.IndexOf("results available") - output.IndexOf("results ("));
        }

        private static (bool, bool) FrequencyPairVisibility(Session session)
        {
            var all = session.AllAttributes();
            // Each checker gets every session attribute; only the first out value, whether the
            // attribute is shown, is kept.
            all.First(attribute => attribute.Tag == "CHP_Results_SubblockCenterFrequency").StateChecker.CheckState(all, null, out bool current, out bool _);
            all.First(attribute => attribute.Tag == "CHP_Results_LegacySubblockCenterFrequency").StateChecker.CheckState(all, null, out bool legacy, out bool _);
            return (current, legacy);
        }
    }
}
