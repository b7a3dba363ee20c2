// Stand-in for the host framework's attribute factory: the argument forms of the power vs time measurement (results
// named selectors, description, folderName, valueMap ...; waveform traces with their units and a default value). A
// plain replacement written from the plug-in's calls, not the real host framework. The result forms take the
// description fifth, where positional callers pass a flag, so positional calls never reach them.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static partial class AttributeFactory
    {
        // ---- Results: (access, behaviour, id, selectors, then named: description, tag, folderName, stateChecker, ...) ----

        public static IRFmxAttribute CreateIntegerCoercibleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selectors, string description, string tag, string folderName, IStateChecker stateChecker, long defaultValue, IUnitsChecker units, IRangeChecker rangeChecker, bool hasInstances, bool isUserCoercible, bool isSpecificationBasedDefault)
        {
            return new IntegerAttribute(access.Access, updateBehavior, attributeId, selectors, description, tag, folderName, stateChecker, defaultValue, units, rangeChecker);
        }

        public static EnumAttribute<T> CreateEnumAttribute<T>(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selectors, string description, string tag, string folderName, IStateChecker stateChecker, IDictionary<T, string> valueMap, T defaultValue, bool isUserCoercible, bool isUserFetchable, bool isSpecificationBasedDefault, bool isSpecificationInitialValue)
        {
            return new EnumAttribute<T>(access.Access, updateBehavior, attributeId, selectors, description, tag, folderName, stateChecker, valueMap, defaultValue);
        }

        public static IRFmxAttribute CreateDoubleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selectors, string description, string tag, string folderName, IStateChecker stateChecker, double defaultValue, IUnitsChecker units, IRangeChecker rangeChecker, IDoubleFormatter doubleFormatter, bool isUserCoercible, bool isUserFetchable, bool isSpecificationInitialValue)
        {
            return new DoubleAttribute(access.Access, updateBehavior, attributeId, selectors, description, tag, folderName, stateChecker, defaultValue, units, rangeChecker, doubleFormatter);
        }

        // ---- Traces ----

        /// <summary>A waveform with the units it is drawn in by default and the value shown where it has no point.</summary>
        public static IRFmxAttribute CreateFloatWaveformAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool isResult, string displayName, string tag, string folder, IStateChecker stateChecker, FetchAnalogWaveformDelegate fetchAnalogWaveform, IUnitsChecker unitsChecker, Units defaultUnits, double defaultValue)
        {
            return new FloatWaveformAttribute(access.Access, updateBehavior, selector, displayName, tag, folder, stateChecker, fetchAnalogWaveform, unitsChecker);
        }
    }
}
