// Stand-in for the host framework's attribute factory: the argument forms of the adjacent channel power measurement
// (settings named accessType, returnValue, selectorToIndexMap ...; results with hasPersistedValue and
// hasRuntimeValue; traces named attributeAccess, selectors, driverTag ...). A plain replacement written from the
// plug-in's calls, not the real host framework. The forms called only with named arguments put a parameter that
// positional callers never pass first (or the selector last), so positional calls never reach them.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static partial class AttributeFactory
    {
        /// <summary>The measurement's on/off switch, off by default, written and read under the driver attribute id (the second id); the first is the host's measurement id.</summary>
        public static IRFmxAttribute CreateMeasurementEnabledAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, int driverAttributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string displayName, string tag, string folder, IStateChecker stateChecker, bool isInterchangeCheckExcluded)
        {
            return new BooleanAttribute(access.Access, updateBehavior, driverAttributeId, selector, displayName, tag, folder, stateChecker, false);
        }

        // ---- Settings called with named arguments only: (accessType | accessBehavior, updateBehavior, returnValue, selectorToIndexMap | selectorString, ...) ----

        public static IRFmxAttribute CreateIntegerCoercibleAttribute(UpdateBehavior updateBehavior, AccessArgument accessType, int returnValue, bool visibility, bool hasAutoMode, string displayName, string attributeTag, string folderName, IStateChecker stateChecker, long defaultValue, IUnitsChecker coerceChecker, IRangeChecker range, bool muxable, IDictionary<string, int> selectorToIndexMap)
        {
            return new IntegerAttribute(accessType.Access, updateBehavior, returnValue, selectorToIndexMap, displayName, attributeTag, folderName, stateChecker, defaultValue, coerceChecker, range);
        }

        public static IRFmxAttribute CreateIntegerAttribute(UpdateBehavior updateBehavior, AccessArgument accessType, int returnValue, bool visibility, bool hasAutoMode, string displayName, string attributeTag, string folderName, IStateChecker stateChecker, long defaultValue, IUnitsChecker coerceChecker, IRangeChecker rangeChecker, bool muxable, IDictionary<string, int> selectorToIndexMap)
        {
            return new IntegerAttribute(accessType.Access, updateBehavior, returnValue, selectorToIndexMap, displayName, attributeTag, folderName, stateChecker, defaultValue, coerceChecker, rangeChecker);
        }

        public static IRFmxAttribute CreateDoubleAttribute(UpdateBehavior updateBehavior, AccessArgument accessType, int returnValue, bool visibility, bool hasAutoMode, string displayName, string attributeTag, string folderName, IStateChecker stateChecker, double defaultValue, IUnitsChecker coerceChecker, IRangeChecker rangeChecker, IDoubleFormatter formatter, bool muxable, IDictionary<string, int> selectorToIndexMap = null, IDictionary<string, int> selectorString = null)
        {
            return new DoubleAttribute(accessType.Access, updateBehavior, returnValue, selectorToIndexMap ?? selectorString, displayName, attributeTag, folderName, stateChecker, defaultValue, coerceChecker, rangeChecker, formatter);
        }

        public static EnumAttribute<T> CreateEnumAttribute<T>(UpdateBehavior updateBehavior, int returnValue, bool visibility, bool hasAutoMode, string displayName, string attributeTag, string folderName, IStateChecker stateChecker, IDictionary<T, string> returnValueToDisplayNameMap, T defaultValue, bool muxable, bool showInBrowser, AttributeAccess? accessType = null, AttributeAccessBehavior? accessBehavior = null, IDictionary<string, int> selectorToIndexMap = null, IDictionary<string, int> selectorString = null)
        {
            var access = accessType.HasValue ? (AccessArgument)accessType.Value : (AccessArgument)accessBehavior.GetValueOrDefault();
            return new EnumAttribute<T>(access.Access, updateBehavior, returnValue, selectorToIndexMap ?? selectorString, displayName, attributeTag, folderName, stateChecker, returnValueToDisplayNameMap, defaultValue);
        }

        /// <summary>
        /// The Auto switch of a setting that shares its id: on (the default) lets the instrument choose the
        /// value, and AutoRepeatedAttributeStateChecker then keeps the value setting read-only. The host keeps
        /// the switch; the value setting beside it is what goes to the instrument, under the id both are given (the switch keeps none).
        /// </summary>
        public static IRFmxAttribute CreateAutoAttribute(UpdateBehavior updateBehavior, AccessArgument accessType, int returnValue, IDictionary<string, int> selectorToIndexMap, string displayName, string attributeTag, string folderName, IStateChecker stateChecker, bool muxable)
        {
            return new BooleanAttribute(accessType.Access, updateBehavior, 0, selectorToIndexMap, displayName, attributeTag, folderName, stateChecker, true)
            {
                HasDriverValue = false,
            };
        }

        // ---- Results: form A with hasPersistedValue last, or hasRuntimeValue and isObservable in positions five and six ----

        public static IRFmxAttribute CreateIntegerCoercibleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string displayName, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, PersistedValueFlag hasPersistedValue)
        {
            return new IntegerAttribute(access.Access, updateBehavior, attributeId, selector, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        public static IRFmxAttribute CreateDoubleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string displayName, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, IDoubleFormatter formatter, PersistedValueFlag hasPersistedValue)
        {
            return new DoubleAttribute(access.Access, updateBehavior, attributeId, selector, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);
        }

        public static IRFmxAttribute CreateDoubleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string displayName, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, PersistedValueFlag hasPersistedValue)
        {
            return new DoubleAttribute(access.Access, updateBehavior, attributeId, selector, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, null);
        }

        public static EnumAttribute<T> CreateEnumAttribute<T>(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, RuntimeValueFlag hasRuntimeValue, bool isObservable, string displayName, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> valueNames, T defaultValue, bool controlDriverDefaultToModeDefault, bool useAsEnumStrings)
        {
            return new EnumAttribute<T>(access.Access, updateBehavior, attributeId, selector, displayName, tag, folder, stateChecker, valueNames, defaultValue);
        }

        // ---- Traces called with named arguments only ----

        public static IRFmxAttribute CreateFloatSpectrumAttribute(UpdateBehavior updateBehavior, AccessArgument attributeAccess, int autoUpdateTimeout, IDictionary<string, int> selectors, bool isResult, string displayName, string driverTag, string iviTag, IStateChecker stateChecker, FetchSpectrumDelegate fetchSpectrum, IUnitsChecker unitsChecker)
        {
            return new FloatSpectrumAttribute(attributeAccess.Access, updateBehavior, selectors, displayName, driverTag, iviTag, stateChecker, fetchSpectrum, unitsChecker);
        }

        public static IRFmxAttribute CreateFloatSpectrumArrayAttribute(AccessArgument attributeAccess, UpdateBehavior updateBehavior, int autoUpdateTimeout, IDictionary<string, int> selectors, bool isResult, string displayName, string driverTag, string iviTag, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchSpectrumArrayDelegate fetchSpectrumArray, IUnitsChecker unitsChecker)
        {
            return new FloatSpectrumArrayAttribute(attributeAccess.Access, updateBehavior, selectors, displayName, driverTag, iviTag, stateChecker, selectorStringsBuilder, fetchSpectrumArray, unitsChecker);
        }
    }
}
