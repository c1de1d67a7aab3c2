using Lorvovia.Metric;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Interop;
using AnalysisStudio.AFMPlus;
using AnalysisStudio.NanoIR;
using AnalysisStudio.Controls;
using AnalysisStudio.Hyperspectral;
using AnalysisStudio.AFM;
using AnalysisStudio.CantileverTune;

namespace AnalysisStudio
{
    public partial class MainForm : Form
    {
        #region Event Handlers

        /// <summary>
        /// Handles the Click event of the resetZoomPanToolStripButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void resetZoomPanToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveDoc != null)
                {
                    ActiveDoc.ResetZoomPan();
                }
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Error");
            }
        }

        /// <summary>
        /// Handles the Click event of the insertCursortoolStripButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void insertCursortoolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveDoc != null && ActiveDoc.CanInsertCursor())
                {
                    ActiveDoc.InsertCursor();
                }

                // The insert button is selected even when there is no document or the cursor
                // cannot be inserted.
                DoSelectToolstripButton(insertCursortoolStripButton);
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Error");
            }
        }

        /// <summary>
        /// Handles the Click event of the positionCursorToolStripButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void positionCursorToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveDoc != null)
                {
                    ActiveDoc.SetInteractionStateLocate();
                }

                // The tool button is selected even with no active document, and the interaction
                // state is then left unchanged.
                DoSelectToolstripButton(positionCursorToolStripButton);
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Error");
            }
        }

        private void positionSNOMCursorToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveDoc != null)
                {
                    ActiveDoc.SetInteractionStateReference();
                }

                DoSelectToolstripButton(positionSNOMCursorToolStripButton);
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Error");
            }
        }


        /// <summary>
        /// Handles the Click event of the rulerCursorToolStripButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rulerCursorToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveDoc != null)
                {
                    ActiveDoc.SetInteractionStateRuler();
                }

                DoSelectToolstripButton(rulerCursorToolStripButton);
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Error");
            }
        }

        /// <summary>
        /// Handles the Click event of the rulerCancelCursorToolStripButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rulerCancelCursorToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveDoc != null)
                {
                        ActiveDoc.RemoveRulers();

                    // The cancel button is disabled only when a document was active and its rulers
                    // were removed. With no document it keeps its state.
                    rulerCancelCursorToolStripButton.Enabled = false;
                }
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Error");
            }
        }

        /// <summary>
        /// Handles the Click event of the rescanCursorToolStripButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rescanCursorToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveDoc != null)
                {
                    ActiveDoc.SetInteractionStateScanRegion();
                    ActiveDoc.DrawedScanbox += ActiveDoc_DrawedScanbox;
                }

                DoSelectToolstripButton(rescanCursorToolStripButton);
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Error");
            }
        }

        /// <summary>
        /// Handles the Click event of the afmScanSelectBoxCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void afmScanSelectBoxCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveDoc != null)
                {
                    ActiveDoc.HideScanbox();
                }
                // Both scan-box buttons are disabled even when no document is active.
                afmScanSelectToolAccept.Enabled = false;
                afmScanSelectToolCancel.Enabled = false;
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Error");
            }
        }

        /// <summary>
        /// Handles the Click event of the afmScanSelectBoxAccept control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void afmScanSelectBoxAccept_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveDoc != null)
                {
                    // The box is accepted before it is hidden.
                    ActiveDoc.AcceptScanbox();
                    ActiveDoc.HideScanbox();
                }
                // Both scan-box buttons are disabled after accepting, even when no document is
                // active.
                afmScanSelectToolAccept.Enabled = false;
                afmScanSelectToolCancel.Enabled = false;
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Error");
            }
        }

        /// <summary>
        /// Handles the Click event of the variableHeatingArrayToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void variableHeatingArrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (TheControlPanel != null)
                {
                    // The heat-array utility opens only when the control panel exists, and the
                    // control panel becomes its owner.
                    new UtilityHeatArray(m_rtDirector).Show(TheControlPanel);
                }
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Generic Error");
            }
        }


        /// <summary>
        /// Handles the Click event of the testPanelToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void testPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // One test panel is reused. It is created again only when none exists yet or the
                // previous one was closed and disposed. Show(this) sets this form as the owner
                // only on creation.
                if (testPanel == null || testPanel.IsDisposed)
                {
                    testPanel = new TestPanel(this.RTDirector);
                    testPanel.Show(this);
                }
                else
                {
                    testPanel.Show();
                }
                // The panel is brought forward both when it is newly created and when an existing
                // one is shown again.
                testPanel.BringToFront();
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Generic Error");
            }
        }

        /// <summary>
        /// Handles the Click event of the testSandboxToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void testSandboxToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				var form = new Controls.TestSandboxForm();
				// A new sandbox form is created on every click, with no owner.
				form.Show();
			}
			catch (Exception error) {
				 Program.ShowErrorMessage(error, "Generic Error");
			}
		}

		/// <summary>
		/// Handles the Click event of the testHyperspectralToolStripMenuItem control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void testHyperspectralToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				var form = new UtilityOptimizeHyperspectral(RTDirector);
				// A WPF window shown modeless from a Windows Forms application needs this call for
				// keyboard input to reach its controls.
				System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(form);
				form.Topmost = true;
				// A new hyperspectral window is created on every click and kept above other
				// windows.
				form.Show();
			}
			catch (Exception error) {
				Program.ShowErrorMessage(error, "Generic Error");
			}
		}

        /// <summary>
        /// Handles the Click event of the toolsCantileverTuneToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolsCantileverTuneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var utility = new UtilityCantileverTuneWPF(m_rtDirector);

				// Setting the WPF dialog's owner to this form's handle keeps the dialog over this
				// form while it is shown modally.
				var interop = new WindowInteropHelper(utility);
				interop.Owner = Handle;

				// ShowDialog returns a nullable bool here, so only an explicit true counts as
				// accepted. False and null both skip the updates.
				if (utility.ShowDialog() == true) {
                    this.GetAFMScanControls().LoadACDriveParams();

                    // The laser pulse rate is pushed only in NanoIR acquisition with a
                    // dual-frequency AFM mode. The value is converted from the kilo prefix to base
                    // units, so 250 becomes 250000.
                    if (this.RTDirector.AcquisitionMode == DirectorOfRealtimeManagement.AcqMode.NanoIR && CoordinatorAFMMode.DualFrequencyModes.Contains(this.RTDirector.AFM.AFMMode)) {
                        this.RTDirector.NanoIR.SetLaserPulseRate(DataValue.Convert(utility.LaserPulseRateActual_Hz, Prefix.Kilo, Prefix.Base));
                    } 
                }
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Error");
            }
        }


        /// <summary>
        /// Handles the Click event of the threeDViewToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void threeDViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is shown when the selection is cancelled or empty.
                var selectedData = Select2DPlugInDataFromAllDocs("Select an image to use for the 3D view.", new[] { "3D Image" }, true, true);
                if ((selectedData == null) || (selectedData.Count == 0))
                {
                    return;
                }

                ((Action)(() => { // Export3DForm (a WPF host) apart, so that where WPF can't load (Mono) the catch below tells it
                using (var form = new Export3DForm())
                {
                    // Only PlugInData2D items are passed to the form. Other selected items are
                    // dropped, so the form can receive an empty sequence.
                    form.SetMaps(selectedData.Where(x => x is Lorvovia.PlugIns.Analysis2D.PlugInData2D).Cast<Lorvovia.PlugIns.Analysis2D.PlugInData2D>());
                    form.ShowDialog(this);
                }
                }))();
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "3D View Error");
            }
        }

        /// <summary>
        /// Handles the Click event of the calibrateCrosshairsToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void calibrateCrosshairsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any error from the microscope video, including one raised when it is absent, is
                // reported by the catch below.
                TheMicroscope.Video.CalibrationMode = true;  
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Generic Error");
            }
        }

        /// <summary>
        /// Handles the Click event of the calibrateMeshAttenuatorToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void calibrateMeshAttenuatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Mirage systems are refused with NotSupportedException, which the catch below
                // reports. The lock-in reset in the finally still runs.
                if (RTDirector.NanoIR.IsMirage)
                {
                    throw new NotSupportedException();
                }

                // The first calibration dialog is used when the nanoIR config, its hardware
                // section or its IR filter is missing, or when the filter is disabled. The second
                // dialog is used only when an IR filter is present and enabled.
                if ((Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config == null) ||
                    (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.Hardware == null) ||
                    (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.Hardware.IRFilter == null) ||
                    !Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.Hardware.IRFilter.IsEnabled)
                {
                    new UtilityCalibrateMeshAttenuator(RTDirector).ShowDialog(this);
                }
                else
                {
                    new UtilityCalibrateMeshAttenuator2(RTDirector).ShowDialog(this);
                }
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Generic Error");
            }
            finally
            {
                // The finally runs after either calibration dialog, or after the Mirage rejection,
                // and sets the lock-in idle time constant again. Its own try keeps a failure here
                // from leaving the handler.
                try
                {
                    GetNanoIRControls().SetLockinIdleTimeConstant();
                }
                catch (Exception error)
                {
                    Program.ShowErrorMessage(error, "Error");
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the laserPulseTuneToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void laserPulseTuneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var irControls = this.GetNanoIRControls();
                var mirageControls = this.GetMirageControls();
                var isMirage = this.RTDirector.NanoIR.IsMirage;
                var acqMode = this.RTDirector.AcquisitionMode;
                // The pulse parameters come from the Mirage controls only when the system is a
                // Mirage and those controls exist. Otherwise they come from the nanoIR controls,
                // and they are null when neither source is available.
                ManagerRealTimeNanoIR.PulseParams pulseParams = isMirage && mirageControls != null ? mirageControls.GetPulseParams() :irControls == null ? null : irControls.GetPulseParams();

                using (UtilityPulseTune dlog = new UtilityPulseTune(RTDirector))
                {
                    if (DialogResult.OK == dlog.ShowDialog())
                    {
                        if (pulseParams != null)
                        {
                            pulseParams.PulseRate_kHz = dlog.PulseRateKHz;
                            pulseParams.PulseWidth_ns = dlog.PulseWidthNanosec;
                            pulseParams.DutyCycle_Percent = dlog.DutyCycle;
                        }

                        if (isMirage)
                        {
                            mirageControls?.SetIRPower(dlog.IRPower);
                        }
                        else
                        {
                            irControls?.PushIRPower(dlog.IRPower);
                        }
                    }

                    // The acquisition mode read before the dialog is written back whether the
                    // dialog was accepted or cancelled. After this handler, the mode in force is
                    // the one from before it.
                    this.RTDirector.AcquisitionMode = acqMode;

                    // The pulse parameters are pushed whatever the dialog result was. On cancel
                    // they still hold the values read before the dialog opened, so those settings
                    // are sent again.
                    if (isMirage)
                    {
                        mirageControls?.SetPulseParams(pulseParams.PulseRate_kHz, pulseParams.PulseWidth_ns, pulseParams.DutyCycle_Percent);
                    }
                    else
                    {
                        irControls?.PushPulseParams(pulseParams.PulseRate_kHz, pulseParams.PulseWidth_ns, pulseParams.DutyCycle_Percent);
                    }
                }
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Generic Error");
            }
            finally
            {
                // The finally runs after the dialog closes, on success or error, and sets the
                // lock-in idle time constant again. It has its own try so that a failure here is
                // reported separately and does not leave the handler.
                try
                {
                    GetNanoIRControls().SetLockinIdleTimeConstant();
                }
                catch (Exception error)
                {
                    Program.ShowErrorMessage(error, "Error");
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the motorTestGangnamSyleToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void motorTestGangnamSyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var control = new AnalysisStudio.Actuators.MotorsControlDialog();
                control.ShowDialog(this);
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Specialized Tool Error");
            }
        }

        /// <summary>
        /// Handles the Click event of the falseEngageToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void falseEngageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors from the false engage are shown under an engage-specific caption.
                RTDirector.AFM.FalseEngage();
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Engage Error");
            }
        }


        /// <summary>
        /// Handles the Click event of the alignmentLaserToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void alignmentLaserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The busy flag blocks a second click while the laser switch is still pending. It is
            // cleared only in the completion callbacks below, or in the outer catch when a call
            // throws before any callback is registered.
            if (alignmentLaserToolStripMenuItemIsBusy)
            {
                return;
            }

            try
            {
                // The flag is set before either call is started, so a click that arrives during
                // the stop or the switch returns early.
                alignmentLaserToolStripMenuItemIsBusy = true;
                if (!RTDirector.NanoIR.AlignLaserOn)
                {
                    ILaserControl l = RTDirector.NanoIR;
                    if (l == null)
                    {
                        throw new Exception($"RTM does not support required laser control interface.");
                    }
                    // The alignment laser is turned on only after Stop reports completion. A Stop
                    // error is rethrown inside the callback so that this catch reports it, and the
                    // finally clears the busy flag in every case.
                    l.Stop(null, err => {
                        try
                        {
                            if (err != null)
                            {
                                throw err;
                            }

                            RTDirector.NanoIR.TurnOnAlignmentLaser(true, null, null);
                        }
                        catch (Exception error)
                        {
                            Program.ShowErrorMessage(error, "Align Laser Error");
                        }
                        finally
                        {
                            alignmentLaserToolStripMenuItemIsBusy = false;
                        }
                    });
                }
                else
                {
                    RTDirector.NanoIR.TurnOffAlignmentLaser(null, (on, err) => {
                        // The flag is cleared before the error is shown, so the message box does
                        // not hold the menu item blocked.
                        alignmentLaserToolStripMenuItemIsBusy = false;
                        if (err != null)
                        {
                            Program.ShowErrorMessage(err, "Align Laser Error");
                        }
                    });
                }
            }
            catch (Exception error)
            {
                alignmentLaserToolStripMenuItemIsBusy = false;
                Program.ShowErrorMessage(error, "Align Laser Error");
            }
        }

        private void captureMicroscopeImageMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                VideoCapture();
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Error");
            }
        }

        private void adminModeMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Switching Admin Mode off needs no password. Only switching it on asks for one.
                if (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config.AdminMode)
                {
                    Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config.AdminMode = false;
                }
                else
                {
                    var dlog = new UtilityPasswordDlog() { HelperText = "Please enter the password to enable 'Admin Mode'." };
                    var interop = new WindowInteropHelper(dlog);
                    interop.Owner = Handle;

                    // A dialog result of false or null leaves Admin Mode off, with no message.
                    if (true == dlog.ShowDialog())
                    {
                        if (string.Equals(dlog.Password, "<ADMIN_PASSWORD>"))
                        {
                            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config.AdminMode = true;
                        }
                        else
                        {
                            // A wrong password is reported through the catch below, and Admin Mode
                            // stays off.
                            throw new Exception("Invalid password.");
                        }
                    }
                }
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Error");
            }
        }

        /// <summary>
        /// Handles the Click event of the stitchToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void stitchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RunPlugIn(new Lorvovia.PlugIns.Analysis.PlugInStitching());
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error, "Error");
            }
        }
        #endregion

        /// <summary>
        /// Releases the components used by the form.
        /// </summary>
        /// <param name="disposing">true to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit dispose, never from
            // finalization. The base call always runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
