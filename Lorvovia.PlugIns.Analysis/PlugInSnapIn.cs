/*
 * Measures, for each one-dimensional input curve, the height of its steepest step ("snap-in") and
 * the slopes of straight lines fitted on either side of it, and shows the results in a preview
 * dialog. ShowDialog builds the preview columns, restores the three parameters from the registry,
 * runs Do and LoadOutput, shows the form modally and saves the parameters afterwards. Do calls
 * Calculate once per input and fills three parallel arrays, one entry per input. LoadOutput and
 * the clipboard handler read those arrays by position, matching them to Output entries. Parameter
 * edits in the control re-run Do and LoadOutput unless ProcessParameterUpdates is false.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Xml.Serialization;
using Lorvovia.PlugIns;
using Lorvovia.Metric;
using NationalInstruments.Analysis.Math;

namespace Lorvovia.PlugIns.Analysis
{
    public class PlugInSnapIn : PlugInView1D
    {
        /// <summary>
        /// Each value is both an index into ColumnHeaders and the preview column position passed to
        /// SetOutputValue, so the order here, the headers and the columns added in ShowDialog must
        /// stay aligned.
        /// </summary>
        private enum OutputColumn
        {
            InputNum = 0,
            Output = 1,
            Signal = 2,
            SnapIn = 3,
            SlopeLeft = 4,
            SlopeRight = 5,
        }

        FormPlugInView1D m_plugInForm = null;
        ControlSnapIn m_paramControl = new ControlSnapIn();

        /// <summary>
        /// Parallel per-input results: position c holds the values for the c-th 1D input, which
        /// after a successful Do is also the c-th entry of Output.
        /// </summary>
        double[] snapInValues;
        double[] slopeLeftValues;
        double[] slopeRightValues;
        /// <summary>
        /// The first three headers name the preview's existing columns 0 to 2; the last three are
        /// added as columns 3 to 5 in ShowDialog.
        /// </summary>
        private string[] ColumnHeaders = { "#", "Output", "Signal", "Snap-In", "Slope(L)", "Slope(R)" };

        public PlugInSnapIn()
        {
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
        }

        #region Properties

        public override string Name { get { return "Snap-In"; } }
        public override string Description { get { return "Calculate Snap-In/Adhesion"; } }
        public override Version Version
        {
            get
            {
                Version version = new Version();
                version.major = 1;
                version.minor = 0;
                version.build = 0;
                return version;
            }
        }

        public override PlugInControl View { get { return m_paramControl; } }

        #endregion

        /// <summary>
        /// While false, paramControl_UpdateParameters ignores control changes, so setting three
        /// properties during a restore does not trigger three recalculations.
        /// </summary>
        bool ProcessParameterUpdates = true;

        /// <summary>
        /// Stores under a key named after the runtime type, so a derived class gets its own key;
        /// any registry error is swallowed and nothing is saved.
        /// </summary>
        protected void RegistrySaveState()
        {
            try
            {
                using (Microsoft.Win32.RegistryKey theKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Garvodor\\Analysis Studio\\PlugIns\\" + this.GetType().Name))
                {
                    theKey.SetValue("Averages", Averages);
                    theKey.SetValue("ExclusionWidth", ExclusionWidth);
                    theKey.SetValue("FitWidth", FitWidth);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// If a value is missing, GetValue returns null and ToString throws; the catch then leaves
        /// earlier values restored and later ones at the control's current values.
        /// </summary>
        protected void RegistryRestoreState()
        {
            // The previous flag is kept and put back rather than forced to true, so a caller that
            // already disabled updates keeps them disabled.
            bool backup = ProcessParameterUpdates;
            ProcessParameterUpdates = false;
            try
            {
                using (Microsoft.Win32.RegistryKey theKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Garvodor\\Analysis Studio\\PlugIns\\" + this.GetType().Name))
                {
                    Averages = Int32.Parse(theKey.GetValue("Averages").ToString());
                    ExclusionWidth = Double.Parse(theKey.GetValue("ExclusionWidth").ToString());
                    FitWidth = Double.Parse(theKey.GetValue("FitWidth").ToString());
                }
            }
            catch
            {
            }
            ProcessParameterUpdates = backup;
        }

        #region Local Properties
        /// <summary>
        /// The three parameters live in the parameter control; these properties only forward to it,
        /// while the XmlElement attributes mark them for XML serialization.
        /// </summary>
        [XmlElement]
        public int Averages
        {
            set { m_paramControl.Averages = value; }
            get { return m_paramControl.Averages; }
        }
        [XmlElement]
        public double ExclusionWidth
        {
            set { m_paramControl.ExclusionWidth = value; }
            get { return m_paramControl.ExclusionWidth; }
        }
        [XmlElement]
        public double FitWidth
        {
            set { m_paramControl.FitWidth = value; }
            get { return m_paramControl.FitWidth; }
        }

        #endregion

        #region IPlugIn Members

        /// <summary>
        /// Returns Cancel without showing anything when the first input slot is missing or not 1D,
        /// since the units for the control come from that entry. The restore must precede Do so the
        /// first result uses saved parameters, and Do and LoadOutput need the form created here.
        /// The clipboard handler is attached only while the modal dialog runs, and parameters are
        /// saved whatever the dialog result.
        /// </summary>
        public override System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner)
        {
            if (Input == null || Input[0] == null || !(Input[0] is PlugInData1D))
                return System.Windows.Forms.DialogResult.Cancel;

            m_plugInForm = new FormPlugInView1D(this, m_paramControl);

            m_paramControl.XUnits = (Input[0] as PlugInData1D).XUnits;
            m_paramControl.YUnits = (Input[0] as PlugInData1D).YUnits;

            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();
            m_plugInForm.Preview.SetInputColumnWidth(1, 90);
            m_plugInForm.Preview.SetOutputColumnWidth(1, 90);
            m_plugInForm.Preview.SetInputColumnWidth(2, 50);
            m_plugInForm.Preview.SetOutputColumnWidth(2, 50);

            // These three added columns land at positions 3, 4 and 5, matching
            // OutputColumn.SnapIn, SlopeLeft and SlopeRight.
            m_plugInForm.Preview.AddOutputColumn(ColumnHeaders[(int)OutputColumn.SnapIn]);
            m_plugInForm.Preview.SetOutputColumnWidth(3, 90);
            m_plugInForm.Preview.AddOutputColumn(ColumnHeaders[(int)OutputColumn.SlopeLeft]);
            m_plugInForm.Preview.SetOutputColumnWidth(4, 90);
            m_plugInForm.Preview.AddOutputColumn(ColumnHeaders[(int)OutputColumn.SlopeRight]);
            m_plugInForm.Preview.SetOutputColumnWidth(5, 90);

            RegistryRestoreState();
            Do();
            LoadOutput();

            m_plugInForm.Preview.CopyToClipboard += new PreviewPlugInData1D.CopyToClipboardHandler(Preview_CopyToClipboard);
            System.Windows.Forms.DialogResult retVal = m_plugInForm.ShowDialog(owner);
            m_plugInForm.Preview.CopyToClipboard -= new PreviewPlugInData1D.CopyToClipboardHandler(Preview_CopyToClipboard);

            RegistrySaveState();

            return retVal;
        }

        /// <summary>
        /// Only the modal ShowDialog path does anything; a modeless show has no effect.
        /// </summary>
        public override void Show(System.Windows.Forms.IWin32Window owner) { }


/// <summary>
/// Process the input data
/// </summary>
        public override void Do()
        {
            // Only non-null PlugInData1D entries are processed, so the arrays are indexed by
            // position among those entries, not by position in Input.
            Output.Clear();

            List<PlugInData1D> input = Input.FindAll(delegate(PlugInData x) { return x != null && x is PlugInData1D; }).ConvertAll<PlugInData1D>(delegate(PlugInData x) { return (PlugInData1D)x; });
            double xLoc, yLoc, snapIn, slopeLeft, slopeRight;

            try
            {
                // With no usable input each array holds a single zero, so Mean and StandDeviation
                // return 0 instead of dividing by zero. The early return skips the statistics at
                // the end; LoadOutput then zeroes them because Output is empty.
                if (input.Count == 0)
                {
                    snapInValues = new double[1];
                    slopeLeftValues = new double[1];
                    slopeRightValues = new double[1];
                    snapInValues[0] = 0.0;
                    slopeLeftValues[0] = 0.0;
                    slopeRightValues[0] = 0.0;
                    return;
                }

                snapInValues = new double[input.Count];
                slopeLeftValues = new double[input.Count];
                slopeRightValues = new double[input.Count];

                int c = 0;
                foreach (PlugInData1D d in input)
                {
                    PlugInData1D outData;
                    outData = Calculate(d, out xLoc, out yLoc, out snapIn, out slopeLeft, out slopeRight);
                    snapInValues[c] = snapIn;
                    slopeLeftValues[c] = slopeLeft;
                    slopeRightValues[c] = slopeRight;
                    Output.Add(outData);
                    c++;
                }
            }
            catch
            {
                Output.Clear();
            }
            m_average = Mean(snapInValues);
            m_stdDeviation = StandDeviation(snapInValues);
        }

        /// <summary>
        /// All out values start at zero, and every step after the metadata runs inside a try whose
        /// catch is empty, so a failure returns whatever values and plot data were set before it.
        /// </summary>
        private PlugInData1D Calculate(PlugInData1D inData, out double xLoc, out double yLoc, out double snapIn, out double slopeLeft, out double slopeRight)
        {
            xLoc = 0;
            yLoc = 0;
            snapIn = 0;
            slopeLeft = 0;
            slopeRight = 0;
            // The two-value result holds the plain minimum and maximum of the input until the
            // fitted step curve replaces it further down.
            PlugInData1D outData = new PlugInData1D(2, xLoc, 10000000000.0);

            #region Init Meta Data

            outData.Name = "Snap-In (" + inData.Name + ")";
            outData.GroupLabel = inData.GroupLabel;
            outData.DataType = inData.DataType;
            outData.DataTypeLabel = inData.DataTypeLabel;
            outData.XLabel = inData.XLabel;
            outData.XUnits = inData.XUnits;
            outData.YUnits = inData.YUnits;
            outData.SrcReference = inData.Reference;

            #endregion

            try
            {
                double[] xValues = inData.XData;
                double[] yValues = inData.YData;

                // These are first estimates, both replaced later: xLoc becomes the steepest point
                // and yLoc/snapIn come from the fitted lines. For y values 1, 4, 2 the estimate is
                // yLoc 1 and snapIn 3.
                xLoc = (xValues[xValues.Length - 1] + xValues[0]) / 2.0;
                double minValue = yValues[0], maxValue = yValues[0];
                foreach (double value in yValues)
                {
                    minValue = Math.Min(minValue, value);
                    maxValue = Math.Max(maxValue, value);
                }
                yLoc = minValue;
                snapIn = maxValue - minValue;

                outData[0] = yLoc;
                outData[1] = yLoc + snapIn;

                // The curve is differentiated by PlugInDerivative with this plug-in's Averages
                // setting; only its first output is used.
                PlugInDerivative d = new PlugInDerivative();
                PlugInDataCollection input = new PlugInDataCollection();
                input.Add(inData);
                d.Input = input;
                d.Averages = Averages;
                d.Do();

                PlugInData1D deriv = d.Output[0] as PlugInData1D;

                // Squaring makes steep falls and steep rises compare alike, so the peak search
                // below finds the largest slope magnitude regardless of sign.
                for (int loop = 0; loop < deriv.Length; loop++)
                    deriv[loop] = deriv[loop] * deriv[loop];

                double peakY = 0.0;
                double peakX = 0.0;
                double[] xdata = deriv.XData;
                double[] ydata = deriv.YData;
                int len = Math.Min(xdata.Length, ydata.Length);
                // Strict greater-than keeps the first of equal maxima: for squared values 0.1, 4,
                // 9, 9 the peak is the third point.
                for (int i = 0; i < len; i++)
                {
                    if (i == 0)
                    {
                        peakY = ydata[i];
                        peakX = xdata[i];
                    }
                    else if (ydata[i] > peakY)
                    {
                        peakY = ydata[i];
                        peakX = xdata[i];
                    }
                }

                xLoc = peakX;

                // Convert to X Units data;
                double exclusionWidth = DataValue.Convert(ExclusionWidth, inData.XUnits.Prefix, Prefix.NULL);
                double fitWidth = DataValue.Convert(FitWidth, inData.XUnits.Prefix, Prefix.NULL);

                // Right window runs outward from the edge of the exclusion band. With xLoc 10,
                // exclusion 2 and fit 5, the right fit uses x in [11, 16] and the left fit below
                // uses [4, 9]; FitToLine orders the limits, so bottomX may be smaller than topX.
                double topX = xLoc + 0.5 * exclusionWidth;
                double bottomX = topX + fitWidth;

                LineDefinition topLine = FitToLine(inData, topX, bottomX);

                topX = xLoc - 0.5 * exclusionWidth;
                bottomX = topX - fitWidth;

                LineDefinition bottomLine = FitToLine(inData, topX, bottomX);

                // x1 and x2 are y values of the right and left lines at the step position; snap-in
                // is their vertical gap and yLoc the lower of the two.
                double x1 = topLine.y(xLoc);
                double x2 = bottomLine.y(xLoc);

                yLoc = Math.Min(x1, x2);
                snapIn = Math.Abs(x1 - x2);
                slopeLeft = bottomLine.slope;
                slopeRight = topLine.slope;

                // The plotted range covers both fit windows, [4, 16] in the example above.
                topX = (xLoc - 0.5 * exclusionWidth) - fitWidth; 
                bottomX = (xLoc + 0.5 * exclusionWidth) + fitWidth;

                outData.Data = new double[1000];
                outData.Start = topX;
                // Resolution here is samples per x unit: with 1000 samples over [4, 16] it is 999
                // / 12 = 83.25, so sample x sits at topX + x / 83.25 and the last one lands on 16.
                outData.Resolution = (outData.Length - 1) / (bottomX - topX);

                for (int x = 0; x < outData.Length; x++)
                {
                    double xPoint = topX + (x / outData.Resolution);
                    // Points left of the step use the left line and the rest the right line, so
                    // the plot shows the two fits meeting at a vertical jump at xLoc.
                    outData[x] = xPoint < xLoc ? bottomLine.y(xPoint) : topLine.y(xPoint);
                }
            }
            catch { }

            return outData;
        }

        /// <summary>
        /// Needs m_plugInForm, so it only works after ShowDialog created the form. Rows are matched
        /// to the arrays by their order in Output; the length checks write 0 for any row without a
        /// stored value.
        /// </summary>
        public void LoadOutput()
        {
            m_plugInForm.Preview.Output = Output;
            m_plugInForm.Preview.LoadOutputPlots();
            if (Output.Count > 0)
            {
                m_min = Double.NegativeInfinity;
                m_max = Double.PositiveInfinity;

                int loop1;
                // Snap-in is formatted in each output's y units, and slopes in y units over x
                // units, both to four significant digits.
                DataValue dv = new DataValue("0", Double.NegativeInfinity, Double.PositiveInfinity);
                dv.SignificantDigits = 4;
                DataValue dvderiv = new DataValue("0", Double.NegativeInfinity, Double.PositiveInfinity);
                dvderiv.SignificantDigits = 4;

                loop1 = 0;
                foreach (PlugInData1D output in Output)
                {
                    dv.Metric = output.YUnits.Metric;
                    dv.Prefix = output.YUnits.Prefix;
                    dv.Value = (loop1 < snapInValues.Length) ? snapInValues[loop1] : 0.0;
                    m_plugInForm.Preview.SetOutputValue((int)OutputColumn.SnapIn, output, dv.ScientificString);

                    dvderiv.Units = new DataUnit(output.YUnits);
                    dvderiv.DenomUnits = new DataUnit(output.XUnits);
                    dvderiv.Value = (loop1 < slopeLeftValues.Length) ? slopeLeftValues[loop1] : 0.0;
                    m_plugInForm.Preview.SetOutputValue((int)OutputColumn.SlopeLeft, output, dvderiv.ScientificString);
                    dvderiv.Value = (loop1 < slopeRightValues.Length) ? slopeRightValues[loop1] : 0.0;
                    m_plugInForm.Preview.SetOutputValue((int)OutputColumn.SlopeRight, output, dvderiv.ScientificString);
                    loop1++;
                }
                // Snap-in statistics come from Do, while slope statistics are computed here from
                // the current arrays.
                m_paramControl.Average = m_average;
                m_paramControl.StandardDeviation = m_stdDeviation;


                m_paramControl.SlopeLeftAverage = Mean(slopeLeftValues);
                m_paramControl.SlopeLeftStdDev = StandDeviation(slopeLeftValues);
                m_paramControl.SlopeRightAverage = Mean(slopeRightValues);
                m_paramControl.SlopeRightStdDev = StandDeviation(slopeRightValues);
            }
            else
            {
                // With no output everything shown is reset to zero and the single reference
                // display is hidden.
                m_paramControl.Average = m_average = 0;
                m_paramControl.StandardDeviation = m_stdDeviation = 0;
                m_min = 0;
                m_max = 0;
                m_plugInForm.Preview.SingleReferenceVisible = false;
            }
        }

        /// <summary>
        /// A straight line y = slope * x + offset, built from a linear fit.
        /// </summary>
        private class LineDefinition
        {
            public double slope, offset;
            public double y(double x) { return slope * x + offset; }
        }

        /// <summary>
        /// Selects points whose x lies in the closed interval between the two limits, in either
        /// order, and fits a least-squares line through them. Comparing as float lets points within
        /// single-precision rounding of an edge count as inside. The first fit coefficient is taken
        /// as slope and the second as offset; the third is not used. Any exception from the fit
        /// reaches Calculate's catch.
        /// </summary>
        private LineDefinition FitToLine(PlugInData1D data, double xLimit1, double xLimit2)
        {
            double temp1 = Math.Min(xLimit1, xLimit2);
            double temp2 = Math.Max(xLimit1, xLimit2);

            double[] x = data.XData;
            double[] y = data.YData;
            List<double> xvalues = new List<double>();
            List<double> yvalues = new List<double>();
            int count = Math.Min(x.Length, y.Length);
            for (int loop = 0; loop < count; loop++)
            {
                if (((float)x[loop] >= (float)temp1) && ((float)x[loop] <= (float)temp2))
                {
                    xvalues.Add(x[loop]);
                    yvalues.Add(y[loop]);
                }
            }
            double[] xArray = xvalues.ToArray();
            double[] yArray = yvalues.ToArray();

            double coefficient1, coefficient2, coefficient3;

            CurveFit.LinearFit(xArray, yArray, FitMethod.LeastSquare, out coefficient1, out coefficient2, out coefficient3);
            LineDefinition result = new LineDefinition();
            result.slope = coefficient1;
            result.offset = coefficient2;

            return result;
        }

        /// <summary>
        /// Sample standard deviation with n - 1 in the divisor; null or fewer than two values give
        /// 0. For 1 and 3: mean 2, squared deviations sum to 2, divided by 1, result sqrt(2) ≈
        /// 1.414.
        /// </summary>
        private static double StandDeviation(double[] values)
        {
            if (values == null)
            {
                return 0.0;
            }
            if (values.Length <= 1)
            {
                return 0.0;
            }
            double num = Mean(values);
            double num3 = 0.0;
            for (int i = 0; i < values.Length; i++)
            {
                double num4 = values[i] - num;
                num3 += num4 * num4;
            }
            return Math.Sqrt(num3 / ((double)(values.Length - 1)));
        }



        /// <summary>
        /// Null gives 0, but an empty array gives 0 / 0, which is NaN; Do avoids this by storing
        /// one zero when there is no input.
        /// </summary>
        private static double Mean(double[] values)
        {
            if (values == null)
            {
                return 0.0;
            }
            double num = 0.0;
            for (int i = 0; i < values.Length; i++)
            {
                num += values[i];
            }
            return (num / ((double)values.Length));
        }


        /// <summary>
        /// Area of interest 0 is read before LoadOutput reloads the plots and set back afterwards,
        /// so the user's zoom survives a recalculation.
        /// </summary>
        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlSnapIn && ProcessParameterUpdates)
            {
                Do();
                System.Drawing.RectangleF AOI = m_plugInForm.Preview.GetAOI(0);
                LoadOutput();
                m_plugInForm.Preview.SetAOI(0, AOI);
            }
        }


        /// <summary>
        /// Builds tab-separated text with a header row followed by one line per selected preview
        /// row, then places it on the clipboard. Any exception, including an empty output list when
        /// the header reads units from the first entry, leaves the clipboard unchanged.
        /// </summary>
        void Preview_CopyToClipboard(System.Collections.IList SelectedItems)
        {
            string outStr = "";

            try
            {
                List<PlugInData1D> outdata = Output.FindAll(delegate(PlugInData x) { return x != null && x is PlugInData1D; }).ConvertAll<PlugInData1D>(delegate(PlugInData x) { return (PlugInData1D)x; });
                int outDataCount = outdata.Count;

                // Header units come from the first output only: y units for snap-in, and y units
                // over x units for the slopes.
                for (int c = 0; c < ColumnHeaders.Length; c++)
                {
                    outStr += ColumnHeaders[c];

                    switch ((OutputColumn)c)
                    {
                        case OutputColumn.SnapIn:
                            outStr += string.Format(" ({0})", outdata[0].YUnits.ToString());
                            break;
                        case OutputColumn.SlopeLeft:
                        case OutputColumn.SlopeRight:
                            outStr += string.Format(" ({0}/{1})", outdata[0].YUnits.ToString(), outdata[0].XUnits.ToString());
                            break;
                    }
                    outStr += c < ColumnHeaders.Length-1 ? "\t" : "\r\n";
                }
                foreach (System.Windows.Forms.ListViewItem item in SelectedItems)
                {
                    int numColumns = item.SubItems.Count;
                    // Rows tagged with an output object are found by reference in outdata, and
                    // that position indexes the value arrays.
                    if (item.Tag is PlugInData1D)
                    {
                        PlugInData1D outRow = (PlugInData1D)item.Tag;
                        int i;
                        for (i = 0; i < outDataCount; i++)
                        {
                            if (outRow == outdata[i])
                            {
                                int j;
                                for (j = 0; j < numColumns; j++)
                                {
                                    switch ((OutputColumn)j)
                                    {
                                        case OutputColumn.SnapIn:
                                            // Computed columns are copied as raw numbers converted
                                            // from the y-unit prefix to no prefix, not as the
                                            // formatted display text; other columns copy the cell
                                            // text unchanged.
                                            outStr += DataValue.Convert(snapInValues[i], outRow.YUnits.Prefix, Prefix.NULL).ToString();
                                            break;
                                        case OutputColumn.SlopeLeft:
                                            outStr += DataValue.Convert(slopeLeftValues[i], outRow.YUnits.Prefix, Prefix.NULL).ToString();
                                            break;
                                        case OutputColumn.SlopeRight:
                                            outStr += DataValue.Convert(slopeRightValues[i], outRow.YUnits.Prefix, Prefix.NULL).ToString();
                                            break;
                                        default:
                                            outStr += item.SubItems[j].Text;
                                            break;
                                    }
                                    if (j < numColumns - 1)
                                        outStr += "\t";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Rows not tied to an output object are copied exactly as displayed.
                        int j;
                        for (j = 0; j < numColumns; j++)
                        {
                            outStr += item.SubItems[j].Text;
                            if (j < numColumns - 1)
                                outStr += "\t";
                        }
                    }
                    outStr += "\r\n";
                }
                System.Windows.Forms.Clipboard.SetText(outStr);
            }
            catch
            {
            }

        }

        #endregion

    }
}
