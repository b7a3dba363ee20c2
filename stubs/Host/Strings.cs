// Stand-in for the host framework's own resource strings (labels and names the host shows): plain text written
// from the plug-in's uses, not the real host's resources.
namespace NationalInstruments.InstrumentFramework.Resources
{
    public static class Strings
    {
        public static string SecondsLabel => "s";

        public static string Slots => "Slots";
    }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn.Resources
{
    public static class Strings
    {
        public static string PowerTrace => "Power Trace";
    }
}
