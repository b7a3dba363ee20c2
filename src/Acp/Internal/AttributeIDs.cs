namespace NationalInstruments.InstrumentFramework.RFmx.NR.Acp.Internal
{
    /// <summary>
    /// The ids MeasurementResultsCollections reads its results under. The subblock and carrier
    /// counts, frequencies and the carrier integration bandwidth are the settings the result was
    /// measured with (the ids the mode and the ACP settings write them under); the measured values,
    /// the reported offset count among them, take free ids in the ACP range beside the ones the file
    /// gives as numbers (9441324 total power, 9441331/9441332 carrier powers).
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
    /// The selector dictionary keys MeasurementResultsCollections uses, as the other files write
    /// them; the mode operations turn each into its part of the selector string.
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
