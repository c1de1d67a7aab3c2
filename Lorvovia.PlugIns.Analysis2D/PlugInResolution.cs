/*
 * Do duplicates each 2D input and replaces its data with a grid of the control's X columns by Y
 * rows. Resample maps each target point to a fractional source position, where Bilinear or Bicubic
 * interpolates, and At clamps indices at the edges. ShowDialog first sets the pixel boxes to the
 * first input's size so the preview starts at the current resolution. It then follows the same
 * cycle as the other modify plug-ins: Do, rerun on each parameter change, and Do again after OK.
 */
using System;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// Resolution: resamples a map onto a new number of pixels over the same area, by bilinear or bicubic interpolation.
    /// </summary>
    public class PlugInResolution : PlugInModify2D
    {
        ControlResolution m_paramControl = new ControlResolution();
        FormPlugInModify2D m_plugInForm;

        public override string Name { get { return "Resolution"; } }

        public override string Description { get { return "Resample a 2 dimensional data set to a new resolution"; } }

        public override Version Version { get { return new Version(1, 0, 0); } }

        public override PlugInControl View { get { return m_paramControl; } }

        public override bool Overwrite
        {
            get { return m_paramControl.Overwrite; }
            set { m_paramControl.Overwrite = value; }
        }

        public override bool CanUndo { get { return false; } }

        public override bool CanRedo { get { return false; } }

        public override void Undo()
        {
            throw new NotImplementedException();
        }

        public override void Do()
        {
            Output.Clear();
            foreach (PlugInData data in Input)
            {
                if (data is PlugInData2D)
                {
                    PlugInData2D output = (PlugInData2D)data.Duplicate();
                    output.Data = Resample(((PlugInData2D)data).Data, m_paramControl.X, m_paramControl.Y, m_paramControl.Mode);
                    output.SrcReference = data.Reference;
                    output.Name = m_paramControl.OutputName;
                    if (Overwrite)
                    {
                        output.Name = data.Name;
                        output.Reference = data.Reference;
                    }
                    Output.Add(output);
                }
            }
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // Only the first input sets the counts, and every input is resampled to that same
            // size.
            if (Input.Count > 0 && Input[0] is PlugInData2D)
            {
                m_paramControl.X = ((PlugInData2D)Input[0]).Columns;
                m_paramControl.Y = ((PlugInData2D)Input[0]).Rows;
            }
            m_plugInForm = new FormPlugInModify2D(this);
            m_paramControl.OutputName = DefaultOutputName(0);
            Do();
            m_paramControl.UpdateParameters += m_paramControl_UpdateParameters;
            try
            {
                DialogResult result = m_plugInForm.ShowDialog(owner);
                if (result == DialogResult.OK)
                    Do();
                return result;
            }
            finally
            {
                m_paramControl.UpdateParameters -= m_paramControl_UpdateParameters;
            }
        }

        private void m_paramControl_UpdateParameters(ControlParameters sender)
        {
            Do();
            m_plugInForm.AddHeightMaps();
        }

        /// <summary>
        /// Resamples data[column][row] onto columns x rows points spanning the same first and last samples.
        /// </summary>
        private static double[][] Resample(double[][] data, int columns, int rows, ControlResolution.InterpolationMode mode)
        {
            // srcRows is read from column 0, so every column is taken to be as long as the first,
            // and at least one column is needed.
            int srcCols = data.Length, srcRows = data[0].Length;
            double[][] result = new double[columns][];
            for (int c = 0; c < columns; c++)
            {
                result[c] = new double[rows];
                // The mapping is corner-aligned: the first target column maps to source 0 and the
                // last to srcCols-1. For example, 5 source columns resampled to 3 give u = 0, 2,
                // 4, and to 9 give steps of 0.5. A single target column sits at 0.
                double u = columns > 1 ? c * (srcCols - 1.0) / (columns - 1) : 0;
                for (int r = 0; r < rows; r++)
                {
                    double v = rows > 1 ? r * (srcRows - 1.0) / (rows - 1) : 0;
                    result[c][r] = mode == ControlResolution.InterpolationMode.Cubic ? Bicubic(data, u, v) : Bilinear(data, u, v);
                }
            }
            return result;
        }

        /// <summary>
        /// Clamps to the border, so index -1 reads the first sample and an index past the end reads
        /// the last, repeating the edge values.
        /// </summary>
        private static double At(double[][] data, int c, int r)
        {
            return data[Math.Max(0, Math.Min(data.Length - 1, c))][Math.Max(0, Math.Min(data[0].Length - 1, r))];
        }

        private static double Bilinear(double[][] data, double u, double v)
        {
            // For example, u=2.5 and v=1.25 give c=2, r=1, fu=0.5, fv=0.25. The weights are 0.375
            // for (2,1) and (3,1) and 0.125 for (2,2) and (3,2). At the last sample fu or fv is 0,
            // so the clamped neighbour gets no weight.
            int c = (int)Math.Floor(u), r = (int)Math.Floor(v);
            double fu = u - c, fv = v - r;
            return (1 - fu) * ((1 - fv) * At(data, c, r) + fv * At(data, c, r + 1))
                + fu * ((1 - fv) * At(data, c + 1, r) + fv * At(data, c + 1, r + 1));
        }

        // Catmull-Rom spline through four samples, at t in [0, 1] between p1 and p2
        private static double Cubic(double p0, double p1, double p2, double p3, double t)
        {
            // Horner form: t=0 returns p1 and t=1 returns p2. Evenly spaced samples such as 0, 1,
            // 2, 3 give 1+t, so linear data is kept exactly.
            return p1 + 0.5 * t * (p2 - p0 + t * (2 * p0 - 5 * p1 + 4 * p2 - p3 + t * (3 * (p1 - p2) + p3 - p0)));
        }

        private static double Bicubic(double[][] data, double u, double v)
        {
            // First interpolates along v in each of the four columns c-1..c+2, then along u across
            // those four results, with At clamping the 4×4 neighbourhood at the borders. Unlike
            // Bilinear, the result can fall outside the range of the nearby samples.
            int c = (int)Math.Floor(u), r = (int)Math.Floor(v);
            double[] col = new double[4];
            for (int i = 0; i < 4; i++)
                col[i] = Cubic(At(data, c + i - 1, r - 1), At(data, c + i - 1, r), At(data, c + i - 1, r + 1), At(data, c + i - 1, r + 2), v - r);
            return Cubic(col[0], col[1], col[2], col[3], u - c);
        }
    }
}
