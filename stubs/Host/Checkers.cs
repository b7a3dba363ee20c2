// Stand-in for the host framework's state checkers, units checkers, range checkers and formatters: plain
// replacements written from the plug-in's calls, not the real host framework. State checkers decide visible
// and enabled from the current values of the attributes they name.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>Decides whether an attribute is shown and can be edited.</summary>
    public interface IStateChecker
    {
        void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled);

        IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes);
    }

    public static class UnitsUtility
    {
        public static IUnits CreateMetricUnitsWithSupportedEntryPrefixes(Units units)
        {
            return new RFmx.RFSigAn.MetricUnits(units);
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    public enum RFmxLinkDirection
    {
        Downlink = 0,
        Uplink = 1,
    }

    public enum RFmxTriggerType
    {
        None = 0,
        DigitalEdge = 1,
        IQPowerEdge = 2,
        Software = 3,
    }

    /// <summary>Visible and enabled unless a derived checker says otherwise.</summary>
    public abstract class BaseEnabledStateChecker : IStateChecker
    {
        public virtual void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = true;
        }

        public virtual bool CheckForConfigure(IDriverAttribute currentAttribute, IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities)
        {
            return true;
        }

        public virtual IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            return Enumerable.Empty<IDriverAttribute>();
        }
    }

    public class DefaultStateChecker : BaseEnabledStateChecker
    {
    }

    /// <summary>Shown and enabled only when every inner checker says so.</summary>
    public class VisibilityStateChecker : BaseEnabledStateChecker
    {
        private readonly IStateChecker[] _checkers;
        private readonly bool _any;

        public VisibilityStateChecker(IEnumerable<IStateChecker> checkers)
        {
            _checkers = checkers.ToArray();
        }

        /// <summary>With LogicalOperation.Or: shown (and enabled) when any inner checker says so.</summary>
        public VisibilityStateChecker(IEnumerable<IStateChecker> checkers, LogicalOperation operation)
            : this(checkers)
        {
            _any = operation == LogicalOperation.Or;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = !_any;
            enabled = !_any;
            foreach (var checker in _checkers)
            {
                checker.CheckState(attributes, deviceCapabilities, out bool innerVisible, out bool innerEnabled);
                visible = _any ? visible | innerVisible : visible & innerVisible;
                enabled = _any ? enabled | innerEnabled : enabled & innerEnabled;
            }
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            return _checkers.SelectMany(checker => checker.GetAttributesCausingVisibilityChange(attributes)).ToList();
        }
    }

    public class CompositeStateChecker : VisibilityStateChecker
    {
        public CompositeStateChecker(params IStateChecker[] checkers)
            : base(checkers)
        {
        }
    }

    /// <summary>Shown while the attribute with the given tag holds one of the given values.</summary>
    public class ValueStateChecker : BaseEnabledStateChecker
    {
        private readonly string _tag;
        private readonly IDictionary<string, int> _selector;
        private readonly System.Func<object, bool> _condition;
        private readonly bool _decidesEnabled;

        public ValueStateChecker(string tag, System.Func<object, bool> condition, IDictionary<string, int> selector = null, bool decidesEnabled = false)
        {
            _tag = tag;
            _condition = condition;
            _selector = selector;
            _decidesEnabled = decidesEnabled;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            var attribute = Find(attributes);
            var holds = attribute == null || _condition(attribute.Value);
            if (_decidesEnabled)
            {
                enabled = holds;
            }
            else
            {
                visible = holds;
            }
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            var attribute = Find(attributes);
            return attribute == null ? Enumerable.Empty<IDriverAttribute>() : new[] { attribute };
        }

        private IDriverAttribute Find(IEnumerable<IDriverAttribute> attributes)
        {
            return _selector == null
                ? attributes.FirstOrDefault(attribute => attribute.Tag == _tag)
                : AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _tag, _selector);
        }

        protected internal static bool IsTrue(object value)
        {
            return value is bool b ? b : System.Convert.ToDouble(value) != 0;
        }

        protected static long AsLong(object value)
        {
            return System.Convert.ToInt64(value);
        }
    }

    public class LinkDirectionStateChecker : ValueStateChecker
    {
        public LinkDirectionStateChecker(string linkDirectionTag, RFmxLinkDirection linkDirection)
            : base(linkDirectionTag, value => AsLong(value) == (long)linkDirection)
        {
        }
    }

    public class TriggerTypeStateChecker : ValueStateChecker
    {
        public TriggerTypeStateChecker(string triggerTypeTag, RFmxTriggerType triggerType)
            : base(triggerTypeTag, value => AsLong(value) == (long)triggerType)
        {
        }
    }

    /// <summary>Shown when the auto attribute with the given tag holds the given value.</summary>
    public class AutoAttributeBasedVisibilityStateChecker : ValueStateChecker
    {
        public AutoAttributeBasedVisibilityStateChecker(string autoTag, bool visibleWhen)
            : base(autoTag, value => IsTrue(value) == visibleWhen)
        {
        }
    }

    /// <summary>Enabled only while the auto attribute with the given tag is off (or holds the value given).</summary>
    public class AutoAttributeStateChecker : ValueStateChecker
    {
        public AutoAttributeStateChecker(string autoTag)
            : base(autoTag, value => !IsTrue(value), decidesEnabled: true)
        {
        }

        public AutoAttributeStateChecker(string autoTag, bool enabledWhen)
            : base(autoTag, value => IsTrue(value) == enabledWhen, decidesEnabled: true)
        {
        }
    }

    public class SweepTimeStateChecker : AutoAttributeStateChecker
    {
        public SweepTimeStateChecker(string autoTag)
            : base(autoTag)
        {
        }
    }

    public class RBWStateChecker : AutoAttributeStateChecker
    {
        public RBWStateChecker(string autoTag)
            : base(autoTag)
        {
        }
    }

    /// <summary>Shown while the auto resource block detection is off and the inner checker shows.</summary>
    public class AutoRBDetectionEnabledStateChecker : VisibilityStateChecker
    {
        public AutoRBDetectionEnabledStateChecker(string autoDetectionTag, IStateChecker inner)
            : base(new IStateChecker[] { new AutoAttributeBasedVisibilityStateChecker(autoDetectionTag, false), inner })
        {
        }
    }

    /// <summary>Shown while each count attribute named holds 1.</summary>
    public class SingleRepeatedCollectionStateChecker : BaseEnabledStateChecker
    {
        private readonly List<string> _countTags;

        public SingleRepeatedCollectionStateChecker(List<string> countTags)
        {
            _countTags = countTags;
        }

        public SingleRepeatedCollectionStateChecker(string countTag)
            : this(new List<string> { countTag })
        {
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            visible = _countTags.All(tag => attributes.Where(attribute => attribute.Tag == tag).All(attribute => System.Convert.ToInt64(attribute.Value) == 1));
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            return attributes.Where(attribute => _countTags.Contains(attribute.Tag)).ToList();
        }
    }

    /// <summary>Shown while the measurement's enabled attribute is on: gates its results.</summary>
    public class MeasurementResultStateChecker : ValueStateChecker
    {
        public MeasurementResultStateChecker(string measurementEnabledTag)
            : base(measurementEnabledTag, IsTrue)
        {
        }
    }

    /// <summary>Shown while both the measurement and its traces are enabled.</summary>
    public class MeasurementTraceStateChecker : VisibilityStateChecker
    {
        public MeasurementTraceStateChecker(string measurementEnabledTag, string allTracesEnabledTag)
            : base(new IStateChecker[] { new ValueStateChecker(measurementEnabledTag, ValueStateChecker.IsTrue), new ValueStateChecker(allTracesEnabledTag, ValueStateChecker.IsTrue) })
        {
        }
    }

    /// <summary>Shown, never editable.</summary>
    public class ReadOnlyStateChecker : BaseEnabledStateChecker
    {
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = false;
        }
    }

    /// <summary>Chooses the units an attribute is shown in.</summary>
    public interface IUnitsChecker
    {
        void CheckUnits(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out IUnits units);
    }

    public sealed class MetricUnits : IUnits
    {
        private static readonly Dictionary<Units, string> _labels = new Dictionary<Units, string>
        {
            { Units.Hertz, "Hz" }, { Units.Hz, "Hz" }, { Units.Frequency, "Hz" },
            { Units.Second, "s" }, { Units.Seconds, "s" }, { Units.NRSlots, "Slots" }, { Units.NRSubframes, "Subframes" },
            { Units.Decibel, "dB" }, { Units.Decibels, "dB" }, { Units.Db, "dB" }, { Units.dB, "dB" }, { Units.DBRelativeUnits, "dB" },
            { Units.RelativeDecibels, "dB" }, { Units.RelativePower, "dB" }, { Units.AbsoluteDecibels, "dB" }, { Units.Dbc, "dBc" },
            { Units.DBm, "dBm" }, { Units.Dbm, "dBm" }, { Units.dBm, "dBm" }, { Units.DecibelMilliwatts, "dBm" },
            { Units.AbsoluteDecibelMilliwatts, "dBm" }, { Units.Power, "dBm" },
            { Units.Degrees, "deg" }, { Units.Percent, "%" }, { Units.Percentage, "%" }, { Units.PartsPerMillion, "ppm" },
        };

        public MetricUnits(Units units)
        {
            Units = units;
        }

        public Units Units { get; }

        public string UnitsLabel => _labels.TryGetValue(Units, out string label) ? label : string.Empty;
    }

    public class DefaultMetricUnitsChecker : IUnitsChecker
    {
        private readonly Units _units;

        public DefaultMetricUnitsChecker()
            : this(Units.None)
        {
        }

        public DefaultMetricUnitsChecker(Units units)
        {
            _units = units;
        }

        public virtual void CheckUnits(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out IUnits units)
        {
            units = new MetricUnits(_units);
        }
    }

    public partial class PowerUnitsChecker : DefaultMetricUnitsChecker
    {
        public PowerUnitsChecker()
            : base(Units.DBm)
        {
        }
    }

    public class ReferenceLevelUnitsChecker : DefaultMetricUnitsChecker
    {
        public ReferenceLevelUnitsChecker()
            : base(Units.DBm)
        {
        }
    }

    /// <summary>Checks that a value a user sets lies in the allowed range.</summary>
    public interface IRangeChecker
    {
        void CheckRange(string name, double value);
    }

    public class DefaultDoubleRangeChecker : IRangeChecker
    {
        public DefaultDoubleRangeChecker()
            : this(double.NegativeInfinity, double.PositiveInfinity)
        {
        }

        public DefaultDoubleRangeChecker(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; }

        public double Maximum { get; }

        public void CheckRange(string name, double value)
        {
            if (double.IsNaN(value) || value < Minimum || value > Maximum)
            {
                throw new System.ArgumentOutOfRangeException(name, value, $"{name} must lie between {Minimum} and {Maximum}");
            }
        }
    }

    public class DefaultIntegerRangeChecker : DefaultDoubleRangeChecker
    {
        public DefaultIntegerRangeChecker()
            : base(long.MinValue, long.MaxValue)
        {
        }

        public DefaultIntegerRangeChecker(long minimum, long maximum)
            : base(minimum, maximum)
        {
        }
    }

    /// <summary>A coercion range: values outside it are rejected.</summary>
    public class Range : DefaultDoubleRangeChecker
    {
        public Range(long minimum, long maximum)
            : base(minimum, maximum)
        {
        }
    }

    /// <summary>Shows a number with a fixed count of significant digits.</summary>
    public class DefaultDoubleFormatter : IDoubleFormatter
    {
        public DefaultDoubleFormatter(int numberOfDigits = 6, DoubleFormattingMode digitsMode = DoubleFormattingMode.SignificantDigits, MetricValueFormat metricValueFormat = MetricValueFormat.None)
        {
            NumberOfDigits = numberOfDigits;
            DigitsMode = digitsMode;
            MetricValueFormat = metricValueFormat;
        }

        public DoubleFormattingMode DigitsMode { get; }

        public MetricValueFormat MetricValueFormat { get; }

        public int NumberOfDigits { get; }

        public bool ShowTrailingZeros => false;

        public void UpdateFormatting(double value, IUnits units)
        {
        }
    }

    public class FrequencyFormatter : DefaultDoubleFormatter
    {
        public FrequencyFormatter()
            : base(9, DoubleFormattingMode.SignificantDigits, MetricValueFormat.SIPrefix)
        {
        }
    }

    public class SecondsFormatter : DefaultDoubleFormatter
    {
        public SecondsFormatter()
            : base(6, DoubleFormattingMode.SignificantDigits, MetricValueFormat.SIPrefix)
        {
        }
    }

    public class LogUnitsFormatter : DefaultDoubleFormatter
    {
        public LogUnitsFormatter()
            : base(2, DoubleFormattingMode.DecimalDigitsAfterRadixPoint)
        {
        }
    }

    public class PowerLevelFormatter : LogUnitsFormatter
    {
    }

    public class PercentageFormatter : DefaultDoubleFormatter
    {
        public PercentageFormatter()
            : base(2, DoubleFormattingMode.DecimalDigitsAfterRadixPoint)
        {
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>Enabled while the enum attribute with the given tag holds the given value.</summary>
    public class EnumValueBasedEnabledStateChecker<T> : ValueStateChecker
    {
        public EnumValueBasedEnabledStateChecker(string tag, T value)
            : base(tag, current => Equals(System.Convert.ChangeType(current, typeof(T)), value), decidesEnabled: true)
        {
        }
    }

    /// <summary>Shown while the enum attribute with the given tag holds the given value.</summary>
    public class EnumValueBasedVisibilityStateChecker<T> : ValueStateChecker
    {
        public EnumValueBasedVisibilityStateChecker(string tag, T value)
            : base(tag, current => Equals(System.Convert.ChangeType(current, typeof(T)), value))
        {
        }

        public EnumValueBasedVisibilityStateChecker(string tag, IEnumerable<T> values)
            : base(tag, current => values.Contains((T)System.Convert.ChangeType(current, typeof(T))))
        {
        }
    }

    /// <summary>Shown while a trigger is configured (trigger type other than None).</summary>
    public class TriggerEnabledStateChecker : ValueStateChecker
    {
        public TriggerEnabledStateChecker(string triggerTypeTag)
            : base(triggerTypeTag, value => AsLong(value) != (long)RFmxTriggerType.None)
        {
        }
    }

    /// <summary>Shown with the trigger type's checker; enabled while the quiet time mode is manual (0).</summary>
    public class MinQuietTimeStateChecker : VisibilityStateChecker
    {
        public MinQuietTimeStateChecker(string modeQuietTimeStatus, IStateChecker triggerType)
            : base(new IStateChecker[] { triggerType, new ValueStateChecker(modeQuietTimeStatus, value => System.Convert.ToInt64(value) == 0, decidesEnabled: true) })
        {
        }
    }

    /// <summary>The reference level headroom is always shown.</summary>
    public class ReferenceLevelHeadroomStateChecker : DefaultStateChecker
    {
    }

    /// <summary>Units of a trigger level: dBm for an absolute level type (1), dB for a relative one.</summary>
    public class LevelTypeUnitsChecker : IUnitsChecker
    {
        private readonly string _levelTypeTag;

        public LevelTypeUnitsChecker(string levelTypeTag)
        {
            _levelTypeTag = levelTypeTag;
        }

        public void CheckUnits(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out IUnits units)
        {
            var levelType = attributes.FirstOrDefault(attribute => attribute.Tag == _levelTypeTag);
            units = new MetricUnits(levelType != null && System.Convert.ToInt64(levelType.Value) == 1 ? Units.DBm : Units.Decibel);
        }
    }

    /// <summary>Tags of instrument settings the host itself adds to the panels.</summary>
    public enum InstrAttributeTag
    {
        FrequencySettling,
        TriggerOutputTerminals,
    }

}
