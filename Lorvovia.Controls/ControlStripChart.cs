using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;
using Action = System.Action;

namespace Lorvovia.Controls
{
    public class ControlStripChart : UserControl
    {
        private IContainer components;
        private NationalInstruments.UI.WindowsForms.WaveformGraph graph;
        private NationalInstruments.UI.WaveformPlot waveformPlot1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;

        private Dictionary<object, WaveformPlot> targets = new Dictionary<object, WaveformPlot>();
        private double timeIntervalSec = 1;
        private TimeSpan displaySpan = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Removes the placeholder plot and Y axis set up in InitializeComponent, so the graph
        /// shows only channels added later; the single X axis is kept and becomes TimeAxis. The
        /// start range runs from DateTime tick zero across DisplaySpan, 5 seconds by default.
        /// </summary>
        public ControlStripChart()
        {
            this.InitializeComponent();

            this.graph.YAxes.Clear();
            this.graph.Plots.Clear();

            TimeAxis.Caption = "(Seconds)"; TimeAxis.Mode = AxisMode.StripChart;
            TimeAxis.Range = new Range(new DateTime(0), DisplaySpan);
            TimeAxis.AutoSpacing = false; TimeAxis.MajorDivisions.Interval = 1;
            TimeAxis.EndLabelsAlwaysVisible = false;

        }

        /// <summary>
        /// Spacing in seconds between consecutive samples appended by AddData; it also feeds
        /// HistoryCapacity, so changing it resizes every plot's history.
        /// </summary>
        public double TimeIntervalSec
        {
            get { return this.timeIntervalSec; }
            set
            {
                // Off the UI thread, the same setter is re-run through TryInvoke on the control's
                // thread, where InvokeRequired is false and the body below executes.
                if (this.InvokeRequired)
                {
                    this.TryInvoke(new Action(() => { this.TimeIntervalSec = value; }));
                    return;
                }

                this.timeIntervalSec = value;

                int history = this.HistoryCapacity();

                //apply to all targets
                this.graph.BeginUpdate();
                try
                {
                    // Only plots that already exist are updated here; plots created later pick up
                    // the current interval and capacity in AddTargetChannel.
                    foreach (WaveformPlot p in this.graph.Plots)
                    {
                        p.DefaultIncrement = this.timeIntervalSec;
                        p.HistoryCapacity = history;
                    }
                }
                finally { this.graph.EndUpdate(); }
            }
        }

        /// <summary> The points a plot keeps: 30 s of samples (32000 at the least), or the whole display span if longer. </summary>
        private int HistoryCapacity()
        {
            // Worked example: with an interval of 0.0001 s, 1 + 30 / 0.0001 gives 300001, which
            // beats 32000; with an interval of 1 s, 31 loses to 32000.
            int history = Math.Max(32000, Convert.ToInt32(Math.Round(1 + 30 / this.timeIntervalSec)));
            // Continuing the 0.0001 s case with a 5 s span, 5 / 0.0001 gives 50000, so 300001
            // stays the capacity.
            return (int)Math.Round(Math.Max(history, this.DisplaySpan.TotalSeconds / this.timeIntervalSec));
        }

        /// <summary>
        /// Width of the visible time window; setting it resizes plot histories and moves the axis
        /// range.
        /// </summary>
        public TimeSpan DisplaySpan
        {
            get { return this.displaySpan; }
            set
            {
                if (this.InvokeRequired)
                {
                    this.TryInvoke(new Action(() => { this.DisplaySpan = value; }));
                    return;
                }

                this.displaySpan = value;
                this.graph.BeginUpdate();
                try
                {
                    int history = this.HistoryCapacity();

                    //apply to all targets
                    foreach (WaveformPlot p in this.graph.Plots) { p.HistoryCapacity = history; }

                    try
                    {
                        // Keeps the right edge of the window where it is and moves the left edge
                        // so the window is DisplaySpan wide. For example, a maximum of 20 s with a
                        // 5 s span gives a range of 15 to 20 s.
                        TimeAxis.Range = new Range(TimeAxis.Range.MaximumDateTime - this.DisplaySpan, this.DisplaySpan);
                    }
                    catch
                    {
                        //plot is empty, can't access TimeAxis.Range.MaximumDateTime
                        TimeAxis.Range = new Range(new DateTime(0), DisplaySpan);
                    }
                }
                finally { this.graph.EndUpdate(); }
            }
        }

        /// <summary>
        /// The one X axis left after the constructor; all channel plots share it, so the time
        /// window is common to every channel.
        /// </summary>
        public XAxis TimeAxis { get { return this.graph.XAxes[0]; } }

        /// <summary>
        /// Hidden from the designer and from code completion. It returns the control's own
        /// key-to-plot map rather than a copy.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public Dictionary<object, WaveformPlot> Targets { get { return this.targets; } }

        /// <summary>
        /// Creates one plot per key on the shared time axis, each with its own Y axis captioned and
        /// colored to match the line.
        /// </summary>
        public void AddTargetChannel(object key, string label, Color color)
        {
            if (this.InvokeRequired)
            {
                // The method group is wrapped in a typed delegate so the public TryInvoke can pass
                // the arguments through Invoke.
                this.TryInvoke(new Action<object, string, Color>(this.AddTargetChannel), key, label, color);
                return;
            }

            this.graph.BeginUpdate();
            try
            {
                //remove if key is being reused
                if (this.targets.ContainsKey(key)) { this.RemoveTargetChannel(key); }

                // A key that is reused has already been removed by this point, so the old plot and
                // its Y axis don't remain in the graph.
                var plot = new WaveformPlot(this.TimeAxis, new YAxis());
                plot.YAxis.Caption = label;
                plot.YAxis.CaptionForeColor = color;
                plot.LineColor = color;
                plot.DefaultIncrement = this.timeIntervalSec;
                plot.HistoryCapacity = this.HistoryCapacity();

                this.graph.Plots.Add(plot);
                this.graph.YAxes.Add(plot.YAxis);
                // The map entry is written last, after the plot and axis are in the graph, so the
                // dictionary and the graph collections stay in step.
                this.targets[key] = plot;
            }
            finally { this.graph.EndUpdate(); }
        }

        /// <summary>
        /// Removes both the plot and the Y axis it owns. A key that isn't present throws, and the
        /// graph is left unchanged.
        /// </summary>
        public void RemoveTargetChannel(object key)
        {
            if (this.InvokeRequired)
            {
                this.TryInvoke(new Action<object>(this.RemoveTargetChannel), key);
                return;
            }

            this.graph.BeginUpdate();
            try
            {
                if (!this.targets.ContainsKey(key))
                {
                    throw new Exception("Can't remove target channel: channel not found.");
                }

                var plot = this.targets[key];
                this.graph.Plots.Remove(plot);
                this.graph.YAxes.Remove(plot.YAxis);
                this.targets.Remove(key);
            }
            finally { this.graph.EndUpdate(); }
        }

        public void ClearTargetChannels()
        {
            if (this.InvokeRequired)
            {
                this.TryInvoke(new Action(this.ClearTargetChannels));
                return;
            }

            this.graph.BeginUpdate();
            try
            {
                // Clearing every Y axis is consistent because the constructor removed the
                // placeholder axis, leaving only axes owned by channel plots.
                this.graph.Plots.Clear();
                this.graph.YAxes.Clear();
                this.targets.Clear();
            }
            finally { this.graph.EndUpdate(); }
        }

        public bool ContainsTarget(object key)
        {
            return this.targets.ContainsKey(key);
        }

        /// <summary>
        /// Sets a channel's Y axis mode; when range is null, the axis keeps its current range and
        /// only the mode changes.
        /// </summary>
        public void SetYAxisRange(object key, AxisMode axisMode, Range range = null)
        {
            if (this.InvokeRequired)
            {
                this.TryInvoke(new Action<object, AxisMode, Range>(this.SetYAxisRange), key, axisMode, range);
                return;
            }

            if (this.targets.ContainsKey(key))
            {
                this.targets[key].YAxis.Mode = axisMode;
                if (null != range)
                {
                    this.targets[key].YAxis.Range = range;
                }
            }
            else
            {
                throw new Exception("Plot not found.");
            }
        }

        /// <summary>
        /// Appends one sample to the key's plot, placed DefaultIncrement (TimeIntervalSec) after
        /// the previous point. A key that isn't present throws.
        /// </summary>
        public void AddData(object key, double value)
        {
            if (this.InvokeRequired)
            {
                this.TryInvoke(new Action<object, double>(this.AddData), key, value);
                return;
            }

            if (this.targets.ContainsKey(key))
            {
                this.targets[key].PlotYAppend(value);
            }
            else
            {
                throw new Exception("Plot not found.");
            }
        }

        /// <summary>
        /// Array form of AddData; each element is appended as the next sample at the same fixed
        /// spacing.
        /// </summary>
        public void AddData(object key, double[] values)
        {
            if (this.InvokeRequired)
            {
                this.TryInvoke(new Action<object, double[]>(this.AddData), key, values);
                return;
            }

            if (this.targets.ContainsKey(key))
            {
                this.targets[key].PlotYAppend(values);
            }
            else
            {
                throw new Exception("Plot not found.");
            }
        }

        /// <summary>
        /// Empties one channel's data but keeps its plot and axis.
        /// </summary>
        public void ClearData(object key)
        {
            if (this.InvokeRequired)
            {
                this.TryInvoke(new Action<object>(this.ClearData), key);
                return;
            }

            if (this.targets.ContainsKey(key))
            {
                this.targets[key].ClearData();
            }
            else
            {
                throw new Exception("Plot not found.");
            }
        }

        public void ClearAllData()
        {
            if (this.InvokeRequired)
            {
                this.TryInvoke(new Action(this.ClearAllData));
                return;
            }

            // The loop only clears plot data and doesn't add or remove keys, so enumerating the
            // dictionary while clearing is allowed.
            foreach (var key in this.targets.Keys)
            {
                this.targets[key].ClearData();
            }
        }

        /// <summary>
        /// Runs the action on the UI thread. An exception thrown there is captured and thrown again
        /// on the calling thread, so callers see the failure instead of losing it across the
        /// marshal.
        /// </summary>
        private void TryInvoke(Action action)
        {
            if (this.InvokeRequired)
            {
                Exception locEx = null;
                this.Invoke(new Action(() =>
                {
                    try { action.Invoke(); }
                    catch (Exception ex) { locEx = ex; }
                }));
                if (locEx != null) { throw locEx; }
            }
            else
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// Same capture-and-rethrow scheme for any delegate and arguments, returning the delegate's
        /// result. Inside the outer Invoke the code already runs on the UI thread, so the inner
        /// Invoke runs the method directly.
        /// </summary>
        public object TryInvoke(Delegate method, params object[] args)
        {
            if (this.InvokeRequired)
            {
                Exception locEx = null;
                object rVal = null;
                this.Invoke(new Action(() =>
                {
                    try { rVal = this.Invoke(method, args); }
                    catch (Exception ex) { locEx = ex; }
                }));
                if (locEx != null) { throw locEx; }
                return rVal;
            }
            else
            {
                return this.Invoke(method, args);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the graph with one X axis, one Y axis and a placeholder plot docked to fill the
        /// control. The constructor then strips the placeholder plot and Y axis.
        /// </summary>
        private void InitializeComponent()
        {
            this.graph = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            ((System.ComponentModel.ISupportInitialize)(this.graph)).BeginInit();
            this.SuspendLayout();
            // 
            // graph
            // 
            this.graph.Border = NationalInstruments.UI.Border.None;
            this.graph.CaptionFont = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graph.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graph.Location = new System.Drawing.Point(0, 0);
            this.graph.Margin = new System.Windows.Forms.Padding(0);
            this.graph.Name = "graph";
            this.graph.PlotAreaBorder = NationalInstruments.UI.Border.None;
            this.graph.PlotAreaColor = System.Drawing.Color.White;
            this.graph.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot1});
            this.graph.Size = new System.Drawing.Size(304, 178);
            this.graph.TabIndex = 0;
            this.graph.UseColorGenerator = true;
            this.graph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.graph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            // 
            // waveformPlot1
            // 
            this.waveformPlot1.XAxis = this.xAxis1;
            this.waveformPlot1.YAxis = this.yAxis1;
            // 
            // ControlStripChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.graph);
            this.Name = "ControlStripChart";
            this.Size = new System.Drawing.Size(304, 178);
            ((System.ComponentModel.ISupportInitialize)(this.graph)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
