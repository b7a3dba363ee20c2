// Stand-in for the host framework's types only the adjacent channel power measurement uses: its argument-form
// flags, state checkers for its settings, power units that follow its power units setting, and OR-combined
// visibility. A plain replacement written from the plug-in's calls, not the real host framework.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>A flag of the result forms whose last parameter is named hasPersistedValue.</summary>
    public struct PersistedValueFlag
    {
        public PersistedValueFlag(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public static implicit operator PersistedValueFlag(bool value)
        {
            return new PersistedValueFlag(value);
        }
    }

    /// <summary>A flag of the result forms whose fifth parameter is named hasRuntimeValue.</summary>
    public struct RuntimeValueFlag
    {
        public RuntimeValueFlag(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public static implicit operator RuntimeValueFlag(bool value)
        {
            return new RuntimeValueFlag(value);
        }
    }

    /// <summary>How a VisibilityStateChecker combines its checkers.</summary>
    public enum LogicalOperation
    {
        Or,
    }

    /// <summary>Enabled only while the Auto switch with the given tag, under the given selector, is off.</summary>
    public class AutoRepeatedAttributeStateChecker : ValueStateChecker
    {
        public AutoRepeatedAttributeStateChecker(string autoTag, IDictionary<string, int> selector)
            : base(autoTag, value => !IsTrue(value), selector, decidesEnabled: true)
        {
        }
    }

    /// <summary>Spectral noise compensation needs an analyzer that supports it; the stand-in instrument does.</summary>
    public class SpectralNoiseCompensationStateChecker : DefaultStateChecker
    {
    }

    /// <summary>Shown while the measurement method is Dynamic Range (1), the method that uses IF output power offsets.</summary>
    public class IFOutputPowerOffsetAutoStateChecker : ValueStateChecker
    {
        public IFOutputPowerOffsetAutoStateChecker(string measurementMethodTag)
            : base(measurementMethodTag, value => AsLong(value) == 1)
        {
        }
    }

    /// <summary>Shown with the IF output power offset auto switch, and enabled while that switch is off.</summary>
    public class IFOutputPowerOffsetStateChecker : VisibilityStateChecker
    {
        public IFOutputPowerOffsetStateChecker(string measurementMethodTag, string ifOutputPowerOffsetAutoTag)
            : base(new IStateChecker[] { new IFOutputPowerOffsetAutoStateChecker(measurementMethodTag), new AutoAttributeStateChecker(ifOutputPowerOffsetAutoTag) })
        {
        }
    }

    /// <summary>Shown while the measurement method is Sequential FFT (2).</summary>
    public class SequentialFFTSizeStateChecker : ValueStateChecker
    {
        public SequentialFFTSizeStateChecker(string measurementMethodTag)
            : base(measurementMethodTag, value => AsLong(value) == 2)
        {
        }
    }

    /// <summary>Power in the units the power units setting with the given tag names (the name of its current value).</summary>
    public partial class PowerUnitsChecker
    {
        private readonly string _powerUnitsTag;

        public PowerUnitsChecker(string powerUnitsTag)
            : this()
        {
            _powerUnitsTag = powerUnitsTag;
        }

        public override void CheckUnits(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out IUnits units)
        {
            base.CheckUnits(attributes, deviceCapabilities, out units);
            if (_powerUnitsTag != null && attributes?.FirstOrDefault(attribute => attribute.Tag == _powerUnitsTag) is EnumAttribute<long> powerUnits
                && powerUnits.SupportedEnumValueInformationPairs.TryGetValue(powerUnits.CurrentValue, out string label))
            {
                units = new NamedPowerUnits(label);
            }
        }

        private sealed class NamedPowerUnits : IUnits
        {
            public NamedPowerUnits(string label)
            {
                UnitsLabel = label;
            }

            public string UnitsLabel { get; }
        }
    }
}
