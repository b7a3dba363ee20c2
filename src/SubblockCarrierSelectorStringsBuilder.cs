using System.Collections.Generic;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    using IDriverAttribute = NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute;

    /// <summary>
    /// Builds the selector string for a fixed subblock and carrier.
    /// </summary>
    public class SubblockCarrierSelectorStringsBuilder : ISelectorStringsBuilder
    {
        /// <summary>
        /// Held as passed in and never copied, so later changes made by the caller to this
        /// dictionary show up in the next selector string built.
        /// </summary>
        private readonly IDictionary<string, int> _selectorString;
        /// <summary>
        /// Initializes a new instance of the <see cref="SubblockCarrierSelectorStringsBuilder"/> class.
        /// </summary>
        /// <param name="selectorString">A <see cref="IDictionary{T,T}"/> that maps specifiers to their index.</param>
        public SubblockCarrierSelectorStringsBuilder(IDictionary<string, int> selectorString)
        {
            _selectorString = selectorString;
        }

        /// <inheritdoc/>
        public void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes)
        {
        }

        /// <inheritdoc/>
        public string[] GetSelectorStrings(IDriverOperations driverOperations)
        {
            ((RFmx.RFSigAn.IDriverOperations)driverOperations).ModeOperations.GetSelectorString(_selectorString, out string selectorString, null);
            // Always exactly one selector string, since subblock and carrier are fixed at
            // construction and no attribute counts are consulted.
            return new string[] { selectorString };
        }
    }
}
