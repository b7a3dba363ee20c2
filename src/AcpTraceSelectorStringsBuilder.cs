using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    using IDriverAttribute = NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute;

    /// <summary>
    /// Builds the selector strings used to fetch ACP trace results.
    /// </summary>
    public sealed class AcpTraceSelectorStringsBuilder : ISelectorStringsBuilder
    {
        /// <summary>
        /// Base maps stay unchanged; per-index maps are always built as copies from them.
        /// </summary>
        private readonly Dictionary<string, int> _subblockBaseSelectorString;
        private readonly Dictionary<string, int> _subblockResultBaseSelectorString;
        private readonly string _numberOfCarriersTag;
        private readonly string _numberOfSubblocksTag;
        private readonly string _numberOfReportedOffsetsTag;
        private readonly string _subblockSpecifier;
        private readonly string _subblockResultSpecifier;
        private readonly string _carrierSpecifier;
        private readonly string _offsetSpecifier;
        private IEnumerable<IDriverAttribute> _numberOfCarriersAttributes;
        private IEnumerable<IDriverAttribute> _numberOfReportedOffsetsAttributes;
        private IDriverAttribute _numberOfSubblockAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="AcpTraceSelectorStringsBuilder"/> class.
        /// </summary>
        /// <param name="numberOfCarriersTag">
        /// A <see cref="string"/> representing the attribute tag for the number of carriers attribute.
        /// </param>
        /// <param name="numberOfSubblocksTag">
        /// A <see cref="string"/> representing the attribute tag for the number of subblocks attribute.
        /// </param>
        /// <param name="numberOfReportedOffsetsTag">
        /// A <see cref="string"/> representing the attribute tag for the number of reported offsets attribute.
        /// </param>
        /// <param name="subblockSelectorString">
        /// A <see cref="Dictionary{T,T}"/> that maps specifiers to their index.
        /// </param>
        /// <param name="subblockResultSelectorString">
        /// A <see cref="Dictionary{T,T}"/> that maps specifiers to their index.
        /// </param>
        /// <param name="subblockSpecifier">
        /// A <see cref="string"/> representing the selector string specifier for Subblock (<see cref="RFmxNRMXInstrConstants.SubblockString"/>).
        /// </param>
        /// <param name="subblockResultSpecifier">
        /// A <see cref="string"/> representing the selector string specifier for Subblock Results (<see cref="RFmxNRMXInstrConstants.SubblockResult"/>).
        /// </param>
        /// <param name="carrierSpecifier">
        /// A <see cref="string"/> representing the selector string specifier for carriers (<see cref="RFmxNRMXInstrConstants.Carrier"/>).
        /// </param>
        /// <param name="offsetSpecifier">
        /// A <see cref="string"/> representing the selector string specifier for offset (<see cref="RFmxNRMXInstrConstants.Offset"/>).
        /// </param>
        public AcpTraceSelectorStringsBuilder(
            string numberOfCarriersTag,
            string numberOfSubblocksTag,
            string numberOfReportedOffsetsTag,
            Dictionary<string, int> subblockSelectorString,
            Dictionary<string, int> subblockResultSelectorString,
            string subblockSpecifier,
            string subblockResultSpecifier,
            string carrierSpecifier,
            string offsetSpecifier)
        {
            _numberOfCarriersTag = numberOfCarriersTag;
            _numberOfSubblocksTag = numberOfSubblocksTag;
            _numberOfReportedOffsetsTag = numberOfReportedOffsetsTag;
            _subblockBaseSelectorString = subblockSelectorString;
            _subblockResultBaseSelectorString = subblockResultSelectorString;
            _subblockSpecifier = subblockSpecifier;
            _subblockResultSpecifier = subblockResultSpecifier;
            _carrierSpecifier = carrierSpecifier;
            _offsetSpecifier = offsetSpecifier;
        }

        /// <inheritdoc/>
        public void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes)
        {
            // Where is deferred, so these sequences are re-enumerated against the attributes
            // passed here each time they are read; they are not snapshots taken at this call.
            _numberOfReportedOffsetsAttributes = attributes.Where(attribute => attribute.Tag.Equals(_numberOfReportedOffsetsTag));
            // Unlike carriers and reported offsets, the subblock count is a single attribute, so
            // it is resolved once by tag rather than filtered as a sequence.
            _numberOfSubblockAttribute = AttributeUtility.GetAttributeFromTag(attributes, _numberOfSubblocksTag);
            // Each subblock can carry its own number-of-carriers attribute, so all attributes with
            // the tag are kept and told apart later by selector string.
            _numberOfCarriersAttributes = attributes.Where(attribute => attribute.Tag.Equals(_numberOfCarriersTag));
        }

        /// <inheritdoc/>
        public string[] GetSelectorStrings(IDriverOperations driverOperations)
        {
            // Per subblock: one selector per carrier, then two per reported offset of that
            // subblock's results (its lower and its upper side), in the order the absolute power
            // traces are fetched.
            var modeOperations = ((RFSigAn.IDriverOperations)driverOperations).ModeOperations;
            var selectorStrings = new List<string>();
            int numberOfSubblocks = System.Convert.ToInt32(_numberOfSubblockAttribute.Value);
            for (int subblockIndex = 0; subblockIndex < numberOfSubblocks; subblockIndex++)
            {
                int numberOfCarriers = GetCount(_numberOfCarriersAttributes, _subblockSpecifier, subblockIndex);
                for (int carrierIndex = 0; carrierIndex < numberOfCarriers; carrierIndex++)
                {
                    modeOperations.GetSelectorString(GetCarrierOffsetDictionary(_subblockBaseSelectorString, subblockIndex, carrierIndex, _subblockSpecifier, _carrierSpecifier), out string selectorString);
                    selectorStrings.Add(selectorString);
                }

                int numberOfOffsets = GetCount(_numberOfReportedOffsetsAttributes, _subblockResultSpecifier, subblockIndex);
                for (int offsetIndex = 0; offsetIndex < numberOfOffsets; offsetIndex++)
                {
                    modeOperations.GetSelectorString(GetCarrierOffsetDictionary(_subblockResultBaseSelectorString, subblockIndex, offsetIndex, _subblockResultSpecifier, _offsetSpecifier), out string selectorString);
                    selectorStrings.Add(selectorString);
                    selectorStrings.Add(selectorString);
                }
            }

            return selectorStrings.ToArray();
        }

        /// <summary>
        /// The value of the count attribute whose selector names the subblock; 0 when there is none.
        /// </summary>
        private static int GetCount(IEnumerable<IDriverAttribute> countAttributes, string subblockSpecifier, int subblockIndex)
        {
            var countAttribute = countAttributes.FirstOrDefault(attribute => attribute.SelectorStringDictionary.TryGetValue(subblockSpecifier, out int index) && index == subblockIndex);
            return countAttribute == null ? 0 : System.Convert.ToInt32(countAttribute.Value);
        }

        /// <summary>
        /// Copies the base map and sets the subblock index, so the shared base dictionary is never
        /// mutated. If the specifier is already a key, its index is overwritten, for example base
        /// {subblock: 0} with index 2 gives {subblock: 2}.
        /// </summary>
        private static IDictionary<string, int> GetSubblockDictionary(Dictionary<string, int> subblockBaseSelectorString, int subblockIndex, string subblockSpecifier)
        {
            return new Dictionary<string, int>(subblockBaseSelectorString)
            {
                [subblockSpecifier] = subblockIndex
            };
        }

        /// <summary>
        /// Same copy-then-override rule as the subblock map, with a second key for the carrier or
        /// offset. If both specifiers were equal, the later assignment would win.
        /// </summary>
        private static IDictionary<string, int> GetCarrierOffsetDictionary(Dictionary<string, int> carrierBaseSelectorString, int subblockIndex, int carrierOffsetIndex, string subblockSpecifier, string carrierOffsetSpecifier)
        {
            return new Dictionary<string, int>(carrierBaseSelectorString)
            {
                [subblockSpecifier] = subblockIndex,
                [carrierOffsetSpecifier] = carrierOffsetIndex
            };
        }
    }
}
