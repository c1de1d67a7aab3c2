using System;
using System.Windows;
using System.Windows.Controls;

namespace Lorvovia.Controls
{
    /// <summary>
    /// The settings panel of Control3DView: view angles and zoom, light, axis and colour bar, overlay offset and
    /// export size.
    /// </summary>
    public class Control3DSettings : UserControl
    {
        private readonly StackPanel m_panel = new StackPanel { Width = 180, Margin = new Thickness(4) };
        private readonly Slider m_spin, m_pitch, m_zoom, m_fontSize, m_shadowStrength, m_azimuth, m_elevation, m_offsetX, m_offsetY;
        private readonly CheckBox m_showAxes, m_showColorBar, m_shadowing, m_maintainRatio;
        private readonly TextBox m_exportWidth, m_exportHeight, m_exportDPI;

        public event EventHandler SettingsChanged;
        public event EventHandler OffsetChanged;

        public Control3DSettings()
        {
            m_spin = AddSlider("Spin", 0, 360, 30);
            m_pitch = AddSlider("Pitch", 0, 90, 45);
            m_zoom = AddSlider("Zoom", 0.25, 4, 1);
            m_showAxes = AddCheckBox("Show axes", true);
            m_showColorBar = AddCheckBox("Show color bar", true);
            m_fontSize = AddSlider("Font size", 6, 36, 12);
            m_shadowing = AddCheckBox("Shadowing", true);
            m_shadowStrength = AddSlider("Shadow strength", 0, 1, 0.5);
            m_azimuth = AddSlider("Light azimuth", 0, 360, 45);
            m_elevation = AddSlider("Light elevation", 0, 90, 45);
            // The offset sliders start with a 0..0 range until SetOffsetRange is called.
            m_offsetX = AddSlider("Overlay offset X (µm)", 0, 0, 0, true);
            m_offsetY = AddSlider("Overlay offset Y (µm)", 0, 0, 0, true);
            m_exportWidth = AddTextBox("Export width (px)", "1024");
            m_exportHeight = AddTextBox("Export height (px)", "768");
            m_maintainRatio = AddCheckBox("Maintain ratio", true);
            m_exportDPI = AddTextBox("Export DPI", "96");
            // The offset stays locked until the view enables it.
            OffsetEnabled = false;
            Content = new ScrollViewer { Content = m_panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        private Slider AddSlider(string label, double min, double max, double value, bool offset = false)
        {
            m_panel.Children.Add(new Label { Content = label });
            var slider = new Slider { Minimum = min, Maximum = max, Value = value };
            // Offset sliders raise only OffsetChanged, so moving the overlay does not re-apply the
            // view settings.
            slider.ValueChanged += (s, e) => (offset ? OffsetChanged : SettingsChanged)?.Invoke(this, EventArgs.Empty);
            m_panel.Children.Add(slider);
            return slider;
        }

        private CheckBox AddCheckBox(string label, bool value)
        {
            var box = new CheckBox { Content = label, IsChecked = value, Margin = new Thickness(0, 4, 0, 4) };
            // Click fires only for user clicks, not when IsChecked is set in code; the setters
            // below raise the event themselves.
            box.Click += (s, e) => SettingsChanged?.Invoke(this, EventArgs.Empty);
            m_panel.Children.Add(box);
            return box;
        }

        private TextBox AddTextBox(string label, string value)
        {
            m_panel.Children.Add(new Label { Content = label });
            var box = new TextBox { Text = value };
            // Reports on LostFocus so a number is not applied on every keystroke.
            box.LostFocus += (s, e) => SettingsChanged?.Invoke(this, EventArgs.Empty);
            m_panel.Children.Add(box);
            return box;
        }

        private static double Number(TextBox box, double fallback)
        {
            double value;
            // Text that is not a number, or is zero or negative, gives the default. Parsing
            // follows the current culture.
            return double.TryParse(box.Text, out value) && value > 0 ? value : fallback;
        }

        /// <summary>
        /// Slider setters raise SettingsChanged through ValueChanged only when the value changes,
        /// and the slider keeps the value within its minimum and maximum.
        /// </summary>
        public double SpinSlider { get { return m_spin.Value; } set { m_spin.Value = value; } }
        public double PitchSlider { get { return m_pitch.Value; } set { m_pitch.Value = value; } }
        public double ZoomSlider { get { return m_zoom.Value; } set { m_zoom.Value = value; } }
        public double FinalFontSize { get { return m_fontSize.Value; } set { m_fontSize.Value = value; } }
        public bool ShowAxes { get { return m_showAxes.IsChecked == true; } set { m_showAxes.IsChecked = value; SettingsChanged?.Invoke(this, EventArgs.Empty); } }
        public bool ShowColorBar { get { return m_showColorBar.IsChecked == true; } set { m_showColorBar.IsChecked = value; SettingsChanged?.Invoke(this, EventArgs.Empty); } }
        public bool Shadowing { get { return m_shadowing.IsChecked == true; } set { m_shadowing.IsChecked = value; SettingsChanged?.Invoke(this, EventArgs.Empty); } }
        public double ShadowStrength { get { return m_shadowStrength.Value; } set { m_shadowStrength.Value = value; } }
        public double LightAzimuth { get { return m_azimuth.Value; } set { m_azimuth.Value = value; } }
        public double LightElevation { get { return m_elevation.Value; } set { m_elevation.Value = value; } }
        public bool MaintainRatio { get { return m_maintainRatio.IsChecked == true; } set { m_maintainRatio.IsChecked = value; } }
        public double ExportWidth { get { return Number(m_exportWidth, 1024); } set { m_exportWidth.Text = value.ToString(); } }
        /// <summary>
        /// The setters change only the text and raise nothing, so ApplySettings can write the
        /// height without firing itself again.
        /// </summary>
        public double ExportHeight { get { return Number(m_exportHeight, 768); } set { m_exportHeight.Text = value.ToString(); } }
        public double ExportDPI { get { return Number(m_exportDPI, 96); } set { m_exportDPI.Text = value.ToString(); } }

        public bool OffsetEnabled
        {
            get { return m_offsetX.IsEnabled; }
            set { m_offsetX.IsEnabled = m_offsetY.IsEnabled = value; }
        }

        public double OffsetX { get { return m_offsetX.Value; } }
        public double OffsetY { get { return m_offsetY.Value; } }

        /// <summary>How far (µm) the overlay may move each way under the height map.</summary>
        public void SetOffsetRange(double x, double y)
        {
            // The offset range is symmetric about 0.
            m_offsetX.Minimum = -x; m_offsetX.Maximum = x;
            m_offsetY.Minimum = -y; m_offsetY.Maximum = y;
        }
    }
}
