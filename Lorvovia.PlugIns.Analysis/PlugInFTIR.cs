/*
 * Turns one-dimensional interferograms into spectra. Do runs each Input series through the
 * PlugInData1D overload of FTIR and fills Output with magnitude spectra labelled in inverse
 * centimetres. The array FTIR overload does the numerical work: it removes the mean, circularly
 * shifts the peak, applies a Hann-type window, runs an FFT, then trims the result to the requested
 * wavenumber band. ComplexFTIR and GetFTIRDataLength build an evenly spaced x axis in front of
 * that overload. FTIR2 is a separate pipeline that smooths the envelope, applies an
 * exponential-and-erf window, zero-pads to a power of two and fft-shifts before its FFT. The start
 * and end frequencies live in the ControlFTIR instance; its UpdateParameters event copies them
 * into the fields and recalculates, while ShowDialog previews Input and Output in a
 * FormPlugInModify1D.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Xml.Schema;

using NationalInstruments;
using NationalInstruments.Analysis.SpectralMeasurements;

using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;

namespace Lorvovia.PlugIns.Analysis
{
    public class PlugInFTIR : PlugInModify1D
    {
        /// <summary>
        /// Created anew on each ShowDialog call and kept afterwards; while it is null, parameter
        /// updates skip the preview refresh and only recalculate.
        /// </summary>
        private FormPlugInModify1D m_plugInForm;

        /// <summary>
        /// Holds the frequency inputs; the StartFrequency and EndFrequency setters write here
        /// rather than to the fields below.
        /// </summary>
        private ControlFTIR m_paramControl = new ControlFTIR();

        private bool m_overwrite;
        /// <summary>
        /// Current band limits used by Do. They change only in m_paramControl_UpdateParameters, and
        /// only when the control reports different values.
        /// </summary>
        private double m_startFreq;
        private double m_endFreq;

        public PlugInFTIR()
        {
            // Subscribed before the two defaults below are pushed into the control; the fields
            // change only through this handler.
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);

            // Default band of 500 to 3000, in the same units as the increment computed by FTIR, so
            // bins are later cut from ceil(500/increment) to ceil(3000/increment).
            StartFrequency = 500.0;
            EndFrequency = 3000.0;
        }

        public override string Name { get { return "FTIR"; } }
        public override string Description { get { return "Do the FTIR"; } }
        public override Version Version { get { return new Version { major = 1, minor = 0, build = 0 }; } }
        public override bool Overwrite
        {
            get { return m_overwrite; }
            set { m_overwrite = value; }
        }

        /// <summary>
        /// No undo history is kept: both flags are false and Undo does nothing.
        /// </summary>
        public override bool CanUndo { get { return false; } }
        public override bool CanRedo { get { return false; } }
        public override void Undo()
        {
        }

        /// <summary>
        /// No embedded view; the parameter UI is shown through ShowDialog instead.
        /// </summary>
        public override PlugInControl View { get { return null; } }

        /// <summary>
        /// The getter reads m_startFreq while the setter writes to the control, so a value set here
        /// is read back only after the control's UpdateParameters event has reached the handler and
        /// copied it.
        /// </summary>
        public double StartFrequency
        {
            get { return m_startFreq; }
            set { m_paramControl.StartFrequency = value; }
        }
        public double EndFrequency
        {
            get { return m_endFreq; }
            set { m_paramControl.EndFrequency = value; }
        }

        // Plugin has its own ShowDialog() which opens FormPlugInModify1D and hooks in controls
        public override DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner)
        {
            // A fresh form is made on each call; the preview loads Input first, then Do fills
            // Output for the initial output plots.
            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();
            
            // getting initial calculation
            Do();

            // Output is valid here only because Do ran just before, using the current m_startFreq
            // and m_endFreq.
            m_plugInForm.Preview.Output = Output;
            m_plugInForm.Preview.LoadOutputPlots();

            // Hooks the parameter handler for the dialog's lifetime; the matching removal runs
            // after ShowDialog returns, whatever the result.
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
            DialogResult result = m_plugInForm.ShowDialog(owner);
            
            // Only on OK is the preview's chosen output colour copied to every output series;
            // Output itself is kept either way, as computed by the last Do.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // Set the newly calculated output properties as the main window's color
                foreach (PlugInData data1D in Output)
                {
                    ((PlugInData1D)data1D).Color = m_plugInForm.Preview.OutputColor;
                }   
            }

            // Removing a new delegate instance works because delegate equality compares target and
            // method, so this detaches one subscription of the same handler.
            m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
            return result;
        }
        
        // No need for Show()
        public override void Show(System.Windows.Forms.IWin32Window owner)
        {
        }

        public override void Do()
        {
            // Output is rebuilt from scratch on every call, one series per Input series, in Input
            // order.
            Output.Clear();

            // The foreach casts each Input item to PlugInData1D; any other PlugInData type throws
            // InvalidCastException.
            foreach (PlugInData1D data in Input)
            {
                double increment;
                // padPow 1 is passed. The increment is not read afterwards because the returned
                // series already carries Resolution = 1/increment.
                PlugInData1D output = FTIR(data, 1, StartFrequency, EndFrequency, out increment);
                output.Name = "FTIR (" + data.Name + ")";
                // Every output takes the group label of the first input, not the label of its own
                // source series.
                output.GroupLabel = Input[0].GroupLabel; // Group label default
                output.DataType = "FTIR";
                // These labels overwrite the DataType, DataTypeLabel, XLabel and units that the
                // FTIR overload copied from the input.
                output.DataTypeLabel = string.Format("FTIR ({0})", data.DataTypeLabel);
                // The x label joins the centi prefix to the wavenumber unit string, matching the
                // per-centimetre scaling of the increment in the array FTIR.
                output.XLabel = string.Format("{0}{1}", DataUnit.GetPrefixString(Metric.Prefix.centi), DataUnit.GetMetricString(Metric.Metric.wavenumbers));
                output.XUnits = new DataUnit(Metric.Metric.wavenumbers);
                output.YUnits = new DataUnit(Metric.Metric.volts);
                Output.Add(output);
                // Links each spectrum back to the series it was computed from.
                output.SrcReference = data.Reference;
            }
        }

        /// <summary>
        /// Respond to updated parameters from the control UI
        /// </summary>
        /// <param name="sender"></param>
        private void m_paramControl_UpdateParameters(ControlParameters sender)
        {
            // Only accept from this plug-ins parameter UI control
            if (sender is ControlFTIR)
            {
                // Re-calculate on frequency changes, if not dialog will update live
                if (m_plugInForm != null)
                {
                    // The preview's output list is cleared and reloaded before any recalculation
                    // below.
                    m_plugInForm.Preview.ClearOutputList();
                    m_plugInForm.LoadOutputPlots();
                }

                // The fields change and Do reruns only when either limit differs, so repeated
                // events carrying equal values cost nothing.
                ControlFTIR cp = (ControlFTIR)sender;
                if (m_startFreq != cp.StartFrequency || m_endFreq != cp.EndFrequency)
                {
                    m_startFreq = cp.StartFrequency;
                    m_endFreq = cp.EndFrequency;
                    // Do reads the updated fields through the StartFrequency and EndFrequency
                    // getters.
                    this.Do();
                }
            }
        }

        /// <summary>
        /// Top-level function to calculate FTIR via FFT Magnitude values
        /// Scales inputs and outputs into appropriate units
        /// </summary>
        /// <param name="input">interferogram</param>
        /// <param name="padPow"></param>
        /// <param name="startFrequency">starting frequency of returned data</param>
        /// <param name="endFrequency">ending frequency of returned data</param>
        /// <param name="increment"></param>
        /// <returns></returns>
        public static PlugInData1D FTIR(PlugInData1D input, int padPow, double startFrequency, double endFrequency, out double increment)
        {
            // The x values are rescaled with DataValue.Convert between the input's x prefix and
            // micro before use. Per the comment below, the array FTIR then receives micrometre
            // positions, and its division by 10000 yields centimetres.
            double[] xBase = input.XData;
            double[] yBase = input.Data;

            // Convert input data back to microns
            for (int i = 0; i < input.Length; ++i)
                xBase[i] = DataValue.Convert(xBase[i], Metric.Prefix.micro, input.XUnits.Prefix);
            
            // Calculate FTIR from unscaled input data
            ComplexDouble[] spectralData = FTIR(xBase, yBase, 1, startFrequency, endFrequency, out increment);

            // Put the actual output data into PlugInData1D structure
            PlugInData1D output = new PlugInData1D(spectralData.Length);
            // Only magnitudes are kept and the phase of each complex value is dropped; Take over
            // the full length keeps every bin.
            output.Data = spectralData.Take(spectralData.Length).Select(i => (i.Magnitude)).ToArray();
            // Resolution is the reciprocal of the wavenumber step; for example, an increment of
            // 48.83 gives about 0.02048.
            output.Resolution = 1.0 / increment;
            // Start records the requested startFrequency, while the first kept bin is index
            // ceil(startFrequency/increment), for example 11 for 500 with increment 48.83, that is
            // about 537.
            output.Start = startFrequency;
            // Metadata is copied from the input here; Do then replaces it with FTIR-specific
            // labels and units.
            output.DataType = input.DataType;
            output.DataTypeLabel = input.DataTypeLabel;
            output.XLabel = input.XLabel;
            output.XUnits = input.XUnits;
            output.YUnits = input.YUnits;
            return output;
        }

        /// <summary>
        /// Helper function to get max dimension of FTIR output array
        /// </summary>
        /// <param name="sweepStart"></param>
        /// <param name="sweepIncr"></param>
        /// <param name="dataLength"></param>
        /// <param name="startFrequency"></param>
        /// <param name="endFrequency"></param>
        /// <returns></returns>
        public static int GetFTIRDataLength(double sweepStart, double sweepIncr, int dataLength, double startFrequency, double endFrequency)
        {
            // Sweep start and step are rescaled between the micro and nano prefixes before being
            // passed as ComplexFTIR's micrometre arguments.
            sweepStart = DataValue.Convert(sweepStart, Metric.Prefix.micro, Metric.Prefix.nano);
            sweepIncr = DataValue.Convert(sweepIncr, Metric.Prefix.micro, Metric.Prefix.nano);

            double increment = 0;
            // The computation runs on zeros of the requested length only to find how many bins
            // survive the band trimming.
            double[] dataY = new double[dataLength];

            return ComplexFTIR(sweepStart, sweepIncr, dataY, startFrequency, endFrequency, out increment).Length;
        }

        /// <summary>
        /// Entry point to calculate final complex FTIR from x/y inputs
        /// </summary>
        /// <param name="sweepStartUm"></param>
        /// <param name="sweepIncrUm"></param>
        /// <param name="inputDataY"></param>
        /// <param name="startFrequency"></param>
        /// <param name="endFrequency"></param>
        /// <param name="increment"></param>
        /// <returns>Complex Double Array of fourier transform data</returns>
        public static ComplexDouble[] ComplexFTIR(
            double sweepStartUm,
            double sweepIncrUm,
            double[] inputDataY,
            double startFrequency,
            double endFrequency,
            out double increment)
        {
            // Null or empty input is rejected before any x axis is built.
            if (inputDataY == null || inputDataY.Length <= 0)
            {
                throw new ArgumentException("FTIR calculation input contained no data.");
            }

            double[] inputDataX;
            try
            {
                inputDataX = new double[inputDataY.Length];
                for (int index = 0; index < inputDataY.Length; ++index)
                {
                    // Builds an evenly spaced axis; for example, start 0 and step 0.5 over four
                    // points give 0, 0.5, 1.0, 1.5.
                    inputDataX[index] = sweepStartUm + index * sweepIncrUm;
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the axis is rethrown as a general Exception, with the
                // original as the inner exception.
                throw new Exception("FTIR calculation error. X-axis could not be calculated.", ex);
            }

            // Delegates to the array FTIR with padPow fixed at 1.
            return FTIR(inputDataX, inputDataY, 1, startFrequency, endFrequency, out increment);
        }

        /// <summary>
        /// Low level FTIR function
        /// </summary>
        /// <param name="inputDataX"></param>
        /// <param name="inputDataY"></param>
        /// <param name="padPow"></param>
        /// <param name="startFrequency"></param>
        /// <param name="endFrequency"></param>
        /// <param name="increment"></param>
        /// <returns></returns>
        public static ComplexDouble[] FTIR2(
           double[] inputDataX,
           double[] inputDataY,
           int padPow,
           double startFrequency,
           double endFrequency,
           out double increment)
        {
            // Every stage is wrapped so that a failure carries a stage message, and this outer try
            // wraps it again as "FTIR calculation error."; even the ArgumentExceptions from the
            // checks below reach callers as a plain Exception.
            try
            {
                if (inputDataX == null || inputDataY == null)
                {
                    throw new ArgumentException("Missing input data.");
                }
                if (inputDataX.Length != inputDataY.Length)
                {
                    throw new ArgumentException("Ambiguous data provided.");
                }

                increment = 0.0;
                double[] dataX = inputDataX;
                double[] dataY;
                // spanLength is the distance between the first and last x, independent of
                // direction; an empty array throws here and surfaces as the outer error.
                double spanLength = Math.Abs(dataX[dataX.Length - 1] - dataX[0]);
                try
                {
                    double mean = inputDataY.Average();
                    // Subtracting the mean centres the signal on zero, which removes its constant
                    // component before the FFT.
                    dataY = inputDataY.Select(y => y - mean).ToArray();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error subtracting mean value.", ex);
                }

                double[] smoothed;
                try
                {
                    // Preemptively apply the PlugInSmooth function
                    PlugInSmooth smooth = new PlugInSmooth();
                    // Smoothing runs on the absolute values of the centred data, giving an
                    // envelope of the oscillation rather than the oscillation itself.
                    smooth.Input.Add(new PlugInData1D(dataY.Select(x => Math.Abs(x)).ToArray()));
                    // Integer division: 1000 points give intensity 20, and fewer than 50 points
                    // give 0.
                    smooth.Intensity = dataY.Length / 50;
                    smooth.Do();
                    // Exactly one PlugInData1D output is required; anything else aborts with the
                    // smoothing error.
                    if (smooth.Output == null || smooth.Output.Count != 1 || !(smooth.Output[0] is PlugInData1D))
                    {
                        throw new Exception("Output was not in the correct format.");
                    }
                    smoothed = ((PlugInData1D)smooth.Output[0]).Data;
                }
                catch (Exception ex)
                {
                    throw new Exception("Error applying smoothing filter.", ex);
                }

                double dMax;
                int dMaxHalfIndex;
                int dMaxIndex;
                double fwhm;
                double centerLength;
                try
                {
                    // Find the index in the "smoothed" data where the 
                    // intensity jumps above half of the maximum value.
                    // Should correspond to the end of the FTIR.
                    double smoothedMax = smoothed.Max();
                    double halfSmoothedMax = smoothedMax / 2;

                    // Array.Find returns the first value above half the maximum, and IndexOf
                    // locates its first occurrence, giving the first index where the envelope
                    // rises above half height. dMaxIndex is the first index holding the peak
                    // value.
                    dMaxHalfIndex = Array.IndexOf(smoothed, Array.Find(smoothed, x => x > halfSmoothedMax));
                    dMaxIndex = Array.IndexOf(smoothed, smoothedMax);

                    // Both indices must address dataX, which also covers a smoothed output of a
                    // different length.
                    if (dMaxHalfIndex < 0 || dMaxHalfIndex >= dataX.Length || dMaxIndex < 0 || dMaxIndex >= dataX.Length)
                    {
                        throw new IndexOutOfRangeException();
                    }

                    // Get the FWHM of the relevant data
                    fwhm = Math.Abs(dataX[dMaxIndex] - dataX[dMaxHalfIndex]);
                    // fwhm is the x distance from the first half-height point to the peak, and
                    // centerLength is half the total span; both scale the window below.
                    centerLength = spanLength / 2.0;
                }
                catch (Exception ex)
                {
                    throw new Exception("Error calculating interferogram envelope.", ex);
                }

                double[] windowData;
                try
                {
                    // Apply the window function
                    int numPoints = (int)(Math.Pow(2.0, Math.Ceiling(Math.Log((double)dataY.Length, 2.0)) + (double)padPow - 1.0));
                    // numPoints is 2^(ceil(log2 N) + padPow − 1). For N = 1000 that is 1024 with
                    // padPow 1 and 2048 with padPow 2; with padPow 0 it would be 512, and only the
                    // first 512 samples would be used.
                    windowData = new double[numPoints];

                    // calculate a gaussian curve using only the relevant data set, times the original intensities, then flatten to zero 
                    // under no data for all remaining data points
                    for (int i = 0; i < numPoints; ++i)
                    {
                        // Slots beyond the data stay zero, which pads the window out to numPoints.
                        if (i < dataY.Length)
                        {
                            // Each sample is multiplied by exp(−(x − xPeak)/centerLength) and by
                            // 0.5·(1 + erf(((x − xPeak)/√2)·fwhm)). For increasing x, the erf
                            // factor is near 0 well before the peak and near 1 after it, while the
                            // exponential decays past the peak.
                            windowData[i] = Math.Exp(-(dataX[i] - dataX[dMaxIndex]) / (centerLength))
                                * (0.5 * (1 + CalculateERF((dataX[i] - dataX[dMaxIndex]) / Math.Sqrt(2.0) * fwhm)))
                                * dataY[i];
                        }
                        else
                        {
                            // zero pad
                            windowData[i] = 0.0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error calculating window function.", ex);
                }

                double[] shiftedData;
                try
                {
                    // Apply circular shift
                    int dataMaxIndex = Array.IndexOf(windowData, windowData.Max());
                    // Rotates windowData so that its largest value lands at index Length/2. For
                    // example, with 8 points and the peak at 2, the result is [w6, w7, w0, w1, w2,
                    // w3, w4, w5], with w2 at index 4.
                    shiftedData = new double[windowData.Length];
                    if (dataMaxIndex < windowData.Length / 2)
                    {
                        Array.Copy(windowData, 0, shiftedData, windowData.Length / 2 - dataMaxIndex, windowData.Length / 2);
                        Array.Copy(windowData, windowData.Length / 2 + dataMaxIndex, shiftedData, 0, windowData.Length / 2 - dataMaxIndex);
                        Array.Copy(windowData, windowData.Length / 2, shiftedData, windowData.Length - dataMaxIndex, dataMaxIndex);
                    }
                    else if (dataMaxIndex > windowData.Length / 2)
                    {
                        // Peak past the middle: 8 points with the peak at 6 give [w2, w3, w4, w5,
                        // w6, w7, w0, w1], again placing the peak at index 4.
                        Array.Copy(windowData, dataMaxIndex, shiftedData, windowData.Length / 2, windowData.Length - dataMaxIndex);
                        Array.Copy(windowData, 0, shiftedData, windowData.Length / 2 + (windowData.Length - dataMaxIndex), windowData.Length - (windowData.Length / 2 + (windowData.Length - dataMaxIndex)));
                        Array.Copy(windowData, windowData.Length - (windowData.Length / 2 + (windowData.Length - dataMaxIndex)), shiftedData, 0, windowData.Length / 2);
                    }
                    else
                    {
                        // The peak is already at Length/2, so the data is copied unchanged.
                        Array.Copy(windowData, shiftedData, windowData.Length);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error applying circular shift.", ex);
                }

                // The fftshift swaps the two halves: for 8 points the result is [s4..s7, s0..s3],
                // so the peak placed at index 4 above moves to index 0 before the FFT. For odd
                // lengths it skips (L+1)/2 elements instead.
                double[] fftShiftedData;
                try
                {
                    // fftshift
                    fftShiftedData = ((shiftedData.Length % 2) != 0)
                        ? shiftedData.Skip(((shiftedData.Length + 1) / 2)).Concat(shiftedData.Take(((shiftedData.Length + 1) / 2))).ToArray()
                        : shiftedData.Skip((shiftedData.Length / 2)).Concat(shiftedData.Take((shiftedData.Length / 2))).ToArray();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error applying FFT shift.", ex);
                }

                ComplexDouble[] spectralData;
                try
                {
                    // The meaning of the three false flags is set by PlugInFFT.FFT; the core FTIR
                    // passes true for the first flag instead.
                    spectralData = PlugInFFT.FFT(fftShiftedData, false, false, false);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error calculating FFT.", ex);
                }

                try
                {
                    // Wavenumber step per bin: the span in micrometres divided by 10000 gives
                    // centimetres, then it is scaled by the padding ratio. For example, a span of
                    // 100 with 1024 window points and 1000 samples gives 1/(0.02·1.024) ≈ 48.83.
                    increment = 1.0 / (2.0 * spanLength / 10000.0 * ((double)windowData.Length / (double)dataY.Length));
                }
                catch (Exception ex)
                {
                    throw new Exception("Error calculating wavenumber resolution.", ex);
                }

                try
                {
                    // Band limits become bin indices by rounding up. With increment 48.83, 500
                    // maps to 11 and 3000 to 62, so Take(62).Skip(11) returns bins 11 to 61, which
                    // is 51 values.
                    int effectiveStartFrequency = (int)Math.Ceiling(startFrequency / increment);
                    int effectiveEndFrequency = (int)Math.Ceiling(endFrequency / increment);

                    // Only indices strictly above the length are clamped to Length − 1; an index
                    // equal to the length passes through, and Take then keeps every bin. A start
                    // at or above the end yields an empty array.
                    if (effectiveStartFrequency > spectralData.Length)
                    {
                        effectiveStartFrequency = spectralData.Length - 1;
                    }

                    if (effectiveEndFrequency > spectralData.Length)
                    {
                        effectiveEndFrequency = spectralData.Length - 1;
                    }
                    return spectralData.Take(effectiveEndFrequency).Skip(effectiveStartFrequency).ToArray();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error calculating final spectral range.", ex);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("FTIR calculation error.", ex);
            }
        }

        /// <summary>
        /// Core FTIR function
        /// </summary>
        /// <param name="inputDataX"></param>
        /// <param name="inputDataY"></param>
        /// <param name="padPow"></param>
        /// <param name="startFrequency"></param>
        /// <param name="endFrequency"></param>
        /// <param name="increment"></param>
        /// <returns></returns>
        public static ComplexDouble[] FTIR(
            double[] inputDataX, 
            double[] inputDataY, 
            int padPow, 
            double startFrequency, 
            double endFrequency, 
            out double increment)
        {
            // Uses the same two-level wrapping as FTIR2: each stage throws its own message, which
            // is rewrapped as "FTIR calculation error.".
            try
            {
                if (inputDataX == null || inputDataY == null)
                {
                    throw new ArgumentException("Missing input data.");
                }
                if (inputDataX.Length != inputDataY.Length)
                {
                    throw new ArgumentException("Ambiguous data provided.");
                }

                increment = 0.0;
                double[] dataX = inputDataX;
                double[] dataY;
                double spanLength = Math.Abs(dataX[dataX.Length - 1] - dataX[0]);
                try
                {
                    double mean = inputDataY.Average();
                    dataY = inputDataY.Select(y => y - mean).ToArray();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error subtracting mean value.", ex);
                }

                double[] shiftedData;
                try
                {
                    // Applies the same rotation as FTIR2, but to the centred data itself, so the
                    // largest sample moves to index Length/2, where the window below peaks. The
                    // traced examples there hold for even lengths.
                    int dataMaxIndex = Array.IndexOf(dataY, dataY.Max());
                    shiftedData = new double[dataY.Length];
                    if (dataMaxIndex < dataY.Length / 2)
                    {
                        Array.Copy(dataY, 0, shiftedData, dataY.Length / 2 - dataMaxIndex, dataY.Length / 2);
                        Array.Copy(dataY, dataY.Length / 2 + dataMaxIndex, shiftedData, 0, dataY.Length / 2 - dataMaxIndex);
                        Array.Copy(dataY, dataY.Length / 2, shiftedData, dataY.Length - dataMaxIndex, dataMaxIndex);
                    }
                    else if (dataMaxIndex > dataY.Length / 2)
                    {
                        Array.Copy(dataY, dataMaxIndex, shiftedData, dataY.Length / 2, dataY.Length - dataMaxIndex);
                        Array.Copy(dataY, 0, shiftedData, dataY.Length / 2 + (dataY.Length - dataMaxIndex), dataY.Length - (dataY.Length / 2 + (dataY.Length - dataMaxIndex)));
                        Array.Copy(dataY, dataY.Length - (dataY.Length / 2 + (dataY.Length - dataMaxIndex)), shiftedData, 0, dataY.Length / 2);
                    }
                    else
                    {
                        Array.Copy(dataY, shiftedData, dataY.Length);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error applying circular shift.", ex);
                }

                double[] windowData;
                try
                {
                    // Apply the window function
                    int numPoints = shiftedData.Length;
                    // w is the Hann-type weight 0.5·(1 − cos(2πi/(N − 1))), which is 0 at both
                    // ends and 1 at i = (N − 1)/2; for N = 5 the weights are 0, 0.5, 1, 0.5, 0.
                    double[] w = new double[shiftedData.Length];
                    for (int i = 0; i < shiftedData.Length; i++)
                    {
                        w[i] = 0.5 * (1 - Math.Cos(2.0 * Math.PI * i / (numPoints - 1)));
                    }

                    // windowData has the same length as the input, so this path does no zero
                    // padding.
                    windowData = new double[shiftedData.Length];
                    for (int i = 0; i < shiftedData.Length; ++i)
                    {
                        if (i < shiftedData.Length)
                        {
                            windowData[i] = w[i] * shiftedData[i];
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error calculating window function.", ex);
                }

                ComplexDouble[] spectralData;
                try
                {
                    // Unlike FTIR2, no fftshift precedes the FFT here, and the first flag is true.
                    spectralData = PlugInFFT.FFT(windowData, true, false, false);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error calculating FFT.", ex);
                }
                
                try
                {
                    // The padding ratio here is the FFT output length over the input length, so it
                    // follows whatever length PlugInFFT.FFT returns.
                    increment = 1.0 / (2.0 * spanLength / 10000.0 * ((double)spectralData.Length / (double)(dataX.Length)));
                }
                catch (Exception ex)
                {
                    throw new Exception("Error calculating wavenumber resolution.", ex);
                }

                try
                {
                    // Uses the same rounding and clamping as FTIR2: bins from index
                    // ceil(start/increment) up to ceil(end/increment) − 1 are returned.
                    int effectiveStartFrequency = (int)Math.Ceiling(startFrequency / increment);
                    int effectiveEndFrequency = (int)Math.Ceiling(endFrequency / increment);

                    if (effectiveStartFrequency > spectralData.Length)
                    {
                        effectiveStartFrequency = spectralData.Length - 1;
                    }

                    if (effectiveEndFrequency > spectralData.Length)
                    {
                        effectiveEndFrequency = spectralData.Length - 1;
                    }
                    return spectralData.Take(effectiveEndFrequency).Skip(effectiveStartFrequency).ToArray();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error calculating final spectral range.", ex);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("FTIR calculation error.", ex);
            }
        }

        /// <summary>
        /// Function to calculate an approximate erf (error function) value
        /// Used to fit the windowing function to the X-axis
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static double CalculateERF(double input)
        {
            // erf is odd, so a negative input is answered as −erf(−x) by one recursive call.
            if (input < 0.0)
                return (-CalculateERF(-input));

            // A rational-polynomial approximation in t = 1/(1 + 0.3275911x), used only for x ≥ 0.
            double t = 1.0 / (1.0 + 0.3275911 * input);
            double tn;
            double erf;
             
            // This variable accumulates 1 − erf(x), which is the five-term polynomial in t times
            // exp(−x²). At x = 0, t = 1 and the coefficients sum to 0.999999999, so the result is
            // about 1e−9, close to erf(0) = 0.
            erf = 0.254829592 * t;
            tn = t * t;
            erf += (-0.284496736 * tn);
            tn *= t;
            erf += (1.421413741 * tn);
            tn *= t;
            erf += (-1.453152027 * tn);
            tn *= t;
            erf += (1.061405429 * tn);
            erf *= Math.Exp(-(input * input));

            return 1.0 - erf;
        }
    }
}
