/*
 * Reports, as a read-only boolean attribute, whether any legacy center frequency attribute is
 * authored. Each query reads that fact fresh from the driver operations, stores it in
 * CurrentValue, and only then hands off to the matching base query.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using FrameworkInterfaces = NationalInstruments.InstrumentFramework;

    /// <summary>
    /// IDriverAttribute class for the LegacyFrequencyAuthored attribute.
    /// </summary>
    public class LegacyFrequencyAuthoredAttribute : BooleanAttribute
    {
        /// <summary>
        /// Initializes a new instance of the LegacyFrequencyAuthoredAttribute class.
        /// </summary>
        /// <param name="tag">The attribute tag.</param>
        public LegacyFrequencyAuthoredAttribute(string tag)
            : base(
                  AttributeAccess.ReadOnly,
                  UpdateBehavior.EnableOrDisableMeasurement | UpdateBehavior.IsMeasurementEnabled,
                  0,
                  new EmptySelectorStringBuilder(),
                  false,
                  false,
                  string.Empty,
                  tag,
                  string.Empty,
                  new DefaultStateChecker(),
                  false,
                  true)
        {
        }

        /// <inheritdoc />
        public override void Query(FrameworkInterfaces.IDriverOperations driverOperations, FrameworkInterfaces.IChannelParameters channelParameter = null)
        {
            // The RFSigAn IDriverOperations cast throws InvalidCastException if the framework
            // passes another implementation. The value is stored first, so it is already in place
            // when the base Query runs.
            this.CurrentValue = ((IDriverOperations)driverOperations).IsAnyLegacyCenterFrequencyAttributesAuthored();
            base.Query(driverOperations, channelParameter);
        }

        /// <inheritdoc />
        public override void QueryUnvalidated(FrameworkInterfaces.IDriverOperations driverOperations)
        {
            // The unvalidated path computes the value the same way as Query, so both paths report
            // the same authored state.
            this.CurrentValue = ((IDriverOperations)driverOperations).IsAnyLegacyCenterFrequencyAttributesAuthored();
            base.QueryUnvalidated(driverOperations);
        }
    }
}
