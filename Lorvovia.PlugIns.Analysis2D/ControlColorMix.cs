/*
 * Builds the parameter panel for an RGB overlay of several 2D maps. One ControlRGBColorBar row per
 * map chooses a palette colour and the value range scaled onto it. An offset panel holds an X/Y
 * shift per map under an Auto, Manual or None mode. LoadRGBControls creates the bars from the
 * input maps, and GetColorBar finds a map's bar by its Reference so the caller can colour pixels
 * with GetColor. Edits to any bar, offset or mode call FireUpdateParameters, except offset values
 * written through SetOffsets, which the m_updating flag keeps quiet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// One map's colour in the RGB overlay: the map's values from Min to Max run from black to the colour.
    /// </summary>
    public class ControlRGBColorBar : UserControl
    {
        /// <summary>
        /// A bar picks its colour by index into this array, so the combo box items must stay in the
        /// same order.
        /// </summary>
        private static readonly Color[] Palette = { Color.Red, Color.Lime, Color.Blue, Color.Cyan, Color.Magenta, Color.Yellow, Color.White };

        private Label m_lblName = new Label();
        private ComboBox m_cbColor = new ComboBox();
        private NumericUpDown m_nudMin = new NumericUpDown();
        private NumericUpDown m_nudMax = new NumericUpDown();

        public event EventHandler ColorBarChanged;

        public ControlRGBColorBar(PlugInData2D data, int index)
        {
            // Min and max skip NaN pixels; DefaultIfEmpty makes a map with no numbers give 0 for
            // both instead of throwing.
            double min = data.Data.SelectMany(c => c).Where(v => !double.IsNaN(v)).DefaultIfEmpty().Min(), max = data.Data.SelectMany(c => c).Where(v => !double.IsNaN(v)).DefaultIfEmpty().Max();
            m_lblName.Text = data.Name;
            m_lblName.SetBounds(3, 4, 200, 13);
            m_cbColor.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbColor.Items.AddRange(Palette.Select(c => (object)c.Name).ToArray());
            // Bars take palette colours in turn by position and wrap after seven, so index 7 is
            // Red again.
            m_cbColor.SelectedIndex = index % Palette.Length;
            m_cbColor.SetBounds(210, 0, 80, 21);
            int x = 296;
            foreach (NumericUpDown nud in new[] { m_nudMin, m_nudMax })
            {
                nud.DecimalPlaces = 6;
                // The limits are opened to the full decimal range so any data minimum or maximum
                // fits without being clamped.
                nud.Minimum = decimal.MinValue;
                nud.Maximum = decimal.MaxValue;
                nud.SetBounds(x, 0, 110, 20);
                x += 116;
            }
            m_nudMin.Value = (decimal)min;
            m_nudMax.Value = (decimal)max;
            // The arrow step is one hundredth of the data range, with a floor so it is never zero.
            // A range of 0 to 50 gives 0.5, and a flat map with min equal to max gives 0.000001.
            m_nudMin.Increment = m_nudMax.Increment = (decimal)Math.Max((max - min) / 100, 1e-6);
            // All three editors re-raise through one event with this bar as sender, so listeners
            // need not know which field changed.
            m_cbColor.SelectedIndexChanged += (s, e) => ColorBarChanged?.Invoke(this, e);
            m_nudMin.ValueChanged += (s, e) => ColorBarChanged?.Invoke(this, e);
            m_nudMax.ValueChanged += (s, e) => ColorBarChanged?.Invoke(this, e);
            Controls.AddRange(new Control[] { m_lblName, m_cbColor, m_nudMin, m_nudMax });
            Size = new Size(530, 24);
        }

        public Color Color { get { return Palette[m_cbColor.SelectedIndex]; } }

        public double Min { get { return (double)m_nudMin.Value; } set { m_nudMin.Value = (decimal)value; } }

        public double Max { get { return (double)m_nudMax.Value; } set { m_nudMax.Value = (decimal)value; } }

        /// <summary>
        /// The colour of a map value: black at Min and for a blank (NaN) pixel, the full colour at Max and above.
        /// </summary>
        public Color GetColor(double value)
        {
            // Example with Min 0, Max 10 and Lime (0,255,0): value 5 gives t 0.5 and colour
            // (0,127,0), since the int cast truncates. Value 15 clamps to t 1, and when Max is not
            // above Min every value gives black.
            double t = (Max > Min) && !double.IsNaN(value) ? Math.Max(0, Math.Min(1, (value - Min) / (Max - Min))) : 0;
            Color c = Color;
            return Color.FromArgb((int)(c.R * t), (int)(c.G * t), (int)(c.B * t));
        }
    }

    /// <summary>
    /// Parameters of the RGB overlay: a colour bar per map, and (when cross-correlating) the offset of each map.
    /// </summary>
    public class ControlColorMix : ControlParameters
    {
        /// <summary>
        /// Names are added to the combo box in declaration order, so the selected index equals the
        /// enum value; Mode depends on this.
        /// </summary>
        public enum OffsetMode { Auto, Manual, None }

        private FlowLayoutPanel m_pnlColors = new FlowLayoutPanel();
        private Panel m_pnlOffsets = new Panel();
        private ComboBox m_cbMode = new ComboBox();
        private Label m_lblMessage = new Label();
        private List<ControlRGBColorBar> m_colorBars = new List<ControlRGBColorBar>();
        private Dictionary<object, ControlRGBColorBar> m_colorBarsByRef = new Dictionary<object, ControlRGBColorBar>();
        private List<NumericUpDown[]> m_offsets = new List<NumericUpDown[]>();
        private bool m_isAutoOffsetEnabled = true;
        private bool m_updating = false;

        public ControlColorMix()
        {
            BackColor = Color.White;
            m_pnlColors.FlowDirection = FlowDirection.TopDown;
            m_pnlColors.AutoSize = true;
            m_pnlColors.Dock = DockStyle.Top;
            m_pnlOffsets.Dock = DockStyle.Top;
            m_pnlOffsets.Height = 24;
            m_cbMode.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbMode.Items.AddRange(Enum.GetNames(typeof(OffsetMode)));
            // Set before the handler is attached, so no update fires during construction.
            m_cbMode.SelectedIndex = (int)OffsetMode.None;
            m_cbMode.SetBounds(3, 0, 90, 21);
            m_cbMode.SelectedIndexChanged += m_cbMode_SelectedIndexChanged;
            m_pnlOffsets.Controls.Add(m_cbMode);
            m_lblMessage.Dock = DockStyle.Top;
            m_lblMessage.ForeColor = Color.DarkRed;
            m_lblMessage.AutoSize = true;
            Controls.AddRange(new Control[] { m_lblMessage, m_pnlOffsets, m_pnlColors });
            AutoSize = true;
        }

        public OffsetMode Mode
        {
            get { return (OffsetMode)m_cbMode.SelectedIndex; }
            set { m_cbMode.SelectedIndex = (int)value; }
        }

        /// <summary>
        /// When false, choosing Auto in the mode box is turned into Manual by the selection
        /// handler.
        /// </summary>
        public bool IsAutoOffsetEnabled
        {
            get { return m_isAutoOffsetEnabled; }
            set { m_isAutoOffsetEnabled = value; }
        }

        public bool ShowOffsetControls
        {
            get { return m_pnlOffsets.Visible; }
            set { m_pnlOffsets.Visible = value; }
        }

        public string Message
        {
            get { return m_lblMessage.Text; }
            // Assigning null hides the label; any string, even an empty one, shows it.
            set { m_lblMessage.Text = value; m_lblMessage.Visible = value != null; }
        }

        /// <summary>
        /// Makes one colour bar per input map, in red, green, blue order.
        /// </summary>
        public void LoadRGBControls(PlugInDataCollection input)
        {
            // Old bars are removed from the panel, list and lookup before rebuilding, so the bars
            // match only the latest input.
            m_pnlColors.Controls.Clear();
            m_colorBars.Clear();
            m_colorBarsByRef.Clear();
            foreach (PlugInData2D data in input)
            {
                var bar = new ControlRGBColorBar(data, m_colorBars.Count);
                bar.ColorBarChanged += (s, e) => FireUpdateParameters();
                m_colorBars.Add(bar);
                // A later map with the same Reference replaces the earlier entry here, while both
                // stay in the list and the panel.
                m_colorBarsByRef[data.Reference] = bar;
                m_pnlColors.Controls.Add(bar);
            }
        }

        public ControlRGBColorBar GetColorBar(object reference)
        {
            // Throws KeyNotFoundException for a reference not loaded by the last LoadRGBControls.
            return m_colorBarsByRef[reference];
        }

        /// <summary>
        /// Makes an X/Y offset pair per map, labelled with the map names.
        /// </summary>
        public void SetOffsetLabels(IEnumerable<string> names)
        {
            foreach (var pair in m_offsets)
                foreach (Control c in pair) m_pnlOffsets.Controls.Remove(c);
            // Removing every Label clears the old map names but keeps the mode combo box, which is
            // not a Label.
            foreach (Control c in m_pnlOffsets.Controls.OfType<Label>().ToList()) m_pnlOffsets.Controls.Remove(c);
            m_offsets.Clear();
            // Rows start below the mode box at 24 pixels each, and the panel grows to fit them:
            // three names give a height of 96.
            int y = 24;
            foreach (string name in names)
            {
                var label = new Label { Text = name };
                label.SetBounds(3, y + 3, 200, 13);
                var pair = new[] { new NumericUpDown(), new NumericUpDown() };
                for (int i = 0; i < 2; i++)
                {
                    pair[i].DecimalPlaces = 3;
                    pair[i].Minimum = -100000;
                    pair[i].Maximum = 100000;
                    pair[i].SetBounds(210 + 96 * i, y, 90, 20);
                    // Values written by SetOffsets run with m_updating set, so they do not fire an
                    // update for each field.
                    pair[i].ValueChanged += (s, e) => { if (!m_updating) FireUpdateParameters(); };
                    // New fields take the current mode's editable state; the mode handler changes
                    // it later.
                    pair[i].Enabled = Mode == OffsetMode.Manual;
                }
                m_pnlOffsets.Controls.Add(label);
                m_pnlOffsets.Controls.AddRange(pair);
                m_offsets.Add(pair);
                y += 24;
            }
            m_pnlOffsets.Height = y;
        }

        public void SetOffsets(IEnumerable<PointF> offsets)
        {
            m_updating = true;
            try
            {
                int i = 0;
                // Offsets beyond the number of rows are ignored, and rows past the end of offsets
                // keep their values. A value outside ±100000 makes NumericUpDown throw, and
                // finally still clears m_updating.
                foreach (PointF p in offsets.Take(m_offsets.Count))
                {
                    m_offsets[i][0].Value = (decimal)p.X;
                    m_offsets[i++][1].Value = (decimal)p.Y;
                }
            }
            finally { m_updating = false; }
        }

        public IEnumerable<PointF> GetOffsetsUm()
        {
            // ToArray takes a snapshot in row order, which is the order the names were given to
            // SetOffsetLabels.
            return m_offsets.Select(pair => new PointF((float)pair[0].Value, (float)pair[1].Value)).ToArray();
        }

        private void m_cbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting Mode here raises this handler again with Manual, and that inner call enables
            // the fields and fires the update. The return stops this outer call from doing both a
            // second time.
            if (Mode == OffsetMode.Auto && !m_isAutoOffsetEnabled)
            {
                Mode = OffsetMode.Manual;
                return;
            }
            foreach (var pair in m_offsets)
                foreach (Control c in pair) c.Enabled = Mode == OffsetMode.Manual;
            FireUpdateParameters();
        }
    }
}
