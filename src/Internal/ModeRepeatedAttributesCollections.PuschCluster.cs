/*
 * Builds the two integer attributes (resource block offset and number of resource blocks) for one
 * PUSCH cluster, given its parent attribute and cluster index. Both attributes share a selector
 * string formed from the parent, "NRpuschcluster" and the index, and share one state checker that
 * combines the auto resource block detection setting with an uplink link-direction check.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.NR.Internal
{
    /// <summary> Object that contains the repeated capability information for the RFmx NR driver. </summary>
    internal static partial class ModeRepeatedAttributesCollections
    {
        /// <summary>
        /// Creates the NR measurement attributes of a PUSCH Cluster.
        /// </summary>
        /// <param name="parentIndexAttribute">The parent index attribute.</param>
        /// <param name="index">index of the PUSCH Cluster.</param>
        /// <returns>List of attributes.</returns>
        private static List<IDriverAttribute> CreatePuschclusterAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            // Checks the LinkDirection attribute against Uplink; it is wrapped by the next checker
            // rather than given to the attributes directly.
            LinkDirectionStateChecker uplinkStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink);
            // One instance gates both attributes, so their state follows the same detection and
            // link-direction settings.
            AutoRBDetectionEnabledStateChecker autoRBDetectionStateChecker = new AutoRBDetectionEnabledStateChecker(AttributeTag.SignalDetection_AutoResourceBlockDetectionEnabled.ToString(), uplinkStateChecker);
            // The offset defaults to 0 and the count to -1; each range checker spans the whole int
            // range.
            var returnList = new List<IDriverAttribute>
            {
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.Configurable, UpdateBehavior.IsRepeatedCapability, 9437224, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpuschcluster", index), true, false, "RB Offset", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_ResourceBlockOffset.ToString(), PuschclusterFolder, autoRBDetectionStateChecker, 0, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.Configurable, UpdateBehavior.IsRepeatedCapability, 9437225, AttributeUtility.AppendSelectorString(parentIndexAttribute, "NRpuschcluster", index), true, false, "Number Of RBs", AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_NumberofResourceBlocks.ToString(), PuschclusterFolder, autoRBDetectionStateChecker, -1, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true),
            };

            return returnList;
        }
    }
}
