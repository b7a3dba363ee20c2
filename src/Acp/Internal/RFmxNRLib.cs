namespace NationalInstruments.InstrumentFramework.RFmx.NR.Acp.Internal
{
    /// <summary>
    /// Specifies the NR signal instance name and index of the ACP selectors, and the values of the
    /// ACP averaging type and FFT window settings.
    /// </summary>
    internal static class RFmxNRLib
    {
        public const string NRSignalInstanceName = NR.Internal.Constants.SignalSpecifier;
        public const int NRSignalInstanceIndex = 0;

        public const long AveragingTypeRMS = 0;
        public const long AveragingTypeLog = 1;
        public const long AveragingTypeScalar = 2;
        public const long AveragingTypeMax = 3;
        public const long AveragingTypeMin = 4;

        public const long FFTWindowNone = 0;
        public const long FFTWindowFlatTop = 1;
        public const long FFTWindowHanning = 2;
        public const long FFTWindowHamming = 3;
        public const long FFTWindowGaussian = 4;
        public const long FFTWindowBlackman = 5;
        public const long FFTWindowBlackmanHarris = 6;
        public const long FFTWindowKaiserBessel = 7;
    }
}
