/*
 * Builds a dialog of editors from the public instance fields of the manager's ConfigFileEngage by
 * reflection, then copies the edited values back in SaveState. The constructor makes a text box
 * for each double field, formatted with the invariant culture, and a check box for each bool
 * field. Fields of any other type are skipped. Each field is recorded with its editor in
 * m_editors. SaveState reads that map in two passes: it first parses every text box and stops at
 * the first invalid one, then writes all values and serializes the configuration type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Lorvovia.Config;

namespace AnalysisStudio.AFM.Engage
{
    // Setup > Engage: the engage settings (Engage.config) as a list of their number and on/off values;
    // SaveState writes the edited values back to the configuration and its file.
    public class ConfigFormEngage : Form
    {
        private readonly ManagerRealTimeAFM m_rtManager;
        /// <summary>
        /// Pairs each edited field with its control. SaveState relies on it holding only TextBox
        /// and CheckBox editors, since any control that is not a CheckBox is parsed as a number.
        /// </summary>
        private readonly Dictionary<FieldInfo, Control> m_editors = new Dictionary<FieldInfo, Control>();

        public ConfigFormEngage(ManagerRealTimeAFM rtManager)
        {
            m_rtManager = rtManager;
            Text = "Engage Settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;

            // With two columns, each label added before its editor lands on the same row as that
            // editor.
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            ConfigFileEngage config = m_rtManager.EngageSettings;
            foreach (FieldInfo field in typeof(ConfigFileEngage).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Control editor;
                if (field.FieldType == typeof(double))
                    editor = new TextBox { Text = ((double)field.GetValue(config)).ToString(CultureInfo.InvariantCulture), Width = 100 };
                else if (field.FieldType == typeof(bool))
                    editor = new CheckBox { Checked = (bool)field.GetValue(config) };
                else
                    continue;
                table.Controls.Add(new Label { Text = field.Name, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(editor);
                m_editors.Add(field, editor);
            }

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            // With right-to-left flow the first button added sits rightmost, so Cancel ends up to
            // the right of OK.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(table);
            Controls.Add(buttons);
            ClientSize = new System.Drawing.Size(320, 480);
        }

        public void SaveState()
        {
            ConfigFileEngage config = m_rtManager.EngageSettings;
            double parsed;
            // This is the validation pass: a single bad entry shows a warning and returns before
            // any field is changed, so this method does not leave the settings half-updated. Text
            // such as "1,5" fails, because only the invariant culture's period is accepted as the
            // decimal separator.
            foreach (KeyValuePair<FieldInfo, Control> item in m_editors)
            {
                if (!(item.Value is CheckBox) && !double.TryParse(item.Value.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
                {
                    MessageBox.Show(this, "Invalid number for " + item.Key.Name + ": " + item.Value.Text, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            foreach (KeyValuePair<FieldInfo, Control> item in m_editors)
            {
                if (item.Value is CheckBox)
                    item.Key.SetValue(config, ((CheckBox)item.Value).Checked);
                else
                    item.Key.SetValue(config, double.Parse(item.Value.Text, NumberStyles.Float, CultureInfo.InvariantCulture));
            }
            // Serialization runs only after every value has been written into the shared settings
            // object.
            ConfigFile<ConfigFileEngage>.Serialize();
        }
    }
}
