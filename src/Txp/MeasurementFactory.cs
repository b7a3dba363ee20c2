/*
 * Exports the NR transmit power measurement to the framework under the names passed to
 * ExportMeasurementFactory. Its name and enabled-attribute identifier come from static members of
 * Measurement, so they can be read before any measurement exists. Each CreateMeasurement call
 * builds a new, separate measurement from the given mode attributes, markers and creation info.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR.Txp
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.Mode;
    using NationalInstruments.InstrumentFramework.RFmx.NR.Txp.Internal;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Provides facilities to create a NR Transmit Power measurement.
    /// </summary>
    [ExportMeasurementFactory("Transmit Power", "NR")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <inheritdoc />
        public string MeasurementName
        {
            get
            {
                return Measurement.MeasurementName;
            }
        }

        /// <inheritdoc />
        public int MeasurementEnabledAttributeIdentifier
        {
            get
            {
                return Measurement.MeasurementEnabledAttributeIdentifier;
            }
        }

        /// <inheritdoc />
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
