// The example host's session: one stand-in instrument session with the NR mode's operations, attributes,
// collections and measurements, as a host creates them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.InstrumentFramework.Example
{
    /// <summary>
    /// Owns the instrument session and the mode's operations, and builds every attribute,
    /// collection, marker and measurement the plug-in creates for them.
    /// </summary>
    public sealed class Session : IDisposable
    {
        /// <summary>
        /// Used as the timeout for both WaitForMeasurementComplete and trace fetches.
        /// </summary>
        private const double Timeout = 10.0;
        private readonly Host _host;
        private readonly List<IRepeatedAttributesCollection> _modeCollections;
        /// <summary>
        /// Kept apart from ModeAttributes only so the mode panel can list them under "host
        /// settings".
        /// </summary>
        private readonly IDriverAttribute[] _hostAttributes;
        /// <summary>
        /// Filled by the constructor for each measurement; Traces is filled only after all entries
        /// exist.
        /// </summary>
        private readonly Dictionary<IMeasurement, MeasurementParts> _parts = new Dictionary<IMeasurement, MeasurementParts>();

        /// <summary>
        /// The order matters: mode operations are initialized before any attributes, the host
        /// attributes join ModeAttributes before collections and measurements are created from it,
        /// and traces come last.
        /// </summary>
        public Session(Host host, string signalFile, string signalName = "", string monitorResult = null)
        {
            _host = host;
            Instrument = new RFmxInstrMX("SimulatedInstrument", string.Empty);
            // A null file skips loading. A negative driver status becomes an ArgumentException
            // carrying the instrument's last error text.
            if (signalFile != null && Instrument.LoadSignal(signalFile) < 0)
            {
                throw new ArgumentException($"cannot read signal file '{signalFile}': {Instrument.LastErrorDescription}");
            }

            ModeOperations = host.ModeFactory.CreateModeOperations();
            if (monitorResult == null)
            {
                ModeOperations.Initialize(signalName, Instrument);
            }
            else
            {
                // Monitor mode attaches with the named result as the active one.
                ModeOperations.InitializeForMonitorMode(signalName, new Result(monitorResult, ResultType.Active), Instrument);
            }
            // Every Configure, Query and Fetch below goes through this object, which pairs the
            // instrument with the mode operations.
            DriverOperations = new HostDriverOperations(Instrument, ModeOperations);
            // The same creation info is passed to the mode attributes, the measurements and their
            // collections.
            var info = new AttributeCreationInfo();
            ModeAttributes = host.ModeFactory.CreateModeAttributes(info).ToList();
            _hostAttributes = new[] { HostAttribute(host.ModeFactory.SelectedPortAttributeInfo), HostAttribute(host.ModeFactory.DeembeddingFilePathAttributeInfo), HostAttribute(host.ModeFactory.LimitedConfigurationChangeAttributeInfo) };
            // Appended before the collections and measurements are created, so those receive the
            // host's settings as part of the mode attributes.
            ModeAttributes.AddRange(_hostAttributes);
            _modeCollections = host.ModeFactory.CreateModeRepeatedAttributesCollections(ModeAttributes).ToList();
            Markers = host.ModeFactory.CreateModeMarkerCollection();
            Measurements = host.ModeFactory.CreateMeasurements(ModeAttributes, Markers, info).ToList();
            foreach (var measurement in Measurements)
            {
                var parts = new MeasurementParts
                {
                    Attributes = measurement.CreateAttributes().ToList(),
                    Collections = measurement.CreateAttributeCollections(info).ToList(),
                    Results = measurement.CreateResults().ToList(),
                    ResultCollections = measurement.CreateResultCollections().ToList(),
                };
                _parts[measurement] = parts;
            }

            // A second pass is needed because AllAttributes walks _parts, and each trace receives
            // the attributes of every measurement, not just its own.
            foreach (var measurement in Measurements)
            {
                _parts[measurement].Traces = measurement.CreateTraces(AllAttributes(), _parts[measurement].ResultCollections, Markers).ToList();
            }
        }

        public RFmxInstrMX Instrument { get; }

        public IModeOperations ModeOperations { get; }

        public HostDriverOperations DriverOperations { get; }

        public List<IDriverAttribute> ModeAttributes { get; }

        public IMarkerCollection Markers { get; }

        public List<IMeasurement> Measurements { get; }

        /// <summary>Every setting the host holds: mode, repeated groups and measurements, with their results.</summary>
        public List<IDriverAttribute> AllAttributes()
        {
            var all = new List<IDriverAttribute>(ModeAttributes);
            all.AddRange(Flatten(_modeCollections));
            foreach (var parts in _parts.Values)
            {
                all.AddRange(parts.Attributes);
                all.AddRange(Flatten(parts.Collections));
                all.AddRange(parts.Results);
                all.AddRange(Flatten(parts.ResultCollections));
            }

            return all;
        }

        public IMeasurement FindMeasurement(string name)
        {
            // Matches either Name or ShortName, ignoring case. When nothing matches, the error
            // lists the short names.
            return Measurements.FirstOrDefault(measurement => string.Equals(measurement.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(measurement.ShortName, name, StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException($"no measurement '{name}'; the mode has: {string.Join(", ", Measurements.Select(measurement => measurement.ShortName))}");
        }

        /// <summary>
        /// Sets only host-side values, written on the next ConfigureAll. A measurement without an
        /// enabled attribute is skipped, and passing null writes false to all of them.
        /// </summary>
        public void Enable(IMeasurement measurement)
        {
            foreach (var other in Measurements)
            {
                ((IRFmxAttribute)other.MeasurementEnabledAttribute)?.SetValueFromText(other == measurement ? "true" : "false");
            }
        }

        /// <summary>Enables the mode's default measurement on the instrument and returns the one whose enabled setting then reads true.</summary>
        public IMeasurement EnableDefault()
        {
            // The default is chosen on the instrument, so each enabled attribute is queried back.
            // First throws if none reads true.
            ModeOperations.EnableDefaultMeasurement();
            Measurements.ForEach(measurement => measurement.MeasurementEnabledAttribute?.Query(DriverOperations));
            return Measurements.First(measurement => Equals(measurement.MeasurementEnabledAttribute?.Value, true));
        }

        /// <summary>Applies TAG=VALUE or TAG@N=VALUE, as a user editing the panel would; a rejected value throws.</summary>
        public void Apply(IEnumerable<string> assignments, TextWriter output)
        {
            foreach (var assignment in assignments)
            {
                // The split is at the first '=', so a value may itself contain '='. For example,
                // "Tag@1=a=b" gives the tag "Tag@1" and the value "a=b".
                var split = assignment.IndexOf('=');
                var value = assignment.Substring(split + 1);
                var attribute = Find(assignment.Substring(0, split));
                attribute.SetValueFromText(value);

                // Settings that stand for the same instrument value (same id and address) follow each other.
                foreach (var twin in AllAttributes().Where(other => other != attribute && !other.IsReadOnly && other.Identifier != 0 && other.Identifier == attribute.Identifier && AttributeUtility.CompareRfmxSelectorString(other, attribute.SelectorStringDictionary)))
                {
                    // Read-only settings and settings with identifier 0 never count as twins, so
                    // only writable settings with an instrument id and a matching selector address
                    // copy the value.
                    twin.SetValueFromText(value);
                }

                // Groups are updated after each assignment, so later assignments in the same
                // command, and their @N numbers, see the collections as changed.
                UpdateCollections();
            }
        }

        /// <summary>
        /// Writes every setting to the instrument under the selector strings the plug-in builds, then presses the action
        /// buttons set to true, writes the auto level flag they set and prints the settings whose instrument value the
        /// actions changed.
        /// </summary>
        public void ConfigureAll(TextWriter output = null)
        {
            var all = AllAttributes();
            var settings = all.Where(attribute => !attribute.IsReadOnly).ToList();
            // Action buttons pressed true are held back and written after every other setting, so
            // they act on values already on the instrument.
            var actions = settings.OfType<ActionAttribute>().Where(action => action.CurrentValue).ToList();
            foreach (var attribute in settings.Except(actions))
            {
                attribute.Configure(DriverOperations);
            }

            // Without a pressed action, nothing is queried. Otherwise every writable setting with
            // an instrument id is read before and after, so the actions' effects can be compared.
            var read = actions.Count == 0 ? new List<IDriverAttribute>() : settings.Where(setting => setting.Identifier != 0).ToList();
            read.ForEach(setting => setting.Query(DriverOperations));
            var before = read.Select(setting => Text(setting, all)).ToList();
            actions.ForEach(action => action.Configure(DriverOperations));
            // The auto level flags are written again after the actions, carrying whatever the
            // actions set on them.
            settings.OfType<AutoLevelAttribute>().ToList().ForEach(flag => flag.Configure(DriverOperations));
            for (var index = 0; index < read.Count; index++)
            {
                read[index].Query(DriverOperations);
                // Changes are detected by comparing formatted text. With a null output, such as
                // from the panel commands, nothing is printed.
                if (Text(read[index], all) != before[index])
                {
                    output?.WriteLine($"action: {read[index].DisplayName} = {Text(read[index], all)}");
                }
            }
        }

        /// <summary>
        /// Writes the settings, then imports a generation configuration file (and reads back every setting, the
        /// collections following the counts, and whether it wrote the legacy frequency), auto levels and resets a
        /// setting (TAG or TAG@N) when asked.
        /// </summary>
        public int Prepare(string generationConfigurationFile, bool autoLevel, TextWriter output, string reset = null)
        {
            ConfigureAll(output);
            var status = generationConfigurationFile == null ? 0 : ModeOperations.ImportGenerationConfiguration(generationConfigurationFile);
            if (status < 0)
            {
                return status;
            }

            if (generationConfigurationFile != null)
            {
                // Read back only after an import, because the import changes settings on the
                // instrument behind the host's values.
                ReadBack();
            }

            // Queried on every Prepare, whether or not a file was imported.
            ModeAttributes.GetAttributeFromTag("LegacyFrequencyAuthored").Query(DriverOperations);

            if (autoLevel)
            {
                ModeOperations.AutoLevel(10e-3, 0);
                // The reference level is queried after auto levelling so the printed value is the
                // one the instrument chose.
                var referenceLevel = ModeAttributes.GetAttributeFromTag("ReferenceLevel");
                referenceLevel.Query(DriverOperations);
                output.WriteLine($"auto level: {referenceLevel.DisplayName} = {Text(referenceLevel, AllAttributes())}");
            }

            if (reset != null)
            {
                var attribute = Find(reset);
                // The selector comes from the attribute's own address, so TAG@N resets that one
                // instance. The query and group update then bring the host's copy, and any
                // collection it counts, in line.
                ModeOperations.GetSelectorString(attribute.SelectorStringDictionary, out string selector);
                ModeOperations.ResetAttribute(selector, attribute.Identifier);
                attribute.Query(DriverOperations);
                UpdateCollections();
            }

            return 0;
        }

        /// <summary>Commits and measures into the named result ("" = the current one): initiate and wait, or analyse.</summary>
        public int Run(string resultName, string analyze = null)
        {
            // A null or empty name stays on the current result.
            if (!string.IsNullOrEmpty(resultName))
            {
                ModeOperations.ChangeResult(new Result(resultName, ResultType.Named));
            }

            // Abort then commit; the first negative status is returned without measuring.
            var status = ModeOperations.AbortMeasurements(string.Empty);
            status = status < 0 ? status : ModeOperations.Commit(string.Empty);
            if (status < 0)
            {
                return status;
            }

            switch (analyze)
            {
                case null:
                    status = ModeOperations.Initiate();
                    // Enum values are held as long, hence the cast. Software triggering is sent
                    // only for the Initiate path.
                    if (Equals(ModeAttributes.GetAttributeFromTag("Trigger_Type").Value, (long)RFmxTriggerType.Software))
                    {
                        ModeOperations.SendSoftwareEdgeTrigger();
                    }

                    break;
                case "iq":
                    // Both analyse paths pass empty data and keep the commit's status, so they
                    // always go on to the wait.
                    ModeOperations.AnalyzeIQWaveform(new ComplexWaveform<ComplexSingle>(new ComplexSingle[0]));
                    break;
                case "spectrum":
                    ModeOperations.AnalyzeSpectrumWaveform(new Spectrum<float>(new float[0]));
                    break;
                default:
                    throw new ArgumentException($"--analyze takes iq or spectrum, not '{analyze}'");
            }

            // The wait is skipped when Initiate failed, and its status is returned.
            return status < 0 ? status : ModeOperations.WaitForMeasurementComplete(Timeout, new InstrumentNotificationCollection());
        }

        /// <summary>Changes to a result the mode lists, by its name as shown.</summary>
        public void ChangeResult(string resultName)
        {
            // Matches ResultName exactly, including case. The error lists every name the mode
            // reports.
            var result = ModeOperations.GetAllResults().FirstOrDefault(candidate => candidate.ResultName == resultName)
                ?? throw new ArgumentException($"no result '{resultName}'; the mode lists: {string.Join(", ", ModeOperations.GetAllResults().Select(candidate => candidate.ResultName))}");
            ModeOperations.ChangeResult(result);
        }

        /// <summary>
        /// Reads the current result's values and traces and the read-only settings (what the instrument made of the
        /// committed settings), and prints them with the results the mode lists; * marks the results the measurement
        /// names primary and the traces it shows by default.
        /// </summary>
        public void Print(IMeasurement measurement, TextWriter output)
        {
            var parts = _parts[measurement];
            foreach (var collection in parts.ResultCollections)
            {
                // Counts are queried first so the result collections grow or shrink their groups
                // before values are read.
                collection.QueryCountAttributes(DriverOperations, null);
            }

            measurement.UpdateResults(DriverOperations, null, AllAttributes());
            // Only this measurement's own settings join the mode-level ones; other measurements'
            // read-only settings are not queried or printed.
            var readOnlySettings = ModeAttributes.Concat(Flatten(_modeCollections)).Concat(parts.Attributes).Concat(Flatten(parts.Collections)).Where(setting => setting.IsReadOnly).ToList();
            foreach (var result in parts.Results.Concat(Flatten(parts.ResultCollections)).Concat(readOnlySettings))
            {
                result.Query(DriverOperations);
            }

            ModeOperations.GetSelectedPorts(out string selectedPorts);
            output.WriteLine($"{measurement.Name} on result '{ModeOperations.CurrentResultName}' (selected ports '{selectedPorts}')");
            var all = AllAttributes();
            // Hidden settings are left out, judged against the full attribute list.
            output.WriteLine("read-only settings: " + string.Join(", ", readOnlySettings.Where(setting => Visible(setting, all)).Select(setting => $"{Path(setting)}{setting.Tag} = {Text(setting, all)}")));
            foreach (var grouping in measurement.ResultsTablesGroupings)
            {
                foreach (var table in grouping.CreateTables(parts.Results, parts.ResultCollections, all))
                {
                    output.WriteLine($"table {table.Header}: {string.Join(" | ", table.Columns)}");
                    foreach (var row in table.Rows)
                    {
                        // An empty cell prints as "-".
                        output.WriteLine("  " + string.Join(" | ", row.Select(cell => cell == null ? "-" : Text(cell, all))));
                    }
                }
            }

            output.WriteLine("results (* primary):");
            foreach (var result in parts.Results.Concat(Flatten(parts.ResultCollections)).Where(result => Visible(result, all)))
            {
                output.WriteLine($"  {Path(result)}{result.DisplayName} = {Text(result, all)}{Mark(measurement.PrimaryResultsAttributes, result)}");
            }

            output.WriteLine("traces (* shown by default):");
            foreach (var trace in parts.Traces)
            {
                trace.QueryCounts(DriverOperations);
                // An unavailable trace is listed as hidden and is not fetched.
                if (!trace.IsAvailable(all))
                {
                    output.WriteLine($"  {trace.Label}: hidden{Mark(measurement.DefaultVisibleTraces, trace)}");
                    continue;
                }

                foreach (var data in trace.DataAttributes)
                {
                    // A failed fetch is reported, but the trace's series are still listed.
                    var fetchStatus = data.Fetch(DriverOperations, Timeout, all);
                    if (fetchStatus < 0)
                    {
                        output.WriteLine($"  {trace.Label}: driver status {fetchStatus}");
                    }

                    foreach (var series in data.Series)
                    {
                        output.WriteLine($"  {trace.Label} / {series}{Mark(measurement.DefaultVisibleTraces, trace)}");
                    }
                }
            }

            output.WriteLine("results available: " + string.Join(", ", ModeOperations.GetAllResults().Select(result => result.ToString())));
        }

        public void PrintModePanel(TextWriter output)
        {
            // Writes the settings without output, so action changes are not printed here before
            // the panel.
            ConfigureAll();
            var panel = _host.ModeFactory.CreateSettingsPanel();
            var builder = new SettingsPanelBuilder();
            // Keyed by tag, so a repeated setting appears in the panel as its first instance.
            var attributes = ByTag(AllAttributes());
            var collections = CollectionsByIndexTag();
            var multiple = (IModeSettingsPanelMultipleMeasurements)panel;
            output.WriteLine($"{panel.ModeName} settings");
            output.WriteLine("tier one:");
            Print(multiple.CreatePersonalityTier1ViewModelAttributes(builder, attributes), "  ", output);
            // CreateTriggerSection calls back with the trigger type and force attributes, which
            // open a "Trigger" section in this builder; its items are printed under tier one.
            var triggerSection = new SettingsPanelViewModelAttributeBuilder();
            ((BaseRFSigAnModeSettingsPanel)panel).CreateTriggerSection(triggerSection, builder, attributes, (type, force) => triggerSection.OpenSection("Trigger", (IDriverAttribute)type, (IDriverAttribute)force));
            Print(triggerSection.Items, "  ", output);
            output.WriteLine($"tier two ({multiple.PersonalityTier2PanelIdentifier}):");
            Print("Frequency", multiple.CreateFrequencyTier2ViewModelAttributeListCreatorDelegate(builder, attributes, collections)(), output);
            Print("Amplitude", multiple.CreateAmplitudeTier2ViewModelAttributeListCreatorDelegate(builder, attributes, collections)(), output);
            Print("Bandwidth", multiple.CreateBandwidthTier2ViewModelAttributeListCreatorDelegate(builder, attributes, collections)(), output);
            Print("Trigger", multiple.CreateTriggerTier2ViewModelAttributeListCreatorDelegate(builder, attributes)(), output);
            foreach (var item in multiple.CreateAdditionalModeTierTwoListItems(builder, attributes, collections))
            {
                Print(item.DisplayName, item.CreateViewModelAttributes(), output);
            }

            var all = AllAttributes();
            output.WriteLine("host settings: " + string.Join(", ", _hostAttributes.Select(attribute => $"{attribute.Tag} = {Text(attribute, all)}")));
            // The following lines ask the factory which settings override driver defaults, which
            // are queried in an errored state, and which tags belong to data capture.
            output.WriteLine("override the driver's default: " + string.Join(", ", _host.ModeFactory.GetAttributesThatOverrideDriverDefault(attributes, collections).Select(attribute => $"{attribute.Tag} = {Text(attribute, all)}")));
            output.WriteLine("queried in an errored state: " + string.Join(", ", _host.ModeFactory.GetAttributesThatNeedToBeQueriedInErroredState(attributes, all).Select(attribute => attribute.Tag)));
            output.WriteLine("data capture configuration: " + string.Join(", ", _host.ModeFactory.GetDataCaptureConfigurationAttributesTag()));
        }

        public void PrintMeasurementPanel(IMeasurement measurement, TextWriter output)
        {
            // Writes all settings first, so the panel shows values as written to the instrument.
            ConfigureAll();
            var builder = new SettingsPanelBuilder();
            var attributes = ByTag(AllAttributes());
            var collections = CollectionsByIndexTag();
            // Cast to the multiple-measurement panel; the tier-one and tier-two calls below come
            // from that interface.
            var panel = (IMeasurementSettingsPanelMultipleMeasurements)measurement.SettingsPanel;
            output.WriteLine($"{measurement.Name} settings");
            output.WriteLine("tier one:");
            Print(panel.CreateTier1ViewModelAttributes(builder, attributes, collections), "  ", output);
            output.WriteLine("tier two:");
            foreach (var item in panel.CreateTierTwoListItems(builder, attributes, collections))
            {
                Print(item.DisplayName, item.CreateViewModelAttributes(), output);
            }

            output.WriteLine("data capture configuration: " + string.Join(", ", measurement.GetDataCaptureConfigurationAttributesTag()));
        }

        public void Dispose()
        {
            // Mode operations are released before the instrument they were initialized on.
            ModeOperations.Dispose();
            Instrument.Dispose();
        }

        private void Print(string header, IEnumerable<IViewModelAttribute> rows, TextWriter output)
        {
            output.WriteLine($"  [{header}]");
            Print(rows, "    ", output);
        }

        /// <summary>
        /// Recurses into children with two more spaces, so nesting depth shows as indentation.
        /// </summary>
        private void Print(IEnumerable<IViewModelAttribute> rows, string indent, TextWriter output)
        {
            var all = AllAttributes();
            foreach (var row in rows)
            {
                if (!string.IsNullOrEmpty(row.Header))
                {
                    output.WriteLine($"{indent}{row.Header}:");
                }

                if (row.Attributes.Count > 0)
                {
                    output.WriteLine(indent + string.Join("  ", row.Attributes.Select(attribute => Describe(attribute, all))));
                }

                Print(row.Children, indent + "  ", output);
            }
        }

        private static string Describe(IDriverAttribute attribute, List<IDriverAttribute> all)
        {
            attribute.StateChecker.CheckState(all, null, out bool visible, out bool enabled);
            // Hidden takes precedence: a hidden setting is marked "(hidden)" whether or not it is
            // enabled.
            var state = visible ? (enabled ? string.Empty : " (disabled)") : " (hidden)";
            return $"{attribute.Tag} = {Text(attribute, all)}{state}";
        }

        private static bool Visible(IDriverAttribute attribute, List<IDriverAttribute> all)
        {
            attribute.StateChecker.CheckState(all, null, out bool visible, out bool _);
            return visible;
        }

        private static string Mark<T>(IEnumerable<T> marked, T item)
        {
            // A null list marks nothing; membership uses Contains, that is, default equality.
            return marked?.Contains(item) == true ? " *" : string.Empty;
        }

        private static string Text(IDriverAttribute attribute, List<IDriverAttribute> all)
        {
            // A negative status shows the error code in place of the value.
            return attribute.Status < 0 ? $"error {attribute.Status}" : attribute.FormatValue(all);
        }

        private static string Path(IDriverAttribute attribute)
        {
            // Drops the signal and result keys and strips "NR" from the other key names. For
            // example, a key "NRX" with value 2 becomes "X2"; several keys join with "/", and a
            // trailing space separates the path from the name.
            var keys = attribute.SelectorStringDictionary.Where(pair => pair.Key != "NRSignal" && pair.Key != "NRResult").Select(pair => pair.Key.Replace("NR", string.Empty) + pair.Value);
            var path = string.Join("/", keys);
            return path.Length == 0 ? string.Empty : path + " ";
        }

        /// <summary>The setting TAG, or TAG@N: the Nth one with that tag (repeated settings, counted from 0).</summary>
        private IDriverAttribute Find(string tag)
        {
            var instance = 0;
            var at = tag.IndexOf('@');
            if (at >= 0)
            {
                // The instance is counted from 0 among attributes with that tag in AllAttributes
                // order. For example, "Tag@2" skips two matches and takes the third.
                instance = int.Parse(tag.Substring(at + 1));
                tag = tag.Substring(0, at);
            }

            return AllAttributes().Where(candidate => candidate.Tag == tag).Skip(instance).FirstOrDefault()
                ?? throw new ArgumentException($"no setting '{tag}'" + (instance > 0 ? $" number {instance}" : string.Empty));
        }

        /// <summary>Reads every setting back from the instrument, the counts first so that the collections follow them.</summary>
        private void ReadBack()
        {
            // Counts are queried for mode and measurement setting collections; result collections
            // are left to Print.
            foreach (var collection in _modeCollections.Concat(_parts.Values.SelectMany(parts => parts.Collections)))
            {
                collection.QueryCountAttributes(DriverOperations, null);
            }

            // Read-only settings are not read back here.
            AllAttributes().Where(setting => !setting.IsReadOnly).ToList().ForEach(setting => setting.Query(DriverOperations));
        }

        private void UpdateCollections()
        {
            foreach (var collection in AllCollections())
            {
                collection.UpdateGroups();
            }
        }

        /// <summary>
        /// Collects every collection breadth-first: mode collections, then each measurement's
        /// setting and result collections, then the collections nested in their groups.
        /// </summary>
        private IEnumerable<IRepeatedAttributesCollection> AllCollections()
        {
            var roots = new List<IRepeatedAttributesCollection>(_modeCollections);
            foreach (var parts in _parts.Values)
            {
                roots.AddRange(parts.Collections);
                roots.AddRange(parts.ResultCollections);
            }

            var all = new List<IRepeatedAttributesCollection>();
            var pending = new Queue<IRepeatedAttributesCollection>(roots);
            while (pending.Count > 0)
            {
                var collection = pending.Dequeue();
                all.Add(collection);
                foreach (var child in collection.Groups.SelectMany(group => group.Collections))
                {
                    pending.Enqueue(child);
                }
            }

            return all;
        }

        private Dictionary<string, IRepeatedAttributesCollection> CollectionsByIndexTag()
        {
            var byTag = new Dictionary<string, IRepeatedAttributesCollection>();
            foreach (var collection in AllCollections())
            {
                // The first collection found for an index tag wins, in breadth-first order.
                if (!byTag.ContainsKey(collection.IndexAttribute.Tag))
                {
                    byTag[collection.IndexAttribute.Tag] = collection;
                }
            }

            return byTag;
        }

        /// <summary>A setting the host itself keeps for the mode (selected port, de-embedding file), made from the mode's attribute info.</summary>
        private static IDriverAttribute HostAttribute(RFmx.RFmxAttributeInfo info)
        {
            // The setting is addressed at index 0 of the info's signal specifier, and the info's
            // tag serves as both tag and display name.
            return new StringAttribute(AttributeAccess.ReadWrite, UpdateBehavior.None, info.Identifier, new Dictionary<string, int> { { info.SignalSpecifier, 0 } }, info.Tag, info.Tag, string.Empty, null, string.Empty);
        }

        /// <summary>An enum setting the host keeps for the mode (limited configuration change), with the info's values; the first is the default.</summary>
        private static IDriverAttribute HostAttribute(RFmx.RFmxEnumAttributeInfo info)
        {
            // Takes its values from the info's supported pairs, with the first key as the default.
            return new EnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.None, info.Identifier, new Dictionary<string, int> { { info.SignalSpecifier, 0 } }, info.Tag, info.Tag, string.Empty, null, info.SupportedEnumValuePairs, info.SupportedEnumValuePairs.Keys.First());
        }

        private static Dictionary<string, IDriverAttribute> ByTag(IEnumerable<IDriverAttribute> attributes)
        {
            var byTag = new Dictionary<string, IDriverAttribute>();
            foreach (var attribute in attributes)
            {
                // The first attribute with a tag wins, so for repeated settings the map holds the
                // earliest in AllAttributes order.
                if (!byTag.ContainsKey(attribute.Tag))
                {
                    byTag[attribute.Tag] = attribute;
                }
            }

            return byTag;
        }

        /// <summary>
        /// Lazy and depth-first: each collection yields its count, then its index, then each
        /// group's attributes followed by that group's nested collections. Each enumeration follows
        /// the groups as they stand then.
        /// </summary>
        private static IEnumerable<IDriverAttribute> Flatten(IEnumerable<IRepeatedAttributesCollection> collections)
        {
            foreach (var collection in collections)
            {
                yield return collection.CountAttribute;
                yield return collection.IndexAttribute;
                foreach (var group in collection.Groups)
                {
                    foreach (var attribute in group.Attributes)
                    {
                        yield return attribute;
                    }

                    foreach (var attribute in Flatten(group.Collections))
                    {
                        yield return attribute;
                    }
                }
            }
        }

        /// <summary>
        /// Everything the constructor creates for one measurement.
        /// </summary>
        private sealed class MeasurementParts
        {
            public List<IDriverAttribute> Attributes { get; set; }

            public List<IRepeatedAttributesCollection> Collections { get; set; }

            public List<IDriverAttribute> Results { get; set; }

            public List<IRepeatedAttributesCollection> ResultCollections { get; set; }

            /// <summary>
            /// Starts empty and is filled in the constructor's second pass, once every
            /// measurement's parts exist.
            /// </summary>
            public List<ITrace> Traces { get; set; } = new List<ITrace>();
        }
    }
}
