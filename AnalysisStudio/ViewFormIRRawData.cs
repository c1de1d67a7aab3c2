/*
 * Shows IR spectra as a colored height map, with time on the X axis and wavenumber on the Y axis,
 * next to a color bar and a palette chooser. The constructor wires the load, resize and Z-range
 * events. Load sets the axis units and limits, lays out the controls and fills the palette list,
 * and choosing a palette recolors the plot. LoadDeflectionData or LoadFFTData replaces the shown
 * map and recolors it, and changing the Z range rescales the color bar axis and recolors every
 * map. If data is loaded before Load runs, Load overwrites its Y limits with the 0 to 4000
 * defaults.
 */
using System;
using System.Windows.Forms;

namespace AnalysisStudio
{
    public partial class ViewFormIRRawData : Form
    {
        public ViewFormIRRawData()
        {
            InitializeComponent();

            Load += ViewFormIRRawData_Load;
            Resize += ViewFormIRRawData_Resize;

            m_tbZRange.ValueUpdated += m_tbZRange_ValueUpdated;
        }

        /// <summary>
        /// Lays the controls out from right to left, so the order matters: the color bar's position
        /// depends on the group box, and the plot width depends on the color bar. For example, a
        /// client width of 704 puts the group box at 583 and the color bar at 583 - 49 - 10 = 524.
        /// </summary>
        private void AdjustControls()
        {
            m_gbView.Left = ClientRectangle.Width - m_gbView.Width - 5;
            m_colorBar.Height = ClientRectangle.Height - 10;
            m_colorBar.Left = m_gbView.Left - m_colorBar.Width - 10;

            m_plot.Height = ClientRectangle.Height - 10;
            m_plot.Width = m_colorBar.Left;
        }

        private void ViewFormIRRawData_Load(object sender, EventArgs e)
        {
            // set units
            m_plot.X.SetUnits(Lorvovia.Metric.Metric.TIME, Lorvovia.Metric.Prefix.MICRO);
            m_plot.X.Min.String = "0 us";
            m_plot.X.Max.String = "50 us";

            m_plot.Y.SetUnits(Lorvovia.Metric.Metric.WAVENUMBER, Lorvovia.Metric.Prefix.CENTI);
            m_plot.Y.Min.String = "0 cm^-1";
            m_plot.Y.Max.String = "4000 cm^-1";

            m_plot.Z.SetUnits(Lorvovia.Metric.Metric.LENGTH, Lorvovia.Metric.Prefix.NONE);
            m_plot.Z.Min.Value = -10;
            m_plot.Z.Max.Value = 10;

            m_colorBar.C.SetUnits(Lorvovia.Metric.Metric.LENGTH, Lorvovia.Metric.Prefix.NONE);
            m_colorBar.C.Min.Value = -10;
            m_colorBar.C.Max.Value = 10;

            // LoadPaletteOptions selects the first palette, which raises SelectedIndexChanged and
            // colors any height maps already present.
            AdjustControls();
            LoadPaletteOptions();

            m_plot.Reset();
            m_colorBar.Reset();
        }

        private void ViewFormIRRawData_Resize(object sender, EventArgs e)
        {
            AdjustControls();
        }

        /// <summary>
        /// Allows you to load a scan into the form
        /// </summary>
        public void LoadDeflectionData(IRDocSpectra spectra)
        {
            // Wavenumbers are divided by 100 before they become the Y limits, so a stored end
            // value of 400000 shows as 4000 on the axis.
            m_plot.Y.Min.Value = spectra.StartWavenumber / 100;
            m_plot.Y.Max.Value = spectra.EndWavenumber / 100;

            // Clearing first keeps only one map on the plot, and UpdateColors colors it before
            // Reset redraws.
            m_plot.ClearHeightMaps();

            m_plot.HeightMaps.Add(spectra.DeflectionMap.AsPlotHeightMap());
            UpdateColors();

            m_plot.Reset();
        }

        public void LoadFFTData(IRDocSpectra spectra)
        {
            m_plot.Y.Min.Value = spectra.StartWavenumber / 100;
            m_plot.Y.Max.Value = spectra.EndWavenumber / 100;

            m_plot.ClearHeightMaps();

            m_plot.HeightMaps.Add(spectra.FFTMap.AsPlotHeightMap());
            UpdateColors();

            m_plot.Reset();
        }

        /// <summary>
        /// Loads palette names into the form from the palette folder
        /// on the computer.
        /// </summary>
        public void LoadPaletteOptions()
        {
            string folder = Program.PaletteFolder;

            m_cbPalette.Items.Clear();

            if (System.IO.Directory.Exists(folder))
            {
                foreach (string file in System.IO.Directory.GetFiles(folder))
                {
                    // The extension test uses the lowercased path so that names such as ".PNG"
                    // also match. Dropping the last four characters turns "rainbow.png" into the
                    // list entry "rainbow".
                    string fileLower = file.ToLower();
                    if (fileLower.EndsWith(".png") || fileLower.EndsWith(".jpg") ||
                        fileLower.EndsWith(".bmp") || fileLower.EndsWith(".gif") || fileLower.EndsWith(".tif"))
                    {
                        string name = Program.FileName(file);
                        if (name.Length > 4)
                        {
                            string textName = name.Substring(0, name.Length - 4);
                            m_cbPalette.Items.Add(textName);
                        }
                    }
                }
            }

            // Setting index 0 raises SelectedIndexChanged, which loads that palette. With an empty
            // list the assignment throws, and the catch leaves no palette selected.
            try
            {
                m_cbPalette.SelectedIndex = 0;
            }
            catch { }
        }

        /// <summary>
        /// Loads a specific palette.
        /// </summary>
        public void LoadPalette(string palette)
        {
            string folder = Program.PaletteFolder;
            if (System.IO.Directory.Exists(folder))
            {
                // Here any file in the folder can match, not just images. If two files share a
                // base name, such as "a.png" and "a.bmp", each one is applied in turn and the last
                // one stays.
                foreach (string file in System.IO.Directory.GetFiles(folder))
                {
                    string name = Program.FileName(file);
                    if (name.Length > 4)
                    {
                        name = name.Substring(0, name.Length - 4);
                    }

                    if (name == palette)
                    {
                        m_colorBar.PaletteFile = file;
                        m_colorBar.UpdateColors(0.5, 0.5);
                        UpdateColors();
                    }
                }
            }
        }

        /// <summary>
        /// When data changes, or color bar limits change, this updates all containers colors
        /// accordingly.
        /// </summary>
        public void UpdateColors()
        {
            foreach (Lorvovia.Plot.PlotObjectHeightMap container in m_plot.HeightMaps)
            {
                UpdateColors(container);
            }

            m_plot.Reset();
        }

        public void UpdateColors(Lorvovia.Plot.PlotObjectHeightMap heightMap)
        {
            if (heightMap != null)
            {
                // Maps each value into 0 to 1 as (value + range/2) / range, clamped at both ends.
                // With a range of 20: -10 gives 0, 0 gives 0.5, 10 gives 1, and 15 gives 1.25,
                // which is clamped to 1.
                double range = m_tbZRange.Value;
                double scale = 1 / range;
                double offset = range / 2.0;

                int length = heightMap.Data.Length;
                System.Drawing.Color[] colorBuffer = new System.Drawing.Color[length];

                for (int i = 0; i < length; i++)
                {
                    double value = scale * (heightMap.Data[i] + offset);
                    value = Math.Min(1, Math.Max(0, value));
                    colorBuffer[i] = m_colorBar.GetColor(value);
                }
                heightMap.UpdateColorBuffer(colorBuffer);
            }
        }

        public void UpdateZRange()
        {
            // Half the range is used as symmetric limits, which match the color mapping in
            // UpdateColors; a range of 20 gives an axis from -10 to 10. The metric and prefix are
            // copied so the color bar axis uses the text box's units.
            double value = m_tbZRange.Value / 2.0;

            m_colorBar.Axis.Min.Metric = m_tbZRange.Metric;
            m_colorBar.Axis.Min.Prefix = m_tbZRange.Prefix;
            m_colorBar.Axis.Min.Value = -value;

            m_colorBar.Axis.Max.Metric = m_tbZRange.Metric;
            m_colorBar.Axis.Max.Prefix = m_tbZRange.Prefix;
            m_colorBar.Axis.Max.Value = value;

            m_colorBar.Reset();
            UpdateColors();
        }

        private void m_btnView2D_Click(object sender, EventArgs e)
        {

        }

        private void m_btnView3D_Click(object sender, EventArgs e)
        {

        }

        private void m_cbPalette_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadPalette(m_cbPalette.Text);
        }

        private void m_tbZRange_ValueUpdated()
        {
            UpdateZRange();
        }
    }
}
