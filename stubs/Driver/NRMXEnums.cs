// Stand-in for the NR driver's enums that the plug-in maps its own enums to: plain replacement, not the real driver.
// Members and numbers are those of the matching plug-in enums in src/Enums.cs.

namespace NationalInstruments.InstrumentFramework.RFmx.NRMX.Grpc.Fx45
{
    public static class NRMXEnums
    {
        public enum CarrierSpacingType
        {
            Nominal = 0,
            User = 2,
        }

        public enum DMRSPUSCHIDMode
        {
            CellID = 0,
            UserDefined = 1,
        }

        public enum DMRSPowerMode
        {
            CDMGroups = 0,
            UserDefined = 1,
        }

        public enum DownlinkChannelConfigurationMode
        {
            UserDefined = 1,
            TestModel = 2,
        }

        public enum MappingType
        {
            TypeA = 0,
            TypeB = 1,
        }

        public enum PTRSPowerMode
        {
            Standard = 0,
            UserDefined = 1,
        }

        public enum ScramblingIDMode
        {
            CellID = 0,
            UserDefined = 1,
        }

        public enum SemULMaskType
        {
            General = 0,
            NS_35 = 1,
            Custom = 2,
        }
    }
}
