// Stand-in for the host framework's trace data attributes: a plain replacement written from the plug-in's calls,
// not the real host framework. Each keeps the fetch delegate the plug-in hands in and, when the host fetches,
// calls it with the host's driver operations under the selector string (or strings) built from its selector
// dictionary (or its selector-strings builder), and keeps what came back as labelled series of points.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    public static partial class AttributeFactory
    {
        public delegate int FetchSpectrumDelegate(InstrumentFramework.IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum);

        public delegate int FetchSpectrumArrayDelegate(InstrumentFramework.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums);

        public delegate int FetchAnalogWaveformDelegate(InstrumentFramework.IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> waveform);

        public delegate int FetchComplexTraceArrayDelegate(InstrumentFramework.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> traces);

        public delegate int FetchPointArrayDelegate(InstrumentFramework.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<PointWaveform> traces);

        public static IRFmxAttribute CreateFloatSpectrumAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, bool isResult, string displayName, string tag, string folder, IStateChecker stateChecker, FetchSpectrumDelegate fetchSpectrum, IUnitsChecker unitsChecker)
        {
            return new FloatSpectrumAttribute(access.Access, updateBehavior, selector, displayName, tag, folder, stateChecker, fetchSpectrum, unitsChecker);
        }
    }

    /// <summary>The base of the trace data attributes: no instrument value of its own, only fetched series.</summary>
    public abstract class TraceDataAttribute : Attribute<string>, ITraceDataAttribute
    {
        private IEnumerable<IDriverAttribute> _attributes = Enumerable.Empty<IDriverAttribute>();

        protected TraceDataAttribute(AttributeAccess access, UpdateBehavior updateBehavior, IDictionary<string, int> selectorStringDictionary, string displayName, string tag, string folder, IStateChecker stateChecker, IUnitsChecker unitsChecker, ISelectorStringsBuilder selectorStringsBuilder)
            : base(access, updateBehavior, 0, selectorStringDictionary, displayName, tag, folder, stateChecker, string.Empty)
        {
            HasDriverValue = false;
            UnitsChecker = unitsChecker;
            SelectorStringsBuilder = selectorStringsBuilder;
        }

        public ISelectorStringsBuilder SelectorStringsBuilder { get; }

        public IList<TraceSeries> Series { get; } = new List<TraceSeries>();

        public override bool IsReadOnly => true;

        public int Fetch(InstrumentFramework.IDriverOperations driverOperations, double timeout, IEnumerable<IDriverAttribute> attributes = null)
        {
            _attributes = attributes ?? Enumerable.Empty<IDriverAttribute>();
            Series.Clear();
            if (attributes != null && !Trace.IsShown(this, _attributes))
            {
                CurrentValue = "hidden";
                return Status = 0;
            }

            Status = FetchSeries((RFSigAn.IDriverOperations)driverOperations, timeout);
            CurrentValue = $"{Series.Count} series";
            return Status;
        }

        protected abstract int FetchSeries(RFSigAn.IDriverOperations driverOperations, double timeout);

        /// <summary>The selector strings from the builder (or this attribute's own selector string when it has none).</summary>
        protected string[] SelectorStrings(RFSigAn.IDriverOperations driverOperations)
        {
            if (SelectorStringsBuilder == null)
            {
                return new[] { BuildSelectorString(driverOperations) };
            }

            SelectorStringsBuilder.UpdateRequiredAttributes(_attributes);
            return SelectorStringsBuilder.GetSelectorStrings(driverOperations);
        }

        protected string SeriesLabel(string channelName, int index, int count)
        {
            return !string.IsNullOrEmpty(channelName) ? channelName : count > 1 ? $"{DisplayName} {index}" : DisplayName;
        }

        protected override string Parse(string text)
        {
            throw new System.ArgumentException($"{DisplayName} is trace data and cannot be set");
        }
    }

    /// <summary>A spectrum fetched under one selector string.</summary>
    public class FloatSpectrumAttribute : TraceDataAttribute
    {
        private readonly AttributeFactory.FetchSpectrumDelegate _fetch;

        public FloatSpectrumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, IDictionary<string, int> selectorStringDictionary, string displayName, string tag, string folder, IStateChecker stateChecker, AttributeFactory.FetchSpectrumDelegate fetch, IUnitsChecker unitsChecker)
            : base(access, updateBehavior, selectorStringDictionary, displayName, tag, folder, stateChecker, unitsChecker, null)
        {
            _fetch = fetch;
        }

        protected override int FetchSeries(RFSigAn.IDriverOperations driverOperations, double timeout)
        {
            Spectrum<float> spectrum = null;
            var status = _fetch(driverOperations, BuildSelectorString(driverOperations), timeout, ref spectrum);
            if (status >= 0 && spectrum != null)
            {
                Series.Add(TraceSeries.FromValues(SeriesLabel(spectrum.ChannelName, 0, 1), spectrum.StartFrequency, spectrum.FrequencyIncrement, spectrum.Data));
            }

            return status;
        }
    }

    /// <summary>Spectra fetched under the selector strings of a selector-strings builder, one series each.</summary>
    public class FloatSpectrumArrayAttribute : TraceDataAttribute
    {
        private readonly AttributeFactory.FetchSpectrumArrayDelegate _fetch;

        public FloatSpectrumArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, IDictionary<string, int> selectorStringDictionary, string displayName, string tag, string folder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, AttributeFactory.FetchSpectrumArrayDelegate fetch, IUnitsChecker unitsChecker)
            : base(access, updateBehavior, selectorStringDictionary, displayName, tag, folder, stateChecker, unitsChecker, selectorStringsBuilder)
        {
            _fetch = fetch;
        }

        protected override int FetchSeries(RFSigAn.IDriverOperations driverOperations, double timeout)
        {
            var status = _fetch(driverOperations, SelectorStrings(driverOperations), timeout, out Spectrum<float>[] spectrums);
            var all = (spectrums ?? new Spectrum<float>[0]).Where(spectrum => spectrum != null).ToList();
            for (int index = 0; index < all.Count; index++)
            {
                var plot = all[index].ExtendedProperties.TryGetValue("PlotVisualSpecifier", out object number) ? $" (plot {number})" : string.Empty;
                Series.Add(TraceSeries.FromValues(SeriesLabel(all[index].ChannelName, index, all.Count) + plot, all[index].StartFrequency, all[index].FrequencyIncrement, all[index].Data));
            }

            return status;
        }
    }

    /// <summary>A waveform (values against time, subcarrier, slot, symbol ...) fetched under one selector string.</summary>
    public class FloatWaveformAttribute : TraceDataAttribute
    {
        private readonly AttributeFactory.FetchAnalogWaveformDelegate _fetch;

        public FloatWaveformAttribute(AttributeAccess access, UpdateBehavior updateBehavior, IDictionary<string, int> selectorStringDictionary, string displayName, string tag, string folder, IStateChecker stateChecker, AttributeFactory.FetchAnalogWaveformDelegate fetch, IUnitsChecker unitsChecker)
            : base(access, updateBehavior, selectorStringDictionary, displayName, tag, folder, stateChecker, unitsChecker, null)
        {
            _fetch = fetch;
        }

        protected override int FetchSeries(RFSigAn.IDriverOperations driverOperations, double timeout)
        {
            AnalogWaveform<float> waveform = null;
            var status = _fetch(driverOperations, BuildSelectorString(driverOperations), timeout, ref waveform);
            if (status >= 0 && waveform != null)
            {
                Series.Add(TraceSeries.FromValues(SeriesLabel(waveform.ChannelName, 0, 1), waveform.Start, waveform.Increment, waveform.Samples));
            }

            return status;
        }
    }

    /// <summary>Constellations (complex points) fetched under the selector strings of a selector-strings builder.</summary>
    public class ComplexSingleArrayAttribute : TraceDataAttribute
    {
        private readonly AttributeFactory.FetchComplexTraceArrayDelegate _fetch;

        public ComplexSingleArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, IDictionary<string, int> selectorStringDictionary, string displayName, string tag, string folder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, AttributeFactory.FetchComplexTraceArrayDelegate fetch, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels = null)
            : base(access, updateBehavior, selectorStringDictionary, displayName, tag, folder, stateChecker, unitsChecker, selectorStringsBuilder)
        {
            _fetch = fetch;
            PlotLegendLabels = (plotLegendLabels ?? Enumerable.Empty<string>()).ToList();
        }

        public IList<string> PlotLegendLabels { get; }

        protected override int FetchSeries(RFSigAn.IDriverOperations driverOperations, double timeout)
        {
            var status = _fetch(driverOperations, SelectorStrings(driverOperations), timeout, out IEnumerable<GenericWaveform<ComplexSingle>> traces);
            var all = (traces ?? Enumerable.Empty<GenericWaveform<ComplexSingle>>()).Where(trace => trace != null).ToList();
            for (int index = 0; index < all.Count; index++)
            {
                var label = index < PlotLegendLabels.Count ? PlotLegendLabels[index] : SeriesLabel(all[index].ChannelName, index, all.Count);
                Series.Add(new TraceSeries(label, all[index].Data.Select(point => string.Format(CultureInfo.InvariantCulture, "({0:G6}, {1:G6})", point.Real, point.Imaginary))));
            }

            return status;
        }
    }

    /// <summary>Point waveforms (x, y pairs) fetched under the selector strings of a selector-strings builder.</summary>
    public class PointWaveformArrayAttribute : TraceDataAttribute
    {
        private readonly AttributeFactory.FetchPointArrayDelegate _fetch;

        public PointWaveformArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, IDictionary<string, int> selectorStringDictionary, string displayName, string tag, string folder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, AttributeFactory.FetchPointArrayDelegate fetch, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels = null)
            : base(access, updateBehavior, selectorStringDictionary, displayName, tag, folder, stateChecker, unitsChecker, selectorStringsBuilder)
        {
            _fetch = fetch;
            PlotLegendLabels = (plotLegendLabels ?? Enumerable.Empty<string>()).ToList();
        }

        public IList<string> PlotLegendLabels { get; }

        protected override int FetchSeries(RFSigAn.IDriverOperations driverOperations, double timeout)
        {
            var status = _fetch(driverOperations, SelectorStrings(driverOperations), timeout, out IEnumerable<PointWaveform> traces);
            var all = (traces ?? Enumerable.Empty<PointWaveform>()).Where(trace => trace != null).ToList();
            for (int index = 0; index < all.Count; index++)
            {
                var label = index < PlotLegendLabels.Count ? PlotLegendLabels[index] : SeriesLabel(all[index].ChannelName, index, all.Count);
                Series.Add(new TraceSeries(label, all[index].Points.Select(point => string.Format(CultureInfo.InvariantCulture, "({0:G6}, {1:G6})", point.X, point.Y))));
            }

            return status;
        }
    }
}
