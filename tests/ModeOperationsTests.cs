/*
 * Tests the NR mode operations of a Session that is built from TestHost.Load() and, in most tests,
 * a signal file written by TestHost.SignalFile. The operations covered are preparing with auto
 * level, running named results, switching the current result, building selector strings, listing
 * results including a snapshot, resetting settings and software triggering. Each signal file holds
 * canned attribute values, and the tests read them back through session.Instrument. Each assertion
 * pairs a value written in the signal text with the selector or output where it should reappear.
 * Most sessions sit in a using block, so they are disposed after the checks.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.Example;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Tests
{
    public class ModeOperationsTests
    {
        /// <summary>
        /// Attribute identifier that WriteSignal gives the value 3.25; ReadUnderCurrentResult reads
        /// it back under whatever result is current.
        /// </summary>
        private const int MeasuredValueId = 9999;
        /// <summary>
        /// Attribute identifier read under the sig1 signal selector after Prepare with autoLevel;
        /// it is expected to hold the -12.5 that WriteSignal writes as reference_level.
        /// </summary>
        private const int ReferenceLevelId = 9437186;

        /// <summary>
        /// Only the signal and result keys, both at index 0, so GetSelectorString yields just the
        /// signal and result parts, e.g. signal::sig1/result::A.
        /// </summary>
        private static readonly Dictionary<string, int> ResultSelector = new Dictionary<string, int> { { "NRSignal", 0 }, { "NRResult", 0 } };

        private static string WriteSignal()
        {
            // One reference level line for the auto-level step and one attribute value that every
            // result returns, so any selected result reads 3.25.
            return TestHost.SignalFile("reference_level = -12.5", $"value {MeasuredValueId} = 3.25");
        }

        private static object ReadUnderCurrentResult(Session session)
        {
            // Builds the selector under the current result, and the next line requires status 0
            // from the read before the value is returned.
            session.ModeOperations.GetSelectorString(ResultSelector, out string selector);
            Assert.Equal(0, session.Instrument.GetAttribute(selector, MeasuredValueId, out object value));
            return value;
        }

        [Fact]
        public void NamedResultsAreListedChangedToAndReadOnANamedSignal()
        {
            using (var session = new Session(TestHost.Load(), WriteSignal(), "sig1"))
            {
                // Prepare with autoLevel must run before the reference level is read, because the
                // following check expects the signal file's -12.5 under the sig1 selector.
                session.Prepare(null, autoLevel: true, output: TextWriter.Null);
                session.Instrument.GetAttribute("signal::sig1", ReferenceLevelId, out object referenceLevel);
                Assert.Equal(-12.5, referenceLevel);

                // Runs A and then B; B is measured last, which decides which result is later
                // listed as active.
                Assert.Equal(0, session.Run("A"));
                Assert.Equal(0, session.Run("B"));
                Assert.True(session.ModeOperations.IsMeasurementDone());

                // Switching to A makes the selector carry both the signal name and the result
                // name.
                session.ChangeResult("A");
                session.ModeOperations.GetSelectorString(ResultSelector, out string selector);
                Assert.Equal("signal::sig1/result::A", selector);
                Assert.Equal(3.25, ReadUnderCurrentResult(session));

                // After a commit the session names the active result: the one measured last.
                session.ModeOperations.Initialize("sig1", session.Instrument);
                // The active result is listed first and the named one after it.
                Assert.Equal(new[] { "B (Active)", "A (Named)" }, session.ModeOperations.GetAllResults().Select(result => result.ToString()));
            }
        }

        [Fact]
        public void SelectorStringsTakeClusterKeysBeforeTheirStems()
        {
            // No signal file is given, because only selector building is checked here and it needs
            // no measured data.
            using (var session = new Session(TestHost.Load(), null))
            {
                var selector = new Dictionary<string, int>
                {
                    { "NRSignal", 0 }, { "NRsubblock", 1 }, { "NRcarrier", 0 }, { "NRbwp", 0 }, { "NRuser", 2 },
                    { "NRpuschcluster", 3 }, { "NRpdschcluster", 4 }, { "NRcoresetcluster", 5 }, { "NRpdcch", 6 },
                };
                // With no signal name and no result chosen, the string starts at subblock1. Each
                // other key loses its NR prefix, gains its index and is joined with slashes in
                // insertion order. The cluster keys must come out whole, e.g. NRpuschcluster with
                // 3 as puschcluster3.
                session.ModeOperations.GetSelectorString(selector, out string value);
                Assert.Equal("subblock1/carrier0/bwp0/user2/puschcluster3/pdschcluster4/coresetcluster5/pdcch6", value);
            }
        }

        [Fact]
        public void SnapshotIsListedLastAndAddressedByItsEngineName()
        {
            using (var session = new Session(TestHost.Load(), WriteSignal()))
            {
                // **Result is run first; the listing below shows it as the Snapshot entry, while
                // the active entry has an empty name.
                Assert.Equal(0, session.Run("**Result"));
                Assert.Equal(0, session.Run("A"));
                var results = session.ModeOperations.GetAllResults().ToList();
                // Expected listing order: active, then named, then snapshot last.
                Assert.Equal(new[] { " (Active)", "A (Named)", "Snapshot (Snapshot)" }, results.Select(result => result.ToString()));

                // Choosing the last entry, the snapshot, makes the selector address the engine
                // name **Result rather than Snapshot.
                session.ModeOperations.ChangeResult(results.Last());
                session.ModeOperations.GetSelectorString(ResultSelector, out string selector);
                Assert.Equal("result::**Result", selector);
                Assert.Equal(3.25, ReadUnderCurrentResult(session));

                var signalOnly = new Dictionary<string, int> { { "NRSignal", 0 } };
                var withSnapshot = string.Empty;
                // withSnapshot starts empty and is passed by ref; with only the signal key and no
                // signal name, it comes back holding just the snapshot result part.
                session.ModeOperations.GetSnapshotStringSpecifiers(signalOnly, ref withSnapshot);
                Assert.Equal("result::**Result", withSnapshot);
            }
        }

        [Fact]
        public void ResetSettingIsBackAtItsDefaultOnTheInstrument()
        {
            using (var session = new Session(TestHost.Load(), TestHost.SignalFile("value 9453590 subblock0/carrier0 = 1.23")))
            {
                var output = new StringWriter();
                // Enables ModAcc, sets the EVM unit to dB and then resets the same setting through
                // --reset; the run still prints the measured 1.23 with a percent sign.
                Assert.Equal(0, Host.Run(session, new[] { "ModAcc", "ModAcc_EVMUnit=dB", "--reset", "ModAcc_EVMUnit" }.ToList(), output));

                // The attribute being unwritten under the empty selector is how the test tells
                // that the reset setting fell back to its default.
                Assert.False(session.Instrument.IsAttributeWritten(string.Empty, 9453578));
                Assert.Contains("Composite RMS EVM Mean = 1.23 %", output.ToString());
            }

            // The same reset through TestHost.Run: setting the carrier count to 3 and then
            // resetting it leaves one carrier group, so only Component Carrier 0 is printed.
            var resetCount = TestHost.Run(string.Empty, "settings", "ComponentCarrier_NumberofComponentCarriers=3", "--reset", "ComponentCarrier_NumberofComponentCarriers");
            Assert.Contains("Component Carrier 0:", resetCount);
            Assert.DoesNotContain("Component Carrier 1:", resetCount);
        }

        [Fact]
        public void ImportedSettingsAreReadBackAndTheLegacyFrequencyIsShownInItsSettingsAndResults()
        {
            // Signal file made of set lines, used as an import source rather than as measured
            // data.
            var generation = TestHost.SignalFile("set 9437900 subblock0 = 1", "set 9437185 subblock0 = 3.6e9");

            // The imported 3.6e9 shows as 3.6 GHz under the subblock 0 group of the settings
            // panel.
            Assert.Contains("Subblock 0:\n    Repeated_CenterFrequency = 3.6 GHz  ", TestHost.Run(string.Empty, "settings", "--import", generation));
            Assert.Contains("subblock0 Frequency = 3.6 GHz", TestHost.Run("value 9449494 = -7.5", "run", "CHP", "--import", generation));
            // A different import file still lets the CHP run print the -7.5 value as total
            // aggregated power.
            Assert.Contains("Total Aggregated Power = -7.50 dBm", TestHost.Run("value 9449494 = -7.5", "run", "CHP", "--import", TestHost.SignalFile("set 9437188 = 3")));
        }

        [Fact]
        public void ASoftwareTriggeredMeasurementCompletesOnlyAfterTheTrigger()
        {
            using (var session = new Session(TestHost.Load(), WriteSignal()))
            {
                // The software trigger is applied and configured before Initiate, so the
                // measurement waits for a trigger.
                session.Apply(new[] { "Trigger_Type=Software" }, null);
                session.ConfigureAll();
                Assert.Equal(0, session.ModeOperations.Initiate());
                Assert.False(session.ModeOperations.IsMeasurementDone());
                // With no trigger sent, the wait returns a negative status.
                Assert.True(session.ModeOperations.WaitForMeasurementComplete(1, null) < 0);

                // Sending the trigger lets the measurement finish, and the wait then returns 0.
                session.ModeOperations.SendSoftwareEdgeTrigger();
                Assert.True(session.ModeOperations.IsMeasurementDone());
                Assert.Equal(0, session.ModeOperations.WaitForMeasurementComplete(1, null));
            }
        }
    }
}
