namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    using NationalInstruments.InstrumentFramework;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

    /// <summary>
    /// Class used to configure slots format.
    /// </summary>
    public class SlotsFormatter : IDoubleFormatter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SlotsFormatter"/> class.
        /// </summary>
        public SlotsFormatter()
        {
            // A slot count is shown as a plain number: up to 15 significant digits, no metric
            // prefix, and no trailing zeros. For example, 2.50 is shown as 2.5.
            DigitsMode = DoubleFormattingMode.SignificantDigits;
            MetricValueFormat = MetricValueFormat.None;
            ShowTrailingZeros = false;
            NumberOfDigits = 15;
        }

        #region Properties

        /// <inheritdoc />
        public DoubleFormattingMode DigitsMode { get; private set; }

        /// <inheritdoc />
        public MetricValueFormat MetricValueFormat { get; private set; }

        /// <inheritdoc />
        public int NumberOfDigits { get; private set; }

        /// <inheritdoc />
        public bool ShowTrailingZeros { get; private set; }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public void UpdateFormatting(double value, IUnits units)
        {
            // Not needed for slots
        }
        #endregion
    }
}
