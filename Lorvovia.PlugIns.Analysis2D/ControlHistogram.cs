/*
 * Two WinForms pieces for the histogram of a 2D map. ControlHistogramParameters holds the bin
 * count and either an automatic range or a typed minimum and maximum, and it calls
 * FireUpdateParameters on each change and once on Load. ControlDataHistogram takes the masked map,
 * counts its selected non-NaN values into equal-width bins and plots the counts. Each of its
 * setters stores its value and redraws at once, and nothing is drawn until setData has supplied a
 * map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Lorvovia.Controls;
using Lorvovia.Metric;
using NationalInstruments.UI;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// Parameters of the histogram: the number of bins and the value range (automatic, or from min to max).
    /// </summary>
    public class ControlHistogramParameters : ControlParameters
    {
        /// <summary>
        /// Public, and kept in step with the bins box by its ValueChanged handler.
        /// </summary>
        public int m_iBinCount = 200;

        private Label m_lblBins = new Label();
        private NumericUpDown m_nudBins = new NumericUpDown();
        private CheckBox m_cbAutomatic = new CheckBox();
        private Label m_lblRange = new Label();
        private TextBox m_tbMin = new TextBox();
        private TextBox m_tbMax = new TextBox();
        private DataValue m_min = new DataValue("0");
        private DataValue m_max = new DataValue("1");

        public ControlHistogramParameters()
        {
            BackColor = System.Drawing.Color.White;
            m_lblBins.Text = "Bins";
            m_lblBins.SetBounds(3, 0, 80, 13);
            m_nudBins.Minimum = 1;
            m_nudBins.Maximum = 100000;
            m_nudBins.Value = m_iBinCount;
            m_nudBins.SetBounds(3, 16, 80, 20);
            m_nudBins.ValueChanged += (s, e) => { m_iBinCount = (int)m_nudBins.Value; FireUpdateParameters(); };
            m_cbAutomatic.Text = "Automatic range";
            m_cbAutomatic.Checked = true;
            m_cbAutomatic.SetBounds(90, 16, 120, 20);
            // The min and max boxes can be edited only while the range is not automatic; they
            // start disabled to match the checked box.
            m_cbAutomatic.CheckedChanged += (s, e) => { m_tbMin.Enabled = m_tbMax.Enabled = !Automatic; FireUpdateParameters(); };
            m_lblRange.Text = "Min, Max";
            m_lblRange.SetBounds(215, 0, 200, 13);
            int x = 215;
            foreach (TextBox tb in new[] { m_tbMin, m_tbMax })
            {
                tb.Enabled = false;
                tb.SetBounds(x, 16, 100, 20);
                tb.Validated += m_tbRange_Validated;
                x += 106;
            }
            Controls.AddRange(new Control[] { m_lblBins, m_nudBins, m_cbAutomatic, m_lblRange, m_tbMin, m_tbMax });
            Size = new System.Drawing.Size(430, 40);
            Load += (s, e) => FireUpdateParameters();   // the plug-in fills in the range in the map's units
        }

        public bool Automatic
        {
            get { return m_cbAutomatic.Checked; }
            set { m_cbAutomatic.Checked = value; }
        }

        public DataValue min
        {
            get { return m_min; }
            // The given object itself is kept, and text typed later is parsed into it, so the
            // caller's DataValue changes too.
            set { m_min = value; m_tbMin.Text = value.String; }
        }

        public DataValue max
        {
            get { return m_max; }
            set { m_max = value; m_tbMax.Text = value.String; }
        }

        private void m_tbRange_Validated(object sender, EventArgs e)
        {
            try
            {
                m_min.String = m_tbMin.Text;   // a number typed without units is in the units shown
                // Min is parsed before max, so a bad max still leaves the new min in place; either
                // failure skips FireUpdateParameters and shows the message instead.
                m_max.String = m_tbMax.Text;
                FireUpdateParameters();
            }
            catch (Exception ex)
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(ex.Message, "Histogram range");
            }
        }
    }

    /// <summary>
    /// The histogram graph of a 2D map's selected (unmasked) values.
    /// </summary>
    public class ControlDataHistogram : ControlTAGraph
    {
        private PlugInData2DMasked m_data;
        private int m_bins = 200;
        private bool m_autoX = true;
        private double m_min, m_max;
        private DataUnit m_units = new DataUnit();
        private WaveformPlot m_plot = new WaveformPlot();

        public DataUnit Units
        {
            get { return m_units; }
            set { m_units = value; }
        }

        /// <summary>
        /// The lower end of the range, as a value in SI units.
        /// </summary>
        public DataValue XMin { get { return ToDataValue(m_min); } }

        public DataValue XMax { get { return ToDataValue(m_max); } }

        public void setData(PlugInData2DMasked data)
        {
            m_data = data;
            UpdateHistogram();
        }

        public void setNumBins(int bins)
        {
            // Fewer than one bin is raised to one, which keeps the width division and the counts
            // array valid.
            m_bins = Math.Max(1, bins);
            UpdateHistogram();
        }

        public void enableAutoXAxis()
        {
            m_autoX = true;
            UpdateHistogram();
        }

        /// <summary>
        /// Sets the range, in the map's Z units.
        /// </summary>
        public void setXMinMax(double min, double max)
        {
            // A manual range turns automatic ranging off until enableAutoXAxis is called.
            m_autoX = false;
            m_min = min;
            m_max = max;
            UpdateHistogram();
        }

        private DataValue ToDataValue(double value)
        {
            // A new DataUnit is built on each call, so callers cannot change m_units through the
            // returned value.
            return new DataValue { Units = new DataUnit(m_units.Metric, m_units.Prefix), Value = DataValue.Convert(value, Prefix.NONE, m_units.Prefix) };
        }

        private void UpdateHistogram()
        {
            if (m_data == null)
                return;

            // The mask and the data are indexed [column][row]; only points that are unmasked and
            // not NaN are counted.
            bool[][] mask = m_data.GetMask();
            List<double> values = new List<double>();
            for (int c = 0; c < m_data.Columns; c++)
                for (int r = 0; r < m_data.Rows; r++)
                    if (mask[c][r] && !double.IsNaN(m_data.Data[c][r]))
                        values.Add(m_data.Data[c][r]);

            // When there are no values to count, the previous range stays and every count is zero.
            if (m_autoX && values.Count > 0)
            {
                m_min = values.Min();
                m_max = values.Max();
            }

            // A zero width, when all values are equal or min equals max, sends every value in
            // range to bin 0.
            double width = (m_max - m_min) / m_bins;
            double[] counts = new double[m_bins];
            foreach (double v in values)
            {
                if (v < m_min || v > m_max)
                    continue;
                // Values outside a manual range are dropped above. For example, a range of 0 to 10
                // with 5 bins gives a width of 2: a value of 3 falls in bin 1, and 10 computes bin
                // 5, which the clamp below moves to the last bin.
                int bin = width > 0 ? (int)((v - m_min) / width) : 0;
                counts[Math.Min(bin, m_bins - 1)]++;
            }

            // The plot is added once and then reused, so later updates replace its data instead of
            // adding plots.
            if (!Plots.Contains(m_plot))
                Plots.Add(m_plot);
            // X starts at the centre of the first bin and steps by the bin width, so each count is
            // drawn at its bin's centre.
            m_plot.PlotY(counts, m_min + width / 2, width);
        }
    }
}
