// Stand-in for the host framework's attribute access and update-behaviour flags: plain replacement with the
// members the plug-in names. Not the real host framework.
namespace NationalInstruments.InstrumentFramework
{
    [System.Flags]
    public enum AttributeAccess : long
    {
        Configurable = 1L << 0,
        ConfigurationRead = 1L << 1,
        DynamicRead = 1L << 2,
        Fetch = 1L << 3,
        FixedSetting = 1L << 4,
        ImmutableAfterCommit = 1L << 5,
        Public = 1L << 6,
        RFmxPropertyGroup = 1L << 7,
        Read = 1L << 8,
        ReadInstrument = 1L << 9,
        ReadOnly = 1L << 10,
        ReadOnlyLocal = 1L << 11,
        ReadWrite = 1L << 12,
        ReadWriteConditional = 1L << 13,
        ReadWriteLocal = 1L << 14,
        ReadWriteMeasured = 1L << 15,
        Visible = 1L << 16,
        inherent = 1L << 17,
    }

    [System.Flags]
    public enum AttributeAccessBehavior : long
    {
        MonitorModeReadOnly = 1L << 0,
    }

    [System.Flags]
    public enum UpdateBehavior : long
    {
        AbortMeasurements = 1L << 0,
        AcquisitionProperty = 1L << 1,
        AffectedByPlatformOrSignalChange = 1L << 2,
        AllowOnlyWhenSessionIsStopped = 1L << 3,
        Auto = 1L << 4,
        AutoCommit = 1L << 5,
        AutomaticallyCleanUpOnCreation = 1L << 6,
        BufferProperty = 1L << 7,
        Cacheable = 1L << 8,
        CanResultInInvalidSessionStateAndAttributeIsCoerced = 1L << 9,
        CoercionAndParameterEffect = 1L << 10,
        DynamicTuning = 1L << 11,
        EnableOrDisableMeasurement = 1L << 12,
        Fetch = 1L << 13,
        FetchOnDemand = 1L << 14,
        FrequencyChanged = 1L << 15,
        GetIfCommitted = 1L << 16,
        HardwareState = 1L << 17,
        HardwareStateIndependent = 1L << 18,
        IgnoreCache = 1L << 19,
        IgnoreChanges = 1L << 20,
        ImmediateRequest = 1L << 21,
        Input = 1L << 22,
        IsMeasurementEnabled = 1L << 23,
        IsRepeatedCapability = 1L << 24,
        KeepLongestValue = 1L << 25,
        MeasurementsAvailable = 1L << 26,
        NoAction = 1L << 27,
        None = 0,
        NotifyConfigurationServer = 1L << 29,
        NotifyDriver = 1L << 30,
        OnRun = 1L << 31,
        OnlyWhenPropertyChanges = 1L << 32,
        OperationInProgress = 1L << 33,
        Output = 1L << 34,
        PerSignalAndMode = 1L << 35,
        Preserved = 1L << 36,
        RequiredToRead = 1L << 37,
        Reset = 1L << 38,
        ResourceCleanup = 1L << 39,
        SelfConfiguring = 1L << 40,
        SetAndCommit = 1L << 41,
        SetBeforeConfigurationRead = 1L << 42,
        SingleInitiate = 1L << 43,
        StartOnRead = 1L << 44,
        Unchecked = 1L << 45,
        UpdateAfterMeasurement = 1L << 46,
        UpdateImmediately = 1L << 47,
    }
}
