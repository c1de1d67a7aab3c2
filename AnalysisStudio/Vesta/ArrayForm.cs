/*
 * Runs a grid of scans by moving the stage between points and starting a new scan each time the
 * main tool reports that one has finished. The Scan click resets the row and column counters,
 * takes up stage backlash, records the starting stage position in m_position and starts the first
 * scan. Each ScanComplete event then advances the column, or wraps to the next row, moves the
 * stage and starts the next scan, until the last row is passed or an abort is requested.
 * m_arrayComplete gates that handler so scans started outside an array run are ignored. During a
 * run the acquisition title is replaced by the base file name and is restored when the form
 * closes, and the grid settings persist in the current user's registry.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio.NanoTA;
using AnalysisStudio.AFM;
using System.Threading;
using Lorvovia.Stage;
using Microsoft.Win32;

namespace AnalysisStudio.Vesta
{
    public partial class ArrayForm : Form
    {
        private ToolVesta m_mainForm;
        private ManagerRealTimeNanoTA m_rtManagerNanoTA;
        private ManagerRealTimeAFM m_rtManagerAFM;
        private StagePositioner m_stage;
        private bool m_abortScan;
        /// <summary>
        /// Target stage coordinates for the current grid point. A run replaces it with the stage's
        /// reported position, and each step then shifts it by the spacing values.
        /// </summary>
        private StagePosition m_position = new StagePosition();

        /// <summary>
        /// One-based row and column of the point being scanned; they go out of range only briefly,
        /// inside the ScanComplete handler, before being wrapped or ending the run.
        /// </summary>
        private int m_curRow = 1;
        private int m_curCol = 1;
        private string m_standardAcquisitionTitle = "Untitled";

        /// <summary>
        /// True whenever no array run is in progress, so ScanComplete events from ordinary scans
        /// only clear ArrayMode and return.
        /// </summary>
        private bool m_arrayComplete = true;

        /// <summary>
        /// Speeds for column steps, recomputed from the spacings by CalculateStageSpeeds before
        /// each scan.
        /// </summary>
        private double m_stageSpeedX = 500;
        private double m_stageSpeedY = 500;

        /// <summary>
        /// Held as a single instance so that FormClosing removes exactly the handler that Load
        /// added.
        /// </summary>
        ToolVesta.ScanCompleteHandler m_scanCompleteHandler;

        public ArrayForm(ToolVesta mainForm, ManagerRealTimeNanoTA rtManagerNanoTA, ManagerRealTimeAFM rtManagerAFM)
        {
            InitializeComponent();

            m_mainForm = mainForm;
            m_rtManagerNanoTA = rtManagerNanoTA;
            m_rtManagerAFM = rtManagerAFM;
            m_stage = m_rtManagerAFM.Stage;

            m_scanCompleteHandler = new ToolVesta.ScanCompleteHandler(m_mainForm_ScanComplete);

            Load += new EventHandler(ArrayForm_Load);
            FormClosing += new FormClosingEventHandler(ArrayForm_FormClosing);
        }

        /// <summary>
        /// Called from FormClosing; writes the grid settings and window position under the
        /// ArrayScan key for the current user.
        /// </summary>
        public void RegistrySaveState()
        {
            RegistryKey myregkey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Vesta\ArrayScan");
            Program.RegSet(myregkey, "Width", m_tbWidth.ValueMicro);
            Program.RegSet(myregkey, "Height", m_tbHeight.ValueMicro);
            Program.RegSet(myregkey, "HorzSpacing", m_tbHorzSpacing.ValueMicro);
            Program.RegSet(myregkey, "VertSpacing", m_tbVertSpacing.ValueMicro);
            Program.RegSet(myregkey, "Withdraw", m_cbWithdraw.Checked);
            Program.RegSet(myregkey, "BaseName", m_tbBaseFileName.Text);
            Program.RegSet(myregkey, "WindowX", this.Location.X);
            Program.RegSet(myregkey, "WindowY", this.Location.Y);
            myregkey.Close();
        }

        public void RegistryRestoreState()
        {
            RegistryKey myregkey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Vesta\ArrayScan");
            // Defaults when a value is missing: 2 columns, 2 rows, spacing of 1, withdraw checked,
            // base name "array scan".
            m_tbWidth.ValueMicro = Program.RegGetDouble(myregkey, "Width", 2);
            m_tbHeight.ValueMicro = Program.RegGetDouble(myregkey, "Height", 2);
            m_tbHorzSpacing.ValueMicro = Program.RegGetDouble(myregkey, "HorzSpacing", 1);
            m_tbVertSpacing.ValueMicro = Program.RegGetDouble(myregkey, "VertSpacing", 1);
            m_cbWithdraw.Checked = Program.RegGetBool(myregkey, "Withdraw", true);
            m_tbBaseFileName.Text = Program.RegGet(myregkey, "BaseName", "array scan");
            
            // Any failure while reading or applying the saved position is ignored, and the form
            // stays where it was already placed.
            try
            {
                int locx = Program.RegGetInt(myregkey, "WindowX", 0);
                int locy = Program.RegGetInt(myregkey, "WindowY", 0);
                this.Location = new System.Drawing.Point(locx, locy);
            }
            catch
            { }

            myregkey.Close();
        }

        private void ArrayForm_Load(object sender, EventArgs e)
        {
            m_mainForm.ScanComplete += m_scanCompleteHandler;
            m_rtManagerNanoTA.EnableControls += new EnableControlsHandler(m_rtManager_EnableControls);
            m_rtManagerNanoTA.DisableControls += new DisableControlsHandler(m_rtManager_DisableControls);
            // The current title is kept so it can be put back when the form closes, even if no run
            // ever starts.
            m_standardAcquisitionTitle = m_rtManagerNanoTA.AcquisitionTitle;
            RegistryRestoreState();

            m_btnAbort.Enabled = false;
            m_btnScan.Enabled = true;
            m_lblCurCol.Text = "Column " + m_curCol.ToString();
            m_lblCurRow.Text = "Row " + m_curRow.ToString();
        }

        private void ArrayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_mainForm.ScanComplete -= m_scanCompleteHandler;
            // Removing a new delegate instance works because delegates compare equal when they
            // wrap the same method on the same object.
            m_rtManagerNanoTA.EnableControls -= new EnableControlsHandler(m_rtManager_EnableControls);
            m_rtManagerNanoTA.DisableControls -= new DisableControlsHandler(m_rtManager_DisableControls);
            m_rtManagerNanoTA.AcquisitionTitle = m_standardAcquisitionTitle;

            RegistrySaveState();
        }

        private void m_rtManager_EnableControls()
        {
        }

        private void m_rtManager_DisableControls(object sender, DisableControlsEventArgs e)
        {
        }

        /// <summary>
        /// Called for every ScanComplete from the main tool and also directly by the Abort button.
        /// For example, with 3 columns and 10 µm horizontal spacing, finishing column 3 wraps to
        /// column 1 of the next row: x moves back by 10 × (3 − 1) = 20 and y by the vertical
        /// spacing. Finishing any other column moves x forward by 10.
        /// </summary>
        private void m_mainForm_ScanComplete()
        {
            if (m_arrayComplete)
            {
                m_rtManagerNanoTA.ArrayMode = false;
                return;
            }

            if (m_abortScan)
            {
                AbortScan();
                return;
            }
            m_curCol++;
            if (m_curCol > m_tbWidth.Value)
            {
                m_curCol = 1;
                m_curRow++;
                // Passing the last row ends the run here, with no further stage move.
                if (m_curRow > m_tbHeight.Value)
                {
                    m_rtManagerNanoTA.ArrayMode = false;
                    m_arrayComplete = true;
                    m_lblCurRow.Text = "complete";
                    m_lblCurCol.Text = "";
                    m_btnAbort.Enabled = false;
                    m_btnScan.Enabled = true;
                    m_rtManagerNanoTA.ArrayCompleteNotify();
                    return;
                }
                else
                {
                    m_position.x -= m_tbHorzSpacing.DataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro) * (m_tbWidth.Value - 1);
                    m_position.y -= m_tbVertSpacing.DataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro);

                    // Row changes use a fixed speed of 500, and AdjustBacklashPreScanline then
                    // re-approaches the new row start from the same side as at the start of the
                    // run.
                    UpdateStageSpeeds(500, 500);

                    m_stage.SetPositionX(m_position.x);
                    m_stage.SetPositionY(m_position.y);

                    WaitUntilStop();
                    AdjustBacklashPreScanline();
                }
            }
            else
            {
                m_position.x += m_tbHorzSpacing.DataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro);

                UpdateStageSpeeds(m_stageSpeedX, m_stageSpeedY);

                m_stage.SetPositionX(m_position.x);

                WaitUntilStop();
            }

            // Set before the next scan begins; StartNextScan sets it again after engaging.
            m_mainForm.KeepPiezoWithdrawn = !m_cbWithdraw.Checked;
            StartNextScan();
        }

        private void m_btnScan_Click(object sender, EventArgs e)
        {
            m_btnAbort.Enabled = true;
            m_btnScan.Enabled = false;

            m_curRow = 1;
            m_curCol = 1;
            m_arrayComplete = false;
            m_abortScan = false;

            m_standardAcquisitionTitle = m_rtManagerNanoTA.AcquisitionTitle;
            m_rtManagerNanoTA.AcquisitionTitle = m_tbBaseFileName.Text;

            // Backlash is taken up before the position is read, so m_position reflects the stage
            // after the preload square.
            PreloadBacklash();
            m_position = m_stage.GetPosition();
            AdjustBacklashPreScanline();

            // Cleared for the first point so that the first scan starts with the piezo allowed to
            // engage.
            m_mainForm.KeepPiezoWithdrawn = false;
            StartNextScan();
        }

        private void m_btnAbort_Click(object sender, EventArgs e)
        {
            // The flag must be set before the handler runs, so that the handler ends the run
            // through AbortScan while m_arrayComplete is still false.
            m_abortScan = true;
            m_mainForm_ScanComplete();
            m_mainForm.AbortScan();
        }

        private void StartNextScan()
        {
            m_rtManagerNanoTA.ArrayMode = true;

            CalculateStageSpeeds();
            
            m_lblCurCol.Text = "Column " + m_curCol.ToString();
            m_lblCurRow.Text = "Row " + m_curRow.ToString();

            // True only at the last column of the last row; the piezo is then never left withdrawn
            // after the final point.
            bool isLastScan = m_curCol >= m_tbWidth.Value && m_curRow >= m_tbHeight.Value;

            m_mainForm.EngageAndScan();
            m_mainForm.KeepPiezoWithdrawn = !m_cbWithdraw.Checked && !isLastScan;
        }

        public void AbortScan()
        {
            m_rtManagerNanoTA.ArrayMode = false;
            m_abortScan = true;
            m_lblCurRow.Text = "aborted";
            m_lblCurCol.Text = "";
            m_btnAbort.Enabled = false;
            m_btnScan.Enabled = true;
            m_arrayComplete = true;
            m_rtManagerNanoTA.ArrayCompleteNotify();
        }

        /// <summary>
        /// Traces a square of 20 units, moving +Y, −X, −Y and then +X, back to the start, and waits
        /// for each move to finish.
        /// </summary>
        private void PreloadBacklash()
        {
            UpdateStageSpeeds(500, 500);

            m_stage.MoveRelativeY(+20);
            WaitUntilStop();
            m_stage.MoveRelativeX(-20);
            WaitUntilStop();
            m_stage.MoveRelativeY(-20);
            WaitUntilStop();
            m_stage.MoveRelativeX(+20);
            WaitUntilStop();
        }

        /// <summary>
        /// Backs X off by 20 and then returns to m_position, so the final approach to the first
        /// point of a row is in +X, the same direction as the column steps.
        /// </summary>
        private void AdjustBacklashPreScanline()
        {
            UpdateStageSpeeds(500, 500);

            m_stage.MoveRelativeX(-20);
            WaitUntilStop();

            m_stage.SetPositionX(m_position.x);
            m_stage.SetPositionY(m_position.y);

            WaitUntilStop();
        }

        /// <summary>
        /// Polls both axes every 200 ms and blocks the calling thread until both have stopped;
        /// there is no timeout.
        /// </summary>
        private void WaitUntilStop()
        {
            while (m_stage.IsMovingX() || m_stage.IsMovingY())
            {
                Thread.Sleep(200);
            }
        }

        private void CalculateStageSpeeds()
        {
            // line scan rate is 5 Hz (0.2 secs per line)
            double timePerLine = 0.2;
            
            // Speed is the spacing divided by 0.2 s, clamped to 50 to 1000. Spacing 5 gives 25,
            // raised to 50; spacing 100 gives 500; spacing 300 gives 1500, capped at 1000.
            m_stageSpeedX = m_tbHorzSpacing.DataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro) / timePerLine;
            m_stageSpeedX = Math.Min(1000.0, Math.Max(50.0, m_stageSpeedX));

            m_stageSpeedY = m_tbVertSpacing.DataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro) / timePerLine;
            m_stageSpeedY = Math.Min(1000.0, Math.Max(50.0, m_stageSpeedY));
        }

        /// <summary>
        /// Both velocities are in µm per second, as the parameter names state.
        /// </summary>
        private void UpdateStageSpeeds(double umPerSecX, double umPerSecY)
        {
            m_rtManagerAFM.Stage.SetVelocityX(umPerSecX);
            m_rtManagerAFM.Stage.SetVelocityY(umPerSecY);
        }
    }
}
