/*
 * Builds a one-entry grouping that maps the name "EVM" to the string form of each attribute tag
 * listed in a static array.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.ModAcc.Internal
{
    internal sealed class MeasurementResultsFormatter : RFSigAn.BaseMeasurementResultsFormatter
    {
        public override IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings()
        {
            return new Dictionary<string, IEnumerable<string>>
            {
                {"EVM",  _eVMResultsTags.Select (attribute => attribute.ToString()).ToArray()}
            };
        }

        /// <summary>
        /// Adding a tag here adds its name to the EVM group; each call to GetResultGroupings builds
        /// a fresh dictionary and array.
        /// </summary>
        static private readonly AttributeTag[] _eVMResultsTags = new[]
        {
            AttributeTag.ModAcc_Results_NoiseCompensationApplied
        };
    }
}
