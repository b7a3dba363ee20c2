/*
 * Builds the driver attribute list for ModAcc measurement results; CreateMeasurementResults
 * returns a new list holding one read-only enum attribute for noise compensation.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR.ModAcc.Internal
{
  using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
  using System.Collections.Generic;

  internal sealed class MeasurementResults
  {
    // The name of the Measurement in RFmx
    private const string MeasurementFolder = "ModAcc";

    /// <summary>
    /// Creates a new list on each call, so separate callers never share one list.
    /// </summary>
    public static IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> CreateMeasurementResults()
    {
      var result = new List<NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute>();

      // The attribute is read-only, filed under the ModAcc folder, and named by the
      // ModAcc_Results_NoiseCompensationApplied tag; its state checker is built from the
      // ModAcc_MeasurementEnabled tag name, and the raw values 0 and 1 map to the labels False and
      // True.
      result.Add(AttributeFactory.CreateEnumAttribute<long>(
          NationalInstruments.InstrumentFramework.AttributeAccess.ReadOnly,
          NationalInstruments.InstrumentFramework.UpdateBehavior.OperationInProgress,
          9453718,
          new Dictionary<string, int> { { "NRSignal", 0 }, { "NRResult", 0 } },
          true,
          true,
          "Noise Compensation Applied",
          AttributeTag.ModAcc_Results_NoiseCompensationApplied.ToString(),
          MeasurementFolder,
          new MeasurementResultStateChecker(AttributeTag.ModAcc_MeasurementEnabled.ToString()),
          new Dictionary<long, string> {
            { 0, "False" },
            { 1, "True" },
          },
          0,
          true,
          false));
      return result;
    }
  }
}
