/*
 * Hosts the settings panel for a hyperspectral map. It fills a palette list from image files in
 * the palette folder and a channel list from a dictionary of hyperspectral channels, and exposes
 * the chosen values as properties. The control is its own DataContext, so XAML bindings read and
 * write these properties, and each setter goes through SetField, which raises PropertyChanged only
 * on a real change. Picking a channel copies its offset and scale into the Min and Range inputs in
 * the channel's units. IsAquiring locks or unlocks the inputs, and AutoScale disables the range
 * inputs while it is on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Lorvovia.AXD;
using Lorvovia;
using Lorvovia.Metric;
using Lorvovia.Plot;

namespace AnalysisStudio.Hyperspectral
{
    /// <summary>
    /// Interaction logic for ControlSettingsHSMap.xaml
    /// </summary>
    public partial class ControlSettingsHSMap : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Each combo item stores its channel's DataSignal, and SelectedChannel uses that string as
        /// the dictionary key, so a channel is only found when its key equals its DataSignal.
        /// </summary>
        private Dictionary<string, Lorvovia.HDF5.ChannelHyperSpectral> m_dataChannelList = new Dictionary<string, Lorvovia.HDF5.ChannelHyperSpectral>();
        private bool _isAquiring;
        private string _channel;
        private double _range;
        private double _min;
        private double _angle;
        private double _contrast;
        private double _offset;
        private bool _globalCoords;
        /// <summary>
        /// Interpolation is the only option that starts on; the other flags start false.
        /// </summary>
        private bool _interpolation = true;
        private bool _autoScale;
        private bool _normalize;

        public ControlSettingsHSMap()
        {
            InitializeComponent();
            // LoadCBPalette and the Contrast and Offset setters touch named controls, so they must
            // run after InitializeComponent.
            LoadCBPalette();
            this.DataContext = this;
            // Both setters clamp to the slider controls' RangeMin and RangeMax, so 50 becomes the
            // nearest value those limits allow.
            Contrast = 50;
            Offset = 50;
        }

        /// <summary>
        /// Applies the acquisition lock. While acquiring, global coordinates and auto-scale are
        /// forced on and every input is disabled. When acquisition ends, both check boxes are
        /// cleared rather than restored to their earlier state, and all inputs, Range and Min
        /// included, are enabled again.
        /// </summary>
        private void ACQControlChange()
        {
            if (_isAquiring)
            {
                m_controlGlobalCoord.IsEnabled = false;
                m_controlGlobalCoord.IsChecked = true;
                m_controlAutoScale.IsEnabled = false;
                m_controlAutoScale.IsChecked = true;
                m_controlInterpolation.IsEnabled = false;
                m_controlNormalize.IsEnabled = false;

                m_controlAngle.IsEnabled = false;
                m_controlContrast.IsEnabled = false;
                m_controlOffset.IsEnabled = false;
                m_controlRange.IsEnabled = false;
                m_controlMin.IsEnabled = false;
                m_cbChannel.IsEnabled = false;
            }
            else
            {
                m_controlGlobalCoord.IsEnabled = true;
                m_controlGlobalCoord.IsChecked = false;
                m_controlAutoScale.IsEnabled = true;
                m_controlAutoScale.IsChecked = false;
                m_controlInterpolation.IsEnabled = true;
                m_controlNormalize.IsEnabled = true;

                m_controlAngle.IsEnabled = true;
                m_controlContrast.IsEnabled = true;
                m_controlOffset.IsEnabled = true;
                m_controlRange.IsEnabled = true;
                m_controlMin.IsEnabled = true;
                m_cbChannel.IsEnabled = true;
            }
        }

        private void SetRangeControlsEnabled(bool enabled)
        {
            m_controlRange.IsEnabled = enabled;
            m_controlMin.IsEnabled = enabled;
        }

        private void SetExtraControlsEnabled(bool enabled)
        {
            // More and Less are shown inversely, so exactly one of them is visible; expanding also
            // reveals the contrast, offset and both check box panels.
            m_tbMore.Visibility = enabled? Visibility.Collapsed : Visibility.Visible;
            m_tbLess.Visibility = enabled ? Visibility.Visible : Visibility.Collapsed;

            m_spContrast.Visibility = enabled ? Visibility.Visible : Visibility.Collapsed;
            m_spOffset.Visibility = enabled ? Visibility.Visible : Visibility.Collapsed;

            m_spCheckboxArea1.Visibility = enabled ? Visibility.Visible : Visibility.Collapsed;
            m_spCheckboxArea2.Visibility = enabled ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Rebuilds the palette list from files whose extension, compared in lower case, is .png,
        /// .jpg, .bmp, .gif or .tif. If the folder is missing, the list stays empty with nothing
        /// selected, so SelectedPalette reports Undefined.
        /// </summary>
        private void LoadCBPalette()
        {
            string palettePath = Program.PaletteFolder;

            m_cbPalette.Items.Clear();

            if (Directory.Exists(palettePath))
            {
                string[] files = Directory.GetFiles(palettePath);

                foreach (string fullPath in files)
                {
                    string name = fullPath.ToLower();
                    if (name.EndsWith(".png") || name.EndsWith(".jpg") || name.EndsWith(".bmp") || name.EndsWith(".gif") || name.EndsWith(".tif"))
                    {
                        m_cbPalette.Items.Add(new PaletteListItem(fullPath));
                    }
                }

                // Matching is by display name and ignores case; if no file is named Rainbow, the
                // list stays unselected after the Clear above.
                SelectedPalette = "Rainbow";

                OnPropertyChanged("Palette");
            }
        }

        /// <summary>
        /// Repopulates the channel combo from the dictionary's values and selects the first entry
        /// so a channel is chosen by default; an empty dictionary leaves nothing selected and
        /// SelectedChannel null.
        /// </summary>
        private void LoadChannels()
        {
            m_cbChannel.Items.Clear();

            foreach (Lorvovia.HDF5.ChannelHyperSpectral chan in m_dataChannelList.Values)
            {
                m_cbChannel.Items.Add(new DataSignalListItem((string)chan.DataSignal, (string)chan.Label));
            }

            if (m_cbChannel.Items.Count > 0)
            {
                m_cbChannel.SelectedIndex = 0;
            }
        }

        private void m_cbPalette_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            OnPropertyChanged("Palette");
        }

        /// <summary>
        /// Reads the channel through SelectedChannel, so an item without a matching key is ignored.
        /// Offset and Scale are treated as unprefixed values and converted into the prefix derived
        /// from the channel's Units string before being shown in Min and Range.
        /// </summary>
        private void m_cbChannelChanged(object sender, SelectionChangedEventArgs e)
        {
            Lorvovia.HDF5.ChannelHyperSpectral chan = SelectedChannel;

            if (chan != null)
            {
                m_controlMin.Prefix = DataUnit.GetPrefix((string)chan.Units);
                m_controlMin.Metric = DataUnit.GetMetric((string)chan.Units);
                m_controlMin.Value = DataValue.Convert((double)chan.Offset, Prefix.PrefixNone, m_controlMin.Prefix);

                m_controlRange.Prefix = DataUnit.GetPrefix((string)chan.Units);
                m_controlRange.Metric = DataUnit.GetMetric((string)chan.Units);
                m_controlRange.Value = DataValue.Convert((double)chan.Scale, Prefix.PrefixNone, m_controlRange.Prefix);

                // Notifies bindings of a channel change without altering the Channel string
                // property.
                OnPropertyChanged("Channel");
            }
        }

        #region Property
        public Dictionary<string, Lorvovia.HDF5.ChannelHyperSpectral> ChannelList
        {
            get { return m_dataChannelList; }
            // Replacing the dictionary immediately rebuilds the combo list.
            set { m_dataChannelList = value; LoadChannels(); }
        }

        /// <summary>
        /// Returns null when nothing is selected, when the dictionary is null, or when the selected
        /// DataSignal is not a key.
        /// </summary>
        public Lorvovia.HDF5.ChannelHyperSpectral SelectedChannel
        {
            get
            {
                DataSignalListItem item = m_cbChannel.SelectedValue as DataSignalListItem;
                if (item != null)
                {
                    if (m_dataChannelList != null && m_dataChannelList.ContainsKey(item.DataSignal))
                    {
                        return m_dataChannelList[item.DataSignal];
                    }
                }

                return null;
            }
        }

        public string SelectedPalette
        {
            get 
            {
                PaletteListItem item = m_cbPalette.SelectedValue as PaletteListItem;
                if (item == null)
                {
                    return "Undefined";
                }
                else
                {
                    return item.ToString();
                }
            }
            set
            {
                // Selects the first item whose display name equals the value ignoring case; an
                // unknown name leaves the selection unchanged, and a null value throws on ToLower.
                string searchString = value.ToLower();

                foreach (PaletteListItem item in m_cbPalette.Items)
                {
                    if (item.ToString().ToLower() == searchString)
                    {
                        m_cbPalette.SelectedValue = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Like SelectedPalette, but returns the stored full file path instead of the display name.
        /// </summary>
        public string SelectedPaletteFullPath
        {
            get
            {
                PaletteListItem item = m_cbPalette.SelectedValue as PaletteListItem;
                if (item == null)
                {
                    return "Undefined";
                }
                else
                {
                    return item.FilePath;
                }
            }
        }

        private class PaletteListItem
        {
            private string m_filename = "";

            public PaletteListItem(string filename)
            {
                m_filename = filename;
            }

            public string FilePath
            {
                get { return m_filename; }
            }

            /// <summary>
            /// Drops the last four characters to strip a dot and three-letter extension: if
            /// Program.FileName gives Rainbow.png, the item shows as Rainbow. Names of four
            /// characters or fewer are returned whole.
            /// </summary>
            public override string ToString()
            {
                string name = Program.FileName(m_filename);
                if (name.Length > 4)
                {
                    return name.Substring(0, name.Length - 4);
                }
                else
                {
                    return name;
                }
            }
        }

        private class DataSignalListItem
        {
            public string DataSignal = "";
            public string Label = "";

            public DataSignalListItem(string datasignal, string label)
            {
                DataSignal = datasignal;
                Label = label;
            }

            /// <summary>
            /// The combo displays the label, while DataSignal serves as the lookup key.
            /// </summary>
            public override string ToString()
            {
                return Label;
            }
        }

        public bool IsAquiring
        {
            get { return _isAquiring; }
            // Stores the flag without raising PropertyChanged and reapplies the lock on every
            // assignment, even when the value is unchanged.
            set { _isAquiring = value; ACQControlChange(); }
        }

        public string Channel
        {
            get { return _channel; }
            set { this.SetField(ref _channel, value, "Channel"); }
        }

        public double Range
        {
            get { return _range; }
            set { this.SetField(ref _range, value, "Range"); }
        }

        public double Min
        {
            get { return _min; }
            set { this.SetField(ref _min, value, "Min"); }
        }

        public double Angle
        {
            get { return _angle; }
            set { this.SetField(ref _angle, value, "Angle"); }
        }

        public double Contrast
        {
            get { return _contrast; }
            set 
            {
                // A value above the slider's RangeMax is stored as RangeMax, and one below
                // RangeMin as RangeMin.
                double tmp = Math.Max(m_controlContrast.RangeMin, Math.Min(value, m_controlContrast.RangeMax));
                this.SetField(ref _contrast, tmp, "Contrast");
            }
        }

        public double Offset
        {
            get { return _offset; }
            set 
            {
                // Clamped to the offset slider's limits in the same way as Contrast.
                double tmp = Math.Max(m_controlOffset.RangeMin, Math.Min(value, m_controlOffset.RangeMax));
                this.SetField(ref _offset, tmp, "Offset"); 
            }
        }

        public bool GlobalCoords
        {
            get { return _globalCoords; }
            set { this.SetField(ref _globalCoords, value, "GlobalCoords"); }
        }

        public bool Interpolation
        {
            get { return _interpolation; }
            set { this.SetField(ref _interpolation, value, "Interpolation"); }
        }

        public bool AutoScale
        {
            get { return _autoScale; }
            // The range inputs are toggled before SetField, so they follow the assigned value even
            // when it equals the current one; auto-scale on disables Range and Min.
            set { SetRangeControlsEnabled(!value); this.SetField(ref _autoScale, value, "AutoScale"); }
        }

        public bool Normalize
        {
            get { return _normalize; }
            set { this.SetField(ref _normalize, value, "Normalize"); }
        }

        #endregion Property

        #region Property Change

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            // Uses the type's default equality comparer; an equal value returns false and raises
            // nothing.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion Property Change

        /// <summary>
        /// The More and Less buttons only switch the extended settings panels between shown and
        /// collapsed.
        /// </summary>
        private void m_tbMore_Click(object sender, RoutedEventArgs e)
        {
            SetExtraControlsEnabled(true);
        }

        private void m_tbLess_Click(object sender, RoutedEventArgs e)
        {
            SetExtraControlsEnabled(false);
        }
    }
}
