/*
 * Handles the Tools and Help menu items and the main toolbar buttons of the main form, each as a
 * click handler that opens a utility dialog, changes instrument or calibration state through the
 * real-time director, or forwards to another handler. Most handlers catch every exception and
 * report it with Program.ShowErrorMessage, so a failure shows a message instead of leaving the
 * click event unhandled. Several hardware tools use finally blocks to bring the instrument back to
 * a working state after their dialog closes: restoring the reference-arm attenuator, reloading the
 * mirror calibration table, or resetting the lock-in idle time constant. The shared
 * ThermalCalibration object, the IR background held by the NanoIR coordinator and the background
 * file label are state that several handlers read, replace or clear together.
 */
using Lorvovia.AFMAutomation.Nanoscope;
using Lorvovia.Controls;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.PlugIns.Analysis2D;
using AnalysisStudio.Document.Calibration;
using Aerotech.Common.Exceptions;
using Aerotech.Ensemble;
using Lorvovia.Exceptions;
using Lorvovia.Logger;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Lorvovia.Utilities;
using System.Windows.Interop;

namespace AnalysisStudio
{
    /// <summary>
    /// Main Form of the AnalysisStudio Application
    /// </summary>
    public partial class MainForm : Form
	{
        #region Event Handler implementations for validation

        /// <summary>
        /// Registration Tool
        /// </summary>
        private void registerImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Registration needs exactly two 2D items with different time stamps. It first tries
            // to take them from the active document and falls back to asking the user only when
            // that set does not fit.
            try
            {
                // Get all valid 2D images from active document
                var input = new PlugInDataCollection(ActiveDoc.GetPlugInData(false).FindAll(x => x is PlugInData2D));
                // Expects two time stamped images, throw dialog if images don't exist
                if (input.Count != 2 || ((PlugInData2D)input[0]).TimeStamp == ((PlugInData2D)input[1]).TimeStamp)
                {
                    // Reached when the active document holds a number of 2D items other than two,
                    // or holds two with equal time stamps. For example, three images or two images
                    // with the same stamp both lead here. The dialog lets the user pick two images
                    // from any open document and returns null when cancelled.
                    input = Select2DPlugInDataFromAllDocs(
                        "Select images to compare and correlate.",
                        new string[] { "Image 1", "Image 2" },
                        false,
                        false
                        );
                    // Dialog was canceled
                    if (input == null)
                    {
                        return;
                    }
                }

                // Single (interactive) use plug in
                PlugInRegisterImage pi = new PlugInRegisterImage();
                // Input is assigned before ShowDialog, and on OK the result is read back from
                // pi.Output into the active document.
                pi.Input = input;
                if (pi.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && pi != null)
                {
                    ActiveDoc.SetPlugInData(pi.Output);
                    // Add to undo queue
#pragma warning disable 0618
                    Program.ActionUndoPush(pi.XMLSerialize(), pi.Name);
#pragma warning restore 0618
                    // A new action has just been pushed onto the undo stack, which makes anything
                    // still on the redo stack obsolete. The redo stack is cleared and the menu
                    // refreshed so both changes show.
                    Program.ActionRedoClear();
                    UpdateUndoMenu();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Register Image Error");
            }
        }

        /// <summary>
        /// Tools - Calibrate > New Thermal Calibration to do a new calibration and assign it to 
        /// Thermal Calibration.
        /// </summary>
        private void ToolsCalibrateNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
	        // A new calibration is started only for thermal-analysis and sweep documents. For any
	        // other active document this block is skipped, but the heating voltage is still read
	        // below.
	        try {
                if (ActiveDoc is NanoTA.DocNanoTA || ActiveDoc is Sweep.DocSweep) {
                    NanoTA.UtilityTACalibrate uti = new NanoTA.UtilityTACalibrate(ThermalCalibration);

                    // NewCalibration prepares the dialog from the active document before it is
                    // shown. On OK, the calibration file is then loaded from uti.FileName.
                    uti.NewCalibration(ActiveDoc);

                    // clicked OK load it in
                    if (System.Windows.Forms.DialogResult.OK == uti.ShowDialog(this)) {
                        // load the new calibration
                        try {
                            // A second utility bound to the same ThermalCalibration loads the
                            // file, which assigns it to the shared calibration. A load error gets
                            // its own message and does not stop the heating-voltage read below.
                            NanoTA.UtilityTACalibrate newUti = new NanoTA.UtilityTACalibrate(ThermalCalibration);
                            newUti.LoadCalibration(uti.FileName); // assign the calibration
                        } catch (Exception ex) {
                            Program.ShowErrorMessage(ex.Message, "Calibration file error");
                        }
                    }
                }
                // Runs on every path through the try, including a cancelled dialog and a document
                // of another type, so the heating voltage is read again after any calibration
                // change.
                RTDirector.NanoTA.ReadHeatingVoltage();
            } catch (Exception ex) {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Tools - Calibrate > Load Thermal Calibration to open the calibration file and assign 
        /// it to Thermal Calibration.
        /// </summary>
        private void ToolsCalibrateLoadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog d = new OpenFileDialog();
                d.Filter = "(*.cal)|*.cal|(*.xml)|*.xml";
                d.Title = "Open Calibration File";
                // The dialog starts in the folder stored for the .cal extension.
                d.InitialDirectory = Program.RegGetInitialDirectory(".cal");
                if (d.ShowDialog(this) == DialogResult.OK)
                {
                    // load the file
                    try
                    {
                        d.InitialDirectory = Program.RegGetInitialDirectory(".cal");

                        // Loading through a new utility bound to ThermalCalibration replaces the
                        // shared calibration. The heating voltage is read only after a successful
                        // load, because an exception from LoadCalibration skips it and shows only
                        // the exception message.
                        new NanoTA.UtilityTACalibrate(ThermalCalibration).LoadCalibration(d.FileName);
                        RTDirector.NanoTA.ReadHeatingVoltage();
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex.Message, "Calibration file error");
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
              
        /// <summary>
        /// Clears the thermal calibration everywhere it is held. The order is: first the shared
        /// ThermalCalibration instance, then the thermal-analysis controls and meter, then the
        /// NuDMA controls only when GetNuDMAControls returns a panel. An exception at any step
        /// stops the steps after it, and only its message is shown.
        /// </summary>
        private void toolsCalibrateClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Clear the thermal calibration from active docs. Changes the Thermal calibration instance of the document.
                ThermalCalibration.Clear();
                 
                // Clear the thermal calibration from Controls in main form.
                GetNanoTAControls().ClearCalibration();
                GetNanoTAMeter().UpdateCalibration();
                
                // If using NuDMA, clear NuDMA controls as well.
                NuDMA.ControlPanelNuDMA nudmaControls = GetNuDMAControls();  // Returns null if not in NuDMA mode.
                if (nudmaControls != null)
                {
                    nudmaControls.ClearCalibration();
                }
            } 
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex.Message, "Calibration data error");
            }
        }

        /// <summary>
        /// Tools - Calibrate > Show Thermal Calibration Fit to display the calibration model.
        /// </summary>
        private void toolsCalibrateShowFitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // UpdateFit follows ShowFit, so the fit is refreshed each time it is shown.
                ThermalCalibration.ShowFit();
                ThermalCalibration.UpdateFit();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex.Message, "Calibration data error");
            }
        }

        /// <summary>
        /// Tools - Calibrate > Hide Thermal Calibration Fit to hide the calibration model.
        /// </summary>
        private void toolsCalibrateHideFitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ThermalCalibration.HideFit();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex.Message, "Calibration data error");
            }
        }

        /// <summary>
        /// Tools - IR Background > Collect Background Energy
        /// </summary>
        private void toolsIRBackgroundNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
				// Mirage systems use their own background utility and configuration. Both branches
				// store the collected background on the NanoIR coordinator and show its file name
				// in the status label. Cancelling either dialog leaves the previous background in
				// place.
				if (RTDirector.NanoIR.IsMirage)
				{
					var config = GetMirageControls().Configuration;
					var bkg = new Mirage.UtilityCollectMirageBackground(m_rtDirector, config);
					if (bkg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						m_rtDirector.NanoIR.IRBackground = bkg.IRBackground;
						m_lblIRBackgroundFile.Text = Program.FileName(bkg.Filename);
					}
				}
				else
				{
					var config = GetNanoIRControls().Configuration;
					var cib = new NanoIR.UtilityCollectIRBackground(m_rtDirector, config);
					if (cib.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						m_rtDirector.NanoIR.IRBackground = cib.IRBackground;
						m_lblIRBackgroundFile.Text = Program.FileName(cib.Filename);
					}
				}
            }
            catch (Exception ex)
            {
                // Any failure is wrapped as the inner exception of a new one for the message. The
                // background is then dropped and the label reset, so after an error no background
                // is active.
                Program.ShowErrorMessage(new Exception("A serious error occurred during background collection.", ex), "Error Collecting Background");
                m_rtDirector.NanoIR.IRBackground = null;
                m_lblIRBackgroundFile.Text = "No background loaded";
            }
            finally
            {
                // Runs after success, cancel and failure alike. The NanoIR controls are fetched
                // here on the Mirage path as well. An error in this step gets its own message,
                // separate from any collection error shown above.
                try
                {
                    // Update amplitude limits in mirage controls (after updating background)
                    m_rtDirector.NanoIR.IRPulseParametersInvalidatedNotify();
                    GetNanoIRControls().SetLockinIdleTimeConstant();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Error");
                }
            }
        }

        /// <summary>
        /// Tools - IR Background > Load Background Energy
        /// </summary>
        private void toolsIRBackgroundLoadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog d = new OpenFileDialog();
                d.Filter = "(*.irb)|*.irb";
                d.Title = "Load IR background";
                // The dialog starts in the folder last stored for .irb. After a file is chosen,
                // that folder is updated to the file's folder before the file is read, so it
                // changes even if deserialization then fails.
                d.InitialDirectory = Program.RegGetInitialDirectory(".irb");
                if (d.ShowDialog(this) == DialogResult.OK)
                {
                    // Set Registry
                    Program.RegSetInitialDirectory(".irb", Program.Directory(d.FileName));
                    // Load IR Background
                    m_rtDirector.NanoIR.IRBackground = IRBackground.Deserialize(d.FileName);
                    m_lblIRBackgroundFile.Text = Program.FileName(d.FileName);
                }
            }
            catch (Exception ex)
            {
                // A file that cannot be read leaves no background active rather than keeping the
                // previous one. This is the same state the Clear item sets.
                Program.ShowErrorMessage(ex, "Unable to load background file");
                m_rtDirector.NanoIR.IRBackground = null;
                m_lblIRBackgroundFile.Text = "No background loaded";
            }
        }

        /// <summary>
        /// Tools - IR Background > Clear 
        /// </summary>
        private void toolsIRBackgroundClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clear only drops the background reference and resets the label, using the same text
            // as after a failed load or collection.
            m_rtDirector.NanoIR.IRBackground = null;
            m_lblIRBackgroundFile.Text = "No background loaded";
        }

        /// <summary>
        /// NanoIR2-QCL / NanoIR2-FTIR / Mirage-QCL
        /// Tools - IR Background > Show Stats
        /// </summary>
        private void toolsIRBackgroundShowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
  				// With no background loaded, the item does nothing and shows no message.
  				if (m_rtDirector.NanoIR.IRBackground != null)
				{
					var dlg = new UtilityShowIRBackground(m_rtDirector.NanoIR.IRBackground);
					dlg.ShowDialog(this);
				}
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Background data error.");
            }

        }

        /// <summary>
        /// NanoIR2-QCL / NanoIR2-FTIR / Mirage-IR / Mirage-QCL
        /// Tools - IR Background > Export to CSV
        /// </summary>
        private void toolsIRBackgroundExportToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
				if (m_rtDirector.NanoIR.IRBackground != null)
				{
					var sfd = new SaveFileDialog();
					// The suggested name drops the extension: the text returned by Program.Ext,
					// with a dot in front, is replaced by nothing in the name from
					// Program.FileName. If those return "bkg.irb" and "irb", the dialog proposes
					// "bkg". Replace removes every occurrence of that text, not only the last one.
					sfd.FileName = Program.FileName(m_rtDirector.NanoIR.IRBackground.FileName).Replace("." + Program.Ext(m_rtDirector.NanoIR.IRBackground.FileName), "");
					sfd.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.tsv)|*.tsv";
					if (sfd.ShowDialog(this) == DialogResult.OK)
					{
						using (StreamWriter sw = new StreamWriter(sfd.FileName))
						{
							// The separator follows the chosen file's extension, compared in lower
							// case, so "Data.CSV" gets commas and "Data.tsv" gets tabs. For any
							// other extension, the writer creates the file and closes it with
							// nothing written by this code.
							string Ext = Program.Ext(sfd.FileName).ToLower();
							if (Ext == "csv")
							{
								m_rtDirector.NanoIR.IRBackground.ExportToCSV(sw, ',');
							}
							else if (Ext == "tsv")
							{
								m_rtDirector.NanoIR.IRBackground.ExportToCSV(sw, '\t');
							}
						}
					}
				}
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Unable to write to text file.");
            }
        }


        /// <summary>
        /// This function runs the mirror calibration (tools->IR->Laser Calibration->Mirrors)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolsIRMirrorCalibrateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The reference-arm attenuator is moved to its blocked setting while the mirror
                // calibration runs and is put back afterwards. atten stays null when there is no
                // hardware interface or no attenuator, and a null atten means no restore is
                // attempted.
                SNOM.IHardwareInterfaceSNOM hwIF = RTDirector.SNOM.HardwareInterface;
                object atten = null;
                if (hwIF != null && hwIF.HasRefArmAttenuator)
                {
                    // Set attenuator to blocked position.
                    try
                    {
                        // The current setting is read before the move. If SetRefArmAtten then
                        // throws, atten is already set, so the finally below still tries to
                        // restore it, and the calibration dialog still opens after the error
                        // message.
                        atten = hwIF.RefArmAtten;
                        // Both this call and the restore below pass a 10-second timeout and a
                        // callback. The callback shows a message only when it receives a non-null
                        // exception.
                        hwIF.SetRefArmAtten(hwIF.RefArmBlockedAtten, TimeSpan.FromSeconds(10), (ex) =>
                            {
                                if (ex != null)
                                {
                                    Program.ShowErrorMessage(ex, "Ref-Arm Error");
                                }
                            });
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Ref-Arm Error");
                    }
                }

                // The inner finally restores the attenuator even when the dialog throws. The
                // exception then continues to the outer catch and is shown as a mirror calibration
                // error.
                try
                {
                    NanoIR.UtilityCalibrateIRMirrors ucim = new NanoIR.UtilityCalibrateIRMirrors(m_rtDirector);
                    ucim.ShowDialog(this);
                }
                finally
                {
                    try
                    {
                        if (hwIF != null && atten != null)
                        {
                            // Restore the previous reference arm attenuator value.
                            hwIF.SetRefArmAtten(atten, TimeSpan.FromSeconds(10), (ex) =>
                            {
                                if (ex != null)
                                {
                                    Program.ShowErrorMessage(ex, "Ref-Arm Error");
                                }
                            }); 
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Ref-Arm Error");
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Mirror Calibration Error");
                // The return does not skip the outer finally, so the mirror calibration table is
                // reloaded from its file on success and failure alike.
                return;
            }
            finally
            {
                // Read the calibration tables regardless of operational mode

                var ensemble = RTDirector.NanoIR.IRLaser.LaserCtrl; // Compatible with all laser tuner types
                ensemble.LoadMirrorCalibration(Program.FilePath("MirrorCalibration.tbl")); // Assures the memory is up-to-date
            }
        }

        /// <summary>
        /// This function runs the focus table (tools->IR->Laser Calibration->Focus Table)
        /// </summary>
        private void toolsIRCalibrationFocusTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The IR laser is stopped before the focus calibration dialog opens.
                RTDirector.NanoIR.IRStopLaser(false);
                RTDirector.NanoIR.TurnOffAlignmentLaser(null, null); // Disable the alignment lasers, these shouldn't ever be on, but were 
                                                           // left on in the case that tuning was initiated from the advanced 
                                                           // controls.
                NanoIR.UtilityCalibrateIRFocus ucif = new NanoIR.UtilityCalibrateIRFocus(m_rtDirector);
                ucif.ShowDialog(this);
                // The hardware configuration is reloaded only when the dialog closes without an
                // exception. After an exception, the catch reports it, and only the lock-in reset
                // in the finally runs.
                m_rtDirector.NanoIR.LoadHardwareConfig(); // Reassert focus table
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Generic Error");
                return;
            }
            finally
            {
                try
                {
                    // Reached on every path, including the return in the catch above. An error
                    // here is reported without hiding the earlier message.
                    GetNanoIRControls().SetLockinIdleTimeConstant();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Error");
                }
            }
        }

        /// <summary>
        /// This function runs the mirror sweep (tools->IR->Laser Calibration->Mirror Sweep)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolsIRMirrorSweepToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The mirror sweep needs no cleanup besides resetting the lock-in idle time
                // constant in the finally, which runs even after the return in the catch.
                NanoIR.UtilityIRSweep ucim = new NanoIR.UtilityIRSweep(m_rtDirector);
                ucim.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Generic Error");
                return;
            }
            finally
            {
                try
                {
                    GetNanoIRControls().SetLockinIdleTimeConstant();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Error");
                }
            }
        }

        /// <summary>
        /// Choosing a CSV file loads it into the thermal-analysis controls as the custom waveform.
        /// Cancelling the dialog sets CustomWaveform to null, so cancelling also removes a waveform
        /// loaded earlier.
        /// </summary>
        private void toolsCustomWaveformToolStripMenuItem_Click(object sender, EventArgs e) {
            try
            {
                 OpenFileDialog d = new OpenFileDialog(); 
                 d.Filter = "(*.csv)|*.csv";
                 d.Title = "Open custom waveform";
                 if (d.ShowDialog(this) == DialogResult.OK) {
                     GetNanoTAControls().LoadCustomWaveform(d.FileName); // load the file
                 } else {
                     GetNanoTAControls().CustomWaveform = null;
                 }
            } catch (Exception ex) {
                Program.ShowErrorMessage(ex, "Generic Error");
            }
        }

        private void cleanProbeToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // The cleaning utility gets the thermal-analysis coordinator, the AFM and the
                // shared thermal calibration. DoUpdateHardware runs once the dialog closes, but
                // not if creating or showing the dialog throws.
                NanoTA.UtilityCleanProbe ucp = new NanoTA.UtilityCleanProbe(m_rtDirector.NanoTA, m_rtDirector.AFM, ThermalCalibration);
                ucp.ShowDialog(this);
                m_rtDirector.NanoTA.DoUpdateHardware();
            } catch (Exception ex) {
                Program.ShowErrorMessage(ex, "Specialized Tool Error");
            }
        }

        private void motorTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs only when both the director and its NanoIR coordinator exist, and otherwise
                // does nothing. After the test dialog closes, the IR focus and the OAP focus
                // motors are both sent to the value GetFocusValue returns for the current
                // wavenumber. Each motor therefore ends at the position computed from the
                // calibration in effect after the test.
                if (m_rtDirector != null && m_rtDirector.NanoIR != null)
                {
                    NanoIR.UtilityMotorTest ump = new NanoIR.UtilityMotorTest(m_rtDirector);
                    ump.ShowDialog(this);

                    // Reposition motor to appropriate position after applying new calibration information.
                    m_rtDirector.Actuators.IRFocusAssignPosition(
                        m_rtDirector.Actuators.GetFocusValue(m_rtDirector.NanoIR.Wavenumber));

                    m_rtDirector.Actuators.IROAPFocusAssignPosition(
                        m_rtDirector.Actuators.GetFocusValue(m_rtDirector.NanoIR.Wavenumber));
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Specialized Tool Error");
            }
        }

        /// <summary>
        /// Deprecated Cantilever Tune:  This has been superceded by the Expert Mode Cantilever Tune in v3.9
        /// </summary>
        private void toolsLegacyCantileverTuneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Memory the arguments in the event the user cancels
                AFM.ControlPanelScan cps = GetAFMScanControls();
                double driveFreq = cps.DriveFrequency;
                double driveAmp = cps.DriveAmplitude;
                double phaseOffset = cps.PhaseOffset;

                // Cantilever tune requires the user to specify the parameters, and then executes the tune from the "OK" button
                CantileverTune.UtilityCantileverTune cantileverTuneDlg = new CantileverTune.UtilityCantileverTune(this.RTDirector);

                // The dialog starts from the scan panel's current drive frequency, amplitude and
                // phase offset.
                cantileverTuneDlg.DriveFrequency = driveFreq;
                cantileverTuneDlg.DriveAmplitude = driveAmp;
                cantileverTuneDlg.PhaseOffset = phaseOffset;

                if (cantileverTuneDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // On OK, the tuned values go to the scan panel. In NanoIR acquisition with a
                    // dual-frequency AFM mode, the detection-mode frequency and the laser pulse
                    // rate in kHz are also taken from the dialog. In other modes, those two
                    // results are not used.
                    cps.DriveFrequency = cantileverTuneDlg.DriveFrequency;
                    cps.DriveAmplitude = cantileverTuneDlg.DriveAmplitude;
                    cps.PhaseOffset = cantileverTuneDlg.PhaseOffset;
                    if (RTDirector.AcquisitionMode == DirectorOfRealtimeManagement.AcqMode.NanoIR && AFM.CoordinatorAFMMode.DualFrequencyModes.Contains(RTDirector.AFM.AFMMode))
                    {
                        cps.DetectionModeFrequency = cantileverTuneDlg.DetectionModeFrequency;
                        RTDirector.NanoIR.SetLaserPulseRate(cantileverTuneDlg.LaserPulseRate_kHz);
                    }
                }
                else
                {
                    // We want to undo any probing that was done for the sake of the cantilever tune,
                    // so truly restore settings.
                    m_rtDirector.AFM.Controller.DriveFrequency = driveFreq;
                    m_rtDirector.AFM.Controller.DriveAmplitude = driveAmp;
                    m_rtDirector.AFM.Controller.ACPhaseOffset = phaseOffset;
                    // The panel is set back as well, so the controller and the panel hold the same
                    // values they had before the dialog opened.
                    cps.DriveFrequency = driveFreq;
                    cps.DriveAmplitude = driveAmp;
                    cps.PhaseOffset = phaseOffset;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Cantilever Tune Error");
            }        
        }
        
        /// <summary>
        /// This dialog directly collects thermal spectra until acquisition is aborted.
        /// The state of the instrument is remembered prior opening the thermal tune window 
        /// and is restored (only in thermal/ambient mode) upon close of the window. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolsThermalTuneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception while creating or showing the thermal tune dialog is reported, and
                // the finally still runs afterwards.
                CantileverTune.UtilityThermalTune thermalTune = new CantileverTune.UtilityThermalTune(m_rtDirector, null);
                thermalTune.ShowDialog(this);
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex, "Thermal Tune Error");
            }
            finally
            {
                try
                {
                    // The lock-in idle time constant is reset only in NanoIR acquisition mode. In
                    // other modes, nothing is changed after the dialog closes.
                    if (DirectorOfRealtimeManagement.AcqMode.NanoIR == RTDirector.AcquisitionMode)
                    {
                        this.GetNanoIRControls().SetLockinIdleTimeConstant();
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Error");
                }
            }
        }

        // Help menu
        private void HelpAboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var about = new AboutFormWPF(new FirmwareVersionProvider(m_rtDirector));
                // The About window is WPF, so its owner is set to this form's window handle
                // through WindowInteropHelper. That makes it an owned window of the main form
                // while it is shown modally.
                var interopHelper = new WindowInteropHelper(about);
                interopHelper.Owner = this.Handle;
                about.ShowDialog();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        #endregion

        #region Event Handler implementations
        /// <summary>
        /// Initializes the depedendent applications
        /// </summary>
        private void initializeToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                Initialize();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Initialization Error");
                return;
            }
        }

        /// <summary>
        /// Deinitializes the depedendent applications
        /// </summary>
        private void deinitializeToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                Deinitialize();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Deinitialization Error");
                return;
            }
        }

        /// <summary>
        /// Each toolbar button passes its sender and arguments on to the matching menu handler, so
        /// both entry points run the same code.
        /// </summary>
        private void fileNewToolStripButton_Click(object sender, EventArgs e)
        {
            FileNewToolStripMenuItem_Click(sender, e);
        }

        private void fileOpenToolStripButton_Click(object sender, EventArgs e)
        {
            FileOpenToolStripMenuItem_Click(sender, e);
        }

        private void fileSaveToolStripButton_Click(object sender, EventArgs e)
        {
            FileSaveToolStripMenuItem_Click(sender, e);
        }

        private void filePrintToolStripButton_Click(object sender, EventArgs e)
        {
            filePrintToolStripMenuItem_Click(sender, e);
        }

        private void editCutToolStripButton_Click(object sender, EventArgs e)
        {
            editCutToolStripMenuItem_Click(sender, e);
        }

        private void editCopyToolStripButton_Click(object sender, EventArgs e)
        {
            editCopyToolStripMenuItem_Click(sender, e);
        }

        private void editPasteToolStripButton_Click(object sender, EventArgs e)
        {
            editPasteToolStripMenuItem_Click(sender, e);
        }

        private void rampStartToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Start and abort only send requests to the thermal-analysis coordinator. Any
                // exception raised while sending is shown.
                RTDirector.NanoTA.ScanStartRequestNotify();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void rampAbortToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                RTDirector.NanoTA.AbortRequestNotify();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void pointerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The interaction state changes only when a document is active, but the toolbar
                // button is selected either way. The same pattern is used for pan and zoom below.
                if (ActiveDoc != null)
                {
                    ActiveDoc.SetInteractionStatePointer();
                }
                DoSelectToolstripButton(pointerToolStripButton);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void viewPanToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveDoc != null)
                {
                    ActiveDoc.SetInteractionStatePan();
                }
                DoSelectToolstripButton(panToolStripButton);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void zoomInToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveDoc != null)
                {
                    ActiveDoc.SetInteractionStateZoom();
                }
                DoSelectToolstripButton(zoomInToolStripButton);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void undoZoomPanToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveDoc != null)
                {
                    // Undoing zoom or pan does not change which toolbar button is selected. With
                    // no active document, the click does nothing.
                    ActiveDoc.UndoZoomPan();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }


        #endregion

    }
}
