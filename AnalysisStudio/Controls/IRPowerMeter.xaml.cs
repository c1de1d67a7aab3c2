/*
 * WPF control that draws a value as a bar between Minimum and Maximum, with a marker for the
 * highest level reached. It is its own DataContext, so bindings resolve against its properties,
 * and SetField raises PropertyChanged only when a value really changes. Setting ColorHeight turns
 * the value into a pixel height on RectCanvas and moves PeakMarker whenever that height beats the
 * stored peak.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AnalysisStudio.Controls
{
    /// <summary>
    /// Interaction logic for IRPowerMeter.xaml
    /// </summary>
    public partial class IRPowerMeter : UserControl, INotifyPropertyChanged
    {

        /// <summary>
        /// Peak bar height in pixels, not in value units; the size handler rescales it.
        /// </summary>
        double m_peakValue;

        double _colorHeight;
        public double ColorHeight
        {
            get { return _colorHeight; }
            set
            {
				try
				{
					// Example: Minimum 0, Maximum 100, value 25 and a canvas 200 high give 0.25 *
					// 200 = 50 pixels; a value of 150 is clamped to the full 200.
					double maxLength = (value - Minimum) / (Maximum - Minimum);

					if (maxLength > 1)
						maxLength = 1;
					if (maxLength < 0)
						maxLength = 0;

					maxLength *= RectCanvas.ActualHeight;
					this.SetField(ref _colorHeight, maxLength);
					// The marker only moves upward, until ResetPeak or Reset clears the peak.
					if (maxLength > m_peakValue)
					{
						Canvas.SetTop(PeakMarker, maxLength);
						m_peakValue = maxLength;
					}
				}
				catch (Exception ex)
				{
					Program.ShowErrorMessage(ex, "Failed to draw power meter");
				}
			}
        }

        Color _colorBarMaxColor = Color.FromRgb(0, 0, 255);
        public Color ColorBarMaxColor
        {
            get { return _colorBarMaxColor; }
            set { this.SetField(ref _colorBarMaxColor, value); }
        }

        Color _colorBarMinColor = Color.FromRgb(255, 0, 0);
        public Color ColorBarMinColor
        {
            get { return _colorBarMinColor; }
            set { this.SetField(ref _colorBarMinColor, value); }
        }

        Color _peakMeterColor = Color.FromRgb(255, 0, 0);
        public Color PeakMeterColor
        {
            get { return _peakMeterColor; }
            set { this.SetField(ref _peakMeterColor, value); }
        }

        double _minimum ;
        public double Minimum
        {
            get { return _minimum ; }

            set { this.SetField(ref _minimum, value); }
        }

        double _maximum = 100;
        public double Maximum
        {
            get { return _maximum; }
            set { this.SetField(ref _maximum, value); }
        }

        public IRPowerMeter()
        {
            this.DataContext = this;
            InitializeComponent();

            // Subscribed to the control's own SizeChanged, so the peak follows the control's
            // height.
            this.SizeChanged += RectCanvas_SizeChanged;

        }

        public void ResetPeak()
        {
            m_peakValue = Minimum;
            Canvas.SetTop(PeakMarker, 0);
        }

        public void Reset()
        {
            m_peakValue = Minimum;
            Canvas.SetTop(PeakMarker, 0);
            // Runs through the ColorHeight setter after the peak is cleared, so the bar drops to
            // zero height without raising a stale peak.
            ColorHeight = Minimum;
        }

		private void RectCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Keeps the peak at the same fraction of the height: 50 pixels out of 200 becomes 75
			// when the height grows to 300; 0 / 0 gives NaN, which is treated as 0.
			double condition = m_peakValue / e.PreviousSize.Height;

			if (Double.IsNaN(condition))
				condition = 0;

			m_peakValue = condition * e.NewSize.Height;
			Canvas.SetTop(PeakMarker, m_peakValue);
		}

		#region Property Changes

		public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, and equal values return false
        /// without raising PropertyChanged.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion // Property Changes

    }
}
