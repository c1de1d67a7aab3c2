/*
 * A WPF user control that lets a user pick a channel, a palette, a display range, an angle and a
 * global check state, and reports each change to its host as a typed event. The host registers
 * channels with AddChannelViewSettingsItem and images with AddChannelAfmImages. Selecting a
 * channel looks up the image with the same data signal. That image supplies the range box's metric
 * and prefix, and the channel's stored palette is then applied. m_selectedNativeRange and
 * m_nativePrefix are shared by the selection handler and the range box handler, so both report a
 * range converted from the image's prefix to base units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using System.Windows;
using System.Windows.Controls;

using Lorvovia;
using Lorvovia.HDF5;
using Lorvovia.Metric;
using Lorvovia.Metric.Wpf;


namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Interaction logic for ControlChannelViewAfm.xaml
    /// </summary>
    public partial class ControlChannelViewAfm : UserControl
    {
        public ControlChannelViewAfm()
        {
            InitializeComponent();

            // The list is bound once here, so later additions in AddChannelViewSettingsItem reach
            // the combo box through this same list instance.
            m_cbChannel.ItemsSource = m_chanViewSettingsItems;

            // The palette list is filled before the channel list, so a channel's stored palette
            // name can be matched when a channel is selected.
            LoadCBPalette();

            m_tbAngle.Metric = Metric.Degree;
        }


        public string SelectedChannel
        {
            get
            {
                // With no selection, or an item of another type, this returns the literal
                // "Unknown" rather than null.
                ChannelViewSettingsItem chan = m_cbChannel.SelectedItem as ChannelViewSettingsItem;
                if (chan == null)
                    return "Unknown";

                return chan.DataSignal;
            }
        }

        List<ChannelViewSettingsItem> m_chanViewSettingsItems = new List<ChannelViewSettingsItem>();

        List<ChannelAfmImage> m_chanAfmImages = new List<ChannelAfmImage>();

        public class PaletteEventArgs : EventArgs
        {
            public string PaletteName;
            public string PaletteFile;
        }
        public event System.EventHandler<PaletteEventArgs> CBPaletteChanged;
        public void FirePaletteChanged()
        {
            // Nothing is raised while no palette is selected, for example when the palette folder
            // is missing or holds no image files.
            PaletteListItem item = m_cbPalette.SelectedValue as PaletteListItem;
            if (item != null)
            {
                PaletteEventArgs args = new PaletteEventArgs();
                args.PaletteName = item.ToString();
                args.PaletteFile = item.FilePath;

                if (CBPaletteChanged != null)
                    CBPaletteChanged(this, args);
            }
        }

        public class ChannelEventArgs : EventArgs
        {
            public string DataSignal;
            public string Label;
        }
        public event System.EventHandler<ChannelEventArgs> CBChannelChanged;
        public void FireChannelChanged()
        {
            ChannelViewSettingsItem item = m_cbChannel.SelectedItem as ChannelViewSettingsItem;
            if (item != null)
            {
                ChannelEventArgs args = new ChannelEventArgs()
                {
                    DataSignal = item.DataSignal,
                    Label = item.Name
                };

                if (CBChannelChanged != null)
                    CBChannelChanged(this, args);
            }
        }

        public class RangeEventArgs : EventArgs
        {
            public double RangeValue;
            public string Units;
            public string UnitsPrefix;
        }
        public event System.EventHandler<RangeEventArgs> TBRangeChanged;
        /// <summary>
        /// Holds the range in base units, derived from the range box value and m_nativePrefix;
        /// FireRangeChanged sends it as RangeValue.
        /// </summary>
        public double m_selectedNativeRange = 0.0;
        /// <summary>
        /// Set from the matching image's UnitPrefix when a channel is selected; it stays Base until
        /// a matching image is found.
        /// </summary>
        public Prefix m_nativePrefix = Prefix.Base;
        public void FireRangeChanged()
        {
            RangeEventArgs args = new RangeEventArgs()
            {
                RangeValue = m_selectedNativeRange
            };

            if (TBRangeChanged != null)
                TBRangeChanged(this, args);
        }

        public class AngleEventArgs : EventArgs
        {
            public double AngleValue;
        }
        public event System.EventHandler<AngleEventArgs> TBAngleChanged;
        public void FireAngleChanged()
        {
            AngleEventArgs args = new AngleEventArgs()
            {
                AngleValue = this.Angle
            };

            if (TBAngleChanged != null)
                TBAngleChanged(this, args);
        }

        public class GlobalCheckEventArgs : EventArgs
        {
            public bool IsChecked;
        }
        public event System.EventHandler<GlobalCheckEventArgs> CheckChanged;
        /// <summary>
        /// Kept in step by the Checked and Unchecked handlers before they call FireCheckChanged,
        /// which reads it.
        /// </summary>
        public bool m_checked = false;
        public void FireCheckChanged()
        {
            GlobalCheckEventArgs args = new GlobalCheckEventArgs()
            {
                IsChecked = m_checked
            };

            if (CheckChanged != null)
                CheckChanged(this, args);
        }

        public double Range
        {
            get { return m_tbRange.Value; }
            set { m_tbRange.Value = value; }
        }

        public double Angle
        {
            get { return m_tbAngle.Value; }
            set { m_tbAngle.Value = value; }
        }

        public string SelectedPalette
        {
            get
            {
                PaletteListItem item = m_cbPalette.SelectedValue as PaletteListItem;

                if (item == null)
                    return "Undefined";

                return item.ToString();
            }
            set
            {
                // A null value throws here. Otherwise the match is case-insensitive against the
                // display names, and if no name matches, the current selection is left unchanged.
                string val = value.ToLower();
                foreach (PaletteListItem pal in m_cbPalette.Items)
                {
                    if (pal.ToString().ToLower() == val)
                    {
                        m_cbPalette.SelectedValue = pal;
                        return;
                    }
                }
            }
        }


        public string SelectedPaletteFullPath
        {
            get
            {
                PaletteListItem item = m_cbPalette.SelectedValue as PaletteListItem;

                if (item == null)
                    return "Undefined";

                return item.FilePath;
            }
        }

        void LoadCBPalette()
        {
            string folder = Program.PaletteFolder;

            m_cbPalette.Items.Clear();

            // A missing folder leaves the palette list empty, so no default is selected and no
            // palette event is raised.
            if (!Directory.Exists(folder))
                return;

            //Get the a list of files in the folder
            string[] files = Directory.GetFiles(folder);

            //Load the files into the combo box
            foreach (string f in files)
            {
                // The extension test uses the lowercased copy, so ".PNG" and ".png" are both
                // accepted, while the item keeps the original path.
                string temp = f.ToLower();
                if (temp.EndsWith(".png") || temp.EndsWith(".jpg") || temp.EndsWith(".bmp") || temp.EndsWith(".gif") || temp.EndsWith(".tif"))
                    m_cbPalette.Items.Add(new PaletteListItem(f));
            }

            // If no file is named Rainbow, nothing is selected and the FirePaletteChanged call
            // below raises nothing.
            SelectedPalette = "Rainbow";

            FirePaletteChanged();
        }
        void LoadCBChannel()
        {
            ChannelViewSettingsItem go = new ChannelViewSettingsItem()
            {
                Name = "",
                DataSignal = "",
                Palette = "",
                Range = 0.0
            };
            try
            {
                // First throws when no item has a non-empty data signal, for example while the
                // list is still empty, and the catch handles that case.
                go = m_chanViewSettingsItems.Where(delegate(ChannelViewSettingsItem chan) 
                { 
                    return (chan.DataSignal != null) && (chan.DataSignal != "");
                }).First();

                m_cbChannel.SelectedItem = go;
            }
            catch
            {
                // Fallback: this reassigns the current selected value, which is a data signal or
                // "Unknown", instead of choosing a new item.
                m_cbChannel.SelectedValue = SelectedChannel;
            }
        }

        public void AddChannelViewSettingsItem(string name, string palette, string datasignal, double range)
        {
            // Empty or null signals are not stored, and a repeated signal returns early, so the
            // first registration for a signal wins. LoadCBChannel still runs after an empty or
            // null signal.
            if (datasignal != "" && datasignal != null)
            {
                foreach (ChannelViewSettingsItem item in m_chanViewSettingsItems)
                {
                    if (item.DataSignal == datasignal)
                        return;
                }

                m_chanViewSettingsItems.Add(new ChannelViewSettingsItem
                {
                    Name = name,
                    Palette = palette,
                    DataSignal = datasignal,
                    Range = range
                });
            }

            // Every stored item has a non-empty signal, so this reselects the first item ever
            // added, not the one just added.
            LoadCBChannel();
        }

        public void AddChannelAfmImages(ChannelAfmImage afmImg)
        {
            // Duplicates are detected with List.Contains, so the same image object is stored only
            // once.
            if (!m_chanAfmImages.Contains(afmImg))
                m_chanAfmImages.Add(afmImg);
        }

        class ChannelViewSettingsItem
        {
            public string Name { get; set; }
            public string Palette { get; set; }
            public string DataSignal { get; set; }
            public double Range { get; set; }
        }

        private void m_cbChannel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {            
            // Listeners get the new channel before the range and palette events that follow for
            // that channel.
            FireChannelChanged();

            foreach (ChannelViewSettingsItem item in m_chanViewSettingsItems)
            {
                if (item.DataSignal == m_cbChannel.SelectedValue.ToString())
                {
                    try
                    {
                        // First throws if no registered image carries this data signal. The catch
                        // then zeroes the range box and still raises a range event.
                        ChannelAfmImage afmImg = m_chanAfmImages.Where(delegate (ChannelAfmImage chan)
                        {
                            return (chan.DataSignal.Value == item.DataSignal);
                        }).First();
                        m_nativePrefix = DataUnit.GetPrefix((string)afmImg.UnitPrefix);
                        Metric m = DataUnit.GetMetric((string)afmImg.Units);
                        // The item's stored range is taken to be in the image's native prefix, and
                        // it is converted to base units for listeners.
                        m_selectedNativeRange = DataValue.Convert(item.Range, m_nativePrefix, Prefix.Base);
                        m_tbRange.Metric = m;
                        m_tbRange.Prefix = m_nativePrefix;
                        // Setting the value may also trigger m_tbRange_ValueChanged, which
                        // recomputes the same base-unit range from the box.
                        m_tbRange.Value = item.Range;
                        FireRangeChanged();
                    }
                    catch
                    {
                        m_tbRange.Value = 0;
                        FireRangeChanged();
                    }
                    // The channel's stored palette replaces the user's current palette. If no
                    // palette name matches, the previous palette stays selected.
                    SelectedPalette = item.Palette;
                    FirePaletteChanged();
                    // Only the first item whose signal matches is handled.
                    break;
                }
            }
        }

        private void m_cbPalette_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FirePaletteChanged();
        }

        class PaletteListItem
        {
            string m_filename = "";
            public PaletteListItem(string filename)
            {
                m_filename = filename;
            }

            public string FilePath
            {
                get { return m_filename; }
            }

            public override string ToString()
            {
                // If the name is longer than four characters, its last four are dropped, so
                // Rainbow.png is shown as Rainbow. This matches the four-character extensions the
                // loader accepts, and shorter names are shown whole.
                string name = Program.FileName(m_filename);
                if (name.Length > 4)
                    return name.Substring(0, name.Length - 4);
                else
                    return name;
            }
        }

        private void m_tbRange_ValueChanged(object sender, RoutedEventArgs e)
        {
            // The value the user typed is read in the current native prefix, so it is converted to
            // base units before listeners are notified.
            m_selectedNativeRange = DataValue.Convert(m_tbRange.Value, m_nativePrefix, Prefix.Base);
            FireRangeChanged();
        }

        private void m_tbAngle_ValueChanged(object sender, RoutedEventArgs e)
        {
            FireAngleChanged();
        }

        private void m_chkGlobal_Checked(object sender, RoutedEventArgs e)
        {
            // The flag is set before the event is raised because FireCheckChanged reads it into
            // the event arguments.
            m_checked = true;
            FireCheckChanged();
        }

        private void m_chkGlobal_Unchecked(object sender, RoutedEventArgs e)
        {
            m_checked = false;
            FireCheckChanged();
        }
    }
}
