/*
 * Exports the NR channel power measurement to the host and creates its Measurement instances. The
 * name and identifier come from Measurement's static members, so they are available before any
 * measurement exists. Each CreateMeasurement call builds a new, separate instance.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.NR.Chp.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Chp
{
	[ExportMeasurementFactory("Channel Power", "NR")]
	public sealed class MeasurementFactory : IMeasurementFactory
	{
		public string MeasurementName => Measurement.MeasurementName;

		public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

		public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
		{
			return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
		}
	}
}
