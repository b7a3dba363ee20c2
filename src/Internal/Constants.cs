/*
 * Holds NR constants shared across the mode: the signal specifier used as a selector-string key,
 * and a table mapping digital edge trigger source identifiers to display names.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    internal sealed class Constants
    {
        #region Selector string related Constants

        /// <summary>
        /// MeasurementTraces uses this as the signal key in every selector dictionary it builds, so
        /// changing it changes all those selectors.
        /// </summary>
        public const string SignalSpecifier = "NRSignal";

        #endregion

        /// <summary>The digital trigger lines a digital edge trigger can come from.</summary>
        public static readonly System.Collections.Generic.IDictionary<string, string> DigitalEdgeSourceValuesDictionary = new System.Collections.Generic.Dictionary<string, string>
        {
            { "PFI0", "PFI 0" },
            { "PFI1", "PFI 1" },
            { "PXI_Trig0", "PXI Trigger Line 0" },
            { "PXI_Trig1", "PXI Trigger Line 1" },
            { "PXI_Trig2", "PXI Trigger Line 2" },
            { "PXI_Trig3", "PXI Trigger Line 3" },
        };
    }
}
