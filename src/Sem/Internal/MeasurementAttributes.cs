/*
 * Builds the list of configurable attribute descriptors for the NR Spectral Emission Mask
 * measurement, grouped under one display folder. A single static method creates each descriptor
 * through AttributeFactory and returns them in a fresh list on every call. All thirteen
 * descriptors are read-write, use SetAndCommit, and are indexed by
 * Measurement.SubblockOnlyIndexDictionary. Two link-direction checkers are built once per call and
 * shared by the attributes that depend on the uplink or downlink setting, while the rest get their
 * own DefaultStateChecker.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Sem.Internal
{
    /// <summary>
    /// Holds no state beyond one constant, so repeated calls to CreateMeasurementAttributes produce
    /// independent descriptor sets with new checker instances each time.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Folder name passed to every descriptor below, so all of them appear together under the
        /// same heading; renaming it moves the whole group.
        /// </summary>
        private const string MeasurementFolder = "Spectral Emission Mask";

        /// <summary>
        /// Adds the descriptors in a fixed sequence and returns them in that order as a List, with
        /// the measurement-enabled switch first and the analysis thread count last.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // Both checkers are keyed by the LinkDirection tag string, which ties them to the link
            // direction attribute; this one is passed only to UL Mask Type.
            var uplinkChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink);
            // Shared by DL Mask Type and Delta F_Max, so changing how it is built affects both
            // attributes at once.
            var downlinkChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink);

            // A new list each call means callers may add to or reorder their copy without touching
            // later results.
            var attributes = new List<IDriverAttribute>();

            // Unlike the others, this one takes positional arguments and a literal numeric id
            // instead of a RFmxNRSemAttribute value; its name and tag come from the Measurement
            // class so the measurement's own identifier and this descriptor stay in step.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.ReadWrite, UpdateBehavior.SetAndCommit, Measurement.MeasurementEnabledAttributeIdentifier, 9469952, Measurement.SubblockOnlyIndexDictionary, true, false, Measurement.MeasurementName, AttributeTag.SEM_MeasurementEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));

            // Each mapping key is the driver enum cast to long, paired with the text shown to the
            // user; the default General is one of those keys, so range checking accepts it.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.SetAndCommit,
                id: (int)RFmxNRSemAttribute.UplinkMaskType,
                indexDictionary: Measurement.SubblockOnlyIndexDictionary,
                required: true,
                repeated: false,
                displayName: "UL Mask Type",
                tag: AttributeTag.SEM_UplinkMaskType.ToString(),
                folder: MeasurementFolder,
                stateChecker: uplinkChecker,
                mappings: new Dictionary<long, string>
                {
                    { (long)RFmxNRSemUplinkMaskType.General, "General" },
                    { (long)RFmxNRSemUplinkMaskType.NetworkSignalling35, "NS_35" },
                    { (long)RFmxNRSemUplinkMaskType.Custom, "Custom" },
                    { (long)RFmxNRSemUplinkMaskType.NetworkSignalling03, "NS_03" },
                    { (long)RFmxNRSemUplinkMaskType.NetworkSignalling04, "NS_04" },
                    { (long)RFmxNRSemUplinkMaskType.NetworkSignalling06, "NS_06" },
                    { (long)RFmxNRSemUplinkMaskType.NetworkSignalling21, "NS_21" },
                    { (long)RFmxNRSemUplinkMaskType.NetworkSignalling27, "NS_27" },
                    { (long)RFmxNRSemUplinkMaskType.NetworkSignalling07, "NS_07" },
                    { (long)RFmxNRSemUplinkMaskType.NetworkSignalling03U, "NS_03U" },
                    { (long)RFmxNRSemUplinkMaskType.NetworkSignalling21Rel17Onwards, "NS_21 Rel 17 Onwards" }
                },
                defaultValue: (long)RFmxNRSemUplinkMaskType.General,
                rangeCheckingEnabled: true,
                hardwareUpdateNeeded: false
                ));

            // Only two choices, Standard and Custom, with Standard as default; it uses the
            // downlink checker where UL Mask Type uses the uplink one.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.SetAndCommit,
                id: (int)RFmxNRSemAttribute.DownlinkMaskType,
                indexDictionary: Measurement.SubblockOnlyIndexDictionary,
                required: true,
                repeated: false,
                displayName: "DL Mask Type",
                tag: AttributeTag.SEM_DownlinkMaskType.ToString(),
                folder: MeasurementFolder,
                stateChecker: downlinkChecker,
                mappings: new Dictionary<long, string>
                {
                    { (long)RFmxNRSemDownlinkMaskType.Standard, "Standard" },
                    { (long)RFmxNRSemDownlinkMaskType.Custom, "Custom" }
                },
                defaultValue: (long)RFmxNRSemDownlinkMaskType.Standard,
                rangeCheckingEnabled: true,
                hardwareUpdateNeeded: false
                ));

            // Frequency in hertz with a lower bound of 9.5e6 and no upper bound; the 15e6 default
            // passes because 15e6 is at least 9.5e6, whereas 9e6 would be out of range.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.SetAndCommit,
                id: (int)RFmxNRSemAttribute.DeltaFMaximum,
                indexDictionary: Measurement.SubblockOnlyIndexDictionary,
                required: true,
                repeated: false,
                displayName: "Delta F_Max",
                tag: AttributeTag.SEM_DeltaF_Maximum.ToString(),
                folder: MeasurementFolder,
                stateChecker: downlinkChecker,
                defaultValue: 15e6,
                units: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(9.5e6, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                hardwareUpdateNeeded: true
                ));

            // Boolean on/off switch defaulting to true; the Sweep Time attribute below refers to
            // it through its tag string, so the two tags must stay in agreement.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.SetAndCommit,
                id: (int)RFmxNRSemAttribute.SweepTimeAuto,
                indexDictionary: Measurement.SubblockOnlyIndexDictionary,
                required: true,
                repeated: false,
                displayName: "Auto Sweep Time",
                tag: AttributeTag.SEM_SweepTime_Auto.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                hardwareUpdateNeeded: true
                ));

            // The range starts at double.Epsilon, so zero and negative sweep times are out of
            // range while any positive value is allowed; the default is 0.001 seconds, shown
            // through SecondsFormatter, and its state checker is bound to the Auto Sweep Time tag.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.SetAndCommit,
                id: (int)RFmxNRSemAttribute.SweepTimeInterval,
                indexDictionary: Measurement.SubblockOnlyIndexDictionary,
                required: true,
                repeated: false,
                displayName: "Sweep Time",
                tag: AttributeTag.SEM_SweepTime_Interval.ToString(),
                folder: MeasurementFolder,
                stateChecker: new SweepTimeStateChecker(AttributeTag.SEM_SweepTime_Auto.ToString()),
                defaultValue: 0.001,
                units: new DefaultMetricUnitsChecker(Units.Second),
                rangeChecker: new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity),
                formatter: new SecondsFormatter(),
                hardwareUpdateNeeded: true
                ));

            // Defaults to false; Averaging Count and Averaging Type use their own
            // DefaultStateChecker rather than a checker tied to this switch.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.SetAndCommit,
                id: (int)RFmxNRSemAttribute.AveragingEnabled,
                indexDictionary: Measurement.SubblockOnlyIndexDictionary,
                required: true,
                repeated: false,
                displayName: "Averaging Enabled",
                tag: AttributeTag.SEM_Averaging_Enabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: false,
                hardwareUpdateNeeded: true
                ));

            // Count range is 1 through int.MaxValue, so zero is out of range; the default is
            // written as the long 10L even though the range checker is built from int bounds.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.SetAndCommit,
                id: (int)RFmxNRSemAttribute.AveragingCount,
                indexDictionary: Measurement.SubblockOnlyIndexDictionary,
                required: true,
                repeated: false,
                displayName: "Averaging Count",
                tag: AttributeTag.SEM_Averaging_Count.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 10L,
                units: new DefaultMetricUnitsChecker(Units.Unitless),
                rangeChecker: new DefaultIntegerRangeChecker(1, int.MaxValue),
                hardwareUpdateNeeded: true
                ));

            // Five averaging modes with RMS as default; like the other enum descriptors it sets
            // hardwareUpdateNeeded to false.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.SetAndCommit,
                id: (int)RFmxNRSemAttribute.AveragingType,
                indexDictionary: Measurement.SubblockOnlyIndexDictionary,
                required: true,
                repeated: false,
                displayName: "Averaging Type",
                tag: AttributeTag.SEM_Averaging_Type.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                mappings: new Dictionary<long, string>
                {
                    { (long)RFmxNRSemAveragingType.Rms, "RMS" },
                    { (long)RFmxNRSemAveragingType.Log, "Log" },
                    { (long)RFmxNRSemAveragingType.Scalar, "Scalar" },
                    { (long)RFmxNRSemAveragingType.Max, "Max" },
                    { (long)RFmxNRSemAveragingType.Min, "Min" },
                },
                defaultValue: (long)RFmxNRSemAveragingType.Rms,
                rangeCheckingEnabled: true,
                hardwareUpdateNeeded: false
                ));

            // Eight window choices, including None, with Flat Top as default; each display string
            // is the text the user selects, and the driver value is the key.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.SetAndCommit,
                id: (int)RFmxNRSemAttribute.FFTWindow,
                indexDictionary: Measurement.SubblockOnlyIndexDictionary,
                required: true,
                repeated: false,
                displayName: "FFT Window",
                tag: AttributeTag.SEM_FFT_Window.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                mappings: new Dictionary<long, string>
                {
                    { (long)RFmxNRSemFFTWindow.None, "None" },
                    { (long)RFmxNRSemFFTWindow.FlatTop, "Flat Top" },
                    { (long)RFmxNRSemFFTWindow.Hanning, "Hanning" },
                    { (long)RFmxNRSemFFTWindow.Hamming, "Hamming" },
                    { (long)RFmxNRSemFFTWindow.Gaussian, "Gaussian" },
                    { (long)RFmxNRSemFFTWindow.Blackman, "Blackman" },
                    { (long)RFmxNRSemFFTWindow.BlackmanHarris, "Blackman-Harris" },
                    { (long)RFmxNRSemFFTWindow.KaiserBessel, "Kaiser-Bessel" }
                },
                defaultValue: (long)RFmxNRSemFFTWindow.FlatTop,
                rangeCheckingEnabled: true,
                hardwareUpdateNeeded: false
                ));

            // Two choices, with RF Center Frequency as the default entry of the mapping.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.SetAndCommit,
                id: (int)RFmxNRSemAttribute.AmplitudeCorrectionType,
                indexDictionary: Measurement.SubblockOnlyIndexDictionary,
                required: true,
                repeated: false,
                displayName: "Amplitude Correction Type",
                tag: AttributeTag.SEM_AmplitudeCorrectionType.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                mappings: new Dictionary<long, string>
                {
                    { (long)RFmxNRSemAmplitudeCorrectionType.RFCenterFrequency, "RF Center Frequency" },
                    { (long)RFmxNRSemAmplitudeCorrectionType.SpectrumFrequencyBin, "Spectrum Frequency Bin" }
                },
                defaultValue: (long)RFmxNRSemAmplitudeCorrectionType.RFCenterFrequency,
                rangeCheckingEnabled: true,
                hardwareUpdateNeeded: false
                ));

            // Built from a literal numeric id like the enabled attribute rather than a
            // RFmxNRSemAttribute member; boolean defaulting to true with hardwareUpdateNeeded set.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.SetAndCommit,
                id: 9469976,
                indexDictionary: Measurement.SubblockOnlyIndexDictionary,
                required: true,
                repeated: false,
                displayName: "All Traces Enabled",
                tag: AttributeTag.SEM_AllTracesEnabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                hardwareUpdateNeeded: true
                ));

            // Integer limited to the range 1 through 10 with default 1, so a request for 0 or 11
            // threads is outside the range checker's bounds.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.SetAndCommit,
                id: (int)RFmxNRSemAttribute.NumberofAnalysisThreads,
                indexDictionary: Measurement.SubblockOnlyIndexDictionary,
                required: true,
                repeated: false,
                displayName: "Number of Analysis Threads",
                tag: AttributeTag.SEM_NumberofAnalysisThreads.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1L,
                units: new DefaultMetricUnitsChecker(Units.Unitless),
                rangeChecker: new DefaultIntegerRangeChecker(1, 10),
                hardwareUpdateNeeded: true
                ));

            // The caller receives all thirteen descriptors; none are filtered here by link
            // direction, since that choice is left to the state checkers attached above.
            return attributes;
        }

    }

}
