/*
 * A popup control that holds a scan view's input settings: data channel, scan-line direction, line
 * fit, capture fit, palette and Z range. Each combo box has a cached selection field that is
 * updated from two sides: the public setters look up a list item by its key and fall back to the
 * first item, and the SelectedIndexChanged handlers copy the selection and raise a change event.
 * Because a setter that changes the selection also fires the matching handler, callers set
 * SuspendEventNotification to keep programmatic changes from echoing back as events. The
 * constructor fills the palette, direction and fit lists. The channel list is filled only by
 * LoadDataChannels, and the direction list is replaced by ReloadScanDirections; both keep the
 * earlier choice when they can.
 */
#pragma warning disable CS0649 

using System;
using System.Windows.Forms;

using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Controls;
using Lorvovia.PlugIns;

using Lorvovia;

namespace AnalysisStudio.AFM
{
    public partial class AFMInputPopupControl : UserControl
    {
        ControlPanelScanThumbnail thumbnail;

        /// <summary>
        /// The cached selections are what the getters return. They start with these defaults, and
        /// every setter and handler restores the same defaults when a lookup yields null or throws,
        /// so no getter returns null.
        /// </summary>
        DataChannel selDataChannel = DataChannel.DisabledChannel;
        ScanLineDirection selDirection = new ScanLineDirection(ScanLineDir.PrimaryTrace, "Trace");
        LineFitMethod selLineFitMethod = new LineFitMethod(LineFitType.None, "None");
        CaptureFitMethod selCaptureFitMethod = new CaptureFitMethod(CaptureFitType.None, "None");
        string selPalette = "invisible";

        /// <summary>
        /// InitializeComponent must run first because it creates the combo boxes used below.
        /// LoadPalettes then runs while Palette is still the default, so after listing it looks for
        /// that name and otherwise takes the first palette file.
        /// </summary>
        public AFMInputPopupControl(ControlPanelScanThumbnail thumbnail)
        {
            InitializeComponent();

            this.thumbnail = thumbnail;

            LoadPalettes();

            m_cbInputDirection.Items.Clear();
            // Starts with the direction set for InterleaveMode.None. ReloadScanDirections swaps in
            // another set later. No item is selected here, so Direction keeps its default until a
            // setter or the user changes it.
            m_cbInputDirection.Items.AddRange(Collections.GetScanLineDirections(InterleaveMode.None));

            m_cbLineFit.Items.Clear();
            m_cbLineFit.Items.AddRange(Collections.LineFitTypes);

            m_cbCaptureFit.Items.Clear();
            m_cbCaptureFit.Items.AddRange(Collections.CaptureFitTypes);
        }

        public DataChannel DataChannel
        {
            get
            {
                return selDataChannel;
            }
            // Items are matched by DataSignal rather than by reference, so a channel object from
            // elsewhere selects the listed instance with the same signal. Example: a value whose
            // DataSignal is not in the list, or a null value, selects index 0, which is
            // DataChannel.DisabledChannel once LoadDataChannels has run. Changing SelectedItem
            // here also runs m_cbChannel_SelectedIndexChanged, which raises DataChannelChanged
            // unless notification is suspended.
            set
            {
                try
                {
                    var found = false;

                    if (value != null)
                    {
                        foreach (DataChannel item in m_cbChannel.Items)
                        {
                            if (value.DataSignal == item.DataSignal)
                            {
                                m_cbChannel.SelectedItem = item;

                                found = true;
                                break;
                            }
                        }
                    }

                    if (!found)
                    {
                        if (m_cbChannel.Items.Count > 0)
                        {
                            m_cbChannel.SelectedIndex = 0;
                        }
                    }

                    // The cache is read back from the combo box instead of from value, so it
                    // always holds the listed instance.
                    selDataChannel = m_cbChannel.SelectedItem as DataChannel;
                }
                catch
                {
                    selDataChannel = DataChannel.DisabledChannel;
                }
                finally
                {
                    if (selDataChannel is null)
                    {
                        selDataChannel = DataChannel.DisabledChannel;
                    }
                }
            }
        }
        /// <summary>
        /// The getter goes through DataChannel, so it reads the signal of the cached channel, which
        /// the fallbacks keep from being null.
        /// </summary>
        public string DataSignal
        {
            get
            {
                return DataChannel.DataSignal;
            }
            // Null, empty or whitespace-only text skips the search and falls through to index 0,
            // the same as a signal that is not in the list.
            set
            {
                try
                {
                    var found = false;

                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        foreach (DataChannel item in m_cbChannel.Items)
                        {
                            if (value == item.DataSignal)
                            {
                                m_cbChannel.SelectedItem = item;

                                found = true;
                                break;
                            }
                        }
                    }

                    if (!found)
                    {
                        if (m_cbChannel.Items.Count > 0)
                        {
                            m_cbChannel.SelectedIndex = 0;
                        }
                    }

                    selDataChannel = m_cbChannel.SelectedItem as DataChannel;
                }
                catch
                {
                    selDataChannel = DataChannel.DisabledChannel;
                }
                finally
                {
                    if (selDataChannel is null)
                    {
                        selDataChannel = DataChannel.DisabledChannel;
                    }
                }
            }
        }
        public ScanLineDirection Direction
        {
            get
            {
                return selDirection;
            }
            // Items are matched on their Direction field. An unmatched or null value selects the
            // first listed direction, and if that lookup fails the primary trace default is used.
            set
            {
                try
                {
                    var found = false;

                    if (value != null)
                    {
                        foreach (ScanLineDirection item in m_cbInputDirection.Items)
                        {
                            if (value.Direction == item.Direction)
                            {
                                m_cbInputDirection.SelectedItem = item;

                                found = true;
                                break;
                            }
                        }
                    }

                    if (!found)
                    {
                        if (m_cbInputDirection.Items.Count > 0)
                        {
                            m_cbInputDirection.SelectedIndex = 0;
                        }
                    }


                    selDirection = m_cbInputDirection.SelectedItem as ScanLineDirection;
                }
                catch
                {
                    selDirection = new ScanLineDirection(ScanLineDir.PrimaryTrace, "Trace");
                }
                finally
                {
                    if (selDirection is null)
                    {
                        selDirection = new ScanLineDirection(ScanLineDir.PrimaryTrace, "Trace");
                    }
                }
                
            }
        }

        public LineFitMethod LineFitMethod
        {
            get
            {
                return selLineFitMethod;
            }
            // Items are matched on Type, so any LineFitMethod with the same LineFitType selects
            // the listed item, whatever its display text.
            set
            {
                try
                {
                    var found = false;

                    if (value != null)
                    {
                        foreach (LineFitMethod item in m_cbLineFit.Items)
                        {
                            if (value.Type == item.Type)
                            {
                                m_cbLineFit.SelectedItem = item;

                                found = true;
                                break;
                            }
                        }
                    }

                    if (!found)
                    {
                        if (m_cbLineFit.Items.Count > 0)
                        {
                            m_cbLineFit.SelectedIndex = 0;
                        }
                    }


                    selLineFitMethod = m_cbLineFit.SelectedItem as LineFitMethod;
                }
                catch
                {
                    selLineFitMethod = new LineFitMethod(LineFitType.None, "None");
                }
                finally
                {
                    if (selLineFitMethod is null)
                    {
                        selLineFitMethod = new LineFitMethod(LineFitType.None, "None");
                    }
                }
            }
        }
        public CaptureFitMethod CaptureFitMethod
        {
            get
            {
                return selCaptureFitMethod;
            }
            // Same lookup as LineFitMethod, keyed on CaptureFitType, with the None method as the
            // fallback.
            set
            {
                try
                {
                    var found = false;

                    if (value != null)
                    {
                        foreach (CaptureFitMethod item in m_cbCaptureFit.Items)
                        {
                            if (value.Type == item.Type)
                            {
                                m_cbCaptureFit.SelectedItem = item;

                                found = true;
                                break;
                            }
                        }
                    }

                    if (!found)
                    {
                        if (m_cbCaptureFit.Items.Count > 0)
                        {
                            m_cbCaptureFit.SelectedIndex = 0;
                        }
                    }


                    selCaptureFitMethod = m_cbCaptureFit.SelectedItem as CaptureFitMethod;
                }
                catch
                {
                    selCaptureFitMethod = new CaptureFitMethod(CaptureFitType.None, "None");
                }
                finally
                {
                    if (selCaptureFitMethod is null)
                    {
                        selCaptureFitMethod = new CaptureFitMethod(CaptureFitType.None, "None");
                    }
                }
            }
        }
        public string Palette
        {
            get
            {
                return selPalette;
            }
            // Palette names are compared with ==, which is case-sensitive, so "gray" does not
            // match a listed "Gray" and falls back to the first palette.
            set
            {
                try
                {
                    var found = false;

                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        foreach (string item in m_cbPalette.Items)
                        {
                            if (value == item)
                            {
                                m_cbPalette.SelectedItem = item;

                                found = true;
                                break;
                            }
                        }
                    }

                    if (!found)
                    {
                        if (m_cbPalette.Items.Count > 0)
                        {
                            m_cbPalette.SelectedIndex = 0;
                        }
                    }

                    // The cache takes the displayed text of the selected name instead of the item
                    // itself.
                    selPalette = m_cbPalette.Text;
                }
                catch
                {
                    selPalette = "invisible";
                }
                finally
                {
                    if (selPalette is null)
                    {
                        selPalette = "invisible";
                    }
                }
            }
        }

        public DataValue ZRangeDataValue
        {
            get
            {
                return m_tbZRange.DataValue.Clone();
            }
            // Both the getter and the setter go through Clone. A null value throws inside the try,
            // and that exception, or one from Clone, is swallowed, so the box keeps its current
            // value.
            set
            {
                try
                {
                    m_tbZRange.DataValue = value.Clone();
                }
                catch { }
            }
        }
        /// <summary>
        /// Only the number passes through. Units and the allowed range stay as set on the box's
        /// DataValue.
        /// </summary>
        public double ZRange
        {
            get
            {
                return m_tbZRange.Value;
            }
            set
            {
                m_tbZRange.Value = value;
            }
        }

        /// <summary>
        /// While this is true, every Notify method drops its event, but the cached fields are still
        /// updated. Wrap programmatic setter calls and list reloads in it to avoid raising change
        /// events.
        /// </summary>
        public bool SuspendEventNotification
        {
            get; 
            set;
        }

        public event Action<DataChannel> DataChannelChanged;
        public event Action<ScanLineDirection> ScanLineDirectionChanged;
        public event Action<LineFitMethod> ScanLineFitTypeChanged;
        public event Action<CaptureFitMethod> CaptureFitTypeChanged;
        public event Action<String> PaletteChanged;
        public event Action<DataValue> ZRangeChanged;

        /// <summary>
        /// The delegate is copied to a local before the null check, so a handler removed between
        /// the check and the call cannot leave a null delegate to invoke.
        /// </summary>
        void DataChannelChangedNotify(DataChannel value)
        {
            Action<DataChannel> eventHandler = DataChannelChanged;
            if (eventHandler != null)
            {
                if (!SuspendEventNotification)
                {
                    eventHandler(value);
                }
            }
        }
        void ScanLineDirectionChangedNotify(ScanLineDirection value)
        {
            Action<ScanLineDirection> eventHandler = ScanLineDirectionChanged;
            if (eventHandler != null)
            {
                if (!SuspendEventNotification)
                {
                    eventHandler(value);
                }
            }
        }
        void ScanLineFitTypeChangedNotify(LineFitMethod value)
        {
            Action<LineFitMethod> eventHandler = ScanLineFitTypeChanged;
            if (eventHandler != null)
            {
                if (!SuspendEventNotification)
                {
                    eventHandler(value);
                }
            }
        }
        void CaptureFitTypeChangedNotify(CaptureFitMethod value)
        {
            Action<CaptureFitMethod> eventHandler = CaptureFitTypeChanged;
            if (eventHandler != null)
            {
                if (!SuspendEventNotification)
                {
                    eventHandler(value);
                }
            }
        }
        void PaletteChangedNotify(String value)
        {
            Action<String> eventHandler = PaletteChanged;
            if (eventHandler != null)
            {
                if (!SuspendEventNotification)
                {
                    eventHandler(value);
                }
            }
        }
        void ZRangeChangedNotify(DataValue value)
        {
            Action<DataValue> eventHandler = ZRangeChanged;
            if (eventHandler != null)
            {
                if (!SuspendEventNotification)
                {
                    eventHandler(value);
                }
            }
        }



        /// <summary>
        /// This runs for user picks and also for programmatic changes made by the setters and the
        /// reload methods. It applies the same fallback as the DataChannel setter before notifying.
        /// </summary>
        private void m_cbChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                selDataChannel = m_cbChannel.SelectedItem as DataChannel;
            }
            catch
            {
                selDataChannel = DataChannel.DisabledChannel;
            }
            finally
            {
                if (selDataChannel is null)
                {
                    selDataChannel = DataChannel.DisabledChannel;
                }
            }

            // Passes the property, which holds the value after any fallback, rather than the raw
            // SelectedItem.
            this.DataChannelChangedNotify(this.DataChannel);
        }
        private void m_cbInputDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                selDirection = m_cbInputDirection.SelectedItem as ScanLineDirection;
            }
            catch
            {

                selDirection = new ScanLineDirection(ScanLineDir.PrimaryTrace, "Trace");
            }
            finally
            {
                if (selDirection is null)
                {
                    selDirection = new ScanLineDirection(ScanLineDir.PrimaryTrace, "Trace");
                }
            }

            this.ScanLineDirectionChangedNotify(this.Direction);
        }
        private void m_cbLineFit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                selLineFitMethod = m_cbLineFit.SelectedItem as LineFitMethod;
            }
            catch
            {

                selLineFitMethod = new LineFitMethod(LineFitType.None, "None");
            }
            finally
            {
                if (selLineFitMethod is null)
                {
                    selLineFitMethod = new LineFitMethod(LineFitType.None, "None");
                }
            }

            this.ScanLineFitTypeChangedNotify(this.LineFitMethod);
        }
        private void m_cbCaptureFit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                selCaptureFitMethod = m_cbCaptureFit.SelectedItem as CaptureFitMethod;
            }
            catch
            {

                selCaptureFitMethod = new CaptureFitMethod(CaptureFitType.None, "None");
            }
            finally
            {
                if (selCaptureFitMethod is null)
                {
                    selCaptureFitMethod = new CaptureFitMethod(CaptureFitType.None, "None");
                }
            }

            this.CaptureFitTypeChangedNotify(this.CaptureFitMethod);
        }
        /// <summary>
        /// Like the Palette setter, this caches the displayed text of the selection.
        /// </summary>
        private void m_cbPalette_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                selPalette = m_cbPalette.Text;
            }
            catch
            {
                selPalette = "invisible";
            }
            finally
            {
                if (selPalette is null)
                {
                    selPalette = "invisible";
                }
            }

            this.PaletteChangedNotify(this.Palette);
        }
        /// <summary>
        /// Unlike the ZRangeDataValue getter, this passes the box's DataValue directly, without
        /// calling Clone.
        /// </summary>
        private void m_tbZRange_ValueUpdated()
        {
            this.ZRangeChangedNotify(m_tbZRange.DataValue);
        }


        public void LoadDataChannels()
        {
            // Read before clearing, so the previous choice can be selected again after the list is
            // rebuilt.
            var firstChannel = DataChannel;

            m_cbChannel.Items.Clear();

            var disabled = DataChannel.DisabledChannel;
            // DisabledChannel goes first, so when a setter falls back to index 0 it selects the
            // disabled entry. For example, a previously chosen channel whose signal is no longer
            // in the config falls back to disabled.
            m_cbChannel.Items.Add(disabled);

            foreach (var item in Lorvovia.Config.ConfigFile<ConfigFileDataChannels>.Config.Channels)
            {
                m_cbChannel.Items.Add(item);
            }

            // Call this so that we try to keep the previous channel selected after doing a re-list.
            DataChannel = firstChannel;
        }
        /// <summary>
        /// A missing palette folder leaves the list empty. Files are filtered by extension, and
        /// names returned by Program.FileName that are four characters or shorter are skipped.
        /// </summary>
        public void LoadPalettes()
        {
            string path = Program.PaletteFolder;
            // Captured before Items.Clear so the earlier palette name survives whatever the reset
            // does to the combo box selection.
            string firstPalette = Palette;

            m_cbPalette.Items.Clear();

            if (System.IO.Directory.Exists(path))
            {
                string[] files = System.IO.Directory.GetFiles(path);
                foreach (string file in files)
                {
                    // Lower-casing makes the extension test case-insensitive, so "Map.PNG" is
                    // accepted.
                    string lowerCase = file.ToLower();
                    if (lowerCase.EndsWith(".png") || lowerCase.EndsWith(".jpg") || lowerCase.EndsWith(".bmp") || lowerCase.EndsWith(".gif") || lowerCase.EndsWith(".tif"))
                    {
                        string filename = Program.FileName(file);

                        if (filename.Length > 4)
                        {
                            // Drops the last four characters, assumed to be the extension.
                            // Example: "Gray.png" has length 8, Substring(0, 4) gives "Gray", and
                            // that name is listed.
                            m_cbPalette.Items.Add(filename.Substring(0, filename.Length - 4));
                        }
                    }
                }
            }

            //Call this so that we try to keep the previous palette selected after doing a re-list.
            Palette = firstPalette;
        }
        /// <summary>
        /// Rebuilds the direction list for the given interleave mode. The same Direction is
        /// selected again if the new list has one, otherwise the first item. The cache is not
        /// written here; the SelectedIndexChanged handler updates it and raises
        /// ScanLineDirectionChanged unless notification is suspended.
        /// </summary>
        public void ReloadScanDirections(InterleaveMode iMode)
        {
            // Reads the combo box rather than the cache. If nothing was selected, curDir is null
            // and the first item is chosen.
            var curDir = m_cbInputDirection.SelectedItem as ScanLineDirection;

            m_cbInputDirection.Items.Clear();
            m_cbInputDirection.Items.AddRange(Collections.GetScanLineDirections(iMode));


            try
            {
                var found = false;

                if (curDir != null)
                {
                    foreach (ScanLineDirection item in m_cbInputDirection.Items)
                    {
                        // Matches on the Direction field because the new list holds new instances.
                        // For example, a previously selected retrace selects the retrace item of
                        // the new set when that set has one.
                        if (item.Direction == curDir.Direction)
                        {
                            m_cbInputDirection.SelectedItem = item;

                            found = true;
                            break;
                        }
                    }
                }

                if (!found)
                {
                    if (m_cbInputDirection.Items.Count > 0)
                    {
                        m_cbInputDirection.SelectedIndex = 0;
                    }
                }
            }
            catch
            {

            }
        }
    }
}
