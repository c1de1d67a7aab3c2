using System;
using System.Threading;
using System.Xml.Serialization;

namespace Lorvovia.Interferometers
{
    /// <summary>
    /// A Fourier-transform interferometer: acquires interferograms over the optical path difference
    /// and turns their average into a spectrum between two wavenumbers.
    /// </summary>
    public abstract class Interferometer
    {
        /// <summary>
        /// Raised after every interferogram with the running average spectrum
        /// </summary>
        public event EventHandler<DataUpdatedEventArgs> DataUpdated;

        public abstract void Connect();
        public abstract void Disconnect();
        public abstract bool IsConnected();

        /// <summary>
        /// One interferogram: nPoints samples, the i-th at optical path difference i * opdStep_cm
        /// </summary>
        protected abstract double[] AcquireInterferogram(double opdStep_cm, int nPoints);

        public void TakeMeasurements(double wnStart, double wnEnd, double spectralResolution_Wn, int numAverages, WaitHandle cxEvent)
        {
            if (!IsConnected())
                throw new InvalidOperationException("The interferometer is not connected.");
            if (wnEnd <= wnStart || spectralResolution_Wn <= 0)
                throw new ArgumentException("Bad spectral range or resolution.");

            // Nyquist: sample the path difference finely enough for wnEnd; scan far enough for the resolution
            double opdStep = 1.0 / (2.0 * wnEnd);
            // The scan length nPoints * opdStep reaches 1 / resolution. For example, wnEnd 4000
            // and resolution 4 give opdStep 1/8000 cm and nPoints 2000.
            int nPoints = (int)Math.Ceiling(1.0 / (spectralResolution_Wn * opdStep));
            // Both ends are included when the range is a whole number of steps: 400 to 4000 at 4
            // gives 901 points. Otherwise the last point falls short of wnEnd.
            int nSpectrum = (int)Math.Floor((wnEnd - wnStart) / spectralResolution_Wn) + 1;
            double[] sum = new double[nSpectrum];

            // A zero or negative numAverages still takes one interferogram.
            for (int avg = 0; avg < Math.Max(numAverages, 1); ++avg)
            {
                // The cancel handle is polled without waiting, and only between interferograms.
                // After a break, the last event already holds the average of the completed scans;
                // cancelling before the first scan raises no event.
                if (cxEvent != null && cxEvent.WaitOne(0))
                    break;

                double[] spectrum = Transform(AcquireInterferogram(opdStep, nPoints), opdStep, wnStart, spectralResolution_Wn, nSpectrum);
                // A new array is built for each event, so handlers may keep Data while later
                // averages are computed.
                double[] average = new double[nSpectrum];
                for (int i = 0; i < nSpectrum; ++i)
                {
                    sum[i] += spectrum[i];
                    average[i] = sum[i] / (avg + 1);
                }
                DataUpdated?.Invoke(this, new DataUpdatedEventArgs(average, spectralResolution_Wn));
            }
        }

        /// <summary>
        /// Cosine transform of a one-sided, triangle-apodized interferogram at wnStart + k * step
        /// </summary>
        static double[] Transform(double[] interferogram, double opdStep, double wnStart, double step, int nSpectrum)
        {
            int n = interferogram.Length;
            double mean = 0;
            foreach (double v in interferogram)
                mean += v;
            // Subtracting the mean removes the interferogram's DC level, which would otherwise add
            // a large term near zero wavenumber.
            mean /= n;

            double[] spectrum = new double[nSpectrum];
            for (int k = 0; k < nSpectrum; ++k)
            {
                double wn = wnStart + k * step;
                double s = 0;
                for (int i = 0; i < n; ++i)
                {
                    // Zero path difference counts half, since the one-sided sum doubled would
                    // count it twice. The triangle then falls linearly: with n = 2000 the weight
                    // is 0.5 at i = 1000.
                    double weight = (i == 0 ? 0.5 : 1.0) * (1.0 - (double)i / n);
                    s += weight * (interferogram[i] - mean) * Math.Cos(2 * Math.PI * wn * i * opdStep);
                }
                // The factor 2 accounts for the one-sided sum, and opdStep is the integration
                // step.
                spectrum[k] = 2 * s * opdStep;
            }
            return spectrum;
        }
    }

    /// <summary>
    /// The interferometer configuration of an XML config file; each interferometer type derives its own
    /// </summary>
    [XmlInclude(typeof(InterferometerSimulator.Configuration))]
    public abstract class ConfigInterferometer
    {
        public abstract Interferometer Create();
    }

    public class DataUpdatedEventArgs : EventArgs
    {
        public DataUpdatedEventArgs(double[] data, double dataStepSize)
        {
            Data = data;
            DataStepSize = dataStepSize;
        }

        public double[] Data { get; private set; }

        public double DataStepSize { get; private set; }
    }
}
