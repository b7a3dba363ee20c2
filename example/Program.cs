// The example host: does the instrument-control host's part and no more. It composes the NR plug-in with MEF,
// creates the mode, its operations on a stand-in instrument session, its attributes, collections, markers and
// measurements, applies the user's settings, runs and prints.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.InstrumentFramework.Example
{
    public static class Program
    {
        private const string Usage = @"usage:
  list                                         the NR mode and its measurements
  settings [MEASUREMENT] [TAG=VALUE ...] [--import FILE] [--reset TAG]
                                               the settings panel with values, visible and enabled
  run [MEASUREMENT] --signal FILE [TAG=VALUE ...] [options]
                                               run a measurement (the mode's default one when none is
                                               named) on a signal file and print its results
options of run:
  --signal-name NAME     use the named signal configuration instead of the default one
  --monitor NAME         attach in monitor mode, with that result as the active and current one
  --import FILE          import a generation configuration file before the run
  --auto-level           auto level on the signal before the run
  --analyze iq|spectrum  analyse a waveform or spectrum instead of initiating
  --result NAME          run into the named result (give it again to run into several, in turn)
  --read NAME            afterwards change to that result (as listed) and read from it
  --reset TAG            reset that setting (TAG@N the Nth one) on the instrument to its default
TAG@N=VALUE sets the Nth attribute with that tag (repeated settings, counted from 0).";

        /// <summary>
        /// Reports an ArgumentException, from a missing option value, an unknown measurement,
        /// setting or result, or a failed signal or import, as a one-line message on standard error
        /// with exit code 2; any other exception is not caught here.
        /// </summary>
        public static int Main(string[] args)
        {
            try
            {
                return Run(args, Console.Out);
            }
            catch (ArgumentException exception)
            {
                Console.Error.WriteLine("error: " + exception.Message);
                return 2;
            }
        }

        /// <summary>
        /// Exit codes: 1 for usage, 0 for success, and whatever RunMeasurement returns for run (0,
        /// or 3 when a driver call failed). Writing to the given TextWriter instead of the console
        /// lets the output be captured.
        /// </summary>
        public static int Run(string[] args, TextWriter output)
        {
            if (args.Length == 0)
            {
                output.WriteLine(Usage);
                return 1;
            }

            // The plug-in path is resolved against the application's base directory, not the
            // current working directory, and the assembly is loaded before the command is looked
            // at.
            var host = Host.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NationalInstruments.InstrumentFramework.RFmx.NR.dll"));
            switch (args[0])
            {
                case "list":
                    host.List(output);
                    return 0;
                case "settings":
                    // Skip(1).ToList() gives the command a list of its own, which Option shortens
                    // as it consumes each option and its value.
                    host.Settings(args.Skip(1).ToList(), output);
                    return 0;
                case "run":
                    return host.RunMeasurement(args.Skip(1).ToList(), output);
                default:
                    output.WriteLine(Usage);
                    return 1;
            }
        }
    }

    /// <summary>The host's side of the plug-in: MEF composition, sessions, attributes and printing.</summary>
    public sealed class Host
    {
        /// <summary>
        /// Only Load builds a Host, so ModeFactory and ModeName always come from the same MEF
        /// export.
        /// </summary>
        private Host(IModeFactory modeFactory, string modeName)
        {
            ModeFactory = modeFactory;
            ModeName = modeName;
        }

        public IModeFactory ModeFactory { get; }

        public string ModeName { get; }

        /// <summary>Loads the plug-in assembly into a MEF container and takes the exported NR mode factory.</summary>
        public static Host Load(string pluginPath)
        {
            // The catalog holds only the plug-in assembly, so the exports are discovered in that
            // assembly alone.
            var catalog = new AssemblyCatalog(Assembly.LoadFrom(pluginPath));
            var container = new CompositionContainer(catalog);
            // The metadata view exposes ModeName without creating the part. First throws
            // InvalidOperationException when no export is named NR, which Main does not turn into
            // exit code 2.
            var export = container.GetExports<IModeFactory, IModeFactoryInformation>().First(mode => mode.Metadata.ModeName == "NR");
            return new Host(export.Value, export.Metadata.ModeName);
        }

        public void List(TextWriter output)
        {
            output.WriteLine($"mode {ModeName}");
            output.WriteLine($"capabilities: capture raw IQ data = {ModeFactory.IsCaptureRawIQDataSupported}, import generation configuration file = {ModeFactory.IsImportGenerationConfigurationFileSupported}, force all traces enabled = {ModeFactory.IsForceAllTracesEnabledSupported}");
            // Each supported measurement name is looked up in this dictionary, so a name missing
            // from it throws KeyNotFoundException.
            var identifiers = ModeFactory.MeasurementEnabledAttributeIdentifiersByName;
            foreach (var name in ModeFactory.GetSupportedMeasurements())
            {
                output.WriteLine($"  measurement {name} (enabled attribute {identifiers[name]})");
            }
        }

        /// <summary>
        /// Both options are taken out first so that the rest of the list holds only the measurement
        /// name and TAG=VALUE assignments.
        /// </summary>
        public void Settings(List<string> args, TextWriter output)
        {
            var import = Option(args, "--import");
            var reset = Option(args, "--reset");
            // The first remaining argument without '=' names the measurement. With none, the
            // mode's own panel is printed.
            var measurementName = args.FirstOrDefault(arg => !arg.Contains("="));
            // A null signal file means no signal is loaded, so the panel shows the plug-in's and
            // instrument's defaults plus the user's assignments.
            using (var session = new Session(this, null))
            {
                // The name is resolved before anything is written, so an unknown measurement fails
                // without touching the instrument.
                var measurement = measurementName == null ? null : session.FindMeasurement(measurementName);
                session.Apply(args.Where(arg => arg.Contains("=")), output);
                // Prepare returns a negative value only when the import fails, which is why the
                // message names the import file.
                if (session.Prepare(import, false, output, reset) < 0)
                {
                    throw new ArgumentException($"cannot import '{import}': {session.Instrument.LastErrorDescription}");
                }

                if (measurement == null)
                {
                    session.PrintModePanel(output);
                }
                else
                {
                    session.PrintMeasurementPanel(measurement, output);
                }
            }
        }

        public int RunMeasurement(List<string> args, TextWriter output)
        {
            // The signal options are removed here, before Run parses the rest of the same list.
            var signal = Option(args, "--signal") ?? throw new ArgumentException("run needs --signal FILE");
            var signalName = Option(args, "--signal-name") ?? string.Empty;
            var monitor = Option(args, "--monitor");
            // The using block disposes the mode operations and the instrument even when Run
            // throws.
            using (var session = new Session(this, signal, signalName, monitor))
            {
                return Run(session, args, output);
            }
        }

        /// <summary>The run command on a session: enable, apply, prepare, run into each result, print.</summary>
        public static int Run(Session session, List<string> args, TextWriter output)
        {
            var import = Option(args, "--import");
            var analyze = Option(args, "--analyze");
            var read = Option(args, "--read");
            var reset = Option(args, "--reset");
            // List.Remove both reports whether the flag was present and drops it, so it cannot be
            // mistaken for a measurement name below.
            var autoLevel = args.Remove("--auto-level");
            var resultNames = new List<string>();
            // Option removes each pair it finds, so the loop yields every --result in command-line
            // order. For example, "--result a --result b" gives ["a", "b"].
            for (var resultName = Option(args, "--result"); resultName != null; resultName = Option(args, "--result"))
            {
                resultNames.Add(resultName);
            }

            var measurementName = args.FirstOrDefault(arg => !arg.Contains("=") && !arg.StartsWith("--", StringComparison.Ordinal));
            // Without a name, the mode picks its default measurement on the instrument. Enable
            // then writes true for that measurement and false for every other one.
            var measurement = measurementName == null ? session.EnableDefault() : session.FindMeasurement(measurementName);
            session.Enable(measurement);
            // Assignments come after Enable, so a TAG=VALUE on an enabled setting overrides the
            // choice just made.
            session.Apply(args.Where(arg => arg.Contains("=")), output);
            var status = session.Prepare(import, autoLevel, output, reset);
            // With no --result, DefaultIfEmpty yields one empty name, which Session.Run treats as
            // the current result.
            foreach (var resultName in resultNames.DefaultIfEmpty(string.Empty))
            {
                // After the first negative status, later results are skipped, and that status is
                // kept for the check below.
                status = status < 0 ? status : session.Run(resultName, analyze);
                // A measurement that is still not done after the wait only produces a message; it
                // does not fail the run.
                if (status >= 0 && !session.ModeOperations.IsMeasurementDone())
                {
                    output.WriteLine($"result '{resultName}' is not done after the wait");
                }
            }

            if (status < 0)
            {
                output.WriteLine($"run failed: driver status {status}");
                return 3;
            }

            // Prints the current result, which is the last one run into. With --read, it switches
            // to the listed result and prints again.
            session.Print(measurement, output);
            if (read != null)
            {
                session.ChangeResult(read);
                session.Print(measurement, output);
            }

            return 0;
        }

        /// <summary>
        /// Returns the argument after the first occurrence of the option and removes both from the
        /// list. Returns null when the option is absent.
        /// </summary>
        private static string Option(List<string> args, string name)
        {
            var index = args.IndexOf(name);
            if (index < 0)
            {
                return null;
            }

            var value = args[index + 1];
            args.RemoveRange(index, 2);
            return value;
        }
    }
}
