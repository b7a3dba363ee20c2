// Stand-in for the NR driver's power vs time enums that the plug-in's PVT settings name: plain replacement, not the real driver.

namespace NationalInstruments.RFmx.NRMX.Fx45
{
    public enum PvtMeasurementMethod
    {
        Normal = 0,
        DynamicRange = 1,
    }

    public enum PvtAveragingType
    {
        Rms = 0,
        Log = 1,
    }
}
