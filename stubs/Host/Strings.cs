// Stand-in for the host framework's own resource strings (labels and names the host shows): plain text written
// from the plug-in's uses, not the real host's resources.
namespace NationalInstruments.InstrumentFramework.Resources
{
    public static partial class Strings
    {
        public static string SecondsLabel => "s";

        public static string Slots => "Slots";
    }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn.Resources
{
    public static partial class Strings
    {
        public static string PowerTrace => "Power Trace";

        public static string ACP => "ACP";

        public static string AbsolutePower => "Absolute Power";

        public static string AutoLevelAction => "Auto Level";

        public static string AutoLevelAdditionalExceptionMessage => "Auto level could not settle on a reference level.";

        public static string AutoLevelForEvm => "Auto Level for EVM";

        public static string CHP => "CHP";

        public static string ChannelPower => "Channel Power";

        public static string ComponentCarrierIndex => "Component Carrier Index";

        public static string FewSecondsProgressMessage => "This can take a few seconds.";

        public static string Frequency => "Frequency";

        public static string IntegrationBandwidth => "Integration Bandwidth";

        public static string LowerOffsetAbsolutePower => "Lower Offset Absolute Power";

        public static string LowerOffsetFrequency => "Lower Offset Frequency";

        public static string LowerOffsetIntegrationBandwidth => "Lower Offset Integration Bandwidth";

        public static string LowerOffsetRelativePower => "Lower Offset Relative Power";

        public static string ModAcc => "ModAcc";

        public static string ModAcc16QAMConstellationTraceLabel => "16QAM Constellation";

        public static string ModAcc256QAMConstellationTraceLabel => "256QAM Constellation";

        public static string ModAcc64QAMConstellationTraceLabel => "64QAM Constellation";

        public static string ModAccIBETraceLabel => "In-Band Emission";

        public static string ModAccPBCHConstellationTraceLabel => "PBCH Constellation";

        public static string ModAccPSSConstellationTraceLabel => "PSS Constellation";

        public static string ModAccPUSCHConstellationTraceLabel => "PUSCH Constellation";

        public static string ModAccQPSKConstellationTraceLabel => "QPSK Constellation";

        public static string ModAccSSSConstellationTraceLabel => "SSS Constellation";

        public static string ModAccSpectralFlatnessTraceLabel => "Spectral Flatness";

        public static string ModAccSubblockIBETraceLabel => "Subblock In-Band Emission";

        public static string ModulationAccuracy => "Modulation Accuracy";

        public static string NumberOfComponentCarriers => "Number of Component Carriers";

        public static string NumberOfReportedOffsets => "Number of Reported Offsets";

        public static string NumberOfSubblocks => "Number of Subblocks";

        public static string OBW => "OBW";

        public static string OccupiedBandwidth => "Occupied Bandwidth";

        public static string OffsetAbsoluteIntegratedPowerColumnHeaderLabel => "Absolute Integrated Power";

        public static string OffsetAbsolutePeakPowerColumnHeaderLabel => "Absolute Peak Power";

        public static string OffsetAbsolutePowerColumnHeaderLabel => "Absolute Power";

        public static string OffsetFrequencyColumnHeaderLabel => "Offset Frequency";

        public static string OffsetFrequencyDefinitionColumnHeaderLabel => "Frequency Definition";

        public static string OffsetIndex => "Offset Index";

        public static string OffsetIntegrationBandWidthColumnHeaderLabel => "Integration Bandwidth";

        public static string OffsetMarginAbsolutePowerColumnHeaderLabel => "Margin Absolute Power";

        public static string OffsetMarginColumnHeaderLabel => "Margin";

        public static string OffsetMarginFrequencyColumnHeaderLabel => "Margin Frequency";

        public static string OffsetMarginRelativePowerColumnHeaderLabel => "Margin Relative Power";

        public static string OffsetMeasurementStatusColumnHeaderLabel => "Measurement Status";

        public static string OffsetPeakFrequencyColumnHeaderLabel => "Peak Frequency";

        public static string OffsetRelativeIntegratedPowerColumnHeaderLabel => "Relative Integrated Power";

        public static string OffsetRelativePeakPowerColumnHeaderLabel => "Relative Peak Power";

        public static string OffsetRelativePowerColumnHeaderLabel => "Relative Power";

        public static string OffsetStartFrequencyColumnHeaderLabel => "Start Frequency";

        public static string OffsetStopFrequencyColumnHeaderLabel => "Stop Frequency";

        public static string PVT => "PVT";

        public static string Power => "Power";

        public static string PowerVsTime => "Power vs Time";

        public static string RelativePower => "Relative Power";

        public static string ResourceBlock => "Resource Block";

        public static string SEM => "SEM";

        public static string SinglePointCalibrate => "Single Point Calibrate";

        public static string Slot => "Slot";

        public static string SubblockIndex => "Subblock Index";

        public static string Subcarrier => "Subcarrier";

        public static string Symbol => "Symbol";

        public static string TXP => "TXP";

        public static string TraceLabel => "Trace";

        public static string TransmitPower => "Transmit Power";

        public static string UpperOffsetAbsolutePower => "Upper Offset Absolute Power";

        public static string UpperOffsetFrequency => "Upper Offset Frequency";

        public static string UpperOffsetIntegrationBandwidth => "Upper Offset Integration Bandwidth";

        public static string UpperOffsetRelativePower => "Upper Offset Relative Power";
    }
}
