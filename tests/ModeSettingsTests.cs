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
                var testModel = session.AllAttributes().First(attribute => attribute.Tag == "ComponentCarrier_DownlinkTestModel_ForFirstCarrier");
                testModel.StateChecker.CheckState(session.AllAttributes(), null, out bool visibleOnUplink, out bool _);
                Assert.False(visibleOnUplink);

                session.Apply(new[] { "LinkDirection=Downlink", "DownlinkChannelConfigurationMode=Test Model" }, null);
                session.ConfigureAll();

                testModel.StateChecker.CheckState(session.AllAttributes(), null, out bool visibleOnDownlink, out bool _);
                Assert.True(visibleOnDownlink);
                Assert.Equal(0, session.Instrument.GetAttribute(string.Empty, 9437198, out object linkDirection));
                Assert.Equal(0L, linkDirection);
            }
        }

        [Fact]
        public void ValueOutsideThePluginsRangeIsRejected()
        {
            using (var session = new Session(TestHost.Load(), null))
            {
                Assert.Throws<System.ArgumentException>(() => session.Apply(new[] { "LinkDirection=Sideways" }, null));
            }
        }
    }
}
