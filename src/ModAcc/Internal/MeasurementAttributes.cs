/*
 * Builds the configuration attributes for a modulation accuracy measurement on the "NRSignal"
 * selector, as a list of driver attribute objects made mostly through AttributeFactory. Each entry
 * carries a numeric ID, a selector map, a title, an AttributeTag string, this folder and a
 * visibility state checker, and numeric or enum entries also carry a default, a unit checker, a
 * range checker or formatter, or a value-to-label table. Entries depend on one another through tag
 * strings passed to checkers. Examples are the measurement length unit, the short-frame settings
 * and the uplink-only transient settings. The measurement mode attribute is built first and
 * shared, so the calibration action writes to the same instance the list exposes. The two action
 * entries only wrap delegates here, and their bodies run when the framework invokes them.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.ModAcc.Internal
{
    /// <summary>
    /// Holds no fields, so every call to CreateMeasurementAttributes builds new attribute, checker
    /// and dictionary instances, and two callers never share state through this class.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Passed as the folder argument to every entry in the list, so all of them are grouped
        /// under one folder. Changing this string moves every entry at once.
        /// </summary>
        private const string MeasurementFolder = "Modulation Accuracy";

        /// <summary>
        /// Returns the attribute set for the "Modulation Accuracy" folder in a fixed order. Every
        /// driver attribute uses ImmutableAfterCommit and maps only the "NRSignal" selector at
        /// index 0. Numeric IDs must stay unique. Two entries are titled "Enabled" and two "Length", so
        /// the AttributeTag string is what tells them apart, not the title. The calibration action
        /// is the only entry that uses UpdateBehavior.NotifyConfigurationServer, and every other
        /// entry uses NotifyDriver.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // Kept in a local rather than built inline because the same instance is both added to
            // the list and captured by CreateCalibrationAction. The calibration delegate therefore
            // changes the value of the entry the framework holds, not a copy. Its selector map is
            // a separate dictionary with the same single mapping as the others.
            MeasurementModeAttribute measurementModeAttribute = new MeasurementModeAttribute(9453717, "Measurement Mode", AttributeTag.ModAcc_MeasurementMode.ToString(), new DefaultStateChecker(), new Dictionary<string, int>() { { "NRSignal", 0 } });
            // One instance is reused by Spectral Flatness Condition, Transient Period EVM Mode,
            // and the two composite checkers for Transient Period and Power Change Threshold. It
            // is built from the LinkDirection tag and RFmxLinkDirection.Uplink, so all four
            // entries are tied to the same link-direction condition.
            LinkDirectionStateChecker uplinkStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink);

            // Each entry allocates its own selector dictionary. Enum tables map driver values to
            // labels, and their keys need not be contiguous. Synchronization Mode uses 1, 5 and 7,
            // and its default of 1 selects "Slot". Transient Period keys its table by doubles in
            // seconds, so 0.000004 is "4us" and the default is 0.000002. Range examples:
            // Measurement Length must be at least 0.00001 (default 1), FFT window Offset 0 to 100
            // percent (default 50), FFT window Length -1 to 100 (default -1), Averaging Count 1 to
            // 2147483647 (default 10), and analysis threads 1 to 10 (default 1).
            return new List<IDriverAttribute>()
            {
                AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, Measurement.MeasurementEnabledAttributeIdentifier, 9453568, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, Measurement.MeasurementName,  AttributeTag.ModAcc_MeasurementEnabled.ToString(), MeasurementFolder, new DefaultStateChecker()),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453570, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Multicarrier Filter Enabled",  AttributeTag.ModAcc_MulticarrierFilterEnabled.ToString(), MeasurementFolder, new DefaultStateChecker()),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453681, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Frequency Error Estimation",  AttributeTag.ModAcc_FrequencyErrorEstimation.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { {0, "Disabled"}, {1, "Normal"}, {2, "Wide"}}, 1),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453572, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Synchronization Mode",  AttributeTag.ModAcc_SynchronizationMode.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { {1, "Slot"}, {5, "Frame"}, {7, "SSB Start Frame"}}, 1),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453573, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Meas Length Unit",  AttributeTag.ModAcc_MeasurementLengthUnit.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { {1, "Slot"}, {3, "Subframe"}, {6, "Time"}}, 1),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453574, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Measurement Offset",  AttributeTag.ModAcc_MeasurementOffset.ToString(), MeasurementFolder, new DefaultStateChecker(), 0, new MeasurementLengthUnitsChecker(AttributeTag.ModAcc_MeasurementLengthUnit.ToString()), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new MeasurementLengthFormatter()),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453575, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Measurement Length",  AttributeTag.ModAcc_MeasurementLength.ToString(), MeasurementFolder, new DefaultStateChecker(), 1, new MeasurementLengthUnitsChecker(AttributeTag.ModAcc_MeasurementLengthUnit.ToString()), new DefaultDoubleRangeChecker(0.00001, double.PositiveInfinity), new MeasurementLengthFormatter()),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453576, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Spectrum Inverted",  AttributeTag.ModAcc_SpectrumInverted.ToString(), MeasurementFolder, new DefaultStateChecker()),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453577, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Channel Estimation Type",  AttributeTag.ModAcc_ChannelEstimationType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { {0, "Reference"}, {1, "Reference+Data"}}, 1),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453649, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Phase Tracking Mode",  AttributeTag.ModAcc_PhaseTrackingMode.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { {0, "Disabled"}, {1, "Reference+Data"}, {2, "PTRS"}}, 1),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453650, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Timing Tracking Mode",  AttributeTag.ModAcc_TimingTrackingMode.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { {0, "Disabled"}, {1, "Reference+Data"}}, 1),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453728, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Pre-FFT Error Estimation Interval",  AttributeTag.ModAcc_PreFFTErrorEstimationInterval.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { {0, "Slot"}, {1, "Measurement Length"}}, 1),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453578, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "EVM Unit",  AttributeTag.ModAcc_EVMUnit.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { {0, "Percentage"}, {1, "dB"}}, 0),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453579, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Type",  AttributeTag.ModAcc_FFTWindowType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { {0, "3GPP"}, {1, "Custom"}}, 1),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453580, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Offset",  AttributeTag.ModAcc_FFTWindowOffset.ToString(), MeasurementFolder, new DefaultStateChecker(), 50, new DefaultMetricUnitsChecker(Units.Percent), new DefaultDoubleRangeChecker(0, 100), 2, DoubleFormattingMode.FormatSpecifierG),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453581, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Length",  AttributeTag.ModAcc_FFTWindowLength.ToString(), MeasurementFolder, new DefaultStateChecker(), -1, new DefaultMetricUnitsChecker(Units.Percent), new DefaultDoubleRangeChecker(-1, 100), 2, DoubleFormattingMode.FormatSpecifierG),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9437231, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "DC Subcarrier Removal Enabled",  AttributeTag.ModAcc_DCSubcarrierRemovalEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453582, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Common Clock Source Enabled",  AttributeTag.ModAcc_CommonClockSourceEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453584, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Spectral Flatness Condition",  AttributeTag.ModAcc_SpectralFlatnessCondition.ToString(), MeasurementFolder, uplinkStateChecker, new Dictionary<long, string>() { {0, "Normal"}, {1, "Extreme"}}, 0),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453585, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Averaging Enabled",  AttributeTag.ModAcc_Averaging_Enabled.ToString(), MeasurementFolder, new DefaultStateChecker()),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453586, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Averaging Count",  AttributeTag.ModAcc_Averaging_Count.ToString(), MeasurementFolder, new DefaultStateChecker(), 10, new DefaultMetricUnitsChecker(Units.Unknown), new DefaultIntegerRangeChecker(1, 2147483647)),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9437240, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Include DMRS",  AttributeTag.ModAcc_CompositeResultsIncludeDMRS.ToString(), MeasurementFolder, new DefaultStateChecker()),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9437241, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Include PTRS",  AttributeTag.ModAcc_CompositeResultsIncludePTRS.ToString(), MeasurementFolder, new DefaultStateChecker()),
                AttributeFactory.CreateBooleanAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453587, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "All Traces Enabled",  AttributeTag.ModAcc_AllTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453588, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Number of Analysis Threads",  AttributeTag.ModAcc_NumberofAnalysisThreads.ToString(), MeasurementFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.Unknown), new DefaultIntegerRangeChecker(1, 10)),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453685, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Symbol Clock Error Estimation Enabled",  AttributeTag.ModAcc_SymbolClockErrorEstimationEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453686, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "I/Q Origin Offset Estimation Enabled",  AttributeTag.ModAcc_IQImpairmentsOriginOffsetEstimationEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453687, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "I/Q Mismatch Estimation Enabled",  AttributeTag.ModAcc_IQImpairmentsMismatchEstimationEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453703, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Estimation Type",  AttributeTag.ModAcc_IQImpairmentsEstimationType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { {0, "Auto"}, {1, "Reference"}, {2, "Reference+Data"}}, 0),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453698, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Model",  AttributeTag.ModAcc_IQImpairmentsModel.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { {0, "Tx"}, {1, "Rx"}}, 0),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453699, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "I/Q Gain Imbalance Correction Enabled",  AttributeTag.ModAcc_IQGainImbalanceCorrectionEnabled.ToString(), MeasurementFolder, new DefaultStateChecker()),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453700, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "I/Q Quadrature Error Correction Enabled",  AttributeTag.ModAcc_IQQuadratureErrorCorrectionEnabled.ToString(), MeasurementFolder, new DefaultStateChecker()),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453701, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "I/Q Timing Skew Correction Enabled",  AttributeTag.ModAcc_IQTimingSkewCorrectionEnabled.ToString(), MeasurementFolder, new DefaultStateChecker()),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453702, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "I/Q Impairments Per Subcarrier Enabled",  AttributeTag.ModAcc_IQImpairmentsPerSubcarrierEnabled.ToString(), MeasurementFolder, new DefaultStateChecker()),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453688, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Magnitude and Phase Error Enabled",  AttributeTag.ModAcc_MagnitudeAndPhaseErrorEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453714, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Enabled",  AttributeTag.ModAcc_NoiseCompensationEnabled.ToString(), MeasurementFolder, new EvmNoiseCompensationStateChecker()),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453715, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Input Power Check Enabled",  AttributeTag.ModAcc_NoiseCompensationInputPowerCheckEnabled.ToString(), MeasurementFolder, new EvmNoiseCompensationStateChecker(), true),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453716, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Reference Level Coercion Limit",  AttributeTag.ModAcc_NoiseCompensationReferenceLevelCoercionLimit.ToString(), MeasurementFolder, new EvmNoiseCompensationStateChecker(), 0.5, new DefaultMetricUnitsChecker(Units.Decibel), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter()),
                measurementModeAttribute,
                AttributeFactory.CreateDriverActionAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyConfigurationServer, Strings.SinglePointCalibrate, AttributeTag.ModAcc_SinglePointCalibrate_ActionButton.ToString(), MeasurementFolder,  new EvmNoiseCompensationStateChecker(), CreateCalibrationAction(measurementModeAttribute), Strings.FewSecondsProgressMessage, string.Empty, Strings.SinglePointCalibrate),
                 AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453719, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Allow Overflow",  AttributeTag.ModAcc_AllowOverflow.ToString(), MeasurementFolder, new DefaultStateChecker()),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453726, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Length",  AttributeTag.ModAcc_ShortFrameLength.ToString(), MeasurementFolder, new EnabledAttributeBasedVisibilityStateChecker(AttributeTag.ModAcc_ShortFrameEnabled.ToString(), new Dictionary<string, int> { { "NRSignal", 0 } }), 0.010, new MeasurementLengthUnitsChecker(AttributeTag.ModAcc_ShortFrameLengthUnit.ToString()), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new MeasurementLengthFormatter()),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453725, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Enabled",  AttributeTag.ModAcc_ShortFrameEnabled.ToString(), MeasurementFolder, new DefaultStateChecker()),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453731, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Transient Period EVM Mode",  AttributeTag.ModAcc_TransientPeriodEvmMode.ToString(), MeasurementFolder, uplinkStateChecker, new Dictionary<long, string>() { {0, "Disabled"}, {1, "Exclude"}, {2, "Include"}}, 0),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453732, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Transient Period",  AttributeTag.ModAcc_TransientPeriod.ToString(), MeasurementFolder, new CompositeStateChecker(uplinkStateChecker, new EnumValueBasedVisibilityStateChecker<long>(AttributeTag.ModAcc_TransientPeriodEvmMode.ToString(), new long[]{ 2 })), new Dictionary<double, string>() { {0.000002, "2us"}, {0.000004, "4us"}, {0.000007, "7us"}}, 0.000002),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453733, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Power Change Threshold",  AttributeTag.ModAcc_TransientPowerChangeThreshold.ToString(), MeasurementFolder, new CompositeStateChecker(uplinkStateChecker, new EnumValueBasedVisibilityStateChecker<long>(AttributeTag.ModAcc_TransientPeriodEvmMode.ToString(), new long[]{ 1, 2 })), 1, new DefaultMetricUnitsChecker(Units.Decibel), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter()),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, 9453727, new Dictionary<string, int>() { { "NRSignal", 0} }, true, false, "Length Unit",  AttributeTag.ModAcc_ShortFrameLengthUnit.ToString(), MeasurementFolder, new EnabledAttributeBasedVisibilityStateChecker(AttributeTag.ModAcc_ShortFrameEnabled.ToString(), new Dictionary<string, int> { { "NRSignal", 0 } }), new Dictionary<long, string>() { {1, "Slot"}, {3, "Subframe"}, {6, "Time"}}, 6),
                AttributeFactory.CreateDriverActionAttribute(AttributeAccess.ImmutableAfterCommit, UpdateBehavior.NotifyDriver, Strings.AutoLevelForEvm, AttributeTag.ModAcc_AutoLevel_ActionButton.ToString(), MeasurementFolder, new DefaultStateChecker(), CreateModAccAutoLevelAction(), Strings.FewSecondsProgressMessage, string.Empty, Strings.AutoLevelAdditionalExceptionMessage, Strings.AutoLevelAction)
            };
        }

        /// <summary>
        /// Returns a closure over the shared mode attribute, so the action acts on whatever
        /// instance was passed in when the list was built. Calling this method creates the delegate
        /// but runs nothing.
        /// </summary>
        private static Action<IDriverOperations> CreateCalibrationAction(MeasurementModeAttribute measurementModeAttribute)
        {
            // The delegate takes the IDriverOperations the framework supplies at invocation time,
            // so nothing driver-specific is captured when the list is built. Only the attribute
            // reference is captured.
            return new Action<IDriverOperations>(
                (IDriverOperations driverOperations) =>
                {
                    // Set before Configure so that the following call applies this value rather
                    // than whatever the attribute held. Nothing in this delegate restores the
                    // earlier value afterwards, so the attribute keeps 1 after the action
                    // completes.
                    measurementModeAttribute.CurrentValue = 1;
                    // Pushes the attribute's current value through the supplied driver operations,
                    // with null passed as the second argument. Any exception thrown here
                    // propagates out of the delegate to whoever invoked the action.
                    measurementModeAttribute.Configure(driverOperations, null);
                });
        }
        
        /// <summary>
        /// Uses the fully qualified IDriverOperations from the RFSigAn namespace, which pins the
        /// delegate's parameter type to that namespace even though both
        /// NationalInstruments.InstrumentFramework and its RFSigAn namespace are imported.
        /// </summary>
        private static Action<NationalInstruments.InstrumentFramework.RFSigAn.IDriverOperations> CreateModAccAutoLevelAction()
        {
            // Like the calibration action, this only builds a delegate. It captures nothing, so
            // each invocation depends solely on the driver operations passed in.
            return new Action<NationalInstruments.InstrumentFramework.RFSigAn.IDriverOperations>(
                (NationalInstruments.InstrumentFramework.RFSigAn.IDriverOperations driverOperations) =>
                {
                    // The whole auto-level behaviour lives in
                    // StaticModeOperations.PerformModAccAutoLevel. This lambda adds no handling of
                    // its own, so any exception from that call reaches the caller of the action
                    // unchanged.
                    StaticModeOperations.PerformModAccAutoLevel(driverOperations);
                });
        }
    }
}
