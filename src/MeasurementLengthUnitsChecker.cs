/*
 * Maps the current value of an enum attribute, found by the tag given to the constructor, to a
 * length unit, and reports metric units built from that unit. The text of the supported-value
 * entry for the current value must be one of the three keys in the table; any other text makes the
 * dictionary lookup throw KeyNotFoundException.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using MxAttribute = NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute;
using Units = NationalInstruments.InstrumentFramework.Units;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    /// <summary>
    /// Checks whether the units of measurement length are valid.
    /// </summary>
    public class MeasurementLengthUnitsChecker : IUnitsChecker
    {
        private readonly string _measurementLengthUnitTag;
        /// <summary>
        /// Keys are compared with the default, case-sensitive string comparer, so the entry text
        /// must match "Time", "Subframe" or "Slot" exactly.
        /// </summary>
        private readonly Dictionary<string, Units> _unitsForInputUnit = new Dictionary<string, Units>() {
{ "Time", Units.Seconds }, { "Subframe", Units.NRSubframes }, { "Slot", Units.NRSlots }
};

        public MeasurementLengthUnitsChecker(string measurementLengthUnitTag)
        {
            _measurementLengthUnitTag = measurementLengthUnitTag;
        }

        public void CheckUnits(IEnumerable<MxAttribute> attributes, IDeviceCapabilities deviceCapabilities, out IUnits units)
        {
            var lengthUnitAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementLengthUnitTag);
            // Both casts throw InvalidCastException if the tagged attribute is not an
            // EnumAttribute<long>.
            var lengthUnits = ((EnumAttribute<long>)lengthUnitAttribute).SupportedEnumValueInformationPairs;
            var lengthUnitValue = ((EnumAttribute<long>)lengthUnitAttribute).CurrentValue;
            // The current value indexes the supported pairs, and that entry's text becomes the key
            // for the unit table.
            var lengthUnitValueString = lengthUnits[lengthUnitValue].ToString();
            var lengthUnit = _unitsForInputUnit[lengthUnitValueString];

            units = InstrumentFramework.RFSigAn.UnitsUtility.CreateMetricUnitsWithSupportedEntryPrefixes(lengthUnit);
        }
    }
}
