/*
 * Do duplicates each 2D input, subtracts a per-line fit along the chosen axis and collects the
 * results in Output, skipping any non-2D data. ShowDialog runs Do once for the preview and hooks
 * parameter changes so that each change reruns Do and refreshes the form's maps. It runs Do again
 * after OK so Output matches the final parameters. The constructor switches the shared plane-fit
 * control from both axes to X only.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.Analysis.Math;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// Flatten: fits every scan line of a map on its own (an offset, or a line) and subtracts the fit,
    /// which removes the line-to-line jumps and tilt of an AFM image.
    /// </summary>
    public class PlugInFlatten : PlugInModify2D
    {
        ControlPlaneFit m_paramControl = new ControlPlaneFit();
        FormPlugInModify2D m_plugInForm;

        public PlugInFlatten()
        {
            // Flatten defaults to fitting along X only, one fit per row.
            m_paramControl.FitAxis = ControlPlaneFit.PlaneFitAxis.XONLY;
        }

        public override string Name { get { return "Flatten"; } }

        public override string Description { get { return "Fit each scan line and subtract the fit"; } }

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
                    ControlPlaneFit.PlaneFitAxis axis = m_paramControl.FitAxis;
                    // With XY, the rows are flattened first and then the columns of the already
                    // row-flattened map.
                    if (axis != ControlPlaneFit.PlaneFitAxis.YONLY)
                        FlattenLines(output, m_paramControl.Order, false);
                    if (axis != ControlPlaneFit.PlaneFitAxis.XONLY)
                        FlattenLines(output, m_paramControl.Order, true);
                    // The result points back to its source. When overwriting, it takes the input's
                    // name and reference instead of the output name.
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
            m_plugInForm = new FormPlugInModify2D(this);
            // The output name is set before the first Do, because Do copies it into every output.
            m_paramControl.OutputName = DefaultOutputName(0);
            Do();
            // Subscribed after the first Do and removed in finally, so later changes to the kept
            // control no longer call into this dialog.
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
        /// A copy of the map with a line fitted to each scan line (row) subtracted.
        /// </summary>
        public static PlugInData2D Flatten_Line(PlugInData2D input)
        {
            PlugInData2D output = (PlugInData2D)input.Duplicate();
            FlattenLines(output, 1, false);
            return output;
        }

        /// <summary>
        /// Subtracts from each row (or each column) its mean (order 0) or its least-squares line (order 1).
        /// </summary>
        private static void FlattenLines(PlugInData2D data, int order, bool columns)
        {
            // Data is indexed [column][row]. When columns is false, each line is a row with
            // Columns points along X; when it is true, each line is a column with Rows points
            // along Y. x holds the point indices 0..points-1.
            int lines = columns ? data.Columns : data.Rows;
            int points = columns ? data.Rows : data.Columns;
            double[] x = new double[points];
            double[] y = new double[points];
            for (int i = 0; i < points; i++)
                x[i] = i;

            for (int line = 0; line < lines; line++)
            {
                for (int i = 0; i < points; i++)
                    y[i] = columns ? data.Data[line][i] : data.Data[i][line];

                double slope = 0, intercept = 0, residue;
                // Order 0, or fewer than two points, uses the mean. With zero points the mean is
                // NaN, but nothing is subtracted.
                if (order == 0 || points < 2)
                {
                    double sum = 0;
                    foreach (double v in y) sum += v;
                    intercept = sum / points;
                }
                else
                {
                    // Least-squares line of y against the point index; residue is not used.
                    CurveFit.LinearFit(x, y, FitMethod.LeastSquare, out slope, out intercept, out residue);
                }

                // For example, a row of 1, 3, 5 fits slope 2 and intercept 1, so it becomes 0, 0,
                // 0. Order 0 subtracts the mean 3 instead, giving -2, 0, 2.
                for (int i = 0; i < points; i++)
                {
                    if (columns)
                        data.Data[line][i] -= slope * i + intercept;
                    else
                        data.Data[i][line] -= slope * i + intercept;
                }
            }
        }
    }
}
