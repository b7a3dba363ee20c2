// Stand-in for the host framework's types only the spectral emission mask measurement uses: its argument-form flag
// and the update behaviour of its repeated settings. A plain replacement written from the plug-in's calls, not the
// real host framework.
namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>A flag of the repeated-setting forms whose fifth parameter is named isVectorAttribute.</summary>
    public struct VectorAttributeFlag
    {
        public VectorAttributeFlag(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public static implicit operator VectorAttributeFlag(bool value)
        {
            return new VectorAttributeFlag(value);
        }
    }

    /// <summary>Update behaviours the host names for RFmx settings.</summary>
    public static class RFmxConstants
    {
        /// <summary>Settings read back from the instrument when a session starts, per channel and globally.</summary>
        public const UpdateBehavior ReverseInitChannelLocalAndGlobal = UpdateBehavior.PerSignalAndMode | UpdateBehavior.SetBeforeConfigurationRead;
    }
}
