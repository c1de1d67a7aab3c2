/*
 * Shows the AFM manager's waypoints as "label (X, Y)", with rows in list order so a selected index
 * addresses the matching waypoint. Add and Remove copy the manager's list, change the copy, assign
 * it back through Waypoints and refill the box. Go To converts the chosen waypoint's values to
 * micrometres for the stage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorvovia.Metric;
using Lorvovia.Stage;

namespace AnalysisStudio.AFM
{
    // Drops under the stage panels' "Waypoints" button: the AFM manager's stored stage waypoints; the current
    // position is added under a name, a chosen waypoint is gone to or removed (the list is written back to the manager).
    public class WaypointPopupControl : UserControl
    {
        private readonly ListBox listWaypoints = new ListBox();
        private readonly TextBox textLabel = new TextBox();
        private readonly Button buttonAdd = new Button();
        private readonly Button buttonGo = new Button();
        private readonly Button buttonRemove = new Button();

        public WaypointPopupControl()
        {
            listWaypoints.SetBounds(4, 4, 200, 120);
            textLabel.SetBounds(4, 128, 200, 20);
            buttonAdd.SetBounds(4, 152, 64, 24);
            buttonGo.SetBounds(72, 152, 64, 24);
            buttonRemove.SetBounds(140, 152, 64, 24);
            buttonAdd.Text = "Add";
            buttonGo.Text = "Go To";
            buttonRemove.Text = "Remove";
            buttonAdd.Click += buttonAdd_Click;
            buttonGo.Click += buttonGo_Click;
            buttonRemove.Click += buttonRemove_Click;
            Controls.AddRange(new Control[] { listWaypoints, textLabel, buttonAdd, buttonGo, buttonRemove });
            Size = new Size(208, 180);
            FillList();
        }

        /// <summary>
        /// Resolved through the main form on each access, so every click uses the manager the
        /// director holds at that moment.
        /// </summary>
        private ManagerRealTimeAFM AFM { get { return Program.TheMainForm.RTDirector.AFM; } }

        private void FillList()
        {
            listWaypoints.Items.Clear();
            // A null waypoint list shows as an empty box.
            foreach (ManagerRealTimeAFM.Waypoint w in AFM.Waypoints ?? new List<ManagerRealTimeAFM.Waypoint>())
                listWaypoints.Items.Add(string.Format("{0} ({1}, {2})", w.Label, w.X, w.Y));
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                StagePosition pos = AFM.Stage.GetPosition();
                // The manager's list is copied and not edited in place; changes take effect only
                // when the copy is assigned back.
                var list = new List<ManagerRealTimeAFM.Waypoint>(AFM.Waypoints ?? new List<ManagerRealTimeAFM.Waypoint>());
                // Coordinates are stored as text in round-trip format with a micrometre unit, so
                // 12.5 becomes "12.5 μm" and no digits are lost when Go To converts them back.
                list.Add(new ManagerRealTimeAFM.Waypoint(textLabel.Text,
                    new DataValue(pos.x.ToString("R") + " μm"), new DataValue(pos.y.ToString("R") + " μm"), null));
                AFM.Waypoints = list;
                FillList();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Waypoint Error");
            }
        }

        private void buttonGo_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected the click does nothing.
                if (listWaypoints.SelectedIndex < 0) { return; }
                ManagerRealTimeAFM.Waypoint w = AFM.Waypoints[listWaypoints.SelectedIndex];
                AFM.Stage.SetPosition(w.X.ConvertValue(Prefix.Micro), w.Y.ConvertValue(Prefix.Micro));
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Waypoint Error");
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (listWaypoints.SelectedIndex < 0) { return; }
                var list = new List<ManagerRealTimeAFM.Waypoint>(AFM.Waypoints);
                // The row index is also the list index, because FillList adds rows in list order.
                list.RemoveAt(listWaypoints.SelectedIndex);
                AFM.Waypoints = list;
                FillList();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Waypoint Error");
            }
        }
    }
}
