/*
 * Applies a second-order high-pass filter to each input 1D series, deriving biquad coefficients
 * from CutoffFrequency, Slope and each input's sample rate. The parameter control holds cutoff and
 * slope, while the output name and overwrite flag are copied into fields only when the control
 * reports a change or the dialog closes with OK. ShowDialog computes a preview, listens to the
 * control only while the form is open, and recomputes on OK. Each run of Do ends by refreshing
 * output names and the preview's output list.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using Lorvovia.Utilities;

namespace Lorvovia.PlugIns.Analysis
{
    [GuidAttribute("C2896329-C198-4365-A8E4-E6E48ABBC661")]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class PlugInIIRHighPass : PlugInModify1D
    {
        /// <summary>
        /// Biquad numerator b0..b2 followed by denominator a0..a2, filled by CalculateCoefficients.
        /// </summary>
        double[] m_coef = new double[6];
        /// <summary>
        /// Coefficients divided by a0: b0, b1, b2, a1 and a2 in slots 0 to 4, the only slots the
        /// difference equation reads.
        /// </summary>
        double[] m_coefRatio = new double[6];
        /// <summary>
        /// Committed copies of the control's overwrite flag and output name; Do reads these fields,
        /// not the control.
        /// </summary>
        private bool m_overwrite = true;
        private string m_outputName = "low pass output";
        private FormPlugInModify1D m_plugInForm;
        private ControlIIRLowPass m_paramControl = new ControlIIRLowPass();

        public override string Name
        {
            get { return "High pass filter"; }
        }

        public override string Description
        {
            get { return "Apply a high pass filter to a 1 dimensional data set"; }
        }

        public override Lorvovia.PlugIns.Version Version
        {
            get
            {
                Lorvovia.PlugIns.Version version;
                version.major = 1;
                version.minor = 0;
                version.build = 0;
                return version;
            }
        }

        public override Lorvovia.PlugIns.PlugInControl View
        {
            get { return m_paramControl; }
        }

        public double CutoffFrequency
        {
            get{return m_paramControl.CutoffFreq;}
            set{m_paramControl.CutoffFreq = value;}
        }

        public double Slope
        {
            get { return m_paramControl.Slope; }
            set { m_paramControl.Slope = value; }
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();

            m_outputName = m_paramControl.OutputName = DefaultOutputName(0);

            Do();
            m_plugInForm.Preview.Output = Output;
            m_plugInForm.Preview.LoadOutputPlots();

            // Attached only while the form is open and detached after it closes, so control edits
            // recompute the preview only during the dialog.
            m_paramControl.UpdateParameters += new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

            DialogResult result = DialogResult.Cancel;
            // A failure inside the form is shown to the user and leaves result as Cancel, so
            // nothing is recomputed.
            try
            {
                result = m_plugInForm.ShowDialog(owner);
            }
            catch (Exception ex)
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(Lorvovia.Utilities.Exceptions.GetExceptionMessages(ex), "PlugIn Error");
            }

            if (result == DialogResult.OK)
            {
                m_outputName = m_paramControl.OutputName;
                m_overwrite = m_paramControl.Overwrite;

                Do();
                if (!Overwrite)
                {
                    foreach (PlugInData data in Output)
                    {
                        ((PlugInData1D)data).Color = m_plugInForm.Preview.OutputColor;
                    }
                }
            }

            m_paramControl.UpdateParameters -= new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            return result;
        }

        public override void Show(IWin32Window owner)
        {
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
            Output.Clear();
            foreach (PlugInData1D data in Input)
            {
                // Coefficients are recomputed for each input because each data set carries its own
                // sample rate.
                CalculateCoefficients(data.SampleRate);

                PlugInData1D newData = new PlugInData1D(data.Length, data.Start, data.Resolution);
                newData.Start = data.Start;
                newData.Resolution = data.Resolution;
                newData.DataType = data.DataType;
                newData.DataTypeLabel = data.DataTypeLabel;
                newData.GroupLabel = data.GroupLabel;
                newData.XLabel = data.XLabel;
                newData.XUnits = data.XUnits;
                newData.YUnits = data.YUnits;
                newData.Name = m_outputName;

                if (data.Length > 0)
                {
                    // it will be filled...
                    double[] x = {data[0],data[0],data[0]};
                    // The input history starts filled with the first sample and the output history
                    // with 0. A high-pass numerator sums to zero (b0 + b1 + b2 = 0), so the first
                    // output is 0 and a series that starts flat produces no startup step.
                    double[] y = {0,0,0};
                    for (int i = 0; i < data.Length; ++i)
                    {
                        // shift
                        x[2] = x[1];
                        x[1] = x[0];
                        x[0] = data[i];

                        y[2] = y[1];
                        y[1] = y[0];
                        // Direct form I: y[n] = b0 x[n] + b1 x[n-1] + b2 x[n-2] - a1 y[n-1] - a2
                        // y[n-2], all divided by a0.
                        y[0] = m_coefRatio[0] * x[0] +
                               m_coefRatio[1] * x[1] +
                               m_coefRatio[2] * x[2] -
                               m_coefRatio[3] * y[1] -
                               m_coefRatio[4] * y[2];
                        newData[i] = y[0];
                    }
                }
                Output.Add(newData);
                newData.SrcReference = data.Reference;

                // Overwriting takes the input's name and reference so the filtered data replaces
                // the input.
                if (Overwrite)
                {
                    newData.Name = data.Name;
                    newData.Reference = data.Reference;
                }
            }
            UpdateOutputNames();
        }

        public override void Undo()
        {
        }

        private string DefaultOutputName(int index)
        {
            if (Input.Count > 0)
            {
                return Input[index].Name + " (high pass filter)";
            }
            else
            {
                return m_outputName;
            }
        }

        private void UpdateOutputNames()
        {
            if (!m_overwrite)
            {
                foreach (PlugInData1D data in Output)
                {
                    data.Name = m_outputName;
                }
            }
            else
            {
                // Do adds exactly one output per input, so output k takes the name of input k.
                int index = 0;
                foreach (PlugInData1D data in Output)
                {
                    try
                    {
                        data.Name = Input[index++].Name;
                    }
                    catch { }
                }
            }
            UpdatePlugInLabels();
        }

        private void UpdatePlugInLabels()
        {
            if (m_plugInForm != null)
            {
                m_plugInForm.Preview.Output = Output;
            }
        }

        private void CalculateCoefficients(double sampleRate)
        {
            // Calculation based on:
            // http://www.musicdsp.org/files/Audio-EQ-Cookbook.txt

            sampleRate = Math.Max(sampleRate, 0.0000001);
            // The sample rate is floored at 1e-7 above so the division stays finite. With a gain
            // of only 0.001 dB, A is almost 1 and A + 1/A almost 2, so the alpha term in sine is
            // about sin(w0) / 2 * sqrt(2 / Slope); Slope 1 gives sin(w0) / sqrt(2), a Q near
            // 0.707.
            double dB = 1E-3;
            double A = Math.Sqrt(Math.Pow(10,dB/20));
            // CutoffFrequency must use the same units as SampleRate; a cutoff of 10 at rate 100
            // gives w0 = 2π * 0.1 ≈ 0.628 rad.
            double w0 = 2 * Math.PI * (CutoffFrequency / sampleRate);
            double sine = (Math.Sin(w0) / 2) * Math.Sqrt((A + 1 / A) * (1 / Slope - 1) + 2);
            m_coef[0] =   (1 + Math.Cos(w0))/2;
            m_coef[1] =  -(1 + Math.Cos(w0));
            m_coef[2] =   (1 + Math.Cos(w0))/2;
            m_coef[3] =   1 + sine;
            m_coef[4] =  -2*Math.Cos(w0);
            m_coef[5] =   1 - sine;

            m_coefRatio[0] = m_coef[0] / m_coef[3];
            m_coefRatio[1] = m_coef[1] / m_coef[3];
            m_coefRatio[2] = m_coef[2] / m_coef[3];
            m_coefRatio[3] = m_coef[4] / m_coef[3];
            m_coefRatio[4] = m_coef[5] / m_coef[3];
        }

        private void paramControl_UpdateParameters(Lorvovia.PlugIns.ControlParameters sender)
        {
            if (sender is ControlIIRLowPass)
            {
                ControlIIRLowPass control = (ControlIIRLowPass)sender;
                m_outputName = control.OutputName;
                m_overwrite = control.Overwrite;
                
                // Slope is floored at 1e-7 and written back to the control, because the
                // coefficient formula divides by it.
                Slope = Math.Max(Slope, 0.0000001);
                Do();
                UpdateOutputNames();
                m_plugInForm.Preview.ClearOutputList();
                m_plugInForm.LoadOutputPlots();
            }
        }

    }
}
