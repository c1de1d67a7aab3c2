// Stand-in for the plots of NI Measurement Studio graphs (NationalInstruments.UI.Plot, XYPlot, WaveformPlot):
// they keep their data (x and y arrays, at most HistoryCapacity points when appending) and how it is drawn.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace NationalInstruments.UI
{
    public abstract class Plot : GraphElement
    {
        private bool visible = true;

        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }

        public bool AntiAliased { get; set; }

        public abstract void ClearData();
    }

    public class XYPlot : Plot
    {
        private readonly List<double> xs = new List<double>();
        private readonly List<double> ys = new List<double>();
        private XAxis xAxis;
        private YAxis yAxis;
        private Color lineColor = Color.White;
        private Color pointColor = Color.White;
        private float lineWidth = 1;
        private LineStyle lineStyle = LineStyle.Solid;
        private PointStyle pointStyle = PointStyle.None;
        private int historyCapacity = 1000;

        public XYPlot() { }

        protected XYPlot(XAxis xAxis, YAxis yAxis) { this.xAxis = xAxis; this.yAxis = yAxis; }

        public XAxis XAxis { get { return xAxis; } set { xAxis = value; OnChanged(); } }

        public YAxis YAxis { get { return yAxis; } set { yAxis = value; OnChanged(); } }

        public Color LineColor { get { return lineColor; } set { lineColor = value; OnChanged(); } }

        public float LineWidth { get { return lineWidth; } set { lineWidth = value; OnChanged(); } }

        public LineStyle LineStyle { get { return lineStyle; } set { lineStyle = value ?? LineStyle.Solid; OnChanged(); } }

        public ColorPrecedence LineColorPrecedence { get; set; }

        public Color PointColor { get { return pointColor; } set { pointColor = value; OnChanged(); } }

        public PointStyle PointStyle { get { return pointStyle; } set { pointStyle = value ?? PointStyle.None; OnChanged(); } }

        public Size PointSize { get; set; } = new Size(5, 5);

        /// <summary> The most points kept when data is appended. </summary>
        public int HistoryCapacity
        {
            get { return historyCapacity; }
            set { if (value < 0) { throw new ArgumentOutOfRangeException("value"); } historyCapacity = value; Trim(); }
        }

        public int HistoryCount { get { return xs.Count; } }

        public double[] GetXData() { return xs.ToArray(); }

        public double[] XData { get { return GetXData(); } }

        public double[] GetYData() { return ys.ToArray(); }

        public override void ClearData()
        {
            xs.Clear(); ys.Clear();
            OnDataChanged();
        }

        internal int NearestIndex(double x, double y, Func<double, double, double> distance)
        {
            int best = -1; double bestD = double.MaxValue;
            for (int i = 0; i < xs.Count; i++)
            {
                double d = distance(xs[i], ys[i]);
                if (d < bestD) { bestD = d; best = i; }
            }
            return best;
        }

        internal int Count { get { return xs.Count; } }

        internal double X(int i) { return xs[i]; }

        internal double Y(int i) { return ys[i]; }

        protected void Replace(IList<double> xData, IList<double> yData, bool append)
        {
            if (!append) { xs.Clear(); ys.Clear(); }
            xs.AddRange(xData); ys.AddRange(yData);
            if (append) { Trim(); }
            OnDataChanged();
        }

        /// <summary> A new plot of the same type with this plot's settings and data. </summary>
        protected XYPlot MemberwiseCloneSettings()
        {
            var copy = (XYPlot)Activator.CreateInstance(GetType());
            copy.xAxis = xAxis; copy.yAxis = yAxis; copy.lineColor = lineColor; copy.pointColor = pointColor; copy.lineWidth = lineWidth;
            copy.lineStyle = lineStyle; copy.pointStyle = pointStyle; copy.historyCapacity = historyCapacity; copy.Visible = Visible;
            copy.AntiAliased = AntiAliased; copy.LineColorPrecedence = LineColorPrecedence;
            copy.PointSize = PointSize; copy.Tag = Tag;
            copy.xs.AddRange(xs); copy.ys.AddRange(ys);
            return copy;
        }

        protected double LastX { get { return xs.Count > 0 ? xs[xs.Count - 1] : double.NaN; } }

        private void Trim()
        {
            int extra = xs.Count - historyCapacity;
            if (extra > 0) { xs.RemoveRange(0, extra); ys.RemoveRange(0, extra); }
        }

        private void OnDataChanged()
        {
            Owner?.PlotDataChanged(this);
            OnChanged();
        }
    }

    /// <summary> A plot of y values at evenly spaced x: x = DefaultStart + i * DefaultIncrement. </summary>
    public class WaveformPlot : XYPlot
    {
        public WaveformPlot() { DefaultIncrement = 1; }

        public WaveformPlot(XAxis xAxis, YAxis yAxis) : base(xAxis, yAxis) { DefaultIncrement = 1; }

        public double DefaultStart { get; set; }

        public double DefaultIncrement { get; set; }

        public void PlotY(double[] yData) { PlotY(yData, DefaultStart, DefaultIncrement); }

        public void PlotY(double[] yData, double start, double increment)
        {
            if (null == yData) { throw new ArgumentNullException("yData"); }
            Replace(Xs(start, increment, yData.Length), yData, false);
        }

        public void PlotY(double yValue) { PlotY(new[] { yValue }); }

        /// <summary> Plots length values of yData from startIndex on. </summary>
        public void PlotY(double[] yData, int startIndex, int length, double start, double increment)
        {
            if (null == yData) { throw new ArgumentNullException("yData"); }
            if (startIndex < 0 || length < 0 || startIndex + length > yData.Length) { throw new ArgumentOutOfRangeException("length"); }
            var part = new double[length];
            Array.Copy(yData, startIndex, part, 0, length);
            PlotY(part, start, increment);
        }

        /// <summary> The x and y of point index. </summary>
        public void GetDataPoint(int index, out double xValue, out double yValue)
        {
            if (index < 0 || index >= Count) { throw new ArgumentOutOfRangeException("index"); }
            xValue = X(index); yValue = Y(index);
        }

        /// <summary> A copy of the plot's settings and data, not yet in a graph. </summary>
        public WaveformPlot Clone()
        {
            var copy = (WaveformPlot)MemberwiseCloneSettings();
            copy.DefaultStart = DefaultStart; copy.DefaultIncrement = DefaultIncrement;
            return copy;
        }

        /// <summary> Appends y values continuing from the last x by DefaultIncrement. </summary>
        public void PlotYAppend(double[] yData)
        {
            if (null == yData) { throw new ArgumentNullException("yData"); }
            double start = double.IsNaN(LastX) ? DefaultStart : LastX + DefaultIncrement;
            Replace(Xs(start, DefaultIncrement, yData.Length), yData, true);
        }

        public void PlotYAppend(double yValue) { PlotYAppend(new[] { yValue }); }

        private static double[] Xs(double start, double increment, int count)
        {
            var x = new double[count];
            for (int i = 0; i < count; i++) { x[i] = start + i * increment; }
            return x;
        }
    }
}
