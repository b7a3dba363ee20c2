// Stand-in for the host framework's attribute factory: the argument forms with the channel power measurement's
// parameter names (settings: att, appendedTags, attributeName ...; results: cacheFetchedValue, UninitializedState,
// coercionRange ...). A plain replacement written from the plug-in's calls, not the real host framework.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static partial class AttributeFactory
    {
        // ---- Settings: (access, behaviour, att, appendedTags, repeatedCapability, allowListAccess, name, tag, folder, checker, ...) ----

        /// <summary>The measurement's on/off switch, off by default, written and read under the driver attribute id (the second id); the first is the host's measurement id.</summary>
        public static IRFmxAttribute CreateMeasurementEnabledAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, int att, IDictionary<string, int> appendedTags, RepeatedCapabilityFlag repeatedCapability, bool allowListAccess, string attributeName, string attributeTag, string attributeFolder, IStateChecker stateChecker, bool isInterchangeCheckExcluded = false)
        {
            return new BooleanAttribute(access.Access, updateBehavior, att, appendedTags, attributeName, attributeTag, attributeFolder, stateChecker, false);
        }

        public static IRFmxAttribute CreateBooleanAttribute(AccessArgument access, UpdateBehavior updateBehavior, int att, IDictionary<string, int> appendedTags, RepeatedCapabilityFlag repeatedCapability, bool allowListAccess, string attributeName, string attributeTag, string attributeFolder, IStateChecker stateChecker, bool defaultValue, bool dependsOnState)
        {
            return new BooleanAttribute(access.Access, updateBehavior, att, appendedTags, attributeName, attributeTag, attributeFolder, stateChecker, defaultValue);
        }

        public static IRFmxAttribute CreateBooleanEnumAttribute(AccessArgument access, UpdateBehavior updateBehavior, int att, IDictionary<string, int> appendedTags, RepeatedCapabilityFlag repeatedCapability, bool allowListAccess, string attributeName, string attributeTag, string attributeFolder, IStateChecker stateChecker, bool defaultValue, bool dependsOnState)
        {
            return new BooleanAttribute(access.Access, updateBehavior, att, appendedTags, attributeName, attributeTag, attributeFolder, stateChecker, defaultValue);
        }

        public static IRFmxAttribute CreateDoubleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int att, IDictionary<string, int> appendedTags, RepeatedCapabilityFlag repeatedCapability, bool allowListAccess, string attributeName, string attributeTag, string attributeFolder, IStateChecker stateChecker, double defaultValue, IUnitsChecker units, IRangeChecker range, IDoubleFormatter formatter, bool dependsOnState)
        {
            return new DoubleAttribute(access.Access, updateBehavior, att, appendedTags, attributeName, attributeTag, attributeFolder, stateChecker, defaultValue, units, range, formatter);
        }

        public static IRFmxAttribute CreateIntegerAttribute(AccessArgument access, UpdateBehavior updateBehavior, int att, IDictionary<string, int> appendedTags, RepeatedCapabilityFlag repeatedCapability, bool allowListAccess, string attributeName, string attributeTag, string attributeFolder, IStateChecker stateChecker, long defaultValue, IUnitsChecker units, IRangeChecker range, bool dependsOnState)
        {
            return new IntegerAttribute(access.Access, updateBehavior, att, appendedTags, attributeName, attributeTag, attributeFolder, stateChecker, defaultValue, units, range);
        }

        public static EnumAttribute<T> CreateEnumAttribute<T>(AccessArgument access, UpdateBehavior updateBehavior, int att, IDictionary<string, int> appendedTags, RepeatedCapabilityFlag repeatedCapability, bool allowListAccess, string attributeName, string attributeTag, string attributeFolder, IStateChecker stateChecker, IDictionary<T, string> valueSetMap, T defaultValue, bool dependsOnState, bool isInterchangeCheckExcluded)
        {
            return new EnumAttribute<T>(access.Access, updateBehavior, att, appendedTags, attributeName, attributeTag, attributeFolder, stateChecker, valueSetMap, defaultValue);
        }

        // ---- Results: (access, behaviour, id, selector, cacheFetchedValue, updateOutputInParallel, name, tag, folder, checker, UninitializedState, ...) ----

        public static IRFmxAttribute CreateDoubleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, FetchedResultFlag cacheFetchedValue, bool updateOutputInParallel, string displayName, string tag, string folder, IStateChecker stateChecker, double UninitializedState, IUnitsChecker units, IRangeChecker coercionRange, IDoubleFormatter displayUnitStringFormatter, bool isMutable)
        {
            return new DoubleAttribute(access.Access, updateBehavior, attributeId, selector, displayName, tag, folder, stateChecker, UninitializedState, units, coercionRange, displayUnitStringFormatter);
        }

        public static IRFmxAttribute CreateIntegerCoercibleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, FetchedResultFlag cacheFetchedValue, bool updateOutputInParallel, string displayName, string tag, string folder, IStateChecker stateChecker, long UninitializedState, IUnitsChecker units, IRangeChecker coercionRange, bool isMutable)
        {
            return new IntegerAttribute(access.Access, updateBehavior, attributeId, selector, displayName, tag, folder, stateChecker, UninitializedState, units, coercionRange);
        }

        /// <summary>The index of a repeated result block: which group is selected; read from the driver only when it is supported there.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, FetchedResultFlag isSupported, bool fetchBeforeFetchDependentAttributes, string displayName, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> displayValueMapping, T UninitializedState, bool isMutable, bool valueIsDisplayValue)
        {
            var attribute = new EnumAttribute<T>(access.Access, updateBehavior, attributeId, selector, displayName, tag, folder, stateChecker, displayValueMapping, UninitializedState);
            attribute.HasDriverValue = isSupported.Value;
            return attribute;
        }

        public static IRFmxAttribute CreateFloatSpectrumAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, FetchedResultFlag cacheFetchedValue, string displayName, string tag, string folder, IStateChecker stateChecker, FetchSpectrumDelegate attributeAdapter, IUnitsChecker units)
        {
            return new FloatSpectrumAttribute(access.Access, updateBehavior, selector, displayName, tag, folder, stateChecker, attributeAdapter, units);
        }
    }
}
