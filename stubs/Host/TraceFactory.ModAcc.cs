// Stand-in for the host framework's trace factory forms the ModAcc measurement calls: a plain replacement written
// from the plug-in's calls, not the real host framework. Each trace holds the subblock collection whose groups
// (and carrier groups) hold the trace data; axis and plot kinds are the host's drawing concern and are not kept.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.Plugin;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static partial class TraceFactory
    {
        public static ITrace CreateModAccTrace(IRepeatedAttributesCollection collection, IEnumerable<IDriverAttribute> attributesDeterminingAvailability, string xAxisLabel, string label, string identifier, AxisType xAxisType, PlotType plotType)
        {
            return CreateTrace(label, identifier, null, attributesDeterminingAvailability, new[] { collection });
        }

        public static ITrace CreateConstellationTrace(IRepeatedAttributesCollection collection, IEnumerable<IDriverAttribute> attributesDeterminingAvailability, string label, string identifier)
        {
            return CreateTrace(label, identifier, null, attributesDeterminingAvailability, new[] { collection });
        }

        public static ITrace CreateInBandEmissionsTrace(IRepeatedAttributesCollection collection, IEnumerable<IDriverAttribute> attributesDeterminingAvailability, string xAxisLabel, string label, string identifier)
        {
            return CreateTrace(label, identifier, null, attributesDeterminingAvailability, new[] { collection });
        }

        public static ITrace CreateSubblockInBandEmissionsTrace(IRepeatedAttributesCollection collection, IEnumerable<IDriverAttribute> attributesDeterminingAvailability, string label, string identifier)
        {
            return CreateTrace(label, identifier, null, attributesDeterminingAvailability, new[] { collection });
        }

        public static ITrace CreateSpectralFlatnessTrace(IRepeatedAttributesCollection collection, IDriverAttribute centerFrequencyAttribute, IDriverAttribute referenceLevelAttribute, IEnumerable<IDriverAttribute> attributesDeterminingAvailability, string label, string identifier)
        {
            return CreateTrace(label, identifier, null, attributesDeterminingAvailability, new[] { collection });
        }
    }
}
