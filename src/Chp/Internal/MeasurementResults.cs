/*
 * Builds the read-only result attributes for the Chp measurement, here the total aggregated power
 * in dBm. They use the same folder name as the settings, and their state checker is built from the
 * measurement-enabled tag.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Chp.Internal
{
    internal sealed class MeasurementResults
    {
        private static readonly string _measurementFolder = "Chp";
        /// <summary>
        /// This is the same tag as the enable attribute in MeasurementAttributes, computed once
        /// when the class is initialized.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.CHP_MeasurementEnabled.ToString();

        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            // A single checker instance is shared by every result attribute created in this call.
            var stateChecker = new MeasurementResultStateChecker(_measurementEnabledTag);
            var attributes = new List<IDriverAttribute>();

            // Results are indexed by both NRSignal and NRResult and allow list access; the value
            // defaults to NaN, and its range reaches from negative to positive infinity.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.IgnoreCache,
                att: 9449494,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                    { "NRResult", 0 },
                },
                repeatedCapability: true,
                allowListAccess: true,
                attributeName: "Total Aggregated Power",
                attributeTag: AttributeTag.CHP_Results_TotalAggregatedPower.ToString(),
                attributeFolder:  _measurementFolder,
                stateChecker: stateChecker,
                defaultValue: double.NaN,
                units: new DefaultMetricUnitsChecker(Units.DecibelMilliwatts),
                range: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new LogUnitsFormatter(),
                dependsOnState: true));
            return attributes;
        }

    }
}
