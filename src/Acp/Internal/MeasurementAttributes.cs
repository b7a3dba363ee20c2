/*
 * Builds the set of driver attribute descriptors for the adjacent channel power measurement of an
 * NR signal, including enablement, RBW, sweep time, measurement method, noise compensation,
 * averaging, FFT, IF offset, correction, trace, thread and power-unit settings. Each entry goes
 * through AttributeFactory with read/write access, the same update flags, a numeric identifier, a
 * map from the NR signal instance name to its index, a display name, a tag string and this
 * measurement's folder. Dependencies between settings are carried by state checkers that name
 * another attribute by its tag string. The FFT overlap entry relies on two static fields: the mode
 * label map and the mode value derived from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Acp.Internal
{
    /// <summary>
    /// Contains measurement attributes for ACP measurement.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Folder name passed to every attribute this class creates, so all of them are grouped
        /// under one heading; changing it moves all of them together.
        /// </summary>
        private const string MeasurementFolder = "Adjacent Channel Power";
        /// <summary>
        /// Label used to find the user-defined FFT overlap mode by its display text. It must match
        /// the label stored in the overlap mode map character for character. If it does not match,
        /// FirstOrDefault returns a default pair whose key is 0, and the FFT Overlap checker would
        /// then compare against 0.
        /// </summary>
        private const string UserDefined = "User Defined";

        /// <summary>
        /// Maps each FFT overlap mode to its display label; each enum value is cast to int and then
        /// widened to long to fit the key type. The same instance serves as the option list of the
        /// FFT Overlap Mode attribute and as the source searched for the user-defined mode, so the
        /// labels and keys here drive both.
        /// </summary>
        private static readonly Dictionary<long, string> _fftOverlapModeSupportedEnumValuePair = new Dictionary<long, string>()
        {
            {(int)NRAcpFftOverlapMode.Disabled,"Disabled"},
            {(int)NRAcpFftOverlapMode.Automatic,"Automatic"},
            {(int)NRAcpFftOverlapMode.UserDefined,"User Defined"}
        };

        /// <summary>
        /// Derived by scanning the overlap mode map for the entry whose label equals UserDefined,
        /// which gives (long)NRAcpFftOverlapMode.UserDefined. Static field initializers run in
        /// textual order, so this field must stay below the map; placed above it, the map would
        /// still be null and type initialization would fail. The result is given to the FFT Overlap
        /// attribute's checker along with the overlap mode tag, which ties the overlap percentage
        /// to the mode being set to this value.
        /// </summary>
        private static readonly long _valueEnablingFftOverlapUserDefinedMode =
           _fftOverlapModeSupportedEnumValuePair.FirstOrDefault(x => x.Value == UserDefined).Key;

        /// <summary>
        /// Creates the measurement attributes.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // A new list and new checker, formatter and dictionary objects are created on every
            // call, so each caller receives its own descriptors. Attributes appear in the order
            // they are added, and that order does not follow the identifier numbers; Power Units,
            // for example, is added last. Dependent entries point to their controlling setting by
            // tag string: RBW to Auto RBW, Sweep Time to Auto Sweep Time, Noise Compensation Type
            // to Noise Compensation Enabled being true, and the IF offsets and Sequential FFT Size
            // to Measurement Method. Ranges include RBW from 1 Hz, Sweep Time from double.Epsilon
            // so zero is rejected, Averaging Count from 1, Sequential FFT Size from 16, analysis
            // threads from 1 to 10, and FFT Overlap from 0 to 100 percent.
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // Measurement Enabled.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                Measurement.MeasurementEnabledAttributeIdentifier,
                9441280,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                Measurement.MeasurementName,
                AttributeTag.ACP_MeasurementEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                true));

            // Channel Configuration Type.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441357,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Channel Configuration Type",
                AttributeTag.ACP_ChannelConfigurationType.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string>()
                {
                    {(long)ChannelConfigurationType.Standard,ChannelConfigurationType.Standard.ToString()},
                    {(long)ChannelConfigurationType.Custom,ChannelConfigurationType.Custom.ToString()},
                    {(long)ChannelConfigurationType.NS29,"NS_29"}
                },
                0,
                true,
                false));

            // Auto RBW Bandwidth.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441302,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Auto RBW",
                AttributeTag.ACP_RBWFilter_AutoBandwidth.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

            // RBW.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441303,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "RBW",
                AttributeTag.ACP_RBWFilter_Bandwidth.ToString(),
                MeasurementFolder,
                new RBWStateChecker(AttributeTag.ACP_RBWFilter_AutoBandwidth.ToString()),
                30.00e3,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(1, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // RBW Filter Type.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441304,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "RBW Filter Type",
                AttributeTag.ACP_RBWFilter_Type.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string>()
                {
                    {(long)NRAcpRbwFilterType.FftBased, "FFT Based"},
                    {(long)NRAcpRbwFilterType.Gaussian,NRAcpRbwFilterType.Gaussian.ToString()},
                    {(long)NRAcpRbwFilterType.Flat,NRAcpRbwFilterType.Flat.ToString()}
                },
                (long)NRAcpRbwFilterType.FftBased,
                true,
                false));

            // Auto Sweep Time Interval.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441305,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Auto Sweep Time",
                AttributeTag.ACP_SweepTime_Auto.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

            // Sweep Time Interval.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441306,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Sweep Time",
                AttributeTag.ACP_SweepTime_Interval.ToString(),
                MeasurementFolder,
                new SweepTimeStateChecker(AttributeTag.ACP_SweepTime_Auto.ToString()),
                0.001,
                new DefaultMetricUnitsChecker(Units.Seconds),
                new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity),
                new SecondsFormatter(),
                true));

            // Meauserment Method.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441308,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Measurement Method",
                AttributeTag.ACP_MeasurementMethod.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string>()
                {
                    {(long)NRAcpMeasurementMethod.Normal, NRAcpMeasurementMethod.Normal.ToString()},
                    {(long)NRAcpMeasurementMethod.DynamicRange,"Dynamic Range"},
                    {(long)NRAcpMeasurementMethod.SequentialFft,"Sequential FFT"}
                },
                (long)NRAcpMeasurementMethod.Normal,
                true,
                false));

            // Noise Compensation Enabled.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441309,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Noise Compensation Enabled",
                AttributeTag.ACP_NoiseCompensationEnabled.ToString(),
                MeasurementFolder,
                new SpectralNoiseCompensationStateChecker(),
                false,
                true));

            // Noise Compensation Type.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441353,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Noise Compensation Type",
                AttributeTag.ACP_NoiseCompensationType.ToString(),
                MeasurementFolder,
                new CompositeStateChecker(
                    new SpectralNoiseCompensationStateChecker(),
                    new AutoAttributeBasedVisibilityStateChecker(AttributeTag.ACP_NoiseCompensationEnabled.ToString(), true)),
                new Dictionary<long, string>()
                {
                    {(int)NoiseCompensationType.Termination, "Analyzer and Termination"},
                    {(int)NoiseCompensationType.AnalyzerOnly,"Analyzer Only"},
                },
                (long)NoiseCompensationType.Termination,
                true,
                false));

            // Averaging Enabled.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441310,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Averaging Enabled",
                AttributeTag.ACP_Averaging_Enabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

            // Averaging Count.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441311,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Averaging Count",
                AttributeTag.ACP_Averaging_Count.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                10,
                new DefaultMetricUnitsChecker(Units.Unitless),
                new DefaultIntegerRangeChecker(1, int.MaxValue),
                true));

            // Averaging Type.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441313,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Averaging Type",
                AttributeTag.ACP_Averaging_Type.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string>()
                {
                    {RFmxNRLib.AveragingTypeRMS, "RMS"},
                    {RFmxNRLib.AveragingTypeLog, "Log"},
                    {RFmxNRLib.AveragingTypeScalar, "Scalar"},
                    {RFmxNRLib.AveragingTypeMax, "Max"},
                    {RFmxNRLib.AveragingTypeMin,"Min"}
                },
                RFmxNRLib.AveragingTypeRMS,
                true,
                false));

            // FFT Window.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441314,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "FFT Window",
                AttributeTag.ACP_FFT_Window.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string>()
                {
                    {RFmxNRLib.FFTWindowNone,"None"},
                    {RFmxNRLib.FFTWindowFlatTop,"Flat Top"},
                    {RFmxNRLib.FFTWindowHanning,"Hanning"},
                    {RFmxNRLib.FFTWindowHamming,"Hamming"},
                    {RFmxNRLib.FFTWindowGaussian,"Gaussian"},
                    {RFmxNRLib.FFTWindowBlackman,"Blackman"},
                    {RFmxNRLib.FFTWindowBlackmanHarris,"Blackman-Harris"},
                    {RFmxNRLib.FFTWindowKaiserBessel,"Kaiser-Bessel"}
                },
                RFmxNRLib.FFTWindowFlatTop,
                true,
                false));

            // FFT Overlap Mode.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441350,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "FFT Overlap Mode",
                AttributeTag.ACP_FFT_OverlapMode.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                _fftOverlapModeSupportedEnumValuePair,
                (long)NRAcpFftOverlapMode.Disabled,
                true,
                false));

            // FFT Overlap.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441351,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "FFT Overlap",
                AttributeTag.ACP_FFT_Overlap.ToString(),
                MeasurementFolder,
                new EnumValueBasedEnabledStateChecker<long>(AttributeTag.ACP_FFT_OverlapMode.ToString(), _valueEnablingFftOverlapUserDefinedMode),
                0.00,
                new DefaultMetricUnitsChecker(Units.Percentage),
                new DefaultDoubleRangeChecker(0, 100.00),
                new PercentageFormatter(),
                true));

            // IF Output Power Offset Auto.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441316,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "IF Output Power Offset Auto",
                AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto.ToString(),
                MeasurementFolder,
                new IFOutputPowerOffsetAutoStateChecker(AttributeTag.ACP_MeasurementMethod.ToString()),
                true,
                true));

            // Near IF Output Power Offset.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441317,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Near IF Output Power Offset",
                AttributeTag.ACP_Advanced_NearIFOutputPowerOffset.ToString(),
                MeasurementFolder,
                new IFOutputPowerOffsetStateChecker(AttributeTag.ACP_MeasurementMethod.ToString(), AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto.ToString()),
                10.00,
                new DefaultMetricUnitsChecker(Units.Db),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.StrictlySignificantDigits,
                true));

            // Far IF Output Power Offset.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441318,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Far IF Output Power Offset",
                AttributeTag.ACP_Advanced_FarIFOutputPowerOffset.ToString(),
                MeasurementFolder,
                new IFOutputPowerOffsetStateChecker(AttributeTag.ACP_MeasurementMethod.ToString(), AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto.ToString()),
                20.00,
                new DefaultMetricUnitsChecker(Units.Db),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.StrictlySignificantDigits,
                true));

            // Sequential FFT Size.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441319,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Sequential FFT Size",
                AttributeTag.ACP_Advanced_SequentialFFTSize.ToString(),
                MeasurementFolder,
                new SequentialFFTSizeStateChecker(AttributeTag.ACP_MeasurementMethod.ToString()),
                512,
                new DefaultMetricUnitsChecker(Units.Unitless),
                new DefaultIntegerRangeChecker(16, int.MaxValue),
                true));

            // Amplitude Correction Type.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441320,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Amplitude Correction Type",
                AttributeTag.ACP_AmplitudeCorrectionType.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string>()
                {
                    {(long)NRAcpAmplitudeCorrectionType.RFCenterFrequency, "RF Center Frequency" },
                    {(long)NRAcpAmplitudeCorrectionType.SpectrumFrequencyBin, "Spectrum Frequency Bin"}
                },
                (long)NRAcpAmplitudeCorrectionType.RFCenterFrequency,
                true,
                false));

            // All Traces Enabled.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441321,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "All Traces Enabled",
                AttributeTag.ACP_AllTracesEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

            // Number of Analysis Threads.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441322,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Number of Analysis Threads",
                AttributeTag.ACP_NumberofAnalysisThreads.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                1,
                new DefaultMetricUnitsChecker(Units.Unitless),
                new DefaultIntegerRangeChecker(1, 10),
                true));

            // Power Units.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoercionAndParameterEffect | UpdateBehavior.ResourceCleanup,
                9441307,
                new Dictionary<string, int>()
                {
                    { RFmxNRLib.NRSignalInstanceName, RFmxNRLib.NRSignalInstanceIndex }
                },
                true,
                false,
                "Power Units",
                AttributeTag.ACP_PowerUnits.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string>()
                {
                    {(long)NRAcpPowerUnits.DBm, "dBm"},
                    {(long)NRAcpPowerUnits.DBmPerHertz,"dBm/Hz"}
                },
                (long)NRAcpPowerUnits.DBm,
                true,
                false));

            // The list is fully built before it is returned as IEnumerable, so enumerating the
            // result does no deferred work and can be repeated.
            return attributes;
        }
    }
}
