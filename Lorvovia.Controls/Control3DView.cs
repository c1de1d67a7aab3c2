using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lorvovia.AXD;
using Lorvovia.Metric;

namespace Lorvovia.Controls
{
    /// <summary>
    /// 3D view of a height map with an optional colour overlay, its settings panel, height axis and colour bar,
    /// exported as a PNG.
    /// </summary>
    public class Control3DView : UserControl, IDisposable
    {
        public Control3DCanvas m_canvas = new Control3DCanvas(Dimensions.THREED);
        public Control3DSettings m_controls = new Control3DSettings();

        private readonly Grid m_scene = new Grid { Background = Brushes.White };
        private readonly ControlAxis m_axis = new ControlAxis { Width = 60 };
        private readonly ColorBar m_colorBar = new ColorBar { Width = 90 };

        public event EventHandler ColorOverlayOffsetChanged;

        public Control3DView()
        {
            m_scene.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            m_scene.ColumnDefinitions.Add(new ColumnDefinition());
            m_scene.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            Grid.SetColumn(m_canvas, 1);
            // The axis stays in column 0, the default.
            Grid.SetColumn(m_colorBar, 2);
            m_scene.Children.Add(m_axis);
            m_scene.Children.Add(m_canvas);
            m_scene.Children.Add(m_colorBar);

            var layout = new DockPanel();
            DockPanel.SetDock(m_controls, Dock.Right);
            layout.Children.Add(m_controls);
            // Added last, the scene fills the space the settings panel leaves.
            layout.Children.Add(m_scene);
            Content = layout;

            m_controls.SettingsChanged += (s, e) => ApplySettings();
            // Only forwarded; the owner reads the offsets and supplies new data.
            m_controls.OffsetChanged += (s, e) => ColorOverlayOffsetChanged?.Invoke(this, EventArgs.Empty);
            // Applies the initial slider values once.
            ApplySettings();
        }

        public bool IsColorOverlayOffsetEnabled
        {
            get { return m_controls.OffsetEnabled; }
            set { m_controls.OffsetEnabled = value; }
        }

        public double ColorOverlayOffsetX_Microns
        {
            get { return m_controls.OffsetX; }
        }

        public double ColorOverlayOffsetY_Microns
        {
            get { return m_controls.OffsetY; }
        }

        /// <summary>Shows the height map coloured by the overlay through the palette, shifted by offsetPercent of its span.</summary>
        public void SetData(HeightMap hmap, HeightMap cmap, string palette, double offsetPercent)
        {
            // The palette comes first. Its ChangeColor does nothing while there is no data, and
            // the canvas's SetData colours with the new tables anyway.
            LoadPalette(palette, offsetPercent);
            m_canvas.SetData(hmap, cmap, 0.0, 0.0);

            m_axis.Min = ToDataValue(hmap.Samples.Min(), hmap);
            m_axis.Max = ToDataValue(hmap.Samples.Max(), hmap);
            // Both maps must be present: their samples set the axis and colour bar ranges.
            m_colorBar.m_axis.Min = ToDataValue(cmap.Samples.Min(), cmap);
            m_colorBar.m_axis.Max = ToDataValue(cmap.Samples.Max(), cmap);
            // Each way the overlay may move by half of how much larger it is. For example, an
            // overlay 120 wide over a map 100 wide gives ±10.
            m_controls.SetOffsetRange(Math.Max(0, cmap.Size.X - hmap.Size.X) / 2, Math.Max(0, cmap.Size.Y - hmap.Size.Y) / 2);
        }

        /// <summary>A sample of the map (in the map's units, e.g. nm) as a DataValue.</summary>
        private static DataValue ToDataValue(float sample, HeightMap map)
        {
            var value = new DataValue { Units = new DataUnit(map.UnitPrefix + map.Units) };
            value.Value = sample * value.Units.Scale;
            return value;
        }

        private void LoadPalette(string palette, double offsetPercent)
        {
            string file = palette;
            // A palette that is an existing file is used as given; otherwise a known name is
            // looked up among the palette files.
            if (!string.IsNullOrEmpty(palette) && !File.Exists(palette) && ColorBarControl.PaletteFilesByName.ContainsKey(palette))
                file = ColorBarControl.PaletteFilesByName[palette];
            byte[] table = new byte[256 * 4];
            try
            {
                var bitmap = new FormatConvertedBitmap(new BitmapImage(new Uri(Path.GetFullPath(file))), PixelFormats.Bgra32, null, 0);
                // Reads the first pixel column, 256 rows, as B, G, R, A. An image smaller than 1 x
                // 256 throws and falls back to grey.
                bitmap.CopyPixels(new Int32Rect(0, 0, 1, 256), table, 4, 0);
            }
            catch (Exception)
            {
                // Any load failure gives a grey ramp.
                for (int i = 0; i < 256; i++)
                    table[4 * i] = table[4 * i + 1] = table[4 * i + 2] = (byte)i;
            }

            // A positive offset brightens (repeats the first colour), a negative one darkens (repeats the last).
            int shift = (int)Math.Round(offsetPercent * 256);
            for (int i = 0; i < 256; i++)
            {
                // The shift is offsetPercent × 256. For example, 0.1 shifts 26 entries, so entries
                // 0..26 all take the first colour.
                int src = 4 * Math.Max(0, Math.Min(255, i - shift));
                m_canvas.m_colorTableB[i] = table[src];
                m_canvas.m_colorTableG[i] = table[src + 1];
                m_canvas.m_colorTableR[i] = table[src + 2];
            }
            m_canvas.ChangeColor();

            var pixels = new byte[256 * 4];
            for (int i = 0; i < 256; i++)
            {
                // Reversed so the highest value sits at the top of the bar, where bitmap row 0 is.
                pixels[4 * i] = m_canvas.m_colorTableB[255 - i];
                pixels[4 * i + 1] = m_canvas.m_colorTableG[255 - i];
                pixels[4 * i + 2] = m_canvas.m_colorTableR[255 - i];
            }
            // Bgr32 ignores the fourth byte, so it can stay 0.
            m_colorBar.m_imgColorBar.Source = BitmapSource.Create(1, 256, 96, 96, PixelFormats.Bgr32, null, pixels, 4);
        }

        private void ApplySettings()
        {
            m_canvas.Spin = m_controls.SpinSlider;
            m_canvas.Pitch = m_controls.PitchSlider;
            m_canvas.Zoom = m_controls.ZoomSlider;
            m_canvas.SetLight(m_controls.LightAzimuth, m_controls.LightElevation, m_controls.Shadowing ? m_controls.ShadowStrength : 0.0);
            m_axis.FontSize = m_controls.FinalFontSize;
            m_colorBar.m_axis.FontSize = m_controls.FinalFontSize;
            m_axis.Visibility = m_controls.ShowAxes ? Visibility.Visible : Visibility.Collapsed;
            m_colorBar.Visibility = m_controls.ShowColorBar ? Visibility.Visible : Visibility.Collapsed;
            // The height follows the width at the scene's aspect ratio, once the scene has been
            // laid out. For example, an 800 x 600 scene and width 1024 give 768.
            if (m_controls.MaintainRatio && m_scene.ActualWidth > 0)
                m_controls.ExportHeight = Math.Round(m_controls.ExportWidth * m_scene.ActualHeight / m_scene.ActualWidth);
        }

        /// <summary>Renders the view (surface, axis and colour bar) at the export size and resolution into a PNG file.</summary>
        public void ExportImage(string fileName)
        {
            double dpi = m_controls.ExportDPI;
            int width = (int)m_controls.ExportWidth, height = (int)m_controls.ExportHeight;
            // Sizes in 96-dpi units so that the bitmap at this dpi is the requested pixel size.
            // For example, 1024 px at 192 dpi is 512 units.
            Size size = new Size(width * 96.0 / dpi, height * 96.0 / dpi);
            var parent = (Panel)LogicalTreeHelper.GetParent(m_scene) ?? (Panel)VisualTreeHelper.GetParent(m_scene);
            m_scene.Measure(size);
            m_scene.Arrange(new Rect(size));
            var bitmap = new RenderTargetBitmap(width, height, dpi, dpi, PixelFormats.Pbgra32);
            bitmap.Render(m_scene);
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (var stream = File.Create(fileName))
                encoder.Save(stream);
            // After the export size was forced on the scene, the parent lays it out again at its
            // normal size.
            parent?.InvalidateMeasure();
        }

        public void Dispose()
        {
            m_scene.Children.Clear();
        }
    }
}
