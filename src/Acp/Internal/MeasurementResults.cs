/*
 * Builds the list of read-only result attributes for the adjacent channel power measurement, which
 * here holds one double attribute for total aggregated power. The attribute defaults to NaN and
 * carries a result-state checker keyed to the measurement-enabled tag and a units checker keyed to
 * the power-units tag.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Acp.Internal
{
    /// <summary>
    /// Provides list of supported measurement result attributes.
    /// </summary>
    internal sealed class MeasurementResults
    {
        /// <summary>
        /// Folder label passed to the attribute created below.
        /// </summary>
        private const string MeasurementFolder = "Adjacent Channel Power";
        /// <summary>
        /// CreateMeasurementResults creates various measurement value attributes for measurement results like Absolute Power, relative power, etc.
        /// </summary>
        /// <returns>IEnumerable.</returns>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            List<IDriverAttribute> driverAttributes = new List<IDriverAttribute>();
            // Both the signal and the result selectors map to index 0, and the range checker's
            // bounds are negative and positive infinity.
            driverAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, 
                UpdateBehavior.OnlyWhenPropertyChanges, 9441324,
                new Dictionary<string, int>
                {
                    { AttributeSelectors.NRSignal, 0 },
                    { AttributeSelectors.NRResult, 0 }
                }, true, true, "Total Aggregated Power", AttributeTag.ACP_Results_TotalAggregatedPower.ToString(),
                MeasurementFolder, new MeasurementResultStateChecker(AttributeTag.ACP_MeasurementEnabled.ToString()),
                double.NaN, new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.Normal, true));
            // Callers receive the list through IEnumerable, holding one entry.
            return driverAttributes;
        }
    }
}
