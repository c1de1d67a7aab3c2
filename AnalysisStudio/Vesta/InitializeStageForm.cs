/*
 * Homes the stage axes (X, Y, Z, tip X and Y on the head stage, and optical focus) on background
 * threads while a meter thread streams each axis's position and status into the dialog's labels.
 * The Initialize click resets the per-axis completion flags, sets m_initializing and calls
 * StartInit, which may ask for confirmation, resets the stage and starts one thread per present
 * axis. The X, Y and head threads poll until Z reports complete, so Z homes first; optics runs
 * alongside Z. Each axis thread ends in AxisComplete, which runs on the UI thread and, once every
 * flag is true, clears m_initializing and swaps the Initialize button for OK. OK and Abort both
 * cancel and stop motion and clear InitStageEnabled; Abort also disables the axes.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Stage;
using Lorvovia.Metric;
using Lorvovia.Utilities;

namespace AnalysisStudio.Vesta
{
    public partial class InitializeStageForm : Form
    {
        #region FIELDS

        /// <summary>
        /// Source of the AFM manager, the stage and the NanoIR settings, which decide whether the
        /// optics axis takes part.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;
        private AFM.ManagerRealTimeAFM m_rtManagerAFM;
        private StagePositioner m_stage;
        /// <summary>
        /// Run flag shared by the UI thread, every axis thread and the meter thread. Axis threads
        /// give up their wait loops when it goes false, and AxisComplete ignores late calls once it
        /// is false.
        /// </summary>
        private bool m_initializing;
        /// <summary>
        /// Reset at each Initialize click: true at once when that axis is absent, otherwise set by
        /// AxisComplete when its thread finishes.
        /// </summary>
        private bool m_xComplete;
        private bool m_yComplete;
        private bool m_zComplete;
        /// <summary>
        /// These default to true so that a missing head stage or optics axis never blocks
        /// completion. StartInitThreads sets each to false only when it actually starts a thread
        /// for that axis.
        /// </summary>
        private bool m_headxComplete = true;
        private bool m_headyComplete = true;
        private bool m_opticsComplete = true;
        /// <summary>
        /// Position captured by SetInitialXYPosition; when the checkbox is ticked it becomes the
        /// X/Y home position, so homing ends back at this spot.
        /// </summary>
        private double m_savedXPosition;
        private double m_savedYPosition;
        private Thread m_meterThread;
        private Thread m_initializeThreadX;
        private Thread m_initializeThreadY;
        private Thread m_initializeThreadZ;
        private Thread m_initializeThreadHeadX;
        private Thread m_initializeThreadHeadY;
        private Thread m_initializeThreadOptics;
        /// <summary>
        /// Formatter used only by the meter thread: it writes Value and reads String for each axis
        /// in turn, so one instance serves all the location labels.
        /// </summary>
        private DataValue m_stagePosVal = new DataValue("0.0 μm", double.NegativeInfinity, double.PositiveInfinity);

        #endregion

        #region INITIALIZATION

        /// <summary>
        /// Takes the AFM manager and its stage from the director and shows the X, Y and Z rows only
        /// for axes that exist. The head rows keep the hidden state set in the designer.
        /// </summary>
        public InitializeStageForm( DirectorOfRealtimeManagement rtDirector)
        {
            InitializeComponent();
            AutoSize = Type.GetType("Mono.Runtime") == null; // Mono sizes the form below its MinimumSize, cutting off the axes' status
            this.rtDirector = rtDirector;
            m_rtManagerAFM = this.rtDirector.AFM;
            m_stage = this.rtDirector.AFM.Stage;
            
            m_panelX.Visible = (m_stage != null && m_stage.AxisX != null);
            m_panelY.Visible = (m_stage != null && m_stage.AxisY != null);
            m_panelZ.Visible = (m_stage != null && m_stage.AxisZ != null);
            // This condition must match the one in StartInitThreads that starts the optics thread.
            // Otherwise the row would show for an axis that never initializes, or hide one that
            // does.
            m_panelOptics.Visible = (m_rtManagerAFM.HasOpticalFocus && rtDirector.NanoIR.IsMirage == false);
            m_stagePosVal.SignificantDigits = 1;
            // The buttons forward their KeyDown to the form's handler because a focused button
            // receives the key instead of the form, so Ctrl+C works whichever control has focus.
            KeyDown += new KeyEventHandler(InitializeStageForm_KeyDown);
            m_btnOK.KeyDown += new KeyEventHandler(m_btnOK_KeyDown);
            m_btnInitialize.KeyDown += new KeyEventHandler(m_btnInitialize_KeyDown);
        }

        // Tell the form where the stage is currently located
        public void SetInitialXYPosition(double x, double y)
        {
            // Both values are stored even when unusable. The checkbox is offered and ticked only
            // when both are numbers, e.g. (120.0, NaN) leaves it disabled, so NaN home positions
            // are never applied. Call this before Initialize is clicked, since the click disables
            // the checkbox.
            m_savedXPosition = x;
            m_savedYPosition = y;
            if (!double.IsNaN(x) && !double.IsNaN(y))
            {
                m_cbReturnToSavedPosition.Enabled = true;
                m_cbReturnToSavedPosition.Checked = true;
            }
        }

        /// <summary>
        /// Safe to call from any thread: off the UI thread it re-enters itself through Invoke,
        /// which blocks the worker until the UI thread has set the text.
        /// </summary>
        private void UpdateLabel(Label label, string text)
        {
            if (label.InvokeRequired)
            {
                label.Invoke(new Action< Label, string>(UpdateLabel), new object[] { label, text });
            }
            else
            {
                label.Text = text;
            }
        }


        /// <summary>
        /// Marks the finished axis by comparing its reference against each known axis, then checks
        /// whether the whole run is done. Example: with X, Y and Z but no head stage or optics, the
        /// head and optics flags stay true, so the third of the X, Y and Z calls shows OK.
        /// </summary>
        private void AxisComplete(StageAxis axis)
        {
            if (m_initializing)
            {
                // The flag writes and button changes must happen on the UI thread. The re-entered
                // call checks m_initializing again there, so an Abort that wins the race still
                // discards this completion.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<StageAxis>(AxisComplete), new object[] { axis });
                    return;
                }

               // These are separate ifs, not else-ifs, because one axis object could match more
               // than one slot.
               if (axis == m_stage.AxisX)
                  m_xComplete = true;
               if (axis == m_stage.AxisY)
                  m_yComplete = true;
               if (axis == m_stage.AxisZ)
                  m_zComplete = true;

               if( this.m_rtManagerAFM.HasHeadStage )
               {
                  if( (m_rtManagerAFM.HeadStage.AxisX != null) && (axis == m_rtManagerAFM.HeadStage.AxisX) )
                     m_headxComplete = true;
                  if( (m_rtManagerAFM.HeadStage.AxisY != null) && (axis == m_rtManagerAFM.HeadStage.AxisY) )
                     m_headyComplete = true;
               }
               if ((m_rtManagerAFM.HasOpticalFocus) && (axis == m_rtManagerAFM.OpticalFocus))
                  m_opticsComplete = true;

                if (m_xComplete && m_yComplete && m_zComplete && m_headxComplete && m_headyComplete && m_opticsComplete)
                {
                    // Clearing the flag here also lets the meter thread finish its last pass and
                    // exit.
                    m_initializing = false;
                    m_btnOK.Visible = true;
                    m_btnInitialize.Visible = false;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only on VESTA hardware. Declining undoes what the Initialize click
        /// set up (run flag and buttons), though the return-to-position checkbox stays disabled.
        /// Accepting resets the stage on the UI thread, then hands the homing to worker threads.
        /// </summary>
        private void StartInit()
        {
          bool bValid = true;

          if (m_rtManagerAFM.Hardware.System == SystemConfig.VESTA)
          {
            string message;
            message = "All motors will retract to limits.";
            message += "\n\nPlease ensure that optics arm is moved away\nfrom Vesta head before initializing";
            bValid = (Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, message,
            "Ready to Initialize?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK);
          }

          if (bValid)
          {
            m_lblXStatus.Text = "Resetting";
            m_lblYStatus.Text = "Resetting";
            m_lblZStatus.Text = "Resetting";
            m_lblHeadXStatus.Text = "Resetting";
            m_lblHeadYStatus.Text = "Resetting";
            m_lblOpticsStatus.Text = "Resetting";
            // Forces the "Resetting" text to paint now, because Reset below blocks the UI thread
            // and no paint messages are handled until it returns.
            Update();

            Cursor = Cursors.WaitCursor;
            // InitStageEnabled is switched on before the reset and is switched off again only by
            // OK or Abort.
            m_rtManagerAFM.Controller.InitStageEnabled = true;
            m_stage.Reset();
            Cursor = Cursors.Arrow;

            StartInitThreads();

            // Blocks the UI thread for half a second after the threads start, so Abort becomes
            // clickable only after that delay.
            Thread.Sleep(500);

            m_btnCancel.Enabled = true;
          }
          else
          {
            m_initializing = false;
            m_btnOK.Visible = false;
            m_btnInitialize.Visible = true;
            m_btnInitialize.Enabled = true;
          }
        }
        #endregion

        #region THREADS
        /// <summary>
        /// Starts the meter first so positions update from the moment homing begins. Every thread
        /// is a background thread, so none of them keeps the process alive if the dialog's owner
        /// exits.
        /// </summary>
        private void StartInitThreads()
        {
            m_meterThread = new Thread(MeterThread);
            m_meterThread.IsBackground = true;
            m_meterThread.Name = "Initialize Axis Meter";
            m_meterThread.Start();
            
            if (m_rtManagerAFM.Stage.AxisX != null)
            {
                m_initializeThreadX = new Thread(InitializeThreadX);
                m_initializeThreadX.IsBackground = true;
                m_initializeThreadX.Name = "Initialize X Axis";
                m_initializeThreadX.Start();
            }
            if (m_rtManagerAFM.Stage.AxisY != null)
            {
                m_initializeThreadY = new Thread(InitializeThreadY);
                m_initializeThreadY.IsBackground = true;
                m_initializeThreadY.Name = "Initialize Y Axis";
                m_initializeThreadY.Start();
            }
            if (m_rtManagerAFM.Stage.AxisZ != null)
            {
                m_initializeThreadZ = new Thread(InitializeThreadZ);
                m_initializeThreadZ.IsBackground = true;
                m_initializeThreadZ.Name = "Initialize Z Axis";
                m_initializeThreadZ.Start();
            }

            // Each head flag is cleared only when its thread is started, so AxisComplete waits
            // only for head axes that exist.
            if (m_rtManagerAFM.HasHeadStage)
            {
               if( m_rtManagerAFM.HeadStage.AxisX != null)
               {
                  m_headxComplete = false;
                  m_initializeThreadHeadX = new Thread( InitializeThreadHeadX );
                  m_initializeThreadHeadX.IsBackground = true;
                  m_initializeThreadHeadX.Name = "Initialize HeadX Axis";
                  m_initializeThreadHeadX.Start();
               }
               if (m_rtManagerAFM.HeadStage.AxisY != null)
               {
                  m_headyComplete = false;
                  m_initializeThreadHeadY = new Thread( InitializeThreadHeadY );
                  m_initializeThreadHeadY.IsBackground = true;
                  m_initializeThreadHeadY.Name = "Initialize HeadY Axis";
                  m_initializeThreadHeadY.Start();
               }
            }
            
            if (m_rtManagerAFM.HasOpticalFocus && (rtDirector.NanoIR.IsMirage == false) )
            {
               m_opticsComplete = false;
               m_initializeThreadOptics = new Thread(new ThreadStart(InitializeThreadOptics));
               m_initializeThreadOptics.IsBackground = true;
               m_initializeThreadOptics.Name = "Initialize Optical Focus";
               m_initializeThreadOptics.Start();
            }
        }

        /// <summary>
        /// Waits in 200 ms steps until Z is done, and returns quietly if the run is cancelled
        /// meanwhile. On a combined XY stage this thread homes both X and Y, and the Y thread does
        /// nothing further.
        /// </summary>
        private void InitializeThreadX()
        {
            m_stage.AxisX.Status = "Waiting...";
            while (m_zComplete == false)
            {
                if (!m_initializing)
                    return;
                Thread.Sleep(200);
            }
            if (m_stage.HasStageXY)
            {
                // The checkbox is read from this worker thread after Z finishes. The user cannot
                // change it by then, because the Initialize click already disabled it.
                if (m_cbReturnToSavedPosition.Checked)
                {
                    m_stage.AxisX.HomePosition = m_savedXPosition;
                    m_stage.AxisY.HomePosition = m_savedYPosition;
                }
                InitializeThreadXY(m_stage.StageXY, m_lblXStatus, m_lblYStatus);
                return;
            }
            if (m_cbReturnToSavedPosition.Checked)
            {
                m_stage.AxisX.HomePosition = m_savedXPosition;
            }
            InitializeThread(m_stage.AxisX, m_lblXLocation, m_lblXStatus);
        }

        /// <summary>
        /// Mirrors the X thread's wait on Z. It initializes Y itself only when there is no combined
        /// XY stage.
        /// </summary>
        private void InitializeThreadY()
        {
            m_stage.AxisY.Status = "Waiting...";
            while (m_zComplete == false)
            {
                if (!m_initializing)
                    return;
                Thread.Sleep(200);
            }
            // If disabled, then let X thread (which is also Y stage) do the work
            if (!m_stage.HasStageXY)
            {
                if (m_cbReturnToSavedPosition.Checked)
                {
                    m_stage.AxisY.HomePosition = m_savedYPosition;
                }
                InitializeThread(m_stage.AxisY, m_lblYLocation, m_lblYStatus);
            }
        }

        /// <summary>
        /// Drives the combined stage with one Initialize call and copies its single status to both
        /// labels. X and Y are reported complete even after an exception, so a failed XY stage
        /// still lets the dialog reach OK, with "Error" showing.
        /// </summary>
        private void InitializeThreadXY(IXYStage stage, Label lblStatusX, Label lblStatusY)
        {
            UpdateLabel(lblStatusX, "Initializing");
            UpdateLabel(lblStatusY, "Initializing");
            try
            {
                stage.Initialize();
                UpdateLabel(lblStatusX, stage.Status);
                UpdateLabel(lblStatusY, stage.Status);
            }
            catch (Exception ex)
            {
                UpdateLabel(lblStatusX, "Error");
                UpdateLabel(lblStatusY, "Error");
                Console.WriteLine( ex.Message );
            }
            AxisComplete(m_stage.AxisX);
            AxisComplete(m_stage.AxisY);
            return;
        }

        /// <summary>
        /// With DefeatInit set, Z skips its homing routine: it is configured, set to top speed and
        /// driven to RangeMax, and the thread polls every 100 ms until motion ends.
        /// </summary>
        private void InitializeThreadZ()
        {
            if (rtDirector.AFM.StageConfig.Z.Hardware.DefeatInit)
            {
                // Just drive Z all the way down
                m_stage.AxisZ.Status = "Drive to limit";
                m_stage.AxisZ.Configure();
                m_stage.AxisZ.SetVelocity(m_stage.AxisZ.SpeedMax);
                m_stage.AxisZ.MoveAbsolute(m_stage.AxisZ.RangeMax);
                while (m_stage.AxisZ.IsMoving())
                {
                    // On cancel Z is stopped and AxisComplete is not called. The X, Y and head
                    // threads waiting on Z then see m_initializing false at their next poll and
                    // exit.
                    if (!m_initializing)
                    {
                        m_stage.AxisZ.Stop();
                        m_stage.AxisZ.Status = "Initialize canceled";
                        return;
                    }
                    Thread.Sleep(100);
                }
                m_stage.AxisZ.Status = "Ready";
                AxisComplete(m_stage.AxisZ);
                return;
            }
            else
            {
                // Use standard Z initialization routine
                InitializeThread(m_stage.AxisZ, m_lblZLocation, m_lblZStatus);
                return;
            }
        }

        /// <summary>
        /// Bails out with "Undefined" when the head stage or its X axis is missing. Otherwise it
        /// waits for Z like the main X and Y threads, then homes in place rather than to limits.
        /// </summary>
        private void InitializeThreadHeadX()
        {
           if ((m_rtManagerAFM.HasHeadStage == false) || (m_rtManagerAFM.HeadStage.AxisX == null))
            {
                // do not do anything!
                m_lblHeadXStatus.Text = "Undefined";
                return;
            }

            m_rtManagerAFM.HeadStage.AxisX.Status = "Waiting...";
            while (m_zComplete == false)
            {
                if (!m_initializing)
                    return;
                Thread.Sleep(200);
            }
            InitializeHeadAxisThread(m_rtManagerAFM.HeadStage.AxisX, m_lblHeadXLocation, m_lblHeadXStatus);
        }

        private void InitializeThreadHeadY()
        {
           if ((m_rtManagerAFM.HasHeadStage == false) || (m_rtManagerAFM.HeadStage.AxisY == null))
            {
                // do not do anything!
                m_lblHeadYStatus.Text = "Undefined";
                return;
            }
            
            m_rtManagerAFM.HeadStage.AxisY.Status = "Waiting...";
            while (m_zComplete == false)
            {
                if (!m_initializing)
                    return;
                Thread.Sleep(200);
            }
            InitializeHeadAxisThread(m_rtManagerAFM.HeadStage.AxisY, m_lblHeadYLocation, m_lblHeadYStatus);
        }

        /// <summary>
        /// Unlike the other axes, optics does not wait for Z and homes at the same time as it.
        /// </summary>
        private void InitializeThreadOptics()
        {
            InitializeThread(m_rtManagerAFM.OpticalFocus, m_lblOpticsLocation, m_lblOpticsStatus);
        }

        /// <summary>
        /// Shared homing routine for a single axis. A thrown exception is recorded as the axis
        /// status "Error", the finally block publishes whatever status the axis ends with, and
        /// AxisComplete is always reached, so failure still counts toward completion.
        /// </summary>
        private void InitializeThread(StageAxis axis, Label lblLocation, Label lblStatus)
        {
            UpdateLabel(lblStatus, "Initializing");
            try
            {
                axis.Initialize();
            }
            catch (Exception ex) 
            {
                axis.Status = "Error";
                Console.WriteLine( ex.Message );
            }
            finally
            {
                UpdateLabel(lblStatus, axis.Status);
            }
            AxisComplete(axis);
        }

        /// <summary>
        /// Same pattern as InitializeThread, but it uses InitializeInPlace, and on failure it
        /// writes "Error" only to the label, leaving the axis's own Status untouched.
        /// </summary>
        private void InitializeHeadAxisThread(StageAxis axis, Label lblLocation, Label lblStatus)
        {
            UpdateLabel(lblStatus, "Initializing");
            try
            {
               axis.InitializeInPlace();
               UpdateLabel(lblStatus, axis.Status);
            }
            catch (Exception ex)
            {
               UpdateLabel(lblStatus, "Error");
               Console.WriteLine(ex.Message);
            }
            AxisComplete(axis);
        }

        /// <summary>
        /// Refreshes every present axis about every 20 ms. The loop body always runs at least once
        /// and stops after the first pass that ends with m_initializing false, so the labels get
        /// one more update near the moment homing ends.
        /// </summary>
        private void MeterThread()
        {
            try
            {
               bool bLastOne = false;
                while (m_initializing || !bLastOne)
                {
                    if (m_rtManagerAFM.Stage.AxisX != null)
                    {
                        // Positions are scaled by 1e-6 before formatting, e.g. a reading of 2500
                        // is stored as 0.0025 with one significant digit.
                        m_stagePosVal.Value = m_stage.GetPositionX() * 1e-6;
                        UpdateLabel(m_lblXLocation, m_stagePosVal.String);
                        UpdateLabel(m_lblXStatus, m_stage.AxisX.Status);
                    }
                    if (m_rtManagerAFM.Stage.AxisY != null)
                    {
                        m_stagePosVal.Value = m_stage.GetPositionY() * 1e-6;
                        UpdateLabel(m_lblYLocation, m_stagePosVal.String);
                        UpdateLabel(m_lblYStatus, m_stage.AxisY.Status);
                    }
                    if (m_rtManagerAFM.Stage.AxisZ != null)
                    {
                        m_stagePosVal.Value = m_stage.GetPositionZ() * 1e-6;
                        UpdateLabel(m_lblZLocation, m_stagePosVal.String);
                        UpdateLabel(m_lblZStatus, m_stage.AxisZ.Status);
                    }
                    if (m_rtManagerAFM.HasHeadStage && (m_rtManagerAFM.HeadStage.AxisX != null) )
                    {
                        m_stagePosVal.Value = m_rtManagerAFM.HeadStage.GetPositionX() * 1e-6;
                        UpdateLabel(m_lblHeadXLocation, m_stagePosVal.String);
                        UpdateLabel(m_lblHeadXStatus, m_rtManagerAFM.HeadStage.AxisX.Status);
                    }
                    if (m_rtManagerAFM.HasHeadStage && (m_rtManagerAFM.HeadStage.AxisY != null) )
                    {
                        m_stagePosVal.Value = m_rtManagerAFM.HeadStage.GetPositionY() * 1e-6;
                        UpdateLabel(m_lblHeadYLocation, m_stagePosVal.String);
                        UpdateLabel(m_lblHeadYStatus, m_rtManagerAFM.HeadStage.AxisY.Status);
                    }

                    // Optics gets only its location refreshed here. Its status label changes only
                    // through InitializeThread and the StartInit reset text.
                    if (m_rtManagerAFM.HasOpticalFocus)
                    {
                        m_stagePosVal.Value = m_rtManagerAFM.OpticalFocus.GetPosition() * 1e-6;
                        UpdateLabel(m_lblOpticsLocation, m_stagePosVal.String);
                    }
                    bLastOne = !m_initializing;
                    Thread.Sleep(20);
                }
            }
            catch (Exception ex)
            {
               // Any exception ends the meter thread for the rest of the run after reporting it,
               // and the labels freeze at their last values.
               Program.ShowErrorMessage( ex, "Serious Error" );
            }
        }
        #endregion

        #region CONTROL EVENTS
        /// <summary>
        /// Load fires once per form instance. Because OK and Abort hide the form instead of closing
        /// it, showing it again does not rerun this reset. Abort resets the buttons itself for that
        /// reason.
        /// </summary>
        private void InitializeStageForm_Load(object sender, System.EventArgs e)
        {
            m_btnOK.Visible = false;
            m_btnInitialize.Visible = true;
            m_btnInitialize.Enabled = true;
            m_btnCancel.Enabled = false;
            
            m_lblXStatus.Text = "Idle";
            m_lblYStatus.Text = "Idle";
            m_lblZStatus.Text = "Idle";
            m_lblHeadXStatus.Text = "Idle";
            m_lblHeadYStatus.Text = "Idle";
            m_lblOpticsStatus.Text = "Idle";
        }
        
        /// <summary>
        /// Ignored while a run is active. The flags are prepared and m_initializing is set before
        /// StartInit, so threads started there see a consistent state from their first check.
        /// </summary>
        private void m_btnInitialize_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!m_initializing)
                {
                    m_cbReturnToSavedPosition.Enabled = false;
                    m_btnInitialize.Enabled = false;
                    m_xComplete = (m_stage.AxisX == null); // force true if no stage
                    m_yComplete = (m_stage.AxisY == null); // force true if no stage
                    m_zComplete = (m_stage.AxisZ == null); // force true if no stage
                    m_initializing = true;
                    StartInit();

                }
            }
            catch (Exception ex) 
            {
                Program.ShowErrorMessage( ex, "Error" );
            }
        }

        /// <summary>
        /// Clears the run flag first so that any thread still polling stops. It then cancels
        /// initialization and stops all stages and optics, and hides the form with OK. An error
        /// here is reported but still ends the dialog with OK.
        /// </summary>
        private void m_btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_initializing = false;
                m_stage.CancelInitializeX();
                m_stage.CancelInitializeY();
                m_stage.CancelInitializeZ();
                m_stage.Stop();
                
                if (m_rtManagerAFM.HasHeadStage)
                {
                    m_rtManagerAFM.HeadStage.CancelInitializeX();
                    m_rtManagerAFM.HeadStage.CancelInitializeY();
                    m_rtManagerAFM.HeadStage.CancelInitializeZ();
                    m_rtManagerAFM.HeadStage.Stop();
                }
                if (m_rtManagerAFM.HasOpticalFocus)
                {
                    m_rtManagerAFM.OpticalFocus.Stop();
                }

                m_rtManagerAFM.Controller.InitStageEnabled = false;
                DialogResult = DialogResult.OK;
                this.Hide();
            }
            catch (Exception ex) 
            {
                Program.ShowErrorMessage( ex, "Error" );
                DialogResult = DialogResult.OK;
                this.Hide();
            }
        }

        /// <summary>
        /// Does everything OK does and also disables every present axis. It then restores the
        /// Initialize state of the buttons so a reshown dialog can start again, and hides the form
        /// with Cancel even if an exception is thrown.
        /// </summary>
        private void m_btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_stage.CancelInitializeX();
                m_stage.CancelInitializeY();
                m_stage.CancelInitializeZ();
                m_stage.Stop();
                
                if (m_rtManagerAFM.HasHeadStage)
                {
                    m_rtManagerAFM.HeadStage.CancelInitializeX();
                    m_rtManagerAFM.HeadStage.CancelInitializeY();
                    m_rtManagerAFM.HeadStage.CancelInitializeZ();
                    m_rtManagerAFM.HeadStage.Stop();
                }
                if (m_rtManagerAFM.HasOpticalFocus)
                {
                    m_rtManagerAFM.OpticalFocus.Stop();
                }

               if (m_stage != null)
               {
                  if (m_stage.AxisX != null)
                     m_stage.AxisX.Disable();
                  if (m_stage.AxisY != null)
                     m_stage.AxisY.Disable();
                  if (m_stage.AxisZ != null)
                     m_stage.AxisZ.Disable();
               }

               if (m_rtManagerAFM.HasHeadStage)
               {
                  if ( (m_rtManagerAFM.HeadStage.AxisX != null) )
                     m_rtManagerAFM.HeadStage.AxisX.Disable();
                  if ((m_rtManagerAFM.HeadStage.AxisY != null) )
                     m_rtManagerAFM.HeadStage.AxisY.Disable();
                  if ((m_rtManagerAFM.HeadStage.AxisZ != null))
                     m_rtManagerAFM.HeadStage.AxisZ.Disable();
               }
               
               if (m_rtManagerAFM.HasOpticalFocus && m_rtManagerAFM.OpticalFocus != null)
               {
                  m_rtManagerAFM.OpticalFocus.Disable();
               }
               
               m_initializing = false;
               
               m_rtManagerAFM.Controller.InitStageEnabled = false;
               
               m_btnOK.Visible = false;
               m_btnInitialize.Visible = true;
               m_btnInitialize.Enabled = true;
               m_btnCancel.Enabled = false;

               DialogResult = DialogResult.Cancel;
               this.Hide();
            }
            catch (Exception ex) 
            {
                Program.ShowErrorMessage( ex, "Error" );
                DialogResult = DialogResult.Cancel;
                this.Hide();
            }
        }
        #endregion

        private void InitializeStageForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C performs the full abort, including disabling the axes, but then overwrites
            // the Cancel result with OK, so the caller sees OK.
            if (e.Control && e.KeyCode == Keys.C)
            {
                m_btnCancel_Click(null, null);
                DialogResult = DialogResult.OK;
                this.Hide();
            }
        }
        /// <summary>
        /// Forwards to the form handler so Ctrl+C works while this button has focus.
        /// </summary>
        private void m_btnOK_KeyDown(object sender, KeyEventArgs e)
        {
            InitializeStageForm_KeyDown(sender, e);
        }

        private void m_btnInitialize_KeyDown(object sender, KeyEventArgs e)
        {
            InitializeStageForm_KeyDown(sender, e);
        }
   }

    
}
