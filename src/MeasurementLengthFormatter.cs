/*
 * Formats a measurement length by delegating to either a seconds formatter or a slots formatter,
 * chosen from the units label. The four formatting properties simply forward whatever the current
 * strategy holds. Each UpdateFormatting call first swaps the strategy when needed and then
 * forwards the value and units to it, so the properties should be read after that call.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    using NationalInstruments.InstrumentFramework;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.Resources;

    /// <summary>
    /// Formatter used when the value contains a unit that depends on the measurement type (slots or s).
    /// </summary>
    public class MeasurementLengthFormatter : IDoubleFormatter
    {
        /// <summary>
        /// Starts with seconds, so the properties return valid settings even before any
        /// UpdateFormatting call.
        /// </summary>
        private IDoubleFormatter _formatterStrategy = new SecondsFormatter();

        #region Properties
        /// <inheritdoc />
        public DoubleFormattingMode DigitsMode
        {
            get { return _formatterStrategy.DigitsMode; }
        }

        /// <inheritdoc />
        public MetricValueFormat MetricValueFormat
        {
            get { return _formatterStrategy.MetricValueFormat; }
        }

        /// <inheritdoc />
        public int NumberOfDigits
        {
            get { return _formatterStrategy.NumberOfDigits; }
        }

        /// <inheritdoc />
        public bool ShowTrailingZeros
        {
            get { return _formatterStrategy.ShowTrailingZeros; }
        }
        #endregion

        #region Public Methods

        /// <inheritdoc />
        public void UpdateFormatting(double value, IUnits units)
        {
            // The strategy must be chosen before forwarding, so the new units reach the formatter
            // that matches them.
            UpdateFormatterStrategy(units);
            _formatterStrategy.UpdateFormatting(value, units);
        }
        #endregion

        #region Private Methods

        private void UpdateFormatterStrategy(IUnits units)
        {
            // A label matching neither seconds nor slots leaves the current strategy in place; for
            // example, after slots it stays slots.
            if (units.UnitsLabel.Equals(Strings.SecondsLabel))
            {
                // A new formatter is created only when the type differs, so repeated calls with
                // the same units reuse the existing instance.
                if (!(_formatterStrategy is SecondsFormatter))
                {
                    _formatterStrategy = new SecondsFormatter();
                }
            }
            else if (units.UnitsLabel.Equals(Strings.Slots))
            {
                if (!(_formatterStrategy is SlotsFormatter))
                {
                    _formatterStrategy = new SlotsFormatter();
                }
            }
        }
        #endregion
    }
}
