/*
 * Runs the modulation accuracy measurement through the example host and a Session. It checks
 * tables, unit suffixes, traces and constellations that depend on the link direction, the default
 * measurement, the action buttons and the status a trace fetch passes on. Signal files come from
 * TestHost.SignalFile with one line per argument. Session tests enable the measurement, call
 * Apply, then ConfigureAll or Host.Run, and read instrument attributes back with
 * Instrument.GetAttribute, expecting status 0.
 */
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.Example;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Tests
{
    public class ModAccTests
    {

        [Fact]
        public void ModAccRunsThroughMefAndReportsResultsTablesAndTracesUnderItsSelectors()
        {
            // Trace lines without a colon carry bare values. The in-band emission, mask and
            // frequency traces come as separate lines, and the expected mask plot takes its x
            // values from the frequency line: (-1E+06, -30) and (1E+06, -30).
            var path = TestHost.SignalFile(
                "value 9453718 = 1",
                "value 9453590 subblock0/carrier0 = 1.23",
                "trace ModAcc.RmsEvmPerSubcarrierMean subblock0/carrier0 = -1 1 : 1.1 1.3",
                "trace ModAcc.SubblockInBandEmission subblock0 = -45 -47",
                "trace ModAcc.SubblockInBandEmissionMask subblock0 = -30 -30",
                "trace ModAcc.SubblockInBandEmissionFrequency subblock0 = -1e6 1e6");
            var output = new StringWriter();

            // ModAcc_EVMUnit=dB changes only the unit suffix of the EVM results, so 1.23 prints as
            // 1.23 dB.
            Assert.Equal(0, Program.Run(new[] { "run", "ModAcc", "--signal", path, "ModAcc_EVMUnit=dB" }, output));

            var text = output.ToString();
            // Program.Run writes the platform's line ends, so \r is stripped before matching the
            // two-line table.
            Assert.Contains("table EVM: Noise Compensation Applied\n  True", text.Replace("\r", string.Empty));
            Assert.Contains("subblock0/carrierResult0 Composite RMS EVM Mean = 1.23 dB", text);
            // With no link-direction setting, the carrier table is the uplink one: it has a PUSCH
            // user column and no PDSCH column.
            var uplinkCarrierTable = text.Split('\n').First(line => line.StartsWith("table Carrier:"));
            Assert.Contains("| User 0 PUSCH Data RMS EVM Mean |", uplinkCarrierTable);
            Assert.DoesNotContain("PDSCH", uplinkCarrierTable);
            // Start -1 and increment 1 place the two points at x = -1 and x = 0.
            Assert.Contains("RMS EVM per Subcarrier Mean / RMS EVM per Subcarrier Mean: 2 points [(-1, 1.1), (0, 1.3)]", text);
            Assert.Contains("Subblock In-Band Emission / Subblock In-Band Emission Mask: 2 points [(-1E+06, -30), (1E+06, -30)]", text);
            // Without the dB setting, the same 1.23 prints with %. Turning every trace off still
            // leaves the results in the output.
            Assert.Contains("Composite RMS EVM Mean = 1.23 %", TestHost.Run("value 9453590 subblock0/carrier0 = 1.23", "run", "ModAcc", "ModAcc_AllTracesEnabled=false"));
        }

        [Fact]
        public void DownlinkShowsThePdschAndSsbTracesAndTheFirstNonEmptyPdschConstellation()
        {
            var path = TestHost.SignalFile(
                "trace ModAcc.Pdsch16QamConstellation subblock0/carrier0 = 0.3 0.4",
                "trace ModAcc.Pdsch256QamConstellation subblock0/carrier0 = 0.5 0.6",
                "trace ModAcc.PssRmsEvmPerSubcarrierMean subblock0/carrier0 = 0 1 : 2.5");
            // The session runs the measurement twice on the same signal file, so the SSB setting
            // can be switched on between the two runs.
            using (var session = new Session(TestHost.Load(), path))
            {
                var modAcc = session.FindMeasurement("ModAcc");
                session.Enable(modAcc);
                session.Apply(new[] { "LinkDirection=Downlink", "DownlinkChannelConfigurationMode=User Defined" }, null);
                var withoutSsb = new StringWriter();
                Host.Run(session, new[] { "ModAcc" }.ToList(), withoutSsb);
                session.Apply(new[] { "ComponentCarrier_SSB_SSBEnabled=true" }, null);
                var withSsb = new StringWriter();
                Host.Run(session, new[] { "ModAcc" }.ToList(), withSsb);

                // Downlink hides the PUSCH constellation. Both PDSCH constellations hold data, yet
                // only the 16QAM pair is expected, as the single point (0.3, 0.4).
                Assert.Contains("PUSCH Constellation: hidden", withoutSsb.ToString());
                Assert.Contains("PDSCH Constellation / PDSCH Constellation: 1 points [(0.3, 0.4)]", withoutSsb.ToString());
                // PSS per-subcarrier EVM stays hidden until ComponentCarrier_SSB_SSBEnabled is on.
                // After that, the trace line's 0 1 : 2.5 gives the point (0, 2.5).
                Assert.Contains("PSS RMS EVM per Subcarrier Mean: hidden", withoutSsb.ToString());
                Assert.Contains("PSS RMS EVM per Subcarrier Mean / PSS RMS EVM per Subcarrier Mean: 1 points [(0, 2.5)]", withSsb.ToString());
            }
        }

        [Fact]
        public void RunWithoutAMeasurementNameEnablesAndRunsTheModesDefaultOne()
        {
            // With only run and no measurement name, the host enables and runs the mode's default
            // measurement, and the output heading shows it is Modulation Accuracy.
            var output = TestHost.Run("value 9453590 subblock0/carrier0 = 1.23", "run");

            Assert.StartsWith("Modulation Accuracy on result", output);
            Assert.Contains("subblock0/carrierResult0 Composite RMS EVM Mean = 1.23 %", output);
        }

        [Fact]
        public void ActionButtonsAutoLevelAndWriteTheCalibrationMode()
        {
            // The -12.5 in the signal file's reference_level line is the level expected back after
            // auto-leveling.
            var path = TestHost.SignalFile("reference_level = -12.5");
            using (var session = new Session(TestHost.Load(), path))
            {
                session.Enable(session.FindMeasurement("ModAcc"));
                session.Apply(new[] { "ModAcc_AutoLevel_ActionButton=true", "ModAcc_SinglePointCalibrate_ActionButton=true" }, null);
                session.ConfigureAll();

                // The checks compare through object equality, so the reference level must be
                // stored as a double -12.5 and the mode as a long 1L; an int 1 would not match.
                Assert.Equal(0, session.Instrument.GetAttribute(string.Empty, 9437186, out object referenceLevel));
                Assert.Equal(-12.5, referenceLevel);
                Assert.Equal(0, session.Instrument.GetAttribute(string.Empty, 9453717, out object measurementMode));
                Assert.Equal(1L, measurementMode);
            }
        }

        [Fact]
        public void ModeAutoLevelButtonAutoLevels()
        {
            using (var session = new Session(TestHost.Load(), TestHost.SignalFile("reference_level = -12.5")))
            {
                // The mode-level AutoLevel_ActionButton auto-levels without any measurement being
                // enabled.
                session.Apply(new[] { "AutoLevel_ActionButton=true" }, null);
                session.ConfigureAll();

                Assert.Equal(0, session.Instrument.GetAttribute(string.Empty, 9437186, out object referenceLevel));
                Assert.Equal(-12.5, referenceLevel);
            }
        }

        [Fact]
        public void TraceOfAResultNeverMeasuredPassesOnTheDriverError()
        {
            using (var session = new Session(TestHost.Load(), TestHost.SignalFile("value 9453718 = 1")))
            {
                session.Enable(session.FindMeasurement("ModAcc"));
                // No repeated collections are passed in, and the first trace created is taken.
                // QueryCounts sizes its collections before DataAttributes is read, and Single then
                // requires exactly one data attribute.
                var constellation = session.FindMeasurement("ModAcc").CreateTraces(session.AllAttributes(), Enumerable.Empty<NationalInstruments.InstrumentFramework.RFSigAn.IRepeatedAttributesCollection>(), session.Markers).First();
                constellation.QueryCounts(session.DriverOperations);

                // Fetch returns the driver status. A negative status is expected because the
                // signal file holds no trace for this result.
                Assert.True(constellation.DataAttributes.Single().Fetch(session.DriverOperations, 1.0, session.AllAttributes()) < 0);
            }
        }
    }
}
