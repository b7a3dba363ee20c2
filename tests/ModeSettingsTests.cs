/*
 * Checks how NR mode settings behave, either in a Session or through TestHost.Run and Program.Run.
 * The tests cover which attributes are visible or enabled under given settings, which values are
 * rejected, how repeated groups expand per subblock and carrier, and how the settings panel prints
 * them. Settings go in through Apply as Tag=Value strings, where @n addresses the nth copy of a
 * repeated setting across all its expanded groups. ConfigureAll then writes the settings to the
 * instrument, and GetAttribute reads them back by selector. Visibility and enablement come from
 * each attribute's StateChecker, which is handed the full attribute list.
 */
using System.Linq;
using NationalInstruments.InstrumentFramework.Example;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Tests
{
    public class ModeSettingsTests
    {
        [Fact]
        public void DownlinkTestModelSettingsAreShownAndWrittenUnderThePluginsSelectors()
        {
            using (var session = new Session(TestHost.Load(), null))
            {
                // First copy of the test-model setting; its state is checked both before and after
                // the downlink settings are applied.
                var testModel = session.AllAttributes().First(attribute => attribute.Tag == "ComponentCarrier_DownlinkTestModel_ForFirstCarrier");
                // Under the default settings this setting is hidden.
                testModel.StateChecker.CheckState(session.AllAttributes(), null, out bool visibleOnUplink, out bool _);
                Assert.False(visibleOnUplink);

                session.Apply(new[] { "LinkDirection=Downlink", "DownlinkChannelConfigurationMode=Test Model" }, null);
                session.ConfigureAll();

                testModel.StateChecker.CheckState(session.AllAttributes(), null, out bool visibleOnDownlink, out bool _);
                Assert.True(visibleOnDownlink);
                // Link direction read back under the empty selector; the test expects it as the
                // long 0 once Downlink is applied.
                Assert.Equal(0, session.Instrument.GetAttribute(string.Empty, 9437198, out object linkDirection));
                Assert.Equal(0L, linkDirection);

                // With two carriers, @1 addresses the second carrier copy, written under
                // subblock0/carrier1; the 20 MHz comes back as 20e6.
                session.Apply(new[] { "ComponentCarrier_NumberofComponentCarriers=2", "ComponentCarrier_Bandwidth@1=20 MHz" }, null);
                session.ConfigureAll();
                Assert.Equal(0, session.Instrument.GetAttribute("subblock0/carrier1", 9437206, out object carrierBandwidth));
                Assert.Equal(20e6, carrierBandwidth);
            }
        }

        [Fact]
        public void ValueOutsideThePluginsRangeIsRejected()
        {
            using (var session = new Session(TestHost.Load(), null))
            {
                // A cell ID of 1008 and a cluster count of 0 are outside the plugin's ranges, so
                // Apply throws an ArgumentException or a subclass of it.
                Assert.ThrowsAny<System.ArgumentException>(() => session.Apply(new[] { "ComponentCarrier_CellID=1008" }, null));
                Assert.ThrowsAny<System.ArgumentException>(() => session.Apply(new[] { "ComponentCarrier_BandwidthPart_User_PUSCH_NumberofResourceBlockClusters=0" }, null));
            }
        }

        [Fact]
        public void ModePanelShowsTierOneWithItsTriggerSectionAndTheCountSettingsOfTheNRTree()
        {
            // Panel output for two subblocks with an IQ power edge trigger; the asserted strings
            // fix the exact indentation, spacing and order.
            var output = TestHost.Run(string.Empty, "settings", "Trigger_Type=IQ Power Edge", "NumberofSubblocks=2");

            // In the trigger section, under this trigger type the digital edge source is hidden
            // and the quiet time is disabled, and tier two follows straight after it.
            Assert.Contains("  Trigger:\n  Trigger_Type = IQ Power Edge  ForceTrigger = False\n    Trigger_IQPowerEdge_Level = -20.00 dB  Trigger_Delay = 0 s  Trigger_MinimumQuietTime_Duration = 8 us (disabled)  Trigger_DigitalEdge_Source = PXI Trigger Line 0 (hidden)\ntier two (NR):", output);
            // Subblock 0's repeated center frequency is hidden, while subblock 1 shows its own
            // frequency.
            Assert.Contains("  [NR]\n    NumberofSubblocks = 2\n    Subblock 0:\n    Repeated_CenterFrequency = 3.5 GHz (hidden)  ", output);
            Assert.Contains("    Subblock 1:\n    SubblockFrequency = 150 MHz  ", output);
            Assert.Contains("ComponentCarrier_NumberofComponentCarriers = 1", output);
            Assert.Contains("ComponentCarrier_BandwidthPart_Coreset_NumberofCoresets = 0 (hidden)", output);
        }

        [Fact]
        public void TierOneSettingAndItsRepeatedTwinFollowEachOther()
        {
            // Setting the tier-one transform-precoding flag is expected to show in its repeated
            // per-user twin as True.
            var output = TestHost.Run(string.Empty, "settings", "ComponentCarrier_Uplink_BandwidthPart_FirstPUSCH_TransformPrecodingEnabled=true");

            Assert.Contains("ComponentCarrier_BandwidthPart_User_PUSCH_TransformPrecodingEnabled = True", output);
        }

        [Fact]
        public void CarrierFrequencyIsEnabledByItsOwnSubblocksSpacingType()
        {
            using (var session = new Session(TestHost.Load(), null))
            {
                // Two subblocks, with the User spacing type only on the second.
                session.Apply(new[] { "NumberofSubblocks=2", "ComponentCarrierSpacingType@1=User" }, null);

                var enabled = session.AllAttributes().Where(attribute => attribute.Tag == "ComponentCarrier_Frequency").Select(attribute =>
                {
                    attribute.StateChecker.CheckState(session.AllAttributes(), null, out bool _, out bool isEnabled);
                    return isEnabled;
                });
                // There is one carrier frequency per subblock, and only the second one, whose
                // subblock uses User spacing, is enabled.
                Assert.Equal(new[] { false, true }, enabled);
            }
        }

        [Fact]
        public void SubblocksAndCarriersExpandIntoGroupsWrittenUnderTheirOwnSelectors()
        {
            using (var session = new Session(TestHost.Load(), null))
            {
                // 2 subblocks × 2 carriers give four carrier copies; @3 is the last of them,
                // subblock1/carrier1, and is set to cell ID 7.
                session.Apply(new[] { "NumberofSubblocks=2", "ComponentCarrier_NumberofComponentCarriers@0=2", "ComponentCarrier_NumberofComponentCarriers@1=2", "ComponentCarrier_CellID@3=7" }, null);
                session.ConfigureAll();

                var cellIds = session.AllAttributes().Where(attribute => attribute.Tag == "ComponentCarrier_CellID").ToList();
                Assert.Equal(4, cellIds.Count);
                // The identifier is taken from the expanded attribute itself and read back under
                // that attribute's own selector.
                Assert.Equal(0, session.Instrument.GetAttribute("subblock1/carrier1", cellIds[3].Identifier, out object cellId));
                Assert.Equal(7L, cellId);
                // The untouched subblock0/carrier1 copy is also written by ConfigureAll.
                Assert.True(session.Instrument.IsAttributeWritten("subblock0/carrier1", cellIds[1].Identifier));
                // The RNTI setting also expands to four copies under this layout.
                Assert.Equal(4, session.AllAttributes().Count(attribute => attribute.Tag == "ComponentCarrier_BandwidthPart_User_RNTI"));
            }
        }

        [Fact]
        public void CellIDIsHiddenByAutoDetectionAndAutoIncrementAndDisabledUnlessManualInTestModels()
        {
            using (var session = new Session(TestHost.Load(), null))
            {
                var cellId = session.AllAttributes().First(attribute => attribute.Tag == "ComponentCarrier_CellID");
                // Local helper that applies settings cumulatively on the same session, so each
                // call builds on the earlier ones; it returns true only when the cell ID is both
                // visible and enabled.
                bool State(params string[] settings)
                {
                    session.Apply(settings, null);
                    cellId.StateChecker.CheckState(session.AllAttributes(), null, out bool visible, out bool enabled);
                    return visible && enabled;
                }

                Assert.True(State("LinkDirection=Uplink"));
                Assert.False(State("AutoIncrementCellIDEnabled=true"));
                // The test model with Auto cell ID mode closes the setting, and Manual on the next
                // line opens it again.
                Assert.False(State("LinkDirection=Downlink", "DownlinkChannelConfigurationMode=Test Model", "DownlinkTestModelCellIDMode=Auto"));
                Assert.True(State("DownlinkTestModelCellIDMode=Manual"));
                // Auto cell ID detection closes it again even in Manual test-model mode.
                Assert.False(State("SignalDetection_AutoCellIDDetectionEnabled=true"));
            }
        }

        [Fact]
        public void OverrideListNamesTheJoinedMeasurementsAndTheHostsSelectedPort()
        {
            var output = new System.IO.StringWriter();
            Assert.Equal(0, Program.Run(new[] { "settings", "SelectedPort=RF0" }, output));
            // Picks the first output line that starts with the override label.
            var overrides = output.ToString().Split('\n').First(line => line.StartsWith("override the driver's default:"));
            Assert.Contains("SEM_AllTracesEnabled = True", overrides);
            Assert.Contains("ACP_MeasurementEnabled = False", overrides);
            // The host's selected port comes last on that line.
            Assert.EndsWith("SelectedPort = RF0", overrides.TrimEnd());
        }

        [Fact]
        public void MeasurementLengthIsShownInSlotsOrInSecondsAsItsUnitSays()
        {
            // By default the length shows in slots; switching the unit to Time makes 0.0025 print
            // as 2.5 ms.
            Assert.Contains("ModAcc_MeasurementLength = 1 Slots", TestHost.Run(string.Empty, "settings", "ModAcc"));
            Assert.Contains("ModAcc_MeasurementLength = 2.5 ms", TestHost.Run(string.Empty, "settings", "ModAcc", "ModAcc_MeasurementLengthUnit=Time", "ModAcc_MeasurementLength=0.0025"));
        }
    }
}
