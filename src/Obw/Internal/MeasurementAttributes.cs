/*
 * Builds the non-repeated settings of the OBW measurement for an NR signal: a single static method
 * creates a new list, adds one attribute per setting through AttributeFactory, and returns it.
 * Each entry pairs a driver attribute ID with a display name, an AttributeTag string, the Obw data
 * group and its checkers. Auto/manual pairs are linked by tag strings: the Auto RBW and Auto Sweep
 * Time tags are handed to the state checkers of RBW and Sweep Time below. The Auto Span tag is
 * read by the Span attribute built per subblock in MeasurementRepeatedAttributesCollections.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Obw.Internal
{
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Every attribute in this list passes this as its dataGroup, so all of them fall into one
        /// Obw group; the per-subblock Span attribute uses a separate Subblock folder.
        /// </summary>
        private const string MeasurementFolder = "Obw";

        /// <summary>
        /// A new list and new checker and formatter objects are created on each call, so no
        /// attribute instance is shared between calls. The order of the Add calls sets the order of
        /// the returned sequence, and that order does not follow the driver attribute IDs.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            var measurementAttributes = new List<IDriverAttribute>();

            // Unlike the others, this entry also takes an attributeId and a measurementName from
            // Measurement. Like every entry here, its expectedInstances names only NRSignal 0 and
            // carries no subblock index.
            measurementAttributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                attributeId: Measurement.MeasurementEnabledAttributeIdentifier,
                driverAttributeId: 9461760,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                measurementName: Measurement.MeasurementName,
                tag: AttributeTag.OBW_MeasurementEnabled.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new DefaultStateChecker()));

            // Its tag string is passed to the RBW attribute's RBWStateChecker below, so renaming
            // this tag means changing both places.
            measurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461766,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "Auto RBW",
                tag: AttributeTag.OBW_RBWFilter_AutoBandwidth.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                nameOfFalseForDisplay: true));

            // The default of 10000 Hz is shown through FrequencyFormatter, and the range runs from
            // 1 Hz upward with no ceiling, so 0.5 Hz falls outside it. The state checker receives
            // the Auto RBW tag rather than DefaultStateChecker.
            measurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461767,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "RBW",
                tag: AttributeTag.OBW_RBWFilter_Bandwidth.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new RBWStateChecker(AttributeTag.OBW_RBWFilter_AutoBandwidth.ToString()),
                defaultValue: 10000,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(1, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                readOnlyWhenCommain: true));

            // The mappings pair each stored long value with its display text; the default 1L is
            // one of the keys and selects "Gaussian", not the 0L "FFT Based" entry.
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461768,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "RBW Filter Type",
                tag: AttributeTag.OBW_RBWFilter_Type.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                mappings: new Dictionary<long, string>()
                {
                    { 0L, "FFT Based" },
                    { 1L, "Gaussian" },
                    { 2L, "Flat" },
                },
                defaultValue: 1L,
                readOnlyWhenCommain: true,
                readOnlyInNonCommaIdleState: false));

            // Pairs with Sweep Time below, whose SweepTimeStateChecker is built with this tag
            // string.
            measurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461769,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "Auto Sweep Time",
                tag: AttributeTag.OBW_SweepTime_Auto.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                nameOfFalseForDisplay: true));

            // The default 1e-3 s is one millisecond. The lower bound double.Epsilon is the
            // smallest positive double, so zero and negative times fall outside the range while
            // any positive time lies within it.
            measurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461770,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "Sweep Time",
                tag: AttributeTag.OBW_SweepTime_Interval.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new SweepTimeStateChecker(AttributeTag.OBW_SweepTime_Auto.ToString()),
                defaultValue: 1e-3,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Seconds),
                rangeChecker: new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity),
                formatter: new SecondsFormatter(),
                readOnlyWhenCommain: true));

            // Averaging Count and Averaging Type below use DefaultStateChecker and are not given
            // this tag, unlike the RBW and Sweep Time pairs.
            measurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461771,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "Averaging Enabled",
                tag: AttributeTag.OBW_Averaging_Enabled.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: false,
                nameOfFalseForDisplay: true));

            // Unitless count from 1 up to int.MaxValue with a default of 10, so a count of 0 falls
            // outside the range.
            measurementAttributes.Add(AttributeFactory.CreateIntegerAttribute(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461772,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "Averaging Count",
                tag: AttributeTag.OBW_Averaging_Count.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 10,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(1, int.MaxValue),
                readOnlyWhenCommain: true));

            // Five keys, 0L to 4L; the default 0L selects "RMS".
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461774,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "Averaging Type",
                tag: AttributeTag.OBW_Averaging_Type.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                mappings: new Dictionary<long, string>()
                {
                    { 0L, "RMS" },
                    { 1L, "Log" },
                    { 2L, "Scalar" },
                    { 3L, "Max" },
                    { 4L, "Min" },
                },
                defaultValue: 0L,
                readOnlyWhenCommain: true,
                readOnlyInNonCommaIdleState: false));

            // This tag is consumed elsewhere, by the per-subblock Span attribute's
            // AutoAttributeStateChecker. Its ID 9461786 sits between 9461774 and 9461775 in list
            // order, so IDs have to be checked entry by entry.
            measurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461786,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "Auto Span",
                tag: AttributeTag.OBW_Span_Auto.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                nameOfFalseForDisplay: true));

            // Eight keys, 0L to 7L; the default 1L selects "Flat Top", not the "None" entry at 0L.
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461775,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "FFT Window",
                tag: AttributeTag.OBW_FFT_Window.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                mappings: new Dictionary<long, string>()
                {
                    { 0L, "None" },
                    { 1L, "Flat Top" },
                    { 2L, "Hanning" },
                    { 3L, "Hamming" },
                    { 4L, "Gaussian" },
                    { 5L, "Blackman" },
                    { 6L, "Blackman-Harris" },
                    { 7L, "Kaiser-Bessel" },
                },
                defaultValue: 1L,
                readOnlyWhenCommain: true,
                readOnlyInNonCommaIdleState: false));

            // Two keys; the default 0L selects "RF Center Frequency".
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461777,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "Amplitude Correction Type",
                tag: AttributeTag.OBW_AmplitudeCorrectionType.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                mappings: new Dictionary<long, string>()
                {
                    { 0L, "RF Center Frequency" },
                    { 1L, "Spectrum Frequency Bin" },
                },
                defaultValue: 0L,
                readOnlyWhenCommain: true,
                readOnlyInNonCommaIdleState: false));

            // This uses driverAttributeId 9461778, its own driver attribute, apart from the
            // measurement-enabled attribute above.
            measurementAttributes.Add(AttributeFactory.CreateBooleanAttribute(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461778,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "All Traces Enabled",
                tag: AttributeTag.OBW_AllTracesEnabled.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                readOnlyWhenCommain: true));

            // Thread count is bounded from 1 to 10 with a default of 1, so 11 falls outside the
            // range.
            measurementAttributes.Add(AttributeFactory.CreateIntegerAttribute(
                attributeAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.DynamicTuning,
                driverAttributeId: 9461779,
                expectedInstances: new Dictionary<string, int> { { "NRSignal", 0 } },
                visibleToUser: true,
                obsolete: false,
                displayName: "Number Analysis Threads",
                tag: AttributeTag.OBW_NumberofAnalysisThreads.ToString(),
                dataGroup: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(1, 10),
                readOnlyWhenCommain: true));

            // The list is returned as IEnumerable, so callers get the entries in the order they
            // were added.
            return measurementAttributes;
        }
    }
}
