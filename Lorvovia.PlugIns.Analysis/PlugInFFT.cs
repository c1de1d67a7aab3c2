/*
 * Turns each 1D input data set into a magnitude spectrum. Do runs the static FFT overloads on
 * every input and fills Output, while a parameter control holds the user's settings and the
 * preview dialog shows the results. The PlugInData1D overload picks how many bins to keep and
 * builds the result data set. The double[] overload does the same sizing, and the private overload
 * builds the complex input and calls the library transform. The m_zeroPad, m_shiftDC and
 * m_outputName fields cache the control's values: the control's UpdateParameters event reruns Do
 * when the transform settings change, and ShowDialog copies the final values back on OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using NationalInstruments;
using NationalInstruments.Analysis.Dsp;

namespace Lorvovia.PlugIns.Analysis
{
    [XmlRootAttribute(Namespace = "www.anasysinstruments.com", ElementName = "PlugInFFT", IsNullable = false)]
    public class PlugInFFT : PlugInModify1D
    {
        /// <summary>
        /// Null until ShowDialog first runs; UpdatePlugInLabels and the parameter handler check it
        /// before touching the preview.
        /// </summary>
        private FormPlugInModify1D m_plugInForm;
        /// <summary>
        /// Cached copies of the control's settings that Do reads. The ZeroPad and ShiftDC
        /// properties go to the control itself, so these change only where the code copies the
        /// control's values over.
        /// </summary>
        private bool m_zeroPad;
        private bool m_shiftDC;
        private bool m_extendedFFTSize;

        private bool m_overwrite = true;
        /// <summary>
        /// Shared output name used when Overwrite is false; ShowDialog replaces it with the first
        /// input's name plus " (fft)".
        /// </summary>
        private string m_outputName = "guassian window output";

        private ControlFFT m_paramControl = new ControlFFT();

        public PlugInFFT()
        {
            // Subscribing here means edits on the control reach this instance even before
            // ShowDialog builds a form.
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            m_zeroPad = m_paramControl.ZeroPad;
        }

        public override string Name
        {
            get { return "FFT"; }
        }

        public override string Description
        {
            get { return "Apply a fast fourier transform (FFT) to a 1 dimensional data set"; }
        }

        public override Version Version
        {
            get
            {
                Version version;

                version.major = 1;
                version.minor = 0;
                version.build = 0;

                return version;
            }
        }

        public override PlugInControl View
        {
            get { return m_paramControl; }
        }

        /// <summary>
        /// Reads and writes the control directly, so the serialized value is the control's state
        /// rather than m_zeroPad.
        /// </summary>
        [XmlElement]
        public bool ZeroPad
        {
            get { return m_paramControl.ZeroPad; }
            set { m_paramControl.ZeroPad = value; }
        }

        [XmlElement]
        public bool ShiftDC
        {
            get { return m_paramControl.ShiftDC; }
            set { m_paramControl.ShiftDC = value; }
        }

        /// <summary>
        /// Plain field with nothing on the parameter control; only this setter changes it.
        /// </summary>
        public bool ExtendedFFTSize
        {
            get { return m_extendedFFTSize; }
            set { m_extendedFFTSize = value; }
        }

        

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // A fresh form is built on every call, wrapping the same parameter control.
            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();

            // Seeds the name from the first input, e.g. "Trace" becomes "Trace (fft)", then runs
            // Do once so the preview opens with computed output.
            m_outputName = m_paramControl.OutputName = DefaultOutputName(0);
            Do();

            m_plugInForm.Preview.Output = Output;
            m_plugInForm.Preview.LoadOutputPlots();

            DialogResult result = m_plugInForm.ShowDialog(owner);

            // Cancel leaves Output as the last preview run; OK rereads the control and recomputes
            // so Output matches the final settings.
            if (result == DialogResult.OK)
            {
                m_outputName = m_paramControl.OutputName;
                m_overwrite = m_paramControl.Overwrite;
                m_zeroPad = m_paramControl.ZeroPad;
                Do();

                // New, separate data sets take the preview's output colour.
                if (!Overwrite)
                {
                    foreach (PlugInData1D data in Output)
                        data.Color = m_plugInForm.Preview.OutputColor;
                }
            }

            return result;
        }

        public override void Show(IWin32Window owner)
        {
            ;
        }

        public override bool Overwrite
        {
            get { return m_overwrite; }
            set { m_overwrite = value; }
        }

        public override bool CanUndo
        {
            get { return false; }
        }

        public override bool CanRedo
        {
            get { return false; }
        }

        public override void Do()
        {
            // Output is rebuilt from scratch on each call, one entry per input in input order.
            Output.Clear();

            foreach (PlugInData1D input in Input)
            {
                PlugInData1D output1d = FFT(input, m_zeroPad, m_extendedFFTSize, m_shiftDC, m_outputName);
                output1d.GroupLabel = input.GroupLabel;
                Output.Add(output1d);

                // SrcReference links each result back to its input; with Overwrite the result also
                // takes the input's Reference and name.
                output1d.SrcReference = input.Reference;

                if (Overwrite)
                {
                    output1d.Name = input.Name;
                    output1d.Reference = input.Reference;
                }
                
            }

            UpdateOutputNames();
        }

        public override void Undo()
        {
            ;
        }

        private string DefaultOutputName(int index)
        {
            if (Input.Count > 0)
                return Input[index].Name + " (fft)";

            return m_outputName;
        }

        private void UpdateOutputNames()
        {
            // Without Overwrite every output gets the same user-entered name; with it, output i
            // takes Input[i].Name.
            if (!m_overwrite)
            {
                foreach (PlugInData1D output1d in Output)
                {
                    output1d.Name = m_outputName;
                }
            }
            else
            {
                int index = 0;

                foreach (PlugInData1D output1d in Output)
                {
                    try
                    {
                        // The empty catch ignores an index past the end of Input, leaving that
                        // output's name as it was.
                        output1d.Name = Input[index++].Name;
                    }
                    catch {}
                }
            }

            UpdatePlugInLabels();
        }

        private void UpdatePlugInLabels()
        {
            // Nothing to refresh until ShowDialog has built the form.
            if (m_plugInForm != null)
                m_plugInForm.Preview.Output = Output;
        }

        

        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlFFT)
            {
                ControlFFT control = (ControlFFT)sender;

                m_outputName = control.OutputName;
                m_overwrite = control.Overwrite;

                // Only the transform settings trigger a recompute; a name or Overwrite change just
                // renames the existing outputs below.
                if (control.ZeroPad != m_zeroPad || control.ShiftDC != m_shiftDC)
                {
                    m_zeroPad = m_paramControl.ZeroPad;
                    m_shiftDC = m_paramControl.ShiftDC;
                    Do();
                }

                UpdateOutputNames();

                if (m_plugInForm != null)
                {
                    // Clears and reloads the preview's output plots so they show the recomputed or
                    // renamed data.
                    m_plugInForm.Preview.ClearOutputList();
                    m_plugInForm.LoadOutputPlots();
                }
            }
        }

        /// <summary>
        /// Returns the full complex spectrum. The size worked out here reaches the transform only
        /// when extendedFFTSize is set; otherwise the transform runs without an explicit size.
        /// </summary>
        public static ComplexDouble[] FFT(double[] inData, bool zeroPad, bool extendedFFTSize, bool shiftDC)
        {
            /* Zeropad will extend the data to be twice the original length, 
             * filling the first half with zeros.  
             * It performs an FFT such that the output data has twice the original length. */
            int size = (zeroPad) ? inData.Length : inData.Length / 2;

            /* ExtendedFFTSize will compute the number of the data points in the output to be a power of 2. */
            if (extendedFFTSize)
            {
                // The size becomes the power of two two steps above the input length: 1000 points
                // gives ceil(log2 1000) = 10, plus 2, so 2^12 = 4096.
                size = (int)Math.Pow(2.0, Math.Ceiling(Math.Log10(inData.Length) / Math.Log10(2.0)) + 2);
            }

            // The check comes after the size is computed, but it still throws before any transform
            // runs.
            if (zeroPad == true)
            {
                if (extendedFFTSize == true)
                {
                    System.Exception e = new System.Exception(" Zero padding and extended FFT size are both set to true!");
                    throw e;
                }
            }

            return FFT(inData, zeroPad, extendedFFTSize, shiftDC, size);
        }

        /// <summary>
        /// Builds the complex input with zero imaginary parts. With zero padding the input is 2n
        /// long: n zeros followed by the n samples. Otherwise it holds the n samples as they are.
        /// </summary>
        private static ComplexDouble[] FFT(double[] inData, bool zeroPad, bool extendedFFTSize, bool shiftDC, int outputSize)
        {
            int size = inData.Length;
            ComplexDouble[] outputFFT = null;
            ComplexDouble[] output;

            /* Zeropad will extend the data to be twice the original length, 
             * filling the first half with zeros.  
             * It performs an FFT such that the output data has twice the original length. */

            if (zeroPad == true)
            {
                outputFFT = new ComplexDouble[size * 2];

                for (int i = 0; i < size; i++)
                {
                    outputFFT[i].Real = 0.0;
                }

                for (int i = 0; i < size; i++)
                {
                    outputFFT[i + size].Real = inData[i];
                }

                for (int i = 0; i < 2 * size; i++)
                {
                    outputFFT[i].Imaginary = 0.0;
                }
            }
            else
            {
                outputFFT = new ComplexDouble[size];

                for (int i = 0; i < size; i++)
                {
                    outputFFT[i].Real = inData[i];
                    outputFFT[i].Imaginary = 0.0;
                }
            }

            if (extendedFFTSize == true)
            {
                // outputSize is passed on only here; in the other branch the transform gets no
                // size.
                output = Transforms.Fft(outputFFT, shiftDC, outputSize);
            }
            else
            {
                output = Transforms.Fft(outputFFT, shiftDC);
            }

            return output;
        }

        /// <summary>
        /// Produces a magnitude data set. For 1000 samples without padding, size is 500 and the
        /// first 500 spectrum bins are kept. With padding, size is 1000, taken from the spectrum of
        /// the 2000-point padded input.
        /// </summary>
        public static PlugInData1D FFT(PlugInData1D inData, bool zeroPad, bool extendedFFTSize, bool shiftDC, string outputName)
        {
            /* Zeropad will extend the data to be twice the original length, 
             * filling the first half with zeros.  
             * It performs an FFT such that the output data has twice the original length. */
            int size = (zeroPad) ? inData.Length : inData.Length / 2;

            /* ExtendedFFTSize will compute the number of the data points in the output to be a power of 2. */
            if (extendedFFTSize)
            {
                size = (int)Math.Pow(2.0, Math.Ceiling(Math.Log10(inData.Length) / Math.Log10(2.0)) + 2);
            }

            if (zeroPad == true)
            {
                if (extendedFFTSize == true)
                {
                    System.Exception e = new System.Exception(" Zero padding and extended FFT size are both set to true!");
                    throw e;
                }
            }

            ComplexDouble[] temp = FFT(inData.Data, zeroPad, extendedFFTSize, shiftDC, size);

            // The constructor's start and resolution are replaced below, so the result starts at 0
            // whatever the input's start.
            PlugInData1D output = new PlugInData1D(size, inData.Start, inData.Resolution);
            output.DataType = "Frequency";
            output.DataTypeLabel = "Frequency";
            output.XLabel = inData.XLabel;
            output.XUnits = inData.XUnits;
            output.Name = outputName;
            output.GroupLabel = inData.GroupLabel;
            // Keeps the first size bins as magnitudes; with shiftDC set, they are taken from the
            // transform's shifted ordering.
            output.Data = temp.Take(size).Select(i => i.Magnitude).ToArray();
            output.Start = 0;
            // Resolution spreads half the sample rate over the kept points, e.g. a sample rate of
            // 1000 and 500 points give 1.0.
            output.Resolution = (inData.SampleRate*0.5) / output.Length; 
            return output;
        }
    }
}
