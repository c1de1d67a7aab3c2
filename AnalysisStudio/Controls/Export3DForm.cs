/*
 * Displays one or two height maps in a hosted 3D view and exports the view as a PNG. SetMaps
 * accepts either PlugInData2D items, converted with ToHeightMap, or prepared maps plus a colormap
 * that supplies the palette and offset. The first map is the surface and an optional second map
 * colors it. An overlay that differs in size or resolution must enclose the surface; the part
 * lying under the surface is resampled onto the surface grid by ExtractROIFromColorOverlay. The
 * same resampling runs again whenever the view reports a new overlay offset. View and window
 * settings are loaded from the registry at construction and saved when the form closes.
 */
using Lorvovia.AXD;
using Lorvovia.Metric;
using Lorvovia.PlugIns.Analysis2D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.Controls;
using System.Windows.Media.Media3D;

namespace AnalysisStudio.Controls
{
    public partial class Export3DForm : Form, IRegistryPersistence
    {
        private string m_palette;
        /// <summary>
        /// Stored as a fraction: a DefaultOffset of 25 becomes 0.25.
        /// </summary>
        private double m_offsetPercent;
        HeightMap m_hmap;
        /// <summary>
        /// The full overlay is kept unresampled so that each offset change resamples from the
        /// original data; with a single map it is the same object as m_hmap.
        /// </summary>
        HeightMap m_colorOverlay;

        public Export3DForm()
        {
            InitializeComponent();
            // This must run after InitializeComponent because it writes into m_view's controls and
            // canvas.
            RegistryRestoreState();
            m_view.ColorOverlayOffsetChanged += m_view_ColorOverlayOffsetChanged;
        }

        public void SetMaps(IEnumerable<PlugInData2D> maps)
        {
            // The last item supplies the palette and offset, so with two items the overlay's
            // settings are used. An empty sequence fails in ElementAt before the count check in
            // the other overload is reached.
            SetMaps(maps.Select(ToHeightMap), maps.ElementAt(maps.Count() - 1));
        }

        public void SetMaps(IEnumerable<HeightMap> _maps, PlugInData2D colormap)
        {
            HeightMap[] maps = _maps.ToArray();

            // Only one or two maps are accepted; any other count throws.
            if (maps == null || maps.Count() < 1)
            {
                throw new Exception("No image to render.");
            }
            else if (maps.Count() > 2)
            {
                throw new Exception("Too many images selected for 3D rendering.");
            }

            m_hmap = maps.ElementAt(0); //height map must be first in list

            m_palette = colormap.DefaultPalette;
            m_offsetPercent = colormap.DefaultOffset / 100.0;

            if (1 == maps.Count())
            {
                // With a single map, the surface is colored by its own heights.
                m_colorOverlay = m_hmap;
                m_view.SetData(m_hmap, m_colorOverlay, m_palette, m_offsetPercent);
                
            }
            else if (2 == maps.Count())
            {
                m_colorOverlay = maps.ElementAt(1);

                HeightMap cmap = m_colorOverlay;

                double hs_x = m_hmap.Size.X;
                double hs_y = m_hmap.Size.Y;
                double hm_x = m_colorOverlay.Size.X;
                double hm_y = m_colorOverlay.Size.Y;

                SizeInt hres = m_hmap.Resolution;
                SizeInt cres = m_colorOverlay.Resolution;

                // When size and resolution match exactly, the overlay is passed to the view
                // unchanged.
                if (hs_x != hm_x || hs_y != hm_y || hres.X != cres.X || hres.Y != cres.Y)
                {
                    // Bounds are derived from the centre position and the size; for example,
                    // Position.X 50 with Size.X 100 gives 0 to 100.
                    double hrx0 = m_hmap.Position.X - m_hmap.Size.X * 0.5;
                    double hrx1 = m_hmap.Position.X + m_hmap.Size.X * 0.5;
                    double hry0 = m_hmap.Position.Y - m_hmap.Size.Y * 0.5;
                    double hry1 = m_hmap.Position.Y + m_hmap.Size.Y * 0.5;

                    double crx0 = m_colorOverlay.Position.X - m_colorOverlay.Size.X * 0.5;
                    double crx1 = m_colorOverlay.Position.X + m_colorOverlay.Size.X * 0.5;
                    double cry0 = m_colorOverlay.Position.Y - m_colorOverlay.Size.Y * 0.5;
                    double cry1 = m_colorOverlay.Position.Y + m_colorOverlay.Size.Y * 0.5;

                    // The overlay must enclose the surface, and shared edges are allowed.
                    bool colorOverlayExists = crx0 <= hrx0 && hrx1 <= crx1 &&
                                              cry0 <= hry0 && hry1 <= cry1;

                    // An offset is allowed only when the overlay extends strictly beyond the
                    // surface on all four sides, so there is room to slide it.
                    bool allowOffset = crx0 <  hrx0 && hrx1 <  crx1 &&
                                       cry0 <  hry0 && hry1 <  cry1;

                    if (!colorOverlayExists)
                        throw new Exception("3D color overlay requires image maps of the same size, or for the height map to be bounded by the color overlay.");

                    m_view.IsColorOverlayOffsetEnabled = allowOffset;

                    // The first resampling uses a zero offset; later offsets arrive through
                    // m_view_ColorOverlayOffsetChanged.
                    cmap = ExtractROIFromColorOverlay(m_hmap, m_colorOverlay);
                }
                m_view.SetData(m_hmap, cmap, m_palette, m_offsetPercent);
            }

        }

        /// <summary>
        /// Builds a HeightMap centred on the midpoint of the data's Min/Max range, with the extent
        /// as its size. Data is indexed [column][row] and copied into Samples at k * Columns + j;
        /// with 4 columns, row 2, column 1 lands at index 9.
        /// </summary>
        private static HeightMap ToHeightMap(PlugInData2D data2D)
        {
            HeightMap map = new HeightMap();

            double width = data2D.MaxX - data2D.MinX;
            double height = data2D.MaxY - data2D.MinY;

            map.DataChannel = data2D.DataType;
            map.Label = data2D.Name;
            map.Size.X = width;
            map.Size.Y = height;
            map.Position.X = 0.5 * (data2D.MinX + data2D.MaxX);
            map.Position.Y = 0.5 * (data2D.MinY + data2D.MaxY);
            map.Position.Z = 0;
            map.Resolution.X = data2D.Columns;
            map.Resolution.Y = data2D.Rows;
            map.Rotation.Yaw = 0;
            map.Rotation.Pitch = 0;
            map.Rotation.Roll = 0;
            map.Units = DataUnit.GetMetricString(DataUnit.GetMetric(data2D.MetricZ));
            map.UnitPrefix = DataUnit.GetPrefixString(DataUnit.GetPrefix(data2D.MetricZ));
            map.ZMax = data2D.DefaultZRange;
            map.TimeStamp = data2D.TimeStamp;
            map.DriftCorrectionX = data2D.DriftCorrectionX;
            map.DriftCorrectionY = data2D.DriftCorrectionY;

            map.Samples = new float[map.Rows * map.Columns];
            for (int j = 0; j < map.Columns; j++)
            {
                for (int k = 0; k < map.Rows; k++)
                {
                    map.Samples[k * map.Columns + j] = (float)data2D.Data[j][k];
                }
            }
            return map;
        }

        /// <summary>
        /// Resamples the overlay onto the grid of roi by taking, for each roi sample, the overlay
        /// sample under that point, with indices truncated. The sampling window is shifted by the
        /// given offset. Points that fall outside the overlay become 0. All results are then
        /// shifted so that the minimum is 0.
        /// </summary>
        private HeightMap ExtractROIFromColorOverlay(HeightMap roi, 
                                                     HeightMap colorOverlayMap, 
                                                     double offsetColorOverlayX_Microns = 0.0, 
                                                     double offsetColorOverlayY_Microns = 0.0)
        {
            if (roi == null || colorOverlayMap == null)
                throw new ArgumentNullException();

            bool identicalMaps = (roi.Size == colorOverlayMap.Size && roi.Resolution == colorOverlayMap.Resolution);

            if (identicalMaps) 
                return colorOverlayMap;


            //determine if the parameters of the height input map and the color overlay map match.  
            //if they do not, then extract the relevant ROI from the color overlay based on the 
            //height map's parameters

            int rcols = roi.Columns;
            // This guard prevents a division by zero when roi has no columns.
            double invRcols = rcols != 0 ? 1.0 / rcols : 0.0;

            // These are the physical width and height of one roi sample; for example, a size of
            // 100 over 50 columns gives 2 per column.
            double rx = roi.Size.X / roi.Columns;
            double ry = roi.Size.Y / roi.Rows;

            int ccols = colorOverlayMap.Columns;
            // These give overlay samples per unit length; for example, 200 columns over a width of
            // 100 gives 2. A zero size yields 0 instead of a division by zero.
            double invSampleCol_Per_umX = colorOverlayMap.Size.X != 0 ? colorOverlayMap.Columns / colorOverlayMap.Size.X : 0.0;
            double invSampleRow_Per_umY = colorOverlayMap.Size.Y != 0 ? colorOverlayMap.Rows / colorOverlayMap.Size.Y : 0.0;

            double roi_minX = roi.Position.X - roi.Size.X * 0.5;
            double roi_maxY = roi.Position.Y + roi.Size.Y * 0.5;
            double roi_sizeX = roi.Size.X;
            double roi_sizeY = roi.Size.Y;

            //offset the ROI location by the color overlay offset
            roi_minX -= offsetColorOverlayX_Microns;
            // Subtracting the offset moves the sampled window, so the overlay appears shifted by
            // plus the offset on the surface.
            roi_maxY -= offsetColorOverlayY_Microns;

            double col_minX = colorOverlayMap.Position.X - colorOverlayMap.Size.X * 0.5;
            double col_maxX = colorOverlayMap.Position.X + colorOverlayMap.Size.X * 0.5;
            double col_minY = colorOverlayMap.Position.Y - colorOverlayMap.Size.Y * 0.5;
            double col_maxY = colorOverlayMap.Position.Y + colorOverlayMap.Size.Y * 0.5;

            float[] samples = new float[roi.Samples.Length];
            double xwalk = 0;
            double ywalk = 0;
            int idx = 0;
            float minMax = float.MaxValue;
            float maxMax = 1.0f;
            for (int i = 0; i < samples.Length; i++)
            {
                // Sample i lies in column i % rcols and row i / rcols. With rcols 50, i = 120
                // gives column 20 and row 2, so x = roi_minX + 20·rx and y = roi_maxY − 2·ry.
                xwalk = roi_minX + rx * (i % rcols);
                ywalk = roi_maxY - ry * (int)(i * invRcols);

                // The right and bottom edges are excluded, which keeps the computed column and row
                // below the overlay's Columns and Rows.
                if (xwalk < col_minX || xwalk >= col_maxX || ywalk <= col_minY || ywalk > col_maxY)
                    samples[i] = 0;
                else
                {
                    // The row is measured down from the overlay's top edge and the column right
                    // from its left edge. For example, 3 units below the top at 2 rows per unit
                    // gives row 6.
                    idx = ((int)((col_maxY - ywalk) * invSampleRow_Per_umY)) * ccols + (int)((xwalk - col_minX) * invSampleCol_Per_umX);
                    samples[i] = colorOverlayMap.Samples[idx];
                }

                // maxMax starts at 1, so the final range is at least 1 − minMax. For samples
                // between 0.2 and 0.5, ZMax becomes 1 − 0.2 = 0.8.
                maxMax = Math.Max(maxMax, samples[i]);
                minMax = Math.Min(minMax, samples[i]);
            }

            //shift range to start at 0.
            for (int i = 0; i < samples.Length; i++)
            {
                // Every sample is shifted down by the minimum so that the range starts at 0;
                // zero-filled outside points count toward that minimum.
                samples[i] = samples[i] - minMax;
            }
            maxMax -= minMax;

            // The result takes its geometry from roi and its descriptive fields from the overlay.
            // Its position is moved by minus the offset, the same as the sampling window.
            return new HeightMap
            {
                DataChannel = colorOverlayMap.DataChannel,
                Label = colorOverlayMap.Label,
                Units = colorOverlayMap.Units,
                UnitPrefix = colorOverlayMap.UnitPrefix,
                TimeStamp = colorOverlayMap.TimeStamp,
                DriftCorrectionX = colorOverlayMap.DriftCorrectionX,
                DriftCorrectionY = colorOverlayMap.DriftCorrectionY,
                Size = { X = roi.Size.X, Y = roi.Size.Y }, //prioritize positional details from height map, over image overlay map since these are user input
                Position = { X = roi.Position.X - offsetColorOverlayX_Microns, Y = roi.Position.Y - offsetColorOverlayY_Microns, Z = roi.Position.Z },
                Resolution = { X = roi.Resolution.X, Y = roi.Resolution.Y },
                ZMax = maxMax,
                Rotation = { Yaw = roi.Rotation.Yaw, Pitch = roi.Rotation.Pitch, Roll = roi.Rotation.Roll },
                Samples = samples
            };
        }

        private void Export3DForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // State is saved before the view is disposed because saving reads values from m_view.
            RegistrySaveState();
            m_view.Dispose();
        }

        private void m_view_ResizeRequested(int newWidth, int newHeight)
        {
            // The form grows or shrinks by the difference between the requested size and the
            // current host size; for example, a host 1045 wide with 1200 requested widens the form
            // by 155.
            int newFormWidth = this.Width + (newWidth - elementHost1.Width);
            int newFormHeight = this.Height + (newHeight - elementHost1.Height);
            Size = new System.Drawing.Size(newFormWidth, newFormHeight);
        }

        void m_view_ColorOverlayOffsetChanged(object sender, System.EventArgs e)
        {
            // Before SetMaps has run there is nothing to resample.
            if (m_hmap == null || m_colorOverlay == null)
                return;

            double offsetX = m_view.ColorOverlayOffsetX_Microns;
            double offsetY = m_view.ColorOverlayOffsetY_Microns;
            // Resampling always starts from the full overlay with the absolute offset, so offsets
            // do not add up across events.
            HeightMap cmap = ExtractROIFromColorOverlay(m_hmap, m_colorOverlay, offsetX, offsetY);
            m_view.SetData(m_hmap, cmap, m_palette, m_offsetPercent);
        }

        private void m_btnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.FileName = "3d view";
            sfd.Filter = "PNG Image (*.png)|*.png";
            sfd.DefaultExt = ".png";
            sfd.FilterIndex = 1;

            DialogResult result = sfd.ShowDialog(this);
            // If the dialog is cancelled, nothing is exported.
            if (result != System.Windows.Forms.DialogResult.OK)
                return;


            m_view.ExportImage(sfd.FileName);

        }

        public void RegistrySaveState()
        {
            try
            {
                // CreateSubKey opens the key under HKEY_CURRENT_USER, or creates it if it does not
                // exist.
                using (Microsoft.Win32.RegistryKey savekey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\3D View"))
                {
                    // Spin, pitch and zoom are saved from the canvas but restored into the sliders
                    // on m_controls.
                    Program.RegSet(savekey, "Spin", m_view.m_canvas.Spin);
                    Program.RegSet(savekey, "Pitch", m_view.m_canvas.Pitch);
                    Program.RegSet(savekey, "Zoom", m_view.m_canvas.Zoom);
                    Program.RegSet(savekey, "SizeX", m_view.m_canvas.GetWidth);
                    Program.RegSet(savekey, "SizeY", m_view.m_canvas.GetHeight);
                    Program.RegSet(savekey, "CameraX", m_view.m_canvas.CameraPosition.X);
                    Program.RegSet(savekey, "CameraY", m_view.m_canvas.CameraPosition.Y);
                    Program.RegSet(savekey, "CameraZ", m_view.m_canvas.CameraPosition.Z);
                    Program.RegSet(savekey, "FontSize", m_view.m_controls.FinalFontSize);
                    Program.RegSet(savekey, "ShowAxes", m_view.m_controls.ShowAxes);
                    Program.RegSet(savekey, "ShowColorBar", m_view.m_controls.ShowColorBar);
                    Program.RegSet(savekey, "Shadowing", m_view.m_controls.Shadowing);
                    Program.RegSet(savekey, "ShadowStrength", m_view.m_controls.ShadowStrength);
                    Program.RegSet(savekey, "Azimuth", m_view.m_controls.LightAzimuth);
                    Program.RegSet(savekey, "Elevation", m_view.m_controls.LightElevation);
                    Program.RegSet(savekey, "ExportWidth", m_view.m_controls.ExportWidth);
                    Program.RegSet(savekey, "ExportHeight", m_view.m_controls.ExportHeight);
                    Program.RegSet(savekey, "MaintainRatio", m_view.m_controls.MaintainRatio);
                    Program.RegSet(savekey, "ExportDPI", m_view.m_controls.ExportDPI);
                    Program.RegSet(savekey, "Width", Width);
                    Program.RegSet(savekey, "Height", Height);
                    Program.RegSet(savekey, "Maximized", WindowState == FormWindowState.Maximized);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error Restoring 3D Settings");
            }
        }

        public void RegistryRestoreState()
        {
            try
            {
                using (Microsoft.Win32.RegistryKey savekey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\3D View"))
                {
                    m_view.m_controls.SpinSlider = Program.RegGetDouble(savekey, "Spin", m_view.m_controls.SpinSlider);
                    m_view.m_controls.PitchSlider = Program.RegGetDouble(savekey, "Pitch", m_view.m_controls.PitchSlider);
                    m_view.m_controls.ZoomSlider = Program.RegGetDouble(savekey, "Zoom", m_view.m_controls.ZoomSlider);
                    double storedWidth = Program.RegGetDouble(savekey, "SizeX", m_view.m_canvas.GetWidth);
                    double storedHeight = Program.RegGetDouble(savekey, "SizeY", m_view.m_canvas.GetHeight);
                    // The saved camera position is reused only when the canvas size matches the
                    // size it was saved with; otherwise the camera is reset. Missing camera
                    // coordinates read as 0.
                    if (storedWidth == m_view.m_canvas.GetWidth && storedHeight == m_view.m_canvas.GetHeight)
                        m_view.m_canvas.CameraPosition = new Point3D(
                            Program.RegGetDouble(savekey, "CameraX", 0),
                            Program.RegGetDouble(savekey, "CameraY", 0),
                            Program.RegGetDouble(savekey, "CameraZ", 0));
                    else
                        m_view.m_canvas.ResetCameraPosition();
                    m_view.m_controls.FinalFontSize = Program.RegGetDouble(savekey, "FontSize", m_view.m_controls.FinalFontSize);
                    m_view.m_controls.ShowAxes = Program.RegGetBool(savekey, "ShowAxes", m_view.m_controls.ShowAxes);
                    m_view.m_controls.ShowColorBar = Program.RegGetBool(savekey, "ShowColorBar", m_view.m_controls.ShowColorBar);
                    m_view.m_controls.Shadowing = Program.RegGetBool(savekey, "Shadowing", m_view.m_controls.Shadowing);
                    m_view.m_controls.ShadowStrength = Program.RegGetDouble(savekey, "ShadowStrength", m_view.m_controls.ShadowStrength);
                    m_view.m_controls.LightAzimuth = Program.RegGetDouble(savekey, "Azimuth", m_view.m_controls.LightAzimuth);
                    m_view.m_controls.LightElevation = Program.RegGetDouble(savekey, "Elevation", m_view.m_controls.LightElevation);
                    m_view.m_controls.MaintainRatio = Program.RegGetBool(savekey, "MaintainRatio", m_view.m_controls.MaintainRatio);
                    m_view.m_controls.ExportWidth = Program.RegGetDouble(savekey, "ExportWidth", m_view.m_controls.ExportWidth);
                    m_view.m_controls.ExportHeight = Program.RegGetDouble(savekey, "ExportHeight", m_view.m_controls.ExportHeight);
                    m_view.m_controls.ExportDPI = Program.RegGetDouble(savekey, "ExportDPI", m_view.m_controls.ExportDPI);
                    // Each value falls back to the current setting when nothing is stored. The
                    // form size is restored first, and maximizing is applied afterwards.
                    Size = new System.Drawing.Size(Program.RegGetInt(savekey, "Width", Width), Program.RegGetInt(savekey, "Height", Height));
                    if (Program.RegGetBool(savekey, "Maximized", false))
                        WindowState = FormWindowState.Maximized;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error Storing 3D Settings");
            }
        }
    }
}
