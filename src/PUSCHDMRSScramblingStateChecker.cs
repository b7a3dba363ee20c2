/*
 * Narrows the base checker's visibility using three attributes found by fixed tags and the
 * selector map given at construction: transform precoding enabled, modulation type and DMRS
 * release version. The setting shows when transform precoding is off. It also shows when the
 * modulation type is outside the listed set and the release version is not 0. Each attribute is
 * looked up when first needed and cached. CheckState fetches them only when the base reports
 * visible, and GetAttributesCausingVisibilityChange fetches and returns all three.
 */
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    public class PUSCHDMRSScramblingStateChecker : RFSigAn.BaseEnabledStateChecker
    {
        /// <summary>
        /// CheckState casts the attribute's long value straight to this enum. The list below is
        /// then searched with that result, so these numbers decide which stored values count as
        /// listed.
        /// </summary>
        public enum ModulationType
        {
            ModTypePIBy2BPSK = 0,
            ModTypeQPSK = 1,
            ModType16QAM = 2,
            ModType64QAM = 3,
            ModType256QAM = 4,
            ModType1024QAM = 5
        }

        /// <summary>
        /// The release version value that, with transform precoding on, hides the setting
        /// regardless of modulation type.
        /// </summary>
        private const long DMRSReleaseVersion15 = 0;

        /// <summary>
        /// Every member except ModTypePIBy2BPSK is listed. So with transform precoding on and a
        /// release version other than 0, the setting shows only for value 0 or a value outside this
        /// enum.
        /// </summary>
        private static readonly List<ModulationType> _modulationTypeDeterminingHiddenState = new List<ModulationType> { ModulationType.ModTypeQPSK, ModulationType.ModType16QAM, ModulationType.ModType64QAM, ModulationType.ModType256QAM, ModulationType.ModType1024QAM };
        private static readonly string _modulationTypeAttributeTag = AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_ModulationType.ToString();
        private static readonly string _dmrsReleaseVersionAttributeTag = AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_DMRS_ReleaseVersion.ToString();
        private static readonly string _transformPrecodingEnabledAttributeTag = AttributeTag.ComponentCarrier_BandwidthPart_User_PUSCH_TransformPrecodingEnabled.ToString();
        /// <summary>
        /// Declared through interfaces but filled by casting to the concrete BooleanAttribute or
        /// EnumAttribute types. A lookup result of any other type throws an InvalidCastException.
        /// </summary>
        private IEnumAttribute<long> _modulationTypeAttribute;
        private IEnumAttribute<long> _dmrsReleaseVersionAttribute;
        private readonly IDictionary<string, int> _selectorString;
        private IBooleanAttribute _transformPrecodingEnabledAttribute;
        public PUSCHDMRSScramblingStateChecker(IDictionary<string, int> selectorString)
        {
            _selectorString = selectorString;
        }

        public override void CheckState(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // Enabled is returned exactly as the base computed it; only visibility is refined.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                _transformPrecodingEnabledAttribute = _transformPrecodingEnabledAttribute ?? (BooleanAttribute)
                RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _transformPrecodingEnabledAttributeTag, _selectorString);
                _modulationTypeAttribute = _modulationTypeAttribute ?? (EnumAttribute<long>)
                RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _modulationTypeAttributeTag, _selectorString);
                _dmrsReleaseVersionAttribute = _dmrsReleaseVersionAttribute ?? (EnumAttribute<long>)
                RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _dmrsReleaseVersionAttributeTag, _selectorString);

                bool transformPrecodingVisibilityState = !_transformPrecodingEnabledAttribute.CurrentValue;
                bool isDmrsReleaseVersion15 = _dmrsReleaseVersionAttribute.CurrentValue == DMRSReleaseVersion15;
                bool modulationTypeVisibilityState = !_modulationTypeDeterminingHiddenState.Contains((ModulationType)_modulationTypeAttribute.CurrentValue);
                // Example: transform precoding true, modulation 1 and release 1 give a false first
                // term, and QPSK is listed, so the setting is hidden. Modulation 0 with release 1
                // makes it visible, and modulation 0 with release 0 hides it again.
                visible = transformPrecodingVisibilityState || (modulationTypeVisibilityState && !isDmrsReleaseVersion15);
            }
        }

        public override IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes)
        {
            List<InstrumentFramework.RFSigAn.IDriverAttribute> attributesCausingVisibilityChange = new List<InstrumentFramework.RFSigAn.IDriverAttribute>();
            _modulationTypeAttribute = _modulationTypeAttribute ?? (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _modulationTypeAttributeTag, _selectorString);
            _dmrsReleaseVersionAttribute = _dmrsReleaseVersionAttribute ?? (EnumAttribute<long>)RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _dmrsReleaseVersionAttributeTag, _selectorString);
            _transformPrecodingEnabledAttribute = _transformPrecodingEnabledAttribute ?? (BooleanAttribute)RFSigAn.AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _transformPrecodingEnabledAttributeTag, _selectorString);
            // The casts turn the interface-typed fields back into IDriverAttribute. The list order
            // is modulation type, release version, then transform precoding.
            attributesCausingVisibilityChange.Add((InstrumentFramework.RFSigAn.IDriverAttribute)_modulationTypeAttribute);
            attributesCausingVisibilityChange.Add((InstrumentFramework.RFSigAn.IDriverAttribute)_dmrsReleaseVersionAttribute);
            attributesCausingVisibilityChange.Add((InstrumentFramework.RFSigAn.IDriverAttribute)_transformPrecodingEnabledAttribute);
            return attributesCausingVisibilityChange;
        }
    }
}
