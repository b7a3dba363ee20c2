using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.NR.Internal;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.NR;
namespace NationalInstruments.InstrumentFramework.RFmx.NR
{
    /// <summary>
    /// Exposes the methods by which the mode implementation creates modes.
    /// </summary>
    /// <remarks>
    /// The instrument framework discovers mode factories through the Managed Extensibility Framework (MEF). To be discovered, a
    /// mode factory must:
    /// 1. Be a public, non-abstract class
    /// 2. Include <see cref="ExportModeFactoryAttribute"/>, defining valid metadata (see the detailed documentation on it for
    /// more information on the required metadata)
    /// 3. Implement this interface
    /// </remarks>
    [ExportModeFactory("NR",                                // Mode identifier used when calling RFmxInstr.SetMode to specify the new mode to use.
                                                            // Names must not contain the mode suffix, but the ModeFactoryInformation object returned by the mode factory contains both the short; (without suffix) and full names of the instrument mode.
                       RFmxInstrMXPersonalities.NR,         // Internal ID.
                       "NR",                                // Prefix for all mode function and property names.For instance, if the mode exposes a RFmxIns_SetNRAbc method, then this prefix is "NR."
                       "NR",                                // User-friendly string used to refer to the mode. This string appearsin the GUI.
                       PackageNameForNRRuntime,             // Installer package name
                       RegistryLocationForNRCRuntime,       // Registry location where the installer stores information about this mode
                       "NationalInstruments.InstrumentFramework.RFSigAn",  // Instrument personality prefix
                       Weight,                              // The weight of time required to switch to this mode as a percentage of the time required to load the application for the first time and opening a session.
                       true)]                               // Property that indicates if mode is part of an aggregated personality
    public sealed class ModeFactory : IModeFactory
    {
        #region Fields

        /// <summary>
        /// The installer package name and the registry location that the ExportModeFactory attribute
        /// gives.
        /// </summary>
        private const string RegistryLocationForNRCRuntime = @"RFmx\NR\C Runtime Support";
        private const string PackageNameForNRRuntime = "ni-rfmx-nr-c-runtime";
        
        // Initialize the mode factory to have equal weight with all other sigan modes. The actual numbers are unimportant
        // (as only relative weight matters) but come from taking the amount of time to load the broadest sigan mode
        // (nrsub6) and dividing by the total time to load that mode and initialize the instrument.
        private const double Weight = 12d;
        /// <summary>
        /// This dictionary is built lazily on first access and cached after that. Factories that
        /// are imported later will not appear in it.
        /// </summary>
        private Dictionary<string, int> _measurementEnabledAttributeIdentifiersByName;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value which represents the imported measurement factories for this mode.
        /// The instrument framework uses MEF to discover mode factories. The framework sets this property
        /// during mode factory discovery to contain one measurement factory for every measurement factory
        /// exported in the same assembly that supports this mode.
        /// </summary>
        [ImportMany]
        public IEnumerable<System.Lazy<IMeasurementFactory, IMeasurementFactoryInformation>> MeasurementFactories { get; set; }
        #endregion

        #region IModeFactory Implementation

        /// <inheritdoc />
        public IDictionary<string, int> MeasurementEnabledAttributeIdentifiersByName
        {
            get
            {
                // The check is not synchronised. Two threads reading this at the same time could
                // each build a dictionary.
                if (_measurementEnabledAttributeIdentifiersByName == null)
                {
                    _measurementEnabledAttributeIdentifiersByName = new Dictionary<string, int>();
                    // Add throws if two NR factories report the same measurement name.
                    GetSupportedMeasurementFactories().ForEach(factory => _measurementEnabledAttributeIdentifiersByName.Add(factory.Value.MeasurementName, factory.Value.MeasurementEnabledAttributeIdentifier));
                }

                return _measurementEnabledAttributeIdentifiersByName;
            }
        }

        /// <inheritdoc />
        public bool IsCaptureRawIQDataSupported
        {
            get { return true; }
        }

        /// <inheritdoc />
        public bool IsImportGenerationConfigurationFileSupported
        {
            get { return true; }
        }

        /// <inheritdoc />
        public bool IsForceAllTracesEnabledSupported
        {
            get { return true; }
        }

        /// <inheritdoc />
        public RFmxAttributeInfo SelectedPortAttributeInfo
        {
            get
            {
                // The number is the driver attribute identifier for the selected port on the
                // NRSignal signal.
                return new RFmxAttributeInfo(
                    9441277,
                    "NRSignal",
                    AttributeTag.SelectedPort.ToString());
            }
        }

        /// <inheritdoc />
        public RFmxAttributeInfo DeembeddingFilePathAttributeInfo
        {
            get
            {
                // This overload takes no numeric identifier, unlike the selected-port and
                // limited-configuration-change attribute infos.
                return new RFmxAttributeInfo(
                    "NRSignal",
                    AttributeTag.DeembeddingFilePath.ToString());
            }
        }

        /// <inheritdoc />
        public RFmxEnumAttributeInfo LimitedConfigurationChangeAttributeInfo
        {
            get
            {
                return new RFmxEnumAttributeInfo(
                    9490434,
                    "NRSignal",
                    LimitedConfigurationChangeAttribute.LimitedConfigurationChangeAttributeTag,
                    NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Constants.DefaultLimitedConfigurationChangeAttributeSupportedEnumValuePairs);
            }
        }

        /// <inheritdoc />
        public IModeOperations CreateModeOperations()
        {
            // A new ModeOperations is created on each call, and each one is given a new attribute
            // info.
            return new ModeOperations(LimitedConfigurationChangeAttributeInfo);
        }

        /// <inheritdoc />
        public IEnumerable<IDriverAttribute> CreateModeAttributes(AttributeCreationInfo attributeCreationInfo)
        {
            return ModeAttributes.CreateModeAttributes(attributeCreationInfo);
        }

        /// <inheritdoc />
        public IEnumerable<IRepeatedAttributesCollection> CreateModeRepeatedAttributesCollections(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // The mode attributes passed in are not used here. The collections are built on their
            // own.
            return ModeRepeatedAttributesCollections.CreateModeRepeatedAttributesCollections();
        }

        /// <inheritdoc />
        public IModeSettingsPanel CreateSettingsPanel()
        {
            return new ModeSettingsPanel(
                SelectedPortAttributeInfo,
                DeembeddingFilePathAttributeInfo);
        }

        /// <inheritdoc />
        public IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(
             IDictionary<string, IDriverAttribute> modeAttributesByTag,
             IDictionary<string, IRepeatedAttributesCollection> modeRepeatedAttributesCollectionsByIndexTag)
        {
            // The repeated-attribute collections are not consulted when finding overrides.
            return ModeAttributes.GetAttributesThatOverrideDriverDefault(modeAttributesByTag);
        }

        /// <inheritdoc />
        public IEnumerable<IDriverAttribute> GetAttributesThatNeedToBeQueriedInErroredState(IDictionary<string, IDriverAttribute> modeAttributesByTag, IEnumerable<IDriverAttribute> attributes)
        {
            return ModeAttributes.GetAttributesThatNeedTobeQueriedInErroredState(modeAttributesByTag, attributes);
        }

        /// <inheritdoc />
        public IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return ModeAttributes.GetDataCaptureConfigurationAttributesTag();
        }

        /// <inheritdoc />
        public IMarkerCollection CreateModeMarkerCollection()
        {
            return ModeMarkerCollection.CreateModeMarkerCollection();
        }

        /// <inheritdoc />
        public IEnumerable<IMeasurement> CreateMeasurements(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            var measurements = new List<IMeasurement>();
            // One measurement is created for each NR factory. Calling Value instantiates a lazy
            // factory the first time it is used.
            foreach (var factory in GetSupportedMeasurementFactories())
            {
                measurements.Add(factory.Value.CreateMeasurement(modeAttributes, modeMarkerCollection, attributeCreationInfo));
            }

            return measurements;
        }

        /// <inheritdoc />
        public IEnumerable<string> GetSupportedMeasurements()
        {
            var measurements = new List<string>();
            // The names come out in the same order as the imported factories.
            GetSupportedMeasurementFactories().ForEach(factory => measurements.Add(factory.Value.MeasurementName));
            return measurements;
        }

        /// <summary>
        /// Gets the supported NR measurement factories.
        /// </summary>
        /// <returns>An enumeration of supported NR measurement factories.</returns>
        private IEnumerable<Lazy<IMeasurementFactory, IMeasurementFactoryInformation>> GetSupportedMeasurementFactories()
        {
            // Only factories whose ModeName exactly equals "NR" are kept, and the comparison is
            // case-sensitive. If MeasurementFactories is still null, this call throws.
            return MeasurementFactories.Where(factory => factory.Metadata.ModeName.Equals("NR"));
        }
        #endregion
    }
}
