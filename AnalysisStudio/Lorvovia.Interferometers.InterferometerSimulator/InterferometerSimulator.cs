using System;

namespace Lorvovia.Interferometers.InterferometerSimulator
{
    /// <summary>
    /// Configuration of the simulated interferometer: a Gaussian broadband source seen through
    /// a sample with one Lorentzian absorption band, plus detector noise
    /// </summary>
    public class Configuration : ConfigInterferometer
    {
        public double SourceCenter_Wn { get; set; } = 1500;
        public double SourceWidth_Wn { get; set; } = 400;
        public double AbsorptionCenter_Wn { get; set; } = 1600;
        public double AbsorptionWidth_Wn { get; set; } = 20;
        public double AbsorptionDepth { get; set; } = 0.5;
        public double NoiseLevel { get; set; } = 0.001;

        public override Interferometer Create()
        {
            return new Simulator(this);
        }
    }

    public class Simulator : Interferometer
    {
        readonly Configuration config;
        readonly Random random = new Random();
        bool connected;

        public Simulator(Configuration config)
        {
            this.config = config;
        }

        public override void Connect() { connected = true; }

        public override void Disconnect() { connected = false; }

        public override bool IsConnected() { return connected; }

        /// <summary>
        /// The detected intensity at each path difference: the source spectrum summed over cosines
        /// </summary>
        protected override double[] AcquireInterferogram(double opdStep_cm, int nPoints)
        {
            const double gridStep = 1.0;
            // The Gaussian is summed only within four widths of its center, and never below one
            // grid step, so every wavenumber stays positive. With the defaults, 1500 − 1600 is
            // negative and the sum starts at 1.
            double lo = Math.Max(gridStep, config.SourceCenter_Wn - 4 * config.SourceWidth_Wn);
            // the optical low-pass filter: nothing above the Nyquist wavenumber reaches the detector
            double hi = Math.Min(config.SourceCenter_Wn + 4 * config.SourceWidth_Wn, 1 / (2 * opdStep_cm));
            double[] result = new double[nPoints];
            // A 1/cm grid turns the integral over the spectrum into a sum. Each term's constant 1
            // gives the interferogram a DC level, which Transform removes as the mean.
            for (double wn = lo; wn <= hi; wn += gridStep)
            {
                double b = SourceSpectrum(wn) * gridStep;
                for (int i = 0; i < nPoints; ++i)
                    result[i] += b * (1 + Math.Cos(2 * Math.PI * wn * i * opdStep_cm));
            }
            // Uniform noise in [−NoiseLevel, +NoiseLevel), drawn independently for each sample.
            for (int i = 0; i < nPoints; ++i)
                result[i] += config.NoiseLevel * (2 * random.NextDouble() - 1);
            return result;
        }

        double SourceSpectrum(double wn)
        {
            double x = (wn - config.SourceCenter_Wn) / config.SourceWidth_Wn;
            // Half the width scales y, so AbsorptionWidth_Wn is the full width at half depth. With
            // the defaults, y = ±1 at 1590 and 1610, where the dip is half as deep.
            double y = (wn - config.AbsorptionCenter_Wn) / (config.AbsorptionWidth_Wn / 2);
            // At the absorption center the transmission is 1 − AbsorptionDepth, which is 0.5 with
            // the defaults.
            return Math.Exp(-x * x / 2) * (1 - config.AbsorptionDepth / (1 + y * y));
        }
    }
}
