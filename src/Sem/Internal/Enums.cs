namespace NationalInstruments.InstrumentFramework.RFmx.NR.Sem.Internal
{
    /// <summary>
    /// The ids MeasurementAttributes writes the SEM settings under that the files give no number
    /// for; free ids of the SEM range (9469952, the measurement-enabled id, onwards) beside the
    /// ones the SEM files give as numbers.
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
    /// The uplink mask types: the program's SemULMaskType values, then the ones only
    /// MaskTypeStateChecker names (NS_03, NS_04, NS_06), then the newer ones in the order listed.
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

    /// <summary>The downlink mask types, numbered as MaskTypeStateChecker reads them (Custom = 2).</summary>
    internal enum RFmxNRSemDownlinkMaskType
    {
        Standard = 0,
        Custom = 2,
    }

    /// <summary>Numbered as the other measurements' averaging type settings.</summary>
    internal enum RFmxNRSemAveragingType
    {
        Rms = 0,
        Log = 1,
        Scalar = 2,
        Max = 3,
        Min = 4,
    }

    /// <summary>Numbered as the other measurements' FFT window settings.</summary>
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

    /// <summary>Numbered as the other measurements' amplitude correction type settings.</summary>
    internal enum RFmxNRSemAmplitudeCorrectionType
    {
        RFCenterFrequency = 0,
        SpectrumFrequencyBin = 1,
    }
}
