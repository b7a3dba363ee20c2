/*
 * Builds the read-write configuration attributes for the Chp measurement, each made through
 * AttributeFactory from an identifier, display name, tag, folder and state checker, plus a
 * default, units, range and formatter where the setting needs them. Every entry is indexed by an
 * NRSignal tag, is a repeated capability and has no list access. Sweep Time and RBW get state
 * checkers built from the tag of their matching Auto toggle, so each pair is linked by tag
 * strings, not by shared objects. Each call returns a new list with new checker objects, so
 * callers never share instances between calls.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Chp.Internal
{
    /// <summary>
    /// The class has no instance state; its single method rebuilds the whole attribute set on every
    /// call.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Folder name that groups every setting here; MeasurementResults uses the same literal, so
        /// settings and results land in one folder.
        /// </summary>
        private const string MeasurementFolder = "Chp";

        /// <summary>
        /// Returns the attributes in a fixed order: the enable flag, sweep time, RBW, averaging,
        /// FFT window, amplitude correction, traces, threads, and integration bandwidth last. Any
        /// caller that relies on position depends on this order.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            var attributes = new List<IDriverAttribute>();
            // The identifier, name and tag come first here, and the name and tag are passed
            // positionally after named arguments, which C# allows only when each one sits at its
            // parameter's own position. Unlike the other entries, this call passes no default
            // value.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache, Measurement.MeasurementEnabledAttributeIdentifier,
                att: 9449472,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                Measurement.MeasurementName,
                AttributeTag.CHP_MeasurementEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                isInterchangeCheckExcluded: false));

            // Auto Sweep Time defaults to true; the same tag string builds the Sweep Time state
            // checker below, so changing the CHP_SweepTime_Auto tag changes both.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache,
                att: 9449474,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                attributeName: "Auto Sweep Time",
                attributeTag: AttributeTag.CHP_SweepTime_Auto.ToString(),
                attributeFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                dependsOnState: true));

            // Sweep Time is in seconds with a default of 0.001, that is 1 ms. The lower bound
            // double.Epsilon is the smallest positive double, so 0 and negative times fall outside
            // the range while any positive value is accepted. Its state checker gets the Auto
            // Sweep Time tag, which ties this value to that toggle.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache,
                att: 9449475,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                attributeName: "Sweep Time",
                attributeTag: AttributeTag.CHP_SweepTime_Interval.ToString(),
                attributeFolder: MeasurementFolder,
                stateChecker: new SweepTimeStateChecker(AttributeTag.CHP_SweepTime_Auto.ToString()),
                defaultValue: 0.001,
                units: new DefaultMetricUnitsChecker(Units.Seconds),
                range: new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity),
                formatter: new SecondsFormatter(),
                dependsOnState: true));

            // Auto RBW defaults to true and, as with Auto Sweep Time, its tag feeds the state
            // checker of the explicit RBW value that follows.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache,
                att: 9449481,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                attributeName: "Auto RBW",
                attributeTag: AttributeTag.CHP_RBWFilter_AutoBandwidth.ToString(),
                attributeFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                dependsOnState: true));

            // RBW is in hertz with a default of 30e3, that is 30 kHz, accepted from 1 Hz upward
            // with no upper limit and shown through FrequencyFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache,
                att: 9449482,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                attributeName: "RBW",
                attributeTag: AttributeTag.CHP_RBWFilter_Bandwidth.ToString(),
                attributeFolder: MeasurementFolder,
                stateChecker: new RBWStateChecker(AttributeTag.CHP_RBWFilter_AutoBandwidth.ToString()),
                defaultValue: 30e3,
                units: new DefaultMetricUnitsChecker(Units.Hertz),
                range: new DefaultDoubleRangeChecker(1d, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                dependsOnState: true));

            // The map keys are the stored values and the strings are the choices shown to the
            // user; the default 0L selects "FFT Based".
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache,
                att: 9449483,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                attributeName: "RBW Filter Type",
                attributeTag: AttributeTag.CHP_RBWFilter_Type.ToString(),
                attributeFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                valueSetMap: new Dictionary<long, string>
                {
                    { 0L, "FFT Based" },
                    { 1L, "Gaussian" },
                    { 2L, "Flat" },
                },
                defaultValue: 0L,
                dependsOnState: true,
                isInterchangeCheckExcluded: false));

            // Averaging defaults to false; the count and type that follow carry their own literal
            // defaults regardless of this flag.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache,
                att: 9449485,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                attributeName: "Averaging Enabled",
                attributeTag: AttributeTag.CHP_Averaging_Enabled.ToString(),
                attributeFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: false,
                dependsOnState: true));

            // Averaging Count has no unit, defaults to 10 and is accepted from 1 to int.MaxValue,
            // so a count of 0 falls outside the range.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache,
                att: 9449486,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                attributeName: "Averaging Count",
                attributeTag: AttributeTag.CHP_Averaging_Count.ToString(),
                attributeFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 10L,
                units: new DefaultMetricUnitsChecker(Units.None),
                range: new DefaultIntegerRangeChecker(1L, int.MaxValue),
                dependsOnState: true));

            // Averaging Type defaults to 0L, which selects "RMS" from the five mapped modes.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache,
                att: 9449488,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                attributeName: "Averaging Type",
                attributeTag: AttributeTag.CHP_Averaging_Type.ToString(),
                attributeFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                valueSetMap: new Dictionary<long, string>
                {
                    { 0L, "RMS" },
                    { 1L, "Log" },
                    { 2L, "Scalar" },
                    { 3L, "Max" },
                    { 4L, "Min" },
                },
                defaultValue: 0L,
                dependsOnState: true,
                isInterchangeCheckExcluded: false));

            // FFT Window is the only enum in this list whose default is not 0L: 1L selects "Flat
            // Top" rather than "None".
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache,
                att: 9449489,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                attributeName: "FFT Window",
                attributeTag: AttributeTag.CHP_FFT_Window.ToString(),
                attributeFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                valueSetMap: new Dictionary<long, string>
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
                dependsOnState: true,
                isInterchangeCheckExcluded: false));

            // Amplitude Correction Type has two choices and defaults to 0L, "RF Center Frequency".
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache,
                att: 9449490,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                attributeName: "Amplitude Correction Type",
                attributeTag: AttributeTag.CHP_AmplitudeCorrectionType.ToString(),
                attributeFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                valueSetMap: new Dictionary<long, string>
                {
                    { 0L, "RF Center Frequency" },
                    { 1L, "Spectrum Frequency Bin" },
                },
                defaultValue: 0L,
                dependsOnState: true,
                isInterchangeCheckExcluded: false));

            // Unlike the Auto and averaging flags, which use CreateBooleanEnumAttribute, All
            // Traces Enabled is made with CreateBooleanAttribute; it defaults to true.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache,
                att: 9449491,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                attributeName: "All Traces Enabled",
                attributeTag: AttributeTag.CHP_AllTracesEnabled.ToString(),
                attributeFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                dependsOnState: true));

            // Number of Analysis Threads has no unit, defaults to 1 and is bounded from 1 to 10,
            // so a value such as 12 falls outside the range.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache,
                att: 9449492,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                attributeName: "Number of Analysis Threads",
                attributeTag: AttributeTag.CHP_NumberofAnalysisThreads.ToString(),
                attributeFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1L,
                units: new DefaultMetricUnitsChecker(Units.None),
                range: new DefaultIntegerRangeChecker(1L, 10L),
                dependsOnState: true));

            // Integration Bandwidth Type defaults to 0L, "Signal Bandwidth", with "Channel
            // Bandwidth" as the other choice.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreCache,
                att: 9449476,
                appendedTags: new Dictionary<string, int>
                {
                    { "NRSignal", 0 },
                },
                repeatedCapability: true,
                allowListAccess: false,
                attributeName: "Integration Bandwidth Type",
                attributeTag: AttributeTag.CHP_IntegrationBandwidthType.ToString(),
                attributeFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                valueSetMap: new Dictionary<long, string>
                {
                    { 0L, "Signal Bandwidth" },
                    { 1L, "Channel Bandwidth" },
                },
                defaultValue: 0L,
                dependsOnState: true,
                isInterchangeCheckExcluded: false));
            // The list is new on each call, so a caller that adds to or removes from it does not
            // affect later calls.
            return attributes;
        }
    }
}
