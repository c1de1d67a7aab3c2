/*
 * Runs a focus calibration dialog for the IR laser, keeping two tables: focus positions per
 * wavenumber, and focus offsets per stage X position. Both tables are loaded from files when the
 * form is built, and the radio buttons pick which one the list box shows. The user starts the
 * laser at the selected wavenumber and watches the meter, which shows the peak-to-peak amplitude
 * of each co-averaged detector A trace. Update then asks the actuators for a found focus, writes
 * it into the shown table, saves the file and moves the focus motors. The start button's caption
 * ("Start"/"Stop") is the shared flag for whether the laser runs, and m_updatedOnce gates a single
 * backup prompt per dialog.
 */
using Lorvovia;
using Lorvovia.Controls;
using Lorvovia.Config;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Utilities;
using AnalysisStudio.Actuators;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using uEye;
using Ir6455Usb = Lorvovia.Ir6455Usb;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCalibrateIRFocus : Form
    {
        /// <summary>
        /// Resolved through Program.FilePath both for loading and saving; the backup copies use the
        /// same base name with a tick count appended.
        /// </summary>
        private const string FOCUSCAL_FILENAME = "FocusCalibration.tbl";
        private const string AXISCAL_FILENAME = "FocusAxisCalibration.tbl";

        private ManagerRealTimeNanoIR m_rtManagerNanoIR;
        private ManagerRealTimeActuators m_rtManagerActuators;
        /// <summary>
        /// Unlike the axis table, this one is not replaced when Deserialize returns null.
        /// </summary>
        private ConfigFileFocusCalibration m_focusCal;
        private ConfigFileAxisFocusCorrection m_focusXAxisCal;

        // columns of the focus tables: wavenumber (or stage position) and focus
        private enum CalItem { Wavenumber = ConfigFileFocusCalibration.TableColumn.WAVENUMBER, FocusValue = ConfigFileFocusCalibration.TableColumn.FOCUSPOSITION }
        /// <summary>
        /// Set once CreateFocusTableBackup returns true, so the backup question is asked only until
        /// the first accepted answer in this dialog.
        /// </summary>
        private bool m_updatedOnce = false;
        /// <summary>
        /// Passed to every IRStartLaser call and set by the laser error handler; it is reset before
        /// each start so a stale signal from an earlier run is cleared.
        /// </summary>
        private ManualResetEvent m_cxLaserEvent = new ManualResetEvent(false);

        public UtilityCalibrateIRFocus(DirectorOfRealtimeManagement directorOfRealtimeManagement)
        {
            InitializeComponent();
            m_rtManagerNanoIR = directorOfRealtimeManagement.NanoIR;
            m_rtManagerActuators = directorOfRealtimeManagement.Actuators;
            m_focusCal = ConfigFileFocusCalibration.Deserialize(Program.FilePath(FOCUSCAL_FILENAME));
            // A missing or unreadable axis file falls back to an empty correction table, so the
            // X-axis mode starts with no rows.
            m_focusXAxisCal = ConfigFileAxisFocusCorrection.Deserialize(Program.FilePath(AXISCAL_FILENAME));
            if (m_focusXAxisCal == null)
            {
                m_focusXAxisCal = new ConfigFileAxisFocusCorrection();
            }
            m_cbStageCorrect.Checked = m_rtManagerActuators.UseFocusAxisCorrection;
            // The two handlers are called directly with null arguments to bring the UI in line
            // with the loaded state: the first enables or disables the X-axis choice and writes
            // the flag back, the second fills the list box.
            m_cbStageCorrect_CheckedChanged(null, null);
            m_rbWavenumber_CheckedChanged(null, null);
            // The caption holds the stage X position read when the dialog opens; nothing below
            // refreshes it.
            m_rbXAxis.Text = string.Format("X Axis ({0} μm)", m_rtManagerNanoIR.GetStagePositionX());
            m_tbLaserPower.Visible = m_rtManagerNanoIR.IRLaser.SupportsParameter(Parameter.eEmissionControlPowermWatts) || 
                m_rtManagerActuators.IsWireGridPolarizerEnabled;
            m_cbLaserPowerDiscrete.Visible = m_rtManagerActuators.IRMeshAttenuatorEnabled;
            m_rtManagerNanoIR.RxCoAverageData += m_rtManagerNanoIR_RxCoAverageData;
            m_rtManagerNanoIR.IRLaserErrorDetected += NanoIR_IRLaserErrorDetected;
            FormClosing += UtilityCalibrateIRFocus_FormClosing;
            m_tbLaserPower.ValueUpdated += m_tbLaserPower_ValueUpdated;
            // Subscribed before BuildDiscretePowerList runs, so the item that method selects also
            // goes through m_cbLaserPowerDiscrete_SelectedIndexChanged and sets the power box.
            m_cbLaserPowerDiscrete.SelectedIndexChanged += m_cbLaserPowerDiscrete_SelectedIndexChanged;
            m_defMeter.Reset();
            BuildDiscretePowerList();
        }

        private void m_cbLaserPowerDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items are DiscretePower objects; any other selection, or none, leaves the power
            // value unchanged.
            var power = m_cbLaserPowerDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePower;
            if (power != null)
            {
                m_tbLaserPower.ValueHecto = power.Value;
            }
        }

        /// <summary>
        /// Fills the discrete power list only when the mesh attenuator is enabled and a power list
        /// exists; otherwise the combo box stays empty.
        /// </summary>
        private void BuildDiscretePowerList()
        {
            m_cbLaserPowerDiscrete.Items.Clear();
            var powers = m_rtManagerActuators.GetMeshAttenuatorDiscretePowers();
            if (powers != null && m_rtManagerActuators.IRMeshAttenuatorEnabled)
            {
                foreach (var p in powers)
                {
                    m_cbLaserPowerDiscrete.Items.Add(
                        new ManagerRealTimeActuators.DiscretePower(p));
                }
                // Preselects the entry whose value equals the attenuator's nearest power to the
                // current text box value; if no entry matches exactly, nothing is selected.
                var power = m_rtManagerActuators.GetMeshAttenuatorNearestPower(m_tbLaserPower.ValueHecto);
                foreach (ManagerRealTimeActuators.DiscretePower dp in m_cbLaserPowerDiscrete.Items)
                {
                    if (dp.Value == power)
                    {
                        m_cbLaserPowerDiscrete.SelectedItem = dp;
                        break;
                    }
                }
            }
        }

        private void LoadTable()
        {
            // If neither radio button is checked the list stays empty.
            m_lbFocusTable.Items.Clear();
            if (m_rbWavenumber.Checked)
            {
                LoadWavenumberTable();
            }
            else if (m_rbXAxis.Checked)
            {
                LoadXAxisTable();
            }
        }

        private void LoadWavenumberTable()
        {
            m_lbFocusTable.Items.Clear();
            // Row count comes from Wavenumbers while values come from Table, so Table's columns
            // must have at least that many entries.
            for (int i = 0; i < m_focusCal.Wavenumbers.Length; i++)
            {
                var wn = m_focusCal.Table[(int)CalItem.Wavenumber][i];
                var focus = m_focusCal.Table[(int)CalItem.FocusValue][i];
                m_lbFocusTable.Items.Add(new IRFocusTableItem(wn, focus));
            }
            // Selecting the first row raises SelectedIndexChanged, which can act on the laser if
            // it is running.
            if (m_lbFocusTable.Items.Count > 0)
                m_lbFocusTable.SelectedIndex = 0;
        }

        private void LoadXAxisTable()
        {
            m_lbFocusTable.Items.Clear();
            for (int i = 0; i < m_focusXAxisCal.Length; i++)
            {
                // Each row pairs a stage X position with its stored focus offset.
                var pos = m_focusXAxisCal.PositionValue(i);
                var focus = m_focusXAxisCal.FocusValue(i);
                m_lbFocusTable.Items.Add(new IRFocusAxisTableItem(pos, focus));
            }
            if (m_lbFocusTable.Items.Count > 0)
                m_lbFocusTable.SelectedIndex = 0;
        }


        private void UtilityCalibrateIRFocus_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the laser and detaches from the manager events so this closed form no longer
            // receives data or error callbacks.
            m_rtManagerNanoIR.IRStopLaser(false);
            m_rtManagerNanoIR.RxCoAverageData -= m_rtManagerNanoIR_RxCoAverageData;
            m_rtManagerNanoIR.IRLaserErrorDetected -= NanoIR_IRLaserErrorDetected;
        }

        /// <summary>
        /// Returns max minus min of the trace, or 0 for null or empty data; for {0.2, -0.3, 0.5}
        /// that is 0.5 - (-0.3) = 0.8.
        /// </summary>
        private double CalculatePeakToPeakAmplitude(double[] data)
        {
            if (data == null || data.Length == 0)
                return 0;
            var min = double.PositiveInfinity;
            var max = double.NegativeInfinity;
            for (int i = 0; i < data.Length; i++)
            {
                min = Math.Min(min, data[i]);
                max = Math.Max(max, data[i]);
            }
            return Math.Abs(max - min);
        }

        private void UpdateGain()
        {
            // Maps the 1..200 slider to a gain of 1.0..20.9; for example slider 11 gives 11 * 0.1
            // + 0.9 = 2.0, and the Math.Max keeps the result at 1 or above.
            m_rtManagerNanoIR.IRDeflGain = Math.Max(m_trkGain.Value * 0.1f + 0.9, 1);
        }

        private double SelectedWavenumber
        {
            get
            {
                // In X-axis mode the rows are not IRFocusTableItem, so the laser's current
                // wavenumber is used instead.
                var selected = m_lbFocusTable.SelectedItem as IRFocusTableItem;
                if (selected != null)
                {
                    return selected.Wavenumber;
                }
                return m_rtManagerNanoIR.Wavenumber;
            }
        }

        private double SelectedFocus
        {
            set
            {
                // Writing the item back into Items forces the list box to redraw its text; the
                // selection is cleared and restored around it so the same row stays selected.
                var selected = (IRFocusTableItem)m_lbFocusTable.SelectedItem;
                if (selected != null)
                {
                    selected.FocusPosition = value;
                    m_lbFocusTable.BeginUpdate();
                    var idx = m_lbFocusTable.SelectedIndex;
                    m_lbFocusTable.ClearSelected();
                    m_lbFocusTable.Items[idx] = selected;
                    m_lbFocusTable.SelectedIndex = idx;
                    m_lbFocusTable.EndUpdate();
                }
            }
        }


        private void UpdateWavenumber()
        {
            // Tunes the laser and the related motors to the selected wavenumber and blocks until
            // both finish or time out.
            var wavenumber = SelectedWavenumber;

            using (var tuneComplete = new ManualResetEvent(false))
            {
                m_rtManagerNanoIR.IRLaser.SetParameter<DGMode>(
                    Parameter.eDGMode,
                    m_rtManagerNanoIR.IR6455Config.DGMode);
                // Tuning is asynchronous; the callback signals tuneComplete and reports any laser
                // error, while the motor moves below are issued in parallel.
                m_rtManagerNanoIR.IRLaser.SetWavelength(
                    wavenumber, 
                    (wn, ex) => 
                    {
                        tuneComplete.Set();
                        ManagerRealTimeNanoIR.VerifyLaser(
                            ex, 
                            "SetWavelength",
                            m_rtManagerNanoIR.IRLaser.LaserCtrl);
                    });
                m_rtManagerNanoIR.Wavenumber = wavenumber;
                m_rtManagerActuators.IRSetM13(
                    m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM13Value(
                        wavenumber, false, null));
                m_rtManagerActuators.IRSetM14(
                    m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM14Value(
                        wavenumber, false, null));
                m_rtManagerActuators.IRSetM20(
                    m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM20Value(
                        wavenumber, false));
                m_rtManagerActuators.IRSetM30(
                    m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM30Value(
                        wavenumber, false));

                // WaitOne returns false when the laser does not finish within its default timeout,
                // and that result is passed to VerifyLaser with a timeout message.
                ManagerRealTimeNanoIR.VerifyLaser(
                    tuneComplete.WaitOne(m_rtManagerNanoIR.IRLaser.LaserCtrl.DefaultTimeout),
                    "SetWavelength - timeout",
                    m_rtManagerNanoIR.IRLaser.LaserCtrl);

                // Waits up to 8 seconds for the M13, M14, M20 and M30 moves started above.
                m_rtManagerActuators.IRWaitForAllMotors(TimeSpan.FromSeconds(8));
            }
        }

        private void UpdateAttenuation()
        {
            // Power is only changed while no acquisition is running; otherwise the new value is
            // ignored here.
            if (!m_rtManagerNanoIR.IRAcquiring)
            {
                m_rtManagerNanoIR.IRSetLaserPower(
                    m_tbLaserPower.ValueHecto,
                    SelectedWavenumber);
            }
        }

        private void ConfigureCoAverager()
        {
            if (!m_rtManagerNanoIR.IRAcquiring)
            {
                // The laser is stopped before the co-averager is reconfigured.
                m_rtManagerNanoIR.IRStopLaser();

                // Select a co-averaging trigger source
                CoAvgTrigger trigger;
                // A Trig2 pulse source uses the software trigger while a background is collected
                // and HiRes1 otherwise; any other source uses the external trigger.
                if (ConfigFile<ConfigFileIR6455>.Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.Trig2))
                {   // High-speed trigger
                    if (m_rtManagerNanoIR.IRCollectingBackground)
                    {
                        trigger = CoAvgTrigger.Software;
                    }
                    else
                    {
                        trigger = CoAvgTrigger.HiRes1;
                    }
                }
                else
                {   // Only external
                    trigger = CoAvgTrigger.External;
                }
                // Configure the IR6455 for high-speed co-averaged acquisition
                m_rtManagerNanoIR.IRConfigureHSCoAvg(
                    ConfigFile<ConfigFileIR6455>.Config.HSSampleRate,
                    7,
                    CoAvgReArm.Automatic,
                    trigger,
                    m_rtManagerNanoIR.IR6455Config.Delay);

                // Only restarts emission when the caption says the laser is running; from
                // m_btnStartLaser_Click the caption still reads Start, so this branch is skipped
                // there.
                if (m_btnStartLaser.Text.ToLower().Contains("stop"))
                {   // Restart emissions since co-averaging arguments were just changed
                    m_cxLaserEvent.Reset();

                    // Start the laser emissions
                    m_rtManagerNanoIR.IR6455.setMode(Lorvovia.Ir6455Usb.Mode.Pulsed);
                    m_rtManagerNanoIR.IRStartLaser(TimeSpan.FromSeconds(10), m_cxLaserEvent);

                }
            }
        }


        /// <summary>
        /// Returns true when the user declines a backup, when the wavenumber table file was copied,
        /// or when the user chooses to continue after a copy error; otherwise returns false and
        /// callers skip the update.
        /// </summary>
        private bool CreateFocusTableBackup()
        {
            try
            {
                var button = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                    "Would you like to make backup copy of the focus calibration files?",
                    "Create backup?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (button.Equals(DialogResult.No))
                {
                    return true;
                }

                var bCreated = false;

                var path = Program.FilePath(FOCUSCAL_FILENAME);
                if (File.Exists(path))
                {
                    var dBaseDate = new DateTime(2010, 1, 1);
                    // The suffix is the tick count since a fixed base date, so backups made at
                    // different times get different names.
                    var ts = DateTime.Now.Ticks - dBaseDate.Ticks;
                    var sDate = ts.ToString();

                    var tempFile = "FocusCalibration" + sDate + ".tbl";
                    // File.Copy without overwrite throws if the target exists, which lands in the
                    // catch below.
                    File.Copy(path, Program.FilePath(tempFile));
                    bCreated = true;
                }

                path = Program.FilePath(AXISCAL_FILENAME);
                if (File.Exists(path))
                {
                    var dBaseDate = new DateTime(2010, 1, 1);
                    var ts = DateTime.Now.Ticks - dBaseDate.Ticks;
                    var sDate = ts.ToString();

                    var tempFile = "FocusAxisCalibration" + sDate + ".tbl";
                    File.Copy(path, Program.FilePath(tempFile));
                    // The result reflects only whether the wavenumber table file was copied;
                    // copying the axis file does not change it.
                    return bCreated;
                }
                return bCreated;
            }
            catch
            {
                var button = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                    "Unable to make a backup copy of the focus calibration files. " +
                    "Would you like to continue anyway?",
                    "Backup file error",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Error);

                if (button.Equals(DialogResult.Yes))
                {
                    return true;
                }
            }
            return false;
        }


        private void m_rtManagerNanoIR_RxCoAverageData(Lorvovia.Ir6455Usb.CoAverageChannel channel, 
            int curPt, double[] data, double wavenumber)
        {
            try
            {
                // Only detector channel A drives the meter; other channels are ignored, and any
                // exception while setting the meter is discarded.
                if (channel == Lorvovia.Ir6455Usb.CoAverageChannel.DetectorChanA)
                {
                    m_defMeter.Value = CalculatePeakToPeakAmplitude(data);
                }
            }
            catch {}
        }

        private void NanoIR_IRLaserErrorDetected(object sender, IRLaserErrorEventArgs e)
        {
            // Signals the event passed to IRStartLaser so anything waiting on the laser start is
            // released on error.
            m_cxLaserEvent.Set();
        }

        private void m_tbLaserPower_ValueUpdated()
        {
            UpdateAttenuation();
        }

        private void m_btnStartLaser_Click(object sender, EventArgs e)
        {
            // The caption is the running flag: Stop means the laser is on, Start means it is off.
            if (m_btnStartLaser.Text.ToLower().Contains("stop"))
            {   // Stop the Laser
                m_rtManagerNanoIR.IRStopLaser(false);
                m_btnStartLaser.Text = "Start";
            }
            else
            {   // Start the Laser
                // Order matters: the co-averager is configured (stopping the laser) before tuning,
                // power and gain are applied, then acquisition starts and the laser is switched to
                // pulsed mode and started.
                ConfigureCoAverager();
                UpdateWavenumber();
                UpdateAttenuation();
                UpdateGain();
                m_rtManagerNanoIR.IRCoAverageStartACQThread();
                m_cxLaserEvent.Reset();

                // Start the laser emissions
                m_rtManagerNanoIR.IR6455.setMode(Lorvovia.Ir6455Usb.Mode.Pulsed);
                m_rtManagerNanoIR.IRStartLaser(
                    m_cxLaserEvent,
                    ex =>
                    {
                        try
                        {
                            if (ex != null)
                            {
                                // Rethrown so the catch below shows the laser error to the user.
                                throw ex;
                            }
                            else if (m_rtManagerNanoIR.IRLaserOn)
                            {
                                // The co-averager is armed only once the laser reports it is
                                // emitting.
                                m_rtManagerNanoIR.IR6455.ArmCoAverager();
                            }
                            else
                            {
                                // A laser that is off without a stop request is reported as an
                                // error; an off laser after a requested stop is silent.
                                if (!m_rtManagerNanoIR.LaserStopRequested.WaitOne(0))
                                {
                                    throw new System.Exception("Laser not emitting.");
                                }
                            }
                        }
                        catch (System.Exception exc)
                        {
                            Program.ShowErrorMessage(exc, "Laser Start Error");
                        }
                    });
                // Clears the meter so earlier peaks do not show for the new run.
                m_defMeter.Reset();

                m_btnStartLaser.Text = "Stop";
            }
        }

        private void m_trkGain_Scroll(object sender, EventArgs e)
        {
            UpdateGain();
        }

        private void m_btnReset_Click(object sender, EventArgs e)
        {
            m_defMeter.Reset();
        }

        private void m_lbFocusTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switch the laser if the wavenumber has changed and the laser is on
            if (m_rbWavenumber.Checked && m_btnStartLaser.Text.ToLower().Contains("stop"))
            {
                m_btnStartLaser_Click(sender, e);
            }
        }

        private void m_btnUpdate_Click(object sender, EventArgs e)
        {
            // Writes the found focus into the shown table, then reloads the list from that table.
            UpdateTable();
            LoadTable();
        }

        private void UpdateTable()
        {
            if (m_rbWavenumber.Checked)
            {
                UpdateWavenumberTable();
            }
            else if (m_rbXAxis.Checked)
            {
                UpdateAxisTable();
            }
        }

        private void UpdateWavenumberTable()
        {
            // The laser is stopped first, so the reselection done by SelectedFocus does not
            // trigger the list's laser handler.
            if (m_btnStartLaser.Text.ToLower().Contains("stop"))
            {   // Stop the Laser
                m_btnStartLaser_Click(null, null);
            }
            if (!m_updatedOnce)
            {
                m_updatedOnce = CreateFocusTableBackup();
                if (!m_updatedOnce)
                {
                    Program.ShowErrorMessage(
                        "The focus calibration file was not updated", 
                        "Update message");
                    return;
                }
            }

            // Get the calculated focus from the firmware
            var focus = m_rtManagerActuators.IRFocusFind();

            // Save the updated table
            try
            {
                // Both the list item and the backing table are updated at the selected index, then
                // the file is saved; any failure here, including no selected row, is discarded.
                SelectedFocus = focus;
                m_focusCal.Table[(int)CalItem.FocusValue][m_lbFocusTable.SelectedIndex] = focus;
                m_focusCal.Serialize(Program.FilePath(FOCUSCAL_FILENAME));
            }
            catch {}
            // Both focus stages are then moved to the focus value for the current wavenumber,
            // waiting up to 20 seconds.
            m_rtManagerActuators.IRFocusAssignPosition(
                m_rtManagerActuators.GetFocusValue(
                    m_rtManagerNanoIR.Wavenumber));
            m_rtManagerActuators.IROAPFocusAssignPosition(
                m_rtManagerActuators.GetFocusValue(
                    m_rtManagerNanoIR.Wavenumber));
            m_rtManagerActuators.IRWaitForFocus(TimeSpan.FromSeconds(20));
        }

        private void UpdateAxisTable()
        {
            // Stored as an offset: the found focus minus the laser's own focus for the current
            // wavenumber, so found 120 against a base of 100 stores 20.
            var desiredFocus = m_rtManagerActuators.IRFocusFind() - 
                m_rtManagerNanoIR.IRLaser.LaserCtrl.GetFocusValue(m_rtManagerNanoIR.Wavenumber);

            var desiredPosition = m_rtManagerNanoIR.GetStagePositionX();
            // An index in range overwrites that row's offset; any other result adds a new row for
            // the current stage X position.
            var selectedItem = m_focusXAxisCal.FindPosition(desiredPosition);
            if (selectedItem >= 0 && selectedItem < m_focusXAxisCal.Length)
            {
                m_focusXAxisCal.Table[(int)CalItem.FocusValue, selectedItem] = desiredFocus;
            }
            else
            {
                m_focusXAxisCal.Insert(desiredPosition, desiredFocus);
            }
            try
            {
                m_focusXAxisCal.Serialize(Program.FilePath(AXISCAL_FILENAME));
            }
            catch {}
            // The focus stages are moved the same way as after a wavenumber update.
            m_rtManagerActuators.IRFocusAssignPosition(
                m_rtManagerActuators.GetFocusValue(
                    m_rtManagerNanoIR.Wavenumber));
            m_rtManagerActuators.IROAPFocusAssignPosition(
                m_rtManagerActuators.GetFocusValue(
                    m_rtManagerNanoIR.Wavenumber));
            m_rtManagerActuators.IRWaitForFocus(TimeSpan.FromSeconds(20));
        }

        private void m_cbStageCorrect_CheckedChanged(object sender, EventArgs e)
        {
            // Turning stage correction off disables the X-axis choice and, if it was active,
            // switches to the wavenumber table, which reloads the list.
            m_rbXAxis.Enabled = m_cbStageCorrect.Checked;
            if (!m_rbXAxis.Enabled && m_rbXAxis.Checked)
            {
                m_rbXAxis.Checked = false;
                m_rbWavenumber.Checked = true;
            }
            m_rtManagerActuators.UseFocusAxisCorrection = m_cbStageCorrect.Checked;
            // The new correction flag is then saved by serializing the IR6455 configuration.
            ConfigFile<ConfigFileIR6455>.Serialize();
        }

        private void m_rbWavenumber_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share the Focus group, so switching either one raises this
            // handler; Remove is shown only for the X-axis table.
            m_btnRemove.Visible = m_rbXAxis.Checked;
            LoadTable();
        }

        private void m_btnRemove_Click(object sender, EventArgs e)
        {
            // Removing needs the same backup decision as updating.
            if (!m_updatedOnce)
            {
                m_updatedOnce = CreateFocusTableBackup();
                if (!m_updatedOnce)
                {
                    Program.ShowErrorMessage(
                        "The focus calibration file was not updated", 
                        "Update message");
                    return;
                }
            }
            if (m_rbXAxis.Checked)
            {
                // Only the X-axis table supports removal; in wavenumber mode the list is just
                // reloaded.
                RemoveAxisTableEntry();
            }
            LoadTable();
        }

        private void RemoveAxisTableEntry()
        {
            try
            {
                // Removes the selected row and saves the file; any failure, including no selected
                // row, is discarded.
                m_focusXAxisCal.Remove(m_lbFocusTable.SelectedIndex);
                m_focusXAxisCal.Serialize(Program.FilePath(AXISCAL_FILENAME));
            }
            catch {}
        }
    }
}
