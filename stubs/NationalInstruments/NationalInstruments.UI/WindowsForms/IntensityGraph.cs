// Stand-in for NationalInstruments.UI.WindowsForms.IntensityGraph (NI Measurement Studio): a control that draws
// the 2D data of its intensity plots as coloured cells through their colour scale, with labelled axes and a
// colour bar.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    /// <summary>
    /// This stub only draws. It has none of the mouse zooming, panning or cursors that NI's
    /// intensity graph offers.
    /// </summary>
    public class IntensityGraph : Control, ISupportInitialize, IGraphOwner
    {
        private int updateDepth;

        public IntensityGraph()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            Plots = new IntensityPlotCollection { Owner = this };
            XAxes = new IntensityXAxisCollection { Owner = this };
            YAxes = new IntensityYAxisCollection { Owner = this };
            ColorScales = new ColorScaleCollection { Owner = this };
            PlotAreaColor = Color.Black;
            Border = Border.Etched;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IntensityPlotCollection Plots { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IntensityXAxisCollection XAxes { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IntensityYAxisCollection YAxes { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ColorScaleCollection ColorScales { get; private set; }

        public Color PlotAreaColor { get; set; }

        public Border Border { get; set; }

        public void BeginInit() { updateDepth++; }

        public void EndInit() { if (updateDepth > 0) { updateDepth--; } Invalidate(); }

        /// <summary> Plots zData[x, y] on the first plot (added if there is none). </summary>
        public void Plot(double[,] zData, double xStart, double xIncrement, double yStart, double yIncrement)
        {
            if (0 == Plots.Count) { Plots.Add(new IntensityPlot()); }
            Plots[0].Plot(zData, xStart, xIncrement, yStart, yIncrement);
        }

        void IGraphOwner.ElementChanged(GraphElement element)
        {
            if (IsHandleCreated && InvokeRequired) { BeginInvoke(new MethodInvoker(Invalidate)); } else { Invalidate(); }
        }

        void IGraphOwner.CollectionChanged(object collection) { ((IGraphOwner)this).ElementChanged(null); }

        void IGraphOwner.AxisRangeChanged(Axis axis) { }

        void IGraphOwner.PlotDataChanged(XYPlot plot) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var font = Font;
            var xa = XAxes.FirstOrDefault(); var ya = YAxes.FirstOrDefault();
            var scale = ColorScales.FirstOrDefault();
            int left = 56 + (null != ya && !string.IsNullOrEmpty(ya.Caption) ? font.Height + 2 : 0);
            int bottom = ClientSize.Height - (font.Height + 8) - (null != xa && !string.IsNullOrEmpty(xa.Caption) ? font.Height + 2 : 0);
            int right = ClientSize.Width - (null != scale ? 70 : 10);
            var area = Rectangle.FromLTRB(left, 8, Math.Max(left + 1, right), Math.Max(9, bottom));
            using (var brush = new SolidBrush(PlotAreaColor)) { g.FillRectangle(brush, area); }

            foreach (var plot in Plots.Where(p => p.Visible))
            {
                var data = plot.Data;
                var pxa = plot.XAxis ?? xa; var pya = plot.YAxis ?? ya; var cs = plot.ColorScale ?? scale;
                int nx = data.GetLength(0), ny = data.GetLength(1);
                if (0 == nx || 0 == ny || null == pxa || null == pya || null == cs) { continue; }
                AutoScale(pxa, plot.DefaultXStart, plot.DefaultXStart + nx * plot.DefaultXIncrement);
                AutoScale(pya, plot.DefaultYStart, plot.DefaultYStart + ny * plot.DefaultYIncrement);
                if (cs.Mode != ColorScaleMode.Fixed)
                {
                    double min = double.MaxValue, max = double.MinValue;
                    foreach (var v in data) { if (!double.IsNaN(v)) { min = Math.Min(min, v); max = Math.Max(max, v); } }
                    // Every mode other than Fixed gets the exact data range here. NI's loose
                    // autoscale widens the colour scale range out to round values.
                    if (min <= max) { cs.SetRange(new Range(min, min == max ? min + 1 : max)); }
                }
                var state = g.Save();
                g.SetClip(area);
                for (int i = 0; i < nx; i++)
                {
                    float x0 = area.Left + (float)(pxa.Fraction(plot.DefaultXStart + i * plot.DefaultXIncrement) * area.Width);
                    float x1 = area.Left + (float)(pxa.Fraction(plot.DefaultXStart + (i + 1) * plot.DefaultXIncrement) * area.Width);
                    for (int j = 0; j < ny; j++)
                    {
                        float y0 = area.Bottom - (float)(pya.Fraction(plot.DefaultYStart + j * plot.DefaultYIncrement) * area.Height);
                        float y1 = area.Bottom - (float)(pya.Fraction(plot.DefaultYStart + (j + 1) * plot.DefaultYIncrement) * area.Height);
                        using (var cell = new SolidBrush(cs.ColorOf(data[i, j])))
                        {
                            g.FillRectangle(cell, Math.Min(x0, x1), Math.Min(y0, y1), Math.Abs(x1 - x0) + 0.5f, Math.Abs(y1 - y0) + 0.5f);
                        }
                    }
                }
                g.Restore(state);
            }

            using (var pen = new Pen(ForeColor))
            using (var text = new SolidBrush(ForeColor))
            {
                g.DrawRectangle(pen, area);
                if (null != xa && xa.Visible)
                {
                    foreach (var t in XYGraph.Ticks(xa.Range, xa.AutoSpacing ? 0 : xa.MajorDivisions.Interval, area.Width / 70))
                    {
                        float x = area.Left + (float)(xa.Fraction(t) * area.Width);
                        string label = xa.MajorDivisions.LabelFormat.FormatDouble(t);
                        g.DrawLine(pen, x, area.Bottom, x, area.Bottom + 4);
                        g.DrawString(label, font, text, x - g.MeasureString(label, font).Width / 2, area.Bottom + 4);
                    }
                    if (!string.IsNullOrEmpty(xa.Caption)) { g.DrawString(xa.Caption, font, text, area.Left + (area.Width - g.MeasureString(xa.Caption, font).Width) / 2, area.Bottom + font.Height + 6); }
                }
                if (null != ya && ya.Visible)
                {
                    foreach (var t in XYGraph.Ticks(ya.Range, ya.AutoSpacing ? 0 : ya.MajorDivisions.Interval, area.Height / 35))
                    {
                        float y = area.Bottom - (float)(ya.Fraction(t) * area.Height);
                        string label = ya.MajorDivisions.LabelFormat.FormatDouble(t);
                        var size = g.MeasureString(label, font);
                        g.DrawLine(pen, area.Left - 4, y, area.Left, y);
                        g.DrawString(label, font, text, area.Left - 5 - size.Width, y - size.Height / 2);
                    }
                    if (!string.IsNullOrEmpty(ya.Caption))
                    {
                        var state = g.Save();
                        g.TranslateTransform(2, area.Top + (area.Height + g.MeasureString(ya.Caption, font).Width) / 2);
                        g.RotateTransform(-90);
                        g.DrawString(ya.Caption, font, text, 0, 0);
                        g.Restore(state);
                    }
                }
                if (null != scale)
                {
                    var bar = new Rectangle(area.Right + 8, area.Top, 14, area.Height);
                    for (int k = 0; k < bar.Height; k++)
                    {
                        double v = scale.Range.Maximum - (scale.Range.Interval * k / Math.Max(1, bar.Height - 1));
                        using (var line = new Pen(scale.ColorOf(v))) { g.DrawLine(line, bar.Left, bar.Top + k, bar.Right, bar.Top + k); }
                    }
                    g.DrawRectangle(pen, bar);
                    g.DrawString(scale.Range.Maximum.ToString("G4"), font, text, bar.Right + 2, bar.Top);
                    g.DrawString(scale.Range.Minimum.ToString("G4"), font, text, bar.Right + 2, bar.Bottom - font.Height);
                }
            }
            // Every border style other than None is drawn etched in this stub, while NI's graph
            // draws the style that Border names.
            if (Border != Border.None) { ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Etched); }
        }

        private static void AutoScale(Axis axis, double a, double b)
        {
            if (axis.Mode == AxisMode.Fixed) { return; }
            // Every non-fixed axis mode gets the exact data extent in this stub. NI's graph rounds
            // the range out in loose mode and only grows it in expand-only mode.
            axis.SetRange(new Range(Math.Min(a, b), Math.Max(a, b) == Math.Min(a, b) ? Math.Min(a, b) + 1 : Math.Max(a, b)));
        }
    }
}
