// Stand-in for the host framework's attribute model (settings and results the host shows, writes and reads):
// a plain replacement written from the plug-in's calls, not the real host framework. An attribute keeps its
// id, tag, name, folder, selector dictionary, default and current value, state checker, units, range and
// formatter; Configure writes the current value to the instrument and Query reads it back, under the selector
// string that the plug-in's mode operations build from the attribute's selector dictionary.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>A setting or result the host shows and exchanges with the instrument.</summary>
    public interface IDriverAttribute
    {
        int Identifier { get; }

        string Tag { get; }

        string DisplayName { get; }

        string Folder { get; }

        AttributeAccess Access { get; }

        UpdateBehavior UpdateBehavior { get; }

        IDictionary<string, int> SelectorStringDictionary { get; }

        IStateChecker StateChecker { get; }

        IUnitsChecker UnitsChecker { get; }

        /// <summary>True for results: read from the instrument, never written.</summary>
        bool IsReadOnly { get; }

        /// <summary>The current value, boxed.</summary>
        object Value { get; }

        /// <summary>The status of the last exchange with the instrument (0 = success, negative = error).</summary>
        int Status { get; }

        /// <summary>Sets the value from text a user typed; throws ArgumentException when a check rejects it.</summary>
        void SetValueFromText(string text);

        /// <summary>The value as the host shows it, with its units.</summary>
        string FormatValue(IEnumerable<IDriverAttribute> attributes);

        void Configure(InstrumentFramework.IDriverOperations driverOperations, IChannelParameters channelParameter = null);

        void Query(InstrumentFramework.IDriverOperations driverOperations, IChannelParameters channelParameter = null);

        void QueryUnvalidated(InstrumentFramework.IDriverOperations driverOperations);
    }

    /// <summary>The driver session as the host's attributes see it.</summary>
    public interface IDriverOperations : InstrumentFramework.IDriverOperations
    {
        int SetAttribute(string selectorString, int attributeId, object value);

        int GetAttribute(string selectorString, int attributeId, out object value);
    }

    /// <summary>What the connected hardware supports; the stand-in has no restrictions.</summary>
    public interface IDeviceCapabilities
    {
    }

    public interface IBooleanAttribute
    {
        bool CurrentValue { get; set; }
    }

    public interface IDoubleAttribute
    {
        double CurrentValue { get; set; }
    }

    public interface IEnumAttribute<T>
    {
        T CurrentValue { get; set; }

        IDictionary<T, string> SupportedEnumValueInformationPairs { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>An attribute of an RFmx-based mode.</summary>
    public interface IRFmxAttribute : IDriverAttribute
    {
    }

    /// <summary>Builds the selector dictionary of an attribute.</summary>
    public interface ISelectorStringBuilder
    {
        IDictionary<string, int> SelectorStringDictionary { get; }
    }

    public sealed class DefaultSelectorStringBuilder : ISelectorStringBuilder
    {
        public DefaultSelectorStringBuilder(IDictionary<string, int> selectorStringDictionary)
        {
            SelectorStringDictionary = selectorStringDictionary;
        }

        public IDictionary<string, int> SelectorStringDictionary { get; }
    }

    public sealed class EmptySelectorStringBuilder : ISelectorStringBuilder
    {
        public IDictionary<string, int> SelectorStringDictionary { get; } = new Dictionary<string, int>();
    }

    /// <summary>The base of every attribute value type.</summary>
    public abstract class Attribute<T> : IRFmxAttribute
    {
        private T _currentValue;

        protected Attribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorStringDictionary, string displayName, string tag, string folder, IStateChecker stateChecker, T defaultValue)
        {
            Access = access;
            UpdateBehavior = updateBehavior;
            Identifier = identifier;
            SelectorStringDictionary = selectorStringDictionary ?? new Dictionary<string, int>();
            DisplayName = displayName;
            Tag = tag;
            Folder = folder;
            StateChecker = stateChecker ?? new DefaultStateChecker();
            DefaultValue = defaultValue;
            _currentValue = defaultValue;
        }

        public int Identifier { get; }

        public string Tag { get; }

        public string DisplayName { get; }

        public string Folder { get; }

        public AttributeAccess Access { get; }

        public UpdateBehavior UpdateBehavior { get; }

        public IDictionary<string, int> SelectorStringDictionary { get; }

        public IStateChecker StateChecker { get; set; }

        public IUnitsChecker UnitsChecker { get; set; }

        public virtual bool IsReadOnly => (Access & (AttributeAccess.ReadOnly | AttributeAccess.Read | AttributeAccess.Fetch | AttributeAccess.ReadOnlyLocal | AttributeAccess.ReadInstrument)) != 0
            || (UpdateBehavior & (UpdateBehavior.Output | UpdateBehavior.FetchOnDemand)) != 0;

        /// <summary>False for host-side attributes that have no instrument counterpart; an id of 0 has none either.</summary>
        public bool HasDriverValue { get; set; } = true;

        public T DefaultValue { get; }

        public virtual T CurrentValue
        {
            get { return _currentValue; }
            set { _currentValue = value; }
        }

        public object Value => CurrentValue;

        public int Status { get; protected set; }

        public void SetValueFromText(string text)
        {
            var value = Parse(text.Trim());
            Check(value);
            CurrentValue = value;
        }

        public virtual string FormatValue(IEnumerable<IDriverAttribute> attributes)
        {
            return System.Convert.ToString(CurrentValue, CultureInfo.InvariantCulture);
        }

        public virtual void Configure(InstrumentFramework.IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            if (IsReadOnly || !HasDriverValue || Identifier == 0)
            {
                return;
            }

            var operations = (RFSigAn.IDriverOperations)driverOperations;
            Status = operations.SetAttribute(BuildSelectorString(operations), Identifier, CurrentValue);
        }

        public virtual void Query(InstrumentFramework.IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            QueryUnvalidated(driverOperations);
        }

        public virtual void QueryUnvalidated(InstrumentFramework.IDriverOperations driverOperations)
        {
            if (!HasDriverValue || Identifier == 0)
            {
                return;
            }

            var operations = (RFSigAn.IDriverOperations)driverOperations;
            Status = operations.GetAttribute(BuildSelectorString(operations), Identifier, out object value);
            if (Status >= 0)
            {
                // No value from the instrument (never written, or reset): the driver's default.
                CurrentValue = value == null ? DefaultValue : ConvertFromDriver(value);
            }
        }

        /// <summary>The selector string the plug-in's mode operations build from this attribute's dictionary.</summary>
        public string BuildSelectorString(RFSigAn.IDriverOperations operations)
        {
            operations.ModeOperations.GetSelectorString(SelectorStringDictionary, out string selectorString);
            if (IsReadOnly)
            {
                // Results are read from the snapshot when the host shows it.
                operations.ModeOperations.GetSnapshotStringSpecifiers(SelectorStringDictionary, ref selectorString);
            }

            return selectorString;
        }

        protected abstract T Parse(string text);

        protected virtual void Check(T value)
        {
        }

        protected virtual T ConvertFromDriver(object value)
        {
            return (T)System.Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return Tag;
        }
    }

    public class BooleanAttribute : Attribute<bool>, IBooleanAttribute
    {
        public BooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder, bool hasIO, bool isUserInterfaceVisible, string displayName, string tag, string folder, IStateChecker stateChecker, bool defaultValue, bool controlDriverDefaultToModeDefault)
            : this(access, updateBehavior, identifier, selectorStringBuilder.SelectorStringDictionary, displayName, tag, folder, stateChecker, defaultValue)
        {
            HasDriverValue = hasIO;
        }

        public BooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorStringDictionary, string displayName, string tag, string folder, IStateChecker stateChecker, bool defaultValue)
            : base(access, updateBehavior, identifier, selectorStringDictionary, displayName, tag, folder, stateChecker, defaultValue)
        {
        }

        /// <summary>Text shown for true and false; enum-style booleans name them.</summary>
        public string TrueName { get; set; } = "True";

        public string FalseName { get; set; } = "False";

        public override string FormatValue(IEnumerable<IDriverAttribute> attributes)
        {
            return CurrentValue ? TrueName : FalseName;
        }

        protected override bool Parse(string text)
        {
            if (text.Equals(TrueName, System.StringComparison.OrdinalIgnoreCase) || text.Equals("true", System.StringComparison.OrdinalIgnoreCase) || text == "1")
            {
                return true;
            }

            if (text.Equals(FalseName, System.StringComparison.OrdinalIgnoreCase) || text.Equals("false", System.StringComparison.OrdinalIgnoreCase) || text == "0")
            {
                return false;
            }

            throw new System.ArgumentException($"'{text}' is not a valid value for {DisplayName}; valid values: {TrueName}, {FalseName}");
        }

        protected override bool ConvertFromDriver(object value)
        {
            return value is bool b ? b : System.Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
        }
    }

    public class DoubleAttribute : Attribute<double>, IDoubleAttribute
    {
        public DoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder, bool hasIO, bool isUserInterfaceVisible, string displayName, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, IDoubleFormatter formatter, bool controlDriverDefaultToModeDefault)
            : this(access, updateBehavior, identifier, selectorStringBuilder.SelectorStringDictionary, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter)
        {
            HasDriverValue = hasIO;
        }

        public DoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorStringDictionary, string displayName, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, IDoubleFormatter formatter)
            : base(access, updateBehavior, identifier, selectorStringDictionary, displayName, tag, folder, stateChecker, defaultValue)
        {
            UnitsChecker = unitsChecker;
            RangeChecker = rangeChecker;
            Formatter = formatter;
        }

        public IRangeChecker RangeChecker { get; }

        public IDoubleFormatter Formatter { get; }

        public override string FormatValue(IEnumerable<IDriverAttribute> attributes)
        {
            IUnits units = null;
            UnitsChecker?.CheckUnits(attributes ?? Enumerable.Empty<IDriverAttribute>(), null, out units);
            return DoubleFormatting.Format(CurrentValue, Formatter, units);
        }

        protected override double Parse(string text)
        {
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
            {
                throw new System.ArgumentException($"'{text}' is not a number; {DisplayName} takes a number");
            }

            return value;
        }

        protected override void Check(double value)
        {
            RangeChecker?.CheckRange(DisplayName, value);
        }
    }

    public class IntegerAttribute : Attribute<long>
    {
        public IntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorStringDictionary, string displayName, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker)
            : base(access, updateBehavior, identifier, selectorStringDictionary, displayName, tag, folder, stateChecker, defaultValue)
        {
            UnitsChecker = unitsChecker;
            RangeChecker = rangeChecker;
        }

        public IRangeChecker RangeChecker { get; }

        protected override long Parse(string text)
        {
            if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long value))
            {
                throw new System.ArgumentException($"'{text}' is not a whole number; {DisplayName} takes a whole number");
            }

            return value;
        }

        protected override void Check(long value)
        {
            RangeChecker?.CheckRange(DisplayName, value);
        }
    }

    public class StringAttribute : Attribute<string>
    {
        public StringAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorStringDictionary, string displayName, string tag, string folder, IStateChecker stateChecker, string defaultValue)
            : base(access, updateBehavior, identifier, selectorStringDictionary, displayName, tag, folder, stateChecker, defaultValue)
        {
        }

        protected override string Parse(string text)
        {
            return text;
        }

        protected override string ConvertFromDriver(object value)
        {
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>An attribute whose values are named constants.</summary>
    public class EnumAttribute<T> : Attribute<T>, IEnumAttribute<T>
    {
        public EnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorStringDictionary, string displayName, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> valueNames, T defaultValue)
            : base(access, updateBehavior, identifier, selectorStringDictionary, displayName, tag, folder, stateChecker, defaultValue)
        {
            SupportedEnumValueInformationPairs = valueNames ?? new Dictionary<T, string>();
        }

        public IDictionary<T, string> SupportedEnumValueInformationPairs { get; }

        public override string FormatValue(IEnumerable<IDriverAttribute> attributes)
        {
            return SupportedEnumValueInformationPairs.TryGetValue(CurrentValue, out string name) ? name : System.Convert.ToString(CurrentValue, CultureInfo.InvariantCulture);
        }

        protected override T Parse(string text)
        {
            foreach (var pair in SupportedEnumValueInformationPairs)
            {
                if (pair.Value.Replace(" ", string.Empty).Equals(text.Replace(" ", string.Empty), System.StringComparison.OrdinalIgnoreCase)
                    || System.Convert.ToString(pair.Key, CultureInfo.InvariantCulture) == text)
                {
                    return pair.Key;
                }
            }

            throw new System.ArgumentException($"'{text}' is not a valid value for {DisplayName}; valid values: {string.Join(", ", SupportedEnumValueInformationPairs.Values)}");
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>Gives the selector strings a trace fetches under.</summary>
    public interface ISelectorStringsBuilder
    {
        void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes);

        string[] GetSelectorStrings(InstrumentFramework.IDriverOperations driverOperations);
    }
}
