// Stand-in for the host framework's attribute factory forms the ModAcc measurement calls: a plain replacement
// written from the plug-in's calls, not the real host framework. The named result form (repeatedCapabilityIndex,
// appendSelectorStringTo..., description, ...) has its own overloads, told apart by the AppendSelectorFlag type.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>A flag of the argument form whose positions five and six are named appendSelectorStringTo...</summary>
    public struct AppendSelectorFlag
    {
        public AppendSelectorFlag(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public static implicit operator AppendSelectorFlag(bool value)
        {
            return new AppendSelectorFlag(value);
        }
    }

    public static partial class AttributeFactory
    {
        /// <summary>The measurement's on/off switch, off by default, written and read under the driver attribute id (the second id); the first is the host's measurement id.</summary>
        public static IRFmxAttribute CreateMeasurementEnabledAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, int driverAttributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string displayName, string tag, string folder, IStateChecker stateChecker)
        {
            return new BooleanAttribute(access.Access, updateBehavior, driverAttributeId, selector, displayName, tag, folder, stateChecker, false);
        }

        /// <summary>A boolean setting off by default.</summary>
        public static IRFmxAttribute CreateBooleanEnumAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string displayName, string tag, string folder, IStateChecker stateChecker)
        {
            return new BooleanAttribute(access.Access, updateBehavior, attributeId, selector, displayName, tag, folder, stateChecker, false);
        }

        /// <summary>A button whose action gets the host's driver operations.</summary>
        public static IRFmxAttribute CreateDriverActionAttribute(AccessArgument access, UpdateBehavior updateBehavior, string displayName, string tag, string folder, IStateChecker stateChecker, System.Action<NationalInstruments.InstrumentFramework.IDriverOperations> action, string progressMessage, string description, string actionName)
        {
            return new ActionAttribute(tag, displayName, driverOperations => action(driverOperations)) { StateChecker = stateChecker };
        }

        /// <summary>A button whose action gets the host's driver operations, with a message added to what it throws.</summary>
        public static IRFmxAttribute CreateDriverActionAttribute(AccessArgument access, UpdateBehavior updateBehavior, string displayName, string tag, string folder, IStateChecker stateChecker, System.Action<NationalInstruments.InstrumentFramework.RFSigAn.IDriverOperations> action, string progressMessage, string description, string additionalExceptionMessage, string actionName)
        {
            return new ActionAttribute(tag, displayName, driverOperations => action(driverOperations)) { StateChecker = stateChecker };
        }

        // ---- Named result form: (access, behaviour, repeatedCapabilityIndex, selector, appendSelectorStringTo... x2, description, tag, folder, checker, ...) ----

        public static IRFmxAttribute CreateDoubleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int repeatedCapabilityIndex, IDictionary<string, int> selector, AppendSelectorFlag appendSelectorStringToInstrumentSpecifier, AppendSelectorFlag appendSelectorStringToConfigurationList, string description, string tag, string folder, IStateChecker visibilityStateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, IDoubleFormatter formatter, bool extendedPropertiesProvider)
        {
            return new DoubleAttribute(access.Access, updateBehavior, repeatedCapabilityIndex, selector, description, tag, folder, visibilityStateChecker, defaultValue, unitsChecker, rangeChecker, formatter) { HasDriverValue = appendSelectorStringToInstrumentSpecifier.Value };
        }

        public static IRFmxAttribute CreateDoubleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int repeatedCapabilityIndex, IDictionary<string, int> selector, AppendSelectorFlag appendSelectorStringToInstrumentSpecifier, AppendSelectorFlag appendSelectorStringToConfigurationList, string description, string tag, string folder, IStateChecker visibilityStateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, int further_precision_digits, DoubleFormattingMode rmsFormattingMode, bool extendedPropertiesProvider)
        {
            return CreateDoubleAttribute(access, updateBehavior, repeatedCapabilityIndex, selector, appendSelectorStringToInstrumentSpecifier, appendSelectorStringToConfigurationList, description, tag, folder, visibilityStateChecker, defaultValue, unitsChecker, rangeChecker, new DefaultDoubleFormatter(further_precision_digits, rmsFormattingMode), extendedPropertiesProvider);
        }

        public static IRFmxAttribute CreateIntegerAttribute(AccessArgument access, UpdateBehavior updateBehavior, int repeatedCapabilityIndex, IDictionary<string, int> selector, AppendSelectorFlag appendSelectorStringToInstrumentSpecifier, AppendSelectorFlag appendSelectorStringToConfigurationList, string description, string tag, string folder, IStateChecker visibilityStateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, bool extendedPropertiesProvider)
        {
            return new IntegerAttribute(access.Access, updateBehavior, repeatedCapabilityIndex, selector, description, tag, folder, visibilityStateChecker, defaultValue, unitsChecker, rangeChecker) { HasDriverValue = appendSelectorStringToInstrumentSpecifier.Value };
        }

        public static IRFmxAttribute CreateIntegerCoercibleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int repeatedCapabilityIndex, IDictionary<string, int> selector, AppendSelectorFlag appendSelectorStringToInstrumentSpecifier, AppendSelectorFlag appendSelectorStringToConfigurationList, string description, string tag, string folder, IStateChecker visibilityStateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, bool extendedPropertiesProvider)
        {
            return CreateIntegerAttribute(access, updateBehavior, repeatedCapabilityIndex, selector, appendSelectorStringToInstrumentSpecifier, appendSelectorStringToConfigurationList, description, tag, folder, visibilityStateChecker, defaultValue, unitsChecker, rangeChecker, extendedPropertiesProvider);
        }

        public static EnumAttribute<T> CreateEnumAttribute<T>(AccessArgument access, UpdateBehavior updateBehavior, int repeatedCapabilityIndex, IDictionary<string, int> selector, AppendSelectorFlag appendSelectorStringToInstrumentSpecifier, AppendSelectorFlag appendSelectorStringToConfigurationList, string description, string tag, string folder, IStateChecker visibilityStateChecker, IDictionary<T, string> valueNames, T defaultValue, bool isReadOnly, bool extendedPropertiesProvider)
        {
            return new EnumAttribute<T>(access.Access, updateBehavior, repeatedCapabilityIndex, selector, description, tag, folder, visibilityStateChecker, valueNames, defaultValue) { HasDriverValue = appendSelectorStringToInstrumentSpecifier.Value };
        }

        // ---- Trace data ----

        public static IRFmxAttribute CreateFloatWaveformAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool isResult, string displayName, string tag, string folder, IStateChecker stateChecker, FetchAnalogWaveformDelegate fetchAnalogWaveform, IUnitsChecker unitsChecker)
        {
            return new FloatWaveformAttribute(access.Access, updateBehavior, selector, displayName, tag, folder, stateChecker, fetchAnalogWaveform, unitsChecker);
        }

        public static IRFmxAttribute CreateComplexSingleArrayAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool isResult, string displayName, string tag, string folder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchComplexTraceArrayDelegate fetchComplexTraceArray, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
        {
            return new ComplexSingleArrayAttribute(access.Access, updateBehavior, selector, displayName, tag, folder, stateChecker, selectorStringsBuilder, fetchComplexTraceArray, unitsChecker, plotLegendLabels);
        }

        public static IRFmxAttribute CreatePointWaveformArrayAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool isResult, string displayName, string tag, string folder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchPointArrayDelegate fetchPointArray, IUnitsChecker unitsChecker, Units xUnits, IEnumerable<string> plotLegendLabels)
        {
            return new PointWaveformArrayAttribute(access.Access, updateBehavior, selector, displayName, tag, folder, stateChecker, selectorStringsBuilder, fetchPointArray, unitsChecker, plotLegendLabels);
        }
    }
}
