/*
 * Event handlers for the IR focus-optimization form. They cover these actions: choosing a
 * polarizer setting from a drop-down menu, exporting and importing the height map as CSV, moving
 * the probe tip to the laser focus, and tuning the laser pulse rate by dialog or automatically.
 * They also switch the IR and alignment lasers, jog the focus actuator, change the steering-mirror
 * set, and refresh zoom and discrete-power controls. Long hardware sequences run off the UI
 * thread, poll a cancel event with WaitOne(0), and marshal their final UI work back with Invoke or
 * BeginInvoke. Many handlers share the optimum offsets (m_xOptimal, m_yOptimal), the optimization
 * point list, m_dirty, m_cancelEvent and the KeepIRLaserOn/UseAlignLaser pair.
 */
using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.Stage;
using NationalInstruments.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AnalysisStudio.NanoIR;
using System.Xml.Serialization;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Utilities;
using AnalysisStudio.Actuators;
using AnalysisStudio.CantileverTune;
using NationalInstruments;
using WeifenLuo.WinFormsUI.Docking;
using Microsoft.Win32;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;


namespace AnalysisStudio.NanoIR
{
    public partial class UtilityIROptimize : Form, IRegistryPersistence
    {
        private void m_btnPolarization_Click(object sender, EventArgs e)
        {
            try
            {
                // Anchors the menu at the button's bottom-right corner and opens it down and to
                // the left. m_polarizationMenu_Opening rebuilds its items each time it opens.
                m_polarizationMenu.Show(m_btnPolarization, new System.Drawing.Point(m_btnPolarization.Width, m_btnPolarization.Height), ToolStripDropDownDirection.BelowLeft);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        private void m_btnExportCSV_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                // Suggests the form caption's file name with "." plus its extension stripped, so
                // the user picks the new extension through the filter.
                dlg.FileName = Program.FileName(Text).Replace("." + Program.Ext(Text), "");
                dlg.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.txt)|*.txt";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    using (System.IO.StreamWriter writer = new System.IO.StreamWriter(dlg.FileName))
                    {
                        string ext = Program.Ext(dlg.FileName).ToLower();
                        // FilterIndex is 1-based and decides the separator. 1 gives commas and 2
                        // gives tabs, whatever extension the user typed. The writer already exists
                        // here, so the chosen file is created or overwritten before the separator
                        // is picked.
                        if (dlg.FilterIndex == 1)
                        {
                            m_heightMap.ExportToCSV(writer, ',');
                        }
                        else if (dlg.FilterIndex == 2)
                        {
                            m_heightMap.ExportToCSV(writer, '\t');

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }


        private void m_btnMoveTipToFocus_Click(object sender, EventArgs e)
        {
            try
            {
                // Moving the tip needs a head stage. Without a director, an AFM or a head stage,
                // the error surfaces through the outer catch.
                if (m_rtDirector == null || m_rtDirector.AFM == null || !m_rtDirector.AFM.HasHeadStage)
                {
                    throw new Exception("System must have an AFM tip-stage to use this feature.");
                }

                // An optimum of (0, 0) means the focus already sits at the current origin. Step
                // 131 sets exactly this after a successful move, so a repeated click ends here.
                if (m_xOptimal == 0d && m_yOptimal == 0d)
                {
                    Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this,
                        "Probe tip is already at the focus location.",
                        "Move Tip to Laser Focus",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                    return;
                }

                // Asks for confirmation only when optimize points exist, because they are cleared
                // further down. Cancel returns with nothing changed.
                if ((m_lbOptimizationPoints.Items.Count > 0) &&
                    (DialogResult.Cancel == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this,
                        "This will remove all optimize points and reposition the probe tip.\n" +
                        "Continue?",
                        "Move Tip to Laser Focus",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1)))
                {
                    return;
                }

                // The cancel message box signals cxEvent. Each stage below polls it without
                // blocking and stops the sequence at the next check.
                ManualResetEvent cxEvent = new ManualResetEvent(false);
                var msgDlg = new CancelMessageBox("Please wait...", "Repositioning Probe Tip", cxEvent, null);

                msgDlg.ShowDialog(this, () =>
                {
                    try
                    {
                        // Withdraws first so the tip is disengaged while the tip and sample are
                        // translated.
                        m_rtDirector.AFM.Withdraw(null);

                        if (cxEvent.WaitOne(0))
                        {
                            return;
                        }
                        TranslateTipAndSample(cxEvent);

                        if (cxEvent.WaitOne(0))
                        {
                            return;
                        }

                        // After translation, the old optimum is the new origin. The points taken
                        // relative to the old position are cleared and the optimum is reset to (0,
                        // 0).
                        m_btnClearAll_Click(null, null);
                        GloballyUpdateOptimal(0d, 0d);

                        // Engage gets cxEvent so a cancel can also interrupt the approach. The
                        // check after it skips AutoSetpoint and the close if that happens.
                        m_rtDirector.AFM.Engage(cxEvent, null);

                        if (cxEvent.WaitOne(0))
                        {
                            return;
                        }

                        m_rtDirector.AFM.AutoSetpoint();

                        // Do this in the GUI thread.
                        BeginInvoke(new System.Action(() =>
                        {
                            try
                            {
                                if (!cxEvent.WaitOne(0))
                                {
                                    // Tip-steering mode has no mirror focus offsets to store, the
                                    // same rule that m_rbSteeringSet_CheckedChanged applies when
                                    // switching sets.
                                    if (ConfigFileIR6455.SteeringSet.MOVETIP != CurSteeringSet)
                                    {
                                        SaveFocusOffsets();
                                    }

                                    // Closing with OK tells the caller that the tip was
                                    // repositioned.
                                    DialogResult = DialogResult.OK;
                                    Close();
                                }
                            }
                            catch (Exception ex)
                            {
                                Program.ShowErrorMessage(ex, "Internal Error");
                            }
                        }));
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Error");
                    }
                });
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        private void buttonPulseTune_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the current pulse parameters from the main IR panel if there is one. A
                // missing panel leaves pulse null, and the dialog result is then not stored.
                ControlPanelIR irPanel = Program.TheMainForm.GetNanoIRControls();
                // Captured before the dialog runs and written back afterwards. The acquisition
                // mode is restored whether the dialog ended with OK or not.
                var mode = m_rtDirector.AcquisitionMode;
                ManagerRealTimeNanoIR.PulseParams pulse = irPanel == null ? null : irPanel.GetPulseParams();
                using (UtilityPulseTune dlg = new UtilityPulseTune(m_rtDirector))
                {
                    // Only an OK result copies the tuned rate, width and duty cycle into the
                    // panel's parameter object. Otherwise the values read before the dialog are
                    // pushed back unchanged.
                    if ((DialogResult.OK == dlg.ShowDialog()) && pulse != null)
                    {
                        pulse.PulseRate_kHz = dlg.PulseRateKHz;
                        pulse.PulseWidth_ns = dlg.PulseWidthNanosec;
                        pulse.DutyCycle_Percent = dlg.DutyCycle;
                    }

                    m_rtDirector.AcquisitionMode = mode;
                    if (irPanel != null)
                    {
                        irPanel.PushPulseParams(pulse.PulseRate_kHz, pulse.PulseWidth_ns, pulse.DutyCycle_Percent);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The error dialog is queued with BeginInvoke, so the finally block below runs
                // before it appears.
                this.BeginInvoke(new System.Action(() =>
                {
                    Program.ShowErrorMessage(ex, "Error");
                }));
            }
            finally
            {
                // Leaves the IR laser running only when the user asked to keep it on. Failures
                // while stopping are ignored so they don't hide the original error.
                try
                {
                    // Shutoff the IR Laser if it should not be on.
                    if (!KeepIRLaserOn)
                    {
                        m_rtDirector.NanoIR.IRStopLaser(false);
                    }
                }
                catch
                {
                }
            }
        }

        private void btnAutoRetunePulseRate_Click(object sender, EventArgs e)
        {
            try
            {
                // Acquisition controls stay disabled until the finally block re-enables them on
                // the UI thread.
                DisableACQControls();

                // Prepare for tune.
                CancelWasPressed = false;
                ActionFormMessage msgDlg = new ActionFormMessage("Performing Auto-Tune");
                msgDlg.StartPosition = FormStartPosition.Manual;
                // Centers the progress dialog over this form. For example, Location.X 100, Width
                // 800 and dialog width 200 give X = 100 + 400 − 100 = 400.
                msgDlg.Location = new System.Drawing.Point(Location.X + Width / 2 - msgDlg.Width / 2, Location.Y + Height / 2 - msgDlg.Height / 2);
                msgDlg.Show(this);

                // Asynchronous.
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    bool tuneSucceeded = false;
                    double pulseRateHz = 0d;

                    try
                    {
                        // scanComplete stays reset while tuning runs and is set at the very end of
                        // the finally block, so anything waiting on it resumes only after cleanup.
                        scanComplete.Reset();

                        // Enforce the preconditions for tuning.
                        ConfigFileIR6455.LaserPulse lp = m_rtDirector.NanoIR.IR6455Config.LaserPulseSource;
                        // An UNCONFIGURED pulse source stops the tune before any hardware is
                        // touched. The finally block still runs and restores the controls.
                        if (ConfigFileIR6455.LaserPulse.UNCONFIGURED == lp)
                        {
                            throw new Exception("IR Laser pulse tuning is not supported for current configuration.");
                        }

                        // Turn off the align laser.
                        m_rtDirector.NanoIR.TurnOffAlignmentLaser(null);

                        // Center the steering at target wavelength.
                        m_rtDirector.NanoIR.Wavenumber = Wavenumber;

                        var tuneComplete = new ManualResetEvent(false);
                        // Setting the wavelength completes through a callback. The callback
                        // signals tuneComplete so this thread can wait for it together with the
                        // cancel event.
                        m_rtDirector.NanoIR.IRSetWavelength(Wavenumber, m_tbLaserPower.ValueHecto, m_rtDirector.NanoIR.RotaryPolarization, (setWavenumber, setError) =>
                        {
                            tuneComplete.Set();
                        });

                        // The mirrors are commanded to the optimal spot while the wavelength
                        // change is still in progress. The code waits for both further down.
                        MoveMirror(SteeringAxis.X, OptimalX);
                        MoveMirror(SteeringAxis.Y, OptimalY);

                        // Returns when either the wavelength change finishes or cancel is
                        // signalled. Each mirror then gets up to 10 seconds to stop, again
                        // interruptible by cancel.
                        WaitHandle.WaitAny(new WaitHandle[] { tuneComplete, m_cancelEvent });
                        WaitMirrorStopped(SteeringAxis.X, TimeSpan.FromSeconds(10), m_cancelEvent);
                        WaitMirrorStopped(SteeringAxis.Y, TimeSpan.FromSeconds(10), m_cancelEvent);

                        if (m_cancelEvent.WaitOne(0))
                        {
                            return;
                        }

                        m_rtDirector.NanoIR.IRStartLaser(m_cancelEvent);
                        // The laser's current rate is the starting value. RetunePulseRate replaces
                        // it through the ref argument with the tuned rate in Hz.
                        pulseRateHz = m_rtDirector.NanoIR.PulseRate;

                        // Tune routine.
                        try
                        {
                            m_rtDirector.NanoIR.RetunePulseRate(m_cancelEvent, ref pulseRateHz);
                            // A tune interrupted by cancel does not count as success, even when
                            // RetunePulseRate returns normally.
                            tuneSucceeded = !m_cancelEvent.WaitOne(0);
                        }
                        catch (System.Exception ex)
                        {
                            throw new System.Exception("Failed to tune laser pulse rate.", ex);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Auto-Tune Error");
                    }
                    finally
                    {
                        Exception tex = null;
                        // Invoke is synchronous, so the dialog is closed and the panel updated
                        // before the laser cleanup below runs.
                        Invoke(new System.Action(() =>
                        {
                            try
                            {
                                msgDlg.Close();

                                if (!m_cancelEvent.WaitOne(0) && tuneSucceeded)
                                {
                                    ControlPanelIR panel = Program.TheMainForm.GetNanoIRControls();
                                    if (panel != null)
                                    {
                                        // The panel takes the rate in kHz while pulseRateHz is in
                                        // Hz. For example, 150000 Hz becomes 150 kHz. Width and
                                        // duty cycle are read back from the laser as they are.
                                        panel.PushPulseParams(DataValue.Convert(pulseRateHz, Prefix.Kilo, Prefix.None), m_rtDirector.NanoIR.PulseWidth,
                                            m_rtDirector.NanoIR.DutyCycle);
                                    }
                                }

                                EnableACQControls();
                            }
                            catch (Exception ex)
                            {
                                // An exception from the UI-thread block is captured here and shown
                                // after Invoke returns.
                                tex = ex;
                            }
                        }));

                        if (null != tex)
                        {
                            Program.ShowErrorMessage(tex, "Tune Result Error");
                        }

                        // Stop IR Laser if user wants it off.
                        if (m_cancelEvent.WaitOne(0) || !tuneSucceeded)
                        {
                            try
                            {
                                if (!KeepIRLaserOn)
                                {
                                    m_rtDirector.NanoIR.IRStopLaser(false);
                                }

                                if (UseAlignLaser)
                                {
                                    m_rtDirector.NanoIR.TurnOnAlignmentLaser(true);
                                }
                            }
                            catch
                            {
                            }
                        }

                        scanComplete.Set();
                    }
                }))
                {
                    // Reached only when the work item could not be queued. In that case the
                    // finally block never runs and the controls stay disabled.
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Pulse Rate Tune Failed");
            }
        }

        private void buttonForceReset_Click(object sender, EventArgs e)
        {
            try
            {
                // Does nothing when no AFM is present, rather than reporting an error.
                if (m_rtDirector != null && m_rtDirector.AFM != null)
                {
                    m_rtDirector.AFM.AutoSetpoint();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        private void buttonFocusCal_Click(object sender, EventArgs e)
        {
            try
            {
                // The bulk capture dialog gets this form as its argument and runs modally over it.
                UtilityBulkOptimizeCapture dlg = new UtilityBulkOptimizeCapture(this);
                dlg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        private void chkIRLaserOn_Click(object sender, EventArgs e)
        {
            try
            {
                // The IR and alignment lasers are kept mutually exclusive. Keeping IR on clears
                // UseAlignLaser and switches the alignment laser off first, and
                // chkAlignLaserOn_Click does the reverse.
                if (KeepIRLaserOn)
                {
                    UseAlignLaser = false;
                    m_rtDirector.NanoIR.TurnOffAlignmentLaser();

                    // Start it.
                    m_rtmNanoIR.IRStartLaser(m_cancelEvent, ex =>
                    {
                        if (null != ex)
                        {
                            Program.ShowErrorMessage(ex, "IR Laser Start Error");
                        }
                    });
                }
                else
                {
                    // Stop it.
                    m_rtmNanoIR.IRStopLaser(false);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "IR Laser Error");
            }
        }

        private void chkAlignLaserOn_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkAlignLaserOn.Checked)
                {
                    // Clears the keep-on flag and stops the IR laser before the alignment laser is
                    // switched on.
                    KeepIRLaserOn = false;
                    m_rtDirector.NanoIR.IRStopLaser(false);
                    m_rtDirector.NanoIR.TurnOnAlignmentLaser(true);
                }
                else
                {
                    m_rtDirector.NanoIR.TurnOffAlignmentLaser();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Align Laser Error");
            }
        }

        private void toolStripButtonExportCSV_Click(object sender, EventArgs e)
        {
            try
            {
                // Shares the export path with the button. Its own error handling already catches
                // failures, so this catch is only a second guard.
                m_btnExportCSV_Click(sender, e);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        private void toolStripButtonImportCSV_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.txt)|*.txt";
                // The last directory used for ".csv" is kept in the registry and restored on the
                // next import.
                dlg.InitialDirectory = Program.RegGetInitialDirectory(".csv");
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Save the location for future use.
                    Program.RegSetInitialDirectory(".csv", Program.Directory(dlg.FileName));
                    // A null result leaves the map and results untouched.
                    double[,] csvData = GetCSVData(dlg.FileName);

                    if (csvData != null)
                    {
                        // The map is square, so the smaller CSV dimension becomes the resolution.
                        // For example, a 20×30 grid gives resolution 20, and the extra columns are
                        // ignored.
                        int minResolution = Math.Min(csvData.GetLength(0), csvData.GetLength(1));

                        m_tbResolution.Value = minResolution;
                        CreateMap();

                        // Loops to Resolution as it stands after m_tbResolution and CreateMap have
                        // run, rather than to minResolution directly.
                        for (int i = 0; i < Resolution; i++)
                        {
                            for (int j = 0; j < Resolution; j++)
                            {
                                // The height map is stored row by row with j as the row. The
                                // result channel stores the same grid flipped vertically. With
                                // Resolution 3, csvData[0,0] goes to Data[0] and to Results index
                                // 6.
                                m_heightMap.Data[j * Resolution + i] = (float)csvData[i, j];
                                Results[SelectedChannel][(Resolution - j - 1) * Resolution + i] = csvData[i, j];
                            }
                        }

                        // Recomputes the optimum from the imported data, then redraws and
                        // re-enables the controls as a finished scan would.
                        CalculateOptimalXYLocations();
                        NotifyUpdateImage();
                        EnableACQControls();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        private void buttonEditChannels_Click(object sender, EventArgs e)
        {
            try
            {
                chanSelect.ShowDialog(this);
                // Channel options are refreshed whatever the dialog result.
                UpdateChannelOptions();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void NanoIR_FocusPositionUpdated(object sender, FocusPositionEventArgs e)
        {
            try
            {
                // The event may be raised off the UI thread. In that case the handler re-invokes
                // itself on the label's thread with the same arguments.
                if (lblPosition.InvokeRequired)
                {
                    lblPosition.Invoke(new EventHandler<FocusPositionEventArgs>(NanoIR_FocusPositionUpdated), new object[] { sender, e });
                }
                else
                {
                    // Rounds the position to a whole number. For example, 12.6 shows as "13 pt".
                    lblPosition.Text = string.Format("{0:0} pt", e.Position);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, because a dialog for every position update would flood
                // the user.
                Lorvovia.Logger.Logger.Instance.LogError(ex);
            }
        }
       
        private void m_map_PannedTo(float x, float y)
        {
            // Panning the map moves the target marker and makes the pan position the new optimum.
            // m_dirty marks offsets that have not been saved yet.
            m_scanTarget.MoveTarget(x, y, 0);
            UpdateOptimalX(x);
            UpdateOptimalY(y);
            m_dirty = true;
        }

        /// <summary>
        /// Orders polarizer keys by the polarization, then the attenuation they stand for.
        /// </summary>
        private int CompareScale(string a, string b)
        {
            // Each key is decoded by the laser controller into a polarization and an attenuation.
            // Ties on polarization are broken by attenuation, so (0, 20) sorts before (0, 50).
            double polA = 0, attA = 0, polB = 0, attB = 0;
            m_rtmNanoIR.IRLaser.LaserCtrl.KeyToPolarizerValues(a, ref polA, ref attA);
            m_rtmNanoIR.IRLaser.LaserCtrl.KeyToPolarizerValues(b, ref polB, ref attB);
            int cmp = polA.CompareTo(polB);
            return (cmp != 0) ? cmp : attA.CompareTo(attB);
        }

        private void m_polarizationMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu is rebuilt on every opening so it reflects the current offsets. It is
            // sorted with CompareScale.
            m_polarizationMenu.Items.Clear();

            List<string> labels = new List<string>(m_polarizerFocusOffsets.Keys);
            labels.Sort(new Comparison<string>(CompareScale));

            foreach (var label in labels)
            {
                // Keys whose offset list is empty are left out, so only settings that have saved
                // focus offsets can be chosen.
                if (m_polarizerFocusOffsets[label].Count > 0)
                {
                    m_polarizationMenu.Items.Add(label, null, new EventHandler(m_btnPolarization_Selected));
                }
            }
        }

        private void m_btnPolarization_Selected(object sender, EventArgs e)
        {
            // The clicked menu item's ToString is its label text, which is the polarizer key
            // itself.
            PowerAndPolarizer = sender.ToString();
        }

        private void btnUp_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The focus actuator moves for as long as the button is held. Losing mouse
                // capture, which happens on release, stops it.
                m_rtmActuators.IROAPFocusMoveForward();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        private void btnUp_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                // Releasing either jog button calls the same stop.
                m_rtmActuators.IROAPFocusStop();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        private void btnDn_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_rtmActuators.IROAPFocusMoveBackward();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        private void btnDn_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                m_rtmActuators.IROAPFocusStop();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        private void m_rbSteeringSet_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores radio changes made while the form fills in its controls.
            if (m_bLoading)
            {
                return;
            }

            // CheckedChanged fires for the radio being unchecked as well as for the one being
            // checked.
            try
            {
                // Detect change.
                bool bChanged = false;
                switch (CurSteeringSet)
                {
                    case ConfigFileIR6455.SteeringSet.M13M14:
                        if (!m_rbUseM13M14.Checked)
                        {
                            bChanged = true;
                        }
                        break;
                    case ConfigFileIR6455.SteeringSet.M20M30:
                        if (!m_rbUseM20M30.Checked)
                        {
                            bChanged = true;
                        }
                        break;
                    case ConfigFileIR6455.SteeringSet.MOVETIP:
                        if (!rbUseTipSteering.Checked)
                        {
                            bChanged = true;
                        }
                        break;
                    case ConfigFileIR6455.SteeringSet.OAPXY:
                        if (!rbUseOAPXY.Checked)
                        {
                            bChanged = true;
                        }
                        break;
                    default:
                        // An unknown active set is reported through the catch as an error.
                        throw new ArgumentException();
                }

                if (bChanged)
                {
                    // Prepare for the change.
                    ConfigFileIR6455.SteeringSet set;
                    if (m_rbUseM13M14.Checked)
                    {
                        set = ConfigFileIR6455.SteeringSet.M13M14;
                    }
                    else if (m_rbUseM20M30.Checked)
                    {
                        set = ConfigFileIR6455.SteeringSet.M20M30;
                    }
                    else if (rbUseTipSteering.Checked)
                    {
                        set = ConfigFileIR6455.SteeringSet.MOVETIP;
                    }
                    else if (rbUseOAPXY.Checked)
                    {
                        set = ConfigFileIR6455.SteeringSet.OAPXY;
                    }
                    else
                    {
                        // No radio is checked, which can happen between the uncheck and check
                        // events, so there is no target set yet.
                        return;
                    }

                    // Clear existing offsets.
                    if (ConfigFileIR6455.SteeringSet.MOVETIP != set)
                    {
                        // Preserve the currently saved set exactly as is before
                        // the new mirror set is put into effect.
                        if ((ConfigFileIR6455.SteeringSet.MOVETIP != CurSteeringSet) &&
                            (m_lbOptimizationPoints.Items.Count > 0) &&
                            (DialogResult.Cancel == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this,
                                "This will remove all optimize points.\n" +
                                "Continue?",
                            "Change Steering Mirror Set",
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1)))
                        {
                            // Revert.
                            m_rbUseM13M14.Checked = (CurSteeringSet == ConfigFileIR6455.SteeringSet.M13M14);
                            // Restores the radios to the active set. The CheckedChanged events
                            // this causes find the active radio checked again and do nothing.
                            m_rbUseM20M30.Checked = (ConfigFileIR6455.SteeringSet.M20M30 == CurSteeringSet);
                            rbUseTipSteering.Checked = (ConfigFileIR6455.SteeringSet.MOVETIP == CurSteeringSet);
                            rbUseOAPXY.Checked = (ConfigFileIR6455.SteeringSet.OAPXY == CurSteeringSet);
                            return;
                        }
                    }

                    // Prepare for switch-out.
                    if (ConfigFileIR6455.SteeringSet.MOVETIP != CurSteeringSet)
                    {
                        // Stores the outgoing set's offsets before CurSteeringSet changes, because
                        // the save works on the active set.
                        SaveFocusOffsets();
                    }

                    // Load set-dependent settings.
                    CurSteeringSet = set;
                    switch (CurSteeringSet)
                    {
                        case ConfigFileIR6455.SteeringSet.M13M14:
                            // The mirror-set offsets for the current wavenumber are scaled to
                            // micrometres by UmPerUnitX and UmPerUnitY. m_xZero and m_yZero hold
                            // the nominal mirror values that the offsets are measured from.
                            m_xOptimal = m_rtmNanoIR.IRLaser.LaserCtrl.GetM13FocusOffset(Wavenumber) * UmPerUnitX;
                            m_yOptimal = m_rtmNanoIR.IRLaser.LaserCtrl.GetM14FocusOffset(Wavenumber) * UmPerUnitY;
                            m_xZero = m_rtmNanoIR.IRLaser.LaserCtrl.GetM13Value(Wavenumber, false, IRLaserCtrl.FocusLocation.Nominal);
                            m_yZero = m_rtmNanoIR.IRLaser.LaserCtrl.GetM14Value(Wavenumber, false, IRLaserCtrl.FocusLocation.Nominal);
                            break;
                        case ConfigFileIR6455.SteeringSet.M20M30:
                            m_xOptimal = m_rtmNanoIR.IRLaser.LaserCtrl.GetM20FocusOffset(Wavenumber) * UmPerUnitX;
                            m_yOptimal = m_rtmNanoIR.IRLaser.LaserCtrl.GetM30FocusOffset(Wavenumber) * UmPerUnitY;
                            m_xZero = m_rtmNanoIR.IRLaser.LaserCtrl.GetM20Value(Wavenumber, false);
                            m_yZero = m_rtmNanoIR.IRLaser.LaserCtrl.GetM30Value(Wavenumber, false);
                            break;
                        case ConfigFileIR6455.SteeringSet.MOVETIP:
                            // In tip steering, the head stage's current position is the optimum
                            // and the zero point is 0.
                            m_xOptimal = m_rtDirector.AFM.HeadStage.GetPositionX();
                            m_yOptimal = m_rtDirector.AFM.HeadStage.GetPositionY();
                            m_xZero = 0d;
                            m_yZero = 0d;
                            break;
                        case ConfigFileIR6455.SteeringSet.OAPXY:
                            m_xOptimal = m_rtmNanoIR.IRLaser.LaserCtrl.GetOAPXFocusOffset(Wavenumber) * UmPerUnitX;
                            m_yOptimal = m_rtmNanoIR.IRLaser.LaserCtrl.GetOAPYFocusOffset(Wavenumber) * UmPerUnitY;
                            // For the OAP axes, the zero point is the actuators' nominal voltage
                            // and not a laser-controller mirror value.
                            m_xZero = m_rtmActuators.IRGetOAPXNominalVolts();
                            m_yZero = m_rtmActuators.IRGetOAPYNominalVolts();
                            break;
                        default:
                            m_xOptimal = 0d;
                            m_yOptimal = 0d;
                            m_xZero = 0d;
                            m_yZero = 0d;
                            break;
                    }

                    // Clearing the points here also discards any scan taken under the previous
                    // set.
                    m_btnClearAll_Click(null, null);

                    // Load the offsets for new set.
                    if ((ConfigFileIR6455.SteeringSet.MOVETIP != CurSteeringSet) &&
                        (m_rtmNanoIR.IRLaser.LaserCtrl.OffsetMirrorSet == Convert(CurSteeringSet, m_rtmActuators)))
                    {
                        LoadFocusOffsets();
                        m_dirty = false;
                    }

                    // Recomputes ranges, step sizes, zoom limits and the map for the new set's
                    // units and origin.
                    m_tbZoom_Scroll(null, null);
                    UpdateZoomLimits();
                    UpdateRangeLabel();
                    CreateMap();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        private void m_tbZoom_Scroll(object sender, EventArgs e)
        {
            try
            {
                m_tbXRange.ValueMicro = RangeXUm;
                m_tbYRange.ValueMicro = RangeYUm;

                // The step is the range divided into Resolution − 1 intervals between Resolution
                // points. For example, a 50 µm range with 51 points gives 1 µm.
                double xStepUm = RangeXUm / (Resolution - 1);
                double yStepUm = RangeYUm / (Resolution - 1);

                m_tbXResolution.ValueMicro = xStepUm;
                m_tbYResolution.ValueMicro = yStepUm;

                UpdateRangeLabel();
                UpdateZoom();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        private void BuildDiscretePowerList()
        {
            // The list is rebuilt from scratch. It stays empty when there are no discrete powers
            // or the mesh attenuator is disabled.
            m_cbLaserPowerDiscrete.Items.Clear();
            List<double> discretes = m_rtmActuators.GetMeshAttenuatorDiscretePowers();

            if ((null != discretes) && m_rtmActuators.IRMeshAttenuatorEnabled)
            {
                foreach (double db in discretes)
                {
                    m_cbLaserPowerDiscrete.Items.Add(new ManagerRealTimeActuators.DiscretePower(db));
                }

                // Try to match the power level.
                double closest = m_rtmActuators.GetMeshAttenuatorNearestPower(m_tbLaserPower.ValueHecto);
                foreach (ManagerRealTimeActuators.DiscretePower dp in m_cbLaserPowerDiscrete.Items)
                {
                    // Uses exact equality. An entry is selected only when the nearest value
                    // matches one of the listed powers exactly, and otherwise the selection is
                    // left unset.
                    if (dp.Value == closest)
                    {
                        m_cbLaserPowerDiscrete.SelectedItem = dp;
                        break;
                    }
                }
            }
        }
    }
}
