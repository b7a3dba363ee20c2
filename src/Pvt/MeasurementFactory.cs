/*
 * Exposes the PVT measurement to the framework through an attribute-registered factory. Its name
 * and enable-attribute identifier come straight from Measurement's static members, and each
 * CreateMeasurement call builds a new Measurement from the mode's attributes, marker collection
 * and creation info.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.NR.Pvt.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Pvt
{
    /// <summary>
    /// Defines the factory for the PVT measurement.
    /// </summary>
    [ExportMeasurementFactory("Power vs Time", "NR")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <inheritdoc/>
        public string MeasurementName
        {
            get { return Measurement.MeasurementName; }
        }

        /// <inheritdoc/>
        public int MeasurementEnabledAttributeIdentifier
        {
            get { return Measurement.MeasurementEnabledAttributeIdentifier; }
        }

        /// <inheritdoc/>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // Returns a new instance on every call; the factory itself holds no fields or state.
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
