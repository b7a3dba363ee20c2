namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    internal sealed class Constants
    {
        #region Selector string related Constants

        /// <summary>
        /// Signal key used in every NR selector dictionary; changing it alters all selector strings
        /// built from it.
        /// </summary>
        public const string SignalSpecifier = "NRSignal";

        #endregion

    }
}
