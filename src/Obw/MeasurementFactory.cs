using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

using NationalInstruments.InstrumentFramework.RFmx.NR.Obw.Internal;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Obw
{
    /// <summary>
    /// Implements <see cref="NationalInstruments.InstrumentFramework.RFmx.Mode.IMeasurementFactory"/> to create the Obw measurement.
    /// </summary>
    [ExportMeasurementFactory("Occupied Bandwidth", "NR")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <summary>
        /// 5G NR specific name for the Obw measurement
        /// </summary>
        public string MeasurementName => Measurement.MeasurementName;

        /// <inheritdoc/>
        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        /// <inheritdoc/>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // The measurement receives the mode attributes and marker collection unchanged.
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
