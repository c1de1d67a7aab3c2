using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Lorvovia.PlotWPF;
using Lorvovia.Metric;
using Xceed.Wpf.Toolkit;

namespace AnalysisStudio.Hyperspectral
{
    /// <summary>
    /// Interaction logic for ControlSettingsHSPlots.xaml
    /// </summary>
    public partial class ControlSettingsHSPlots : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        private Metric                  _rangeUnits = Metric.nm;
        private double                  _cursorLocation;
        private double                  _cursorWidth;
        private bool                    _autoScale;
        private double                  _min;
        private double                  _max;
        private Color                   _newCursorColor = Colors.Yellow;
        private CursorMode              _cursorMode;

        public ControlSettingsHSPlots()
        {
            InitializeComponent();
            // The XAML bindings resolve against this control's own properties, so the DataContext
            // has to be the control itself.
            this.DataContext = this;
            AnalysisStudio.Controls.ColorPickerSorter.Sort(
                m_cpNewCursor, AnalysisStudio.Controls.ColorPickerSorter.Direction.Vertical);
        }

        /// <summary>
        /// The Min and Max boxes are only editable while auto-scale is off.
        /// </summary>
        private void SetRangeControlsEnabled(bool enabled)
        {
            this.m_dtbMin.IsEnabled = enabled;
            this.m_dtbMax.IsEnabled = enabled;
        }

        /// <summary>
        /// Current cursor location to be set by the plot, and to be set by the user, if applicable the plot should be updated.
        /// This should always render regardless of the cursor mode, the cursor should only hide in "new cursor" mode only.
        /// </summary>
        public double CursorLocation
        {
            get { return _cursorLocation; }
            set { SetField(ref _cursorLocation, value, "CursorLocation"); }
        }

        /// <summary>
        /// The width of the cursor if applicable, if the cursor type doesn't have a width doesn't affect anything.
        /// <remarks>
        /// The width of the cursor should be in metric unit of the X axis only.
        /// </remarks>
        /// </summary>
        public double CursorWidth
        {
            get { return _cursorWidth; }
            set { SetField(ref _cursorWidth, value, "CursorWidth"); }
        }

        /// <summary>
        /// If true,
        /// The plot should auto-scale itself to display the whole range of the image
        /// but if the range has been changed manually by drawing a rectangle then
        /// the range should remain that way.
        /// 
        /// If this field is changed from false to true, set the range undo the change, 
        /// if user drew a rectangle the image should zoom out and let the whole image
        /// to be in view.
        /// </summary>
        public bool AutoScale
        {
            get { return _autoScale; }
            // This runs before the equality check in SetField. Every assignment therefore
            // re-applies the enabled state, even when it raises no notification.
            set { SetRangeControlsEnabled(!value); SetField(ref _autoScale, value, "AutoScale"); }
        }

        /// <summary>
        /// The units that will be used, this will always be displayed using
        /// the current range value but when set, this value will be overwritten
        /// by the Min, Max values.
        /// <remarks>
        /// The plot shouldn't keep these values just use as a reference to update
        /// the range inside the plot. This doesn't have anything to do with cursor.
        /// </remarks>
        /// </summary>
        public double Min
        {
            get { return _min; }
            set { SetField(ref _min, value, "Min"); }
        }

        public double Max
        {
            get { return _max; }
            set { SetField(ref _max, value, "Max"); }
        }

        public Metric RangeUnits
        {
            get { return _rangeUnits; }
            set { _rangeUnits = value; }
        }

        /// <summary>
        /// Sets the current cursor mode, see <see cref="CursorMode"/> for details.
        /// </summary>
        public CursorMode CursorMode
        {
            get { return _cursorMode; }
            set { SetField(ref _cursorMode, value, "CursorMode"); }
        }

        /// <summary>
        /// The color that will be used in <see cref="CursorMode.NewCursor"/>
        /// </summary>
        public Color NewCursorColor
        {
            get { return _newCursorColor; }
            set { SetField(ref _newCursorColor, value, "NewCursorColor"); }
        }

        #region INotifyPropertyChanged Members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local means an unsubscribe between the null check and the
            // call cannot leave a null delegate to invoke.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the value is unchanged. Re-assigning the current
        /// value is therefore silent.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            // The default comparer for double treats NaN as equal to NaN, so assigning NaN twice
            // notifies only once.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion
    }
}
