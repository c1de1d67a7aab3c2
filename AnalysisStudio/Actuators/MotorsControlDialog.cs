/*
 * Lists each actuator with its position and range, keeping the actuator in its row's Tag so the
 * selected row yields the actuator to command. Selecting a row fills the step box from its
 * StepControl and puts its position in the text box. Each button passes its command through Run,
 * which shows errors instead of throwing. A 250 ms timer rereads all positions while the dialog is
 * shown.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace AnalysisStudio.Actuators
{
    // Tools > motor test (no copy was found): every actuator the actuator manager made from the actuator
    // configuration, with its position; the chosen one is moved to a position, stepped by one of its steps,
    // or stopped. The positions refresh while the dialog is open.
    public class MotorsControlDialog : Form
    {
        private readonly ListView m_list = new ListView();
        private readonly TextBox m_tbPosition = new TextBox();
        private readonly ComboBox m_cbStep = new ComboBox();
        private readonly Timer m_timer = new Timer();
        private readonly IActuator[] m_actuators;

        /// <summary>
        /// Takes the actuators from the main form's real-time director.
        /// </summary>
        public MotorsControlDialog()
            : this(Program.TheMainForm.RTDirector.Actuators.GetActuators())
        {
        }

        public MotorsControlDialog(IActuator[] actuators)
        {
            // Null becomes an empty array, so the loop below simply adds no rows.
            m_actuators = actuators ?? new IActuator[0];
            Text = "Motors";
            ClientSize = new Size(520, 360);
            StartPosition = FormStartPosition.CenterParent;

            m_list.View = View.Details;
            m_list.FullRowSelect = true;
            m_list.HideSelection = false;
            m_list.MultiSelect = false;
            m_list.Dock = DockStyle.Fill;
            m_list.Columns.Add("Actuator", 200);
            m_list.Columns.Add("Position", 120);
            m_list.Columns.Add("Range", 160);
            foreach (IActuator actuator in m_actuators)
            {
                // A missing range limit prints as empty text, so with only RangeMax set the cell
                // shows " .. " followed by the maximum.
                ListViewItem item = new ListViewItem(new[] { actuator.Name, "", string.Format("{0} .. {1}", actuator.RangeMin?.String, actuator.RangeMax?.String) });
                item.Tag = actuator;
                m_list.Items.Add(item);
            }
            m_list.SelectedIndexChanged += (s, e) => FillSteps();

            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            Button move = new Button { Text = "Move To" };
            Button stepNeg = new Button { Text = "Step -" };
            Button stepPos = new Button { Text = "Step +" };
            Button stop = new Button { Text = "Stop" };
            m_cbStep.DropDownStyle = ComboBoxStyle.DropDownList;
            // Parsed with the invariant culture: "1.5" reads as 1.5, while "1,5" throws a
            // FormatException that Run reports.
            move.Click += (s, e) => Run(a => a.MoveTo(double.Parse(m_tbPosition.Text, NumberStyles.Float, CultureInfo.InvariantCulture)));
            stepNeg.Click += (s, e) => Run(a => a.StepNeg(SelectedStep));
            stepPos.Click += (s, e) => Run(a => a.StepPos(SelectedStep));
            stop.Click += (s, e) => Run(a => a.Stop());
            bar.Controls.AddRange(new Control[] { m_tbPosition, move, m_cbStep, stepNeg, stepPos, stop });
            Controls.Add(m_list);
            Controls.Add(bar);

            // Four refreshes a second; this Timer ticks on the UI thread, so the items can be
            // updated directly.
            m_timer.Interval = 250;
            m_timer.Tick += (s, e) => RefreshPositions();
            // Polling runs only between Shown and FormClosed.
            Shown += (s, e) => { RefreshPositions(); m_timer.Start(); };
            FormClosed += (s, e) => m_timer.Stop();
            Disposed += (s, e) => m_timer.Dispose(); // a dialog disposed without closing (shown modeless) leaves no timer ticking
        }

        private IActuator Selected
        {
            // Null when no row is selected; with MultiSelect off, at most one row counts.
            get { return m_list.SelectedItems.Count > 0 ? (IActuator)m_list.SelectedItems[0].Tag : null; }
        }

        private IStep SelectedStep
        {
            get { return m_cbStep.SelectedItem as IStep; }
        }

        private void FillSteps()
        {
            m_cbStep.Items.Clear();
            IActuator actuator = Selected;
            if (actuator != null && actuator.StepControl != null)
                m_cbStep.Items.AddRange(actuator.StepControl.Cast<object>().ToArray());
            if (m_cbStep.Items.Count > 0)
                m_cbStep.SelectedIndex = 0;
            if (actuator != null)
                m_tbPosition.Text = actuator.Position.ToString(CultureInfo.InvariantCulture);
        }

        private void Run(Action<IActuator> action)
        {
            try
            {
                IActuator actuator = Selected;
                // No selection is reported through the same error dialog as a failed command.
                if (actuator == null)
                    throw new Exception("Select an actuator.");
                action(actuator);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Motor Error");
            }
        }

        private void RefreshPositions()
        {
            foreach (ListViewItem item in m_list.Items)
            {
                IActuator actuator = (IActuator)item.Tag;
                // Each row has its own try, so a failing actuator shows its error message in its
                // Position cell while the others still refresh.
                try
                {
                    item.SubItems[1].Text = actuator.Position.ToString("0.###", CultureInfo.InvariantCulture) + (actuator.IsMoving ? " (moving)" : "");
                }
                catch (Exception ex)
                {
                    item.SubItems[1].Text = ex.Message;
                }
            }
        }
    }
}
