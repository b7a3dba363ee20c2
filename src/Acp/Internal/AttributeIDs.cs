namespace NationalInstruments.InstrumentFramework.RFmx.NR.Acp.Internal
{
    /// <summary>
    /// Specifies the driver attribute ids of the ACP results: the subblock, carrier and reported
    /// offset counts, the subblock and carrier frequencies, and the integration bandwidths and
    /// powers of each subblock, carrier and lower and upper offset.
    /// </summary>
    internal static class AttributeIDs
    {
        public const int ACP_Results_NumberOfSubblocks = NR.Internal.ModeAttributes.NumberOfSubblocksId;
        public const int ACP_Results_NumberOfCarriers = 9437205;
        public const int ACP_Results_NumberOfOffsets = 9441327;

        public const int ACP_SubblockResults_CenterFrequency = 9437471;
        public const int ACP_LegacySubblockResults_CenterFrequency = NR.Internal.ModeAttributes.CenterFrequencyId;
        public const int ACP_Results_SubblockIntegrationBandwidth = 9441325;
        public const int ACP_Results_SubblockPower = 9441326;

        public const int ACP_CarrierResults_Frequency = 9437207;
        public const int ACP_CarrierResults_IntegrationBandwidth = 9441286;

        public const int ACP_OffsetResults_LowerFrequency = 9441333;
        public const int ACP_OffsetResults_LowerIntegrationBandwidth = 9441334;
        public const int ACP_OffsetResults_LowerAbsolutePower = 9441335;
        public const int ACP_OffsetResults_LowerRelativePower = 9441336;
        public const int ACP_OffsetResults_UpperFrequency = 9441337;
        public const int ACP_OffsetResults_UpperIntegrationBandwidth = 9441338;
        public const int ACP_OffsetResults_UpperAbsolutePower = 9441339;
        public const int ACP_OffsetResults_UpperRelativePower = 9441340;
    }

    /// <summary>
    /// Specifies the selector dictionary keys of the ACP results: the signal, the result and the
    /// subblock, carrier and offset of a setting or a result.
    /// </summary>
    internal static class AttributeSelectors
    {
        public const string NRSignal = NR.Internal.Constants.SignalSpecifier;
        public const string NRResult = "NRResult";
        public const string NRsubblock = "NRsubblock";
        public const string NRsubblockResult = "NRsubblockResult";
        public const string NRcarrier = "NRcarrier";
        public const string NRcarrierResult = "NRcarrierResult";
        public const string NRoffsetResult = "NRoffsetResult";
    }
}
