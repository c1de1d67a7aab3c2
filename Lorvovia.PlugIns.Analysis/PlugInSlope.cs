/*
 * Measures the slope of each one-dimensional input over an X range selected in the preview. For
 * each curve it lists the slope, X span and Y change, plus the mean and standard deviation of the
 * slopes. ShowDialog checks the input, builds the form with one select range and three output
 * columns, then runs Do and LoadOutput. Each control or cursor event syncs the range between the
 * controls and the preview and repeats that pair. Do turns each covering input into a two-point
 * line from LinearFit, and LoadOutput reads the slope back from those lines and formats it in the
 * input's units. Both need m_plugInForm, so they work only after ShowDialog has built it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;


using NationalInstruments.Analysis.Math;

using Lorvovia.Metric;

using Lorvovia.PlugIns;
using Lorvovia.Controls;

namespace Lorvovia.PlugIns.Analysis
{
    public class PlugInSlope : PlugInView1D
    {
        /// <summary>
        /// Static, so the choice between a least-squares fit and a two-point slope carries over to
        /// later dialogs; LinearFit refreshes it from the controls on each call.
        /// </summary>
        private static bool bUseFit = true;

        private FormPlugInView1D m_plugInForm;
        private ControlSlope m_controls;

        #region Properties

        public override string Name
        {
            get
            {
                return "Slope";
            }
        }

        public override String Description
        {
            get
            {
                return "View the slope of a specified range within a data set";
            }

        }

        public override Lorvovia.PlugIns.Version Version
        {
            get
            {
                Lorvovia.PlugIns.Version version = new Lorvovia.PlugIns.Version();
                version.major = 1;
                version.minor = 0;
                version.build = 0;
                return version;
            }

        }

        public override PlugInControl View
        {
            get
            {
                return m_controls;
            }
        }

        #endregion Properties

        #region Interface

        //--- Show ---//

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // ERRORS //

            if (Input == null || Input.Count == 0 || Input[0] == null || !(Input[0] is PlugInData1D))
                return DialogResult.Cancel;

            // INIT //

            m_controls = new ControlSlope(((PlugInData1D)Input[0]).XUnits, ((PlugInData1D)Input[0]).YUnits);
            // The controls are labelled with the first input's units; the check above ensures that
            // input exists and is one-dimensional data.
            m_plugInForm = new FormPlugInView1D(this, m_controls);

            m_controls.FitPointsToLine = bUseFit;

            // PLUGIN CONTROLS //

            ((FormPlugInView1D)m_plugInForm).Preview.Input = Input;
            ((FormPlugInView1D)m_plugInForm).Preview.LoadInputPlots();

            ((FormPlugInView1D)m_plugInForm).Preview.SetInputColumnWidth(1, 90);
            ((FormPlugInView1D)m_plugInForm).Preview.SetOutputColumnWidth(1, 90);
            ((FormPlugInView1D)m_plugInForm).Preview.SetInputColumnWidth(2, 50);
            ((FormPlugInView1D)m_plugInForm).Preview.SetOutputColumnWidth(2, 50);

            m_controls.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            ((FormPlugInView1D)m_plugInForm).Preview.CursorMoved += new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
            ((FormPlugInView1D)m_plugInForm).Preview.SelectInput += new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);
            m_controls.SlopeInverseCal += new ControlSlope.SlopeInverseHandler(paramControl_SlopeInverse);

            // SELECT RANGE //

            PreviewPlugInData1DSelectRange selectRange = new PreviewPlugInData1DSelectRange(0, 1000);
            ((FormPlugInView1D)m_plugInForm).Preview.AddSelectRange(selectRange);

            // The controls start with the preview's default range of 0 to 1000, so both show the
            // same bounds.
            m_controls.RangeMin = selectRange.Min;
            m_controls.RangeMax = selectRange.Max;

            // PLUGIN OUTPUT //

            ((FormPlugInView1D)m_plugInForm).Preview.AddOutputColumn("Slope");
            ((FormPlugInView1D)m_plugInForm).Preview.SetOutputColumnWidth(3, 90);
            ((FormPlugInView1D)m_plugInForm).Preview.AddOutputColumn("Delta-X");
            ((FormPlugInView1D)m_plugInForm).Preview.SetOutputColumnWidth(4, 60);
            ((FormPlugInView1D)m_plugInForm).Preview.AddOutputColumn("Delta-Y");
            ((FormPlugInView1D)m_plugInForm).Preview.SetOutputColumnWidth(5, 60);

            // Do //

            Do();
            // LoadOutput fills the table from what Do has just produced; every handler repeats
            // this Do-then-LoadOutput order.
            LoadOutput();

            // SHOW //

            DialogResult result = m_plugInForm.ShowDialog(owner); // show dialog form

            // The handlers are removed once the modal dialog returns, so later control or preview
            // events no longer reach this instance.
            m_controls.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            ((FormPlugInView1D)m_plugInForm).Preview.CursorMoved -= new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
            ((FormPlugInView1D)m_plugInForm).Preview.SelectInput -= new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);
            m_controls.SlopeInverseCal -= new ControlSlope.SlopeInverseHandler(paramControl_SlopeInverse);

            return result;
        }

        public override void Show(IWin32Window owner)
        {
        }

        //--- Do ---//

        public override void Do()
        {
            // Output is rebuilt on every call; with no range selected, it stays empty.
            Output.Clear();

            PreviewPlugInData1DSelectRange selectRange = ((FormPlugInView1D)m_plugInForm).Preview.SelectRange(0);

            if (selectRange != null) // range selected?
            {
                double[] fitArray = new double[2];

                foreach (PlugInData1D data in Input)
                {
                    double dataXStart = data.Start;
                    // The last X is the start plus Length - 1 steps of 1 / Resolution: 101 samples
                    // from 0 at resolution 10 end at 10. A negative resolution puts the end below
                    // the start, which is why min and max are taken below.
                    double dataXEnd = data.Start + ((data.Length - 1) / data.Resolution);

                    // correct for data with a negative resolution
                    double dataMin = Math.Min(dataXStart, dataXEnd);
                    double dataMax = Math.Max(dataXStart, dataXEnd);

                    // Only inputs whose X extent covers the whole range produce an output, so
                    // Output can have fewer entries than Input.
                    if ((selectRange.Min >= dataMin) && (selectRange.Max <= dataMax))
                    {
                        LinearFit(fitArray, data, selectRange.Min, selectRange.Max);

                        // A resolution of (2 - 1) / (max - min) puts the two samples exactly at
                        // the range ends. For a range of 2 to 6 the resolution is 0.25, so sample
                        // 1 lies at 2 + 1 / 0.25 = 6.
                        PlugInData1D output = new PlugInData1D(fitArray.Length, selectRange.Min, (fitArray.Length - 1) / (selectRange.Max - selectRange.Min));

                        output.Name = "Slope (" + data.Name + ")";
                        output.GroupLabel = data.GroupLabel;
                        output.DataType = data.DataType;
                        output.DataTypeLabel = data.DataTypeLabel;
                        output.XLabel = data.XLabel;
                        output.XUnits = data.XUnits;
                        output.YUnits = data.YUnits;

                        for (int i = 0; i < fitArray.Length; ++i)
                            output[i] = fitArray[i];

                        Output.Add(output);

                        // SrcReference ties each line back to the input it was fitted from.
                        output.SrcReference = data.Reference;
                    }
                }
            }
        }

        // measure delta-y
        protected double DeltaY(PlugInData1D data, double xStart, double xEnd)
        {
            // Returns the Y at the sample whose X equals xEnd minus the Y at the one equal to
            // xStart, comparing as float so that tiny double differences still match. A bound with
            // no matching sample counts as 0, a later match overwrites an earlier one, and any
            // exception yields 0.
            try
            {
                double startVal = 0, endVal = 0;

                double[] XData = data.XData;
                double[] YData = data.YData;

                int cnt = Math.Min(XData.Length, YData.Length);
                for (int i = 0; i < cnt; ++i)
                {
                    if ((float)XData[i] == (float)xStart)
                        startVal = YData[i];

                    if ((float)XData[i] == (float)xEnd)
                        endVal = YData[i];
                }

                return (endVal - startVal);
            }
            catch { }

            return 0;
        }

        /// <summary>
        /// Returns the slope of the data over xStart to xEnd and fills fitData with that line
        /// sampled at evenly spaced X values from xStart to xEnd. Any exception, such as indexing
        /// an empty point set, returns 0 and may leave fitData unchanged.
        /// </summary>
        public double LinearFit(double[] fitData, PlugInData1D data, double xStart, double xEnd)
        {
            try
            {
                bUseFit = m_controls.FitPointsToLine;

                double[] XData = data.XData;
                double[] YData = data.YData;

                List<double> x = new List<double>();
                List<double> y = new List<double>();

                int cnt = Math.Min(XData.Length, YData.Length);

                // The margin is a tenth of a sample step on each side, so samples on the bounds
                // survive floating-point error: resolution 10 gives a step of 0.1 and a margin of
                // 0.01.
                double epsilon = Math.Abs(1.0 / (10.0 * data.Resolution));

                for (int i = 0; i < cnt; ++i)
                {
                    if ((XData[i] > xStart - epsilon) && (XData[i] < xEnd + epsilon))
                    {
                        x.Add(XData[i]);
                        y.Add(YData[i]);
                    }
                }

                double[] rawX = x.ToArray();
                double[] rawY = y.ToArray();

                double slope;
                double intersect;
                double rSquared;

                CurveFit.LinearFit(rawX, rawY, FitMethod.LeastSquare, out slope, out intersect, out rSquared);

                // With fitting off, the line instead runs through the first and last collected
                // points; for (1, 2) and (3, 8), the slope is 3 and the intercept is -1.
                if (!bUseFit)
                {
                    double x1 = rawX[0];
                    double x2 = rawX[rawX.Length - 1];
                    double y1 = rawY[0];

                    slope = (rawY[rawY.Length - 1] - y1) / (x2 - x1);
                    intersect = y1 - (slope * x1);
                }

                // generate fit data

                int fitLength = fitData.Length;

                for (int i = 0; i < fitLength; ++i)
                {
                    // The fraction runs from 0 at the first index to 1 at the last, so a
                    // two-element fitData holds the line's values at xStart and xEnd.
                    double xVal = xStart + ((xEnd - xStart) * ((double)i / (double)(fitLength - 1)));

                    fitData[i] = slope * xVal + intersect;
                }
 
                return slope;
            }
            catch { }

            return 0;
        }

        /// <summary>
        /// Publishes Output to the preview and fills the Slope, Delta-X and Delta-Y columns for
        /// each line, then sets the controls' average and standard deviation from the displayed
        /// slopes. Units are taken from Input by the same position as the Output entry.
        /// </summary>
        public void LoadOutput()
        {
            ((FormPlugInView1D)m_plugInForm).Preview.Output = Output;
            ((FormPlugInView1D)m_plugInForm).Preview.LoadOutputPlots();

            // Load Sum //

            if (Output.Count > 0)
            {
                double[] values = new double[Output.Count];

                PreviewPlugInData1DSelectRange selectRange = ((FormPlugInView1D)m_plugInForm).Preview.SelectRange(0);

                if (selectRange != null) // range selected?
                {
                    int i = 0;
                    foreach (PlugInData1D data in Output)
                    {
                        DataValue m_value = new DataValue("0");
                        m_value.SignificantDigits = 4;
                        m_value.Units = new DataUnit(((PlugInData1D)Input[i]).YUnits);
                        m_value.DenomUnits = new DataUnit(((PlugInData1D)Input[i]).XUnits);

                        double[] fitArray = new double[2];

                        // The fit is taken again from the two-point output line, so its slope
                        // equals the one from Do, whichever method was used.
                        double slope = LinearFit(fitArray, data, selectRange.Min, selectRange.Max);
                        
                        // The slope is scaled by the conversion from Prefix.meter to the Y unit's
                        // prefix, the same conversion applied to the deltas below.
                        double scale = DataValue.Convert(1.0, Prefix.meter, m_value.Units.Prefix);
                        m_value.Value = slope * scale;

                        if (m_controls.SlopeInverse)
                            m_value.Invert();

                        // The stored value, inverted or not, is what the average and standard
                        // deviation summarize.
                        values[i] = m_value.Value;

                        // When the numerator and denominator share a metric, the ratio is shown
                        // without units or prefixes.
                        if (m_value.Units.Metric == m_value.DenomUnits.Metric)
                        {
                            m_value.Units.Metric = Lorvovia.Metric.Metric.None;
                            m_value.DenomUnits.Metric = Lorvovia.Metric.Metric.None;
                            m_value.Prefix = Prefix.meter;
                            m_value.DenomPrefix = Prefix.meter;
                        }

                        ((FormPlugInView1D)m_plugInForm).Preview.SetOutputValue(3, data, m_value.ScientificString);

                        // X //

                        m_value.Units = new DataUnit(((PlugInData1D)Input[i]).XUnits);
                        // Delta-X is the width of the selected range, not the span of the data.
                        m_value.Value = DataValue.Convert((selectRange.Max - selectRange.Min), Prefix.meter, m_value.Units.Prefix);

                        ((FormPlugInView1D)m_plugInForm).Preview.SetOutputValue(4, data, m_value.FriendlyString);

                        // Y //

                        m_value.Units = new DataUnit(((PlugInData1D)Input[i]).YUnits);
                        // Because data is the two-point line at the exact range ends, the float
                        // match in DeltaY finds both samples, and the result is the rise of the
                        // fitted line.
                        double delta = DeltaY(data, selectRange.Min, selectRange.Max);
                        m_value.Value = DataValue.Convert(delta, Prefix.meter, m_value.Units.Prefix);

                        ((FormPlugInView1D)m_plugInForm).Preview.SetOutputValue(5, data, m_value.FriendlyString);

                        ++i;
                    }
                }

                // With no select range, every entry of values stays 0, so both statistics come out
                // as 0.
                m_controls.Average = Mean(values);

                if (values.Length > 1)
                    m_controls.StandardDeviation = StandDeviation(values);
                else
                    m_controls.StandardDeviation = 0;
            }
            else
            {
                m_controls.Average = 0;
                m_controls.StandardDeviation = 0;
            }
        }

        /// <summary>
        /// Sample standard deviation, dividing by n - 1: for 1 and 3, the mean is 2, the squared
        /// deviations sum to 2, and the result is sqrt(2 / 1) ≈ 1.414. Fewer than two values give
        /// 0.
        /// </summary>
        private double StandDeviation(double[] values)
        {
            if (values.Length > 1)
            {
                double average = Mean(values);

                double sum = 0;
                for (int i = 0; i < values.Length; ++i)
                {
                    double v = (values[i] - average);
                    sum += (v * v);
                }

                return Math.Sqrt(sum / (values.Length - 1));
            }

            return 0;
        }

        /// <summary>
        /// An empty array gives 0 / 0, which is NaN; LoadOutput calls this only when Output is not
        /// empty.
        /// </summary>
        private double Mean(double[] values)
        {
            double sum = 0;
            for (int i = 0; i < values.Length; ++i)
                sum += values[i];

            return sum / values.Length;
        }

        /// <summary>
        /// Copies the range typed into the controls to the preview's select range, then recomputes
        /// and reloads the table.
        /// </summary>
        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlSlope)
            {
                ControlSlope control = (ControlSlope)sender;

                // get select range
                PreviewPlugInData1DSelectRange selectRange = ((FormPlugInView1D)m_plugInForm).Preview.SelectRange(0);

                if (selectRange != null) // range selected?
                {
                    selectRange.Min = control.RangeMin;
                    selectRange.Max = control.RangeMax;

                    ((FormPlugInView1D)m_plugInForm).Preview.UpdateSelectRange(selectRange);
                }

                Do();

                // AOI 0 is saved before LoadOutput and restored after it, so reloading the output
                // plots leaves it as it was.
                RectangleF aoi = ((FormPlugInView1D)m_plugInForm).Preview.GetAOI(0);

                LoadOutput();

                ((FormPlugInView1D)m_plugInForm).Preview.SetAOI(0, aoi);
            }
        }

        /// <summary>
        /// Inversion only changes how slopes are displayed, so the table is reloaded without
        /// rerunning Do.
        /// </summary>
        private void paramControl_SlopeInverse(ControlParameters sender)
        {
            RectangleF aoi = ((FormPlugInView1D)m_plugInForm).Preview.GetAOI(0);

            LoadOutput();

            ((FormPlugInView1D)m_plugInForm).Preview.SetAOI(0, aoi);
        }

        /// <summary>
        /// Works in the opposite direction from paramControl_UpdateParameters: the range set in the
        /// preview is copied into the controls before recomputing.
        /// </summary>
        private void Preview_CursorMoved()
        {
            PreviewPlugInData1DSelectRange selectRange = ((FormPlugInView1D)m_plugInForm).Preview.SelectRange(0);

            if (selectRange != null) // range selected?
            {
                double xMax = selectRange.Max;

                m_controls.RangeMin = selectRange.Min;
                m_controls.RangeMax = xMax;
            }

            Do();

            RectangleF aoi = ((FormPlugInView1D)m_plugInForm).Preview.GetAOI(0);

            LoadOutput();

            ((FormPlugInView1D)m_plugInForm).Preview.SetAOI(0, aoi);
        }

        /// <summary>
        /// Performs the same sync and recompute as a cursor move, but does not preserve AOI 0.
        /// </summary>
        void Preview_SelectInput(PlugInData1D data)
        {
            PreviewPlugInData1DSelectRange selectRange = ((FormPlugInView1D)m_plugInForm).Preview.SelectRange(0);

            if (selectRange != null) // range selected?
            {
                m_controls.RangeMin = selectRange.Min;
                m_controls.RangeMax = selectRange.Max;
            }

            Do();
            LoadOutput();
        }

        #endregion Interface
    }
}
