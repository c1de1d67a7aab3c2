/*
 * Removes offset or tilt from 2D data by least-squares fitting and subtracting a constant, or a
 * line along one or both grid axes. Inputs are wrapped as masked data so only points inside the
 * mask drive the fit, while the correction is applied to every point. Do duplicates each masked
 * input into Output and calls DoPlaneFit, which picks the method from the view's order and axis.
 * ShowDialog runs Do once for a preview, reruns it whenever parameters or mask rectangles change,
 * and runs it once more when the window closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Metric;
using Lorvovia.PlugIns.Analysis;
using NationalInstruments.Analysis.Math;

namespace Lorvovia.PlugIns.Analysis2D
{
    public class PlugInPlaneFit :PlugInModify2D
    {
        #region Fields
        /// <summary>
        /// Parameter view: order, fit axis, output name and the overwrite flag are all read from
        /// here through PlaneFitView.
        /// </summary>
        ControlPlaneFit m_paramControl = new ControlPlaneFit();
        FormPlugInModify2D m_plugInForm;
        #endregion
        #region Properties
        /// <summary>
        ///     Name of the plugin
        /// </summary>
        public override string Name
        {
            get
            {
                return "Plane fit";
            }
        }
        public override string Description
        {
            get
            {
                return "Fit a 2 dimensional data set. Rotate and offset to remove tilt";
            }
        }

        public override Version Version
        {
            get
            {
                return new Version { major = 1, minor = 0, build = 0 };
            }
        }

        public override PlugInControl View
        {
            get
            {
                return PlaneFitView;
            }
        }
        /// <summary>
        /// Kept in the view rather than a field, so reading it always reflects the view's current
        /// setting.
        /// </summary>
        public override bool Overwrite
        {
            get
            {
                return PlaneFitView.Overwrite;
            }
            set
            {
                PlaneFitView.Overwrite = value;
            }
        }

        public override bool CanUndo
        {
            get
            {
                return false;
            }
        }
        public override bool CanRedo
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds Output from scratch. Plain 2D inputs are first swapped for masked copies that
        /// keep their reference, then every masked input yields one fitted duplicate.
        /// </summary>
        public override void Do()
        {
            this.Output.Clear();
            for (int i = 0; i < this.Input.Count; i++)
            {
                if (this.Input[i] is PlugInData2D && !(this.Input[i] is PlugInData2DMasked))
                {
                     PlugInData2DMasked newData = new PlugInData2DMasked((PlugInData2D )this.Input[i]);
                     newData.Reference = this.Input[i].Reference;
                     this.Input[i] = newData;
                }
                
            }

            foreach (PlugInData data in this.Input)
            {
                if (data is PlugInData2DMasked)
                {
                    // The duplicate starts with the input's values; DoPlaneFitXY depends on that,
                    // as it works on the output alone.
                    PlugInData2DMasked outputdata = (PlugInData2DMasked)data.Duplicate();
                    this.DoPlaneFit((PlugInData2DMasked)data, outputdata);
                    this.Output.Add(outputdata);
                    outputdata.SrcReference = data.Reference;
                    outputdata.Name = this.PlaneFitView.OutputName;
                    // With Overwrite, the output takes the input's name and reference; otherwise
                    // it keeps the view's output name.
                    if (this.Overwrite)
                    {
                        outputdata.Name = data.Name;
                        outputdata.Reference = data.Reference;
                    }
                }
            }
        }

        public override void Undo()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Shows the modal preview window. The form is built after the inputs are wrapped so it
        /// sees masked data, and Do runs before showing so a first result exists.
        /// </summary>
        public override DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner)
        {

            for (int i = 0; i < this.Input.Count; i++)
            {
                if (this.Input[i] is PlugInData2D && !(this.Input[i] is PlugInData2DMasked))
                {
                    PlugInData2DMasked newData = new PlugInData2DMasked((PlugInData2D)this.Input[i]);
                    newData.Reference = this.Input[i].Reference;
                    this.Input[i] = newData;
                }

            }
            m_plugInForm = new FormPlugInModify2D(this);
            if (this.Input.Count > 0)
            {
                this.PlaneFitView.OutputName = this.Input[0].Name + " (Plane Fitted)";
            }

            this.PlaneFitView.OutputName = this.DefaultOutputName(0);
            this.Do();

            // Handlers are removed in the finally block, so they are detached even if the form
            // throws; on OK, Do runs once more so Output matches the final settings.
            this.PlaneFitView.UpdateParameters += new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
            m_plugInForm.m_ctrlHeightMap.RectangleSelected += new RectangleSelectedHandler(m_ctrlHeightMap_RectangleSelected);
            m_plugInForm.m_ctrlHeightMap.RectanglesDeselected += new RectanglesDeselectedHandler(m_ctrlHeightMap_RectanglesDeselected);
            try
            {
                DialogResult dr = m_plugInForm.ShowDialog(owner);
                if (dr == DialogResult.OK)
                {
                    this.Do();
                }
                return dr;
            }
            finally
            {
                this.PlaneFitView.UpdateParameters -= new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
                m_plugInForm.m_ctrlHeightMap.RectangleSelected -= new RectangleSelectedHandler(m_ctrlHeightMap_RectangleSelected);
                m_plugInForm.m_ctrlHeightMap.RectanglesDeselected -= new RectanglesDeselectedHandler(m_ctrlHeightMap_RectanglesDeselected);
            }
        }
        public override void Show(System.Windows.Forms.IWin32Window owner)
        {

            throw new NotImplementedException();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Each selected rectangle is added to every masked input's mask, then the fit and preview
        /// are redone; null is passed because the update handler ignores its sender.
        /// </summary>
        void m_ctrlHeightMap_RectangleSelected(PointF p1, PointF p2)
        {
            foreach (PlugInData data in this.Input)
            {
                if (data is PlugInData2DMasked)
                {
                    ((PlugInData2DMasked)data).AddRect(p1, p2);
                }
            }
            m_paramControl_UpdateParameters(null);
        }

        /// <summary>
        /// Each deselected box is removed from every masked input's mask before a single refit and
        /// redraw.
        /// </summary>
        void m_ctrlHeightMap_RectanglesDeselected(List<Lorvovia.Plot.PlotObjectBox> boxes)
        {
            foreach (PlugInData data in this.Input)
            {
                if (data is PlugInData2DMasked)
                {
                    foreach (Lorvovia.Plot.PlotObjectBox b in boxes)
                    {
                        PointF topLeft = new PointF(b.TopLeft.x, b.TopLeft.y);
                        PointF botRight = new PointF(b.BottomRight.x, b.BottomRight.y);
                        ((PlugInData2DMasked)data).RemoveRect(topLeft, botRight);
                    }
                }
            }
            m_paramControl_UpdateParameters(null);
        }

        /// <summary>
        /// Shared refresh: refits all inputs and redraws the form's height maps.
        /// </summary>
        void m_paramControl_UpdateParameters(ControlParameters sender)
        {
            this.Do();
            m_plugInForm.AddHeightMaps();
            return;
        }

        #endregion


        #region Util Methods
        public ControlPlaneFit PlaneFitView
        {
            get
            {
                return m_paramControl;
            }
        }

        /// <summary>
        /// Order 0 subtracts the mean and order 1 a line along the chosen axis; any other order
        /// leaves the output as it was passed in.
        /// </summary>
        public void DoPlaneFit(PlugInData2DMasked input, PlugInData2DMasked output)
        {
            int order = this.PlaneFitView.Order;
            ControlPlaneFit.PlaneFitAxis axis = this.PlaneFitView.FitAxis;

            if (order == 0)
            {
                this.DoPlaneFit0(input, output);
            }
            else if (order == 1)
            {
                switch (axis)
                {
                    case ControlPlaneFit.PlaneFitAxis.XONLY:
                        this.DoPlaneFit1XOnly(input, output);
                        break;
                    case ControlPlaneFit.PlaneFitAxis.YONLY:
                        this.DoPlaneFit1YOnly(input, output);
                        break;
                    case ControlPlaneFit.PlaneFitAxis.XY:
                        this.DoPlaneFitXY(input, output);
                        break;
                }
            }
        }

        /// <summary>
        /// Averages only points whose mask entry is true and subtracts that mean from every point,
        /// masked or not. Included values 2, 4, 6 give 4, so a point of 10 becomes 6. With nothing
        /// included, 0/0 gives NaN throughout. Returns the mean.
        /// </summary>
        public double DoPlaneFit0(PlugInData2DMasked input, PlugInData2DMasked output)
        {
            bool[][] outPutData = input.GetMask();
            // numRows is taken from Columns and numCols from Rows, matching the [column][row]
            // layout in which Data's outer index runs over Columns.
            int numRows = input.Columns, numCols = input.Rows;
            double average = 0;
            int includedPoints = 0;
            for (int i = 0; i < numCols; i++)
            {
                for (int j = 0; j < numRows; j++)
                {
                    if (outPutData[j][i])
                    {
                        average += input.Data[j][i];
                        includedPoints++;
                    }
                }
            }
            average /= includedPoints;
            for (int i = 0; i < numCols; i++)
            {
                for (int j = 0; j < numRows; j++)
                {
                    output.Data[j][i] = input.Data[j][i] - average;
                }
            }
            return average;
        }

        /// <summary>
        /// Reduces each outer-index line of the grid to the mean of its masked-in points. It fits
        /// those means against the line index by weighted least squares, then subtracts slope*index
        /// + intercept from every point of that line.
        /// </summary>
        public void DoPlaneFit1XOnly(PlugInData2DMasked input, PlugInData2DMasked output)
        {
            bool[][] outPutData = input.GetMask();
            int numRows = input.Columns, numCols = input.Rows;
            double[] residualS = new double[numRows];
            double[] xS = new double[numRows];
            double[] weights = new double[numRows];
            double slope = 0, intercept = 0, p = 0;
            for (int i = 0; i < numRows; i++)
            {
                int includedPoints = 0;
                for (int j = 0; j < numCols; j++)
                {
                    if (outPutData[i][j])
                    {
                        residualS[i] += input.Data[i][j];
                        includedPoints++;
                    }
                }
                // A line with no included points gets mean 0 and weight 0, so it has no pull on
                // the fit; the sums start at zero from the array allocation.
                if (includedPoints != 0)
                    residualS[i] /= includedPoints;
                else
                    residualS[i] = 0;
                xS[i] = i;
                weights[i] = includedPoints;// weighting best fit by number of points in each column
            }
            // With equal weights, means 1, 3, 5 at indices 0, 1, 2 give slope 2 and intercept 1,
            // so a value of 7 at index 2 becomes 7 - 5 = 2.
            CurveFit.LinearFit(xS, residualS, FitMethod.LeastSquare, weights, ref slope, ref intercept, ref p);
            for (int i = 0; i < numCols; i++)
            {
                for (int j = 0; j < numRows; j++)
                {
                    output.Data[j][i] = input.Data[j][i] - (j * slope + intercept);
                }
            }
        }
        /// <summary>
        /// Same as DoPlaneFit1XOnly but along the inner index: each inner-index line is averaged
        /// across the outer index, and the fitted line is evaluated at the inner index j.
        /// </summary>
        public void DoPlaneFit1YOnly(PlugInData2DMasked input, PlugInData2DMasked output)
        {
            bool[][] outPutData = input.GetMask();
            int numRows = input.Columns, numCols = input.Rows;
            double[] residualS = new double[numCols];
            double[] xS = new double[numCols];
            double[] weights = new double[numCols];
            double slope = 0, intercept = 0, p = 0;
            for (int i = 0; i < numCols; i++)
            {
                int includedPoints = 0;
                residualS[i] = 0;
                for (int j = 0; j < numRows; j++)
                {
                    if (outPutData[j][i])
                    {
                        residualS[i] += input.Data[j][i];
                        includedPoints++;
                    }
                }
                if (includedPoints != 0)
                    residualS[i] /= includedPoints;
                else
                    residualS[i] = 0;
                xS[i] = i;
                weights[i] = includedPoints;// weighting best fit by number of points in each row
            }
            CurveFit.LinearFit(xS, residualS, FitMethod.LeastSquare, weights, ref slope, ref intercept, ref p);
            for (int i = 0; i < numRows; i++)
            {
                for (int j = 0; j < numCols; j++)
                {
                    output.Data[i][j] = input.Data[i][j] - (j * slope + intercept);
                }
            }
        }
        /// <summary>
        /// Works on output only, so it relies on output already holding the input values, as the
        /// duplicate made in Do does. Alternating the two single-axis fits twice lets the second
        /// round remove trend that the first left in the other axis's means.
        /// </summary>
        public void DoPlaneFitXY(PlugInData2DMasked input, PlugInData2DMasked output)
        {
            this.DoPlaneFit1XOnly(output, output);
            this.DoPlaneFit1YOnly(output, output);
            this.DoPlaneFit1XOnly(output, output);
            this.DoPlaneFit1YOnly(output, output);
        }

        #endregion
    }
}
