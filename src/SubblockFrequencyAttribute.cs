/*
 * Defines the read-write subblock frequency attribute in hertz, with an unbounded range and
 * frequency formatting. It is written to the driver only when no legacy center frequency attribute
 * is authored. Its state checker is built from the legacy-frequency-authored tag with false, tying
 * this attribute to the same driver condition that LegacyFrequencyAuthoredAttribute reports.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using FrameworkInterfaces = NationalInstruments.InstrumentFramework;

    /// <summary>
    /// IDriverAttribute class for the SubblockFrequency attribute.
    /// </summary>
    public class SubblockFrequencyAttribute : DoubleAttribute
    {
        /// <summary>
        /// Initializes a new instance of the SubblockFrequencyAttribute class.
        /// </summary>
        /// <param name="selectorStringBuilder">The selector string builder.</param>
        /// <param name="grouping">The grouping string.</param>
        /// <param name="value">The default CurrentValue of this attribute.</param>
        public SubblockFrequencyAttribute(ISelectorStringBuilder selectorStringBuilder, string grouping, double value)
            : base(
                  AttributeAccess.ReadWrite,
                  UpdateBehavior.AbortMeasurements | UpdateBehavior.Unchecked,
                  9437471,
                  selectorStringBuilder,
                  true,
                  false,
                  "Subblock Frequency",
                  AttributeTag.SubblockFrequency.ToString(),
                  grouping,
                  new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), false),
                  value,
                  new DefaultMetricUnitsChecker(Units.Hertz),
                  new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                  new FrequencyFormatter(),
                  true)
        {
        }

        /// <inheritdoc />
        public override void Configure(FrameworkInterfaces.IDriverOperations driverOperations, FrameworkInterfaces.IChannelParameters channelParameter = null)
        {
            // The cast to the RFSigAn IDriverOperations throws InvalidCastException for any other
            // implementation. When a legacy center frequency attribute is authored, this value is
            // not pushed to the driver.
            if (((IDriverOperations)driverOperations).IsAnyLegacyCenterFrequencyAttributesAuthored())
            {
                // Returning here skips base.Configure entirely, so nothing from this attribute is
                // written in the legacy case.
                return;
            }

            // Reached only when no legacy center frequency attribute is authored.
            base.Configure(driverOperations, channelParameter);
        }
    }
}
