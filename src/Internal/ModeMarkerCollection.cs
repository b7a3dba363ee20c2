/*
 * Supplies a marker collection by passing straight through to the shared factory's default
 * collection.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    internal static class ModeMarkerCollection
    {
        public static IMarkerCollection CreateModeMarkerCollection()
        {
            // No extra setup is applied here; callers get exactly what the factory's default
            // returns.
            return MarkerCollectionFactory.CreateDefaultMarkerCollection();
        }
    }
}
