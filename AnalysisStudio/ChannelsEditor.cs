/*
 * Loads the data channels from the channels config into a grid, one row per channel, and on
 * closing with OK rebuilds the channel list from the rows and writes it back. On load, each row's
 * Tag keeps the channel it came from. The closing handler uses that Tag to tell loaded rows from
 * rows added in the grid. Numbers are shown and parsed with the invariant culture, so a value
 * written on load reads back the same on save. Any bad row cancels the close and reports an error,
 * leaving the stored list as it was.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Data;

namespace AnalysisStudio
{
    /// <summary>
    /// Setup > Data Channels: edits the pre-defined data channels of DataChannels.config.
    /// </summary>
    public partial class ChannelsEditor : Form
    {
        public ChannelsEditor()
        {
            InitializeComponent();

            this.Load += new EventHandler(ChannelsEditor_Load);
            this.FormClosing += new FormClosingEventHandler(ChannelsEditor_FormClosing);
        }

        private void ChannelsEditor_Load(object sender, EventArgs e)
        {
            // Clearing first keeps a second load from appending duplicate rows.
            m_grid.Rows.Clear();
            foreach (DataChannel channel in ConfigFile<ConfigFileDataChannels>.Config.Channels)
            {
                int row = m_grid.Rows.Add(channel.DataSignal, channel.Label, channel.Units,
                    channel.Scale.ToString(CultureInfo.InvariantCulture), channel.Offset.ToString(CultureInfo.InvariantCulture),
                    channel.DisplaySigDigits.ToString(CultureInfo.InvariantCulture), channel.Color);
                // The closing handler checks this Tag to decide whether the row starts from an
                // existing channel or from a new one.
                m_grid.Rows[row].Tag = channel;
            }
        }

        private static string CellText(DataGridViewRow row, DataGridViewColumn column)
        {
            // A null cell reads as an empty string, and surrounding spaces are removed before
            // validation or parsing.
            return Convert.ToString(row.Cells[column.Index].Value ?? string.Empty).Trim();
        }

        private static double CellDouble(DataGridViewRow row, DataGridViewColumn column)
        {
            double value;
            // NumberStyles.Float allows a sign, a decimal point and an exponent but no group
            // separators, so "1.5e3" parses and "1,5" fails. A failure throws with a 1-based row
            // number, for example "Row 3: 'Scale' is not a number."
            if (!double.TryParse(CellText(row, column), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                throw new FormatException(string.Format("Row {0}: '{1}' is not a number.", row.Index + 1, column.HeaderText));
            return value;
        }

        private void ChannelsEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel or any other close discards the grid edits.
            if (DialogResult.OK != this.DialogResult)
                return;

            try
            {
                var channels = new List<DataChannel>();
                foreach (DataGridViewRow row in m_grid.Rows)
                {
                    // The grid's placeholder row for new entries is skipped.
                    if (row.IsNewRow)
                        continue;

                    string signal = CellText(row, m_colSignal);
                    if (string.IsNullOrEmpty(signal))
                        throw new FormatException(string.Format("Row {0}: the data signal may not be empty.", row.Index + 1));

                    // A row loaded from the file starts from a channel built from its tagged
                    // channel, and a row added in the grid starts from the signal alone.
                    DataChannel channel = row.Tag is DataChannel ? new DataChannel((DataChannel)row.Tag) : new DataChannel(signal);
                    channel.DataSignal = signal;
                    channel.Label = CellText(row, m_colLabel);
                    channel.Units = CellText(row, m_colUnits);
                    channel.Scale = CellDouble(row, m_colScale);
                    channel.Offset = CellDouble(row, m_colOffset);
                    // The value is parsed as a double and truncated, so "3.7" gives 3.
                    channel.DisplaySigDigits = (int)CellDouble(row, m_colDigits);
                    // An empty colour cell is stored as "Black".
                    channel.Color = string.IsNullOrEmpty(CellText(row, m_colColor)) ? "Black" : CellText(row, m_colColor);
                    channels.Add(channel);
                }

                // The list is replaced only after every row has parsed, so one bad row leaves the
                // stored channels untouched.
                ConfigFile<ConfigFileDataChannels>.Config.ChannelsList = channels;
                ConfigFile<ConfigFileDataChannels>.Serialize();
            }
            catch (Exception ex)
            {
                // Cancelling the close keeps the dialog open so the user can correct the row.
                e.Cancel = true;
                Program.ShowErrorMessage(ex, "Data Channels Error");
            }
        }
    }
}
