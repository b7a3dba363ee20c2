/*
 * Supplies the grouping tables that the base formatter uses to lay out NR SEM results. There is
 * one group, "Offset", which splits into "Lower" and "Upper" subgroups. Each subgroup maps to an
 * ordered list of result attribute tag names, each paired with a column header label. GetSubgroups
 * answers the group lookup itself, while the subgroup lookup is passed to the base class together
 * with the subgroup table. All tables are static, built once per type and shared by every
 * instance.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Sem.Internal
{
    /// <summary>
    /// This class handles the formatting of measurement results for the NR SEM measurement
    /// </summary>
    internal sealed class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// These names are the keys of _subGroupDictionary, so renaming one here without renaming
        /// it there leaves that subgroup with no attribute list to find.
        /// </summary>
        private static readonly string[] _offsetSubGroups = new[] { "Lower", "Upper" };

        /// <summary>
        /// Static fields initialize in textual order, so _offsetSubGroups must stay declared above
        /// this one; if it moved below, "Offset" would map to null.
        /// </summary>
        private static readonly Dictionary<string, string[]> _groupDictionary = new Dictionary<string, string[]>()
        {
            { "Offset", _offsetSubGroups }
        };

        /// <summary>
        /// Each tuple pairs the string name of a lower-offset result tag with its column header
        /// label. The thirteen entries are kept in a List so their order is preserved, and the same
        /// labels appear in the same order in the upper list.
        /// </summary>
        private static readonly List<(string attributeIdentifier, string displayName)> _lowerOffsetAttributeList =
            new List<(string attributeIdentifier, string displayName)>()
            {
                (AttributeTag.SEM_Results_LowerOffset_MeasurementStatus.ToString(),
                    Strings.OffsetMeasurementStatusColumnHeaderLabel),
                (AttributeTag.SEM_Results_LowerOffset_FrequencyDefinition.ToString(),
                    Strings.OffsetFrequencyDefinitionColumnHeaderLabel),
                (AttributeTag.SEM_Results_LowerOffset_StartFrequency.ToString(),
                    Strings.OffsetStartFrequencyColumnHeaderLabel),
                (AttributeTag.SEM_Results_LowerOffset_StopFrequency.ToString(),
                    Strings.OffsetStopFrequencyColumnHeaderLabel),
                (AttributeTag.SEM_Results_LowerOffset_Margin.ToString(), Strings.OffsetMarginColumnHeaderLabel),
                (AttributeTag.SEM_Results_LowerOffset_MarginAbsolutePower.ToString(),
                    Strings.OffsetMarginAbsolutePowerColumnHeaderLabel),
                (AttributeTag.SEM_Results_LowerOffset_MarginRelativePower.ToString(),
                    Strings.OffsetMarginRelativePowerColumnHeaderLabel),
                (AttributeTag.SEM_Results_LowerOffset_MarginFrequency.ToString(),
                    Strings.OffsetMarginFrequencyColumnHeaderLabel),
                (AttributeTag.SEM_Results_LowerOffset_AbsoluteIntegratedPower.ToString(),
                    Strings.OffsetAbsoluteIntegratedPowerColumnHeaderLabel),
                (AttributeTag.SEM_Results_LowerOffset_RelativeIntegratedPower.ToString(),
                    Strings.OffsetRelativeIntegratedPowerColumnHeaderLabel),
                (AttributeTag.SEM_Results_LowerOffset_AbsolutePeakPower.ToString(),
                    Strings.OffsetAbsolutePeakPowerColumnHeaderLabel),
                (AttributeTag.SEM_Results_LowerOffset_RelativePeakPower.ToString(),
                    Strings.OffsetRelativePeakPowerColumnHeaderLabel),
                (AttributeTag.SEM_Results_LowerOffset_PeakFrequency.ToString(),
                    Strings.OffsetPeakFrequencyColumnHeaderLabel)
            };

        /// <summary>
        /// Mirrors the lower list entry for entry, using UpperOffset tags with identical headers. A
        /// column added to one side needs a matching entry on the other to keep the two tables
        /// alike.
        /// </summary>
        private static readonly List<(string attributeIdentifier, string displayName)> _upperOffsetAttributeList =
            new List<(string attributeIdentifier, string displayName)>()
            {
                (AttributeTag.SEM_Results_UpperOffset_MeasurementStatus.ToString(),
                    Strings.OffsetMeasurementStatusColumnHeaderLabel),
                (AttributeTag.SEM_Results_UpperOffset_FrequencyDefinition.ToString(),
                    Strings.OffsetFrequencyDefinitionColumnHeaderLabel),
                (AttributeTag.SEM_Results_UpperOffset_StartFrequency.ToString(),
                    Strings.OffsetStartFrequencyColumnHeaderLabel),
                (AttributeTag.SEM_Results_UpperOffset_StopFrequency.ToString(),
                    Strings.OffsetStopFrequencyColumnHeaderLabel),
                (AttributeTag.SEM_Results_UpperOffset_Margin.ToString(), Strings.OffsetMarginColumnHeaderLabel),
                (AttributeTag.SEM_Results_UpperOffset_MarginAbsolutePower.ToString(),
                    Strings.OffsetMarginAbsolutePowerColumnHeaderLabel),
                (AttributeTag.SEM_Results_UpperOffset_MarginRelativePower.ToString(),
                    Strings.OffsetMarginRelativePowerColumnHeaderLabel),
                (AttributeTag.SEM_Results_UpperOffset_MarginFrequency.ToString(),
                    Strings.OffsetMarginFrequencyColumnHeaderLabel),
                (AttributeTag.SEM_Results_UpperOffset_AbsoluteIntegratedPower.ToString(),
                    Strings.OffsetAbsoluteIntegratedPowerColumnHeaderLabel),
                (AttributeTag.SEM_Results_UpperOffset_RelativeIntegratedPower.ToString(),
                    Strings.OffsetRelativeIntegratedPowerColumnHeaderLabel),
                (AttributeTag.SEM_Results_UpperOffset_AbsolutePeakPower.ToString(),
                    Strings.OffsetAbsolutePeakPowerColumnHeaderLabel),
                (AttributeTag.SEM_Results_UpperOffset_RelativePeakPower.ToString(),
                    Strings.OffsetRelativePeakPowerColumnHeaderLabel),
                (AttributeTag.SEM_Results_UpperOffset_PeakFrequency.ToString(),
                    Strings.OffsetPeakFrequencyColumnHeaderLabel)
            };

        /// <summary>
        /// Declared after both lists for the same initialization-order reason as _groupDictionary;
        /// its keys must equal the names in _offsetSubGroups.
        /// </summary>
        private static readonly Dictionary<string, List<(string attributeIdentifier, string displayName)>>
            _subGroupDictionary =
                new Dictionary<string, List<(string, string)>>()
                {
                    { "Lower", _lowerOffsetAttributeList },
                    { "Upper", _upperOffsetAttributeList }
                };

        /// <inheritdoc />
        public override IEnumerable<string> GetSubgroups(string groupIdentifier)
        {
            // An unknown group identifier, such as "Carrier", yields an empty sequence instead of
            // throwing, so callers can iterate the result directly. A null identifier still throws
            // ArgumentNullException from the dictionary lookup.
            return _groupDictionary.GetValueOrDefault(groupIdentifier, Array.Empty<string>());
        }

        /// <inheritdoc/>
        public override IEnumerable<(string, string)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(
            string subGroupIdentifier)
        {
            // Passes this class's subgroup table to the base overload; "Lower" and "Upper" are the
            // only keys it holds.
            return GetAttributeIdentifierAndDisplayNamePairsForSubGroup(subGroupIdentifier, _subGroupDictionary);
        }
    }
}
