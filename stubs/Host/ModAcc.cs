// Stand-in for the host framework's ModAcc pieces (plot axis and plot types, the EVM units checker, the measurement
// mode attribute): plain replacements written from the plug-in's calls, not the real host framework.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.Plugin
{
    /// <summary>How a trace's x axis is scaled.</summary>
    public enum AxisType
    {
        Numeric,
    }

    /// <summary>How a trace's points are drawn.</summary>
    public enum PlotType
    {
        Line,
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>Units of an EVM value: dB while the EVM unit attribute with the given tag is dB (1), else percent.</summary>
    public class EVMUnitsChecker : IUnitsChecker
    {
        private readonly string _evmUnitTag;

        public EVMUnitsChecker(string evmUnitTag)
        {
            _evmUnitTag = evmUnitTag;
        }

        public void CheckUnits(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out IUnits units)
        {
            var evmUnit = attributes.FirstOrDefault(attribute => attribute.Tag == _evmUnitTag);
            units = new MetricUnits(evmUnit != null && System.Convert.ToInt64(evmUnit.Value) == 1 ? Units.Decibel : Units.Percent);
        }
    }

    /// <summary>The ModAcc measurement mode (0 = measure, 1 = calibrate the noise floor), written under the signal.</summary>
    public class MeasurementModeAttribute : IntegerAttribute
    {
        public MeasurementModeAttribute(int identifier, string displayName, string tag, IStateChecker stateChecker, IDictionary<string, int> selectorStringDictionary)
            : base(AttributeAccess.ReadWrite, UpdateBehavior.NotifyDriver, identifier, selectorStringDictionary, displayName, tag, string.Empty, stateChecker, 0, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(0, 1))
        {
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx
{
    /// <summary>The ModAcc transient period EVM mode values the plug-in names; 2 is Include, the mode that measures the transient period.</summary>
    public enum RFmxNRModAccTransientPeriodEvmMode
    {
        On = 2,
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>Noise compensation settings of EVM: shown where the device supports it; the stand-in device supports it.</summary>
    public class EvmNoiseCompensationStateChecker : BaseEnabledStateChecker
    {
    }
}
