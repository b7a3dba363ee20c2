// Stand-in for the host framework's attribute factory: the argument forms with the occupied bandwidth
// measurement's parameter names (attributeAccess, driverAttributeId, expectedInstances, visibleToUser, dataGroup ...).
// A plain replacement written from the plug-in's calls, not the real host framework.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static partial class AttributeFactory
    {
        /// <summary>The measurement's on/off switch, off by default, written and read under the driver attribute id (the second id); the first is the host's measurement id.</summary>
        public static IRFmxAttribute CreateMeasurementEnabledAttribute(AccessArgument attributeAccess, UpdateBehavior updateBehavior, int attributeId, int driverAttributeId, IDictionary<string, int> expectedInstances, VisibleToUserFlag visibleToUser, bool obsolete, string measurementName, string tag, string dataGroup, IStateChecker stateChecker)
        {
            return new BooleanAttribute(attributeAccess.Access, updateBehavior, driverAttributeId, expectedInstances, measurementName, tag, dataGroup, stateChecker, false);
        }

        public static IRFmxAttribute CreateBooleanAttribute(AccessArgument attributeAccess, UpdateBehavior updateBehavior, int driverAttributeId, IDictionary<string, int> expectedInstances, VisibleToUserFlag visibleToUser, bool obsolete, string displayName, string tag, string dataGroup, IStateChecker stateChecker, bool defaultValue, bool readOnlyWhenCommain)
        {
            return new BooleanAttribute(attributeAccess.Access, updateBehavior, driverAttributeId, expectedInstances, displayName, tag, dataGroup, stateChecker, defaultValue);
        }

        public static IRFmxAttribute CreateBooleanEnumAttribute(AccessArgument attributeAccess, UpdateBehavior updateBehavior, int driverAttributeId, IDictionary<string, int> expectedInstances, VisibleToUserFlag visibleToUser, bool obsolete, string displayName, string tag, string dataGroup, IStateChecker stateChecker, bool defaultValue, bool nameOfFalseForDisplay)
        {
            return new BooleanAttribute(attributeAccess.Access, updateBehavior, driverAttributeId, expectedInstances, displayName, tag, dataGroup, stateChecker, defaultValue);
        }

        public static IRFmxAttribute CreateDoubleAttribute(AccessArgument attributeAccess, UpdateBehavior updateBehavior, int driverAttributeId, IDictionary<string, int> expectedInstances, VisibleToUserFlag visibleToUser, bool obsolete, string displayName, string tag, string dataGroup, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, IDoubleFormatter formatter, bool readOnlyWhenCommain)
        {
            return new DoubleAttribute(attributeAccess.Access, updateBehavior, driverAttributeId, expectedInstances, displayName, tag, dataGroup, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);
        }

        public static IRFmxAttribute CreateIntegerAttribute(AccessArgument attributeAccess, UpdateBehavior updateBehavior, int driverAttributeId, IDictionary<string, int> expectedInstances, VisibleToUserFlag visibleToUser, bool obsolete, string displayName, string tag, string dataGroup, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, bool readOnlyWhenCommain)
        {
            return new IntegerAttribute(attributeAccess.Access, updateBehavior, driverAttributeId, expectedInstances, displayName, tag, dataGroup, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        public static IRFmxAttribute CreateIntegerCoercibleAttribute(AccessArgument attributeAccess, UpdateBehavior updateBehavior, int driverAttributeId, IDictionary<string, int> expectedInstances, VisibleToUserFlag visibleToUser, bool obsolete, string displayName, string tag, string dataGroup, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker range, bool dynamicMaximum)
        {
            return new IntegerAttribute(attributeAccess.Access, updateBehavior, driverAttributeId, expectedInstances, displayName, tag, dataGroup, stateChecker, defaultValue, unitsChecker, range);
        }

        /// <summary>A driver attribute id of 0 names a panel-side selector (an index), not a driver setting.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AccessArgument attributeAccess, UpdateBehavior updateBehavior, int driverAttributeId, IDictionary<string, int> expectedInstances, VisibleToUserFlag visibleToUser, bool obsolete, string displayName, string tag, string dataGroup, IStateChecker stateChecker, IDictionary<T, string> mappings, T defaultValue, bool readOnlyWhenCommain, bool readOnlyInNonCommaIdleState)
        {
            return new EnumAttribute<T>(attributeAccess.Access, updateBehavior, driverAttributeId, expectedInstances, displayName, tag, dataGroup, stateChecker, mappings, defaultValue);
        }
    }
}
