/*
 * Parameter editor for a Gaussian window plug-in. Its properties read and write the omega, offset,
 * offset-to-peak, output-name and make-a-copy child controls directly, and each change handler
 * calls FireUpdateParameters so the host can re-read them. PlotWindowTransform stores an array and
 * repaints a panel, whose Paint handler draws that array as a polyline scaled to the panel's
 * height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlGaussianWindow : ControlParameters {
        public ControlGaussianWindow() {
            InitializeComponent();

            m_tbOmega.ValueUpdated += m_tbOmega_ValueUpdated;
            m_tbOffset.ValueUpdated += m_tbOffset_ValueUpdated;
        }

        private void ControlGaussianWindow_Load(object sender, EventArgs e) {
            this.Focus();
        }

        /// <summary>
        /// Setting true hides the output-name label, the name box and the copy checkbox, and
        /// setting false shows them again; the value itself is kept by the base class.
        /// </summary>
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
            // Overwrite is the inverse of the Make a copy checkbox, so true unchecks it.
            set { m_cbMakeCopy.Checked = !value; }
            get { return !m_cbMakeCopy.Checked; }
        }

        public double Omega {
            set { m_tbOmega.Value = value; }
            get { return m_tbOmega.Value; }
        }
        public double Offset {
            set { m_tbOffset.Value = value; }
            get { return m_tbOffset.Value; }
        }
        public bool OffsetToPeak {
            set { m_cbOffsetToPeak.Checked = value; }
            get { return m_cbOffsetToPeak.Checked; }
        }

        /// <summary>
        /// Starts empty so that Paint draws nothing before the first PlotWindowTransform call.
        /// </summary>
        private double[] m_windowTransform = new double[0];

        /// <summary>
        /// Shows the window function the plug-in will apply.
        /// </summary>
        public void PlotWindowTransform(double[] transform) {
            // A null argument becomes an empty array, so Paint can read Length without a null
            // check; Invalidate only queues the repaint.
            m_windowTransform = transform ?? new double[0];
            m_pnlWindow.Invalidate();
        }

        private void m_pnlWindow_Paint(object sender, PaintEventArgs e) {
            int n = m_windowTransform.Length;
            // DrawLines needs at least two points, so arrays of length 0 or 1 draw nothing.
            if (n < 2) return;
            double max = 0;
            foreach (double v in m_windowTransform) max = Math.Max(max, Math.Abs(v));
            // An all-zero array would divide by zero, so max falls back to 1 and the line lies
            // flat near the bottom.
            if (max == 0) max = 1;
            Rectangle r = m_pnlWindow.ClientRectangle;
            PointF[] pts = new PointF[n];
            // x spreads the points evenly from 0 to Width, and y maps value/max of 1 to 2 and 0 to
            // Height-2; for n=5 and Height=100, point 2 sits at half the width, and at y=2 if it
            // holds the peak.
            for (int i = 0; i < n; i++)
                pts[i] = new PointF(r.Width * i / (float)(n - 1), (float)(r.Height - 2 - (r.Height - 4) * m_windowTransform[i] / max));
            e.Graphics.DrawLines(Pens.Blue, pts);
        }

        private void m_tbOmega_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbOffset_ValueUpdated() { FireUpdateParameters(); }
        private void m_cbOffsetToPeak_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        private void m_tbName_TextChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        /// <summary>
        /// The name box is editable only while Make a copy is checked.
        /// </summary>
        private void m_cbMakeCopy_CheckedChanged(object sender, EventArgs e) {
            m_tbName.Enabled = m_cbMakeCopy.Checked;
            FireUpdateParameters();
        }
    }
}
