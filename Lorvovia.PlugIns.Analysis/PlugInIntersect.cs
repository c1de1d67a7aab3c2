/*
 * Reports the y value of each input data set at one x position chosen with the preview's cursor,
 * plus the mean and sample standard deviation of those values. ShowDialog wires the cursor event.
 * Each cursor move stores the x in m_x and reruns Do, which builds a single-point output for each
 * input whose range contains that x. LoadOutput then writes the values into the preview's table
 * and the statistics into the parameter control. The handlers are detached once the dialog closes.
 * LinearFit is a separate helper that fits a least-squares line over an x range of one data set.
 */
using System;
using System.Windows.Forms;

using Lorvovia.Metric;

namespace Lorvovia.PlugIns.Analysis
{
    public class PlugInIntersect : PlugInView1D
    {
        private FormPlugInView1D m_plugInForm;
        private ControlIntersect m_paramControl = new ControlIntersect();
        /// <summary>
        /// Cursor x position; it starts at 0, so the first Do before any cursor move reads values
        /// at x = 0.
        /// </summary>
        private double m_x;

        public PlugInIntersect()
        {
        }

        public override string Name
        {
            get { return "Intersect"; }
        }

        public override string Description
        {
            get { return "View the y value given an x value within a data set"; }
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

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            m_plugInForm = new FormPlugInView1D(this, m_paramControl);

            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();

            m_plugInForm.Preview.SingleReferenceVisible = true;

            m_plugInForm.Preview.SetInputColumnWidth(1, 90);
            m_plugInForm.Preview.SetOutputColumnWidth(1, 90);

            m_plugInForm.Preview.SetInputColumnWidth(2, 50);
            m_plugInForm.Preview.SetOutputColumnWidth(2, 50);

            // Handlers are attached only for the dialog's lifetime. Removing a new delegate for
            // the same method and target afterwards detaches the one added here.
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            m_plugInForm.Preview.CursorMoved += new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
            m_plugInForm.Preview.SelectInput += new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);

            m_plugInForm.Preview.AddOutputColumn("Y");

            Do();
            LoadOutput();
            
            DialogResult result = m_plugInForm.ShowDialog(owner);

            m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            m_plugInForm.Preview.CursorMoved -= new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
            m_plugInForm.Preview.SelectInput -= new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);
            

            return result;
        }

        public override void Show(IWin32Window owner)
        {
            ;
        }

        public override void Do()
        {
            Output.Clear();

            foreach (PlugInData1D input in Input)
            {
                // The range end is Start plus Length divided by Resolution: Start 10, Length 100
                // and Resolution 2 give 60. An input is skipped when m_x lies outside [Start,
                // xEnd].
                double xEnd = input.Start + (input.Length / input.Resolution);

                if (m_x >= input.Start && m_x <= xEnd)
                {
                    // One-point result at m_x, read through the input's indexer that takes an x
                    // value.
                    PlugInData1D output1d = new PlugInData1D(1, m_x, input.Resolution);
                    output1d.Name = input.Name;
                    output1d.GroupLabel = input.GroupLabel;
                    output1d.DataType = input.DataType;
                    output1d.DataTypeLabel = input.DataTypeLabel;
                    output1d.XLabel = input.XLabel;
                    output1d.XUnits = input.XUnits;
                    output1d.YUnits = input.YUnits;
                    output1d[0] = input[m_x];
                    Output.Add(output1d);

                    output1d.SrcReference = input.Reference;
                }
            }
        }

        /// <summary>
        /// Fits a least-squares line to the samples between xStart and xEnd and evaluates it into
        /// fitData. It returns the slope, or 0 if anything throws, such as an index outside the
        /// data.
        /// </summary>
        public double LinearFit(double[] fitData, PlugInData1D data, double xStart, double xEnd)
        {
            try
            {
                // Resolution acts as samples per x unit here: Start 0, Resolution 10, xStart 2 and
                // xEnd 3 give 10 samples from index 20, with x values 2.0, 2.1, ... 2.9.
                int length = (int)(Math.Abs(xEnd - xStart) * data.Resolution);
                int start = (int)((xStart - data.Start) * data.Resolution);

                double[] x = new double[length];
                double[] y = new double[length];

                double xInc = 1.0 / data.Resolution;
                double sx = xStart;

                for (int i = 0; i < length; i++)
                {
                    x[i] = sx;
                    y[i] = data[i + start];

                    sx += xInc;
                }

                double m;
                double offset;
                double error;

                NationalInstruments.Analysis.Math.CurveFit.LinearFit(
                    x, y, NationalInstruments.Analysis.Math.FitMethod.LeastSquares,
                    out m, out offset, out error);

                int fdLength = fitData.Length;

                for (int i = 0; i < fdLength; i++)
                {
                    // fitData is filled at evenly spaced x positions from xStart to xEnd, both
                    // ends included.
                    double xPos = xStart + (xEnd - xStart) * ((double)i / (double)(fdLength - 1));
                    fitData[i] = (m > 0.0) ? (m * xPos) + offset : (m * xPos) + offset;
                }

                return m;
            }
            catch
            {
                return 0.0;
            }
        }

        public void LoadOutput()
        {
            m_plugInForm.Preview.Output = Output;
            m_plugInForm.Preview.LoadOutputPlots();

            // With no outputs the statistics are reset to 0, which also keeps Mean from dividing
            // by zero.
            if (Output.Count > 0)
            {
                DataValue value = new DataValue("0", double.NegativeInfinity, double.PositiveInfinity);
                value.SignificantDigits = 4;

                double[] values = new double[Output.Count];
                int index = 0;

                foreach (PlugInData1D data in Output)
                {
                    // Each value goes through DataValue, set to 4 significant digits, for the
                    // table text written to output column 3; the statistics use the Value read
                    // back from it.
                    value.Value = data[0];
                    values[index++] = value.Value;

                    m_plugInForm.Preview.SetOutputValue(3, data, value.String);
                }

                m_paramControl.Average = Mean(values);
                m_paramControl.StandardDeviation = StandDeviation(values);
            }
            else
            {
                m_paramControl.Average = 0.0;
                m_paramControl.StandardDeviation = 0.0;
            }
        }

        /// <summary>
        /// Sample standard deviation, dividing by n - 1: values 1, 2, 3 give mean 2, a squares sum
        /// of 2, and 2/2 = 1, so 1. Fewer than two values give 0.
        /// </summary>
        private double StandDeviation(double[] values)
        {
            if (values.Length > 1)
            {             
                double m = Mean(values);
      
                double ss = 0.0;
                
                for (int i = 0; i < values.Length; i++)
                {
                    double d = (values[i] - m);
                    ss += (d * d);
                }

                return Math.Sqrt(ss / (values.Length - 1));
            }

            return 0.0;
        }

        private double Mean(double[] values)
        {
            double mean = 0.0;

            for (int i = 0; i < values.Length; i++)
            {
                mean += values[i];
            }

            // An empty array gives 0/0, which is NaN; LoadOutput calls this only when there is
            // output.
            return mean / values.Length;
        }

        private void paramControl_UpdateParameters(ControlParameters sender)
        {

        }

        /// <summary>
        /// Each cursor move recomputes the intersections and refreshes the table and statistics.
        /// </summary>
        private void Preview_CursorMoved()
        {
            m_x = m_plugInForm.Preview.SingleReferenceX;

            Do();
            LoadOutput();
        }

        private void Preview_SelectInput(PlugInData1D data)
        {

        }

    }
}
