/*
 * Lets the user overwrite chosen columns of the mirror calibration table with one value each, the
 * actuator's green position plus a typed offset. The constructor sets up the polarization chooser,
 * fills the per-column control maps, loads green positions, restores saved checkbox and offset
 * state from the current user's registry and then computes every final value. Leaving an offset
 * box recalculates its column, and toggling a checkbox enables its offset box and disables
 * Overwrite when none are checked. buttonExecute_Click validates, optionally backs up, writes each
 * checked column and finally reloads the laser's calibration; closing the form saves state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using AnalysisStudio.Actuators;
using Lorvovia.IRLaserCtrl;
using Microsoft.Win32;

namespace AnalysisStudio.NanoIR
{
    public partial class ActionFormBuildDefaultTableByOffset : Form
    {
        /// <summary>
        /// Form-side column identifiers; their names also form the registry value names, so
        /// renaming one loses that column's saved state.
        /// </summary>
        private enum TableColumn { M13Tip = 0, M13Power, M14Tip, M14Power, M20, M30, MREFX, MREFY }
        /// <summary>
        /// Fixed iteration order for calculating and writing, so those steps do not depend on
        /// dictionary key order.
        /// </summary>
        private readonly TableColumn[] Columns = { TableColumn.M13Tip, TableColumn.M13Power, TableColumn.M14Tip, TableColumn.M14Power, TableColumn.M20, TableColumn.M30,
            TableColumn.MREFX, TableColumn.MREFY};
        /// <summary>
        /// checkBox and column are inverse maps; chkControl_CheckedChanged goes from a sender
        /// checkbox to its column through column, then to its offset box.
        /// </summary>
        private Dictionary<TableColumn, CheckBox> checkBox = new Dictionary<TableColumn, CheckBox>();
        private Dictionary<CheckBox, TableColumn> column = new Dictionary<CheckBox, TableColumn>();
        private Dictionary<TableColumn, TextBox> offsetBox = new Dictionary<TableColumn, TextBox>();
        /// <summary>
        /// M13Tip and M13Power map to the same green TextBox, as do M14Tip and M14Power, so the Tip
        /// and Power columns of one mirror always start from the same green position.
        /// </summary>
        private Dictionary<TableColumn, TextBox> greenBox = new Dictionary<TableColumn, TextBox>();
        private Dictionary<TableColumn, TextBox> valueBox = new Dictionary<TableColumn, TextBox>();
        private DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// Set by InitDiscretePolarizationControls; when true, Overwrite targets a file name that
        /// includes the selected polarization.
        /// </summary>
        private bool usePolarization;

        /// <summary>
        /// Order matters: controls must exist before the polarization setup and Construct, and the
        /// maps must be filled before loading or restoring. The separate try blocks let a
        /// green-position failure still allow restore and calculation; only a Construct failure
        /// closes the form.
        /// </summary>
        public ActionFormBuildDefaultTableByOffset(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
            InitializeComponent();
            InitDiscretePolarizationControls();
            try
            {
                this.Construct();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Fatal Error");
                Close();
            }
            try
            {
                // On failure the green boxes keep their designer text "0", so each final value
                // equals its offset.
                LoadGreenValues();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Error Loading Green Positions");
            }
            try
            {
                // Restore runs before calculation so restored offsets feed the final values; a
                // restored Checked that differs from the designer default fires
                // chkControl_CheckedChanged, which needs the maps filled by Construct.
                RegistryRestoreState();
                CalculateAllValues();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Error Calculating Values");
            }
        }

        /// <summary>
        /// Returns the selected combo item only when it is a boxed double; with nothing selected it
        /// yields 0.0.
        /// </summary>
        private double Polarization
        {
            get
            {
                var value = cbPolarization.SelectedItem;
                if (value != null && value is double)
                    return (double)value;
                return 0.0;
            }
        }

        #region Internal logic methods

        /// <summary>
        /// Fills the five lookup maps for all eight columns; every other method indexes them by
        /// TableColumn and throws KeyNotFoundException for a column left out here.
        /// </summary>
        private void Construct()
        {
            checkBox[TableColumn.M13Tip] = this.chkM13Tip;
            column[chkM13Tip] = TableColumn.M13Tip;
            offsetBox[TableColumn.M13Tip] = this.tbM13TipOffset;
            greenBox[TableColumn.M13Tip] = this.tbM13Green;
            valueBox[TableColumn.M13Tip] = this.tbM13TipValue;
            checkBox[TableColumn.M13Power] = this.chkM13Power;
            column[chkM13Power] = TableColumn.M13Power;
            offsetBox[TableColumn.M13Power] = this.tbM13PowerOffset;
            greenBox[TableColumn.M13Power] = this.tbM13Green;
            valueBox[TableColumn.M13Power] = this.tbM13PowerValue;
            checkBox[TableColumn.M14Tip] = this.chkM14Tip;
            column[chkM14Tip] = TableColumn.M14Tip;
            offsetBox[TableColumn.M14Tip] = this.tbM14TipOffset;
            greenBox[TableColumn.M14Tip] = this.tbM14Green;
            valueBox[TableColumn.M14Tip] = this.tbM14TipValue;
            checkBox[TableColumn.M14Power] = this.chkM14Power;
            column[chkM14Power] = TableColumn.M14Power;
            offsetBox[TableColumn.M14Power] = this.tbM14PowerOffset;
            greenBox[TableColumn.M14Power] = this.tbM14Green;
            valueBox[TableColumn.M14Power] = this.tbM14PowerValue;
            checkBox[TableColumn.M20] = this.chkM20;
            column[chkM20] = TableColumn.M20;
            offsetBox[TableColumn.M20] = this.tbM20Offset;
            greenBox[TableColumn.M20] = this.tbM20Green;
            valueBox[TableColumn.M20] = this.tbM20Value;
            checkBox[TableColumn.M30] = this.chkM30;
            column[chkM30] = TableColumn.M30;
            offsetBox[TableColumn.M30] = this.tbM30Offset;
            greenBox[TableColumn.M30] = this.tbM30Green;
            valueBox[TableColumn.M30] = this.tbM30Value;
            checkBox[TableColumn.MREFX] = this.chkMREFX;
            column[chkMREFX] = TableColumn.MREFX;
            offsetBox[TableColumn.MREFX] = this.tbMREFXOffset;
            greenBox[TableColumn.MREFX] = this.tbMREFXGreen;
            valueBox[TableColumn.MREFX] = this.tbMREFXValue;
            checkBox[TableColumn.MREFY] = this.chkMREFY;
            column[chkMREFY] = TableColumn.MREFY;
            offsetBox[TableColumn.MREFY] = this.tbMREFYOffset;
            greenBox[TableColumn.MREFY] = this.tbMREFYGreen;
            valueBox[TableColumn.MREFY] = this.tbMREFYValue;
        }

        /// <summary>
        /// Both M13 columns resolve to actuator M13 and both M14 columns to M14, which is why they
        /// share a green box; any other value throws.
        /// </summary>
        private ManagerRealTimeActuators.ActuatorID GetRTMActuator(TableColumn column)
        {
            switch (column)
            {
                case TableColumn.M13Tip:
                case TableColumn.M13Power:
                    return ManagerRealTimeActuators.ActuatorID.M13;
                case TableColumn.M14Tip:
                case TableColumn.M14Power:
                    return ManagerRealTimeActuators.ActuatorID.M14;
                case TableColumn.M20:
                    return ManagerRealTimeActuators.ActuatorID.M20;
                case TableColumn.M30:
                    return ManagerRealTimeActuators.ActuatorID.M30;
                case TableColumn.MREFX:
                    return ManagerRealTimeActuators.ActuatorID.MREFX;
                case TableColumn.MREFY:
                    return ManagerRealTimeActuators.ActuatorID.MREFY;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The form's Power columns become the file's ElectroOptic columns; the result is cast to
        /// int to index ccfg.Table.
        /// </summary>
        private ConfigFileMirrorCalibration.TableColumn GetCalTableColumn(TableColumn column)
        {
            switch (column)
            {
                case TableColumn.M13Tip: return ConfigFileMirrorCalibration.TableColumn.M13Tip;
                case TableColumn.M13Power: return ConfigFileMirrorCalibration.TableColumn.M13ElectroOptic;
                case TableColumn.M14Tip: return ConfigFileMirrorCalibration.TableColumn.M14Tip;
                case TableColumn.M14Power: return ConfigFileMirrorCalibration.TableColumn.M14ElectroOptic;
                case TableColumn.M20: return ConfigFileMirrorCalibration.TableColumn.M20;
                case TableColumn.M30: return ConfigFileMirrorCalibration.TableColumn.M30;
                case TableColumn.MREFX: return ConfigFileMirrorCalibration.TableColumn.MREFX;
                case TableColumn.MREFY: return ConfigFileMirrorCalibration.TableColumn.MREFY;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Reads each actuator's AlignLaser table value at 0.0 into its green box; the shared M13
        /// and M14 boxes are written twice with the same actuator's value. A missing manager
        /// throws, and the constructor reports it.
        /// </summary>
        private void LoadGreenValues()
        {
            var manager = Program.TheMainForm.RTDirector.Actuators;
            if (manager == null)
            {
                throw new Exception("Real-time manager not available.");
            }
            foreach (var col in greenBox.Keys)
            {
                greenBox[col].Text = manager.GetActuatorTableValue(
                    GetRTMActuator(col),
                    ManagerRealTimeActuators.ActuatorTableID.AlignLaser,
                    0.0
                    ).ToString();
            }
        }

        /// <summary>
        /// Parses green and offset with the current culture and writes their sum, e.g. green 12.5
        /// and offset -0.25 give 12.25. Any parse failure is rethrown wrapped and leaves the value
        /// box unchanged.
        /// </summary>
        private void CalculateValue(TableColumn column)
        {
            try
            {
                var greenValue = Double.Parse(greenBox[column].Text);
                var offsetValue = Double.Parse(offsetBox[column].Text);
                valueBox[column].Text = (greenValue + offsetValue).ToString();
            }
            catch (Exception er)
            {
                throw new Exception("Error calculating table value from green + offset.", er);
            }
        }

        /// <summary>
        /// Covers checked and unchecked columns alike; the first failing column stops the rest.
        /// </summary>
        private void CalculateAllValues()
        {
            foreach (var col in this.Columns)
            {
                CalculateValue(col);
            }
        }

        #endregion

        #region Register stuff

        /// <summary>
        /// Runs on every close, including the one triggered by Overwrite, so the last offsets and
        /// selections persist.
        /// </summary>
        private void ActionFormBuildDefaultTableByOffset_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                RegistrySaveState();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Registry Error");
            }
        }

        /// <summary>
        /// Writes values such as "CheckedM13Tip" and "OffsetM20"; offsets are stored as raw text,
        /// whether or not they parse.
        /// </summary>
        private void RegistrySaveState()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\ActionFormBuildDefaultTableByOffset"))
            {
                try
                {
                    // column.Values holds one entry per checkbox, so each column is saved once.
                    foreach (var col in column.Values)
                    {
                        Program.RegSet(key, String.Format("Checked{0}", col), checkBox[col].Checked);
                        Program.RegSet(key, String.Format("Offset{0}", col), offsetBox[col].Text);
                    }
                    Program.RegSet(key, "CloseOnExecute", chkCloseOnExecute.Checked);
                    Program.RegSet(key, "DisplayOnExecute", chkDisplayOnExecute.Checked);
                    Program.RegSet(key, "MakeBackup", chkMakeBackup.Checked);
                }
                catch (Exception er)
                {
                    Program.ShowErrorMessage(er, "Registry Oops");
                }
            }
        }

        /// <summary>
        /// Per-column entries fall back to the controls' current state, but the three option
        /// checkboxes fall back to true even though the designer leaves them unchecked.
        /// </summary>
        private void RegistryRestoreState()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\ActionFormBuildDefaultTableByOffset"))
            {
                try
                {
                    foreach (var col in column.Values)
                    {
                        checkBox[col].Checked = Program.RegGetBool(key, String.Format("Checked{0}", col), checkBox[col].Checked);
                        offsetBox[col].Text = Program.RegGet(key, String.Format("Offset{0}", col), offsetBox[col].Text);
                    }
                    chkCloseOnExecute.Checked = Program.RegGetBool(key, "CloseOnExecute", true);
                    chkDisplayOnExecute.Checked = Program.RegGetBool(key, "DisplayOnExecute", true);
                    chkMakeBackup.Checked = Program.RegGetBool(key, "MakeBackup", true);
                }
                catch (Exception er)
                {
                    Program.ShowErrorMessage(er, "Registry Oops");
                }
            }
        }

        #endregion

        #region PaintByNumbers methods

        /// <summary>
        /// Invalid text is marked red and skips recalculation, so the value box keeps its last good
        /// result; the loop finds which column owns the sender.
        /// </summary>
        private void tbControl_Leave(object sender, EventArgs e)
        {
            try
            {
                if (Validate(sender as TextBox))
                {
                    foreach (var col in this.offsetBox.Keys)
                    {
                        if (offsetBox[col] == sender)
                        {
                            CalculateValue(col);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Oops");
            }
        }

        /// <summary>
        /// Clears the red marking when the user returns to a box; a sender that is not a TextBox
        /// leaves tb null and the resulting exception is shown.
        /// </summary>
        private void tbControl_Enter(object sender, EventArgs e)
        {
            try
            {
                var tb = sender as TextBox;
                tb.ForeColor = System.Drawing.SystemColors.ControlText;
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Oops");
            }
        }

        /// <summary>
        /// True when the text parses as a double, coloring the box red or normal to match.
        /// </summary>
        private bool Validate(TextBox tb)
        {
            try
            {
                var tmp = Double.Parse(tb.Text);
            }
            catch
            {
                tb.ForeColor = System.Drawing.Color.Red;
                return false;
            }
            tb.ForeColor = System.Drawing.SystemColors.ControlText;
            return true;
        }

        /// <summary>
        /// Enables only this checkbox's offset box, then enables Overwrite when at least one column
        /// is checked.
        /// </summary>
        private void chkControl_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                var cb = sender as CheckBox;
                offsetBox[column[cb]].Enabled = cb.Checked;
                bool enable = false;
                foreach (var checkbox in checkBox.Values)
                {
                    enable |= checkbox.Checked;
                }
                buttonExecute.Enabled = enable;
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Oops");
            }
        }

        /// <summary>
        /// First pass rejects any checked column with an unparsable offset and an empty selection
        /// before any file is touched.
        /// </summary>
        private void buttonExecute_Click(object sender, EventArgs e)
        {
            try
            {
                int count = 0;
                foreach (var tableCol in this.Columns)
                {
                    if (checkBox[tableCol].Checked)
                    {
                        if (!Validate(this.offsetBox[tableCol]))
                        {
                            throw new Exception("There are some invalid input values." +
                                                "  Please check them and try again.");
                        }
                        ++count;
                    }
                }
                if (count <= 0)
                {
                    throw new Exception("No values are selected.  Nothing written to calibration file.");
                }

                // With polarization 45, for example, the target is "MirrorCalibration45.tbl", with
                // the number formatted by the current culture.
                string fileName = Program.FilePath(usePolarization
                                                               ? String.Format("MirrorCalibration{0}.tbl", Polarization)
                                                               : "MirrorCalibration.tbl");
                // If the polarization-specific file does not exist yet, the base file is read but
                // the result is still written to fileName.
                ConfigFileMirrorCalibration ccfg = ConfigFileMirrorCalibration.Deserialize(File.Exists(fileName) ? fileName : Program.FilePath("MirrorCalibration.tbl"));

                // The backup is written from the table as loaded, before any change, so it holds
                // the pre-overwrite content of whichever file was read.
                if (chkMakeBackup.Checked)
                {
                    string prefix = Path.GetFileNameWithoutExtension(fileName);
                    string ext = Path.GetExtension(fileName);
                    string dir = Path.GetDirectoryName(fileName);
                    string backup = Path.Combine(dir, prefix + " backup" + ext);
                    int num = 1;
                    int safety = 5000;
                    // Tries "name backup.ext", then "name backup (1).ext", "(2)" and so on, giving
                    // up after about 5000 taken names.
                    while (File.Exists(backup) && safety-- > 0)
                    {
                        backup = Path.Combine(dir, prefix + " backup (" + (num++) + ")" + ext);
                    }
                    if (safety <= 0)
                    {
                        throw new Exception("You have way too many backup files.  I refuse to make any more for you unless you clean some of them up.");
                    }
                    ccfg.Serialize(backup);
                }

                foreach (var tableCol in this.Columns)
                {
                    if (checkBox[tableCol].Checked)
                    {
                        // Recalculates first so the written value reflects the current offset text
                        // even if Leave never fired for that box.
                        CalculateValue(tableCol);
                        var calValue = Double.Parse(valueBox[tableCol].Text);
                        var calCol = GetCalTableColumn(tableCol);
                        var tmp = ccfg.Table[(int)calCol];
                        // Every row of the column receives the same value, replacing whatever the
                        // table held.
                        for (int n = 0; n < tmp.Length; ++n)
                        {
                            tmp[n] = calValue;
                        }
                    }
                }
                ccfg.Serialize(fileName);

                if (chkDisplayOnExecute.Checked)
                {
                    // Opens the written file in Notepad with the path quoted so spaces in it
                    // survive.
                    var psi = new ProcessStartInfo("notepad.exe", "\"" + fileName + "\"");
                    psi.UseShellExecute = false;
                    psi.CreateNoWindow = true;
                    var process = new Process { StartInfo = psi };
                    process.Start();
                }

                if (chkCloseOnExecute.Checked)
                {
                    // DialogResult is set before Close so a caller using ShowDialog sees OK; Close
                    // also triggers the registry save.
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Oops");
            }
            finally
            {
                //Reload the IR laser's mirror calibration file if the real-time director is initialized and has an IR laser.
                var manager = Program.TheMainForm.RTDirector;
                // Runs in finally, so the reload happens after every click, including rejected
                // ones; it always loads the base "MirrorCalibration.tbl" path.
                if (manager != null &&
                    manager.IsInitialized() &&
                    manager.HardwareConfig.HasIRLaser)
                {
                    Program.TheMainForm.RTDirector.NanoIR.IRLaser.LaserCtrl.LoadMirrorCalibration(Program.FilePath("MirrorCalibration.tbl"));
                }
            }
        }

        #endregion

        #region Discrete polarization control handling methods

        /// <summary>
        /// Fills the combo only when the manager reports discrete values and a rotary polarizer
        /// that is present, enabled and discretized. It selects the item exactly equal to the
        /// current polarization; if none matches nothing is selected and Polarization gives 0.0.
        /// The panel stays hidden whenever usePolarization is false.
        /// </summary>
        private void InitDiscretePolarizationControls()
        {
            usePolarization = false;

            var manager = Program.TheMainForm.RTDirector.Actuators;
            var nanoIR  = Program.TheMainForm.RTDirector.NanoIR;
            if (manager != null)
            {
                var values = manager.GetRotaryPolarizerDiscreteValues();
                if (values != null && values.Count > 0 &&
                    manager.IRHasRotaryPolarizer &&
                    manager.IRRotaryPolarizerEnabled &&
                    manager.IRRotaryPolarizerDiscretized)
                {
                    cbPolarization.Items.Clear();
                    foreach (var value in values)
                    {
                        cbPolarization.Items.Add(value);
                    }
                    var currentPolarization = nanoIR.RotaryPolarization;
                    foreach (var value in cbPolarization.Items)
                    {
                        if (value is double && currentPolarization.CompareTo((double) value) == 0)
                        {
                            cbPolarization.SelectedItem = value;
                            break;
                        }
                    }
                    usePolarization = true;
                }
            }
            paramPolarization.Visible = usePolarization;
        }

        #endregion
    }
}
