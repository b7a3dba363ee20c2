/*
 * Builds the per-subblock result attributes of the OBW measurement. CreateResultsCollections
 * returns one repeated collection: its "Number of Subblocks" attribute sets how many instances
 * exist, its "Subblock Index" attribute selects one, and CreateSubblockResultsInstance is handed
 * over as the builder of each index's group. Each group holds four double results (occupied
 * bandwidth, absolute power, start and stop frequency), and each result's selector carries its
 * subblock index. Every attribute shares a state checker built from the OBW measurement-enabled
 * tag and sits in the "Subblock" folder.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Obw.Internal
{
    /// <summary>
    /// Stateless apart from two constant strings, so the methods can be called in any order and any
    /// number of times; each call builds new attribute objects.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        #region Public Methods

        /// <summary>
        /// The returned list holds exactly one collection, the subblock results. Adding another
        /// repeated result set means adding another entry here.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            var theMeasurementResultsSet = new List<IRepeatedAttributesCollection>();

            // The collection pairs a count attribute with an index attribute. The count defaults
            // to 1 and is range-limited to 1 through int.MaxValue, so at least one subblock group
            // is expected. The index offers only the entry 0 → "0" with default 0L, and it uses
            // StartOnRead instead of FetchOnDemand. The last argument is the per-index builder
            // defined below.
            theMeasurementResultsSet.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                 AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.RFmxPropertyGroup,
                                                                  UpdateBehavior.FetchOnDemand,
                                                                  9437200,
                                                                  new Dictionary<string, int>() { { "NRSignal", 0 } },
                                                                  true, true,
                                                                  "Number of Subblocks",
                                                                  AttributeTag.OBW_Result_NumberofSubblocks.ToString(),
                                                                  SubblockMeasurementFolder,
                                                                  new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                  1L,
                                                                  new DefaultMetricUnitsChecker(Units.None),
                                                                  new Range(1L, int.MaxValue),
                                                                  true),
                 AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.RFmxPropertyGroup,
                                                                  UpdateBehavior.StartOnRead,
                                                                  0,
                                                                  new Dictionary<string, int>() { { "NRSignal", 0 } },
                                                                  false,
                                                                  true,
                                                                  "Subblock Index",
                                                                  AttributeTag.OBW_Result_SubblockIndex.ToString(),
                                                                  SubblockMeasurementFolder,
                                                                  new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                  new Dictionary<long, string> { { 0, "0" } },
                                                                  0L,
                                                                  true,
                                                                  false
                                                                  ),
                 CreateSubblockResultsInstance)
            );

            return theMeasurementResultsSet;
        }

        /// <summary>
        /// Creates an IRepeatedAttributeGroup for a subblock result index.
        /// </summary>
        /// <returns><see cref="IRepeatedAttributeGroup"/></returns>
        public static IRepeatedAttributeGroup CreateSubblockResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The index received here is the only input that differs between groups; it ends up in
            // each result's selector dictionary.
            var attributes = CreateSubblockResults(index);
            // Capacity 0 because a subblock group has no nested repeated collections.
            var childCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, childCollections);
        }

        /// <summary>
        /// Every result gets the selector {NRSignal 0, NRResult 0, NRsubblockResult index}, so only
        /// the subblock key changes; for index 2 the selector is {NRSignal 0, NRResult 0,
        /// NRsubblockResult 2}. Each result defaults to double.NaN until fetched and has an
        /// unbounded range. Attributes are added in display-independent Add order: bandwidth,
        /// power, start, stop.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockResults(int index)
        {
            var attributes = new List<IDriverAttribute>();

            // Occupied bandwidth, in Hertz and shown through FrequencyFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.RFmxPropertyGroup,
                                                                          UpdateBehavior.FetchOnDemand,
                                                                          9461781,
                                                                          new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRResult", 0 }, { "NRsubblockResult", index } },
                                                                          true,
                                                                          true,
                                                                          "Occupied Bandwidth",
                                                                          AttributeTag.OBW_Results_Subblock_OccupiedBandwidth.ToString(),
                                                                          SubblockMeasurementFolder,
                                                                          new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                          double.NaN,
                                                                          new DefaultMetricUnitsChecker(Units.Hertz),
                                                                          new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                                                                          new FrequencyFormatter(),
                                                                          true));

            // Absolute power, in dBm; it uses LogUnitsFormatter instead of FrequencyFormatter
            // because the value is logarithmic.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.RFmxPropertyGroup,
                                                                          UpdateBehavior.FetchOnDemand,
                                                                          9461782,
                                                                          new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRResult", 0 }, { "NRsubblockResult", index } },
                                                                          true,
                                                                          true,
                                                                          "Absolute Power",
                                                                          AttributeTag.OBW_Results_Subblock_AbsolutePower.ToString(),
                                                                          SubblockMeasurementFolder,
                                                                          new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                          double.NaN,
                                                                          new DefaultMetricUnitsChecker(Units.dBm),
                                                                          new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                                                                          new LogUnitsFormatter(),
                                                                          true));
            // Lower edge of the occupied band, in Hertz, shown through FrequencyFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.RFmxPropertyGroup,
                                                                          UpdateBehavior.FetchOnDemand,
                                                                          9461783,
                new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRResult", 0 }, { "NRsubblockResult", index } },
                                                                          true,
                                                                          true,
                                                                          "Start Frequency",
                                                                          AttributeTag.OBW_Results_Subblock_StartFrequency.ToString(),
                                                                          SubblockMeasurementFolder,
                                                                          new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                          double.NaN,
                                                                          new DefaultMetricUnitsChecker(Units.Hertz),
                                                                          new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                                                                          new FrequencyFormatter(),
                                                                          true));
            // Upper edge of the occupied band, with the same units, formatter and NaN default as
            // the start frequency.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.RFmxPropertyGroup,
                                                                          UpdateBehavior.FetchOnDemand,
                                                                          9461784,
new Dictionary<string, int>() { { "NRSignal", 0 }, { "NRResult", 0 }, { "NRsubblockResult", index } },
                                                                          true,
                                                                          true,
                                                                          "Stop Frequency",
                                                                          AttributeTag.OBW_Results_Subblock_StopFrequency.ToString(),
                                                                          SubblockMeasurementFolder,
                                                                          new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                          double.NaN,
                                                                          new DefaultMetricUnitsChecker(Units.Hertz),
                                                                          new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                                                                          new FrequencyFormatter(),
                                                                          true));

            return attributes;
        }
        #endregion

        #region CONFIG Properties

        /// <summary>
        /// Tag string given to every MeasurementResultStateChecker in this class. A change here
        /// alters which setting decides the state of all subblock results.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.OBW_MeasurementEnabled.ToString();


        #endregion


        #region CONFIG Tags

  
       
        /// <summary>
        /// Folder shared by the count, the index and all four per-subblock results.
        /// </summary>
        private const string SubblockMeasurementFolder = "Subblock";

        #endregion
    }
}
