/*
 * Shows a dialog that records a cantilever's amplitude spectrum over a drive-frequency range and
 * lets the user place named frequency cursors on it. The Acquire button runs Acquire on a worker
 * thread, keeps the result and repaints. Acquire also stores the swept range, which the paint and
 * click handlers use to convert between Hz and pixels. The caller's cursor objects are edited in
 * place, so their X values are the dialog's output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using AnalysisStudio.Sweep;

namespace AnalysisStudio.CantileverTune
{
    // Thermal tune (no copy was found): the cantilever's thermal noise spectrum, taken as the lock-in amplitude
    // swept over the tapping drive frequency with the drive turned off, drawn with the caller's frequency cursors.
    // A click on the graph moves the selected cursor there; the cursors' X values (Hz) are read back by the caller.
    public class UtilityThermalTune : Form
    {
        /// <summary>
        /// A named, colored marker; X is in Hz and stays null until a click or the caller sets it,
        /// and unset cursors are not drawn.
        /// </summary>
        public class CursorModel
        {
            public CursorModel(string name, Color color, double x)
            {
                Name = name;
                Color = color;
                X = x;
            }

            public string Name { get; private set; }
            public Color Color { get; private set; }
            public double? X { get; set; }
        }

        private readonly DirectorOfRealtimeManagement m_rtDirector;
        /// <summary>
        /// The caller's list itself, not a copy; a null argument becomes an empty list. The combo
        /// box lists the names in the same order, so a combo index is also a list index.
        /// </summary>
        private readonly List<CursorModel> m_cursors;
        private readonly NumericUpDown m_nudStart = new NumericUpDown();
        private readonly NumericUpDown m_nudEnd = new NumericUpDown();
        private readonly ComboBox m_cbCursor = new ComboBox();
        private readonly Button m_btnAcquire = new Button();
        private readonly Panel m_graph = new Panel();
        /// <summary>
        /// Reset before each sweep and set when the form closes; it is handed to the sweep call.
        /// </summary>
        private readonly ManualResetEvent m_cxEvent = new ManualResetEvent(false);
        private double[] m_spectrum;
        /// <summary>
        /// Range of the last sweep in Hz; the click and paint mappings use it.
        /// </summary>
        private double m_start_Hz;
        private double m_end_Hz;

        public UtilityThermalTune(DirectorOfRealtimeManagement rtDirector, List<CursorModel> cursors)
        {
            m_rtDirector = rtDirector;
            m_cursors = cursors ?? new List<CursorModel>();
            Text = "Thermal Tune";
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;

            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            // Both fields are in kHz, so 10000 caps the range at 10 MHz.
            m_nudStart.Maximum = m_nudEnd.Maximum = 10000;
            m_nudStart.DecimalPlaces = m_nudEnd.DecimalPlaces = 1;
            m_nudStart.Value = 10;
            m_nudEnd.Value = 500;
            m_btnAcquire.Text = "Acquire";
            m_btnAcquire.Click += m_btnAcquire_Click;
            m_cbCursor.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbCursor.Items.AddRange(m_cursors.Select(c => (object)c.Name).ToArray());
            if (m_cbCursor.Items.Count > 0)
                m_cbCursor.SelectedIndex = 0;
            bar.Controls.AddRange(new Control[] { new Label { Text = "Start (kHz)", AutoSize = true }, m_nudStart,
                new Label { Text = "End (kHz)", AutoSize = true }, m_nudEnd, m_btnAcquire, m_cbCursor });

            m_graph.Dock = DockStyle.Fill;
            m_graph.BackColor = Color.White;
            m_graph.Paint += m_graph_Paint;
            m_graph.MouseClick += m_graph_MouseClick;
            // The fill panel is added before the top bar so docking keeps the bar from covering
            // the graph's top.
            Controls.Add(m_graph);
            Controls.Add(bar);
            FormClosing += (s, e) => m_cxEvent.Set();
        }

        // The unit of the cursors' X values as shown: Hz.
        public Prefix GraphXPrefix { get { return Prefix.None; } }

        /// <summary>
        /// Only the button handler sets this; calling Acquire directly does not. It is null until a
        /// first acquisition succeeds.
        /// </summary>
        public double[] Spectrum { get { return m_spectrum; } }

        // Sweeps the drive frequency from start to end with the drive off and returns the amplitude (the thermal noise).
        public double[] Acquire(double start_Hz, double end_Hz, int points)
        {
            ChannelDefinition sweepChannel = new List<ChannelDefinition>(DataChannels.SweepOutputChannels).Find(v => "TappingDriveFreq" == v.DataSignal);
            DataChannel ampChannel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel("amplitude", StringComparison.InvariantCultureIgnoreCase);
            // The current drive level is saved so the finally block can restore it even if the
            // sweep throws.
            double driveAmplitude = m_rtDirector.AFM.Controller.DriveAmplitude;
            try
            {
                m_rtDirector.AFM.Controller.DriveAmplitude = 0;
                m_cxEvent.Reset();
                m_start_Hz = start_Hz;
                m_end_Hz = end_Hz;
                return m_rtDirector.Sweep.SweepAcquire(sweepChannel, start_Hz, end_Hz, TimeSpan.FromSeconds(2), ampChannel, points, false, m_cxEvent);
            }
            finally
            {
                m_rtDirector.AFM.Controller.DriveAmplitude = driveAmplitude;
            }
        }

        private async void m_btnAcquire_Click(object sender, EventArgs e)
        {
            // The button stays disabled so two sweeps cannot run at once.
            m_btnAcquire.Enabled = false;
            try
            {
                // kHz to Hz, e.g. 10.0 kHz becomes 10000 Hz.
                double start = (double)m_nudStart.Value * 1e3, end = (double)m_nudEnd.Value * 1e3;
                // The sweep runs off the UI thread; after the await the handler is back on the UI
                // thread, so it can store and repaint.
                m_spectrum = await Task.Run(() => Acquire(start, end, 1000));
                m_graph.Invalidate();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Thermal Tune Error");
            }
            finally
            {
                m_btnAcquire.Enabled = true;
            }
        }

        private float ToPixelX(double x_Hz)
        {
            return (float)((x_Hz - m_start_Hz) / (m_end_Hz - m_start_Hz) * m_graph.ClientSize.Width);
        }

        private void m_graph_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_spectrum == null || m_cbCursor.SelectedIndex < 0)
                return;
            // Linear mapping from pixel to Hz: for a 10000 to 500000 Hz sweep, a click at x = 245
            // on a 490-pixel graph gives 10000 + 490000 × 245 / 490 = 255000 Hz.
            m_cursors[m_cbCursor.SelectedIndex].X = m_start_Hz + (m_end_Hz - m_start_Hz) * e.X / m_graph.ClientSize.Width;
            m_graph.Invalidate();
        }

        private void m_graph_Paint(object sender, PaintEventArgs e)
        {
            Size size = m_graph.ClientSize;
            if (m_spectrum != null && m_spectrum.Length > 1)
            {
                double max = m_spectrum.Max(), min = m_spectrum.Min();
                // A flat spectrum would give a zero span, so 1.0 is used instead and every point
                // sits on the top edge.
                double span = (max > min) ? max - min : 1.0;
                PointF[] points = new PointF[m_spectrum.Length];
                for (int i = 0; i < m_spectrum.Length; i++)
                    points[i] = new PointF(i * (size.Width - 1f) / (m_spectrum.Length - 1), (float)((max - m_spectrum[i]) / span * (size.Height - 1)));
                e.Graphics.DrawLines(Pens.Black, points);
            }
            // Cursors are drawn only once a range with end above start exists, so ToPixelX never
            // divides by zero.
            foreach (CursorModel cursor in m_cursors.Where(c => c.X.HasValue && m_end_Hz > m_start_Hz))
            {
                using (Pen pen = new Pen(cursor.Color))
                {
                    float x = ToPixelX(cursor.X.Value);
                    e.Graphics.DrawLine(pen, x, 0, x, size.Height);
                    e.Graphics.DrawString(cursor.Name, Font, Brushes.Black, x + 2, 2);
                }
            }
        }
    }
}
