/*
 * Presents a dialog that fills whole rows of the mirror calibration table with one constant each,
 * for the M13 power and tip, M14 power and tip, M20, M30, MREFX and MREFY rows. The Overwrite
 * handler loads the table (a polarization-specific file when a discrete rotary polarizer is active
 * and that file exists), optionally writes a numbered backup, replaces every entry of each checked
 * row, saves the file and can open it in Notepad. Each checkbox enables its text box, and parsing
 * errors turn a box red. In all cases the handler ends by reloading the default calibration file
 * into the laser controller.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using Lorvovia.Config;
using Lorvovia.IRLaserCtrl;
using AnalysisStudio.Actuators;

namespace AnalysisStudio.NanoIR
{
    public class ActionFormBuildMirrorTable : System.Windows.Forms.Form
    {
        /// <summary>
        /// Realtime director passed to the constructor; only its actuator capability flags are read
        /// here, while polarization setup and the final reload go through
        /// Program.TheMainForm.RTDirector.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// True only when InitDiscretePolarizationControls found a usable discrete polarizer list;
        /// it chooses the per-polarization file name and whether the polarization selector is
        /// shown.
        /// </summary>
        private bool usePolarization;

        /// <summary>
        /// Currently selected discrete polarization, or 0 when nothing is selected or the item is
        /// not a double; the value is formatted straight into the file name.
        /// </summary>
        private double Polarization
        {
            get
            {
                var item = cbPolarization.SelectedItem;
                if (item != null && item is double)
                {
                    return (double) item;
                }
                return 0;
            }
        }

        /// <summary>
        /// Polarization controls are set up after InitializeComponent because they fill the combo
        /// box it creates. Clearing a checkbox for a mirror the hardware lacks raises
        /// CheckedChanged, which also recomputes whether Overwrite stays enabled.
        /// </summary>
        public ActionFormBuildMirrorTable(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;

            InitializeComponent();
            InitDiscretePolarizationControls();

            m_chkMakeBackup.Checked = true;
            m_chkCloseOnExecute.Checked = true;
            m_chkDisplayOnExecute.Checked = false;
            // These flags come from the director passed in, so an absent mirror can never be
            // selected and its row is left untouched.
            bool hasM20 = rtDirector.Actuators.IRHasM20;
            bool hasM30 = rtDirector.Actuators.IRHasM30;
            bool hasMREFX = rtDirector.Actuators.IRHasMREFX;
            bool hasMREFY = rtDirector.Actuators.IRHasMREFY;

            if(!hasM20)
            {
                m_chkM20.Checked = false;
                m_chkM20.Enabled = false;
                m_tbM20.Enabled = false;
            }
            if (!hasM30)
            {
                m_chkM30.Checked = false;
                m_chkM30.Enabled = false;
                m_tbM30.Enabled = false;
            }
            if (!hasMREFX)
            {
                m_chkMREFX.Checked = false;
                m_chkMREFX.Enabled = false;
                m_tbMREFX.Enabled = false;
            }
            if (!hasMREFY)
            {
                m_chkMREFY.Checked = false;
                m_chkMREFY.Enabled = false;
                m_tbMREFY.Enabled = false;
            }

        }

        /// <summary>
        /// Runs when Overwrite is clicked: validate, load, back up, fill rows, save, then
        /// optionally display and close. Any exception is shown as an error, and the finally block
        /// reloads the calibration even after a failure.
        /// </summary>
        private void m_btnExecute_Click(object sender, System.EventArgs e)
        {
            try
            {
                // An unchecked row passes without parsing. Because && short-circuits, validation
                // stops at the first bad box, so only that box turns red and later boxes keep
                // their old color.
                if
                (
                    (!m_chkM13Power.Checked || Validate(m_tbM13Power)) &&
                    (!m_chkM13Tip.Checked || Validate(m_tbM13Tip)) &&
                    (!m_chkM14Power.Checked || Validate(m_tbM14Power)) &&
                    (!m_chkM14Tip.Checked || Validate(m_tbM14Tip)) &&
                    (!m_chkM20.Checked || Validate(m_tbM20)) &&
                    (!m_chkM30.Checked || Validate(m_tbM30)) &&
                    (!m_chkMREFX.Checked || Validate(m_tbMREFX)) &&
                    (!m_chkMREFY.Checked || Validate(m_tbMREFY))
                )
                {
                    // With polarization 45 the name is "MirrorCalibration45.tbl". The number is
                    // formatted with the current culture, so a fractional value such as 22.5 may
                    // appear as "22,5" on some systems.
                    string polarizationFilename = usePolarization
                        ? $"MirrorCalibration{Polarization}.tbl"
                        : "MirrorCalibration.tbl";

                    string nanoIRPath = Program.FilePath(polarizationFilename);
                    bool hasNanoIRFile = File.Exists(nanoIRPath);

                    // When no per-polarization file exists yet, the default table is read instead.
                    // The result is still saved under nanoIRPath, which creates the
                    // per-polarization file from the default contents.
                    string pathToMirrorCalibrationConfig = hasNanoIRFile
                        ? Program.FilePath(polarizationFilename)
                        : Program.FilePath("MirrorCalibration.tbl");

                    // All row edits below happen in memory on this object, and nothing reaches
                    // disk until Serialize.
                    ConfigFileMirrorCalibration cfg = ConfigFileMirrorCalibration.Deserialize(pathToMirrorCalibrationConfig);

                    // make a backup, if checked
                    if (m_chkMakeBackup.Checked)
                    {
                        // The backup is named after nanoIRPath, even when cfg was read from the
                        // default file.
                        string fileName = Path.GetFileNameWithoutExtension(nanoIRPath);
                        string extension = Path.GetExtension(nanoIRPath);
                        string dir = Path.GetDirectoryName(nanoIRPath);
                        // The first candidate is "<name> backup.tbl", then "<name> backup
                        // (1).tbl", "<name> backup (2).tbl" and so on, until a name is free.
                        string target = Path.Combine(dir, fileName + " backup" + extension);
                        int n = 1;
                        int limit = 5000;
                        // File.Exists is checked before the counter, so the counter only drops
                        // while candidate names are already taken.
                        while (File.Exists(target) && limit-- > 0)
                        {
                            target = Path.Combine(dir, fileName + " backup (" + n++ + ")" + extension);
                        }

                        // When the counter runs out, the handler throws before anything is
                        // written. The catch block reports the error and the table file keeps its
                        // contents.
                        if (limit <= 0)
                        {
                            throw new Exception("You have way too many backup files.  I refuse to make any more for you unless you clean some of them up.");
                        }
                        // The backup holds the loaded, not yet modified table, because it is
                        // written before any row is filled.
                        cfg.Serialize(target);
                    }

                    // Fill in each desired column
                    if (m_chkM13Power.Checked)
                    {
                        // Validation has already parsed this text, so Parse should succeed here.
                        // It uses the current culture, so the decimal separator must match the one
                        // Validate accepted.
                        double value = double.Parse(m_tbM13Power.Text);
                        // Table rows 3 through 10 map, in order, to M13 power, M13 tip, M14 power,
                        // M14 tip, M20, M30, MREFX and MREFY. Every element in a row gets the same
                        // value, whatever the row length.
                        double[] m13Row = cfg.Table[3];
                        for (int i = 0, n = m13Row.Length; i < n; ++i)
                        {
                            m13Row[i] = value;
                        }
                    }

                    if (m_chkM13Tip.Checked)
                    {
                        double value = double.Parse(m_tbM13Tip.Text);
                        double[] m13TipRow = cfg.Table[4];
                        for (int i = 0, n = m13TipRow.Length; i < n; ++i)
                        {
                            m13TipRow[i] = value;
                        }
                    }

                    if (m_chkM14Power.Checked)
                    {
                        double value = double.Parse(m_tbM14Power.Text);
                        double[] m14Row = cfg.Table[5];
                        for (int i = 0, n = m14Row.Length; i < n; ++i)
                        {
                            m14Row[i] = value;
                        }
                    }

                    if (m_chkM14Tip.Checked)
                    {
                        double value = double.Parse(m_tbM14Tip.Text);
                        double[] m14TipRow = cfg.Table[6];
                        for (int i = 0, n = m14TipRow.Length; i < n; ++i)
                        {
                            m14TipRow[i] = value;
                        }
                    }
                    if (m_chkM20.Checked)
                    {
                        double value = double.Parse(m_tbM20.Text);
                        double[] m20Row = cfg.Table[7];
                        for (int i = 0, n = m20Row.Length; i < n; ++i)
                        {
                            m20Row[i] = value;
                        }
                    }
                    if (m_chkM30.Checked)
                    {
                        double value = double.Parse(m_tbM30.Text);
                        double[] m30Row = cfg.Table[8];
                        for (int i = 0, n = m30Row.Length; i < n; ++i)
                        {
                            m30Row[i] = value;
                        }
                    }
                    if (m_chkMREFX.Checked)
                    {
                        double value = double.Parse(m_tbMREFX.Text);
                        double[] mrefXRow = cfg.Table[9];
                        for (int i = 0, n = mrefXRow.Length; i < n; ++i)
                        {
                            mrefXRow[i] = value;
                        }
                    }
                    if (m_chkMREFY.Checked)
                    {
                        double value = double.Parse(m_tbMREFY.Text);
                        double[] mrefYRow = cfg.Table[10];
                        for (int i = 0, n = mrefYRow.Length; i < n; ++i)
                        {
                            mrefYRow[i] = value;
                        }
                    }

                    // The save overwrites nanoIRPath, the polarization-specific name when
                    // polarization is in use, even when that file did not exist before.
                    cfg.Serialize(nanoIRPath);

                    // display
                    if (m_chkDisplayOnExecute.Checked)
                    {
                        // The path is quoted so a folder name with spaces reaches Notepad as one
                        // argument. The process is started and not waited on.
                        ProcessStartInfo psi = new ProcessStartInfo("notepad.exe", "\"" + nanoIRPath + "\"");
                        psi.UseShellExecute = false;
                        psi.CreateNoWindow = true;

                        Process p = new Process();
                        p.StartInfo = psi;
                        p.Start();
                    }

                    if (m_chkCloseOnExecute.Checked)
                    {
                        // Setting DialogResult to OK tells a caller using ShowDialog that the
                        // overwrite finished. When closing is unchecked the dialog stays open and
                        // the user can run it again.
                        this.DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                else
                {
                    // Nothing is loaded or written on this path, but the finally block still
                    // reloads the calibration.
                    Program.ShowErrorMessage("Cannot fill table with these values.  Please check them.", "Check Input Values");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Mirror Table Error");
            }
            finally
            {
                // Reload mirror calibration even if some operations fail.
                // Pressing Overwrite changes machine state, therefore, load anyway.
                DirectorOfRealtimeManagement director = Program.TheMainForm.RTDirector;
                // The reload is skipped when there is no director, when it is not initialized, or
                // when the hardware has no IR laser. It always loads "MirrorCalibration.tbl", not
                // the polarization-specific name.
                if (director != null &&
                    director.IsInitialized() &&
                    director.HardwareConfig.HasIRLaser)
                {
                    Program.TheMainForm.RTDirector.NanoIR.IRLaser.LaserCtrl.LoadMirrorCalibration(Program.FilePath("MirrorCalibration.tbl"));
                }
            }
        }

        /// <summary>
        /// When a box loses focus its text is checked, so a bad value shows in red before Overwrite
        /// is pressed.
        /// </summary>
        private void m_tbControl_Leave(object sender, System.EventArgs e)
        {
            if (sender is System.Windows.Forms.TextBox)
            {
                Validate(sender as TextBox);
            }
        }

        /// <summary>
        /// Entering a box clears any red error color while the user edits it.
        /// </summary>
        private void m_tbControl_Enter(object sender, System.EventArgs e)
        {
            if (sender is System.Windows.Forms.TextBox)
            {
                ((TextBox)sender).ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Returns whether the text parses as a double and colors the box to match. Empty text or
        /// text like "1.2.3" fails and turns red. The parsed value is discarded; callers parse
        /// again.
        /// </summary>
        private bool Validate(TextBox tb)
        {
            try
            {
                double.Parse(tb.Text);
            }
            catch
            {
                tb.ForeColor = System.Drawing.Color.Red;
                return false;
            }

            tb.ForeColor = SystemColors.ControlText;
            return true;
        }

        /// <summary>
        /// Shared handler for all eight row checkboxes: it enables or disables the matching text
        /// box. Overwrite stays enabled only while at least one row is checked, so clearing all
        /// eight disables it.
        /// </summary>
        private void m_chkControl_CheckedChanged(object sender, System.EventArgs e)
        {
            if (sender == m_chkM13Power)
            {
                m_tbM13Power.Enabled = m_chkM13Power.Checked;
            }
            else if (sender == m_chkM13Tip)
            {
                m_tbM13Tip.Enabled = m_chkM13Tip.Checked;
            }
            else if (sender == m_chkM14Power)
            {
                m_tbM14Power.Enabled = m_chkM14Power.Checked;
            }
            else if (sender == m_chkM14Tip)
            {
                m_tbM14Tip.Enabled = m_chkM14Tip.Checked;
            }
            else if (sender == m_chkM20)
            {
                m_tbM20.Enabled = m_chkM20.Checked;
            }
            else if (sender == m_chkM30)
            {
                m_tbM30.Enabled = m_chkM30.Checked;
            }
            else if (sender == m_chkMREFX)
            {
                m_tbMREFX.Enabled = m_chkMREFX.Checked;
            }
            else if(sender == m_chkMREFY)
            {
                m_tbMREFY.Enabled = m_chkMREFY.Checked;
            }

            m_btnExecute.Enabled = m_chkM13Power.Checked || m_chkM13Tip.Checked || m_chkM14Power.Checked || m_chkM14Tip.Checked || m_chkM20.Checked || m_chkM30.Checked || m_chkMREFX.Checked || m_chkMREFY.Checked;
        }

        /// <summary>
        /// Shows the polarization selector only when the polarizer list is non-null and non-empty
        /// and the rotary polarizer is present, enabled and discretized. Otherwise usePolarization
        /// stays false and the default file name is used.
        /// </summary>
        private void InitDiscretePolarizationControls()
        {
            usePolarization = false;

            var manager = Program.TheMainForm.RTDirector.Actuators;
            if (manager != null)
            {
                var values = manager.GetRotaryPolarizerDiscreteValues();
                if (values != null 
                    && values.Count > 0
                    && manager.IRHasRotaryPolarizer
                    && manager.IRRotaryPolarizerEnabled
                    && manager.IRRotaryPolarizerDiscretized
                    )
                {
                    cbPolarization.Items.Clear();
                    foreach (var v in values)
                    {
                        cbPolarization.Items.Add(v);
                    }

                    // The selector is preset to the entry exactly equal to the current
                    // polarization. With no exact match nothing is selected, and the Polarization
                    // property then returns 0.
                    var currentPolarization = Program.TheMainForm.RTDirector.NanoIR.RotaryPolarization;
                    foreach (var item in cbPolarization.Items)
                    {
                        if (item is double && currentPolarization.CompareTo((double)item) == 0)
                        {
                            cbPolarization.SelectedItem = item;
                            break;
                        }
                    }

                    usePolarization = true;
                }
            }
                
            // Visibility is set on every path, so the panel is hidden whenever polarization is not
            // in use.
            paramPolarization.Visible = usePolarization;
        }

        /// <summary>
        /// True when the actuator configuration has at least one enabled actuator whose name is
        /// exactly "MREFX", compared case-sensitively.
        /// </summary>
        bool SystemHasMREFX
        {
            get
            {
                ActuatorConfig[] mrefxActuators = ConfigFileActuators.Config.Actuators.Where(i => i.enabled && string.Equals("MREFX", i.name)).ToArray();
                return mrefxActuators.Length != 0;
            }
        }

        /// <summary>
        /// Same check as SystemHasMREFX, but for an actuator named exactly "MREFY".
        /// </summary>
        bool SystemHasMREFY
        {
            get
            {
                ActuatorConfig[] mrefyActuators = ConfigFileActuators.Config.Actuators.Where(i => i.enabled && string.Equals("MREFY", i.name)).ToArray();
                return mrefyActuators.Length != 0;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing is true and it was created, so Dispose
            // still works when the field is null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tbM13Power = new System.Windows.Forms.TextBox();
            this.m_tbM13Tip = new System.Windows.Forms.TextBox();
            this.m_tbM14Power = new System.Windows.Forms.TextBox();
            this.m_tbM14Tip = new System.Windows.Forms.TextBox();
            this.m_btnExecute = new System.Windows.Forms.Button();
            this.m_chkMakeBackup = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_chkDisplayOnExecute = new System.Windows.Forms.CheckBox();
            this.m_chkCloseOnExecute = new System.Windows.Forms.CheckBox();
            this.m_chkM13Power = new System.Windows.Forms.CheckBox();
            this.m_chkM13Tip = new System.Windows.Forms.CheckBox();
            this.m_chkM14Power = new System.Windows.Forms.CheckBox();
            this.m_chkM14Tip = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbM30 = new System.Windows.Forms.TextBox();
            this.m_chkM30 = new System.Windows.Forms.CheckBox();
            this.m_tbM20 = new System.Windows.Forms.TextBox();
            this.m_chkM20 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.paramPolarization = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.cbPolarization = new System.Windows.Forms.ComboBox();
            this.m_chkMREFX = new System.Windows.Forms.CheckBox();
            this.m_chkMREFY = new System.Windows.Forms.CheckBox();
            this.m_tbMREFX = new System.Windows.Forms.TextBox();
            this.m_tbMREFY = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            paramPolarization.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tbM13Power
            // 
            this.m_tbM13Power.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbM13Power.Location = new System.Drawing.Point(9, 38);
            this.m_tbM13Power.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.m_tbM13Power.Name = "m_tbM13Power";
            this.m_tbM13Power.Size = new System.Drawing.Size(75, 20);
            this.m_tbM13Power.TabIndex = 1;
            this.m_tbM13Power.Text = "0";
            this.m_tbM13Power.Enter += new System.EventHandler(this.m_tbControl_Enter);
            this.m_tbM13Power.Leave += new System.EventHandler(this.m_tbControl_Leave);
            // 
            // m_tbM13Tip
            // 
            this.m_tbM13Tip.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbM13Tip.Location = new System.Drawing.Point(102, 38);
            this.m_tbM13Tip.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.m_tbM13Tip.Name = "m_tbM13Tip";
            this.m_tbM13Tip.Size = new System.Drawing.Size(75, 20);
            this.m_tbM13Tip.TabIndex = 3;
            this.m_tbM13Tip.Text = "0";
            this.m_tbM13Tip.Enter += new System.EventHandler(this.m_tbControl_Enter);
            this.m_tbM13Tip.Leave += new System.EventHandler(this.m_tbControl_Leave);
            // 
            // m_tbM14Power
            // 
            this.m_tbM14Power.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbM14Power.Location = new System.Drawing.Point(195, 38);
            this.m_tbM14Power.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.m_tbM14Power.Name = "m_tbM14Power";
            this.m_tbM14Power.Size = new System.Drawing.Size(75, 20);
            this.m_tbM14Power.TabIndex = 5;
            this.m_tbM14Power.Text = "0";
            this.m_tbM14Power.Enter += new System.EventHandler(this.m_tbControl_Enter);
            this.m_tbM14Power.Leave += new System.EventHandler(this.m_tbControl_Leave);
            // 
            // m_tbM14Tip
            // 
            this.m_tbM14Tip.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbM14Tip.Location = new System.Drawing.Point(288, 38);
            this.m_tbM14Tip.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.m_tbM14Tip.Name = "m_tbM14Tip";
            this.m_tbM14Tip.Size = new System.Drawing.Size(75, 20);
            this.m_tbM14Tip.TabIndex = 7;
            this.m_tbM14Tip.Text = "0";
            this.m_tbM14Tip.Enter += new System.EventHandler(this.m_tbControl_Enter);
            this.m_tbM14Tip.Leave += new System.EventHandler(this.m_tbControl_Leave);
            // 
            // m_btnExecute
            // 
            this.m_btnExecute.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.m_btnExecute.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnExecute.Location = new System.Drawing.Point(566, 160);
            this.m_btnExecute.Margin = new System.Windows.Forms.Padding(3, 3, 9, 3);
            this.m_btnExecute.Name = "m_btnExecute";
            this.m_btnExecute.Size = new System.Drawing.Size(198, 47);
            this.m_btnExecute.TabIndex = 3;
            this.m_btnExecute.Text = "Overwrite";
            this.m_btnExecute.UseVisualStyleBackColor = true;
            this.m_btnExecute.Click += new System.EventHandler(this.m_btnExecute_Click);
            // 
            // m_chkMakeBackup
            // 
            this.m_chkMakeBackup.AutoSize = true;
            this.m_chkMakeBackup.Location = new System.Drawing.Point(3, 49);
            this.m_chkMakeBackup.Name = "m_chkMakeBackup";
            this.m_chkMakeBackup.Size = new System.Drawing.Size(193, 17);
            this.m_chkMakeBackup.TabIndex = 2;
            this.m_chkMakeBackup.Text = "Make a backup copy of existing file";
            this.m_chkMakeBackup.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(25, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(9, 0, 9, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(739, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Pressing \"Overwrite\" will replace all the selected columns in the \'MirrorCalibratio" +
    "n.tbl\' file with the values below.";
            // 
            // m_chkDisplayOnExecute
            // 
            this.m_chkDisplayOnExecute.AutoSize = true;
            this.m_chkDisplayOnExecute.Location = new System.Drawing.Point(3, 26);
            this.m_chkDisplayOnExecute.Name = "m_chkDisplayOnExecute";
            this.m_chkDisplayOnExecute.Size = new System.Drawing.Size(146, 17);
            this.m_chkDisplayOnExecute.TabIndex = 1;
            this.m_chkDisplayOnExecute.Text = "Display file after overwrite";
            this.m_chkDisplayOnExecute.UseVisualStyleBackColor = true;
            // 
            // m_chkCloseOnExecute
            // 
            this.m_chkCloseOnExecute.AutoSize = true;
            this.m_chkCloseOnExecute.Location = new System.Drawing.Point(3, 3);
            this.m_chkCloseOnExecute.Name = "m_chkCloseOnExecute";
            this.m_chkCloseOnExecute.Size = new System.Drawing.Size(153, 17);
            this.m_chkCloseOnExecute.TabIndex = 0;
            this.m_chkCloseOnExecute.Text = "Close dialog after overwrite";
            this.m_chkCloseOnExecute.UseVisualStyleBackColor = true;
            // 
            // m_chkM13Power
            // 
            this.m_chkM13Power.AutoSize = true;
            this.m_chkM13Power.Checked = true;
            this.m_chkM13Power.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkM13Power.Location = new System.Drawing.Point(9, 15);
            this.m_chkM13Power.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.m_chkM13Power.Name = "m_chkM13Power";
            this.m_chkM13Power.Size = new System.Drawing.Size(80, 17);
            this.m_chkM13Power.TabIndex = 0;
            this.m_chkM13Power.Text = "M13 Power";
            this.m_chkM13Power.UseVisualStyleBackColor = true;
            this.m_chkM13Power.CheckedChanged += new System.EventHandler(this.m_chkControl_CheckedChanged);
            // 
            // m_chkM13Tip
            // 
            this.m_chkM13Tip.AutoSize = true;
            this.m_chkM13Tip.Checked = true;
            this.m_chkM13Tip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkM13Tip.Location = new System.Drawing.Point(102, 15);
            this.m_chkM13Tip.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.m_chkM13Tip.Name = "m_chkM13Tip";
            this.m_chkM13Tip.Size = new System.Drawing.Size(65, 17);
            this.m_chkM13Tip.TabIndex = 2;
            this.m_chkM13Tip.Text = "M13 Tip";
            this.m_chkM13Tip.UseVisualStyleBackColor = true;
            this.m_chkM13Tip.CheckedChanged += new System.EventHandler(this.m_chkControl_CheckedChanged);
            // 
            // m_chkM14Power
            // 
            this.m_chkM14Power.AutoSize = true;
            this.m_chkM14Power.Checked = true;
            this.m_chkM14Power.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkM14Power.Location = new System.Drawing.Point(195, 15);
            this.m_chkM14Power.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.m_chkM14Power.Name = "m_chkM14Power";
            this.m_chkM14Power.Size = new System.Drawing.Size(80, 17);
            this.m_chkM14Power.TabIndex = 4;
            this.m_chkM14Power.Text = "M14 Power";
            this.m_chkM14Power.UseVisualStyleBackColor = true;
            this.m_chkM14Power.CheckedChanged += new System.EventHandler(this.m_chkControl_CheckedChanged);
            // 
            // m_chkM14Tip
            // 
            this.m_chkM14Tip.AutoSize = true;
            this.m_chkM14Tip.Checked = true;
            this.m_chkM14Tip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkM14Tip.Location = new System.Drawing.Point(288, 15);
            this.m_chkM14Tip.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.m_chkM14Tip.Name = "m_chkM14Tip";
            this.m_chkM14Tip.Size = new System.Drawing.Size(65, 17);
            this.m_chkM14Tip.TabIndex = 6;
            this.m_chkM14Tip.Text = "M14 Tip";
            this.m_chkM14Tip.UseVisualStyleBackColor = true;
            this.m_chkM14Tip.CheckedChanged += new System.EventHandler(this.m_chkControl_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_btnExecute, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(paramPolarization, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(16);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(789, 226);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 8;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.49966F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.49966F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.49966F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.49966F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.49966F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.49966F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.50216F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.49991F));
            this.tableLayoutPanel2.Controls.Add(this.m_chkM13Power, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_tbM30, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_chkM30, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_tbM13Power, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_chkM13Tip, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_tbM20, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_chkM20, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_tbM13Tip, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_chkM14Power, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_tbM14Power, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_tbM14Tip, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_chkM14Tip, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_chkMREFX, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_chkMREFY, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_tbMREFX, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_tbMREFY, 7, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(19, 62);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(0, 12, 0, 12);
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(751, 70);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // m_tbM30
            // 
            this.m_tbM30.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbM30.Location = new System.Drawing.Point(474, 38);
            this.m_tbM30.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.m_tbM30.Name = "m_tbM30";
            this.m_tbM30.Size = new System.Drawing.Size(75, 20);
            this.m_tbM30.TabIndex = 11;
            this.m_tbM30.Text = "0";
            this.m_tbM30.Enter += new System.EventHandler(this.m_tbControl_Enter);
            this.m_tbM30.Leave += new System.EventHandler(this.m_tbControl_Leave);
            // 
            // m_chkM30
            // 
            this.m_chkM30.AutoSize = true;
            this.m_chkM30.Checked = true;
            this.m_chkM30.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkM30.Location = new System.Drawing.Point(474, 15);
            this.m_chkM30.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.m_chkM30.Name = "m_chkM30";
            this.m_chkM30.Size = new System.Drawing.Size(47, 17);
            this.m_chkM30.TabIndex = 10;
            this.m_chkM30.Text = "M30";
            this.m_chkM30.UseVisualStyleBackColor = true;
            this.m_chkM30.CheckedChanged += new System.EventHandler(this.m_chkControl_CheckedChanged);
            // 
            // m_tbM20
            // 
            this.m_tbM20.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbM20.Location = new System.Drawing.Point(381, 38);
            this.m_tbM20.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.m_tbM20.Name = "m_tbM20";
            this.m_tbM20.Size = new System.Drawing.Size(75, 20);
            this.m_tbM20.TabIndex = 9;
            this.m_tbM20.Text = "0";
            this.m_tbM20.Enter += new System.EventHandler(this.m_tbControl_Enter);
            this.m_tbM20.Leave += new System.EventHandler(this.m_tbControl_Leave);
            // 
            // m_chkM20
            // 
            this.m_chkM20.AutoSize = true;
            this.m_chkM20.Checked = true;
            this.m_chkM20.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkM20.Location = new System.Drawing.Point(381, 15);
            this.m_chkM20.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.m_chkM20.Name = "m_chkM20";
            this.m_chkM20.Size = new System.Drawing.Size(47, 17);
            this.m_chkM20.TabIndex = 8;
            this.m_chkM20.Text = "M20";
            this.m_chkM20.UseVisualStyleBackColor = true;
            this.m_chkM20.CheckedChanged += new System.EventHandler(this.m_chkControl_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.m_chkMakeBackup);
            this.flowLayoutPanel1.Controls.Add(this.m_chkDisplayOnExecute);
            this.flowLayoutPanel1.Controls.Add(this.m_chkCloseOnExecute);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.BottomUp;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(25, 138);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(366, 69);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // paramPolarization
            // 
            paramPolarization.ColumnCount = 2;
            paramPolarization.ColumnStyles.Add(new ColumnStyle());
            paramPolarization.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            paramPolarization.Controls.Add(this.label2, 0, 0);
            paramPolarization.Controls.Add(this.cbPolarization, 1, 0);
            paramPolarization.Dock = DockStyle.Top;
            paramPolarization.Location = new System.Drawing.Point(19, 32);
            paramPolarization.Name = "paramPolarization";
            paramPolarization.Padding = new Padding(3);
            paramPolarization.RowCount = 1;
            paramPolarization.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            paramPolarization.Size = new System.Drawing.Size(372, 24);
            paramPolarization.TabIndex = 4;
            paramPolarization.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 6);
            this.label2.Margin = new Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "Polarization";
            // 
            // cbPolarization
            // 
            this.cbPolarization.FormattingEnabled = true;
            this.cbPolarization.Location = new System.Drawing.Point(73, 3);
            this.cbPolarization.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cbPolarization.Name = "cbPolarization";
            this.cbPolarization.Size = new System.Drawing.Size(112, 21);
            this.cbPolarization.TabIndex = 1;
            // 
            // m_chkMREFX
            // 
            this.m_chkMREFX.AutoSize = true;
            this.m_chkMREFX.Checked = true;
            this.m_chkMREFX.CheckState = CheckState.Checked;
            this.m_chkMREFX.Location = new System.Drawing.Point(567, 15);
            this.m_chkMREFX.Margin = new Padding(9, 3, 3, 3);
            this.m_chkMREFX.Name = "m_chkMREFX";
            this.m_chkMREFX.Size = new System.Drawing.Size(63, 17);
            this.m_chkMREFX.TabIndex = 12;
            this.m_chkMREFX.Text = "MREFX";
            this.m_chkMREFX.UseVisualStyleBackColor = true;
            this.m_chkMREFX.CheckedChanged += new System.EventHandler(this.m_chkControl_CheckedChanged);
            // 
            // m_chkMREFY
            // 
            this.m_chkMREFY.AutoSize = true;
            this.m_chkMREFY.Checked = true;
            this.m_chkMREFY.CheckState = CheckState.Checked;
            this.m_chkMREFY.Location = new System.Drawing.Point(660, 15);
            this.m_chkMREFY.Margin = new Padding(9, 3, 3, 3);
            this.m_chkMREFY.Name = "m_chkMREFY";
            this.m_chkMREFY.Size = new System.Drawing.Size(63, 17);
            this.m_chkMREFY.TabIndex = 14;
            this.m_chkMREFY.Text = "MREFY";
            this.m_chkMREFY.UseVisualStyleBackColor = true;
            this.m_chkMREFY.CheckedChanged += new System.EventHandler(this.m_chkControl_CheckedChanged);
            // 
            // m_tbMREFX
            // 
            this.m_tbMREFX.Dock = DockStyle.Top;
            this.m_tbMREFX.Location = new System.Drawing.Point(567, 38);
            this.m_tbMREFX.Margin = new Padding(9, 3, 9, 3);
            this.m_tbMREFX.Name = "m_tbMREFX";
            this.m_tbMREFX.Size = new System.Drawing.Size(75, 20);
            this.m_tbMREFX.TabIndex = 13;
            this.m_tbMREFX.Text = "0";
            this.m_tbMREFX.Enter += new System.EventHandler(this.m_tbControl_Enter);
            this.m_tbMREFX.Leave += new System.EventHandler(this.m_tbControl_Leave);
            // 
            // m_tbMREFY
            // 
            this.m_tbMREFY.Dock = DockStyle.Top;
            this.m_tbMREFY.Location = new System.Drawing.Point(660, 38);
            this.m_tbMREFY.Margin = new Padding(9, 3, 9, 3);
            this.m_tbMREFY.Name = "m_tbMREFY";
            this.m_tbMREFY.Size = new System.Drawing.Size(82, 20);
            this.m_tbMREFY.TabIndex = 15;
            this.m_tbMREFY.Text = "0";
            this.m_tbMREFY.Enter += new System.EventHandler(this.m_tbControl_Enter);
            this.m_tbMREFY.Leave += new System.EventHandler(this.m_tbControl_Leave);
            // 
            // ActionFormBuildMirrorTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(789, 226);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionFormBuildMirrorTable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Build Default Mirror Table";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            paramPolarization.ResumeLayout(false);
            paramPolarization.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container for designer-created components; it stays null unless the designer adds any,
        /// which the null check in Dispose allows for.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox m_tbM13Power;
        private System.Windows.Forms.TextBox m_tbM13Tip;
        private System.Windows.Forms.TextBox m_tbM14Power;
        private System.Windows.Forms.TextBox m_tbM14Tip;
        private System.Windows.Forms.Button m_btnExecute;
        private System.Windows.Forms.CheckBox m_chkMakeBackup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox m_chkDisplayOnExecute;
        private System.Windows.Forms.CheckBox m_chkCloseOnExecute;
        private System.Windows.Forms.CheckBox m_chkM13Power;
        private System.Windows.Forms.CheckBox m_chkM13Tip;
        private System.Windows.Forms.CheckBox m_chkM14Power;
        private System.Windows.Forms.CheckBox m_chkM14Tip;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TextBox m_tbM30;
        private System.Windows.Forms.CheckBox m_chkM30;
        private System.Windows.Forms.TextBox m_tbM20;
        private System.Windows.Forms.CheckBox m_chkM20;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Holds the polarization label and combo box. It starts hidden and is shown only by
        /// InitDiscretePolarizationControls.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel paramPolarization;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbPolarization;
        private System.Windows.Forms.CheckBox m_chkMREFX;
        private System.Windows.Forms.CheckBox m_chkMREFY;
        private System.Windows.Forms.TextBox m_tbMREFX;
        private System.Windows.Forms.TextBox m_tbMREFY;
    }
}
