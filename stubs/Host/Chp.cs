// Stand-in for the host framework's argument forms with the channel power measurement's parameter names: the
// flag types that tell those forms apart from the plain ones. A plain replacement, not the real host framework.
namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>A flag of the setting forms whose fifth parameter is named repeatedCapability.</summary>
    public struct RepeatedCapabilityFlag
    {
        public RepeatedCapabilityFlag(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public static implicit operator RepeatedCapabilityFlag(bool value)
        {
            return new RepeatedCapabilityFlag(value);
        }
    }

    /// <summary>A flag of the result forms whose fifth parameter is named cacheFetchedValue or isSupported.</summary>
    public struct FetchedResultFlag
    {
        public FetchedResultFlag(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public static implicit operator FetchedResultFlag(bool value)
        {
            return new FetchedResultFlag(value);
        }
    }
}
