using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Sem
{
    /// <summary>
    /// RFmx NR SEM measurement factory.
    /// </summary>
    [ExportMeasurementFactory("Spectral Emission Mask", "NR")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        #region Interface Implementation

        /// <inheritdoc/>
        public string MeasurementName
        {
            // Forwards to the internal measurement so the factory and the measurement report the
            // same name.
            get
            {
                return Internal.Measurement.MeasurementName;
            }
        }

        /// <inheritdoc/>
        public int MeasurementEnabledAttributeIdentifier
        {
            // Same identifier as the internal measurement, so the framework can tell whether SEM
            // is enabled before one is created.
            get
            {
                return Internal.Measurement.MeasurementEnabledAttributeIdentifier;
            }
        }

        /// <inheritdoc/>
        public IMeasurement CreateMeasurement(
            IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
        {
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }

        #endregion Interface Implementation
    }
}
