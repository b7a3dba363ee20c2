/*
 * Supplies the result-table layout for the ACP measurement's offset results. A caller first asks
 * GetSubgroups for a group name and gets "Lower" and "Upper" back only for "Offset". It then
 * passes each subgroup name to GetAttributeIdentifierAndDisplayNamePairsForSubGroup, which hands
 * the name and this class's subgroup table to the inherited overload. The lookup tables are static
 * and read-only after type initialization, so every instance shares them.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Acp.Internal
{
    internal sealed class MeasurementResultsFormatter : NationalInstruments.InstrumentFramework.RFmx.RFSigAn.BaseMeasurementResultsFormatter
    {
        #region Groups

        /// <summary>
        /// These names are what GetSubgroups returns, and callers pass them back to be looked up in
        /// _subGroupDictionary, so each one must match a key there exactly.
        /// </summary>
        private static readonly string[] _offsetSubGroups = { "Lower", "Upper" };
        private static readonly Dictionary<string, string[]> _groupDictionary = new Dictionary<string, string[]>
        {
            { "Offset", _offsetSubGroups }
        };

        /// <summary>
        /// Each pair is (driver attribute tag string, column header). The lower and upper lists use
        /// the same four header labels in the same order, so both subgroups show identical columns
        /// and differ only in which result attribute fills each one.
        /// </summary>
        private static readonly List<(string, string)> _lowerOffsetAttributeList = new List<(string, string)>
        {
            (AttributeTag.ACP_Results_LowerOffset_Frequency.ToString(), Strings.OffsetFrequencyColumnHeaderLabel),
            (AttributeTag.ACP_Results_LowerOffset_IntegrationBandwidth.ToString(), Strings.OffsetIntegrationBandWidthColumnHeaderLabel),
            (AttributeTag.ACP_Results_LowerOffset_AbsolutePower.ToString(), Strings.OffsetAbsolutePowerColumnHeaderLabel),
            (AttributeTag.ACP_Results_LowerOffset_RelativePower.ToString(), Strings.OffsetRelativePowerColumnHeaderLabel)
        };

        private static readonly List<(string, string)> _upperOffsetAttributeList = new List<(string, string)>
        {
            (AttributeTag.ACP_Results_UpperOffset_Frequency.ToString(), Strings.OffsetFrequencyColumnHeaderLabel),
            (AttributeTag.ACP_Results_UpperOffset_IntegrationBandwidth.ToString(), Strings.OffsetIntegrationBandWidthColumnHeaderLabel),
            (AttributeTag.ACP_Results_UpperOffset_AbsolutePower.ToString(), Strings.OffsetAbsolutePowerColumnHeaderLabel),
            (AttributeTag.ACP_Results_UpperOffset_RelativePower.ToString(), Strings.OffsetRelativePowerColumnHeaderLabel)
        };

        /// <summary>
        /// Keys must match _offsetSubGroups; a subgroup name missing here is left to the inherited
        /// overload to handle.
        /// </summary>
        private static readonly Dictionary<string, List<(string, string)>> _subGroupDictionary = new Dictionary<string, List<(string, string)>>
        {
            { "Lower", _lowerOffsetAttributeList },
            { "Upper", _upperOffsetAttributeList }
        };

        #endregion

        /// <summary>
        /// Array of subgroups for a given main group.
        /// </summary>
        /// <param name="groupIdentifier">Group name.</param>
        /// <returns>Subgroups belonging to the group.</returns>
        public override IEnumerable<string> GetSubgroups(string groupIdentifier)
        {
            // The default string comparer is case-sensitive, so "offset" or any other group yields
            // an empty sequence rather than an exception; a null groupIdentifier makes the
            // dictionary lookup throw ArgumentNullException.
            return _groupDictionary.GetValueOrDefault(groupIdentifier, Array.Empty<string>());
        }

        /// <summary>
        /// List of attributes and their display name for the corresponding subgroup.
        /// </summary>
        /// <param name="subGroupIdentifier">Single subgroup name.</param>
        /// <returns>List of result attributes and their display name for a single subgroup.</returns>
        public override IEnumerable<(string, string)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(string subGroupIdentifier)
        {
            // The inherited overload does the lookup; this override only supplies the ACP
            // lower/upper table.
            return GetAttributeIdentifierAndDisplayNamePairsForSubGroup(subGroupIdentifier, _subGroupDictionary);
        }
    }
}
