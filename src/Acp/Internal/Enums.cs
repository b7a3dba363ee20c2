/*
 * Declares the choices of ACP settings, such as the channel configuration type, RBW filter type,
 * measurement method and power units, with every member given an explicit integer value starting
 * at 0.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR.Acp.Internal
{
    /// <summary>
    /// Specifies the ACP channel configuration type: standard, custom or NS_29.
    /// </summary>
    internal enum ChannelConfigurationType
    {
        Standard = 0,
        Custom = 1,
        NS29 = 2,
    }

    /// <summary>
    /// Because the values are explicit, reordering the members does not change their numbers.
    /// </summary>
    internal enum NRAcpRbwFilterType
    {
        FftBased = 0,
        Gaussian = 1,
        Flat = 2,
    }

    internal enum NRAcpMeasurementMethod
    {
        Normal = 0,
        DynamicRange = 1,
        SequentialFft = 2,
    }

    internal enum NoiseCompensationType
    {
        Termination = 0,
        AnalyzerOnly = 1,
    }

    internal enum NRAcpFftOverlapMode
    {
        Disabled = 0,
        Automatic = 1,
        UserDefined = 2,
    }

    internal enum NRAcpAmplitudeCorrectionType
    {
        RFCenterFrequency = 0,
        SpectrumFrequencyBin = 1,
    }

    internal enum NRAcpPowerUnits
    {
        DBm = 0,
        DBmPerHertz = 1,
    }
}
