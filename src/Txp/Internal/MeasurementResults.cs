/*
 * Builds the two read-only results of the NR transmit power measurement: average power mean and
 * peak power maximum. Both share one state checker tied to the measurement's enabled tag. Both are
 * selected by the keys "NRSignal" and "NRResult", each with value 0. Both start as NaN until a
 * measurement supplies values.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR.Txp.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    internal sealed class MeasurementResults
    {
        /// <summary>
        /// Same folder text as the settings in MeasurementAttributes.
        /// </summary>
        private static readonly string _measurementFolder = "Transmit Power";

        /// <summary>
        /// Creates NR Transmit Power measurement results.
        /// </summary>
        /// <returns>A collection of the results.</returns>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            // One checker instance serves both results, each keyed to the TXP_Enabled tag.
            var checker = new MeasurementResultStateChecker(AttributeTag.TXP_Enabled.ToString());
            var results = new List<IDriverAttribute>();

            // The range is unbounded on both sides, so any measured power fits; the log formatter
            // is applied to power units.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.OnRun,
                    9465866,
                    new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRResult", 0 } },
                    true,
                    true,
                    "Average Power Mean",
                    AttributeTag.TXP_Results_Average_Power_Mean.ToString(),
                    _measurementFolder,
                    checker,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Power),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));
            // Same setup as the average result, under its own identifier and tag.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.OnRun,
                    9465867,
                    new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRResult", 0 } },
                    true,
                    true,
                    "Peak Power Maximum",
                    AttributeTag.TXP_Results_Peak_Power_Maximum.ToString(),
                    _measurementFolder,
                    checker,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Power),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            return results;
        }
    }
}
