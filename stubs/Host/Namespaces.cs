// Stand-in for host framework namespaces the plug-in imports: feature toggles as plain settings, and the
// namespaces whose other members the plug-in does not use. Not the real host framework.
namespace NationalInstruments.FeatureToggles
{
    /// <summary>Feature switches of the host; plain settings here, on by default.</summary>
    public static class IFRFSigAnFeatureToggles
    {
        public static bool AreRFmx240FeaturesEnabled { get; set; } = true;
    }
}

namespace NationalInstruments.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NationalInstruments.Restricted
{
    internal static class NamespaceMarker
    {
    }
}

namespace NationalInstruments.InstrumentFramework.Grpc
{
    internal static class NamespaceMarker
    {
    }
}

namespace NationalInstruments.InstrumentFramework.Grpc.Tasks
{
    internal static class NamespaceMarker
    {
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn.Internal
{
    internal static class NamespaceMarker
    {
    }
}
