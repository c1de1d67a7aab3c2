/*
 * Shows a vertical list of channel rows, each with a visibility check box, a marker radio button
 * and a colored key, and identifies every row by its data-type string. AddChannel creates a row's
 * controls once per data type, hooks their CheckedChanged handlers and appends the set to
 * m_channels. RemoveChannel unhooks the handlers and detaches the controls. UpdateLayout places
 * the rows in list order and runs after every add, remove and resize. The lookup members search
 * m_channels by data type, and changes to the check boxes and radio buttons are passed on through
 * the two events, with the data type read back from each control's Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Lorvovia.AXD;
using Lorvovia.Data;

namespace AnalysisStudio.Controls
{
    public partial class ControlChannelVisibility : UserControl
    {
        /// <summary>
        /// Receives the data type of the row that changed and the control's new checked state.
        /// </summary>
        public delegate void VisibilityChangedHandler(string dataType, bool visible);

        /// <summary>
        /// A struct, so the copies held in m_channels and returned to callers all refer to the same
        /// row controls.
        /// </summary>
        public struct ChannelVisibilityControlSet
        {
            public string DataType;
            public ControlColoredLineKey Key;
            public RadioButton RBMarkers;
            public CheckBox CBVisible;
        }

        public struct ChannelPropertySet
        {
            public string Label;
            public string DataSignal;
            public Color Color;
            public bool isVisible;
        }

        /// <summary>
        /// Builds a new snapshot list in row order on each call, so later changes to the controls
        /// do not show up in a returned result.
        /// </summary>
        public IEnumerable<ChannelPropertySet> GetChannels()
        {
            var _channelPropertySets = new List<ChannelPropertySet>();
            foreach (var item in m_channels)
            {
                var _channelPropertySet = new ChannelPropertySet();
                _channelPropertySet.Label = item.CBVisible.Text;
                _channelPropertySet.Color = item.Key.KeyColor;
                _channelPropertySet.DataSignal = item.DataType;
                _channelPropertySet.isVisible = item.CBVisible.Checked;
                _channelPropertySets.Add(_channelPropertySet);
            }

            return _channelPropertySets.AsEnumerable();
        }

        public event VisibilityChangedHandler ChannelVisibilityChanged;
        public event VisibilityChangedHandler MarkerVisibilityChanged;

        /// <summary>
        /// The list order is both the display order and the index used by
        /// VisibleMarkerChannelIndex, and AddChannel keeps the data types unique under
        /// case-sensitive comparison.
        /// </summary>
        private List<ChannelVisibilityControlSet> m_channels = new List<ChannelVisibilityControlSet>();

        public ControlChannelVisibility()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Relayout on resize keeps the keys and radio buttons aligned to the right edge.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateLayout();
        }

        /// <summary>
        /// Rows start at y=15, below the header labels, and are 20 pixels apart. Each control is
        /// centred in its row with integer division, so a 17-high check box in the first row gets
        /// Top = 15 + 3/2 = 16.
        /// </summary>
        public void UpdateLayout()
        {
            var itemHeight = 20;
            var top = 15;

            foreach (var s in m_channels)
            {
                s.CBVisible.Left = 0;
                s.CBVisible.Top = (int)(top + (itemHeight - s.CBVisible.Height) / 2);

                // Right-aligns the key. With a 20-wide key on a 204-wide control, Left is 184 and
                // the radio button sits at 154.
                s.Key.Left = this.Width - s.Key.Width;
                s.Key.Top = (int)(top + (itemHeight - s.Key.Height) / 2);

                s.RBMarkers.Left = s.Key.Left - 30;
                s.RBMarkers.Top = (int)(top + (itemHeight - s.RBMarkers.Height) / 2);

                top += itemHeight;
            }
            m_lblMarkers.Left = this.Width - m_lblMarkers.Width -20;
        }

        /// <summary>
        /// Add channel to the visibility list.
        /// </summary>
        /// <param name="channel"></param>
        public void AddChannel(DataChannel channel)
        {
            // Goes through the three-argument overload, so the new row's check box starts checked.
            this.AddChannel(channel.Label, channel.DataSignal, channel.LineColor);
        }

        public void AddChannel(DataChannel channel, bool isVisible)
        {
            this.AddChannel(channel.Label, channel.DataSignal, channel.LineColor, isVisible);
        }

        /// <summary>
        /// A null isVisible leaves the default checked state. Any failure reaches the caller
        /// wrapped in a message that names dataSignal.
        /// </summary>
        public void AddChannel(string label, string dataSignal, Color color, bool? isVisible)
        {
            try
            {
                // A blank dataSignal returns a set with a null CBVisible, so a non-null isVisible
                // fails here. A data type that is already listed returns its existing row, and
                // isVisible then overwrites that row's check box.
                var channel = AddChannel(label, dataSignal, color);
                if (isVisible != null)
                {
                    try
                    {
                        channel.CBVisible.Checked = (bool)isVisible;                        
                    }
                    catch (Exception ex)
                    {
                        throw new System.Exception("Incorrectly initialized data structure encountered.", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new System.Exception(string.Format("Unable to load channel, '{0}'", dataSignal), ex);
            }
        }

        /// <summary>
        /// If a row already exists for dataType, it is returned unchanged and label and color are
        /// ignored. A blank dataType adds nothing and returns a set whose controls are null.
        /// </summary>
        public ChannelVisibilityControlSet AddChannel(string label, string dataType, Color color)
        {

            if (string.IsNullOrWhiteSpace(dataType))
            {
                return new ChannelVisibilityControlSet()
                {
                    DataType = string.Empty
                };
            }

            foreach (var c in m_channels)
            {
                if (string.Equals(c.DataType, dataType))
                    return c;
            }
           

            var channels = new ChannelVisibilityControlSet();
            channels.DataType = dataType;

            channels.Key = new ControlColoredLineKey() { KeyColor = color };
            this.Controls.Add(channels.Key);
            
            channels.CBVisible = new CheckBox();
            channels.CBVisible.Text = label;
            channels.CBVisible.AutoSize = true;
            // Checked is set before the handler is attached, so adding a row raises no
            // ChannelVisibilityChanged.
            channels.CBVisible.Checked = true;
            // The Tag carries the data type, which the event handlers use to name the row.
            channels.CBVisible.Tag = dataType;
            channels.CBVisible.CheckedChanged += CBVisible_CheckedChanged;
            this.Controls.Add(channels.CBVisible);

            channels.RBMarkers = new RadioButton();
            // Only the first row starts as the marker channel. All the radio buttons share this
            // container, so WinForms unchecks the others when one becomes checked.
            channels.RBMarkers.Checked = m_channels.Count <= 0; // Make Sure Only One is set to be the marker channel
            channels.RBMarkers.Tag = dataType;
            channels.RBMarkers.CheckedChanged += RBMarkers_CheckedChanged;
            this.Controls.Add(channels.RBMarkers);
            m_channels.Add(channels);
            // Relayout places the new row below the existing rows.
            UpdateLayout();
            return channels;
        }


        /// <summary>
        /// Remove channel from the visibility list.
        /// </summary>
        /// <param name="dataType"></param>
        public void RemoveChannel(string dataType)
        {
            // Only the first matching row is removed. The break is required because a foreach
            // cannot continue once the list has been changed. For an unknown data type nothing is
            // removed, but layout still runs.
            foreach (var c in m_channels)
            {
                if (string.Equals(c.DataType, dataType))
                {
                    this.Controls.Remove(c.CBVisible);
                    this.Controls.Remove(c.RBMarkers);
                    this.Controls.Remove(c.Key);

                    c.CBVisible.CheckedChanged -= CBVisible_CheckedChanged;
                    c.RBMarkers.CheckedChanged -= RBMarkers_CheckedChanged;

                    // List.Remove matches the struct by field equality, and this entry's fields
                    // are the same references.
                    m_channels.Remove(c);
                    break;
                }
            }
            UpdateLayout();
        }
        
        /// <summary>
        /// Determines cbVisible is checked.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public bool IsChannelVisible(string dataType)        
        {        
            // This lookup ignores case, unlike the other lookups. An unknown data type reports the
            // channel as visible.
            foreach (var c in m_channels)
            {
                if (0 == String.Compare(c.DataType, dataType, true))
                { 
                    return c.CBVisible.Checked;
                }
            }

            return true;
           
        }

        /// <summary>
        /// Sets every row whose data type matches exactly and silently ignores unknown types. A
        /// real change raises ChannelVisibilityChanged through the check box handler.
        /// </summary>
        public void SetChannelVisible(string dataType, bool isVisible)
        {
            try
            {
                foreach (var c in m_channels)
                {
                    if (string.Equals(c.DataType, dataType))
                    {
                        if (c.CBVisible == null)
                        {
                            throw new System.Exception(string.Format("Uninitialized data structure encountered loading, '{0}'", dataType));
                        }
                        c.CBVisible.Checked = isVisible;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new System.Exception(string.Format("Channel, '{0}' visibility could not be set.", dataType), ex);
            }
        }

        /// <summary>
        /// Determines cbRBMarkers is checked.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public bool IsChannelMarkerVisible(string dataType)
        {
            // An unknown data type reports the marker as visible.
            foreach (var c in m_channels)
            {
                if (string.Equals(c.DataType, dataType))
                {
                    return c.RBMarkers.Checked;
                }
            }

            return true;
        }

        /// <summary>
        /// The getter returns the data type of the first checked radio button, or an empty string
        /// when there is none. For example, after the marker row is removed, nothing is checked.
        /// </summary>
        public string VisibleMarkerChannel
        {
            get
            {
                foreach (var c in m_channels)
                {
                    if (c.RBMarkers.Checked)
                        return c.DataType;
                }

                return string.Empty;
            }
            set
            {
                foreach (var c in m_channels)
                    if (string.Equals(c.DataType, value))
                    {
                        // Checking this radio button unchecks its siblings, so
                        // MarkerVisibilityChanged fires for the old row and for the new row.
                        c.RBMarkers.Checked = true;
                        return;
                    }
            }
        }

        /// <summary>
        /// The getter returns -1 when no marker is selected. The setter ignores indices outside
        /// 0..Count-1.
        /// </summary>
        public int VisibleMarkerChannelIndex
        {
            get
            {
                for (int i = 0; i < m_channels.Count; i++)
                {
                    if (m_channels[i].RBMarkers.Checked)
                        return i;
                }

                return -1;
            }
            set
            {
                try
                {
                    if (value >= 0 && value < m_channels.Count())
                    {
                        m_channels[value].RBMarkers.Checked = true;
                    }
                }
                catch (Exception ex)
                {
                    throw new System.Exception("Marker visibility could not be set.", ex);
                }
            }
        }

        /// <summary>
        /// The getter yields zero or one element, and that element is marked Visible. The setter
        /// selects the first Visible entry and leaves the current selection alone if no entry is
        /// Visible.
        /// </summary>
        public AXDCollection<AFMUIChannel> AXDMarkerChannels
        {
            get
            {
                var ret = new AXDCollection<AFMUIChannel>();
                var marker = VisibleMarkerChannel;
                if (!string.IsNullOrWhiteSpace(marker))
                    ret.Add(new AFMUIChannel() { DataType = marker, Visible = true });
                return ret;
            }
            set
            {
                try
                {
                    foreach (var m in value)
                    {
                        if (m.Visible)
                        {
                            this.VisibleMarkerChannel = m.DataType;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new System.Exception("Failed to set AXDMarkerChannels from document", ex);
                }
            }
        }

        /// <summary>
        /// Forwards the change only when the event has subscribers.
        /// </summary>
        private void CBVisible_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender is CheckBox) && ChannelVisibilityChanged != null)
            {
                var @checkBox = (CheckBox)sender;
                ChannelVisibilityChanged((string)(@checkBox.Tag), @checkBox.Checked);
            }
        }

        /// <summary>
        /// Fires for both unchecking and checking, so moving the marker produces two events.
        /// </summary>
        private void RBMarkers_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender is RadioButton) && MarkerVisibilityChanged != null)
            {
                var @checkBox = (RadioButton)sender;
                MarkerVisibilityChanged((string)(@checkBox.Tag), @checkBox.Checked);
            }
        }


    }
}
