/*
 * Fills three text boxes from the hardware configuration's sample-registration strings when the
 * popup is built. Apply copies the raw text back into that configuration and serializes the file.
 * Origin Here only fills the two offset boxes from the live stage position, and nothing is stored
 * until Apply. The text is not parsed here, so whatever is typed is what gets saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorvovia.Config;

namespace AnalysisStudio.AFM
{
    // Drops under the panels' sample-registration settings button: the sample origin (offset) and rotation
    // of the hardware configuration's sample registration, edited and written back to the configuration file.
    public class SampleRegSettingsPopupControl : UserControl
    {
        private readonly DirectorOfRealtimeManagement rtDirector;
        private readonly TextBox textOffsetX = new TextBox();
        private readonly TextBox textOffsetY = new TextBox();
        private readonly TextBox textTheta = new TextBox();
        private readonly Button buttonHere = new Button();
        private readonly Button buttonApply = new Button();

        public SampleRegSettingsPopupControl(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
            SampleRegistrationConfig config = ConfigFile<ConfigFileHardware>.Config.SampleRegConfig;
            // Rows are 26 px apart, and a label sits 4 px below its box's top so the two line up;
            // row 2 puts the label at y=60 and the box at y=56.
            AddRow(0, "Offset X", textOffsetX, config.strOffsetX);
            AddRow(1, "Offset Y", textOffsetY, config.strOffsetY);
            AddRow(2, "Rotation", textTheta, config.strTheta);
            buttonHere.Text = "Origin Here";
            buttonHere.Location = new Point(4, 82);
            buttonHere.Width = 80;
            buttonHere.Click += buttonHere_Click;
            buttonApply.Text = "Apply";
            buttonApply.Location = new Point(88, 82);
            buttonApply.Width = 80;
            buttonApply.Click += buttonApply_Click;
            Controls.Add(buttonHere);
            Controls.Add(buttonApply);
            Size = new Size(176, 112);
        }

        private void AddRow(int row, string label, TextBox box, string value)
        {
            Controls.Add(new Label { Text = label, Location = new Point(4, 8 + 26 * row), AutoSize = true });
            box.Location = new Point(64, 4 + 26 * row);
            box.Width = 104;
            box.Text = value;
            Controls.Add(box);
        }

        private void buttonHere_Click(object sender, EventArgs e)
        {
            try
            {
                // The stage is read once. Only X and Y change; the rotation box keeps its text. A
                // failed read is shown as an error and leaves the boxes as they were.
                Lorvovia.Stage.StagePosition pos = rtDirector.AFM.Stage.GetPosition();
                // At most three decimals plus a " um" suffix, so 12.34567 becomes "12.346 um".
                textOffsetX.Text = pos.x.ToString("0.###") + " um";
                textOffsetY.Text = pos.y.ToString("0.###") + " um";
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Sample Registration Error");
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Fetched again rather than kept from the constructor, so the text goes into
                // whatever configuration object is current at the click.
                SampleRegistrationConfig config = ConfigFile<ConfigFileHardware>.Config.SampleRegConfig;
                config.strOffsetX = textOffsetX.Text;
                config.strOffsetY = textOffsetY.Text;
                config.strTheta = textTheta.Text;
                ConfigFile<ConfigFileHardware>.Serialize();
                // After a successful save the drop-down closes; after an error it stays open so
                // the entry can be corrected.
                if (Parent is ToolStripDropDown) { ((ToolStripDropDown)Parent).Close(); }
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Sample Registration Error");
            }
        }
    }
}
