using System.Threading;
using System.Windows.Forms;

using Lorvovia;
using Lorvovia.Stage;
using Lorvovia.Ir6455Usb;
using Lorvovia.AXD;
using nanoTA6711Serial;


namespace AnalysisStudio.Vesta
{
    /// <summary>
    /// Implements functionality for engaging tip with the sample in NanoTA2 system.
    /// </summary>
    class nanoTAEngage
    {

        //Control Gains for Engage
        public double m_iGain = 1.0; //Int Gain
        public double m_pGain = 1.0; //Prop. Gain
        
        public double m_setpointStartDelta = 2.0; //voltage above defl start engage with
        public double m_triggerThreshold = 6.0; //Point at which engage is considered to have taken place
        public double m_setpoint;
        public double m_stepSize = 2.0;
        public double m_settleTime = 2000; //Time after hitting target voltage before we begin scanning
        public double m_engageSpeed = 2000; //z velocity in um/s while engaging
        public double m_withdrawHeight = 1000.0; // Distance in um to withdraw after completing current scan
        public double m_withdrawSpeed = 2000; //speed in um/s
        public double m_restoreSpeed = 100; //speed in um/s
        public double m_zLimit ; //+MZLIMIT or -MZLIMIT should be set depending on which limit would crash the tip first
        public double m_zBacklashAdjust = 5; //microns z moves down and then up by this much to compensate backlash when starting a scan. Negative values will cause the reverse
        public bool m_scanWithZFeedback;
        public double m_minSum = 0.5; //min sum for engage to complete
        public bool m_minSumEnabled = true;

        public double m_piezoZero = 2.4;

        public bool m_keepWithdrawn; // Used to beging scanning when tip is well electrically engaged but mechanically dis-engaged.
        public double m_keepWithdrawnDelta; // value added to DEFL_START when engaging with tip mechanically withdrawn.

        public string m_lastMessage = "";

        private bool m_cancelEngage;

        AnalysisStudio.NanoTA.ManagerRealTimeNanoTA m_rtManagerNanoTA;
        AnalysisStudio.AFM.ManagerRealTimeAFM m_rtManagerAFM;
        StagePositioner m_stageMgr;

        public nanoTAEngage(AnalysisStudio.NanoTA.ManagerRealTimeNanoTA rtManagerNanoTA, AnalysisStudio.AFM.ManagerRealTimeAFM rtManagerAFM)
        {
            m_rtManagerNanoTA = rtManagerNanoTA;
            m_rtManagerAFM = rtManagerAFM;
            m_stageMgr = rtManagerAFM.Stage;
        }

        private float SampleDataSignal(string ds)
        {
            return (float)m_rtManagerNanoTA.HardwareInterface.SampleDataSignal(ds);
        }

        public void SetPiezoVoltage(double voltage)
        {
            // Feedback runs for 100 ms against the new setpoint and is then switched off, so the
            // result stays fixed without feedback.
            DisableFeedback();
            SetSetpoint(voltage);
            EnableFeedback();
            Thread.Sleep(100);
            DisableFeedback();
        }

        public void SetSampleRate(double rate)
        {           
            m_rtManagerNanoTA.HardwareInterface.SetRampResolution((int)rate);
        }

        public void SetSetpoint(double setpoint)
        {
            //find proper value for output depending on input amplifier gain
            double setpoint_out = (int)(((setpoint) / 10.0) * 65536);

            // The value is clamped to ±65536, which corresponds to ±10 V. For example, 2.0 V gives
            // (int)(0.2 × 65536) = 13107.
            if (setpoint_out > 65536)
                setpoint_out = 65536;
            else if (setpoint_out < -65536)
                setpoint_out = -65536;

            m_rtManagerNanoTA.HardwareInterface.SetSetpoint((float)setpoint_out, Feedback.AFM);
        }

        public void EnableFeedback()
        {
            m_rtManagerNanoTA.HardwareInterface.SetFeedbackMode(FeedbackModes.ac, Feedback.AFM);
        }

        public void DisableFeedback()
        {
            m_rtManagerNanoTA.HardwareInterface.SetFeedbackMode(FeedbackModes.off, Feedback.AFM);
        }

        public Lorvovia.Stage.StagePositioner Stage
        {
            set { m_stageMgr = value; }
        }


        public bool Engage()
        {  
            if (m_rtManagerNanoTA.IsInitialized())
            {   
                string deflection = "Vdef";
                string trigger = "FbOut2";
                float defl, startdef;
                float zpos;

                m_cancelEngage = false;

                SetSampleRate(10000); 

                SetPiezoVoltage(0);

                //set point deflection where we start
                defl = SampleDataSignal(deflection);

                if (m_keepWithdrawn)
                {
                    // This reuses the delta measured by the last full engage. CancelEngage clears
                    // m_keepWithdrawn, which forces that measurement to be taken again.
                    m_setpoint = defl + m_keepWithdrawnDelta + m_setpointStartDelta;
                }
                else
                {
                    SetPiezoVoltage(m_triggerThreshold);

                    //move to trigger voltage
                    startdef = SampleDataSignal(deflection);
                    // For example, a deflection of 3.0 at the trigger voltage with the default
                    // delta of 2.0 gives a setpoint of 5.0.
                    m_setpoint = startdef + m_setpointStartDelta;

                    //deflection diff between dsp unit setting (trigger) and voltage where we start
                    m_keepWithdrawnDelta = startdef - defl;
                }

                //we start here
                SetSetpoint(m_setpoint);
                
                EnableFeedback();
                Thread.Sleep(100);

                //move in until trigger deflection is reached
                zpos = SampleDataSignal(trigger);
                
                // Z steps down by m_stepSize every 10 ms until FbOut2 falls to m_triggerThreshold.
                // A cancel, low sum, negative Z reading or Z at m_zLimit ends the engage with
                // m_lastMessage set.
                while (zpos > m_triggerThreshold)
                {
                    if (m_cancelEngage)
                    {
                        m_lastMessage = "Engage Canceled";
                        return false;
                    }

                    if (m_minSumEnabled)
                    {
                        float sum = SampleDataSignal("Sum");

                        if (sum < m_minSum)
                        {
                            m_lastMessage = "No sum signal";
                            return false;
                        }
                    }

                    double z = m_stageMgr.GetPositionZ();

                    if (z < 0)
                    {
                        m_lastMessage = "Z motor returned an error";
                        return false;
                    }

                    if (z <= m_zLimit)
                    {
                        m_lastMessage = "Limit reached";
                        return false;
                    }

                    m_stageMgr.MoveRelativeZ(-m_stepSize);
                    Thread.Sleep(10);                                    
                    zpos = SampleDataSignal(trigger);
                }

                // After stepping down, Z moves back by m_zBacklashAdjust. This is skipped when
                // engaging mechanically withdrawn.
                if (m_zBacklashAdjust != 0 && !m_keepWithdrawn)
                {
                    m_stageMgr.MoveRelativeZ((double)m_zBacklashAdjust);

                    while (m_stageMgr.IsMovingZ()) ;
                }

                // The settle time is waited out in 10 ms slices so that a cancel is noticed. The
                // default of 2000 gives 200 sleeps; a value below 10 skips the wait.
                for (double i = 10; i <= m_settleTime; i += 10)
                {
                    if (m_cancelEngage)
                    {
                        m_lastMessage = "Engage Canceled";
                        return false;
                    }

                    Thread.Sleep(10);
                }

                if (!m_scanWithZFeedback)
                {
                    DisableFeedback();
                }

                if (m_cancelEngage)
                {
                    m_lastMessage = "Engage Canceled";
                    return false;
                }

                return true;
            }

            return false;

        }

        public bool Withdraw()
        {
            //this function only handles mechanical withdraw. 
            //once mechanically withdrawn piezo needs to go back to piezo_zero before feedback is disabled.
            //this is to eliminate the visible surface flash that happens when feedback was disable while 
            //piezo is holding a non-zero offset

            m_cancelEngage = true;
            // Setting m_cancelEngage first ends a running Engage loop. The piezo is zeroed before
            // Z moves.
            SetPiezoVoltage(0);

            bool result = true;

            // When keepWithdrawn is set, only the piezo is zeroed and the result is always true.
            if (!m_keepWithdrawn)
            {
                if (m_withdrawHeight != 0)
                {
                    //set speed for withdraw
                    m_stageMgr.SetVelocityZ(m_withdrawSpeed);
                    result = m_stageMgr.MoveRelativeZ(m_withdrawHeight);

                    while (m_stageMgr.IsMovingZ())
                    {
                        Thread.Sleep(5);
                    }

                    // The restore speed stays set on Z for any moves that follow the withdraw.
                    m_stageMgr.SetVelocityZ(m_restoreSpeed);                 
                }

                SetPiezoVoltage(m_piezoZero);
            }

            return result;

        }

        public void CancelEngage()
        {
            m_cancelEngage = true;
            // Clearing this makes the next Engage run the full trigger sequence and measure
            // m_keepWithdrawnDelta again.
            m_keepWithdrawn = false;
        }
    }
}
