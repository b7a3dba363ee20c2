/*
 * Builds the six settable attributes of the NR transmit power measurement: the enabled switch, the
 * offset and interval in seconds, the averaging switch, the averaging count and the all-traces
 * switch. Every attribute is read-write conditional and updated on run. Each is selected by the
 * single key "NRSignal" with value 0, and each is filed in the same folder. The list order is the
 * order of creation; Measurement finds the enabled attribute by tag, not by position.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR.Txp.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Provides NR Transmit power measurement attribute definitions.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Folder text matches the folder used by MeasurementResults, so settings and results group
        /// together.
        /// </summary>
        private const string MeasurementFolder = "Transmit Power";

        /// <summary>
        /// Creates NR Transmit Power measurement attributes.
        /// </summary>
        /// <returns>A collection of the attributes.</returns>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            var measurementAttributes = new List<IDriverAttribute>();

            // The enabled identifier appears twice, once through
            // Measurement.MeasurementEnabledAttributeIdentifier and once as the literal 9465856;
            // both carry the same value.
            measurementAttributes.Add(
                AttributeFactory.CreateMeasurementEnabledAttribute(
                    AttributeAccess.ReadWriteConditional,
                    UpdateBehavior.OnRun,
                    Measurement.MeasurementEnabledAttributeIdentifier,
                    9465856,
                    new Dictionary<string, int>() { { "NRSignal", 0 } },
                    true,
                    false,
                    Measurement.MeasurementName,
                    AttributeTag.TXP_Enabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false));
            // Default offset 0 s; the range checker spans 0 to positive infinity, so negative
            // offsets fall outside it.
            measurementAttributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWriteConditional,
                    UpdateBehavior.OnRun,
                    9465858,
                    new Dictionary<string, int>() { { "NRSignal", 0 } },
                    true,
                    false,
                    "Measurement Offset",
                    AttributeTag.TXP_Measurement_Offset.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    0.0d,
                    new DefaultMetricUnitsChecker(Units.Seconds),
                    new DefaultDoubleRangeChecker(0.0d, double.PositiveInfinity),
                    new SecondsFormatter(),
                    true));
            // Default interval 1e-3 s, that is 1 ms; the lower bound 10e-6 s is 10 µs, so a value
            // such as 5e-6 s falls below the range.
            measurementAttributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWriteConditional,
                    UpdateBehavior.OnRun,
                    9465859,
                    new Dictionary<string, int>() { { "NRSignal", 0 } },
                    true,
                    false,
                    "Measurement Interval",
                    AttributeTag.TXP_Measurement_Interval.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    1e-3d,
                    new DefaultMetricUnitsChecker(Units.Seconds),
                    new DefaultDoubleRangeChecker(10e-6d, double.PositiveInfinity),
                    new SecondsFormatter(),
                    true));
            // Boolean enum attribute whose default is false, so averaging starts off.
            measurementAttributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWriteConditional,
                    UpdateBehavior.OnRun,
                    9465860,
                    new Dictionary<string, int>() { { "NRSignal", 0 } },
                    true,
                    false,
                    "Averaging Enabled",
                    AttributeTag.TXP_Averaging_Enabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false,
                    true));
            // Unitless integer with default 10 and range 1 to int.MaxValue, so a count of 0 falls
            // outside the range.
            measurementAttributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.ReadWriteConditional,
                    UpdateBehavior.OnRun,
                    9465861,
                    new Dictionary<string, int>() { { "NRSignal", 0 } },
                    true,
                    false,
                    "Averaging Count",
                    AttributeTag.TXP_Averaging_Count.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    10,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(1, int.MaxValue),
                    true));
            // All traces are enabled by default; this attribute has its own identifier, 9465863.
            measurementAttributes.Add(
                AttributeFactory.CreateBooleanAttribute(
                    AttributeAccess.ReadWriteConditional,
                    UpdateBehavior.OnRun,
                    9465863,
                    new Dictionary<string, int>() { { "NRSignal", 0 } },
                    true,
                    false,
                    "All Traces Enabled",
                    AttributeTag.TXP_All_Traces_Enabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    true,
                    true));

            // The returned list is the one Measurement.CreateAttributes searches by tag.
            return measurementAttributes;
        }
    }
}
