// Stand-in for the host framework's attribute factory: a plain replacement written from the plug-in's calls, not
// the real host framework. Each Create method makes one attribute of the host's attribute model. The plug-in's
// files call the factory in several argument forms (the same positions under other parameter names); each form
// has its own overload, told apart by a trailing marker parameter that callers never pass.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>The access an attribute is created with: either access flags or an access behaviour.</summary>
    public struct AccessArgument
    {
        public AccessArgument(AttributeAccess access)
        {
            Access = access;
        }

        public AttributeAccess Access { get; }

        public static implicit operator AccessArgument(AttributeAccess access)
        {
            return new AccessArgument(access);
        }

        public static implicit operator AccessArgument(AttributeAccessBehavior behavior)
        {
            return new AccessArgument(behavior == AttributeAccessBehavior.MonitorModeReadOnly ? AttributeAccess.Visible : AttributeAccess.ReadWrite);
        }
    }

    /// <summary>A flag of the argument form with test-bench flag names in positions five and six.</summary>
    public struct TestBenchFlag
    {
        public TestBenchFlag(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public static implicit operator TestBenchFlag(bool value)
        {
            return new TestBenchFlag(value);
        }
    }

    /// <summary>Marks the argument form with a single range-check flag in position five.</summary>
    public enum RangeCheckForm
    {
        Default,
    }

    public static partial class AttributeFactory
    {
        // ---- Form A: (access, behaviour, id, selector, hasIO, isUserInterfaceVisible, name, tag, folder, checker, ...) ----

        public static IRFmxAttribute CreateBooleanAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string folder, string tag, string modeFolder, IStateChecker stateChecker, bool defaultValue, bool controlDriverDefaultToModeDefault = false)
        {
            return new BooleanAttribute(access.Access, updateBehavior, attributeId, selector, folder, tag, modeFolder, stateChecker, defaultValue);
        }

        public static IRFmxAttribute CreateBooleanEnumAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string folder, string tag, string modeFolder, IStateChecker stateChecker, bool defaultValue, bool controlDriverDefaultToModeDefault = false)
        {
            return new BooleanAttribute(access.Access, updateBehavior, attributeId, selector, folder, tag, modeFolder, stateChecker, defaultValue);
        }

        public static IRFmxAttribute CreateDoubleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string folder, string tag, string modeFolder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, IDoubleFormatter formatter, bool controlDriverDefaultToModeDefault = false, bool isCoercible = false)
        {
            return new DoubleAttribute(access.Access, updateBehavior, attributeId, selector, folder, tag, modeFolder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);
        }

        public static IRFmxAttribute CreateDoubleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string folder, string tag, string modeFolder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, bool controlDriverDefaultToModeDefault = false)
        {
            return new DoubleAttribute(access.Access, updateBehavior, attributeId, selector, folder, tag, modeFolder, stateChecker, defaultValue, unitsChecker, rangeChecker, new DefaultDoubleFormatter(significantDigits, formattingMode));
        }

        public static IRFmxAttribute CreateIntegerAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string folder, string tag, string modeFolder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, bool controlDriverDefaultToModeDefault = false)
        {
            return new IntegerAttribute(access.Access, updateBehavior, attributeId, selector, folder, tag, modeFolder, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        public static IRFmxAttribute CreateIntegerCoercibleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string folder, string tag, string modeFolder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, bool controlDriverDefaultToModeDefault = false)
        {
            return new IntegerAttribute(access.Access, updateBehavior, attributeId, selector, folder, tag, modeFolder, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        public static IRFmxAttribute CreateStringAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string folder, string tag, string modeFolder, IStateChecker stateChecker, string defaultValue, bool controlDriverDefaultToModeDefault = false)
        {
            return new StringAttribute(access.Access, updateBehavior, attributeId, selector, folder, tag, modeFolder, stateChecker, defaultValue);
        }

        public static EnumAttribute<T> CreateEnumAttribute<T>(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool hasIO, bool isUserInterfaceVisible, string folder, string tag, string modeFolder, IStateChecker stateChecker, IDictionary<T, string> attributeValues, T defaultValue, bool controlDriverDefaultToModeDefault = false, bool useAsEnumStrings = false)
        {
            return new EnumAttribute<T>(access.Access, updateBehavior, attributeId, selector, folder, tag, modeFolder, stateChecker, attributeValues, defaultValue);
        }

        // ---- Form A with the test-bench flag names ----

        public static IRFmxAttribute CreateIntegerAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, TestBenchFlag generateEquivalentTestBenchDriverMethodCode, TestBenchFlag generateTestBenchSweepParameter, string displayName, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, bool supportsExpertAPIOverride = false)
        {
            return new IntegerAttribute(access.Access, updateBehavior, attributeId, selector, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        public static IRFmxAttribute CreateIntegerCoercibleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, TestBenchFlag generateEquivalentTestBenchDriverMethodCode, TestBenchFlag generateTestBenchSweepParameter, string displayName, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, bool supportsCoercion = false)
        {
            return new IntegerAttribute(access.Access, updateBehavior, attributeId, selector, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        public static IRFmxAttribute CreateStringAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, TestBenchFlag generateEquivalentTestBenchDriverMethodCode, TestBenchFlag generateTestBenchSweepParameter, string displayName, string tag, string folder, IStateChecker stateChecker, string defaultValue, bool supportsExpertAPIOverride = false)
        {
            return new StringAttribute(access.Access, updateBehavior, attributeId, selector, displayName, tag, folder, stateChecker, defaultValue);
        }

        public static EnumAttribute<T> CreateEnumAttribute<T>(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, TestBenchFlag generateEquivalentTestBenchDriverMethodCode, TestBenchFlag generateTestBenchSweepParameter, string displayName, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> valueNames, T defaultValue, bool supportsExpertAPIOverride = false, bool underlyingHardwareChanges = false)
        {
            return new EnumAttribute<T>(access.Access, updateBehavior, attributeId, selector, displayName, tag, folder, stateChecker, valueNames, defaultValue);
        }

        // ---- Form B: (access, behaviour, id, selector, range-check flag, name, tag, folder, checker, ...) ----

        public static IRFmxAttribute CreateDoubleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> rangeCheckAttributesLocationDictionary, bool doUseAttributeSpecificRangeCheck, string displayName, string tag, string folderName, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, IDoubleFormatter formatter, RangeCheckForm form = RangeCheckForm.Default)
        {
            return new DoubleAttribute(access.Access, updateBehavior, id, rangeCheckAttributesLocationDictionary, displayName, tag, folderName, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);
        }

        public static IRFmxAttribute CreateIntegerAttribute(AccessArgument access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> rangeCheckAttributesLocationDictionary, bool doUseAttributeSpecificRangeCheck, string displayName, string tag, string folderName, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, RangeCheckForm form = RangeCheckForm.Default)
        {
            return new IntegerAttribute(access.Access, updateBehavior, id, rangeCheckAttributesLocationDictionary, displayName, tag, folderName, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        public static IRFmxAttribute CreateIntegerCoercibleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> rangeCheckAttributesLocationDictionary, bool doUseAttributeSpecificRangeCheck, string displayName, string tag, string folderName, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, RangeCheckForm form = RangeCheckForm.Default)
        {
            return new IntegerAttribute(access.Access, updateBehavior, id, rangeCheckAttributesLocationDictionary, displayName, tag, folderName, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        public static EnumAttribute<T> CreateEnumAttribute<T>(AccessArgument access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> rangeCheckAttributesLocationDictionary, bool doUseAttributeSpecificRangeCheck, string displayName, string tag, string folderName, IStateChecker stateChecker, IDictionary<T, string> nameMap, T defaultValue, bool doCache = true, bool doGetValueFromSession = true, RangeCheckForm form = RangeCheckForm.Default)
        {
            var attribute = new EnumAttribute<T>(access.Access, updateBehavior, id, rangeCheckAttributesLocationDictionary, displayName, tag, folderName, stateChecker, nameMap, defaultValue);
            attribute.HasDriverValue = doGetValueFromSession;
            return attribute;
        }

        // ---- Host-side attributes of the mode ----

        public static EnumAttribute<long> CreateTriggerTypeAttribute(int attributeId, IDictionary<string, int> selector, string tag, string folder, long defaultValue, int digitalEdgeSourceId, int iqPowerEdgeSourceId)
        {
            var names = new Dictionary<long, string>
            {
                { (long)RFmxTriggerType.None, "None" },
                { (long)RFmxTriggerType.DigitalEdge, "Digital Edge" },
                { (long)RFmxTriggerType.IQPowerEdge, "IQ Power Edge" },
                { (long)RFmxTriggerType.Software, "Software" },
            };
            return new EnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.None, attributeId, selector, "Trigger Type", tag, folder, new DefaultStateChecker(), names, defaultValue);
        }

        /// <summary>The reference level as the traces' scale reads it: the reference level attribute's value in dBm.</summary>
        public static IRFmxAttribute CreateReferenceLevelInDbmUnitAttribute(IDictionary<string, int> selector, string tag, string folder, int referenceLevelAttribute)
        {
            return new DoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.None, referenceLevelAttribute, selector, "Reference Level", tag, folder, new DefaultStateChecker(), 0.0, new DefaultMetricUnitsChecker(Units.DBm), null, new LogUnitsFormatter());
        }

        /// <summary>The measurement interval auto level uses; kept by the host, not written to the instrument.</summary>
        public static DoubleAttribute CreateAutoLevelMeasurementIntervalAttribute(IDictionary<string, int> selector, string tag, double defaultValue, IRangeChecker rangeChecker)
        {
            return new DoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.None, 0, selector, "Measurement Interval", tag, "Auto Level", new DefaultStateChecker(), defaultValue, new DefaultMetricUnitsChecker(Units.Seconds), rangeChecker, new SecondsFormatter())
            {
                HasDriverValue = false,
            };
        }

        /// <summary>Set to true to ask for auto level; configuring it runs the mode's auto level with the interval.</summary>
        public static IRFmxAttribute CreateAutoLevelAttribute(string tag, IStateChecker stateChecker, IDoubleAttribute measurementIntervalAttribute)
        {
            return new AutoLevelAttribute(tag, stateChecker, measurementIntervalAttribute);
        }

        /// <summary>A button: pressing it runs the action.</summary>
        public static IRFmxAttribute CreateAutoLevelActionAttribute(string tag, System.Action action)
        {
            return new ActionAttribute(tag, "Auto Level", driverOperations => action());
        }
    }

    /// <summary>A host-side request flag for auto level.</summary>
    public sealed class AutoLevelAttribute : BooleanAttribute
    {
        private readonly IDoubleAttribute _measurementInterval;

        public AutoLevelAttribute(string tag, IStateChecker stateChecker, IDoubleAttribute measurementInterval)
            : base(AttributeAccess.ReadWrite, UpdateBehavior.None, 0, new Dictionary<string, int>(), "Auto Level", tag, "Auto Level", stateChecker, false)
        {
            _measurementInterval = measurementInterval;
            HasDriverValue = false;
        }

        public override void Configure(InstrumentFramework.IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            if (CurrentValue)
            {
                ((IDriverOperations)driverOperations).ModeOperations.AutoLevel(_measurementInterval.CurrentValue, 0);
                CurrentValue = false;
            }
        }
    }

    /// <summary>An attribute shown as a button; pressing runs its action with the host's driver operations.</summary>
    public sealed class ActionAttribute : BooleanAttribute
    {
        private readonly System.Action<IDriverOperations> _action;

        public ActionAttribute(string tag, string displayName, System.Action<IDriverOperations> action)
            : base(AttributeAccess.ReadWrite, UpdateBehavior.None, 0, new Dictionary<string, int>(), displayName, tag, string.Empty, new DefaultStateChecker(), false)
        {
            _action = action;
            HasDriverValue = false;
        }

        public void Press(InstrumentFramework.IDriverOperations driverOperations)
        {
            _action((IDriverOperations)driverOperations);
        }

        public override void Configure(InstrumentFramework.IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            if (CurrentValue)
            {
                CurrentValue = false;
                Press(driverOperations);
            }
        }
    }

    /// <summary>A host-side flag that forces a software trigger.</summary>
    public sealed class ForceTriggerAttribute : BooleanAttribute
    {
        public const string ForceTriggerAttributeTag = "ForceTrigger";

        public ForceTriggerAttribute(string triggerTypeTag)
            : base(AttributeAccess.ReadWrite, UpdateBehavior.None, 0, new Dictionary<string, int>(), "Force Trigger", ForceTriggerAttributeTag, string.Empty, new DefaultStateChecker(), false)
        {
            HasDriverValue = false;
        }
    }

    public static class LimitedConfigurationChangeAttribute
    {
        public const string LimitedConfigurationChangeAttributeTag = "LimitedConfigurationChange";
    }

    public static class Constants
    {

        public static readonly IDictionary<long, string> DefaultLimitedConfigurationChangeAttributeSupportedEnumValuePairs = new Dictionary<long, string>
        {
            { 0, "Disabled" },
            { 1, "No Change" },
            { 2, "Frequency" },
            { 3, "Reference Level" },
            { 4, "Frequency and Reference Level" },
            { 5, "Selected Ports, Frequency and Reference Level" },
        };
    }
}
