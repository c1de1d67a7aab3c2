/*
 * Runs the IR background dialog's lifecycle and controls. On load it prepares the power meter,
 * alignment laser, IR focus and probe parameters, syncs the dependent controls, then moves to a
 * background location and keeps the returned token. On closing it signals cxEvent, stops any
 * stepped acquisition, disposes the workers, clears attenuation and saves registry state. A
 * finally block then restores focus, the cached parameters and the stage location, where
 * RestoreLocation drives PerformAutomatedStageMove. Both acquire buttons reset cxEvent before
 * starting, and Cancel and closing set it, so that one handle is the shared stop signal for
 * acquisition loops and stage waits.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.IRLaserCtrl;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Media;
using AnalysisStudio.Controls;
using Lorvovia.Metric;
using Lorvovia.Stage;
using Lorvovia.Config;
using Lorvovia.Utilities;
using Lorvovia.HDF5;
using System.Linq.Expressions;
using AnalysisStudio.Document.Calibration;
using Lorvovia.AFMAutomation;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCollectIRBackground : Form, IRegistryPersistence
    {
        /// <summary>
        /// Accepts the token kept by the load handler; anything that is not a Tuple of
        /// StagePosition and objective fails the 'as' cast and is ignored without error, as is
        /// null.
        /// </summary>
        private void RestoreLocation(object restoreToken)
        {
            if (restoreToken == null)
            {
                return;
            }

            var objControl = Program.TheMainForm.TheMicroscope;
            var token = restoreToken as Tuple<StagePosition, ConfigFileVideo.ObjectiveLensDefinition>;

            if (token != null)
            {
                var stagePos = token.Item1;
                var objective = token.Item2;

                // The same event is handed to the wait dialog and used as the cancel handle for
                // the objective change and the stage move; PerformAutomatedStageMove stops the
                // moving axis and returns as soon as it becomes set.
                var autoEvent = new ManualResetEvent(false);

                var dlg = new CancelMessageBox("Please wait...", "Restoring Position", autoEvent, null);
                // The objective is set before the stage move, and each step is skipped when its
                // half of the tuple is null.
                dlg.ShowDialog(this, () =>
                {
                    if (objective != null)
                    {
                        objControl.SetObjective(objective, autoEvent, null);
                    }

                    if (stagePos != null)
                    {
                        PerformAutomatedStageMove(stagePos, autoEvent);
                    }
                });
            }
        }

        /// <summary>
        /// Returns the Z height in micrometres used for travel moves: 0 when there is no Z axis or
        /// it is disabled. Otherwise it is the current Z position, overridden by the configured
        /// Background stageMoveZPos (converted to the micro prefix) when that config section
        /// exists.
        /// </summary>
        private double GetAutomatedStageMoveZPositionUm()
        {
            var stageZAxis = rtDirector.AFM.Stage.AxisZ;
            if (stageZAxis == null || stageZAxis.IsDisabled)
            {
                return 0.0;
            }

            var safeHeight = stageZAxis.GetPosition();

            if (ConfigFile<ConfigFileNanoIR>.Config.Background != null)
            {
                safeHeight = ConfigFile<ConfigFileNanoIR>.Config.Background.stageMoveZPos.ConvertValue(Prefix.micro);
            }

            return safeHeight;
        }

        private void PerformAutomatedStageMove(StagePosition pos, WaitHandle cxEvent)
        {
            try
            {
                var stageZAxis = rtDirector.AFM.Stage.AxisZ;

                // Travel height is the larger of the target Z and the safe height: target 120 with
                // safe height 500 travels at 500, target 800 travels at 800. When the Z axis is
                // disabled the safe height is 0, so travel is just the target Z.
                var newZPosition = Math.Max(pos.z, GetAutomatedStageMoveZPositionUm());

                // First move down in Z
                stageZAxis.SetVelocity(stageZAxis.SpeedMax);
                stageZAxis.MoveAbsolute(newZPosition);
                // Polls every 50 ms; if the cancel handle is set, the axis is stopped and the
                // method returns without the later steps, leaving the stage wherever it stopped.
                while (stageZAxis.IsMoving())
                {
                    if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                    {
                        stageZAxis.Stop();
                        return;
                    }
                }

                // If we have an XY stage, move to that position
                if (rtDirector.AFM.Stage.HasStageXY)
                {
                    // A combined XY stage moves both axes in one command and reports motion
                    // through a property rather than per-axis calls.
                    var xyStage = rtDirector.AFM.Stage.StageXY;
                    var stageXAxis = rtDirector.AFM.Stage.AxisX;
                    var stageYAxis = rtDirector.AFM.Stage.AxisY;

                    stageXAxis.SetVelocity(stageXAxis.SpeedMax);
                    stageYAxis.SetVelocity(stageYAxis.SpeedMax);

                    // The per-axis velocities set just above apply to this combined move as well.
                    xyStage.MoveAbsolute(pos.x, pos.y);
                    while (xyStage.IsMoving)
                    {
                        if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                        {
                            xyStage.Stop();
                            return;
                        }
                    }
                }
                else
                {
                    // move XY individually
                    var stageXAxis = rtDirector.AFM.Stage.AxisX;
                    var stageYAxis = rtDirector.AFM.Stage.AxisY;

                    stageXAxis.SetVelocity(stageXAxis.SpeedMax);
                    stageYAxis.SetVelocity(stageYAxis.SpeedMax);

                    // Both axis commands are issued before waiting so X and Y travel together; the
                    // loop runs until neither axis is moving, and a cancel stops both.
                    stageXAxis.MoveAbsolute(pos.x);
                    stageYAxis.MoveAbsolute(pos.y);

                    while (stageXAxis.IsMoving() || stageYAxis.IsMoving())
                    {
                        if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                        {
                            stageXAxis.Stop();
                            stageYAxis.Stop();
                            return;
                        }
                    }
                }

                // Finally move exactly to Z
                stageZAxis.SetVelocity(stageZAxis.SpeedMax);
                // Only after XY has finished does Z go to its exact target, so the lateral move
                // always happens at the travel height chosen above.
                stageZAxis.MoveAbsolute(pos.z);
                while (stageZAxis.IsMoving())
                {
                    if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                    {
                        stageZAxis.Stop();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any hardware exception from any step is wrapped with a common message; a cancel
                // returns normally and is not reported as an error.
                throw new Exception("Error moving stage position.", ex);
            }
        }

        ///  Form Ctor Helpers...
        ///  ////////////////////////////////////////////////////////
        private void UtilityCollectIRBackground_Load(object sender, EventArgs e)
        {
            // Cleared first so that m_rbPulseWidth_CheckedChanged, called near the end of this
            // method, is not skipped by its isLoading guard.
            isLoading = false;
            // Update power meter
            try
            {
                // Each setup step has its own try so that one failure shows an error and the
                // remaining steps still run.
                ConfigurePowerMeterState();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Beam Path Error", null);
            }

            // Be sure to turn off the alignment laser...
            try
            {
                rtDirector.NanoIR.TurnOffAlignmentLaser(null, null);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Alignment Laser Error", null);
            }

            // Be sure the tip is defocused (indent down).
            try
            {
                DefocusOAP();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "IR Focus Error", null);
            }

            // Update controls with this
            try
            {
                ConfigureMirageParameters();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Probe Settings Error", null);
            }

            // Handlers are called with null arguments to push the current control state into
            // dependent controls; the pulse-width handler also sends pulse parameters to the
            // laser, and the lock-in handler re-runs the acquisition-mode handler.
            m_rbPulseWidth_CheckedChanged(null, null);
            rbAcqFast_CheckedChanged(null, null);
            UpdateCoaveragesInfo();
            chkEnableLockin_CheckedChanged(null, null);
            tbLockinTimeConstant_ValueUpdated();

            // The token returned here is what RestoreLocation receives on closing; a null token
            // means no position is restored.
            cachedLocationToken = MoveToBackgroundLocation();
        }

        private void UtilityCollectIRBackground_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Signalling first lets a running timed-acquisition loop or stage wait that
                // watches cxEvent stop before the hardware is shut down below.
                cxEvent.Set();

                // Be sure to stop background in case closing
                rtDirector.NanoIR.StopIRSteppedAcq();

                // If still updating, get it to be quite.
                if (updateWorker != null)
                {
                    // Disposal is skipped for workers that were never created.
                    updateWorker.Dispose();
                }

                // Dispose hsDataUpdateWorker
                if (hsDataUpdateWorker != null)
                {
                    hsDataUpdateWorker.Dispose();
                }

                // Be sure to clear the sample attenuation state
                rtDirector.Actuators.IRMeshAttenuatorClearSample();

                // Runs after the acquisition is stopped and attenuation is cleared, so the power
                // meter is deconfigured with the beam path already idle.
                DeconfigurePowerMeterState();

                RegistrySaveState();
            }
            catch (Exception ex)
            {
                // The wrapped exception still lets the finally block below run its restore steps
                // first.
                throw new Exception("FormClosing '2' Error.", ex);
            }
            finally
            {
                // The three restore steps each catch their own errors, so a failed focus restore
                // does not prevent the parameter and location restores, and they always run in
                // this order.
                try
                {
                    // Restore focus, or be sure to set to defocus
                    RestoreOAPFocus();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "IR Focus Error", null);
                }

                try
                {
                    // Restore original Mirage Parameters
                    RestoreCachedMirageParameters();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Restore Parameters Error", null);
                }

                try
                {
                    // Moves the stage and objective back to where they were before
                    // MoveToBackgroundLocation ran on load.
                    RestoreLocation(cachedLocationToken);
                }
                catch(Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Restore Location Error", null);
                }
            }
        }
        ///  ////////////////////////////////////////////////////////
        ///  Form Events...
        ///  ///////////////////////////////////////////////////\\\\
        private void m_btn1X_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Each scale button assigns its own factor (1, 10, 100 or 1000) and resets the
                // power meter so readings restart at the new scale.
                m_scale = 1;

                m_irPowerMeter.Reset();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        private void m_btn10X_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_scale = 10;

                m_irPowerMeter.Reset();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        private void m_btn100X_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_scale = 100;

                m_irPowerMeter.Reset();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        private void m_btn1000X_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_scale = 1000;

                m_irPowerMeter.Reset();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        private void m_btnAcquire_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears any earlier Cancel or close signal; without this a previous stop request
                // would end the new acquisition at once.
                cxEvent.Reset();

                // Controls stay disabled until the completion callback below re-enables them,
                // which is also how m_btnCancel_Click tells a running acquisition from an idle
                // form.
                DisableACQControls();

                // The callback receives the acquisition's exception, or null on success; it
                // reports the error and then always re-enables the controls.
                AcquireBackgrounds(ex =>
                {
                    try
                    {
                        // Rethrowing a non-null exception routes it to the same error display as
                        // any other failure.
                        if (ex != null) { throw ex; }
                    }
                    catch (Exception exc)
                    {
                        Program.ShowErrorMessage(exc, "Error", null);
                    }
                    finally
                    {
                        // BeginInvoke queues the control updates onto the form's UI thread, so
                        // they are safe whichever thread runs the callback.
                        this.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                EnableACQControls();

                                m_btnSave.Enabled = true;
                                m_btnSaveAsRef.Enabled = true;
                                m_btnSaveToCSV.Enabled = true;
                            }
                            catch (Exception exc)
                            {
                                Program.ShowErrorMessage(exc, "Inner Error", null);
                            }
                        }));
                    }
                });
            }
            catch (Exception ex)
            {
                // Reached only when AcquireBackgrounds throws before the callback is used, so
                // controls are restored here instead.
                Program.ShowErrorMessage(ex, "Error", null);
                EnableACQControls();

                m_btnSave.Enabled = true;
                m_btnSaveAsRef.Enabled = true;
                m_btnSaveToCSV.Enabled = true;
            }
        }

        private void m_btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Saving a background also closes the dialog with OK and records the chosen path
                // in m_fileName.
                var saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "(*.irb)|*.irb";
                saveFileDialog.Title = "Save IR background";
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Update laser background spectrum item (remove cached value)
                    SaveBackground(saveFileDialog.FileName);
                    m_fileName = saveFileDialog.FileName;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // On a failed save the held background is discarded and the dialog stays open.
                m_background = null;
                Program.ShowErrorMessage(ex, "Unable to save background file", null);
            }
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel always signals cxEvent; when Acquire is enabled no acquisition is running
                // and the dialog closes, otherwise only the stepped acquisition is stopped and the
                // form stays open.
                cxEvent.Set();

                if (m_btnAcquire.Enabled)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                else
                {
                    // Stopping here leaves the controls disabled; they are re-enabled by the
                    // acquisition's own completion path.
                    rtDirector.NanoIR.StopIRSteppedAcq();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        private void m_btnSaveToCSV_Click(object sender, EventArgs e)
        {
            try
            {
                var saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.tsv)|*.tsv";
                saveFileDialog.Title = "Save IR backgrounds to CSV";
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Create a stream writer to use for CSV export
                    var strm = new StreamWriter(saveFileDialog.FileName);
                    // The lowercase extension picks the separator: comma for csv, tab for tsv; any
                    // other extension leaves the file created by the StreamWriter but empty.
                    var ext = Program.Ext(saveFileDialog.FileName).ToLower();
                    if (ext == "csv")
                    {
                        ExportToCSV(strm, ',');
                    }
                    else if (ext == "tsv")
                    {
                        ExportToCSV(strm, '\t');
                    }

                    strm.Close();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Unable to save background file", null);
            }
        }

        private void m_btnConfigureMulti_Click(object sender, EventArgs e)
        {
            MultiRegionSpectrum dlg;
            try
            {
                // The WPF window is given this form's handle as owner through WindowInteropHelper
                // so it stays modal over the dialog.
                dlg = new MultiRegionSpectrum(Configuration, rtDirector);
                var dlgWpfInterop = new WindowInteropHelper(dlg) { Owner = this.Handle };
                var success = dlg.ShowDialog();
                // ShowDialog returns a nullable bool; null counts as not confirmed, so the
                // configuration is left unchanged.
                if (success ?? false)
                {
                    // Edits a duplicate so the current Configuration is untouched until
                    // UpdateConfiguration accepts the replacement.
                    var newConfig = Configuration.Duplicate();
                    newConfig.Segments.Clear();
                    foreach (var item in dlg.SpectrumList)
                    {
                        // Every segment is rebuilt from the editor list: start and end wavenumbers
                        // converted from the centi to the nano prefix and power from milli to
                        // nano.
                        newConfig.Segments.Add(new SpectraConfiguration.Segment(DataValue.Convert(item.StartWavenumber, Prefix.centi, Prefix.nano),
                                                                                DataValue.Convert(item.EndWavenumber, Prefix.centi, Prefix.nano),
                                                                                DataValue.Convert(item.Power, Prefix.milli, Prefix.nano)));
                    }
                    UpdateConfiguration(newConfig, true);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Configuration Error", null);
            }
        }

        private void m_btnSaveAsRef_Click(object sender, EventArgs e)
        {
            try
            {
                // Replacing the factory reference needs two confirmations: this Yes/No, then an
                // OK/Cancel showing the existing file's last write time.
                var dialogResult = Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Are you sure you want replace the existing factory reference file?\n" +
                                                "(This is not common.)",
                                                "Replace Factory Reference",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question,
                                                MessageBoxDefaultButton.Button1);
                if (DialogResult.Yes != dialogResult)
                {
                    return;
                }

                var filePath = Program.FilePath("Reference.irb");
                if (File.Exists(filePath))
                {
                    var lastWrite = File.GetLastWriteTime(filePath);

                    var nextResult = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                                                                    "Reference background last saved at " + lastWrite + ".\n" +
                                                                    "Overwrite?",
                                                                    "Overwrite previous reference background",
                                                                    MessageBoxButtons.OKCancel,
                                                                    MessageBoxIcon.Question,
                                                                    MessageBoxDefaultButton.Button1
                                                                 );

                    if (DialogResult.OK != nextResult)
                    {
                        return;
                    }

                    // The existing reference is deleted before saving, so a save that then fails
                    // leaves no reference file.
                    File.Delete(filePath);
                }
                // Update laser background spectrum item (remove cached value)
                SaveBackground(filePath);
                // Update reference traces
                m_refBackground = IRBackground.Deserialize(filePath);
                // Now, draw the new reference
                DrawReferencePlot();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        /// <summary>
        /// Runs repeated acquisitions on a thread-pool thread until cxEvent is signalled, saving a
        /// CSV after each and waiting ten minutes between runs.
        /// </summary>
        private void buttonTimedAcq_Click(object sender, EventArgs e)
        {
            try
            {
                cxEvent.Reset();

                DisableACQControls();

                var msgDlg = new ActionFormMessage("Performing Timed Acquire...");
                msgDlg.StartPosition = FormStartPosition.Manual;
                // Centres the message over the form: a form at X 100 and width 800 with a 300-wide
                // message gives 100 + 400 - 150 = 350.
                msgDlg.Location = new System.Drawing.Point
                    (
                        this.Location.X + (this.Width / 2 - msgDlg.Width / 2),
                        this.Location.Y + (this.Height / 2 - msgDlg.Height / 2)
                    );
                msgDlg.Show(this);

                // This will be our acquisition function
                if (!ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        // A zero timeout checks the stop signal without blocking before each
                        // acquisition cycle.
                        while (!cxEvent.WaitOne(0))
                        {
                            // Updte UI to acquire
                            this.Invoke(new Action(() => { msgDlg.Message = "Acquiring..."; }));

                            // Acquire Backgrounds
                            AcquireBackgrounds(null);

                            // Update UI to save, no counter
                            this.Invoke(new Action(() => { msgDlg.Message = "Saving..."; }));
                            // Save
                            AutoSaveCSV();

                            // Update UI to wait, set the counter
                            var dtTarget = DateTime.Now + TimeSpan.FromMinutes(10);
                            // The countdown refreshes about once a second, e.g. "Next background
                            // in 00:09:59 ..."; the loop ends when cxEvent is set during a
                            // one-second wait or the ten-minute target is reached.
                            do
                            {
                                var delta = dtTarget - DateTime.Now;
                                if (delta > TimeSpan.FromSeconds(0))
                                {
                                    // Update the counter
                                    this.Invoke(new Action(() =>
                                    {
                                        msgDlg.Message = string.Format("Next background in {0} ...",
                                                                            delta.ToString("hh\\:mm\\:ss"));
                                    }));
                                }

                            } while (!cxEvent.WaitOne(TimeSpan.FromSeconds(1)) && DateTime.Now < dtTarget);
                        }
                    }
                    catch (Exception ex1)
                    {
                        // An error ends the whole timed loop rather than skipping just one cycle.
                        Program.ShowErrorMessage(ex1, "Error", null);
                    }
                    finally
                    {
                        // However the loop ends, the message window is closed and controls are
                        // re-enabled on the UI thread.
                        this.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                msgDlg.Close();

                                EnableACQControls();

                                m_btnSave.Enabled = true;
                                m_btnSaveAsRef.Enabled = true;
                                m_btnSaveToCSV.Enabled = true;
                            }
                            catch (Exception ex2)
                            {
                                Program.ShowErrorMessage(ex2, "Inner Error", null);
                            }
                        }));
                    }
                }))
                {
                    // QueueUserWorkItem returning false means no work was queued, so the outer
                    // catch restores the controls.
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
                EnableACQControls();

                m_btnSave.Enabled = true;
                m_btnSaveAsRef.Enabled = true;
                m_btnSaveToCSV.Enabled = true;
            }
        }

        private void m_chkShowReference_CheckedChanged(object sender, EventArgs e)
        {
            // Check the config settings for view reference mode...
            m_referencePlot.Visible = m_chkShowReference.Checked && (ConfigFile<ConfigFileHardware>.Config.AdminMode
                                        || (ConfigFile<ConfigFileNanoIR>.Config.Display ?? new ConfigFileNanoIR.DisplaySettings()).ViewReferenceBackgroundEnable);
        }

        private void chkUseSmoothing_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag is stored before UpdateSmoothingOptions runs so the options are
                // refreshed from the new value.
                UseSmoothing = chkUseSmoothing.Checked;
                UpdateSmoothingOptions();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        private void m_chkUseTipTable_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Toggling the tip table reconfigures the power meter, the same call used on load.
                ConfigurePowerMeterState();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        private void m_chkEnableMulti_CheckedChanged(object sender, EventArgs e)
        {
            // Layout is suspended on every affected container so the many visibility changes cause
            // one relayout, resumed in reverse order in finally even if a change throws.
            tableLayoutPanel7.SuspendLayout();
            tableLayoutPanel11.SuspendLayout();
            m_gbParams.SuspendLayout();
            tableLayoutPanel30.SuspendLayout();
            flowLayoutPanel7.SuspendLayout();

            try
            {
                if (!m_chkEnableMulti.Checked)
                {
                    m_labelSpectraPointRes.Visible = false;
                    btnMultiConfig.Visible = false;
                    m_paramMultiInfo1.Visible = false;
                    m_paramMultiInfo2.Visible = false;
                    m_paramMultiInfo3.Visible = false;

                    m_paramSpectraSize.Visible = true;
                    m_paramStartWavenumber.Visible = true;
                    m_paramEndWavenumber.Visible = true;
                    m_rbSpectraPointRes.Visible = true;
                    // Continuous power is shown when the laser supports PULSE_POWER or the
                    // wire-grid polarizer is enabled; the discrete control depends only on the
                    // mesh attenuator.
                    m_paramLaserPower.Visible = (rtDirector.NanoIR.IRLaser.SupportsParameter(Parameter.PULSE_POWER) || rtDirector.Actuators.IsWireGridPolarizerEnabled);
                    m_paramLaserPowerDiscrete.Visible = rtDirector.Actuators.IRMeshAttenuatorEnabled;
                }
                else
                {
                    m_paramSpectraSize.Visible = false;
                    m_paramStartWavenumber.Visible = false;
                    m_paramEndWavenumber.Visible = false;
                    m_rbSpectraPointRes.Visible = false;
                    m_paramLaserPower.Visible = false;
                    m_paramLaserPowerDiscrete.Visible = false;

                    // Multi-region mode forces the point-resolution option on and the other
                    // resolution option off.
                    m_rbSpectraPointRes.Checked = true;
                    m_rbResPt.Checked = false;
                    m_labelSpectraPointRes.Visible = true;
                    btnMultiConfig.Visible = true;
                    m_paramMultiInfo1.Visible = true;
                    m_paramMultiInfo2.Visible = true;
                    m_paramMultiInfo3.Visible = true;
                }
            }
            finally
            {
                flowLayoutPanel7.ResumeLayout(true);
                tableLayoutPanel30.ResumeLayout(true);
                m_gbParams.ResumeLayout(true);
                tableLayoutPanel11.ResumeLayout(true);
                tableLayoutPanel7.ResumeLayout(true);
            }
        }

        private void chkEnableLockin_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // With lock-in on, the power plot is hidden and the lock-in time constant and
                // channel become editable; with it off the reverse.
                var visible = UseLockin;
                m_gbPowerPlot.Visible = !visible;
                tbLockinTimeConstant.Enabled = visible;
                cbLockinChannel.Enabled = visible;

                // Update visibility of dependent UI
                rbAcqFast_CheckedChanged(null, null);

                // Update layout for plot
                UpdatePowerPlotLayout();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        private void rbAcqFast_CheckedChanged(object sender, EventArgs e)
        {
            flowLayoutPanel8.SuspendLayout();

            try
            {
                var isFast = UseFastBackground;
                var isOsc = UseOscillator;
                var isLockin = UseLockin;
                var isAdmin = ConfigFile<ConfigFileHardware>.Config.AdminMode;

                // Example: fast on, oscillator and lock-in off hides oversample, shows co-average
                // info, shows sweep speed only if the laser supports SWEEP_SPEED, and shows the
                // boxcar scalar only in admin mode.
                m_paramOversample.Visible = !(isFast || isOsc || isLockin);
                paramSweepSpeed.Visible = (isFast) && rtDirector.NanoIR.IRLaser.SupportsParameter(Parameter.SWEEP_SPEED);
                tbIRSweepSpeed.Enabled = isFast;

                paramBoxcarScalar.Visible = isFast && !isOsc && !isLockin && isAdmin;
                paramCoAvgInfo.Visible = isFast && !isOsc && !isLockin;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
            finally
            {
                flowLayoutPanel8.ResumeLayout(true);
            }
        }

        private void m_rbPowerInput_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // If no power-input option is checked, CalcOption keeps its previous value.
                if (m_rbPowerInputPeakToPeak.Checked)
                {
                    this.CalcOption = PowerCalculation.PeakToPeak;
                }
                else if (m_rbPowerInputPeak.Checked)
                {
                    this.CalcOption = PowerCalculation.Peak;
                }
                else if (m_rbPowerInputRMS.Checked)
                {
                    this.CalcOption = PowerCalculation.RMS;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        private void m_rbDutyCycle_CheckedChanged(object sender, EventArgs e)
        {
            // Duty cycle and pulse width are kept opposite; setting Checked raises the other
            // handler, and the chain stops once a value is assigned unchanged, since no
            // CheckedChanged event follows.
            m_rbPulseWidth.Checked = !m_rbDutyCycle.Checked;
        }

        private void m_rbPulseWidth_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Skipped during loading and in the designer so the laser is not contacted before
                // the form is ready.
                if (isLoading || DesignMode)
                {
                    return;
                }

                m_rbDutyCycle.Checked = !m_rbPulseWidth.Checked;

                // The values returned by SetPulseParameters are passed to UpdatePulseParameters
                // rather than the requested ones.
                UpdatePulseParameters(rtDirector.NanoIR.SetPulseParameters(IRPulseParameters, null));
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("An error occurred setting laser pulse-width.", ex), "Error", null);
            }
        }

        private void m_rbResPt_CheckedChanged(object sender, EventArgs e)
        {
            // With the m_rbResPt option checked, the spectra size is editable and the point
            // resolution is read-only; otherwise the reverse.
            m_tbSpectraSize.ReadOnly = (!m_rbResPt.Checked);
            m_tbSpectraPointRes.ReadOnly = (m_rbResPt.Checked);

            UpdateSpectraResolutionParameters();
        }

        private void m_rbResPt_Click(object sender, EventArgs e)
        {
            try
            {
                // The two resolution options are set as an exclusive pair by hand, each click
                // clearing the other before checking its own.
                m_rbSpectraPointRes.Checked = false;
                m_rbResPt.Checked = true;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Parameter Error", null);
            }
        }

        private void m_rbSpectraPointRes_Click(object sender, EventArgs e)
        {
            try
            {
                m_rbResPt.Checked = false;
                m_rbSpectraPointRes.Checked = true;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Parameter Error", null);
            }
        }

    }
}
