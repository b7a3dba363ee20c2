// Stand-in for the host framework's mode and measurement contracts (MEF exports, mode factory, measurement
// factory, mode operations, results, measurement base): a plain replacement written from the plug-in's calls,
// not the real host framework.
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.Plugin;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.InstrumentFramework.RFmx
{
    /// <summary>Names a driver attribute of the mode: its id, the signal it belongs to and the host tag.</summary>
    public class RFmxAttributeInfo
    {
        public RFmxAttributeInfo(int identifier, string signalSpecifier, string tag)
        {
            Identifier = identifier;
            SignalSpecifier = signalSpecifier;
            Tag = tag;
        }

        public RFmxAttributeInfo(string signalSpecifier, string tag)
            : this(0, signalSpecifier, tag)
        {
        }

        public int Identifier { get; }

        public string SignalSpecifier { get; }

        public string Tag { get; }
    }

    public class RFmxEnumAttributeInfo : RFmxAttributeInfo
    {
        public RFmxEnumAttributeInfo(int identifier, string signalSpecifier, string tag, IDictionary<long, string> supportedEnumValuePairs)
            : base(identifier, signalSpecifier, tag)
        {
            SupportedEnumValuePairs = supportedEnumValuePairs;
        }

        public IDictionary<long, string> SupportedEnumValuePairs { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    /// <summary>How the host finds a mode factory: MEF export with the mode's metadata.</summary>
    [MetadataAttribute]
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportModeFactoryAttribute : ExportAttribute
    {
        public ExportModeFactoryAttribute(string modeName, RFmxInstrMXPersonalities personality, string functionPrefix, string displayName, string installerPackageName, string registryLocation, string personalityPrefix, double weight, bool isAggregatedPersonality)
            : base(typeof(IModeFactory))
        {
            ModeName = modeName;
            DisplayName = displayName;
            Weight = weight;
        }

        public string ModeName { get; }

        public string DisplayName { get; }

        public double Weight { get; }
    }

    /// <summary>How the host finds a measurement factory: MEF export naming the measurement and its mode.</summary>
    [MetadataAttribute]
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportMeasurementFactoryAttribute : ExportAttribute
    {
        public ExportMeasurementFactoryAttribute(string measurementName, string modeName)
            : base(typeof(IMeasurementFactory))
        {
            MeasurementName = measurementName;
            ModeName = modeName;
        }

        public string MeasurementName { get; }

        public string ModeName { get; }
    }

    /// <summary>The metadata view of a measurement factory export.</summary>
    public interface IMeasurementFactoryInformation
    {
        string MeasurementName { get; }

        string ModeName { get; }
    }

    public interface IModeFactoryInformation
    {
        string ModeName { get; }

        string DisplayName { get; }
    }

    public interface IModeFactory
    {
        IDictionary<string, int> MeasurementEnabledAttributeIdentifiersByName { get; }

        bool IsCaptureRawIQDataSupported { get; }

        bool IsImportGenerationConfigurationFileSupported { get; }

        bool IsForceAllTracesEnabledSupported { get; }

        RFmxAttributeInfo SelectedPortAttributeInfo { get; }

        RFmxAttributeInfo DeembeddingFilePathAttributeInfo { get; }

        RFmxEnumAttributeInfo LimitedConfigurationChangeAttributeInfo { get; }

        IModeOperations CreateModeOperations();

        IEnumerable<IDriverAttribute> CreateModeAttributes(AttributeCreationInfo attributeCreationInfo);

        IEnumerable<IRepeatedAttributesCollection> CreateModeRepeatedAttributesCollections(IEnumerable<IDriverAttribute> modeAttributes);

        IModeSettingsPanel CreateSettingsPanel();

        IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(IDictionary<string, IDriverAttribute> modeAttributesByTag, IDictionary<string, IRepeatedAttributesCollection> modeRepeatedAttributesCollectionsByIndexTag);

        IEnumerable<IDriverAttribute> GetAttributesThatNeedToBeQueriedInErroredState(IDictionary<string, IDriverAttribute> modeAttributesByTag, IEnumerable<IDriverAttribute> attributes);

        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

        IMarkerCollection CreateModeMarkerCollection();

        IEnumerable<IMeasurement> CreateMeasurements(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo);

        IEnumerable<string> GetSupportedMeasurements();
    }

    public interface IMeasurementFactory
    {
        string MeasurementName { get; }

        int MeasurementEnabledAttributeIdentifier { get; }

        IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo);
    }

    public enum ResultType
    {
        Active,
        Named,
        Snapshot,
    }

    /// <summary>A measurement result the host can show: the active one, a named one or the snapshot.</summary>
    public class Result
    {
        public Result(string resultName, ResultType resultType)
            : this(resultName, string.Empty, resultType)
        {
        }

        public Result(string resultName, string snapshotResultName, ResultType resultType)
        {
            ResultName = resultName;
            SnapshotResultName = snapshotResultName;
            ResultType = resultType;
        }

        public string ResultName { get; }

        public string SnapshotResultName { get; }

        public ResultType ResultType { get; }

        public bool IsSnapshot()
        {
            return ResultType == ResultType.Snapshot;
        }

        public override string ToString()
        {
            return $"{ResultName} ({ResultType})";
        }
    }

    /// <summary>What the host asks of a mode's driver adapter.</summary>
    public interface IModeOperations : System.IDisposable
    {
        string ActiveSignalName { get; }

        string CurrentResultName { get; }

        void Initialize(string signalName, RFmxInstrMX instrSession);

        void InitializeForMonitorMode(string signalName, Result result, RFmxInstrMX instrSession);

        int EnableDefaultMeasurement();

        void AutoLevel(double measurementInterval, double measurementBandwidth);

        void GetSelectedPorts(out string selectedPorts);

        void ChangeResult(Result newResult);

        IEnumerable<Result> GetAllResults();

        int AbortMeasurements(string selectorString);

        int Commit(string selectorString);

        int WaitForMeasurementComplete(double timeout, IInstrumentNotificationCollection notificationCollection);

        int GetSelectorString(IDictionary<string, int> selectorStringDictionary, out string value, SelectorStringActionBuilder selectorStringActionBuilder = null);

        void GetSnapshotStringSpecifiers(IDictionary<string, int> selectorStringDictionary, ref string selectorString);

        int Initiate();

        void AnalyzeIQWaveform(ComplexWaveform<ComplexSingle> waveform);

        void AnalyzeSpectrumWaveform(Spectrum<float> spectrum);

        int ResetAttribute(string selectorString, int identifier);

        int ImportGenerationConfiguration(string filePath);

        bool IsMeasurementDone();

        void SendSoftwareEdgeTrigger();
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Plugin
{
    /// <summary>Mode-specific steps that run before the selector string is built.</summary>
    public class SelectorStringActionBuilder
    {
        public delegate void ModeSelectorStringBuilderDelegate(IModeOperations modeOperations, IDictionary<string, int> selectorStringDictionary, ref string selectorString);

        public IList<ModeSelectorStringBuilderDelegate> ModeSelectorStringAppendActions { get; } = new List<ModeSelectorStringBuilderDelegate>();
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.NRFamily
{
    /// <summary>What the host needs to tell whether legacy per-subblock frequency attributes were written.</summary>
    public interface ILegacyFrequencyOperations
    {
        int NumberOfSubblockAttributeId { get; }

        IEnumerable<int> LegacyPerSubblockAttributeIds { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>The host's driver operations as the plug-in sees them: the session and the mode's operations.</summary>
    public interface IDriverOperations : InstrumentFramework.RFSigAn.IDriverOperations
    {
        IModeOperations ModeOperations { get; }

        bool IsAnyLegacyCenterFrequencyAttributesAuthored();
    }

    /// <summary>What the host passes to attribute creation; the stand-in host has nothing to add.</summary>
    public class AttributeCreationInfo
    {
    }

    /// <summary>A measurement of a mode: its settings, results, result collections and traces.</summary>
    public interface IMeasurement
    {
        string Name { get; }

        string ShortName { get; }

        IDriverAttribute MeasurementEnabledAttribute { get; }

        IMeasurementSettingsPanel SettingsPanel { get; }

        IEnumerable<ITrace> DefaultVisibleTraces { get; }

        IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }

        IEnumerable<IResultsTablesGrouping> ResultsTablesGroupings { get; }

        IEnumerable<IDriverAttribute> CreateAttributes();

        IEnumerable<IDriverAttribute> CreateResults();

        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

        IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo);

        IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

        IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);

        void UpdateResults(InstrumentFramework.IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes);
    }

    public abstract class BaseMeasurement : IMeasurement
    {
        protected BaseMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            ModeAttributes = modeAttributes;
            ModeMarkerCollection = modeMarkerCollection;
        }

        protected IEnumerable<IDriverAttribute> ModeAttributes { get; }

        protected IMarkerCollection ModeMarkerCollection { get; }

        public abstract string Name { get; }

        public abstract string ShortName { get; }

        public abstract bool SupportsCompositeMeasurement { get; }

        public abstract IDriverAttribute MeasurementEnabledAttribute { get; }

        public abstract IMeasurementSettingsPanel SettingsPanel { get; }

        public abstract IEnumerable<ITrace> DefaultVisibleTraces { get; }

        public abstract IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }

        public IEnumerable<IResultsTablesGrouping> ResultsTablesGroupings => CreateResultsTablesGroupings();

        public abstract IEnumerable<IDriverAttribute> CreateAttributes();

        public abstract IEnumerable<IDriverAttribute> CreateResults();

        public abstract IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

        public abstract IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo);

        public abstract IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

        public abstract IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);

        /// <summary>Lets the measurement bring its result collections up to date after a run.</summary>
        public void UpdateResults(InstrumentFramework.IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes)
        {
            UpdateResultsAvailability(driverOperations, deviceCapabilities, modeAttributes, null);
        }

        protected virtual void UpdateResultsAvailability(InstrumentFramework.IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager)
        {
        }

        /// <summary>No results tables unless the measurement asks for them.</summary>
        protected virtual IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            return Enumerable.Empty<IResultsTablesGrouping>();
        }

        protected IEnumerable<IResultsTablesGrouping> CreateDefaultResultsTablesGroupings(BaseMeasurementResultsFormatter formatter)
        {
            return new IResultsTablesGrouping[] { new ResultsTablesGrouping(Name, formatter) };
        }
    }
}
