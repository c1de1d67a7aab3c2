/*
 * Drives AFM+ after Setup > Initialize through the control panels' own buttons, then checks what
 * reached the AFM object or the controller's stored values. Each test runs inside
 * InitializeTests.WithInitialized, which passes the main form, the Setup menu items, the status
 * and the list of message box texts that appeared; the tests assert on that list so an unexpected
 * box fails them. Private fields are read by reflection through Field, and the jog buttons are
 * pressed through Control's protected mouse handlers by Press. The two stage tests pass
 * StageOnIR6455 as configure, so the stage file puts X, Y and Z on the IR6455 motor channels
 * before initialization.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalysisStudio;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> AFM probe and stage motion after Setup > Initialize on AFM+ (the IR6455 controller stand-in, the sample stage
    /// on its motor channels), through the control panels' own buttons. </summary>
    public class AFMMotionTests
    {
        /// <summary>
        /// Looks up the field on the owner's runtime type; private fields declared on a base class
        /// are not found this way, and a missing name makes GetField return null, so the GetValue
        /// call then throws.
        /// </summary>
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);

        /// <summary>
        /// A press calls the protected OnMouseDown with a left click at (0, 0); a release calls
        /// OnMouseCaptureChanged with EventArgs.Empty, as when the mouse lets go of the control.
        /// Reflection is needed because both handlers are protected.
        /// </summary>
        private static void Press(Control button, bool down) => typeof(Control).GetMethod(down ? "OnMouseDown" : "OnMouseCaptureChanged", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(button, new object[] { down ? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) : EventArgs.Empty });

        /// <summary> The sample stage X, Y, Z on the IR6455 controller's motor channels 1, 2, 3; initialized by the user (Setup > Initialize Stage). </summary>
        private static void StageOnIR6455()
        {
            // The same file is read, edited and written back, so the new axis settings are what
            // the program loads from it.
            string file = Program.FilePath("StageAFMPlus.config");
            var stage = Lorvovia.Config.ConfigFileStage.Deserialize(file);
            foreach (var axis in new[] { stage.X, stage.Y, stage.Z }) { axis.Type = "IR6455"; }
            stage.X.strIndex = "1"; stage.Y.strIndex = "2"; stage.Z.strIndex = "3";
            // Auto-initialization is off, so the axes are initialized only when the test clicks
            // Setup > Initialize Stage.
            stage.strDefeatAutoInit = "true";
            stage.Serialize(file);
        }

        [Fact]
        public void SetupInitializeStage_HomesTheAxes_ThenTheJogButtonsMoveZAndXY()
        {
            InitializeTests.WithInitialized(Lorvovia.Config.SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                var afmPanel = Application.OpenForms.OfType<MainFormControlPanel>().Single().AFMControls;
                // The stage object is read through the director, so the positions checked below
                // are the ones the stage reports, not the panel's text.
                var stage = form.RTDirector.AFM.Stage;
                bool ok = false, done = false;
                var clock = Stopwatch.StartNew();
                var driver = new Timer { Interval = 1 }; // ahead of the helper's box closer
                driver.Tick += (s, e) => // the user at the modal Initialize Stage form: Initialize, then OK once every axis is ready
                {
                    var init = Application.OpenForms.OfType<AnalysisStudio.Vesta.InitializeStageForm>().LastOrDefault();
                    if (init == null) return;
                    // Tag marks a form already hooked, so the FormClosing handler is attached only
                    // once; it cancels every close until done is set, which keeps the helper's box
                    // closer from dismissing the form partway through.
                    if (init.Tag == null) { init.Tag = init; init.FormClosing += (f, c) => c.Cancel = !done; } // the helper's box closer waits
                    var initialize = Field<Button>(init, "m_btnInitialize");
                    // Each tick does one step: click Initialize while it is shown and enabled;
                    // once OK is visible, set ok and done, stop the timer and click OK; after 30
                    // s, close the form with ok still false so the assert below fails.
                    if (init.Visible && initialize.Visible && initialize.Enabled) initialize.PerformClick();
                    else if (Field<Button>(init, "m_btnOK").Visible) { ok = done = true; driver.Stop(); Field<Button>(init, "m_btnOK").PerformClick(); }
                    else if (clock.Elapsed > TimeSpan.FromSeconds(30)) { done = true; driver.Stop(); init.Close(); } // never hangs
                };
                driver.Start();
                // The click returns only after the modal form has closed, so every tick of the
                // timer runs during this call; disposing in finally stops the timer even if the
                // click throws.
                try { setup.First(i => i.Name == "setupInitializeStageToolStripMenuItem").PerformClick(); }
                finally { driver.Dispose(); }
                Assert.True(ok);
                // X and Y are saved here, not assumed, because they come back to wherever the last
                // session left them.
                var homed = new[] { stage.GetPositionX(), stage.GetPositionY(), stage.GetPositionZ() };
                Assert.Equal(2500, homed[2]); // Z at the configured home; X, Y back where the last session left them
                // Each button is pressed and released once; the assert then needs Z, X and Y all
                // above their homed values, so Up must raise Z and East and North must raise X and
                // Y.
                foreach (var button in new[] { "m_btnStageUp", "m_btnStageEast", "m_btnStageNorth" })
                {
                    Press(Field<Control>(afmPanel, button), true);
                    Press(Field<Control>(afmPanel, button), false);
                }
                Assert.True(stage.GetPositionX() > homed[0] && stage.GetPositionY() > homed[1] && stage.GetPositionZ() > homed[2], $"{stage.GetPositionX()} {stage.GetPositionY()} {stage.GetPositionZ()}");
                // Boxes are allowed only when their text starts with "Stage Initialization"; any
                // other box fails the test, and the message lists all of them.
                Assert.True(boxes.All(b => b.StartsWith("Stage Initialization")), string.Join("; ", boxes));
            }, configure: StageOnIR6455);
        }

        [Fact]
        public void EngageThenWithdraw_ThroughTheProbePanelsButtons()
        {
            InitializeTests.WithInitialized(Lorvovia.Config.SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                var afmPanel = Application.OpenForms.OfType<MainFormControlPanel>().Single().AFMControls;
                var afm = form.RTDirector.AFM;
                bool engaged = false, withdrawn = false;
                // Both handlers are attached before any click, so neither event can be raised
                // before its flag is watched.
                afm.EngageComplete += () => engaged = true;
                afm.Withdrawn += () => withdrawn = true;
                Field<ToolStripButton>(afmPanel, "m_tsbtnEngage").PerformClick();
                // The wait also ends when a box appears, so an error shows up at once in the
                // assert message instead of running the wait out.
                InitializeTests.Pump(() => engaged || boxes.Any(), Stopwatch.StartNew());
                Assert.True(afm.IsEngaged, string.Join("; ", boxes));
                Field<ToolStripButton>(afmPanel, "m_tsbtnWithdraw").PerformClick();
                InitializeTests.Pump(() => withdrawn || boxes.Any(), Stopwatch.StartNew());
                Assert.True(withdrawn && !afm.IsEngaged, string.Join("; ", boxes));
                Assert.Empty(boxes);
            }, configure: StageOnIR6455);
        }

        [Fact]
        public void ScanPanel_FrameUpDown_SetpointAndGains_ReachTheController()
        {
            InitializeTests.WithInitialized(Lorvovia.Config.SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                var scan = Application.OpenForms.OfType<MainFormControlPanel>().Single().AFMScanControls;
                // Reads the key-to-string values that the first USB device holds, which is where
                // each command sent to the controller lands.
                var device = Field<Dictionary<string, string>>(CyUSBBus.Devices[0], "m_values"); // what the controller stand-in keeps
                Func<string, double> value = key => double.Parse(device[key], System.Globalization.CultureInfo.InvariantCulture);
                // The frame key holds the last frame command, so Up then Down must leave it at
                // scannerFrameDown.
                Field<ToolStripButton>(scan, "m_toolStripButtonFrameUp").PerformClick();
                Assert.Equal("scannerFrameUp", device["frame"]);
                Field<ToolStripButton>(scan, "m_toolStripButtonFrameDown").PerformClick();
                Assert.Equal("scannerFrameDown", device["frame"]);
                // Value is set directly rather than typed; the asserts below show that setting it
                // is enough to send the value to the controller.
                Field<Lorvovia.Metric.DataTextBox>(scan, "m_tbSetpoint").Value = 0.25;
                Field<Lorvovia.Metric.DataTextBox>(scan, "m_tbIGain").Value = 7;
                Field<Lorvovia.Metric.DataTextBox>(scan, "m_tbPGain").Value = 3;
                var afm = form.RTDirector.AFM; // contact mode: the deflection setpoint in controller volts, the gains as set
                // The expected setpoint is 0.25 mapped back through the feedback input channel's
                // InverseScaleAndOffset with no prefix, compared to 4 decimal places.
                Assert.Equal(afm.FeedbackInputChannel.InverseScaleAndOffset(0.25, Lorvovia.Metric.Prefix.None), value("setSetpoint"), 4);
                Assert.Equal(new[] { 7.0, 3.0 }, new[] { value("setIGain"), value("setPGain") });
                Assert.Empty(boxes);
            });
        }

        [Fact]
        public void DriftPanel_VelocityAndBearing_SetTheControllersDriftVector()
        {
            InitializeTests.WithInitialized(Lorvovia.Config.SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                var window = Application.OpenForms.OfType<MainFormControlPanel>().Single();
                var drift = window.AFMDriftControls;
                var show = Field<ToolStripButton>(window.AFMScanControls, "m_chkShowDriftPanel");
                show.PerformClick(); // the scan panel's button shows the drift panel
                // Waits until the drift panel is visible and its m_bLoading flag is clear, so the
                // values set next come after the panel has finished loading.
                InitializeTests.Pump(() => drift.Visible && !Field<bool>(drift, "m_bLoading"), Stopwatch.StartNew(), 5);
                var device = Field<Dictionary<string, string>>(CyUSBBus.Devices[0], "m_values");
                Func<string, double> value = key => double.Parse(device[key], System.Globalization.CultureInfo.InvariantCulture);
                Field<Lorvovia.Metric.DataTextBox>(drift, "m_tbVelocity").Value = 2;
                Field<Lorvovia.Metric.DataTextBox>(drift, "m_tbBearing").Value = 30; // the AFM's bearing: 0 is +Y, 180 is +X
                // At a bearing of 30 both components must be nonzero, which rules out a bearing
                // that was ignored or sent along a single axis.
                Assert.True(drift.UmXPerSec != 0 && drift.UmYPerSec != 0, $"{drift.UmXPerSec} {drift.UmYPerSec}");
                Assert.Equal(drift.UmXPerSec, value("driftVX"), 0.1); // sent with 6 significant digits
                Assert.Equal(-drift.UmYPerSec, value("driftVY"), 0.1); // the controller's Y runs the other way
                // Checked is set directly, without a click, only to leave the button's state as it
                // was before the test.
                show.Checked = false; // hidden again, as the registry had it
                Assert.Empty(boxes);
            });
        }
    }
}
