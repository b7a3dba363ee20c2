/*
 * Builds the attribute definitions for the power-vs-time measurement as a new list on each call.
 * Measurement.CreateAttributes returns this list and looks up the enabled attribute in it by its
 * PVT_MeasurementEnabled tag. Measurement also refers to the method, averaging-enabled and
 * averaging-count attributes by tag, so renaming a tag here changes what those lookups find. Every
 * entry is read-write measured, updates per signal and mode, depends on "NRSignal" with value 0,
 * is visible, does not set makesMeasurementDirty, and sits in the same display folder.
 */
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.RFmx.NRMX.Fx45;
using System.Collections.Generic;

 namespace NationalInstruments.InstrumentFramework.RFmx.NR.Pvt.Internal
{
    /// <summary>
    /// Stateless factory with one method; each call builds new attribute objects rather than
    /// reusing earlier ones.
    /// </summary>
    static class MeasurementAttributes
    {
        /// <summary>
        /// Folder name that every attribute in the list passes as its measurementFolder, so they
        /// are grouped together for display.
        /// </summary>
        private const string MeasurementFolder = "Power vs Time";

        /// <summary>
        /// Creates the power vs time measurement attributes.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // Keyed to the LinkDirection attribute tag and the Downlink value. Only the Auto
            // Measurement Interval attribute uses it; every other entry gets a
            // DefaultStateChecker.
            LinkDirectionStateChecker linkDirectionChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink);

            // The insertion order below is the order callers see. Measurement finds the enabled
            // attribute by tag, not by position.
            var attributeCollection = new List<IDriverAttribute>();
            // The identifier comes from Measurement.MeasurementEnabledAttributeIdentifier, and the
            // attributeForGetOrSet literal is the same number (9474048). Changing one without the
            // other makes them differ.
            attributeCollection.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
                AttributeAccess.ReadWriteMeasured, //access 
                UpdateBehavior.PerSignalAndMode, //update 
                Measurement.MeasurementEnabledAttributeIdentifier, //identifier
                9474048, // attributeForGetOrSet
                new Dictionary<string, int> { { "NRSignal", default(int) } }, //dependencies 
                true, //visible
                false, //makesMeasurementDirty
                Measurement.MeasurementName, //displayName
                AttributeTag.PVT_MeasurementEnabled.ToString(), //attributeTag
                MeasurementFolder, //measurementFolder
                new DefaultStateChecker(),  //stateChecker
                false));
            // The enum map keys are PvtMeasurementMethod values cast to long, and the default uses
            // the same cast, so the default matches a key. Normal is the default; the only other
            // choice is Dynamic Range.
            attributeCollection.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWriteMeasured, //access 
                UpdateBehavior.PerSignalAndMode, //update 
                9474050, //identifier
                new Dictionary<string, int> { { "NRSignal", default(int) } }, //dependencies 
                true, //visible
                false, //makesMeasurementDirty
                "Meas Method", // displayName
                AttributeTag.PVT_MeasurementMethod.ToString(), // attributeTag
                MeasurementFolder, //measurementFolder
                new DefaultStateChecker(),  //stateChecker
                new Dictionary<long, string>() { { (long)PvtMeasurementMethod.Normal, "Normal" }, { (long)PvtMeasurementMethod.DynamicRange, "Dynamic Range" } }, //enumTypes
                (long)PvtMeasurementMethod.Normal, //defaultValue
                true, // makeResultDirtyOnChange
                false)); // readabilityOnly
            // Averaging is off by default. Passing true for trueIsEnabled ties the true value to
            // the enabled state.
            attributeCollection.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWriteMeasured, //access 
                UpdateBehavior.PerSignalAndMode, //update 
                9474051, //identifier
                new Dictionary<string, int> { { "NRSignal", default(int) } }, //dependencies 
                true, //visible
                false, //makesMeasurementDirty
                "Averaging Enabled", // displayName
                AttributeTag.PVT_Averaging_Enabled.ToString(), // attributeTag
                MeasurementFolder, //measurementFolder
                new DefaultStateChecker(),  //stateChecker
                false, //defaultValue
                true)); // trueIsEnabled
            // The range checker allows 1 through int.MaxValue, so a count of 0 or any negative
            // value is out of range. The default of 10 lies inside that range.
            attributeCollection.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWriteMeasured, //access 
                UpdateBehavior.PerSignalAndMode, //update 
                9474052, //identifier
                new Dictionary<string, int> { { "NRSignal", default(int) } }, //dependencies 
                true, //visible
                false, //makesMeasurementDirty
                "Averaging Count", // displayName
                AttributeTag.PVT_Averaging_Count.ToString(), // attributeTag
                MeasurementFolder, //measurementFolder
                new DefaultStateChecker(),  //stateChecker
                10, // defaultValue
                new DefaultMetricUnitsChecker(Units.None), //unitsChecker
                new DefaultIntegerRangeChecker(1, int.MaxValue), //rangeChecker
                true)); // makeResultDirtyOnChange
            // Uses the same pattern as the measurement method enum, with PvtAveragingType values
            // cast to long as keys. RMS is the default and Log is the only other entry.
            attributeCollection.Add(AttributeFactory.CreateEnumAttribute<long>(
               AttributeAccess.ReadWriteMeasured, //access 
               UpdateBehavior.PerSignalAndMode, //update 
               9474053, //identifier
               new Dictionary<string, int> { { "NRSignal", default(int) } }, //dependencies 
               true, //visible
               false, //makesMeasurementDirty
               "Averaging Type", // displayName
               AttributeTag.PVT_Averaging_Type.ToString(), // attributeTag
               MeasurementFolder, //measurementFolder
               new DefaultStateChecker(),  //stateChecker
               new Dictionary<long, string>() { { (long)PvtAveragingType.Rms, "RMS" }, { (long)PvtAveragingType.Log, "Log" } }, //enumTypes
               (long)PvtAveragingType.Rms, //defaultValue
               true, // makeResultDirtyOnChange
               false)); // readabilityOnly
            // Takes values in seconds from 0 to 0.0001 and starts at 0, the lower bound.
            // SecondsFormatter is the formatter passed for display.
            attributeCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWriteMeasured, //access 
                UpdateBehavior.PerSignalAndMode, //update 
                9474055, //identifier
                new Dictionary<string, int> { { "NRSignal", default(int) } }, //dependencies 
                true, //visible
                false, //makesMeasurementDirty
                "OFF Power Exclusion Before", // displayName
                AttributeTag.PVT_OFFPowerExclusionBefore.ToString(), // attributeTag
                MeasurementFolder, //measurementFolder
                new DefaultStateChecker(),  //stateChecker
                0, // defaultValue
                new DefaultMetricUnitsChecker(Units.Second), //unitsChecker
                new DefaultDoubleRangeChecker(0, 0.0001), //rangeChecker
                new SecondsFormatter(), // formatter
                true)); // makeResultDirtyOnChange
            // Matches the "Before" attribute in units, range, default and formatter. Only the
            // identifier, display name and tag differ.
            attributeCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWriteMeasured, //access 
                UpdateBehavior.PerSignalAndMode, //update 
                9474056, //identifier
                new Dictionary<string, int> { { "NRSignal", default(int) } }, //dependencies 
                true, //visible
                false, //makesMeasurementDirty
                "OFF Power Exclusion After", // displayName
                AttributeTag.PVT_OFFPowerExclusionAfter.ToString(), // attributeTag
                MeasurementFolder, //measurementFolder
                new DefaultStateChecker(),  //stateChecker
                0, // defaultValue
                new DefaultMetricUnitsChecker(Units.Second), //unitsChecker
                new DefaultDoubleRangeChecker(0, 0.0001), //rangeChecker
                new SecondsFormatter(), // formatter
                true)); // makeResultDirtyOnChange
            // Built with CreateBooleanAttribute instead of the boolean-enum factory used for the
            // averaging and auto-interval flags, so it takes no trueIsEnabled argument. Its
            // default is true.
            attributeCollection.Add(AttributeFactory.CreateBooleanAttribute(
                AttributeAccess.ReadWriteMeasured, //access 
                UpdateBehavior.PerSignalAndMode, //update 
                9474057, //identifier
                new Dictionary<string, int> { { "NRSignal", default(int) } }, //dependencies 
                true, //visible
                false, //makesMeasurementDirty
                "All Traces Enabled", // displayName
                AttributeTag.PVT_AllTracesEnabled.ToString(), // attributeTag
                MeasurementFolder, //measurementFolder
                new DefaultStateChecker(),  //stateChecker
                true, // defaultValue
                true)); // makeResultDirtyOnChange

            // The range checker limits the thread count to 1 through 10. The default of 1 is the
            // lowest allowed value.
            attributeCollection.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWriteMeasured, //access 
                UpdateBehavior.PerSignalAndMode, //update 
                9474059, //identifier
                new Dictionary<string, int> { { "NRSignal", default(int) } }, //dependencies 
                true, //visible
                false, //makesMeasurementDirty
                "Number of Analysis Threads", // displayName
                AttributeTag.PVT_NumberofAnalysisThreads.ToString(), // attributeTag
                MeasurementFolder, //measurementFolder
                new DefaultStateChecker(),  //stateChecker
                1, // defaultValue
                new DefaultMetricUnitsChecker(Units.None), //unitsChecker
                new DefaultIntegerRangeChecker(1, 10), //rangeChecker
                true)); // makeResultDirtyOnChange
            // Unlike every other entry, this one uses the link-direction checker built at the top
            // of the method. It defaults to true, with true counted as enabled.
            attributeCollection.Add(AttributeFactory.CreateBooleanEnumAttribute(
               AttributeAccess.ReadWriteMeasured, //access 
               UpdateBehavior.PerSignalAndMode, //update 
               9474068, //identifier
               new Dictionary<string, int> { { "NRSignal", default(int) } }, //dependencies 
               true, //visible
               false, //makesMeasurementDirty
               "Auto Measurement Interval", // displayName
               AttributeTag.PVT_Auto_Measurement_Interval.ToString(), // attributeTag
               MeasurementFolder, //measurementFolder
               linkDirectionChecker, //stateChecker
               true, //defaultValue
               true)); // trueIsEnabled
            // Its state checker is keyed to the Auto Measurement Interval tag with false, which
            // links this attribute's state to that flag. Its default of 0.01 s is the upper end of
            // its 0 to 0.01 s range.
            attributeCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWriteMeasured, //access 
                UpdateBehavior.PerSignalAndMode, //update 
                9474069, //identifier
                new Dictionary<string, int> { { "NRSignal", default(int) } }, //dependencies 
                true, //visible
                false, //makesMeasurementDirty
                "Meas Interval", // displayName
                AttributeTag.PVT_Measurement_Interval.ToString(), // attributeTag
                MeasurementFolder, //measurementFolder
                new AutoAttributeStateChecker(AttributeTag.PVT_Auto_Measurement_Interval.ToString(), false), //stateChecker
                0.01, //defaultValue
                new DefaultMetricUnitsChecker(Units.Second), //unitsChecker
                new DefaultDoubleRangeChecker(0, 0.01), //rangeChecker
                new SecondsFormatter(), // formatter
                true)); // makeResultDirtyOnChange
            // Returns the list as IEnumerable. Each identifier in it is distinct, and the first
            // entry is the enabled attribute.
            return attributeCollection;
        }
        
    }
}
