/*
 * Builds one label and numeric box per axis, two for XY and one for Z, prefilled from the stage
 * position read while the popup is built. Go sends the box values through the stage call for those
 * axes, then closes the drop-down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorvovia.Stage;

namespace AnalysisStudio.AFM
{
    // Drops under the stage panels' "Go To" buttons: the stage position of the chosen axes, edited and sent to the stage.
    public class StageGoToPopupControl : UserControl
    {
        public enum Axes { XY, Z }

        private readonly DirectorOfRealtimeManagement rtDirector;
        private readonly Axes axes;
        private readonly NumericUpDown[] boxes;
        private readonly Button buttonGo = new Button();

        public StageGoToPopupControl(DirectorOfRealtimeManagement rtDirector, Axes axes)
        {
            this.rtDirector = rtDirector;
            this.axes = axes;
            string[] names = axes == Axes.XY ? new[] { "X (µm)", "Y (µm)" } : new[] { "Z (µm)" };
            boxes = new NumericUpDown[names.Length];
            // This read has no catch, so a stage error propagates to the code creating the popup.
            StagePosition pos = rtDirector.AFM.Stage.GetPosition();
            double[] current = axes == Axes.XY ? new[] { pos.x, pos.y } : new[] { pos.z };
            for (int i = 0; i < names.Length; i++)
            {
                Controls.Add(new Label { Text = names[i], Location = new Point(4, 8 + 26 * i), AutoSize = true });
                boxes[i] = new NumericUpDown { Location = new Point(60, 4 + 26 * i), Width = 100, DecimalPlaces = 2, Minimum = -1000000, Maximum = 1000000 };
                // Setting a value outside Minimum and Maximum throws, so the ±1,000,000 limits are
                // set in the initializer before this assignment.
                boxes[i].Value = (decimal)current[i];
                Controls.Add(boxes[i]);
            }
            buttonGo.Text = "Go";
            buttonGo.Location = new Point(60, 4 + 26 * names.Length);
            buttonGo.Click += buttonGo_Click;
            Controls.Add(buttonGo);
            // The height grows 26 px per axis row: 86 for XY and 60 for Z.
            Size = new Size(168, 34 + 26 * names.Length);
        }

        private void buttonGo_Click(object sender, EventArgs e)
        {
            try
            {
                StagePositioner stage = rtDirector.AFM.Stage;
                if (axes == Axes.XY)
                    stage.SetPosition((double)boxes[0].Value, (double)boxes[1].Value);
                else
                    stage.SetPositionZ((double)boxes[0].Value);
                // The drop-down is reached only when the move call returns without throwing.
                if (Parent is ToolStripDropDown) { ((ToolStripDropDown)Parent).Close(); }
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Stage Error");
            }
        }
    }
}
