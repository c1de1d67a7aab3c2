/*
 * Runs the background-collection form: setup on load, teardown on close, and the button handlers
 * for acquiring, saving, tuning and focusing. On load it prepares the beam path, lasers, focus and
 * probe settings, then moves the stage to the configured background location. It keeps a restore
 * token (the earlier stage position and objective) in cachedLocationToken, which closing uses to
 * offer a move back. Every stage move goes through PerformAutomatedStageMove: it raises Z first,
 * then moves XY, then lowers Z, polling a wait handle every 50 ms so the move can be stopped. The
 * form-level cxEvent is reset before acquisitions and set by Cancel, Close and closing;
 * independent setup and teardown steps collect their errors and report them together.
 */
using AnalysisStudio.Controls;
using AnalysisStudio.Document;
using AnalysisStudio.Document.Calibration;
using AnalysisStudio.NanoIR;
using Lorvovia.AFMAutomation;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Stage;
using Lorvovia.Utilities;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AnalysisStudio.Mirage
{
    public partial class UtilityCollectMirageBackground : Form, IRegistryPersistence
    {
        /// <summary>
        /// Move stage to configured background location.
        /// </summary>
        /// <returns> Return null on any error or move cancel. 
        /// Otherwise, return an object to use to later restore to present stage position. </returns>
        object MoveToBackgroundLocation()
        {
            Lorvovia.Stage.StagePosition pos = null;
            Lorvovia.Config.ConfigFileNanoIR.BackgroundSettings settings = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.Background;

            // Without background settings or a stored position there is nowhere to move, and
            // returning null also tells closing there is nothing to restore.
            if ((null == settings) || (null == settings.stagePosition))
                return null;

            // The focus offset subtracted below changes the object Clone returns, not
            // settings.stagePosition directly.
            pos = settings.stagePosition.Clone() as Lorvovia.Stage.StagePosition;

            // Only Mirage systems move the stage; other systems get null, so no restore prompt
            // appears when the form closes.
            if (rtDirector.NanoIR.IsMirage)
            {
                var res = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this,
                    "The system is about to move the sample stage to the background position.\n" +
                    "Please ensure there is nothing obstructing the objective.\n" +
                    "\n" +
                    "Ok to move stage to background position?",
                    "Warning",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                // A YesNoCancel box returns Yes for the first button, and Yes reaches the default
                // branch, so the move goes ahead. No and Ignore skip the move but keep the form
                // open.
                switch (res)
                {
                    case DialogResult.Ignore:
                    case DialogResult.No:
                        return null;
                    case DialogResult.Cancel:
                    case DialogResult.Abort:
                        // Cancel or Abort also marks the form as cancelled. For a modally shown
                        // form, setting DialogResult closes it.
                        this.DialogResult = DialogResult.Cancel;
                        return null;
                    default:
                    case DialogResult.OK:
                        // do nothing
                        break;
                }

                var objControl = Program.TheMainForm.TheMicroscope;
                // This local event hides the form's cxEvent field. The same handle goes to the
                // cancel box and to PerformAutomatedStageMove, so cancelling the box stops the
                // axes at the next 50 ms poll.
                var cxEvent = new ManualResetEvent(false);
                CancelMessageBox msg = new CancelMessageBox(
                    "Moving to background position...", "Moving Probe", cxEvent);

                // The current stage position and objective are captured before anything moves; the
                // tuple is the token returned on success and later passed to RestoreLocation.
                StagePosition stagePos = rtDirector.AFM.StagePosition.Clone() as StagePosition;
                Lorvovia.Config.ConfigFileVideo.ObjectiveLensDefinition objective = objControl.GetObjective();
                var res2 = new Tuple<StagePosition, Lorvovia.Config.ConfigFileVideo.ObjectiveLensDefinition>(stagePos, objective);

                // The move runs as the action given to CancelMessageBox.ShowDialog, and the
                // dialog's result decides below whether the move counts as cancelled.
                res = msg.ShowDialog(this, () =>
                {
                    // When the IR laser is off and a Mirage focus offset exists, the target Z is
                    // lowered by signalFocusOffset in unprefixed units. Example: a stored z of 100
                    // with an offset of 5 gives a target of 95.
                    if (!rtDirector.NanoIR.IRLaserOn && rtDirector.NanoIR.HasMirageFocusOffset)
                    {
                        double val = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileMirage>.Config.Settings.signalFocusOffset.DataValue.ConvertValue(Lorvovia.Metric.Prefix.None);
                        pos.z -= val;
                    }
                    PerformAutomatedStageMove(pos, cxEvent);
                });

                // Abort, Cancel and No all count as an interrupted move, which may have left the
                // stage partway.
                if ((DialogResult.Abort == res) ||
                    (DialogResult.Cancel == res) ||
                    (DialogResult.No == res))
                {
                    // The move was cancelled, so ask whether to return to the previous position
                    if ((null != stagePos) || (objective != null))
                    {
                        var res3 = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this,
                            "Would you like to return to the previous position?",
                            "Move Cancelled",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (DialogResult.Yes == res3)
                        {
                            // The event is still set from the cancel, and WaitOne on a set
                            // ManualResetEvent returns at once. Without this Reset, the return
                            // move would stop at its first poll.
                            cxEvent.Reset();
                            CancelMessageBox msg2 = new CancelMessageBox("Please wait...", "Restoring Position", cxEvent);
                            msg2.ShowDialog(this, () =>
                            {
                                // The objective is put back before the stage moves, using the same
                                // cancellable event.
                                if (objective != null)
                                {
                                    objControl.SetObjective(objective, cxEvent);
                                }
                                if (null != stagePos)
                                {
                                    PerformAutomatedStageMove(stagePos, cxEvent);
                                }
                            });
                        }
                    }

                    // Null means closing will not offer a second return; the user has already
                    // chosen whether to return.
                    return null;
                }

                // The token is returned only after a move that was not cancelled.
                return res2;
            }

            return null;
        }

        /// <summary>
        /// Move stage back to expected position.
        /// </summary>
        /// <param name="restoreToken"> This is the object returned by a prior call to MoveToBackgroundLocation. </param>
        void RestoreLocation(object restoreToken)
        {
            // Null comes from a skipped, failed or cancelled background move, or from a non-Mirage
            // system; in each case there is nothing to undo.
            if (restoreToken == null)
                return;

            var objControl = Program.TheMainForm.TheMicroscope;

            // Only the exact Tuple built in MoveToBackgroundLocation is accepted; any other object
            // makes the as-cast null, and nothing happens.
            Tuple<StagePosition, Lorvovia.Config.ConfigFileVideo.ObjectiveLensDefinition> restore = restoreToken as Tuple<StagePosition, Lorvovia.Config.ConfigFileVideo.ObjectiveLensDefinition>;
            if (null != restore)
            {
                StagePosition stagePos = restore.Item1;
                Lorvovia.Config.ConfigFileVideo.ObjectiveLensDefinition objective = restore.Item2;

                // A fresh event is used instead of the form's cxEvent, which closing has already
                // set; reusing that one would end the restore move at once.
                var cxEvent = new ManualResetEvent(false);
                CancelMessageBox msg = new CancelMessageBox("Please wait...", "Restoring Position", cxEvent);
                msg.ShowDialog(this, () =>
                {
                    if (objective != null)
                    {
                        objControl.SetObjective(objective, cxEvent);
                    }
                    if (null != stagePos)
                    {
                        PerformAutomatedStageMove(stagePos, cxEvent);
                    }
                });

            }
        }
        /// <summary>
        /// Returns the Z height used for safe travel. It is 0 when there is no Z axis or it is
        /// disabled. Otherwise it is the configured background stageMoveZPos, or the current Z
        /// position when no background settings exist. Example: current Z 200 with stageMoveZPos
        /// 500 returns 500.
        /// </summary>
        double GetAutomatedStageMoveZPositionUm()
        {
            var axisZ = rtDirector.AFM.Stage.AxisZ;
            if ((null == axisZ) || axisZ.IsDisabled)
            {
                return 0.0;
            }

            var pos = axisZ.GetPosition();
            // The current position is only a fallback; whenever background settings exist, their
            // stageMoveZPos wins.
            if (null != Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.Background)
            {
                pos = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.Background.stageMoveZPos.ConvertValue(Lorvovia.Metric.Prefix.None);
            }
            return pos;
        }

        /// <summary>
        /// Moves in three separate phases: lift Z, then XY, then lower Z to the target. Each phase
        /// polls cxEvent every 50 ms. A signal stops the moving axes and returns, leaving the stage
        /// wherever it stopped, and later phases do not run.
        /// </summary>
        void PerformAutomatedStageMove(StagePosition pos, WaitHandle cxEvent)
        {
            try
            {
                // Regardless of motion platform capabilities, handle each stage move separately
                StageAxis zAxis = rtDirector.AFM.Stage.AxisZ;
                // Move to higher of current position and background position (to minimize chance of damage)
                double newZPosition = Math.Max(pos.z, GetAutomatedStageMoveZPositionUm());
                // Example: target z 120 with safe Z 300 lifts to 300 before any XY travel. A
                // target of 400 with safe Z 300 goes straight to 400, and the final Z phase then
                // has nothing left to do.
                zAxis.SetVelocity(zAxis.SpeedMax);
                zAxis.MoveAbsolute(newZPosition);
                // The loop blocks the calling thread until the axis stops or the event is
                // signalled, so callers run this inside a cancel dialog's action.
                while (zAxis.IsMoving())
                {
                    if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                    {
                        zAxis.Stop();
                        return;
                    }
                }

                // A stage with a combined XY controller moves both axes in one command; otherwise
                // X and Y are commanded separately.
                if (rtDirector.AFM.Stage.HasStageXY)
                {
                    IXYStage xyAxis = rtDirector.AFM.Stage.StageXY;
                    StageAxis xAxis = rtDirector.AFM.Stage.AxisX;
                    StageAxis yAxis = rtDirector.AFM.Stage.AxisY;

                    // Move up to desired XYZ
                    xAxis.SetVelocity(xAxis.SpeedMax);
                    yAxis.SetVelocity(yAxis.SpeedMax);
                    // Both axes travel at the same time; the loop waits on the combined IsMoving
                    // flag.
                    xyAxis.MoveAbsolute(pos.x, pos.y);
                    while (xyAxis.IsMoving)
                    {
                        if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                        {
                            xyAxis.Stop();
                            return;
                        }
                    }
                }
                else
                {
                    StageAxis xAxis = rtDirector.AFM.Stage.AxisX;
                    StageAxis yAxis = rtDirector.AFM.Stage.AxisY;

                    // Move up to desired XYZ
                    xAxis.SetVelocity(xAxis.SpeedMax);
                    yAxis.SetVelocity(yAxis.SpeedMax);
                    xAxis.MoveAbsolute(pos.x);
                    yAxis.MoveAbsolute(pos.y);
                    // The loop waits until both axes have stopped, and a cancel stops both.
                    while (xAxis.IsMoving() || yAxis.IsMoving())
                    {
                        if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                        {
                            xAxis.Stop();
                            yAxis.Stop();
                            return;
                        }
                    }
                }
                zAxis.SetVelocity(zAxis.SpeedMax);
                // The final descent to the requested Z happens only after XY has arrived.
                zAxis.MoveAbsolute(pos.z);
                while (zAxis.IsMoving())
                {
                    if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                    {
                        zAxis.Stop();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure is rethrown with a common message and the original as inner
                // exception; callers show it or collect it.
                throw new Exception("Error moving stage position.", ex);
            }
        }

        /// <summary>
        /// Each setup step has its own try, so one failure does not skip the others. All errors are
        /// reported together at the end, and the stage move comes last, after the instrument is
        /// configured.
        /// </summary>
        private void UtilityCollectMirageBackground_Load(object sender, EventArgs e)
        {
            // Set to false
            this.isLoading = false;

            // Collects failures from the independent setup steps so they can be reported in one
            // dialog.
            var exceptions = new List<Exception>();

            try
            {
                try
                {
                    ConfigurePowerMeterState();
                }
                catch (Exception ex)
                {
                    exceptions.Add(new Exception("Beam path error.", ex));
                }
                try
                {
                    rtDirector.NanoIR.TurnOffAlignmentLaser();
                }
                catch (Exception ex)
                {
                    exceptions.Add(new Exception("Alignment laser error.", ex));
                }
                try
                {
                    DefocusOAP();
                }
                catch (Exception ex)
                {
                    exceptions.Add(new Exception("IR Focus error.", ex));
                }
                try
                {
                    ConfigureMirageParameters();
                }
                catch (Exception ex)
                {
                    exceptions.Add(new Exception("Probe settings error.", ex));
                }

                // The two change handlers are called directly so the current control values are
                // applied to the instrument once on load.
                rbPulseWidth_CheckedChanged(null, null);
                tbLockinTimeConstant_ValueUpdated();

                try
                {
                    // A failed move leaves the token null, so closing will not try to restore a
                    // position.
                    cachedLocationToken = MoveToBackgroundLocation();
                }
                catch (Exception ex)
                {
                    cachedLocationToken = null;
                    exceptions.Add(new Exception("Stage move error.", ex));
                }
                // One error is rethrown as it is; several are wrapped in an AggregateException.
                // The outer catch shows either one once.
                if (exceptions.Any())
                {
                    if (1 == exceptions.Count())
                    {
                        throw exceptions.First();
                    }
                    throw new AggregateException(exceptions);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Teardown runs in steps that each catch their own errors. The finally block always
        /// restores focus, Mirage parameters and, if a token exists, the stage position, each with
        /// its own error dialog.
        /// </summary>
        private void UtilityCollectMirageBackground_FormClosing(object sender, FormClosingEventArgs e)
        {
            var exceptions = new List<Exception>();
            try
            {
                // Setting the shared event first tells any loop polling cxEvent, such as the timed
                // acquisition, to stop before the hardware is reset.
                cxEvent.Set();
                try
                {
                    rtDirector.NanoIR.StopIRSteppedAcq();
                }
                catch (Exception ex)
                {
                    exceptions.Add(new Exception("Error stopping IR stepped acquisiton.", ex));
                }
                try
                {
                    // The update worker may never have been created, so it is disposed only when
                    // present.
                    if (null != updateWorker)
                    {
                        updateWorker.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    exceptions.Add(new Exception("Error deconstructing helpers.", ex));
                }
                try
                {
                    rtDirector.Actuators.IRMeshAttenuatorClearSample();
                }
                catch (Exception ex)
                {
                    exceptions.Add(new Exception("Error resetting mesh attenuator.", ex));
                }
                try
                {
                    DeconfigurePowerMeterState();
                }
                catch (Exception ex)
                {
                    exceptions.Add(new Exception("Error resetting power meter state.", ex));
                }
                try
                {
                    RegistrySaveState();
                }
                catch (Exception ex)
                {
                    exceptions.Add(new Exception("Error saving settings.", ex));
                }

                if (exceptions.Any())
                {
                    if (1 == exceptions.Count)
                    {
                        throw exceptions.First();
                    }
                    throw new AggregateException(exceptions);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
            finally
            {
                // These restores run even if teardown reported errors. They come after the steps
                // above so the earlier focus and parameters are back before the stage is moved.
                try
                {
                    RestoreOAPFocus();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "IR Focus Error");
                }
                try
                {
                    RestoreCachedMirageParameters();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Restore Parameters Error");
                }
                try
                {
                    if (null != cachedLocationToken)
                    {
                        var res = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this,
                            "The system is about to move the sample stage to the previous position.\n" +
                            "Please ensure there is nothing obstructing the objective.\n" +
                            "\n" +
                            "Ok to move stage to previous position?",
                            "Warning",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        // The YesNo box is accepted on Yes (or OK); any other answer leaves the
                        // stage where it is.
                        if (res == DialogResult.OK || res == DialogResult.Yes)
                        {
                            RestoreLocation(cachedLocationToken);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Restore Location Error");
                }
            }
         }

        /// <summary>
        /// Starts a background acquisition. The acquisition controls stay disabled until the
        /// completion callback re-enables them and the save buttons on the UI thread.
        /// </summary>
        private void btnAcquire_Click(object sender, EventArgs e)
        {
            try
            {
                // The event may still be set from an earlier cancel, so it is cleared to keep the
                // new acquisition from stopping at once.
                cxEvent.Reset();
                DisableACQControls();
                // The callback receives null on success. Otherwise it rethrows the exception only
                // so the catch below shows it.
                AcquireBackgrounds((ex) =>
                {
                    try
                    {
                        if (null != ex)
                            throw ex;
                    }
                    catch (Exception ex2)
                    {
                        Program.ShowErrorMessage(ex2);
                    }
                    finally
                    {
                        // BeginInvoke queues the control updates on the UI thread, because the
                        // callback is not assumed to run there.
                        this.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                EnableACQControls();
                                btnSave.Enabled = true;
                                btnSaveAsRef.Enabled = true;
                                btnSaveToCSV.Enabled = true;
                            }
                            catch (Exception ex2)
                            {
                                Program.ShowErrorMessage(ex2, "Inner Error");
                            }
                        }));
                    }
                });
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
                // If AcquireBackgrounds throws before starting, no callback will run, so the
                // controls are re-enabled here.
                EnableACQControls();
                btnSave.Enabled = true;
                btnSaveAsRef.Enabled = true;
                btnSaveToCSV.Enabled = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Signalling the event is the only action here; the loops polling cxEvent stop
                // themselves.
                cxEvent.Set();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Any acquisition is signalled to stop before the save prompt, so nothing new is
                // collected while the user decides.
                cxEvent.Set();

                if (hasUnsavedData)
                {
                    DialogResult res = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, "The last background was not saved.  Would you like to save a new background file now?",
                            "Save New Background?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    // No closes without saving, and Yes closes only after a successful save.
                    // Cancel, or cancelling the file dialog, returns without closing the form.
                    switch (res)
                    {
                        case DialogResult.No:
                            break;
                        case DialogResult.Yes:
                            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                            saveFileDialog1.Filter = "(*.irb)|*.irb";
                            saveFileDialog1.Title = "Save IR background";
                            res = saveFileDialog1.ShowDialog(this);
                            switch (res)
                            {
                                case DialogResult.OK:
                                case DialogResult.Yes:
                                    SaveBackground(saveFileDialog1.FileName);
                                    m_fileName = saveFileDialog1.FileName;
                                    hasUnsavedData = false;
                                    break;
                                default:
                                    return;
                            }
                            break;
                        case DialogResult.Cancel:
                        default:
                            return;
                    }
                }

                // The caller gets OK only when IRBackground is set, and Cancel otherwise.
                if (IRBackground == null)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                }

                this.Close();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog1.Filter = "(*.irb)|*.irb";
                saveFileDialog1.Title = "Save IR background";

                if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    SaveBackground(saveFileDialog1.FileName);
                    m_fileName = saveFileDialog1.FileName;
                    hasUnsavedData = false;
                }
            }
            catch (Exception ex)
            {
                // A failed save clears m_background before showing the error.
                m_background = null;
                Program.ShowErrorMessage(ex, "Unable to save background file");
            }
        }

        /// <summary>
        /// Saves the plotted values into a CSV or TSV file as defined by the user
        /// </summary>
        private void btnSaveToCSV_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog1.Filter = "Comma Separated Values (*.csv)|*.csv|" +
                    "Tab Separated Values (*.tsv)|*.tsv";
                saveFileDialog1.Title = "Save IR backgrounds to CSV";

                if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    // The writer is created before the extension is checked. A name ending in
                    // neither csv nor tsv gets no ExportToCSV call before the writer is closed.
                    var writer = new System.IO.StreamWriter(saveFileDialog1.FileName);
                    string ext = Program.Ext(saveFileDialog1.FileName).ToLower();

                    // The extension decides the separator: a comma for csv, a tab for tsv.
                    if (ext == "csv")
                    {
                        ExportToCSV(writer, ',');
                    }
                    else if (ext == "tsv")
                    {
                        ExportToCSV(writer, '\t');
                    }
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Unable to save background file");
            }
        }

        private void btnSaveAsRef_Click(object sender, EventArgs e)
        {
            try
            {
                // Replacing the factory reference needs two confirmations: this one, and an
                // overwrite prompt showing the old file's timestamp if the file exists.
                if (DialogResult.Yes != Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                    "Are you sure you want replace the existing factory reference file?\n" +
                    "(This is not common.)",
                    "Replace Factory Reference", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    return;
                }

                string fileName = Program.FilePath("Reference.irb");
                if (System.IO.File.Exists(fileName))
                {
                    DateTime prevDate = System.IO.File.GetLastWriteTime(fileName);
                    DialogResult res = Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Reference background last saved at " + prevDate +
                        ".\nOverwrite?", "Overwrite previous reference background", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (DialogResult.OK != res)
                    {
                        return;
                    }
                    // The old reference file is deleted before the new one is written, so the file
                    // on disk is only ever the new background.
                    System.IO.File.Delete(fileName);
                }
                SaveBackground(fileName);

                // The reference is read back from the file just written, so the reference plot
                // shows what was saved.
                m_refBackground = IRBackground.Deserialize(fileName);
                DrawReferencePlot();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnPulseTune_Click(object sender, EventArgs e)
        {
            try
            {
                // The acquisition mode is saved so it can be put back after the tuning dialog,
                // whatever the dialog returns.
                var origAcqMode = rtDirector.AcquisitionMode;
                var origPulseParams = IRPulseParameters;
                using (var tuneDlg = new CantileverTune.UtilityPulseTune(rtDirector))
                {
                    if (DialogResult.OK == tuneDlg.ShowDialog())
                    {
                        // Tuned rate, width and duty cycle are copied in only on OK and only when
                        // pulse parameters exist; SetIRPower also applies only on OK.
                        if (origPulseParams != null)
                        {
                            origPulseParams.PulseRate_kHz = tuneDlg.PulseRateKHz;
                            origPulseParams.PulseWidth_ns = tuneDlg.PulseWidthNanosec;
                            origPulseParams.DutyCycle_Percent = tuneDlg.DutyCycle;
                            UpdatePulseParameters(origPulseParams);
                        }
                        SetIRPower(tuneDlg.IRPower);
                    }
                    // The form's pulse parameters are sent to the laser in both the OK and the
                    // cancel case. The form is then updated with the values SetPulseParameters
                    // returns.
                    UpdatePulseParameters(rtDirector.NanoIR.SetPulseParameters(IRPulseParameters));
                    rtDirector.AcquisitionMode = origAcqMode;                    
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnSaveRefPos_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogResult.Yes != Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                    "Are you sure you want replace the current reference location with the current location?\n" +
                    "(This is not common.)",
                    "Replace Factory Reference Location", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    return;
                }

                var settings = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.Background;

                if (settings == null)
                {
                    throw new Exception("Configuration file not found.");
                }

                // The configured background position becomes a clone of the current stage
                // position, so later background moves on load go here.
                settings.stagePosition = rtDirector.AFM.StagePosition.Clone() as Lorvovia.Stage.StagePosition;
                // Writes the configuration file so the new reference location is kept after this
                // session.
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Serialize();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        void btnTimedAcq_Click(object sender, EventArgs e)
        {
            try
            {
                // The event is cleared so a cancel from earlier does not end the timed loop before
                // its first acquisition.
                cxEvent.Reset();
                DisableACQControls();

                ActionFormMessage msgDlg = new ActionFormMessage("Performing Timed Acquire...");
                msgDlg.StartPosition = FormStartPosition.Manual;
                msgDlg.Location = new System.Drawing.Point(this.Location.X + this.Width / 2 - msgDlg.Width / 2, this.Location.Y + this.Height / 2 - msgDlg.Height / 2);
                msgDlg.Show(this);

                // The loop runs on a thread-pool thread so the form stays responsive, and it
                // updates msgDlg through Invoke. If the item cannot be queued, the throw below
                // reaches the catch that re-enables the controls.
                if (!System.Threading.ThreadPool.QueueUserWorkItem((o) =>
                {
                    try
                    {
                        // WaitOne(0) checks the cancel event without blocking; a set event ends
                        // the loop before the next acquisition.
                        for (; !cxEvent.WaitOne(0); )
                        {
                            // Invoke waits for the UI thread, so each status text appears before
                            // the following step starts.
                            this.Invoke(new Action(() =>
                            {
                                msgDlg.Message = "Acquiring...";
                            }));
                            AcquireBackgrounds(null);
                            this.Invoke(new Action(() =>
                            {
                                msgDlg.Message = "Saving...";
                            }));
                            AutoSaveCSV();

                            // The interval is read in minutes at the start of each wait. Example:
                            // a value of 5 after a save finishing at 10:00:00 makes the next
                            // acquisition start at about 10:05:00, with a countdown refreshed
                            // about every second.
                            var nextTimeout = DateTime.Now + TimeSpan.FromMinutes(tbTimedAcqInterval.Value);
                            do
                            {
                                // The countdown text is shown only while time remains. A cancel
                                // makes WaitOne return true, which ends this wait and then the
                                // outer loop.
                                TimeSpan delta = nextTimeout - DateTime.Now;
                                if (delta > TimeSpan.FromSeconds(0))
                                {
                                    this.Invoke(new Action(() =>
                                    {
                                        msgDlg.Message = string.Format("Next background in {0} ...", delta.ToString(@"hh\:mm\:ss"));
                                    }));
                                }
                            } while (!cxEvent.WaitOne(TimeSpan.FromSeconds(1)) && DateTime.Now < nextTimeout);
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex);
                    }
                    finally
                    {
                        // Closing the status box and re-enabling the controls is queued on the UI
                        // thread whether the loop ended by cancel or by error.
                        this.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                msgDlg.Close();
                                EnableACQControls();
                                btnSave.Enabled = true;
                                btnSaveAsRef.Enabled = true;
                                btnSaveToCSV.Enabled = true;
                            }
                            catch (Exception ex)
                            {
                                Program.ShowErrorMessage(ex, "Inner Error");
                            }
                        }));
                    }
                }))
                {
                    // QueueUserWorkItem returned false, so the loop never started and its finally
                    // block will not re-enable the controls.
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
                EnableACQControls();
                btnSave.Enabled = true;
                btnSaveAsRef.Enabled = true;
                btnSaveToCSV.Enabled = true;
            }
        }

        private void btnFocusOptimize_Click(object sender, EventArgs e)
        {
            ILaserControl laser = null;
            try
            {
                var ssmIrWavenumber = rtDirector.NanoIR.MirageAutoFocusWavenumber;
                laser = rtDirector.NanoIR.LaserController;

                if (!laser.ValidWavenumber(ssmIrWavenumber))
                    throw new Exception(string.Format("{0:0.##} cm-1 is invalid.", ssmIrWavenumber));
                // The laser fires at the Mirage auto-focus wavenumber, aimed at the tip with soft
                // offsets. It runs while the focus dialog is open and is stopped in the finally
                // block.
                laser.Start(new BeamSteeringControl { Wavenumber = ssmIrWavenumber, Target = BeamTarget.Tip, UseSoftOffsets = true, Power = IRLaserPower, Polarization = rtDirector.NanoIR.RotaryPolarization,
                    BlockBeam = false});

                // Only axes that exist and are enabled are offered. Where is lazy, so this filter
                // is applied when the dialog enumerates the sequence.
                var focusOffsets = new[]
                {
                    new AxisObject { axis = rtDirector.AFM.OpticalFocus, name = "Focus"},
                    new AxisObject { axis = rtDirector.AFM.Stage.AxisY, name = "Sample Y"}
                }.Where(item => item.axis != null && !item.axis.IsDisabled);

                var focusOffsetsDlg = new UtilityOptimizeMirageFocus(rtDirector, focusOffsets);
                var interopHelper = new System.Windows.Interop.WindowInteropHelper(focusOffsetsDlg);
                // The WPF dialog's owner is set to this form's window handle so the dialog is tied
                // to this form while it is shown.
                interopHelper.Owner = this.Handle;
                focusOffsetsDlg.ShowDialog();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
            finally
            {
                // The laser is stopped whether the dialog closed normally or an error occurred. A
                // stop error arrives through the callback and is shown there.
                if (null != laser)
                {
                    laser.Stop(null,
                        (err) =>
                        {
                            if (null != err)
                            {
                                Program.ShowErrorMessage(err);
                            }
                        });
                }
            }
        }
    }
}
