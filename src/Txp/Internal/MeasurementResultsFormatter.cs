/*
 * Gives the Txp namespace its own results formatter, taking all behavior from
 * BaseMeasurementResultsFormatter.
 */
using System.ComponentModel.Composition;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments;
using NationalInstruments.InstrumentFramework;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Txp.Internal
{
    internal class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// Adds no setup beyond the base constructor.
        /// </summary>
        public MeasurementResultsFormatter() : base()
        {
        }
    }
}
