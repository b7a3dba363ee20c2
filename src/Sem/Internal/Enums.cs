namespace NationalInstruments.InstrumentFramework.RFmx.NR.Sem.Internal
{
    /// <summary>
    /// Specifies the driver attribute ids of the SEM settings: the uplink and downlink mask types,
    /// sweep time, averaging, FFT window, amplitude correction type, number of analysis threads and
    /// delta F maximum.
    /// </summary>
    internal enum RFmxNRSemAttribute
    {
        UplinkMaskType = 9469953,
        DownlinkMaskType = 9469954,
        SweepTimeAuto = 9469970,
        SweepTimeInterval = 9469971,
        AveragingEnabled = 9469972,
        AveragingCount = 9469973,
        AveragingType = 9469974,
        FFTWindow = 9469975,
        AmplitudeCorrectionType = 9469977,
        NumberofAnalysisThreads = 9469978,
        DeltaFMaximum = 9470011,
    }

    /// <summary>
    /// Specifies the uplink mask type: general, custom or the mask of a network signalling value.
    /// </summary>
    internal enum RFmxNRSemUplinkMaskType
    {
        General = SemULMaskType.General,
        NetworkSignalling35 = SemULMaskType.NS_35,
        Custom = SemULMaskType.Custom,
        NetworkSignalling03 = 3,
        NetworkSignalling04 = 4,
        NetworkSignalling06 = 5,
        NetworkSignalling21 = 6,
        NetworkSignalling27 = 7,
        NetworkSignalling07 = 8,
        NetworkSignalling03U = 9,
        NetworkSignalling21Rel17Onwards = 10,
    }

    /// <summary>Specifies the downlink mask type: standard or custom.</summary>
    internal enum RFmxNRSemDownlinkMaskType
    {
        Standard = 0,
        Custom = 2,
    }

    /// <summary>Specifies the SEM averaging type.</summary>
    internal enum RFmxNRSemAveragingType
    {
        Rms = 0,
        Log = 1,
        Scalar = 2,
        Max = 3,
        Min = 4,
    }

    /// <summary>Specifies the SEM FFT window.</summary>
    internal enum RFmxNRSemFFTWindow
    {
        None = 0,
        FlatTop = 1,
        Hanning = 2,
        Hamming = 3,
        Gaussian = 4,
        Blackman = 5,
        BlackmanHarris = 6,
        KaiserBessel = 7,
    }

    /// <summary>Specifies the SEM amplitude correction type.</summary>
    internal enum RFmxNRSemAmplitudeCorrectionType
    {
        RFCenterFrequency = 0,
        SpectrumFrequencyBin = 1,
    }
}
