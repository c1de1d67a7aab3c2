/*
 * Parameter panel for a window function: start, width and epsilon boxes, an output name with a
 * copy option, and a small panel that plots the window the caller passes to PlotWindowTransform.
 * Edits call FireUpdateParameters. The transform is stored and then drawn by the panel's Paint
 * handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlWindowFunction : ControlParameters {
        public ControlWindowFunction() {
            InitializeComponent();

            m_tbWindowStart.ValueUpdated += m_tbWindowStart_ValueUpdated;
            m_tbWindowWidth.ValueUpdated += m_tbWindowWidth_ValueUpdated;
            m_tbEpsilon.ValueUpdated += m_tbEpsilon_ValueUpdated;
        }

        private void ControlWindowFunction_Load(object sender, EventArgs e) {
            this.Focus();
        }

        public override bool DataChainMode {
            set {
                base.DataChainMode = value;

                m_lblName.Visible = !value;
                m_tbName.Visible = !value;
                m_cbMakeCopy.Visible = !value;
            }
            get { return base.DataChainMode; }
        }

        public string OutputName {
            set { m_tbName.Text = value; }
            get { return m_tbName.Text; }
        }

        public bool Overwrite {
            set { m_cbMakeCopy.Checked = !value; }
            get { return !m_cbMakeCopy.Checked; }
        }

        public double WindowStart {
            set { m_tbWindowStart.Value = value; }
            get { return m_tbWindowStart.Value; }
        }
        public double WindowWidth {
            set { m_tbWindowWidth.Value = value; }
            get { return m_tbWindowWidth.Value; }
        }
        public double Epsilon {
            set { m_tbEpsilon.Value = value; }
            get { return m_tbEpsilon.Value; }
        }

        /// <summary>
        /// The input's x units: the boxes take them (their values in SI, as the plug-in converts x).
        /// </summary>
        public string Units {
            set {
                m_lblUnits.Text = value;
                // A new DataUnit is built for each box so the three boxes never share one
                // instance.
                foreach (Metric.DataTextBox box in new[] { m_tbWindowStart, m_tbWindowWidth, m_tbEpsilon }) {
                    Metric.DataUnit units = new Metric.DataUnit(value);
                    if (units.ToString() != value) units.Prefix = Metric.Prefix.None;   // "m", "min": no prefix
                    box.Units = units;
                }
            }
            get { return m_lblUnits.Text; }
        }

        private double[] m_windowTransform = new double[0];

        /// <summary>
        /// Shows the window function the plug-in will apply.
        /// </summary>
        public void PlotWindowTransform(double[] transform) {
            // Null becomes an empty array, so Paint draws nothing. Invalidate asks for a repaint
            // rather than drawing here.
            m_windowTransform = transform ?? new double[0];
            m_pnlWindow.Invalidate();
        }

        private void m_pnlWindow_Paint(object sender, PaintEventArgs e) {
            int n = m_windowTransform.Length;
            // The x step divides by n - 1, and DrawLines needs at least two points.
            if (n < 2) return;
            double max = 0;
            foreach (double v in m_windowTransform) max = Math.Max(max, Math.Abs(v));
            // An all-zero window would divide by zero here; with max set to 1 it draws a flat line
            // along the bottom.
            if (max == 0) max = 1;
            Rectangle r = m_pnlWindow.ClientRectangle;
            PointF[] pts = new PointF[n];
            // Values are scaled by the largest magnitude into a band 2 pixels inside the top and
            // bottom. With a client area of 160 by 48, the values {0, 1, 0.5} give the points (0,
            // 46), (80, 2) and (160, 24).
            for (int i = 0; i < n; i++)
                pts[i] = new PointF(r.Width * i / (float)(n - 1), (float)(r.Height - 2 - (r.Height - 4) * m_windowTransform[i] / max));
            e.Graphics.DrawLines(Pens.Blue, pts);
        }

        private void m_tbWindowStart_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbWindowWidth_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbEpsilon_ValueUpdated() { FireUpdateParameters(); }

        private void m_tbName_TextChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        private void m_cbMakeCopy_CheckedChanged(object sender, EventArgs e) {
            // The name box can be edited only while a copy is being made.
            m_tbName.Enabled = m_cbMakeCopy.Checked;
            FireUpdateParameters();
        }
    }
}
