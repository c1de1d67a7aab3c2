/*
 * Multiplies each 1D input by a Gaussian window and writes the results to Output. Do computes one
 * windowed copy per input. The window is centred on a user offset converted to a sample index or,
 * with OffsetToPeak, on the largest sample. Its width is Omega times the data length in samples. A
 * parameter control holds Omega, Offset, OffsetToPeak, the output name and Overwrite. Its
 * UpdateParameters event reruns Do and redraws a 512-point picture of the window when the window
 * settings change, and ShowDialog copies the final values back on OK.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Lorvovia.PlugIns.Analysis
{
    [XmlRootAttribute(Namespace = "www.anasysinstruments.com", ElementName = "PlugInGuassianWindow", IsNullable = false)]
    public class PlugInGaussianWindow : PlugInModify1D
    {
        private FormPlugInModify1D m_plugInForm;
        /// <summary>
        /// Window width as a fraction of the data length: sigma is m_omega times the number of
        /// samples.
        /// </summary>
        private double m_omega = 0.2;
        /// <summary>
        /// In x units; Do turns it into a sample index by dividing by the input's Resolution.
        /// </summary>
        private double m_offset;
        private bool m_offsetToPeak;

        private bool m_overwrite = true;
        private string m_outputName = "guassian window output";

        private ControlGaussianWindow m_paramControl = new ControlGaussianWindow();

        public PlugInGaussianWindow()
        {
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            m_omega = m_paramControl.Omega;
            m_offset = m_paramControl.Offset;
            m_offsetToPeak = m_paramControl.OffsetToPeak;

            // Draws the window shape at construction; the offset comes from the first input only
            // if one is present.
            m_paramControl.PlotWindowTransform(CreateWindowTable(512));
        }

        public override string Name
        {
            get { return "Gaussian Window"; }
        }

        public override string Description
        {
            get { return "Apply a gaussian window to a 1 dimensional data set"; }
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
        /// Goes to the control, so the serialized value and the one Do uses can differ until the
        /// handler or ShowDialog copies it into m_omega.
        /// </summary>
        [XmlElement]
        public double Omega
        {
            get { return m_paramControl.Omega; }
            set { m_paramControl.Omega = value; }
        }

        [XmlElement]
        public double Offset
        {
            get { return m_paramControl.Offset; }
            set { m_paramControl.Offset = value; }
        }

        [XmlElement]
        public bool OffsetToPeak
        {
            get { return m_paramControl.OffsetToPeak; }
            set { m_paramControl.OffsetToPeak = value; }
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();

            // Seeds the name from the first input, e.g. "Trace (gaussian window)", and runs Do
            // once for the preview.
            m_outputName = m_paramControl.OutputName = DefaultOutputName(0);
            Do();

            m_plugInForm.Preview.Output = Output;
            m_plugInForm.Preview.LoadOutputPlots();

            DialogResult result = m_plugInForm.ShowDialog(owner);

            // On OK every window setting is reread before the final Do, so Output reflects what
            // the dialog last held.
            if (result == DialogResult.OK)
            {
                m_outputName = m_paramControl.OutputName;
                m_overwrite = m_paramControl.Overwrite;
                m_omega = m_paramControl.Omega;
                m_offset = m_paramControl.Offset;
                m_offsetToPeak = m_paramControl.OffsetToPeak;
                Do();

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
            Output.Clear();

            foreach (PlugInData1D input in Input)
            {
                // Adding 0.5 and truncating rounds a non-negative offset to the nearest sample:
                // offset 1.1 at resolution 0.25 gives 4.4 + 0.5 = 4.9, so index 4.
                int offset = (int)(m_offset / input.Resolution + 0.5);

                // Peak mode replaces that index with the position of the largest value; the strict
                // > keeps the earliest of equal maxima.
                if (m_offsetToPeak)
                {
                    double max = Double.NegativeInfinity;

                    for (int i = 0; i < input.Length; i++)
                        if (input[i] > max)
                        {
                            max = input[i];
                            offset = i;
                        }
                }

                // The result copies the input's length, axis and label data, so only the y values
                // differ.
                PlugInData1D output1d = new PlugInData1D(input.Length, input.Start, input.Resolution);
                output1d.Start = input.Start;
                output1d.Resolution = input.Resolution;
                output1d.SampleRate = input.SampleRate;
                output1d.DataType = input.DataType;
                output1d.DataTypeLabel = input.DataTypeLabel;
                output1d.GroupLabel = input.GroupLabel;
                output1d.XLabel = input.XLabel;
                output1d.XUnits = input.XUnits;
                output1d.YUnits = input.YUnits;
                output1d.Name = m_outputName;

                /* Gaussian window functions */
				double length = input.Length;
				double E = 0.0;
				// gausFTerm is 2·(ω·N)², so each point is scaled by exp(-(i-offset)²/(2σ²)) with σ
				// = ω·N. For N = 1000 and ω = 0.2, σ = 200, and a point 200 samples from the
				// centre keeps about 61% of its value. E is 0, so it does not move the centre.
				double gausFTerm = 2.0 * (m_omega * length * m_omega * length);
				for (int i = 0; i < input.Length; i++)
				{
					double gausArg = -((i - offset - E)*(i - offset - E)) / (gausFTerm);
					output1d[i] = input[i] * Math.Exp(gausArg);
				}

                Output.Add(output1d);

                output1d.SrcReference = input.Reference;

                if (Overwrite)
                {
                    output1d.Name = input.Name;
                    output1d.Reference = input.Reference;
                }
            }

            UpdateOutputNames();
        }

        /// <summary>
        /// Builds a window of the given size for the parameter plot. σ here is ω·size rather than
        /// the input's length. The centre is the first input's converted offset when peak mode is
        /// off.
        /// </summary>
        private double[] CreateWindowTable(int size)
        {
            int offset = 0;

            // In peak mode, or with no input, the centre stays at index 0.
            if (!m_offsetToPeak && Input.Count > 0 && Input[0] is PlugInData1D)
            {
                PlugInData1D data = (PlugInData1D)Input[0];
                offset = (int)(m_offset / data.Resolution + 0.5);
            }

            double[] windowTable = new double[size];

            /* Gaussian window functions */
            double length = size;
            double E = 0.0;
            double gausFTerm = 2.0 * (m_omega * length * m_omega * length);
            for (int i = 0; i < size; i++)
            {
                double gausArg = -((i - offset - E) * (i - offset - E)) / (gausFTerm);
                windowTable[i] = Math.Exp(gausArg);
            }

            return windowTable;
        }

        public override void Undo()
        {
            ;
        }

        private string DefaultOutputName(int index)
        {
            if (Input.Count > 0)
                return Input[index].Name + " (gaussian window)";

            return m_outputName;
        }

        private void UpdateOutputNames()
        {
            // The same naming rule as in Do: one shared name without Overwrite, input names with
            // it. The empty catch skips outputs with no matching input.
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
                        output1d.Name = Input[index++].Name;
                    }
                    catch { }
                }
            }

            UpdatePlugInLabels();
        }

        private void UpdatePlugInLabels()
        {
            if (m_plugInForm != null)
                m_plugInForm.Preview.Output = Output;
        }

        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlGaussianWindow)
            {
                ControlGaussianWindow control = (ControlGaussianWindow)sender;

                m_outputName = control.OutputName;
                m_overwrite = control.Overwrite;

                // Exact comparison with the cached values; only a change in the window settings
                // redraws the plot and reruns Do.
                if (control.Omega != m_omega || control.Offset != m_offset || control.OffsetToPeak != m_offsetToPeak)
                {
                    m_omega = m_paramControl.Omega;
                    m_offset = m_paramControl.Offset;
                    m_offsetToPeak = m_paramControl.OffsetToPeak;

                    // The cached fields are updated first, since CreateWindowTable and Do read
                    // them rather than the control.
                    control.PlotWindowTransform(CreateWindowTable(512));
                    Do();
                }

                UpdateOutputNames();

                if (m_plugInForm != null)
                {
                    m_plugInForm.Preview.ClearOutputList();
                    m_plugInForm.LoadOutputPlots();
                }
            }
        }
    }
}
