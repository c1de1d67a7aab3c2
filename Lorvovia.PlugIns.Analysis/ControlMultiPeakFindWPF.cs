/*
 * Builds a horizontal row in code holding two sliders, their value readouts and a check box.
 * Slider moves become RecalculatePeaksEvent, and check-box toggles become ShowAveragingEvent. The
 * handlers are attached only after the sliders are initialized, so the initial values raise no
 * events. The readouts are therefore filled by an explicit UpdateTexts call instead.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// The WPF parameters of the multiple peak find: the smoothing averages and the minimum peak amplitude
    /// (a fraction of the smoothed signal's range).
    /// </summary>
    public class ControlMultiPeakFindWPF : UserControl
    {
        /// <summary>Occurs when a parameter changes and the peaks must be found again.</summary>
        public event Action RecalculatePeaksEvent;

        /// <summary>Occurs when the user shows or hides the smoothed signals.</summary>
        public event Action<bool> ShowAveragingEvent;

        /// <summary>
        /// Tick snapping with a frequency of 1 keeps user drags on whole numbers of averages.
        /// </summary>
        private readonly Slider m_sliderAverages = new Slider { Minimum = 1, Maximum = 100, Value = 1, IsSnapToTickEnabled = true, TickFrequency = 1, Width = 160 };
        private readonly Slider m_sliderMinAmplitude = new Slider { Minimum = 0, Maximum = 1, Value = 0, Width = 160 };
        private readonly TextBlock m_txtAverages = new TextBlock { Margin = new Thickness(4, 0, 12, 0), Width = 30 };
        private readonly TextBlock m_txtMinAmplitude = new TextBlock { Margin = new Thickness(4, 0, 12, 0), Width = 40 };
        private readonly CheckBox m_chkShowAveraging = new CheckBox { Content = "Show averaging", IsChecked = true, VerticalAlignment = VerticalAlignment.Center };

        public ControlMultiPeakFindWPF()
        {
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(6) };
            panel.Children.Add(new TextBlock { Text = "Averages", Margin = new Thickness(0, 0, 4, 0) });
            panel.Children.Add(m_sliderAverages);
            panel.Children.Add(m_txtAverages);
            panel.Children.Add(new TextBlock { Text = "Min. amplitude", Margin = new Thickness(0, 0, 4, 0) });
            panel.Children.Add(m_sliderMinAmplitude);
            panel.Children.Add(m_txtMinAmplitude);
            panel.Children.Add(m_chkShowAveraging);
            Content = panel;

            // The readouts are refreshed first, and then subscribers are told to recalculate.
            // Setting Averages or MinAmplitude from code to a new value takes this same path,
            // while setting the current value raises nothing.
            m_sliderAverages.ValueChanged += (s, e) => { UpdateTexts(); RecalculatePeaksEvent?.Invoke(); };
            m_sliderMinAmplitude.ValueChanged += (s, e) => { UpdateTexts(); RecalculatePeaksEvent?.Invoke(); };
            m_chkShowAveraging.Checked += (s, e) => ShowAveragingEvent?.Invoke(true);
            m_chkShowAveraging.Unchecked += (s, e) => ShowAveragingEvent?.Invoke(false);
            UpdateTexts();
        }

        /// <summary>
        /// This is returned as a double, unlike the integer WinForms property. WPF coerces any
        /// value set here into the slider's range of 1 to 100.
        /// </summary>
        public double Averages
        {
            get { return m_sliderAverages.Value; }
            set { m_sliderAverages.Value = value; }
        }

        public double MinAmplitude
        {
            get { return m_sliderMinAmplitude.Value; }
            set { m_sliderMinAmplitude.Value = value; }
        }

        public bool ShowAveraging
        {
            // IsChecked is a nullable bool, and comparing it with true maps null to false.
            get { return m_chkShowAveraging.IsChecked == true; }
            set { m_chkShowAveraging.IsChecked = value; }
        }

        private void UpdateTexts()
        {
            // The count is shown with no decimals and the amplitude with two, so 0.456 reads as
            // 0.46.
            m_txtAverages.Text = m_sliderAverages.Value.ToString("0");
            m_txtMinAmplitude.Text = m_sliderMinAmplitude.Value.ToString("0.00");
        }
    }
}
