/*
 * Groups the input by data type and lists one checkbox per type, or two when the type has data
 * named with both sweep suffixes. m_choices stays in step with the list items, so a checked index
 * maps to a type and an optional suffix. When several types are not allowed, the check handler
 * keeps at most one box checked. OK filters the input by the checked choices into PlugInData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.PlugIns;

namespace AnalysisStudio
{
    /// <summary>
    /// Asks which data type (and, for bidirectional sweeps, which direction) an analysis runs on when the selected
    /// data holds several.
    /// </summary>
    public partial class ActionFormSelectAnalysisDataType : Form
    {
        /// <summary>
        /// These suffixes are appended to the list labels and matched against data names.
        /// </summary>
        private const string Up = " Up";
        private const string Down = " Dn";

        private readonly PlugInDataCollection m_input;
        private readonly bool m_canDoMultipleTypes;
        private readonly List<KeyValuePair<string, string>> m_choices = new List<KeyValuePair<string, string>>();

        public ActionFormSelectAnalysisDataType(PlugInDataCollection input, bool canDoMultipleTypes)
        {
            InitializeComponent();

            m_input = input;
            m_canDoMultipleTypes = canDoMultipleTypes;
            m_list.CheckOnClick = true;

            List<string> upAndDown = GetUpAndDownTypes(input);
            foreach (var group in input.GroupBy(d => d.DataType))
            {
                string label = group.Select(d => d.DataTypeLabel).FirstOrDefault(l => !string.IsNullOrWhiteSpace(l)) ?? group.Key ?? "<none>";
                // A "Height" type without labels, holding "Height Up" and "Height Dn" data, gives
                // the items "Height Up" and "Height Dn". A type with only " Up" names gets one
                // plain item.
                if (upAndDown.Contains(group.Key))
                {
                    m_choices.Add(new KeyValuePair<string, string>(group.Key, Up));
                    m_choices.Add(new KeyValuePair<string, string>(group.Key, Down));
                    m_list.Items.Add(label + Up);
                    m_list.Items.Add(label + Down);
                }
                else
                {
                    m_choices.Add(new KeyValuePair<string, string>(group.Key, null));
                    m_list.Items.Add(label);
                }
            }
            // Checked before the ItemCheck handler is attached, so the single-choice logic does
            // not run for it.
            if (m_list.Items.Count > 0)
                m_list.SetItemChecked(0, true);

            m_list.ItemCheck += new ItemCheckEventHandler(m_list_ItemCheck);
            m_btnOK.Click += new EventHandler(m_btnOK_Click);
        }

        /// <summary> True when the data holds more than one data type. </summary>
        public static bool HasMultipleDataTypes(PlugInDataCollection input)
        {
            return input != null && input.Select(d => d.DataType).Distinct().Count() > 1;
        }

        /// <summary> The data types present in both sweep directions (names ending " Up" and " Dn"). </summary>
        public static List<string> GetUpAndDownTypes(PlugInDataCollection input)
        {
            if (input == null)
                return new List<string>();

            // A type qualifies only when at least one of its names ends with each suffix; a null
            // name counts as empty.
            return input.GroupBy(d => d.DataType)
                        .Where(g => g.Any(d => (d.Name ?? string.Empty).EndsWith(Up)) && g.Any(d => (d.Name ?? string.Empty).EndsWith(Down)))
                        .Select(g => g.Key)
                        .ToList();
        }

        /// <summary> The data of the chosen types. </summary>
        public PlugInDataCollection PlugInData { get; private set; }

        private void m_list_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the new state applies. The unchecking calls below raise it
            // again with Unchecked, which returns here, so they do not recurse.
            if (m_canDoMultipleTypes || e.NewValue != CheckState.Checked)
                return;

            // one type only: uncheck the others
            foreach (int index in m_list.CheckedIndices.Cast<int>().Where(i => i != e.Index).ToList())
                m_list.SetItemChecked(index, false);
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            var chosen = m_list.CheckedIndices.Cast<int>().Select(i => m_choices[i]).ToList();
            if (chosen.Count == 0)
            {
                Program.ShowErrorMessage("Please select a data type.", "Analysis");
                return;
            }

            // A choice without a suffix takes all data of its type; a choice with one takes only
            // names ending in it.
            PlugInData = new PlugInDataCollection(m_input.Where(d => chosen.Any(c =>
                string.Equals(c.Key, d.DataType) && (c.Value == null || (d.Name ?? string.Empty).EndsWith(c.Value)))));
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
