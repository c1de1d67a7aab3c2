/*
 * Finds peaks in one-dimensional data sets by running a smoothing plugin and a derivative plugin
 * over the same input, then scanning the results for positions above an amplitude cutoff. The
 * results appear in either a WinForms dialog or a WPF window. The WinForms path runs ShowDialog,
 * then Do and LoadOutput, and reruns those two on every parameter change. The WPF path runs
 * ShowDialogWPF, then RefreshOutput, and later refreshes go through an AsyncUpdateWorker that
 * calls RefreshOutputAsync. Do or DoWPF rebuilds Output, peakResults and the three public arrays;
 * the display and clipboard code then pair the i-th PlugInDataValue in Output with the i-th entry
 * of each array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lorvovia.PlugIns;
using Lorvovia.Metric;
using Lorvovia.PlugIns.Analysis;
using AnalysisStudio.Controls;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Graphs;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// Keeps two independent parameter sets: Averages and MinAmplitude read the WinForms control
    /// and feed Do, while the WPF-suffixed properties read the WPF control and feed DoWPF. The two
    /// paths also use different peak tests: Do looks for a derivative sign change against one
    /// cutoff shared by all data sets, while DoWPF looks for a strict local maximum of the smoothed
    /// data against a cutoff per data set.
    /// </summary>
    public class PlugInMultiPeakFind : PlugInView1D
    {
        /// <summary>
        /// A multiple peak find class that provides a user friendly interface for the smoothing and derivative classes to
        /// automatically make peak measurements in a single step
        /// </summary>

        #region Enumerations

        private enum OutputColumn
        {
            /// <summary>
            /// These values serve both as indices into ColumnHeaders and as preview column indices,
            /// so their order must match ColumnHeaders; ShowDialog adds only entries 3 to 5 to the
            /// preview.
            /// </summary>
            InputNum = 0,
            Output = 1,
            Signal = 2,
            PeakLocation = 3,
            SmoothedAmp = 4,
            PeakAmp = 5,
        };

        #endregion

        #region Public Properties

        /// <summary>
        /// Each array is replaced as a whole by Do or DoWPF, and index i of all three describes the
        /// same peak. XmlIgnore keeps these computed results out of the serialized parameters.
        /// </summary>
        [XmlIgnore]
        public double[] PeakLocations { get; private set; }
        [XmlIgnore]
        public double[] PeakAmplitudes { get; private set; }
        [XmlIgnore]
        public double[] SmoothedAmplitudes { get; private set; }
        /// <summary>
        /// Passed through to the WinForms control; Do uses it both as the smoothing intensity and
        /// as the derivative's averaging count.
        /// </summary>
        public int Averages
        {
            get { return m_paramControl.Averages; }
            set { m_paramControl.Averages = value; }
        }
        /// <summary>
        /// Stored as a double: DoWPF truncates it to int for the smoothing intensity but passes the
        /// full value to the derivative's SmoothingIntensity.
        /// </summary>
        public double AveragesWPF
        {
            get { return m_paramControlWPF.Averages; }
            set { m_paramControlWPF.Averages = value; }
        }
        /// <summary>
        /// Fraction of the smoothed data's range above its minimum that a peak must exceed. For
        /// example, with minimum 2, maximum 12 and 0.25, the cutoff is 2 + 10 * 0.25 = 4.5.
        /// </summary>
        public double MinAmplitude
        {
            get { return m_paramControl.MinAmplitude; }
            set { m_paramControl.MinAmplitude = value; }
        }
        public double MinAmplitudeWPF
        {
            get { return m_paramControlWPF.MinAmplitude; }
            set { m_paramControlWPF.MinAmplitude = value; }
        }
        /// <summary>
        /// Exists only on the WPF control; ShowDialogWPF copies it into each new control it
        /// creates.
        /// </summary>
        public bool ShowAveraging
        {
            get => m_paramControlWPF.ShowAveraging;
            set => m_paramControlWPF.ShowAveraging = value;
        }

        #endregion

        #region PlugIn Definition

        public override string Name
        {
            get { return "Multiple Peak Find"; }
        }

        public override string Description
        {
            get { return "Find & display all the peaks of a 1D data set"; }
        }

        public override Version Version
        {
            get { return new Version { major = 1, minor = 0, build = 0 }; }
        }

        /// <summary>
        /// Always the WinForms parameter control; the WPF control is handed to its window directly
        /// in ShowDialogWPF.
        /// </summary>
        public override PlugInControl View
        {
            get { return m_paramControl; }
        }

        #endregion

        #region Private Data Memebers

        /// <summary>
        /// Column headers for the results list
        /// </summary>
        string[] ColumnHeaders = new string[]
        {
            "#",
            "Output",
            "Signal",
            "Peak Location",
            "Smoothed Amp.",
            "Peak Amp.",
        };

        /// <summary>
        /// Parameter control
        /// </summary>
        ControlMultiPeakFind m_paramControl = new ControlMultiPeakFind();
        /// <summary>
        /// Created anew in every ShowDialog call; paramControl_UpdateParameters and LoadOutput
        /// dereference it, so neither can run before a ShowDialog call.
        /// </summary>
        FormPlugInView1D m_plugInForm;

        /// <summary>
        /// Created anew in every ShowDialogWPF call; LoadInputWPF, LoadOutputWPF and
        /// RefreshOutputAsync all need it set.
        /// </summary>
        WPFWindowPlugInView1D m_plugInWPFwindow;
        /// <summary>
        /// Replaced by a fresh instance on every ShowDialogWPF call, with its parameter values
        /// carried over.
        /// </summary>
        ControlMultiPeakFindWPF m_paramControlWPF = new ControlMultiPeakFindWPF();

        /// <summary>
        /// Smoothing plugin (used twice, once for smoothed output, once for derivative input)
        /// </summary>
        PlugInSmooth m_plugInSmooth = new PlugInSmooth();
        /// <summary>
        /// Derivative plugin
        /// </summary>
        PlugInDerivative m_plugInDerivative = new PlugInDerivative();

        /// <summary>
        /// Each entry is {peak location, input amplitude, smoothed amplitude}; Do and DoWPF rebuild
        /// it and then unpack it into the three public arrays.
        /// </summary>
        List<double[]> peakResults;

        /// <summary>
        /// Created inside ShowDialogWPF just before the window is shown and disposed in its finally
        /// block; plugInWPFwindow_RefreshGraph depends on it being set.
        /// </summary>
        AsyncUpdateWorker updateWorker;
        #endregion

        #region Show Implementation

        /// <summary>
        /// Builds a new form, hooks the parameter and clipboard events, and adds the three result
        /// columns. It then computes and loads results once so the dialog opens already filled,
        /// shows the dialog modally and unhooks the events before returning the result.
        /// </summary>
        public override DialogResult ShowDialog(IWin32Window owner)
        {
            m_plugInForm = new FormPlugInView1D(this, m_paramControl);
            //Send to the forms preview input plots
            m_plugInForm.Preview.Input = Input;
            //Load Input into the preview
            m_plugInForm.Preview.LoadInputPlots();

            // m_paramControl outlives the form, so this handler must be removed after the dialog
            // closes; otherwise each later ShowDialog would add another handler and Do would run
            // once per subscription.
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            m_plugInForm.Preview.CopyToClipboard += new PreviewPlugInData1D.CopyToClipboardHandler(Preview_CopyToClipboard);

            // The preview already provides the first three columns (#, Output, Signal). The widths
            // and values set later address columns by the OutputColumn index, so these columns
            // must be added in PeakLocation, SmoothedAmp, PeakAmp order.
            m_plugInForm.Preview.AddOutputColumn(ColumnHeaders[(int)OutputColumn.PeakLocation]);
            m_plugInForm.Preview.SetOutputColumnWidth((int)OutputColumn.PeakLocation, 90);

            m_plugInForm.Preview.AddOutputColumn(ColumnHeaders[(int)OutputColumn.SmoothedAmp]);
            m_plugInForm.Preview.SetOutputColumnWidth((int)OutputColumn.SmoothedAmp, 90);

            m_plugInForm.Preview.AddOutputColumn(ColumnHeaders[(int)OutputColumn.PeakAmp]);
            m_plugInForm.Preview.SetOutputColumnWidth((int)OutputColumn.PeakAmp, 90);

            Do();
            LoadOutput();

            DialogResult res = m_plugInForm.ShowDialog(owner);

            // Removing a new delegate instance works because delegates compare equal by target and
            // method, so this detaches the handler added above.
            m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            m_plugInForm.Preview.CopyToClipboard -= new PreviewPlugInData1D.CopyToClipboardHandler(Preview_CopyToClipboard);

            return res;
        }

        /// <summary>
        /// Gives each window its own parameter control while keeping Averages, MinAmplitude and
        /// ShowAveraging from the previous opening. The method then loads input plots and first
        /// results synchronously, runs the modal loop with an async refresh worker, and unhooks
        /// events and disposes the worker in a finally block.
        /// </summary>
        public override void ShowDialogWPF(IntPtr handle)
        {
            ControlMultiPeakFindWPF previousControlWPF = m_paramControlWPF;
            m_paramControlWPF = new ControlMultiPeakFindWPF();
            m_paramControlWPF.Averages = previousControlWPF.Averages;
            m_paramControlWPF.MinAmplitude = previousControlWPF.MinAmplitude;
            m_paramControlWPF.ShowAveraging = previousControlWPF.ShowAveraging;
            m_plugInWPFwindow = new WPFWindowPlugInView1D(this, m_paramControlWPF);

            m_plugInWPFwindow.RefreshGraphEvent += plugInWPFwindow_RefreshGraph;
            // These subscriptions target the new control and window, so they are detached in the
            // finally block below before both are dropped.
            m_paramControlWPF.RecalculatePeaksEvent += m_plugInWPFwindow.RefreshFoundPeaks;
            m_paramControlWPF.ShowAveragingEvent += m_plugInWPFwindow.ShowAveraging;

            //Send to the forms preview input plots
            IEnumerable<PlugInData1D> input1D = from item in this.Input
                                                where (item != null) && (item is PlugInData1D)
                                                select (PlugInData1D)item;
            // Only non-null PlugInData1D items reach the plots and the range calculation; the
            // array is built once, so LoadInputWPF can enumerate it several times.
            LoadInputWPF(input1D.ToArray<PlugInData1D>());

            // The y-axis label comes from the first Input item, so Input must not be empty here:
            // First throws on an empty sequence.
            m_plugInWPFwindow.SetGraphAxesLabels(this.m_xAxisLabel, this.Input.First().DataTypeLabel);

            // Refresh output initially
            RefreshOutput();

            // The synchronous RefreshOutput call just before this fills the plots before the
            // window appears. Setting WindowInteropHelper.Owner to the native handle makes the
            // host window the owner of this WPF dialog.
            var window = m_plugInWPFwindow;
            System.Windows.Interop.WindowInteropHelper helper = new
            System.Windows.Interop.WindowInteropHelper(window);
            helper.Owner = handle;
            try
            {
                // Refresh requests raised while the modal loop runs are routed through this worker
                // to RefreshOutputAsync.
                updateWorker = new AsyncUpdateWorker(RefreshOutputAsync);
                window.ShowDialog();
            }
            finally
            {
                // Runs even if ShowDialog throws, so the event links to the discarded control and
                // window are always removed and the worker is disposed.
                m_plugInWPFwindow.RefreshGraphEvent -= plugInWPFwindow_RefreshGraph;
                m_paramControlWPF.RecalculatePeaksEvent -= m_plugInWPFwindow.RefreshFoundPeaks;
                m_paramControlWPF.ShowAveragingEvent -= m_plugInWPFwindow.ShowAveraging;

                updateWorker.Dispose();
                m_plugInWPFwindow.Close();
            }
        }

        #endregion

        #region Do Implementation

        /// <summary>
        /// Performs measurements
        /// </summary>
        public override void Do()
        {
            //0. Clear outputs so that we dont keep adding to collection when properties of collection change
            this.Output.Clear();

            //1. Pass averaging value to smoothing, and pass input
            this.m_plugInSmooth.Intensity = this.Averages;
            // Smoothing and the derivative read the same Input collection, so both outputs carry
            // SrcReference values that LookupSmoothOuput and LookupInput can match.
            this.m_plugInSmooth.Input = this.Input;
            //2. Force Filter to overwrite the old smoothed output
            this.m_plugInSmooth.Overwrite = true;
            //3. Do Smoothing
            this.m_plugInSmooth.Do();

            //4. Pass smoothing amount into derivative, and pass input (uses internal smoothing so do not pass it smoothing output)
            this.m_plugInDerivative.Averages = this.Averages;
            this.m_plugInDerivative.Input = this.Input;
            //5. Force Derivative to overwrite the old smoothed output
            this.m_plugInDerivative.Overwrite = true;
            //6. Do Derivative
            this.m_plugInDerivative.Do();

            //7. Make peak find outputs
            //a. Get the min of smoothed outputs, and calculate
            double min = this.SmoothedOutputMinimumSingle;
            // The minimum and maximum are pooled across all smoothed data sets, so one cutoff
            // applies to every set; a set with small values can lose all its peaks to a larger
            // set's range.
            double amp = Math.Abs(this.SmoothedOutputMaximumSingle - min);

            // For example, with min -1, max 3 and MinAmplitude 0.5: amp = 4 and cutoff = -1 + 4 *
            // 0.5 = 1.
            double cutoff = min + (amp * MinAmplitude);

            this.peakResults = new List<double[]>();
            //b. Find Zero's in each derivative, and create a peak point at that zero
            int inputIndex = 0;
            // inputIndex advances for every derivative output item, including those skipped below,
            // and is used to index Input. Names and references therefore require the derivative
            // output to list its items in the same order as Input.
            foreach (PlugInData data in m_plugInDerivative.Output)
            {
                if (data is PlugInData1D)
                {
                    PlugInData1D deriv = (PlugInData1D)data;
                    // Matching is by SrcReference. A missing match gives null and the set is
                    // skipped, while a match that is not 1D makes the cast throw
                    // InvalidCastException.
                    PlugInData1D smooth = (PlugInData1D)this.LookupSmoothOuput(data.SrcReference);
                    PlugInData1D input = (PlugInData1D)this.LookupInput(data.SrcReference);

                    if ((null != smooth) && (null != input))
                    {
                        // Stops one sample short so that i + 1 stays in range. The same i indexes
                        // the smoothed and input data, which assumes all three series have the
                        // derivative's length.
                        for (int i = 0; i < deriv.Length - 1;i++ ) 
                        {
                            // A peak is a strict sign change from rising to falling between
                            // samples i and i + 1, with both smoothed samples above the cutoff.
                            // For example, derivative values 0.4 then -0.2 qualify, but 0.0 then
                            // -0.2 do not, so a flat top sample is missed unless its neighbors
                            // straddle zero.
                            if (!double.IsNaN(deriv.Data[i]) && !double.IsNaN(deriv.Data[i + 1]) && deriv.Data[i] > 0 && deriv.Data[i + 1] < 0 && smooth.Data[i] > cutoff && smooth.Data[i + 1] > cutoff)
                            {
                                // The location is the midpoint between the two samples, which
                                // treats Resolution as samples per x unit: with Start 10,
                                // Resolution 100 and i = 5, the location is 10 + 5.5 / 100 =
                                // 10.055. Both amplitudes are the larger of the two neighbors, and
                                // Math.Max returns NaN if either input sample is NaN.
                                peakResults.Add(new double[] {deriv.Start + ((i + 0.5) / deriv.Resolution), Math.Max(input.Data[i],input.Data[i+1]), Math.Max(smooth[i], smooth[i + 1]) });
                                // Adding one PlugInDataValue per peakResults entry keeps Output
                                // and the result arrays in step, which LoadOutput and
                                // Preview_CopyToClipboard rely on when pairing by index.
                                PlugInDataValue newIndex = new PlugInDataValue();
                                newIndex.Value = (deriv.Start + ((i + 0.5) / deriv.Resolution));
                                newIndex.Name = "Peak " + "(" + Input[inputIndex].Name + ")";
                                newIndex.DataType = Input[inputIndex].DataType;
                                newIndex.SrcReference = Input[inputIndex].Reference;
                                Output.Add(newIndex);
                            }
                        }
                    }
                }
                inputIndex++;
            }

            //c. Create output arrays
            List<double> resultPos = new List<double>();
            List<double> resultAmp = new List<double>();
            List<double> resultSmoothedAmp = new List<double>();
            // Every entry built above has three elements, so the three arrays end up the same
            // length as peakResults.
            foreach (double[] res in this.peakResults)
            {
                if (res.Length != 0)
                    resultPos.Add(res[0]);
                if (res.Length > 1)
                    resultAmp.Add(res[1]);
                if (res.Length > 2)
                    resultSmoothedAmp.Add(res[2]);
            }
            this.PeakLocations = resultPos.ToArray();
            this.PeakAmplitudes = resultAmp.ToArray();
            this.SmoothedAmplitudes = resultSmoothedAmp.ToArray();
        }

        /// <summary>
        /// Update eveything when parameters change
        /// </summary>
        /// <param name="sender"></param>
        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            // LoadOutput reloads the output plots, so the area of interest of plot 0 is captured
            // first and reapplied afterwards to keep the same view after a parameter change.
            Do();
            System.Drawing.RectangleF AOI = m_plugInForm.Preview.GetAOI(0);
            LoadOutput();
            m_plugInForm.Preview.SetAOI(0, AOI);
        }

        /// <summary>
        /// Only signals the worker, so the recalculation happens in RefreshOutputAsync and not
        /// inside the window's event handler.
        /// </summary>
        private void plugInWPFwindow_RefreshGraph() => updateWorker.NotifyUpdate();

        /// <summary>
        /// Builds tab-separated text with a header row, whose units come from the first 1D input,
        /// and then one row per selected list item. Any exception, such as inputs[0] on an input
        /// set with no 1D items, is caught and only its stack trace is written to the console, so
        /// nothing is copied.
        /// </summary>
        private void Preview_CopyToClipboard(IList SelectedItems)
        {
            try
            {
                string buffer = "";

                // Find input and output plugindatas
                List<PlugInData1D> inputs = Input.FindAll(x => (x != null) && (x is PlugInData1D)).ConvertAll(x => (PlugInData1D)x);
                List<PlugInDataValue> outputs = Output.FindAll(x => (x != null) && (x is PlugInDataValue)).ConvertAll(x => (PlugInDataValue)x);

                // Find minimum output array length
                int count = Math.Min(PeakLocations.Length, Math.Min(PeakAmplitudes.Length, SmoothedAmplitudes.Length));
                count = Math.Min(count, outputs.Count);

                for (int i = 0; i < ColumnHeaders.Length; i++)
                {
                    buffer += ColumnHeaders[i];

                    switch (i)
                    {
                        case (int)OutputColumn.PeakLocation:
                            // Peak locations take the x units and both amplitude columns take the
                            // y units, all from the first 1D input.
                            buffer += string.Format(" ({0})", inputs[0].XUnits);
                            break;

                        case (int)OutputColumn.SmoothedAmp:
                            buffer += string.Format(" ({0})", inputs[0].YUnits);
                            break;

                        case (int)OutputColumn.PeakAmp:
                            buffer += string.Format(" ({0})", inputs[0].YUnits);
                            break;
                    }

                    // A tab follows each header except the last, which ends the row with CRLF.
                    buffer += (i < ColumnHeaders.Length - 1) ? "\t" : "\r\n";
                }

                // Each selected entry is cast to ListViewItem, so the list must contain only
                // ListViewItem objects or the cast throws and the copy is abandoned.
                foreach (ListViewItem item in SelectedItems)
                {
                    int j, cnt = item.SubItems.Count;

                    // Output
                    if (item.Tag is PlugInDataValue)
                    {
                        // A row tagged with a PlugInDataValue is an output row. Its position among
                        // the value outputs gives the index into the result arrays.
                        PlugInDataValue pidv = (PlugInDataValue)item.Tag;

                        // Searches with == among the first count outputs. If no match is found,
                        // the row gets only its line break.
                        for (int i = 0; i < count; i++)
                        {
                            if (pidv == outputs[i])
                            {
                                for (j = 0; j < cnt; j++)
                                {
                                    switch (j)
                                    {
                                        case (int)OutputColumn.PeakLocation:
                                            // Result columns take the raw double through default
                                            // string conversion, not the scientific text shown in
                                            // the list, so the copy keeps full precision.
                                            buffer += PeakLocations[i];
                                            break;

                                        case (int)OutputColumn.SmoothedAmp:
                                            buffer += SmoothedAmplitudes[i];
                                            break;

                                        case (int)OutputColumn.PeakAmp:
                                            buffer += PeakAmplitudes[i];
                                            break;

                                        default:
                                            buffer += item.SubItems[j].Text;
                                            break;
                                    }

                                    if (j < cnt - 1)
                                        buffer += "\t";
                                }
                                break;
                            }
                        }
                    }
                    // Input
                    else
                    {
                        // Rows without a PlugInDataValue tag are input rows, and their sub-item
                        // text is copied unchanged.
                        for (j = 0; j < cnt; j++)
                        {
                            buffer += item.SubItems[j].Text;

                            if (j < cnt - 1)
                                buffer += "\t";
                        }
                    }

                    buffer += "\r\n";
                }

                // Copy to clipboard
                System.Windows.Forms.Clipboard.SetText(buffer);
            }
            catch (Exception ex)
            {
                // The exception is written only to the console, so a failed copy leaves the
                // clipboard unchanged without telling the user.
                Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs synchronously on the calling thread; ShowDialogWPF uses it before the window is
        /// shown.
        /// </summary>
        private void RefreshOutput()
        {
            // Execute image process
            DoWPF();

            // Get results
            LoadOutputWPF();
        }

        /// <summary>
        /// Perform an Asynchronous output update.
        /// This should be used when the UI is executing.
        /// </summary>
        private void RefreshOutputAsync()
        {
            // DoWPF runs on whichever thread calls this method. LoadOutputWPF updates the window,
            // so it goes through the window's Dispatcher.Invoke, which blocks until the load
            // finishes.
            DoWPF();
            m_plugInWPFwindow.Dispatcher.Invoke(LoadOutputWPF);
        }

        /// <summary>
        /// Loads the plots and results for WinForms
        /// </summary>
        private void LoadOutput()
        {
            // Plots the smoothed outputs, not the raw input, and clears the value cursors of the
            // previous run so they do not pile up.
            m_plugInForm.LoadOutputPlots(this.m_plugInSmooth.Output, true);
            m_plugInForm.Preview.RemoveValueCursors();

            // All unit formatting uses the first 1D input, so inputs[0] throws if Input holds no
            // PlugInData1D item.
            List<PlugInData1D> inputs = (from item in this.Input where (item != null) && (item is PlugInData1D) select (PlugInData1D)item).ToList();

            //Prepare Time units for output strings
            DataValue xDataValue = new DataValue("0", double.NegativeInfinity, double.PositiveInfinity);
            // Both formatters are reused for every row and only have Value changed; the -infinity
            // to +infinity bounds put no limit on the values.
            xDataValue.SignificantDigits = 5;
            xDataValue.Metric = inputs[0].XUnits.Metric;
            xDataValue.Prefix = inputs[0].XUnits.Prefix;

            //Prepare Voltage units for output strings
            DataValue yDataValue = new DataValue("0", double.NegativeInfinity, double.PositiveInfinity);
            yDataValue.SignificantDigits = 5;
            yDataValue.Metric = inputs[0].YUnits.Metric;
            yDataValue.Prefix = inputs[0].YUnits.Prefix;

            //This finds all of the value elements in output which we add them to the value list as 
            // well as tell the cursors the output value they are associated with
            foreach (PlugInData data in Output)
            {
                // Each peak's cursor is attached to the smoothed trace whose SrcReference matches
                // the peak's, and peaks without a 1D smoothed match get no cursor.
                if (data is PlugInDataValue)
                {
                    PlugInDataValue pData = (PlugInDataValue)data;
                    PlugInData smoothed = this.LookupSmoothOuput(data.SrcReference);
                    if (smoothed is PlugInData1D) 
                    {
                        m_plugInForm.Preview.AddXValueCursor((PlugInData1D)smoothed, pData); //adds to m_XValueCursors which updates indicator next to list entry
                    }
                }
            }
            m_plugInForm.Preview.LoadValueList(Output); //Adds any values found in output to the list of outputs to select a plot for the output cursors

            // Collected in Output order, which is the order in which Do appended the peaks, so
            // outputs[i] matches index i of the result arrays.
            List<PlugInDataValue> outputs = this.Output.FindAll(x => (x != null) && (x is PlugInDataValue)).ConvertAll(x => (PlugInDataValue)x);

            //We need to find the minimum array length
            int count = Math.Min(PeakLocations.Length, Math.Min(PeakAmplitudes.Length, SmoothedAmplitudes.Length));
            count = Math.Min(count, outputs.Count);

            //Positions are time units, Amplitude are voltage units
            for (int i = 0; i < count; i++)
            {
                // The raw location is converted from the unprefixed unit to the input's prefix
                // before formatting, so the displayed value matches the units in the header.
                xDataValue.Value = DataValue.Convert(PeakLocations[i],Prefix.None, xDataValue.Prefix);
                m_plugInForm.Preview.SetOutputValue((int)OutputColumn.PeakLocation, outputs[i], xDataValue.ScientificString);

                yDataValue.Value = DataValue.Convert(SmoothedAmplitudes[i], Prefix.None, yDataValue.Prefix);
                m_plugInForm.Preview.SetOutputValue((int)OutputColumn.SmoothedAmp, outputs[i], yDataValue.ScientificString);

                yDataValue.Value = DataValue.Convert(PeakAmplitudes[i], Prefix.None, yDataValue.Prefix);
                m_plugInForm.Preview.SetOutputValue((int)OutputColumn.PeakAmp, outputs[i], yDataValue.ScientificString);
            }
        }

        /// <summary>
        /// Peforms measurements
        /// </summary>
        private void DoWPF()
        {
            // Reads the Input property once, so the smoothing and derivative plugins receive the
            // same collection instance.
            PlugInDataCollection input = this.Input;

            //0. Clear outputs so that we dont keep adding to collection when properties of collection change
            this.Output.Clear();

            //1. Pass averaging value to smoothing, and pass input
            this.m_plugInSmooth.Intensity = (int)this.AveragesWPF;
            // Smoothing receives AveragesWPF truncated to int, for example 3.7 becomes 3.
            this.m_plugInSmooth.Input = input;
            //2. Force Filter to overwrite the old smoothed output
            this.m_plugInSmooth.Overwrite = true;
            //3. Do Smoothing
            this.m_plugInSmooth.Do();

            //4. Pass smoothing amount into derivative, and pass input (uses internal smoothing so do not pass it smoothing output)
            this.m_plugInDerivative.SmoothingIntensity = this.AveragesWPF;
            // Uses SmoothingIntensity with the full double, whereas Do sets the derivative's
            // Averages; only the derivative output is used below, as the list of sets to scan.
            this.m_plugInDerivative.Input = input;
            //5. Force Derivative to overwrite the old smoothed output
            this.m_plugInDerivative.Overwrite = true;
            //6. Do Derivative
            this.m_plugInDerivative.Do();

            //7. Make peak find outputs
            //a. Get the min of smoothed outputs, and calculate cutoff
            double[] outputMin = SmoothedOutputMinimum;
            // One entry per 1D smoothed output in output order; a set whose values are all NaN, or
            // that is empty, yields 0 for both its minimum and maximum.
            double[] outputMax = SmoothedOutputMaximum;

            double[] amps = new double[outputMin.Length];
            double[] cutoffs = new double[outputMin.Length];
            for (int i = 0; i < outputMin.Length; i++)
            {
                // For example, a set with min 0.5, max 4.5 and MinAmplitudeWPF 0.2 gets amp = 4
                // and cutoff = 0.5 + 0.8 = 1.3.
                amps[i] = Math.Abs(outputMax[i] - outputMin[i]);
                cutoffs[i] = outputMin[i] + amps[i] * MinAmplitudeWPF;
            }

            this.peakResults = new List<double[]>();
            //b. Find local maxima in each smoothed output, and create a peak point there
            int inputIndex = 0;
            // As in Do, inputIndex counts every derivative output item and indexes Input, so both
            // must list their items in the same order.
            foreach (PlugInData data in m_plugInDerivative.Output)
            {
                if (data is PlugInData1D)
                {
                    // The derivative output only chooses which sets to scan: the peak test below
                    // reads the smoothed data and the input directly.
                    PlugInData1D smooth = (PlugInData1D)this.LookupSmoothOuput(data.SrcReference);
                    PlugInData1D inputPlugIn = (PlugInData1D)this.LookupInput(data.SrcReference);

                    if ((null != smooth) && (null != inputPlugIn))
                    {
                        // Starts at 1 and stops before the last sample so that i - 1 and i + 1 are
                        // both valid. A peak is a strict local maximum of the smoothed data, so a
                        // flat top of equal values is never reported. Its height must exceed the
                        // cutoff at smooth.DatasetIndex, which must be a valid index into cutoffs.
                        // For example, smoothed values 1, 3, 2 with cutoff 2.5 give a peak at the
                        // middle sample.
                        for (int i = 1; i < inputPlugIn.Length - 1; i++)
                        {
                            // If any data value is NaN, that will be converted to false.
                            // Also, if any value is deemed false, the value will be skipped.
                            if (!double.IsNaN(inputPlugIn[i - 1]) && !double.IsNaN(smooth[i]) && !double.IsNaN(smooth[i + 1]) && smooth[i - 1] < smooth[i] && smooth[i + 1] < smooth[i] && smooth.Data[i] > cutoffs[smooth.DatasetIndex])
                            {
                                // The location here is sample i itself, not a midpoint as in Do.
                                // The amplitudes still take the larger of samples i and i + 1, so
                                // they can differ from the value at the reported location.
                                peakResults.Add(new double[] {
                                    inputPlugIn.Start + (i / inputPlugIn.Resolution),
                                    Math.Max(inputPlugIn.Data[i], inputPlugIn.Data[i + 1]),
                                    Math.Max(smooth[i], smooth[i + 1])
                                });

                                PlugInDataValue newIndex = new PlugInDataValue();
                                // The value uses the smoothed set's Start and Resolution, while
                                // peakResults uses the input's, so the two agree only when both
                                // sets share their axis.
                                newIndex.Value = smooth.Start + (i / smooth.Resolution);
                                // Records which data set the peak came from, which Do leaves
                                // unset.
                                newIndex.DataIndex = smooth.DatasetIndex;
                                newIndex.Name = "Peak " + "(" + Input[inputIndex].Name + ")";
                                newIndex.DataType = Input[inputIndex].DataType;
                                newIndex.SrcReference = Input[inputIndex].Reference;
                                Output.Add(newIndex);
                            }
                        }
                    }
                }
                inputIndex++;
            }

            //c. Create output arrays
            List<double> resultPos = new List<double>();
            List<double> resultAmp = new List<double>();
            List<double> resultSmoothedAmp = new List<double>();
            // Every entry built above has three elements, so the three arrays end up the same
            // length.
            foreach (double[] res in this.peakResults)
            {
                if (res.Length != 0)
                    resultPos.Add(res[0]);
                if (res.Length > 1)
                    resultAmp.Add(res[1]);
                if (res.Length > 2)
                    resultSmoothedAmp.Add(res[2]);
            }
            this.PeakLocations = resultPos.ToArray();
            this.PeakAmplitudes = resultAmp.ToArray();
            this.SmoothedAmplitudes = resultSmoothedAmp.ToArray();
        }

        /// <summary>
        /// Finds the x range and value range over all sets so the window can preset its axes. A NaN
        /// result is replaced by 0 to keep the bounds finite, and an empty sequence makes Max throw
        /// InvalidOperationException.
        /// </summary>
        private void LoadInputWPF(IEnumerable<PlugInData1D> input1D)
        {
            double max = input1D.Select((PlugInData1D item) => { return item.Data.Max(); }).Max();
            double min = input1D.Select((PlugInData1D item) => { return item.Data.Min(); }).Min();
            double maxX = input1D.Select((PlugInData1D item) => { return Math.Max(item.Start, item.End); }).Max();
            double minX = input1D.Select((PlugInData1D item) => { return Math.Min(item.Start, item.End); }).Min();

            max = !double.IsNaN(max) ? max : 0;
            min = !double.IsNaN(min) ? min : 0;
            maxX = !double.IsNaN(maxX) ? maxX : 0;
            minX = !double.IsNaN(minX) ? minX : 0;

            m_plugInWPFwindow.LoadInputPlots(input1D);
            m_plugInWPFwindow.SetRangePrediction(new NationalInstruments.Controls.Range<double>(minX, maxX), new NationalInstruments.Controls.Range<double>(min, max));
        }

        /// <summary>
        /// Loads the plots and results for WPF
        /// </summary>
        private void LoadOutputWPF()
        {
            // Find input and output plugindatas
            PlugInDataValue[] outputs = (from item in this.Output where (item is PlugInDataValue) select (PlugInDataValue)item).ToArray();

            //We need to find the minimum array length
            int count = new int[] { PeakLocations.Length, PeakAmplitudes.Length, SmoothedAmplitudes.Length, outputs.Length }.Min();

            //Load Results into list

            m_plugInWPFwindow.LoadOutputPlots((from item in this.m_plugInSmooth.Output where (item is PlugInData1D) select (PlugInData1D)item));

            // Each peak is loaded with its location taken from the output value and its amplitudes
            // from the arrays at the same index, with count keeping all four in range.
            for (int k = 0; k < count; k++)
            {
                m_plugInWPFwindow.LoadOutputPeak(outputs[k].Value, SmoothedAmplitudes[k], PeakAmplitudes[k]);
            }

            // These calls run only after every peak has been loaded, so the window handles the
            // complete set at once.
            m_plugInWPFwindow.ConsolidatePeaks();
            m_plugInWPFwindow.DisplayPeakPoints();
            m_plugInWPFwindow.RefreshGraph();
            m_plugInWPFwindow.ZoomToFit();
        }

        #endregion

        #region Lookup functions

        /// <summary>
        /// Linear search that returns the first input whose Reference equals refer under ==, or
        /// null when none matches.
        /// </summary>
        private PlugInData LookupInput(object refer)
        {
            foreach (PlugInData data in Input)
            {
                if (data.Reference == refer)
                    return data;
            }
            return null;
        }

        /// <summary>
        /// Matches on SrcReference, so it returns the smoothed output that was produced from the
        /// given input reference, or null when none matches.
        /// </summary>
        private PlugInData LookupSmoothOuput(object refer)
        {
            foreach (PlugInData data in m_plugInSmooth.Output)
            {
                if (data.SrcReference == refer)
                    return data;
            }
            return null;
        }

        #endregion

        #region Property helpers

        /// <summary>
        /// Pools all non-NaN values of every 1D input and returns 0 when there are none.
        /// </summary>
        private double InputMinimum
        {
            get
            {
                var outputsWithoutNaN = this.Input
                    .Where(item => item is PlugInData1D)
                    .Cast<PlugInData1D>()
                    .SelectMany(item => item.Data)
                    .Where(value => !double.IsNaN(value));

                if (!outputsWithoutNaN.Any())
                    return 0;

                return outputsWithoutNaN.Min();
            }
        }

        private double InputMaximum
        {
            get
            {
                var outputsWithoutNaN = this.Input
                    .Where(item => item is PlugInData1D)
                    .Cast<PlugInData1D>()
                    .SelectMany(item => item.Data)
                    .Where(value => !double.IsNaN(value));

                if (!outputsWithoutNaN.Any())
                    return 0;

                return outputsWithoutNaN.Max();
            }
        }

        /// <summary>
        /// Pooled minimum over all smoothed sets; Do uses it for its single shared cutoff, and it
        /// returns 0 when no non-NaN value exists.
        /// </summary>
        private double SmoothedOutputMinimumSingle
        {
            get
            {
                var outputsWithoutNaN = m_plugInSmooth.Output
                    .Where(item => item is PlugInData1D)
                    .Cast<PlugInData1D>()
                    .SelectMany(item => item.Data)
                    .Where(value => !double.IsNaN(value));

                if (!outputsWithoutNaN.Any())
                    return 0;

                return outputsWithoutNaN.Min();
            }
        }

        /// <summary>
        /// Per-set minimum in smoothed-output order, giving one entry per 1D output; DoWPF indexes
        /// it by DatasetIndex.
        /// </summary>
        private double[] SmoothedOutputMinimum
        {
            get
            {
                return m_plugInSmooth.Output
                    .Where(item => item is PlugInData1D)
                    .Cast<PlugInData1D>()
                    .Select(item => item.Data.Where(value => !double.IsNaN(value)))
                    .Select(item => item.Any() ? item.Min() : 0).ToArray();
            }
        }

        /// <summary>
        /// Pooled maximum that pairs with SmoothedOutputMinimumSingle and returns 0 when no non-NaN
        /// value exists.
        /// </summary>
        private double SmoothedOutputMaximumSingle
        {
            get
            {
                var outputsWithoutNaN = m_plugInSmooth.Output
                    .Where(item => item is PlugInData1D)
                    .Cast<PlugInData1D>()
                    .SelectMany(item => item.Data)
                    .Where(value => !double.IsNaN(value));

                if (!outputsWithoutNaN.Any())
                    return 0;

                return outputsWithoutNaN.Max();
            }
        }

        /// <summary>
        /// Per-set maximum, aligned index for index with SmoothedOutputMinimum.
        /// </summary>
        private double[] SmoothedOutputMaximum
        {
            get
            {
                return m_plugInSmooth.Output
                    .Where(item => item is PlugInData1D)
                    .Cast<PlugInData1D>()
                    .Select(item => item.Data.Where(value => !double.IsNaN(value)))
                    .Select(item => item.Any() ? item.Max() : 0).ToArray();
            }
        }

        #endregion
    }
}
