/*
 * Builds the read-only result attributes for the spectral emission mask measurement: a total
 * aggregated power value in dBm and a pass/fail measurement status. Both attributes share one
 * state checker, built from the SEM measurement-enabled tag, and one folder name, and are returned
 * together in a list.
 */
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.NR;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Sem.Internal
{
	internal sealed class MeasurementResults
	{
		/// <summary>
		/// Folder name passed to both result attributes below.
		/// </summary>
		static private readonly string _measurementFolder = "Spectral Emission Mask";
		
		public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
		{
			// A single checker instance is reused by both results rather than one per attribute.
			var semMeasurementStateChecker = new MeasurementResultStateChecker(AttributeTag.SEM_MeasurementEnabled.ToString());
			var measurementResults = new List<IDriverAttribute>();
			// Power result is a double in dBm with NaN as its initial value, an unbounded range,
			// and rounding to 2 digits.
			measurementResults.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
																		  UpdateBehavior.RequiredToRead,
																		  9469979,
																		  new Dictionary<string, int> { { "NRSignal", 0 }, { "NRResult", 0 } },
																		  true,
																		  true,
																		  "Total Aggregated Power",
																		  AttributeTag.SEM_Results_TotalAggregatedPower.ToString(),
																		  _measurementFolder,
																		  semMeasurementStateChecker,
																		  double.NaN,
																		  new DefaultMetricUnitsChecker(Units.DBm),
																		  new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
																		  2,
																		  DoubleFormattingMode.RoundDigits,
																		  true));

			// Status is an enum attribute whose raw value 0 reads as Fail and 1 as Pass.
			measurementResults.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadOnly,
																			  UpdateBehavior.RequiredToRead,
																			  9469980,
																			  new Dictionary<string, int> { { "NRSignal", 0 }, { "NRResult", 0 } },
																			  true,
																			  true,
																			  "Measurement Status",
																			  AttributeTag.SEM_Results_MeasurementStatus.ToString(),
																			  _measurementFolder,
																			  semMeasurementStateChecker,
																			  new Dictionary<long, string> { { 0, "Fail" }, { 1, "Pass" } },
																			  0,
																			  true,
																			  false));

			// Each call creates new attribute instances and a new checker.
			return measurementResults;
		}
		
	}
}
