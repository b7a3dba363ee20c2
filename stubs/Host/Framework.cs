// Stand-in for the instrument-control host framework's base contracts (driver operations, units, number
// formatting): a plain replacement written from the plug-in's calls, not the real host framework.
using System.Globalization;

namespace NationalInstruments.InstrumentFramework
{
    /// <summary>The host's handle on the driver session; attributes configure and query through it.</summary>
    public interface IDriverOperations
    {
    }

    /// <summary>Channel parameters a host may pass along with a configure or query; unused by this stand-in.</summary>
    public interface IChannelParameters
    {
    }

    /// <summary>Collects notifications raised while a measurement runs.</summary>
    public interface IInstrumentNotificationCollection
    {
    }

    /// <summary>Units of measure an attribute value is shown in.</summary>
    public enum Units
    {
        None, Unknown, NoUnits, Unitless, Dimensionless, MetricCommon,
        Hertz, Hz, Frequency,
        Second, Seconds, NRSlots, NRSubframes,
        Decibel, Decibels, Db, dB, Dbc, DBRelativeUnits, RelativeDecibels, RelativePower, AbsoluteDecibels,
        DBm, Dbm, dBm, DecibelMilliwatts, AbsoluteDecibelMilliwatts, Power,
        Degrees, Percent, Percentage, PartsPerMillion,
    }

    /// <summary>The units an attribute is currently shown in.</summary>
    public interface IUnits
    {
        string UnitsLabel { get; }
    }

    /// <summary>How a number is turned into text.</summary>
    public interface IDoubleFormatter
    {
        DoubleFormattingMode DigitsMode { get; }

        MetricValueFormat MetricValueFormat { get; }

        int NumberOfDigits { get; }

        bool ShowTrailingZeros { get; }

        void UpdateFormatting(double value, IUnits units);
    }

    public enum DoubleFormattingMode
    {
        Normal,
        SignificantDigits,
        StrictlySignificantDigits,
        UseSignificantDigits,
        DecimalDigitsAfterRadixPoint,
        FixedDigitsAfterDecimal,
        RoundDigits,
        FormatSpecifierG,
    }

    public enum MetricValueFormat
    {
        None,
        SIPrefix,
    }

    /// <summary>The host's text form of a number: digits as the formatter asks, then the units label.</summary>
    public static class DoubleFormatting
    {
        private static readonly string[] _prefixes = { "p", "n", "u", "m", string.Empty, "k", "M", "G", "T" };

        public static string Format(double value, IDoubleFormatter formatter, IUnits units)
        {
            if (double.IsNaN(value))
            {
                return "NaN";
            }

            formatter?.UpdateFormatting(value, units);
            var label = units?.UnitsLabel ?? string.Empty;
            var prefix = string.Empty;
            if (formatter != null && formatter.MetricValueFormat == MetricValueFormat.SIPrefix && value != 0 && !double.IsInfinity(value))
            {
                var exponent = (int)System.Math.Floor(System.Math.Log10(System.Math.Abs(value)) / 3);
                exponent = System.Math.Max(-4, System.Math.Min(4, exponent));
                value /= System.Math.Pow(1000, exponent);
                prefix = _prefixes[exponent + 4];
            }

            var digits = formatter?.NumberOfDigits ?? 6;
            string text;
            switch (formatter?.DigitsMode ?? DoubleFormattingMode.SignificantDigits)
            {
                case DoubleFormattingMode.DecimalDigitsAfterRadixPoint:
                case DoubleFormattingMode.FixedDigitsAfterDecimal:
                case DoubleFormattingMode.RoundDigits:
                    text = value.ToString("F" + digits, CultureInfo.InvariantCulture);
                    break;
                case DoubleFormattingMode.Normal:
                    // At most that many digits after the radix point, without trailing zeros.
                    text = value.ToString("0." + new string('#', digits), CultureInfo.InvariantCulture);
                    break;
                default:
                    text = value.ToString("G" + System.Math.Max(1, digits), CultureInfo.InvariantCulture);
                    break;
            }

            var unitText = prefix + label;
            return unitText.Length == 0 ? text : text + " " + unitText;
        }
    }
}
