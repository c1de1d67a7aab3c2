/*
 * Drives a peak-analysis dialog over 1D inputs that shows, for each output, a peak position, a Q
 * factor and a line width, along with summary statistics, and can export the table to CSV or
 * tab-separated text. ShowDialog builds the form, gives each input a default window, attaches
 * control and preview handlers, runs Do and LoadOutput, and detaches the handlers when the dialog
 * closes. Window widths and centres are kept in arrays indexed like Input, and m_selection picks
 * the one shown on the cursor. The m_loading flag stops the handlers from recomputing while those
 * arrays are being set up. Each parameter change or cursor move reruns Do and then LoadOutput.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.Utilities;

namespace Lorvovia.PlugIns.Analysis
{   
    public partial class PlugInQFactor : PlugInView1D
    {
        public enum RangeMode
        {
            BelowLimit = 0,
            AboveLimit = 1,
            FullRange = 2,
        };

        public enum PeakSelect
        {
            LargestY = 0,
            SmallestY = 1,
            LargestX = 2,
            SmallestX = 3,
            AllPeaks = 4,
        };
       
        private ControlQFactor m_paramControl = new ControlQFactor();

        private FormPlugInView1D m_plugInForm = null;

        /// <summary>
        /// Window width per input, indexed in step with Input; ShowDialog seeds it from each
        /// input's span and SyncAllInputParamsToControls overwrites every entry with the control's
        /// single width.
        /// </summary>
        private double[] m_winWidth = null;

        /// <summary>
        /// Window centre per input, indexed like Input; the limit cursor is placed at the entry for
        /// m_selection.
        /// </summary>
        private double[] m_winCenter = null;

        /// <summary>
        /// Index into Input and both window arrays of the input currently shown;
        /// Preview_SelectInput falls back to 0 when the selected data is not found.
        /// </summary>
        private int m_selection = 0;

        /// <summary>
        /// While true, the parameter and cursor handlers return without recomputing, so Do and
        /// LoadOutput are not triggered while the window arrays are still incomplete.
        /// </summary>
        private bool m_loading = false;

        /// <summary>
        /// Single cursor marking the selected input's window centre; moving it reaches
        /// Preview_CursorMoved.
        /// </summary>
        private SelectCursor m_limitCursor = new SelectCursor();

        private double[] m_peakLocations;

        private double[] m_peakAmplitudes;

        private double[] m_qFactor;

        private double[] m_deltaF;

        private double m_ave_Q;

        private double m_SD_Q;

        /// <summary>
        /// The form built here is replaced by a fresh one on every ShowDialog call.
        /// </summary>
        public PlugInQFactor()
        {
            m_plugInForm = new FormPlugInView1D(this, m_paramControl);
        }

        #region Plug-In Description and Parameter Control

        /// <summary>
        /// Returns the name of the plug-in.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Peak Analysis";
            }
        }

        /// <summary>
        /// Returns the description of the plug-in.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Find the peak of a specified range within a data set, output the peak frequency, Q factor and line width";
            }
        }

        /// <summary>
        /// Returns the version of the plug-in.
        /// </summary>
        public override Version Version
        {
            get
            {
                return new Version(1, 0, 0);
            }
        }

        /// <summary>
        /// Returns the user interface control of the plug-in.
        /// </summary>
        public override PlugInControl View
        {
            get { return m_paramControl; }
        }

        #endregion

        /// <summary>
        /// Shows the peak analysis dialog.
        /// </summary>
        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // A fresh form per call; the handlers attached below are bound to its preview and
            // removed again once the dialog closes.
            m_plugInForm = new FormPlugInView1D(this, m_paramControl);

            // Load Preview Plots
            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();
            m_plugInForm.Preview.SingleReferenceVisible = true;
            // The first input starts as the single reference; Preview_SelectInput below hides the
            // marker if that input has no matching value output.
            m_plugInForm.Preview.SingleReference = Input[0] as PlugInData1D;

            m_plugInForm.Preview.SetInputColumnWidth(1, 90);
            m_plugInForm.Preview.SetOutputColumnWidth(1, 90);
            m_plugInForm.Preview.SetInputColumnWidth(2, 50);
            m_plugInForm.Preview.SetOutputColumnWidth(2, 50);

            // Add event handlers
            m_paramControl.UpdateParameters += new ControlQFactor.UpdateParametersHandler(paramControl_UpdateParameters);
            m_plugInForm.Preview.CursorMoved += new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
            m_plugInForm.Preview.SelectInput += new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);
            m_paramControl.SaveCal += new ControlQFactor.SaveHandler(paramControl_Save);

            // SELECT
            if (Input.Count > 0)
            {
                // Suppresses the parameter and cursor handlers until every input has a window.
                m_loading = true;
                m_winWidth = new double[Input.Count];
                m_winCenter = new double[Input.Count];

                // The control starts with the first input's X units; Preview_SelectInput replaces
                // them when another input is chosen.
                m_paramControl.XUnits = (Input[0] as PlugInData1D).XUnits;

                for (int i = 0; i < Input.Count; i++)
                {
                    var input = Input[i] as PlugInData1D;
                    // The default window covers the whole input: Start 1000, Length 500 and
                    // Resolution 1 give a centre of 1000 + 500 / 2 = 1250 and a width of 500.
                    m_winCenter[i] = input.Start + (input.Length / (input.Resolution * 2.0d));
                    m_winWidth[i] = input.Length / input.Resolution;
                }
                m_limitCursor.X = m_winCenter[0];
                m_plugInForm.Preview.AddSelectCursor(m_limitCursor, Color.CadetBlue, true);

                m_loading = false;
                // Called after m_loading is cleared, so it loads the first input's width and
                // centre into the control and positions the cursor.
                Preview_SelectInput(Input[0] as PlugInData1D);
            }

            // OUTPUT
            string unit = (Input.First() as PlugInData1D).XUnits.String.Trim();
            if (string.IsNullOrWhiteSpace(unit))
                unit = string.Empty;
            else
                unit = string.Format(" ({0})", unit);
            m_plugInForm.Preview.AddOutputColumn(string.Format("Peak{0}", unit));
            m_plugInForm.Preview.SetOutputColumnWidth(3, 70);
            m_plugInForm.Preview.AddOutputColumn("Q");
            m_plugInForm.Preview.SetOutputColumnWidth(4, 50);
            m_plugInForm.Preview.AddOutputColumn(string.Format("Line width{0}", unit));
            m_plugInForm.Preview.SetOutputColumnWidth(5, 90);

            // DO
            this.Do();
            // LOAD
            this.LoadOutput();

            // Modal; the handlers stay attached only while the dialog runs.
            var res = m_plugInForm.ShowDialog(owner);

            // Removing a new delegate instance works because delegates compare by target and
            // method; detaching keeps repeated ShowDialog calls from stacking duplicate handlers
            // on the long-lived m_paramControl.
            m_paramControl.UpdateParameters -= new ControlQFactor.UpdateParametersHandler(paramControl_UpdateParameters);
            m_plugInForm.Preview.CursorMoved -= new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
            m_plugInForm.Preview.SelectInput -= new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);
            m_paramControl.SaveCal -= new ControlQFactor.SaveHandler(paramControl_Save);

            return res;
        }

        /// <summary>
        /// Not used
        /// </summary>
        public override void Show(IWin32Window owner)
        {
        }

        public ControlQFactor Controls
        {
            get { return m_paramControl; }
        }

        public double[] PeakLocations
        {
            get { return m_peakLocations; }
        }

        public double[] PeakAmplitudes
        {
            get { return m_peakAmplitudes; }
        }

        /// <summary>
        /// Set Output Value For Double
        /// </summary>
        public void LoadOutput()
        {
            // Each output must hold peak, Q and line width in Data[0], Data[1] and Data[2], and
            // must line up by position with the 1D inputs, because inputs[i] supplies the units
            // for output i.
            m_plugInForm.Preview.Output = Output;
            m_plugInForm.Preview.LoadOutputList();

            if (Output.Count > 0)
            {
                double[] tmp_P = new double[Output.Count];
                double[] tmp_Q = new double[Output.Count];

                // Reset so that the loop can track the smallest and largest peak position over all
                // outputs.
                m_min = double.PositiveInfinity;
                m_max = double.NegativeInfinity;

                // inputs (for convenience)
                var inputs = Input.FindAll(x => x != null && x is PlugInData1D).ConvertAll(x => (PlugInData1D)x);

                var value = new DataValue("0", double.NegativeInfinity, double.PositiveInfinity);
                value.SignificantDigits = 6;
                int i = 0;
                foreach (PlugInData1D item in Output)
                {
                    value.Value = item.Data[0];
                    tmp_P[i] = value.Value;
                    value.Units = inputs[i].XUnits.Clone() as DataUnit;
                    // Divides by the unit scale before formatting to six significant digits, so a
                    // raw value of 1500 with a scale of 1000 is shown as 1.5.
                    m_plugInForm.Preview.SetOutputValue(3, item, (value.Value / value.Units.Scale).ToScientific(value.SignificantDigits));

                    m_min = Math.Min(value.Value, m_min);
                    m_max = Math.Max(value.Value, m_max);

                    value.Value = item.Data[1];
                    tmp_Q[i] = value.Value;
                    // Q is dimensionless, so it uses a unit with no metric and no prefix.
                    value.Units = new DataUnit(Lorvovia.Metric.Metric.None, Prefix.None);
                    m_plugInForm.Preview.SetOutputValue(4, item, (value.Value / value.Units.Scale).ToScientific(value.SignificantDigits));

                    value.Value = item.Data[2];
                    value.Units = inputs[i].XUnits.Clone() as DataUnit;
                    m_plugInForm.Preview.SetOutputValue(5, item, (value.Value / value.Units.Scale).ToScientific(value.SignificantDigits));
                    i++;
                }

                // The mean and sample standard deviation of the peak positions and of the Q values
                // are stored in fields and on the control.
                m_average = m_paramControl.Average = this.Mean(tmp_P);
                m_stdDeviation = m_paramControl.StandardDeviation = this.StandDeviation(tmp_P);

                m_ave_Q = m_paramControl.Average_Q = this.Mean(tmp_Q);
                m_SD_Q = m_paramControl.StandardDeviation_Q = this.StandDeviation(tmp_Q);
            }
            else
            {
                // With no outputs, every statistic is zero and the single reference marker is
                // hidden.
                m_average = m_paramControl.Average = 0;
                m_stdDeviation = m_paramControl.StandardDeviation = 0;
                m_min = 0;
                m_max = 0;

                m_ave_Q = m_paramControl.Average_Q = 0;
                m_SD_Q = m_paramControl.StandardDeviation_Q = 0;

                m_plugInForm.Preview.SingleReferenceVisible = false;
            }
        }


        /// <summary>
        /// Marshals to the control's UI thread and blocks until that call is done. It then rebuilds
        /// both arrays so that every input gets the control's width and centre, which replaces any
        /// values set per input.
        /// </summary>
        public void SyncAllInputParamsToControls()  // sets winWidth and winCenter from the controls
        {
            if (m_paramControl.InvokeRequired)
            {
                // Call the same method but from the main thread, waits until done
                m_paramControl.Invoke((Action)SyncAllInputParamsToControls);
                return;
            }

            m_winWidth = new double[Input.Count];
            m_winCenter = new double[Input.Count];
            for (int i = 0; i < Input.Count; i++)
            {
                m_winWidth[i] = m_paramControl.Width;
                m_winCenter[i] = m_paramControl.Center;
            }
        }

        /// <summary>
        /// Peak selection rule
        /// </summary>
        private int SelectPeakIndex(double[] amplitudes)
        {
            // Returns the index of the largest amplitude; the strict comparison keeps the first of
            // equal maxima, so [1, 5, 5, 2] gives 1, and an empty array gives 0.
            int index = 0;
            double max = double.NegativeInfinity;

            for (int i = 0; i < amplitudes.Length; i++)
            {
                if (amplitudes[i] > max)
                {
                    max = amplitudes[i];
                    index = i;
                }
            }
            return index;
        }

        /// <summary>
        /// Sample standard deviation
        /// </summary>
        private double StandDeviation(double[] values)
        {
            // Divides by n - 1, and null or fewer than two values give 0. For [2, 4] the mean is
            // 3, the squared deviations sum to 2, and the result is sqrt(2 / 1) ≈ 1.414.
            double sum = 0, result;
            if ((values != null) && (values.Length > 1))
            {
                var average = Mean(values);
                for (int i = 0; i < values.Length; i++)
                    sum += (values[i] - average) * (values[i] - average);
                result = Math.Sqrt(sum / (values.Length - 1));

                return result;
            }
            return 0;
        }
        private double Mean(double[] values)
        {
            // Null gives 0, but an empty array divides 0 by 0 and returns NaN.
            double sum = 0, result;
            if (values != null)
            {
                for (int i = 0; i < values.Length; i++)
                    sum += values[i];
                result = sum / values.Length;

                return result;
            }
            return 0;
        }

        /// <summary>
        /// Q is the peak position divided by the distance between the two edges where Y falls to
        /// the peak value over √2, which is the half-power level for amplitude data.
        /// </summary>
        private double QCal(PlugInData1D data, int index, double peakfre)
        {
            // Calaulate half peak height
            double halfHeight = data.YData[index] / 1.414213562373;

            // Find left intersect
            int i_L = index - 1;
            // Walks left while the samples stay at or above the threshold; if it runs off the
            // start, the first X value becomes the left edge.
            double frq_L = data.XData[0];
            while ((i_L >= 0) && (data.YData[i_L] >= halfHeight))
                i_L--;
            if (i_L >= 0)
            {
                // Interpolates linearly between the last sample below the threshold and the next
                // sample: (98, 0.8) and (99, 1.2) with threshold 1.0 give slope 0.4 and an edge at
                // 98 + 0.2 / 0.4 = 98.5.
                double arg = (data.YData[i_L + 1] - data.YData[i_L]) / (data.XData[i_L + 1] - data.XData[i_L]);
                frq_L = (halfHeight - data.YData[i_L]) / arg + data.XData[i_L];
            }

            // Find right intersect
            int i_R = index + 1;
            // Mirrors the left search; when there is no crossing, the last X value becomes the
            // right edge.
            double frq_R = data.XData[data.Length - 1];
            while ((i_R < data.Length) && (data.YData[i_R] >= halfHeight))
                i_R++;
            if (i_R < data.Length)
            {
                double arg = (data.YData[i_R] - data.YData[i_R - 1]) / (data.XData[i_R] - data.XData[i_R - 1]);
                // (101, 1.2) and (102, 0.6) give slope -0.6 and an edge at 102 + (1.0 - 0.6) /
                // -0.6 ≈ 101.33, so a peak at 100 has Q = 100 / 2.83 ≈ 35.3.
                frq_R = (halfHeight - data.YData[i_R]) / arg + data.XData[i_R];
            }

            // Calculate Q factor
            double Q = 1 * peakfre / (frq_R - frq_L);

            return  Q;
        }

        private PlugInData FirstOutput(PlugInData1D input)
        {
            // Links an output to its input through SrcReference and returns null when no output
            // came from that input.
            return Output.FirstOrDefault(item => item.SrcReference == input.Reference);
        }

        private int InputIndex(PlugInData1D data)
        {
            // Compares references, so only the exact object held in Input matches; the result is
            // -1 when the object is absent.
            for (int i = 0; i < Input.Count; i++)
            {
                if (Input[i] == data)
                {
                    return i;
                }
            }
            return -1;
        }

        private void UpdateLimitCursorVisibility()
        {
            // Requires m_winCenter to be allocated and m_selection to be within its range.
            m_limitCursor.X = m_winCenter[m_selection];
            m_plugInForm.Preview.UpdateSelectCursor(m_limitCursor, true);
            m_plugInForm.Preview.ShowSelectCursor(m_limitCursor);
        }

        private void LoadConfigurationFromControls()
        {
            // Install window width and offset into our array of parameters
            if (Input.Count > 0)
            {
                if (m_winWidth == null)
                {
                    m_winWidth = new double[Input.Count];
                }

                if (m_winCenter == null)
                {
                    m_winCenter = new double[Input.Count];
                }

                // Replaces both arrays with new ones sized to Input, so the allocations above are
                // not kept.
                SyncAllInputParamsToControls();
            }
        }

        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (!m_loading)
            {
                // Applies the control's width and centre to every input, hides the reference
                // marker, moves the cursor and recomputes.
                SyncAllInputParamsToControls();
                m_plugInForm.Preview.SingleReferenceVisible = false;
                UpdateLimitCursorVisibility();
                this.Do();
                LoadOutput();
            }
        }

        private void Preview_CursorMoved()
        {
            if (!m_loading)
            {
                // Dragging the cursor changes only the selected input's centre and copies it into
                // the control.
                m_paramControl.Center = m_winCenter[m_selection] = m_limitCursor.X;                
                this.Do();
                LoadOutput();
            }
        }

        private void Preview_SelectInput(PlugInData1D data)
        {
            // Remember which selected the new one
            m_selection = InputIndex(data);
            // Data that is not found in Input falls back to the first input's window.
            if (m_selection < 0)
            {
                m_selection = 0;
            }
            m_paramControl.XUnits = data.XUnits;
            m_paramControl.Width = m_winWidth[m_selection];
            m_paramControl.Center = m_winCenter[m_selection];

            // Update cursor position
            m_limitCursor.X = m_winCenter[m_selection];

            // Update cursor
            m_plugInForm.Preview.UpdateSelectCursor(m_limitCursor, data);
            UpdateLimitCursorVisibility();

            // Update single reference
            m_plugInForm.Preview.SingleReference = data as PlugInData1D;
            var output = FirstOutput(data);
            // Only a value output supplies an X position for the single reference marker; any
            // other kind of output hides it.
            if (output != null && output is PlugInDataValue)
            {
                m_plugInForm.Preview.SingleReferenceVisible = true;
                m_plugInForm.Preview.SingleReferenceX = (output as PlugInDataValue).Value;
            }
            else
            {
                m_plugInForm.Preview.SingleReferenceVisible = false;
            }
        }

        private void paramControl_Save(ControlParameters sender)
        {
            // With no outputs, the method reports an error and writes nothing.
            if (Output.Count > 0)
            {
                try
                {
                    // Create a dialogue to have user select file save path and format
                    var dialog = new SaveFileDialog();
                    dialog.FileName = "Q_Result.csv";
                    dialog.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.txt)|*.txt";
                    if (dialog.ShowDialog(m_plugInForm) == DialogResult.OK)
                    {
                        // Save the result to file
                        using (var sw = new StreamWriter(new FileStream(dialog.FileName, FileMode.Create, FileAccess.Write, FileShare.Read)))
                        {
                            // Code csv separator type
                            char separator = ',';
                            // FilterIndex starts at 1, so 2 selects the tab-separated option.
                            if (dialog.FilterIndex == 2)
                                separator = '\t';

                            // Output table header
                            string unit = (Input.First() as PlugInData1D).XUnits.String.Trim();
                            if (string.IsNullOrWhiteSpace(unit))
                                unit = string.Empty;
                            else
                                unit = string.Format(" ({0})", unit);

                            // The header row starts with an empty cell above the row numbers;
                            // every cell, the last one included, is followed by the separator.
                            string[] headers = new string[] { "", "Output", "Signal",
                            string.Format("Peak{0}", unit), "Q", string.Format("Line width{0}", unit) };

                            for (int i = 0; i < headers.Length; i++)
                            {
                                sw.Write(headers[i]);
                                sw.Write(separator);
                            }
                            // New line
                            sw.Write("\r\n");

                            // Output table
                            var inputs = Input.FindAll(x => x != null && x is PlugInData1D).ConvertAll(x => (PlugInData1D)x);

                            // k is the row number starting at 1, and k - 1 is the index of the
                            // input that supplies the units, so outputs and inputs must line up by
                            // position.
                            int k = 1;
                            foreach (PlugInData1D out_plugin in Output)
                            {
                                sw.Write(k.ToString());
                                sw.Write(separator);
                                sw.Write(out_plugin.Name.ToString());
                                sw.Write(separator);
                                sw.Write(out_plugin.DataType.ToString());
                                sw.Write(separator);

                                var value = new DataValue("0", double.NegativeInfinity, double.PositiveInfinity);
                                value.SignificantDigits = 6;
                                for (int i = 0; i < out_plugin.Data.Length; i++)
                                {
                                    value.Value = out_plugin.Data[i];
                                    // Index 1 is Q and is written without units; the other values
                                    // are scaled by the input's X unit, as in the preview columns.
                                    if (i == 1)
                                        value.Units = new DataUnit(Lorvovia.Metric.Metric.None, Prefix.None);
                                    else
                                        value.Units = inputs[k - 1].XUnits.Clone() as DataUnit;

                                    sw.Write((value.Value / value.Units.Scale).ToScientific(value.SignificantDigits));
                                    sw.Write(separator);
                                }
                                // New line
                                sw.Write("\r\n");
                                k++;
                            }
                            sw.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure while choosing, opening or writing the file is reported in a
                    // message box and goes no further.
                    Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(ex.Message, "Unable To Save");
                }
            }
            else
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("No output", "Unable To Save");
        }
    }
}
