// Stand-in for NationalInstruments.Analysis.Dsp.Transforms (Measurement Studio Analysis): the unscaled
// forward FFT of a complex sequence, computed with MathNet.Numerics.
using System;
using MathNet.Numerics.IntegralTransforms;

namespace NationalInstruments.Analysis.Dsp
{
    public static class Transforms
    {
        public static ComplexDouble[] Fft(ComplexDouble[] data, bool shift)
        {
            return Fft(data, shift, data.Length);
        }

        /// <summary> FFT of the data zero-padded (or cut) to fftSize points; shift puts the DC term in the middle. </summary>
        public static ComplexDouble[] Fft(ComplexDouble[] data, bool shift, int fftSize)
        {
            if (null == data) { throw new ArgumentNullException("data"); }
            if (fftSize <= 0) { throw new ArgumentOutOfRangeException("fftSize"); }
            var buffer = new System.Numerics.Complex[fftSize];
            for (int i = 0; i < System.Math.Min(fftSize, data.Length); i++) { buffer[i] = new System.Numerics.Complex(data[i].Real, data[i].Imaginary); }
            Fourier.Forward(buffer, FourierOptions.Matlab);
            var result = new ComplexDouble[fftSize];
            int offset = shift ? fftSize / 2 : 0;
            for (int i = 0; i < fftSize; i++)
            {
                result[(i + offset) % fftSize] = new ComplexDouble(buffer[i].Real, buffer[i].Imaginary);
            }
            return result;
        }
    }
}
