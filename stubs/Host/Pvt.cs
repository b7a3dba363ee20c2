// Stand-in for the host framework's types only the power vs time measurement uses: the units it names and units
// that follow the link direction. A plain replacement written from the plug-in's calls, not the real host framework.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>The units the power vs time results name.</summary>
    public static class UnitConstants
    {
        public const Units Unitless = Units.Unitless;
        public const Units Second = Units.Second;
        public const Units DBm = Units.DBm;
        public const Units DBmThermalNoise = Units.DBm;
        public const Units DBRelative = Units.DBRelativeUnits;
    }

    /// <summary>One units for a downlink signal and another for an uplink one, as the link direction attribute with the given tag says.</summary>
    public class LinkDirectionBasedMetricUnitsChecker : IUnitsChecker
    {
        private readonly string _linkDirectionTag;
        private readonly Units _downlinkUnits;
        private readonly Units _uplinkUnits;

        public LinkDirectionBasedMetricUnitsChecker(string linkDirectionTag, Units downlinkUnits, Units uplinkUnits)
        {
            _linkDirectionTag = linkDirectionTag;
            _downlinkUnits = downlinkUnits;
            _uplinkUnits = uplinkUnits;
        }

        public void CheckUnits(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out IUnits units)
        {
            var linkDirection = attributes.FirstOrDefault(attribute => attribute.Tag == _linkDirectionTag);
            var downlink = linkDirection != null && System.Convert.ToInt64(linkDirection.Value) == (long)RFmxLinkDirection.Downlink;
            units = new MetricUnits(downlink ? _downlinkUnits : _uplinkUnits);
        }
    }
}
