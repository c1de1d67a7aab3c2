/*
 * Gathers adjustment controls for the reference arm actuators into one tool window and turns
 * button and checkbox input into actuator commands. The caller builds an ActuatorAdjustControl or
 * a FlipperAdjustControl for each device and passes it to InsertControl. Those controls send
 * commands to the device interface they hold, and they report any failure in an error message
 * rather than letting it propagate. When the user closes the window it is hidden instead of
 * disposed, so the window and the controls in it can be shown again.
 */
namespace AnalysisStudio.SNOM
{
    using AnalysisStudio.Actuators;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Tool window holding the adjustment controls of the reference arm actuators.
    /// </summary>
    public class UtilityActuatorControl : Form
    {
        /// <summary>
        /// Stacks the inserted controls in one column, because WrapContents is off, and the
        /// auto-sizing window grows to fit the panel.
        /// </summary>
        private readonly FlowLayoutPanel m_panelActuators = new FlowLayoutPanel();

        public UtilityActuatorControl()
        {
            this.m_panelActuators.AutoSize = true;
            this.m_panelActuators.Dock = DockStyle.Fill;
            this.m_panelActuators.FlowDirection = FlowDirection.TopDown;
            this.m_panelActuators.WrapContents = false;
            this.AutoSize = true;
            // GrowAndShrink lets the window shrink as well as grow when its contents change size.
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.m_panelActuators);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.Text = "Actuators";
        }

        /// <summary>
        /// Add an actuator's control to the window.
        /// </summary>
        public void InsertControl(Control ctrl)
        {
            this.m_panelActuators.Controls.Add(ctrl);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a close by the user is turned into a hide; other close reasons, such as
            // application shutdown, go ahead and dispose the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// Moves a continuously moving actuator while its buttons are held down.
    /// </summary>
    public class ActuatorAdjustControl : UserControl
    {
        private readonly IActuatorContinuousMove actuator;

        public ActuatorAdjustControl(IActuatorContinuousMove actuator)
        {
            this.actuator = actuator;

            var label = new Label { AutoSize = true, Text = actuator.ToString(), Anchor = AnchorStyles.Left };
            var btnNeg = new Button { Text = "-", Size = new Size(30, 23) };
            var btnPos = new Button { Text = "+", Size = new Size(30, 23) };
            // Motion is hold-to-move: pressing a button starts the move and releasing either
            // button sends Stop. Click is not used because it fires only after release.
            btnNeg.MouseDown += (s, e) => Move(this.actuator.MoveNeg);
            btnPos.MouseDown += (s, e) => Move(this.actuator.MovePos);
            btnNeg.MouseUp += (s, e) => Move(this.actuator.Stop);
            btnPos.MouseUp += (s, e) => Move(this.actuator.Stop);

            var layout = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            layout.Controls.AddRange(new Control[] { btnNeg, btnPos, label });
            this.AutoSize = true;
            this.Controls.Add(layout);
        }

        /// <summary>
        /// Runs one actuator command and catches any exception it throws, so a failing device call
        /// shows a dialog instead of escaping the mouse event handler.
        /// </summary>
        private void Move(Action move)
        {
            try
            {
                move();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Actuator Error");
            }
        }
    }

    /// <summary>
    /// Switches a flipper between its two states.
    /// </summary>
    public class FlipperAdjustControl : UserControl
    {
        private readonly IFlipper flipper;
        private readonly CheckBox m_cbState;

        public FlipperAdjustControl(IFlipper flipper)
        {
            this.flipper = flipper;

            // Checked is set from the flipper's current State before the handler is attached on
            // the next line, so building the control sends no move.
            m_cbState = new CheckBox { AutoSize = true, Text = flipper.Name, Checked = flipper.State != 0 };
            // Checked maps to state 1 and unchecked to state 0; OnMoved is passed as the
            // completion callback.
            m_cbState.CheckedChanged += (s, e) => this.flipper.MoveTo(m_cbState.Checked ? 1 : 0, OnMoved);
            this.AutoSize = true;
            this.Controls.Add(m_cbState);
        }

        /// <summary>
        /// Gets the outcome of MoveTo; a non-null exception is reported, and null does nothing.
        /// </summary>
        private void OnMoved(Exception ex)
        {
            if (ex != null)
            {
                Program.ShowErrorMessage(ex, "Flipper Error");
            }
        }
    }
}
