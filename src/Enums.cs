using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.NRMX.Grpc.Fx45;
using System;
using System.ComponentModel;
namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    #region Carrier Spacing Type
    /// <summary>
    /// Specifies the mode of carrier spacing used for each channel
    /// </summary>
    [TypeConverter(typeof(EnumValueConverter<CarrierSpacingType, NRMXEnums.CarrierSpacingType>))]
    public enum CarrierSpacingType
    {
        /// <summary>
        /// The  carrier spacing is nominal, given the channel bandwidth,SCS and cell size (Normal or Extended).<para>NOTE: This value is not supported for PC and CSI-RS.</para>
        /// </summary>
        [Driver(NRMXEnums.CarrierSpacingType.Nominal)]
        Nominal = 0,
        /// <summary>
        /// The  carrier spacing is set by the user.
        /// </summary>
        [Driver(NRMXEnums.CarrierSpacingType.User)]
        User = 2,
    }
    #endregion
    #region DMRS PUSCH ID Mode
    /// <summary>
    /// Specifies how to configure the dmrs pusch id mode.
    /// </summary>
    [TypeConverter(typeof(EnumValueConverter<DMRSPUSCHIDMode, NRMXEnums.DMRSPUSCHIDMode>))]
    public enum DMRSPUSCHIDMode
    {
        /// <summary>
        /// RFmx derives the value of this attributes from Cell ID.
        /// </summary>
        [Driver(NRMXEnums.DMRSPUSCHIDMode.CellID)]
        CellID = 0,

        /// <summary>
        /// You can configure the value of this attributes.
        /// </summary>
        [Driver(NRMXEnums.DMRSPUSCHIDMode.UserDefined)]
        UserDefined = 1,
    }
    #endregion
    #region DMRS Power Mode
    /// <summary>
    /// Specifies how to configure the DMRS power mode.
    /// </summary>
    [TypeConverter(typeof(EnumValueConverter<DMRSPowerMode, NRMXEnums.DMRSPowerMode>))]
    public enum DMRSPowerMode
    {
        /// <summary>
        /// Assumes that each resource element carries the power of one Quadrature Phase Shift Keying (QPSK) symbol for every configured CDM group, whether it is muxed with data or not.
        /// </summary>
        [Driver(NRMXEnums.DMRSPowerMode.CDMGroups)]
        CDMGroups = 0,

        /// <summary>
        /// Adds to DMRS power measurement to handle overwrite on the reference elements specified in **PDSCH DMRS Config Type** and **PDSCH DMRS Length** based on the allocation information.
        /// </summary>
        [Driver(NRMXEnums.DMRSPowerMode.UserDefined)]
        UserDefined = 1,
    }
    #endregion
    #region Downlink Channel Configuration Mode
    /// <summary>
    /// Specifies the downlink channel configuration mode.
    /// </summary>
    [TypeConverter(typeof(EnumValueConverter<DownlinkChannelConfigurationMode, NRMXEnums.DownlinkChannelConfigurationMode>))]
    public enum DownlinkChannelConfigurationMode
    {
        /// <summary>
        /// The instrument configures downlink channel configuration parameters based on values specified by the user.
        /// </summary>
        [Driver(NRMXEnums.DownlinkChannelConfigurationMode.UserDefined)]
        UserDefined = 1,

        /// <summary>
        /// The instrument configures downlink channel configuration parameters based on test models
        /// </summary>
        [Driver(NRMXEnums.DownlinkChannelConfigurationMode.TestModel)]
        TestModel = 2,
    }
    #endregion
    #region Mapping Type
    /// <summary>
    /// Specifies the mapping type.
    /// </summary>
    [TypeConverter(typeof(EnumValueConverter<MappingType, NRMXEnums.MappingType>))]
    public enum MappingType
    {
        /// <summary>
        /// Type A.
        /// </summary>
        [Driver(NRMXEnums.MappingType.TypeA)]
        TypeA = 0,
        /// <summary>
        /// Type B.
        /// </summary>
        [Driver(NRMXEnums.MappingType.TypeB)]
        TypeB = 1,
    }
    #endregion
    #region PTRS Power Mode
    /// <summary>
    /// Specifies how to configure the PTRS power mode.
    /// </summary>
    [TypeConverter(typeof(EnumValueConverter<PTRSPowerMode, NRMXEnums.PTRSPowerMode>))]
    public enum PTRSPowerMode
    {
        /// <summary>
        /// Assumes PTRS power is equal to standard level, assuming DMRS power to be boosted so as to the achieve 0dB EPRE ratio.
        /// </summary>
        [Driver(NRMXEnums.PTRSPowerMode.Standard)]
        Standard = 0,

        /// <summary>
        /// Adds to PTRS power measurement in addition to the **Standard** mode .
        /// </summary>
        [Driver(NRMXEnums.PTRSPowerMode.UserDefined)]
        UserDefined = 1,
    }
    #endregion
    #region Scrambling ID Mode
    /// <summary>
    /// Specifies how to configure the Scrambling ID mode.
    /// </summary>
    [TypeConverter(typeof(EnumValueConverter<ScramblingIDMode, NRMXEnums.ScramblingIDMode>))]
    public enum ScramblingIDMode
    {
        /// <summary>
        /// RFmx derives the value this specify from Cell ID.
        /// </summary>
        [Driver(NRMXEnums.ScramblingIDMode.CellID)]
        CellID = 0,

        /// <summary>
        /// You can configure the value of this attributes.
        /// </summary>
        [Driver(NRMXEnums.ScramblingIDMode.UserDefined)]
        UserDefined = 1,
    }
    #endregion
    #region SEM UL Mask Type
    /// <summary>
    /// Specifies the mask type for the uplink spectrum emission mask (SEM) measurement.
    /// </summary>
    [TypeConverter(typeof(EnumValueConverter<SemULMaskType, NRMXEnums.SemULMaskType>))]
    public enum SemULMaskType
    {
        /// <summary>
        /// This mask applies to all the cases where instrument selects the lowest offset range end as optionals limit based on the condition for certain operating bands (n5,n8,n12,n18,n20,n26,n28,n71,n85). The instrument uses the maximum of the lowest offset from higher offset limits for all other operating bands.
        /// </summary>
        [Driver(NRMXEnums.SemULMaskType.General)]
        General = 0,
        /// <summary>
        /// This type selects optional mask limits of 36MHz applicable to band 35.
        /// </summary>
        [Driver(NRMXEnums.SemULMaskType.NS_35)]
        NS_35 = 1,
        /// <summary>
        /// You can configure the lowest offset end using  RFMXNR_SEM_MASK_CUSTOM_LOWEST_OFFSET_END.
        /// </summary>
        [Driver(NRMXEnums.SemULMaskType.Custom)]
        Custom = 2,
    }
    #endregion
    #region Frequency Range
    /// <summary>
    /// Specifies the frequency range of a subblock.
    /// </summary>
    public enum FrequencyRange
    {
        Range1 = 0,
        Range2_1 = 1,
        Range2_2 = 2,
    }
    #endregion
}
