/*
 * Turns a row-major grid of samples into a coloured WPF 3D mesh. SetData stores the height and
 * colour arrays with the grid and map size, BuildSurface lays out the vertices and triangles, and
 * ChangeColor paints a texture by running each colour value through three 256-entry RGB tables. In
 * flat mode an orthographic camera follows left-drag panning and wheel zoom; in 3D mode a
 * perspective camera sits on a sphere around the map centre set by Spin, Pitch and Zoom. The
 * colour centre, colour range, tables and grid size are shared state, so colours update only when
 * ChangeColor runs after any of them change.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using Lorvovia.AXD;

namespace Lorvovia.Controls
{
    /// <summary>
    /// Fixed per canvas: TWOD selects the orthographic camera, mouse panning and zooming, and a
    /// mesh with every z at 0; THREED selects the perspective camera and raises the mesh by height.
    /// </summary>
    public enum Dimensions
    {
        TWOD,
        THREED
    }

    /// <summary>
    /// Shows a height map coloured through a colour table: flat under an orthographic camera that the mouse
    /// pans and zooms (TWOD), or as a surface under a camera that spins and pitches around it (THREED).
    /// </summary>
    public class Control3DCanvas : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Indexed by a colour intensity from 0 to 255; callers may overwrite the entries, but the
        /// surface only shows the change after ChangeColor runs.
        /// </summary>
        public byte[] m_colorTableR = new byte[256];
        public byte[] m_colorTableG = new byte[256];
        public byte[] m_colorTableB = new byte[256];

        private readonly Dimensions m_dimensions;
        private readonly Viewport3D m_viewport = new Viewport3D();
        private readonly ModelVisual3D m_visual = new ModelVisual3D();
        private readonly GeometryModel3D m_surface = new GeometryModel3D();
        private readonly AmbientLight m_ambient = new AmbientLight(Colors.White);
        /// <summary>
        /// Starts black, so until SetLight is called only the white ambient light shines.
        /// </summary>
        private readonly DirectionalLight m_light = new DirectionalLight(Colors.Black, new Vector3D(0, 0, -1));
        private readonly OrthographicCamera m_orthoCamera = new OrthographicCamera(new Point3D(0, 0, 1000), new Vector3D(0, 0, -1), new Vector3D(0, 1, 0), 1);
        /// <summary>
        /// The up vector is +z: the map lies in the x–y plane and heights rise along z.
        /// </summary>
        private readonly PerspectiveCamera m_perspectiveCamera = new PerspectiveCamera(new Point3D(0, 0, 1000), new Vector3D(0, 0, -1), new Vector3D(0, 0, 1), 45);

        /// <summary>
        /// Both arrays are row-major, with m_cols samples per row; m_colors falls back to m_heights
        /// when no colour map is given.
        /// </summary>
        private float[] m_heights, m_colors;
        private int m_rows, m_cols;
        private double m_sizeX = 1, m_sizeY = 1, m_xOffset, m_yOffset;
        /// <summary>
        /// A range of 0 means the span of the data; the centre is the value that lands in the
        /// middle of the colour table.
        /// </summary>
        private double m_colorZRange, m_colorCenter;
        /// <summary>
        /// m_viewX and m_viewY hold the flat view's centre at rest; the camera offsets hold the
        /// current drag's displacement and are only folded into that centre on release.
        /// </summary>
        private double m_viewX, m_viewY, m_cameraXOffset, m_cameraYOffset;
        /// <summary>
        /// Angles are in degrees.
        /// </summary>
        private double m_spin, m_pitch = 45, m_zoom = 1;
        private Point m_panStart;
        private bool m_panning;

        public Control3DCanvas(Dimensions dimensions)
        {
            m_dimensions = dimensions;
            // Fills every table with the same grey ramp, so a new canvas shows dark to light grey.
            for (int i = 0; i < 256; i++)
                m_colorTableR[i] = m_colorTableG[i] = m_colorTableB[i] = (byte)i;
            var group = new Model3DGroup();
            group.Children.Add(m_ambient);
            group.Children.Add(m_light);
            group.Children.Add(m_surface);
            m_visual.Content = group;
            m_viewport.Children.Add(m_visual);
            // Chosen once because m_dimensions is readonly, so a canvas never switches mode.
            m_viewport.Camera = dimensions == Dimensions.TWOD ? (Camera)m_orthoCamera : m_perspectiveCamera;
            Background = Brushes.Transparent;
            Content = m_viewport;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Properties
        /// <summary>
        /// Gates only the press and the wheel; moves and the release still finish a pan that has
        /// already started.
        /// </summary>
        public bool MouseButtonEnabled { get; set; } = true;

        /// <summary>Width of the map area the flat view shows.</summary>
        public double OrthoCamWidth
        {
            get { return m_orthoCamera.Width; }
            // The floor keeps the width positive whatever the wheel or a caller passes.
            set { m_orthoCamera.Width = Math.Max(value, 1e-12); }
        }

        /// <summary>How far the current pan has moved the view since the mouse button went down.</summary>
        public double CameraXOffset
        {
            get { return m_cameraXOffset; }
        }

        public double CameraYOffset
        {
            get { return m_cameraYOffset; }
        }

        /// <summary>The span of colour values that the colour table covers (0: the span of the data).</summary>
        public double ColorZRange
        {
            get { return m_colorZRange; }
            set { m_colorZRange = value; ChangeColor(); }
        }

        public double Spin
        {
            get { return m_spin; }
            set { m_spin = value; ResetCameraPosition(); }
        }

        public double Pitch
        {
            get { return m_pitch; }
            // Clamped from straight sideways (0) to straight down (90); a value of 120 becomes 90.
            set { m_pitch = Math.Max(0, Math.Min(90, value)); ResetCameraPosition(); }
        }

        public double Zoom
        {
            get { return m_zoom; }
            // The floor keeps the camera distance in ResetCameraPosition finite, since that
            // distance is divided by the zoom.
            set { m_zoom = Math.Max(0.01, value); ResetCameraPosition(); }
        }

        public Point3D CameraPosition
        {
            get { return m_perspectiveCamera.Position; }
            set
            {
                m_perspectiveCamera.Position = value;
                // Re-aims at the map centre on z = 0 with each move; setting the position alone
                // would keep the old direction.
                m_perspectiveCamera.LookDirection = new Point3D(m_xOffset + m_sizeX / 2, m_yOffset + m_sizeY / 2, 0) - value;
            }
        }

        public double GetWidth
        {
            get { return m_sizeX; }
        }

        public double GetHeight
        {
            get { return m_sizeY; }
        }

        /// <summary>Light that falls on the surface from the azimuth and elevation given (degrees); the rest is ambient.</summary>
        public void SetLight(double azimuth, double elevation, double strength)
        {
            // Example: azimuth 0 and elevation 90 give direction (0, 0, -1), straight down;
            // elevation 0 gives (-1, 0, 0).
            double az = azimuth * Math.PI / 180, el = elevation * Math.PI / 180;
            m_light.Direction = new Vector3D(-Math.Cos(el) * Math.Cos(az), -Math.Cos(el) * Math.Sin(az), -Math.Sin(el));
            // Strength 0.6 gives direct 153 and ambient 102; the two always add up to 255, so
            // overall brightness stays constant.
            byte direct = (byte)(255 * Math.Max(0, Math.Min(1, strength)));
            m_light.Color = Color.FromRgb(direct, direct, direct);
            m_ambient.Color = Color.FromRgb((byte)(255 - direct), (byte)(255 - direct), (byte)(255 - direct));
        }
        #endregion

        #region Data
        /// <summary>
        /// The colour map is indexed like the height map, so it needs at least as many samples in
        /// the same row and column layout.
        /// </summary>
        public void SetData(HeightMap hmap, HeightMap colormap, double xOffset, double yOffset)
        {
            SetData(hmap.Samples, colormap.Samples, hmap.Size.X, hmap.Size.Y, hmap.Rows, hmap.Columns, xOffset, yOffset);
        }

        public void SetData(float[] hmap, float[] colormap, double sizeX, double sizeY, int numOfRows, int numOfCols, double xOffset, double yOffset)
        {
            m_heights = hmap;
            // Without a colour map, the surface is coloured by height.
            m_colors = colormap ?? hmap;
            m_rows = numOfRows;
            m_cols = numOfCols;
            m_sizeX = sizeX;
            m_sizeY = sizeY;
            m_xOffset = xOffset;
            m_yOffset = yOffset;
            // Centres the colours on the mean of the non-zero colour values; ReloadView can
            // recompute it with zeros counted.
            m_colorCenter = Center(m_colors, false);
            BuildSurface();
            ChangeColor();
            // The flat camera is left alone; the 3D camera is refitted to the new map size unless
            // ShouldLeaveCamera is set.
            if (m_dimensions == Dimensions.THREED && !ShouldLeaveCamera)
                ResetCameraPosition();
        }

        /// <summary>When set, new data keeps the current camera instead of resetting it.</summary>
        public bool ShouldLeaveCamera { get; set; }

        /// <summary>The canvas as it is drawn now.</summary>
        public BitmapSource ExportImage()
        {
            // The size is floored at 1 × 1 because RenderTargetBitmap rejects a zero size, which
            // ActualWidth and ActualHeight are before layout.
            var bitmap = new RenderTargetBitmap(Math.Max(1, (int)ActualWidth), Math.Max(1, (int)ActualHeight), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(this);
            return bitmap;
        }

        /// <summary>Centres the flat view on (x, y); the colours centre on the mean of the data, zero samples (not scanned) counted or not.</summary>
        public void ReloadView(double x, double y, bool includeZeroes)
        {
            m_viewX = x;
            m_viewY = y;
            m_cameraXOffset = m_cameraYOffset = 0;
            // Keeps the camera's height and clears the drag offsets, so an earlier pan does not
            // shift the new centre.
            m_orthoCamera.Position = new Point3D(x, y, m_orthoCamera.Position.Z);
            if (m_colors != null)
            {
                m_colorCenter = Center(m_colors, includeZeroes);
                ChangeColor();
            }
        }

        public void ResetCameraPosition()
        {
            // Example: a 10 × 4 map at zoom 1 gives distance 20; with spin 0 and pitch 45 the
            // camera sits at the centre plus (0, -14.14, 14.14), south of the map and looking down
            // at 45°. Zoom 2 halves the distance.
            double distance = 2.0 * Math.Max(m_sizeX, m_sizeY) / m_zoom;
            double spin = m_spin * Math.PI / 180, pitch = m_pitch * Math.PI / 180;
            var center = new Point3D(m_xOffset + m_sizeX / 2, m_yOffset + m_sizeY / 2, 0);
            CameraPosition = center + new Vector3D(distance * Math.Cos(pitch) * Math.Sin(spin), -distance * Math.Cos(pitch) * Math.Cos(spin), distance * Math.Sin(pitch));
        }

        private static double Center(float[] values, bool includeZeroes)
        {
            // A zero marks a sample that was not scanned; if nothing is left to average, the
            // centre is 0.
            var used = values.Where(v => includeZeroes || v != 0).ToArray();
            return used.Length > 0 ? used.Average(v => (double)v) : 0.0;
        }

        private void BuildSurface()
        {
            var mesh = new MeshGeometry3D();
            // With fewer than 2 rows or columns, no triangle can form and the spacing would divide
            // by zero; an empty mesh clears any old surface.
            if (m_heights == null || m_rows < 2 || m_cols < 2)
            {
                m_surface.Geometry = mesh;
                return;
            }
            // In 3D the heights span a quarter of the map's width; the flat view lies at z = 0.
            double min = m_heights.Min(), max = m_heights.Max();
            // Example: a 10 × 4 map with heights from 2 to 6 gives zScale 0.25 × 10 / 4 = 0.625,
            // so the highest point sits at z = 2.5.
            double zScale = (m_dimensions == Dimensions.THREED && max > min) ? 0.25 * Math.Max(m_sizeX, m_sizeY) / (max - min) : 0.0;
            for (int r = 0; r < m_rows; r++)
            {
                for (int c = 0; c < m_cols; c++)
                {
                    double z = (m_heights[r * m_cols + c] - min) * zScale;
                    // Vertices span the map edge to edge: with 3 columns and sizeX 10, x is at
                    // offset + 0, 5 and 10.
                    mesh.Positions.Add(new Point3D(m_xOffset + c * m_sizeX / (m_cols - 1), m_yOffset + r * m_sizeY / (m_rows - 1), z));
                    // Samples at texel centres (4 columns give u = 0.125, 0.375 and so on); v is
                    // flipped to match the bitmap, whose rows ChangeColor stores bottom-up.
                    mesh.TextureCoordinates.Add(new Point((c + 0.5) / m_cols, 1.0 - (r + 0.5) / m_rows));
                    if (r > 0 && c > 0)
                    {
                        // Each cell splits into two triangles, both wound counter-clockwise seen
                        // from +z, so the front faces point up.
                        int i = r * m_cols + c;
                        mesh.TriangleIndices.Add(i - m_cols - 1); mesh.TriangleIndices.Add(i - m_cols); mesh.TriangleIndices.Add(i);
                        mesh.TriangleIndices.Add(i - m_cols - 1); mesh.TriangleIndices.Add(i); mesh.TriangleIndices.Add(i - 1);
                    }
                }
            }
            m_surface.Geometry = mesh;
        }

        /// <summary>Colours the surface again from the colour table (after the table or the colour range changed).</summary>
        public void ChangeColor()
        {
            if (m_colors == null || m_rows < 1 || m_cols < 1)
                return;
            // Flat data has a span of 0, so it is replaced by 1 to avoid dividing by zero.
            double range = m_colorZRange > 0 ? m_colorZRange : (m_colors.Max() - m_colors.Min());
            if (range <= 0)
                range = 1;
            var pixels = new byte[m_rows * m_cols * 4];
            for (int r = 0; r < m_rows; r++)
            {
                for (int c = 0; c < m_cols; c++)
                {
                    // Example: centre 5, range 4 and value 6 give 0.75, which maps to index 191;
                    // values beyond centre ± range/2 clamp to index 0 or 255.
                    double intensity = (m_colors[r * m_cols + c] - m_colorCenter) / range + 0.5;
                    int idx = (int)(255 * Math.Max(0.0, Math.Min(1.0, intensity)));
                    // Grid row 0 is written to the bitmap's last line, matching the flipped v
                    // coordinate in BuildSurface.
                    int p = ((m_rows - 1 - r) * m_cols + c) * 4;
                    // Bgra32 stores bytes in B, G, R, A order; alpha 255 makes every pixel opaque.
                    pixels[p] = m_colorTableB[idx];
                    pixels[p + 1] = m_colorTableG[idx];
                    pixels[p + 2] = m_colorTableR[idx];
                    pixels[p + 3] = 255;
                }
            }
            var texture = BitmapSource.Create(m_cols, m_rows, 96, 96, PixelFormats.Bgra32, null, pixels, m_cols * 4);
            var material = new DiffuseMaterial(new ImageBrush(texture) { ViewportUnits = BrushMappingMode.Absolute });
            m_surface.Material = material;
            // The same material goes on both faces, so the surface is coloured from either side.
            m_surface.BackMaterial = material;
        }
        #endregion

        #region Mouse: pan and zoom the flat view
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (!MouseButtonEnabled || m_dimensions != Dimensions.TWOD)
                return;
            m_panStart = e.GetPosition(this);
            m_panning = true;
            // Starts the offsets from zero so CameraXOffset and CameraYOffset report the
            // displacement since this press.
            m_cameraXOffset = m_cameraYOffset = 0;
            // Capturing the mouse keeps moves and the release arriving even after the pointer
            // leaves the control.
            CaptureMouse();
            OnPropertyChanged("MousePanButtonDown");
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!m_panning || ActualWidth <= 0)
                return;
            Point now = e.GetPosition(this);
            // Converts pixels to map units: a width of 100 across 500 pixels gives 0.2, so a
            // 50-pixel drag to the right moves the camera 10 units left and the map follows the
            // mouse. The y axis is inverted because screen y grows downward.
            double scale = OrthoCamWidth / ActualWidth;
            m_cameraXOffset = (m_panStart.X - now.X) * scale;
            m_cameraYOffset = (now.Y - m_panStart.Y) * scale;
            // Recomputed from the rest centre on each move rather than added up, so the drag never
            // accumulates error.
            m_orthoCamera.Position = new Point3D(m_viewX + m_cameraXOffset, m_viewY + m_cameraYOffset, m_orthoCamera.Position.Z);
            OnPropertyChanged("CameraXOffset");
            OnPropertyChanged("CameraYOffset");
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (!m_panning)
                return;
            m_panning = false;
            // Folds the drag into the rest centre; the offsets keep their last values until the
            // next press.
            m_viewX += m_cameraXOffset;
            m_viewY += m_cameraYOffset;
            ReleaseMouseCapture();
            OnPropertyChanged("MousePanButtonUp");
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!MouseButtonEnabled || m_dimensions != Dimensions.TWOD)
                return;
            // One notch (Delta 120) forward divides the width by 1.1 and zooms in; one notch back
            // multiplies it by 1.1.
            OrthoCamWidth *= Math.Pow(1.1, -e.Delta / 120.0);
            OnPropertyChanged("Zoom");
        }
        #endregion
    }
}
