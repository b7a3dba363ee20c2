// Stand-in for the NR driver's data types (complex numbers, waveforms, spectra, point series): plain replacement, not the real driver.
// Every type has a ChannelName (its label), a SampleCount and its points, so a host can print them.

using System.Collections.Generic;
using System.Globalization;
using System.Windows;

namespace NationalInstruments
{
    /// <summary>A complex number of two floats.</summary>
    public struct ComplexSingle
    {
        public ComplexSingle(float real, float imaginary)
        {
            Real = real;
            Imaginary = imaginary;
        }

        public float Real { get; }

        public float Imaginary { get; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:G6}, {1:G6})", Real, Imaginary);
        }
    }

    /// <summary>Samples taken at Start, Start + Increment, ... (seconds).</summary>
    public abstract class SampledWaveform<T>
    {
        protected SampledWaveform(T[] samples, double start, double increment)
        {
            Samples = samples ?? new T[0];
            Start = start;
            Increment = increment;
        }

        public string ChannelName { get; set; } = string.Empty;

        public T[] Samples { get; }

        public int SampleCount => Samples.Length;

        public double Start { get; set; }

        public double Increment { get; set; }
    }

    /// <summary>Real samples taken at Start, Start + Increment, ... (seconds).</summary>
    public class AnalogWaveform<T> : SampledWaveform<T>
    {
        public AnalogWaveform(T[] samples, double start = 0, double increment = 1)
            : base(samples, start, increment)
        {
        }
    }

    /// <summary>Complex samples taken at Start, Start + Increment, ... (seconds).</summary>
    public class ComplexWaveform<T> : SampledWaveform<T>
    {
        public ComplexWaveform(T[] samples, double start = 0, double increment = 1)
            : base(samples, start, increment)
        {
        }
    }

    /// <summary>Values at StartFrequency, StartFrequency + FrequencyIncrement, ... (Hz).</summary>
    public class Spectrum<T>
    {
        public Spectrum(T[] data, double startFrequency = 0, double frequencyIncrement = 1)
        {
            Data = data ?? new T[0];
            StartFrequency = startFrequency;
            FrequencyIncrement = frequencyIncrement;
        }

        public string ChannelName { get; set; } = string.Empty;

        public T[] Data { get; }

        public int SampleCount => Data.Length;

        public double StartFrequency { get; set; }

        public double FrequencyIncrement { get; set; }

        public IDictionary<string, object> ExtendedProperties { get; } = new Dictionary<string, object>();
    }

    /// <summary>A labelled series of values with no axis (e.g. constellation points).</summary>
    public class GenericWaveform<T>
    {
        public GenericWaveform(string label, T[] data)
        {
            ChannelName = label ?? string.Empty;
            Data = data ?? new T[0];
        }

        public string ChannelName { get; set; }

        public T[] Data { get; }

        public int SampleCount => Data.Length;
    }

    /// <summary>A labelled series of (x, y) points.</summary>
    public class PointWaveform
    {
        public PointWaveform(string label, Point[] points)
        {
            ChannelName = label ?? string.Empty;
            Points = points ?? new Point[0];
        }

        public string ChannelName { get; set; }

        public Point[] Points { get; }

        public int SampleCount => Points.Length;
    }
}
