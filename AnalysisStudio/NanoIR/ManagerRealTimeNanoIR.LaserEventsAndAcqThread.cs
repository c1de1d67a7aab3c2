using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.InteropServices;


using Xceed.Wpf.Toolkit;

using Lorvovia;
using Lorvovia.Exceptions;
using Lorvovia.IIC;
using Lorvovia.Config;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Plot;
using Lorvovia.PlugIns;
using Lorvovia.Stage;

using AnalysisStudio.AFM;
using AnalysisStudio.Hardware;
using AnalysisStudio.Actuators;
using AnalysisStudio.Controls;
using AnalysisStudio.Document;
using AnalysisStudio.Document.Calibration;
using AnalysisStudio.Hyperspectral;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.DAQmx;
using NationalInstruments.Analysis.Dsp;

using Lorvovia.Ir6455Usb;
using System.Windows.Interop;
using Lorvovia.Logger;
using System.Diagnostics.Tracing;
using Aerotech.Ensemble;

#if UPDATE_LORVOVIA_REF_COMMENTS
using Lorvovia.Plugins;
#else 
using Lorvovia.PlugIns.Analysis;
#endif

namespace AnalysisStudio.NanoIR
{
    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, IHyperProvider
    {
        #region Laser

        private void DeinitializeAlignmentLaser()
        {
            try
            {
                AlignmentLaser.TurnOff();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("Unable to turn the Alignment Laser off", ex));
            }
        }
                
        public void TurnOffAlignmentLaser(WaitHandle cxEvent = null, Action<Boolean, Exception> callback = null)
        {
            if (null == callback)
            {
                try
                {
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    var errors = new List<Exception>();
                    try { StopAlignLaserTimer(); }
                    catch (Exception ex) { errors.Add(new Exception("Timer error.", ex)); }
                    if (null != AlignmentLaser)
                    {
                        AlignmentLaser.TurnOff();
                    }
                    rtDirector.Actuators.IRSetFlippers(IRLaser, null, cxEvent);
                    if (AlignLaserOn)
                    {
                        AlignLaserOn = false;
                        AlignmentLaserStoppedNotify();
                    }
                }
                catch (Exception ex) { throw new Exception("'StopAlignmentLaser' error.", ex); }
            }
            else if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                Exception exception = null;
                try { TurnOffAlignmentLaser(cxEvent); }
                catch (Exception ex) { exception = ex; }
                finally { try { callback.Invoke(AlignLaserOn, exception); } catch (Exception ex) { Program.ShowErrorMessage(ex); } }
            }))
            {
                throw new Exception("Insufficient system resources.");
            }
        }
        public void TurnOnAlignmentLaser(Boolean moveBeamPath = true, WaitHandle cxEvent = null, Action<Boolean, Exception> callback = null)
        {
            if (null == callback)
            {
                try
                {
                    if (moveBeamPath && AlignmentLaser.Enabled)
                    {
                        rtDirector.Actuators.MoveToAlignLaserPosition(cxEvent);
                    }
                    AlignmentLaser.TurnOn();
                    if (!AlignLaserOn)
                    {
                        AlignLaserOn = true;
                        AlignmentLaserStartedNotify();
                    }
                    StartAlignLaserTimer();
                }
                catch (Exception ex) { throw new Exception("'StartAlignmentLaser' error.", ex); }
            }
            else if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                Exception exception = null;
                try { TurnOnAlignmentLaser(moveBeamPath, cxEvent, null); }
                catch (Exception ex) { exception = ex; }
                finally { try { callback.Invoke(AlignLaserOn, exception); } catch (Exception ex) { Program.ShowErrorMessage(ex); } }
            }))
            {
                throw new Exception("Insufficient system resources.");
            }
        }

        void IR_DivertBeam(object sender, IRLaserBeamSafetyEventArgs e)
        {
            if (e.IsSafeOperation)
            {
                rtDirector.Actuators.IRSetFlippers(IRLaser, null, cxEvent);
            }
            else
            {
                rtDirector.Actuators.IRSetFlippersToAlignLaser(cxEvent);
            }
        }

        #endregion

        #region Alignment Laser Operational Code

        public void m_controlPanelAFM_PreStageInit()
        {
            m_tempFocusPos = -1;

            if (Lorvovia.Config.ConfigFile<ConfigFileHardware>.Config.System == SystemConfig.NANOIR &&
                IR6455 != null && rtDirector.Actuators.IRHasFocus)
            {
                m_tempFocusPos = rtDirector.Actuators.IRFocusHome();
            }
        }

        public void m_controlPanelAFM_PostStageInit()
        {
            if (m_tempFocusPos <= 0)
                return;

            if (Lorvovia.Config.ConfigFile<ConfigFileHardware>.Config.System == SystemConfig.NANOIR &&
                IR6455 != null && rtDirector.Actuators.IRHasFocus)
            {
                rtDirector.Actuators.IRFocusRestorePosition(m_tempFocusPos);
            }

            m_tempFocusPos = -1;
        }

       
        void InitAlignLaserTimer()
        {
            m_alignLaserTimer.Stop();
            m_alignLaserTimer.Tick += new EventHandler(m_alignLaserTimer_Tick);
        }

        void StartAlignLaserTimer()
        {
            m_alignLaserTimer.Stop();
            if (0 < IR6455Config.AlignLaserTimeoutMsec)
            {
                m_alignLaserTimer.Interval = IR6455Config.AlignLaserTimeoutMsec;
                m_alignLaserTimer.Start();
            }
        }

        void StopAlignLaserTimer()
        {
            m_alignLaserTimer.Stop();
        }

        void m_alignLaserTimer_Tick(object sender, EventArgs e)
        {
            TurnOffAlignmentLaser();
        }

        #endregion

        #region nanoIR Acquisition Operational Code

        // Notice!!!!! BEGIN AND COMPLETE methods invoke DELEGATE methods !!!!!

        void DoIRACQBegin(double startWaveNumber, double endWaveNumber, int numPts)
        {
            if (Program.TheMainForm.InvokeRequired)
            {
                IRACQBeginHandler del = new IRACQBeginHandler(DoIRACQBegin);
                Program.TheMainForm.Invoke(del, new object[] { startWaveNumber, endWaveNumber, numPts });
                return;
            }

            if (IRACQBegin != null)
                IRACQBegin(startWaveNumber, endWaveNumber, numPts);
        }
        void DoIRACQComplete()
        {
            if (Program.TheMainForm.InvokeRequired)
            {
                ScanCompleteHandler del = new ScanCompleteHandler(DoIRACQComplete);
                Program.TheMainForm.Invoke(del, new object[] { });
                return;
            }

            if (rtDirector.Actuators.IRHasFocus && rtDirector.Actuators.Focus is IR6455LegacyFocusMotor)
                (rtDirector.Actuators.Focus as IR6455LegacyFocusMotor).SetHoldCurrent(0.0);

            ScanCompleteNotify();
        }

        public void DoIRACQCancelled()
        {
            if (Program.TheMainForm.InvokeRequired)
            {
                IRACQCancelledHandler del = new IRACQCancelledHandler(DoIRACQCancelled);
                Program.TheMainForm.Invoke(del, new object[] { });
                return;
            }

            if (rtDirector.Actuators.IRHasFocus && rtDirector.Actuators.Focus is IR6455LegacyFocusMotor)
                (rtDirector.Actuators.Focus as IR6455LegacyFocusMotor).SetHoldCurrent(0.0);

            if (IRACQCancelled != null)
                IRACQCancelled();
        }

        public void RxCoAvgerageDataNotify(CoAverageChannel channel, int curPt, double[] data, double wavenumber)
        {
            if (Program.TheMainForm.InvokeRequired)
            {
                Program.TheMainForm.Invoke(
                    new RxCoAverageDataHandler(RxCoAvgerageDataNotify),
                    new object[] { channel, curPt, data, wavenumber });
                return;
            }

            if (RxCoAverageData != null)
                RxCoAverageData(channel, curPt, data, wavenumber);
        }

        // Note!!!!! FIRE and USER methods !!!!!

        private void FireIRLaserStartedEvent()
        {
            if (Program.TheMainForm.InvokeRequired)
            {
                IRLaserStartedHandler del = new IRLaserStartedHandler(FireIRLaserStartedEvent);
                Program.TheMainForm.Invoke(del, new object[] { });
                return;
            }
            
            DigitalRelay.SetState(DigitalRelayFunction.LaserOn, DigitalRelayState.On);

            if (IRLaserStarted != null)
                IRLaserStarted();
        }

        private void IRLaserStoppedNotify()
        {
            try 
            {
                if (Program.TheMainForm.InvokeRequired)
                {
                    IRLaserStoppedHandler del = new IRLaserStoppedHandler(IRLaserStoppedNotify);
                    Program.TheMainForm.Invoke(del, new object[] { });
                    return;
                }
            } 
            catch {}

            DigitalRelay.SetState(DigitalRelayFunction.LaserOn, DigitalRelayState.Off);
            
            if (IRLaserStopped != null)
                IRLaserStopped();
        }

        private void FireIRLaserWavelengthChangedEvent(double invCm)
        {
            if (Program.TheMainForm.InvokeRequired)
            {
                Program.TheMainForm.Invoke(new IRLaserWavelengthChangedHandler(FireIRLaserWavelengthChangedEvent), new object[] { invCm });
                return;
            }
            
            if (IRLaserWavelengthChanged != null)
                IRLaserWavelengthChanged(invCm);
        }

        private void FireIRLaserErrorDetectedEvent(IRLaserErrorEventArgs e)
        {
            if (IRLaserErrorDetected != null)
            {
                IRLaserErrorDetected(this, e);
            }
        }

       
        public bool IRAcquiring { get; set; }
        public bool IRCollectingBackground { get; set; }
        public bool HRCoAvgTrigEnabled { get; set; }
        public bool IRUseStaticPolarizerPosition { get; set; }
        public double IRStaticPolarizerPosition { get; set; }
        public bool IRCalibratingMirror { get; set; }
        public bool IRFocusLaser { get; set; }
        public bool IRKeepRawData { get; set; }


        public double IRDeflGain
        {
            get { return m_irDeflGain; }
            set
            {
                m_irDeflGain = value;

                Program.WriteDebugToLog("IRDeflGain: IR6455.SetDeflGain");
                IR6455.SetDeflGain((float)value);
                Program.WriteDebugToLog("IRDeflGain: IR6455.SetDeflGain finished");
            }
        }

        public IRBackground IRBackground
        {
            get
            {
                return m_irBackground;
            }
            set
            {
                m_irBackground = value;
                if (m_irBackground != null)
                {
                    m_irSmoothBackground = m_irBackground.Duplicate(); 
                    m_smooth.Input.Clear();
                    m_smooth.Input.Add(new PlugInData1D(m_irSmoothBackground.Table));
                    m_smooth.Intensity = 7;
                    m_smooth.Do();
                    if (m_smooth.Output.Count > 0)
                    {
                        m_irSmoothBackground.Table = ((PlugInData1D)m_smooth.Output[0]).Data;
                    }
                }
                if (IRBackgroundChanged != null)
                    IRBackgroundChanged(m_irBackground);
            }
        }

        public bool IRPowerAcqEnabled { get { return false; } }
        public double Wavenumber
        {
            get
            {
                return _wavenumber;
            }
            set
            {
                // When setting the wavenumber apply filter by rounding the value to 6 points.
                double wn = Math.Round(value, 6);


                //Check if the given wavenumber is valid; if not use nearest valid one.
                bool isValidWavenumber = (LaserController == null || (IRLaser.ActiveStages == null) || rtDirector.NanoIR.LaserController.ValidWavenumber(wn));

                if (!isValidWavenumber)
                {
                    wn = rtDirector.NanoIR.IRLaser.ActiveStages
                       .SelectMany(item => new double[] { item.WavenumberRange.Min, item.WavenumberRange.Max })
                       .OrderBy(item => Math.Abs(wn - item))
                       .FirstOrDefault();
                }
                _wavenumber = wn;
            }
        }

        public double Power { get; set; }       
        public double RotaryPolarization { get; set; }
        public bool DutyCyclePrimacy { get; set; }
        public double DutyCycle { get; set; }
        public double PulseRate { get; set; }
        public double PulseWidth { get; set; }

        public double SearchLocation { get; private set; }
        public double SearchWidth { get; private set; }
        public bool BandPassEnabled { get; private set; }

        #endregion

        #region Methods
        public bool PowerMaximizerEnabled { get;  set; }

        public double PowerMaxizerReferenceWavenumber
        {
            get
            {
                return m_powerMaximizerRefWavenumber;
            }
            set
            {
                m_powerMaximizerRefWavenumber = value;
                m_powerMaximizerRefScale = 1.0d / m_irSmoothBackground.Scale(value);
            }
        }
        public double PowerMaximizerHysteresisThreshold { get; set; }

        public double GetAdjustedAttenuation(double atten, double wavenumber)
        {
            if (!IRCollectingBackground)
            {
                atten *= IRLaser.LaserCtrl.GetStagePowerScaleFactor(wavenumber);
                atten = Math.Min(atten, 1.0d);
            }
            if (!IRCollectingBackground && PowerMaximizerEnabled && m_irBackground != null)
            {
                // Ensure there still exists some attenuation
                atten = Math.Min(Math.Max(atten, PowerMaxizerAttenuation), atten * m_powerMaximizerRefScale * m_irSmoothBackground.Scale(wavenumber));

                bool hasAttenuator = rtDirector.Actuators.IRHasMeshAttenuator;
                bool hasEnabledMeshAttenuator = rtDirector.Actuators.IRMeshAttenuatorEnabled;
                if (hasAttenuator && hasEnabledMeshAttenuator)
                {
                    // Sync RTM Interpolated Atten with it discrete Atten
                    double roundAtten = rtDirector.Actuators.GetMeshAttenuatorNearestPower(atten);

                    /*
                     * Implement hysteresis with attenutator to prevent jitter.
                     * Only change attenuations if the normalized error exceeds a threshold.
                     * This guarantees that all things being equal, and maximizer on, 
                     * attenuator will not change.
                     */
                    IAttenuator atx = rtDirector.Actuators.MeshAttenuator;
                    var lastHighestPowerChoice = m_lastLaserPower;
                    var lastLowestPowerChoice = m_lastLaserPower;
                    foreach (var power in atx.Powers)
                    {
                        if (power > lastHighestPowerChoice) lastHighestPowerChoice = power;
                        if (power < lastLowestPowerChoice) lastLowestPowerChoice = power;
                    }
                    var closestPowerHigh = lastHighestPowerChoice;
                    var closestPowerLow = lastLowestPowerChoice;
                    foreach (var power in atx.Powers)
                    {
                        if (power > m_lastLaserPower && power < closestPowerHigh) closestPowerHigh = power;
                        if (power < m_lastLaserPower && power > closestPowerLow) closestPowerLow = power;
                    }

                    if (roundAtten > m_lastLaserPower)
                        atten = roundAtten;
                    else if (roundAtten < m_lastLaserPower)
                    {
                        double step1 = Math.Abs(m_lastLaserPower - closestPowerLow);
                        double step2 = Math.Abs(m_lastLaserPower - atten);
                        // This asssumes that power levels are unchanged.
                        if (step1 > 0 && ((step2 / step1) > PowerMaximizerHysteresisThreshold))
                            atten = roundAtten;
                        else
                            atten = m_lastLaserPower;
                    }
                }

                return atten;
            }
            else
            {
                return atten;
            }
        }

        void Dump()
        {
        }

        void IRCoAverageACQReset()
        {
            if (m_irAcqThread != null)
              irAcqThreadResetFlag = true;
        }


        void IRResetAveragers()
        {

            for (int i = 0; i < averager.Length; i++)
                averager[i].Reset();
        }

        public bool IsIRACQReset { get { return irAcqThreadResetFlag || !acqRun.WaitOne(0); } }

        void IRAcqThread()
        {
            try
            {
                Program.WriteDebugToLog("IRAcqThread: commencing");


                while (acqRun.WaitOne(0) && IR6455.IsConnected() && (DirectorOfRealtimeManagement.AcqMode.NuDMA != rtDirector.AcquisitionMode))
                {
                    List<CoAverageChannel> chnls = new List<CoAverageChannel>();

                    if (IRCalibratingMirror)
                        chnls.Add(IRCalibrateMirrorChannel);
                    else if (IRCollectingBackground)
                        chnls.Add(CoAverageChannel.Ch3CH);
                    else
                    {
                        chnls.Add(CoAverageChannel.Ch0CH);
                        if (!IRFocusLaser)
                            chnls.Add(CoAverageChannel.Ch1CH);

                        if (IRPowerAcqEnabled)
                            chnls.Add(CoAverageChannel.Ch3CH);
                    }
                    bool ringFFTCh1Hack = false;
                    if (chnls.Contains(CoAverageChannel.Ch1CH) && !ConfigFileIR6455.Config.EnableRingFFT)
                    {
                        chnls.Remove(CoAverageChannel.Ch1CH);
                        ringFFTCh1Hack = true;
                    }

                    bool dataOn = true;
                    foreach (CoAverageChannel chnl in chnls)
                        dataOn = dataOn && IR6455.FIFOSize(chnl) > 0;

                    if (dataOn)
                    {
                        bool ready = true;
                        foreach (CoAverageChannel chnl in chnls)
                        {
                            double[] data = PullCoAverageData(chnl);
                            if (data.Length > 0)
                                averager[(int)chnl].Push(data);
                            else
                                dataOn = false;

                            ready &= averager[(int)chnl].IsReady;
                        }

                        if (dataOn && !ready)
                        {
                            dataOn = false;
                            if (!IsIRACQReset)
                            {
                                if (IRCollectingBackground && HRCoAvgTrigEnabled)
                                    HRCoAvgTrigStart();
                                else
                                {
                                    Program.WriteDebugToLog("IRAcqThread: IR6455.ArmCoAverager");
                                    IR6455.ArmCoAverager();
                                }
                            }
                        }
                    }

                    bool halt = false;
                    if (dataOn)
                    {
                        foreach (CoAverageChannel chnl in chnls)
                        {
                            if (IRAcquiring && m_irCurPt >= 0 &&
                                !IRLaser.LaserCtrl.IsValidWavenumber(Wavenumber))
                            {
                                averager[(int)chnl].Reset();
                                m_fIRData[(int)chnl] = new double[0];
                            }
                            else
                            {
                                m_fIRData[(int)chnl] = averager[(int)chnl].Pull();
                            }
                            
                            if (!IsIRACQReset)
                            {
                                RxCoAvgerageDataNotify(chnl, m_irCurPt, m_fIRData[(int)chnl], Wavenumber);
                                if ((chnl == CoAverageChannel.Ch0CH) && ringFFTCh1Hack)
                                {
                                    m_fIRData[(int)CoAverageChannel.Ch1CH] = CalculateFFT(m_fIRData[(int)chnl]);
                                    RxCoAvgerageDataNotify(CoAverageChannel.Ch1CH, m_irCurPt, m_fIRData[(int)CoAverageChannel.Ch1CH], Wavenumber);
                                }
                            }

                            if(chnl == CoAverageChannel.Ch0CH){
                                LastDeflectionRingdown = m_fIRData[(int)chnl];
                            }
                            
                        }

                        if (IRAcquiring)
                        {
                            m_irCurPt++;
                            if (m_irCurPt < m_irNumPts)
                            {
                                if (m_irCurPt >= 0)
                                {
                                    double wavenumber = m_acquireConfig.GetWavenumberByIndex(m_irCurPt);

                                    bool invalidWavenumber = !(m_acquireConfig.IsWavenumberIncluded(wavenumber) &&
                                                               IRLaser.LaserCtrl.IsValidWavenumber(wavenumber));

                                    while (invalidWavenumber && m_irCurPt < m_irNumPts)
                                    {
                                        foreach (CoAverageChannel chnl in chnls)
                                            if (!IsIRACQReset)
                                                RxCoAvgerageDataNotify(chnl, m_irCurPt, new double[0], wavenumber);

                                        m_irCurPt++;
                                        wavenumber = m_acquireConfig.GetWavenumberByIndex(m_irCurPt);
                                        invalidWavenumber = !(m_acquireConfig.IsWavenumberIncluded(wavenumber) &&
                                                              IRLaser.LaserCtrl.IsValidWavenumber(wavenumber));
                                    }

                                    if (m_irCurPt >= m_irNumPts)
                                    {										
										halt = true;
									}
                                    else
                                    {
                                        double power = m_acquireConfig.GetPowerByIndex(m_irCurPt);

                                        if (!IRCollectingBackground){
                                            Program.WriteDebugToLog("IRAcqThread: IR6455.EnableFeedback");
                                            IR6455.EnableFeedback();
                                        }
                                        IRSetWavelength(wavenumber, power, RotaryPolarization, (Action<double, Exception>)null);
                                        Thread.Sleep((int)IR6455Config.SettleTime);
                                        if (!IRCollectingBackground){
                                            Program.WriteDebugToLog("IRAcqThread: IR6455.DisableFeedback");
                                            IR6455.DisableFeedback();
                                        }

                                        if (!IsIRACQReset)
                                        {
                                            if ((ConfigFileIR6455.Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.Trig2))
                                                || (ConfigFileIR6455.Config.LaserPulseSource.Equals(
                                                    ConfigFileIR6455.LaserPulse.Dac5)))
                                            {
                                                var tuneSettings = GetValidatedPulseTuneSettings();
                                                if (tuneSettings.AutoTune.Spectra.Enabled && !IRCollectingBackground)
                                                { try { RetunePulseRate(LaserStopRequested); } catch (Exception ex) { Program.ShowErrorMessage( new Exception( "Failed to tune laser pulse rate." , ex), "Pulse Tune Error"); } }                                                
                                            }
                                        }
                                        if (!IsIRACQReset)
                                        {
                                            if (IRCollectingBackground && HRCoAvgTrigEnabled)
                                                HRCoAvgTrigStart();
                                            else
                                            {
                                                Program.WriteDebugToLog("IRAcqThread: IR6455.ArmCoAverager");
                                                IR6455.ArmCoAverager();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (!IsIRACQReset)
                                    {
                                        if (IRCollectingBackground && HRCoAvgTrigEnabled)
                                            HRCoAvgTrigStart();
                                        else
                                        {
                                            Program.WriteDebugToLog("IRAcqThread: IR6455.ArmCoAverager");
                                            IR6455.ArmCoAverager();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                halt = true;
                            }
                        }
                        
                        if (!IRAcquiring)
                        {
                            Thread.Sleep(100);
                        }
                    }                    
                    else
                    {
                        Thread.Sleep(10);
                    }
                

                    if (halt || cancelAcq)
                    {
                        IRAcquiring = false;
                        cancelAcq = false;
                        IRCollectingBackground = false;
                        IRUseStaticPolarizerPosition = false;
                        DoIRACQComplete();
                    }

                    if (irAcqThreadResetFlag)
                        IRResetAveragers();

                    irAcqThreadResetFlag = false;

                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("The nanoIR acquisition has encountered a serious error.", ex));
            }
            finally
            {
                m_irAcqThread = null;
            }
        }
        
        double[] PullCoAverageData(CoAverageChannel coAvgChannel)
        {
            UInt16[] uIntData = IR6455.ReadCoAverageFIFO(coAvgChannel);

            if (uIntData.Length > 0)
            {
                double[] fData = new double[uIntData.Length];
                // analog input ch0-3 scale: 1.0/32767.0
                const double multiplier = 1.0d / 32767.0d;
                // ch1 is unsigned, ch0,2,3 are signed
                double offset = (CoAverageChannel.Ch1CH == coAvgChannel) ? 0.0d : -32767.0d;


                for (int i = 0; i < uIntData.Length; i++)
                    fData[i] = (uIntData[i] + offset) * multiplier;

                return fData;
            }
            else
                return new double[0];
        }
        
        private void ManagerRealTime_AbortRequest() { StopIRSteppedAcq(); }

        private void AFM_ScanStartEvent()
        {
            try
            {
                if (AFMMode.FFC != rtDirector.AFM.AFMMode)
                { ConfigLaserPulseSource(); }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error Configuring Laser Pulses");
            }
        }

        private void rtDirector_FinalizeInit()
        {
            try
            {
                LoadMirageHardwareSettings();
                ConfigAFMIRAmpDAC();
            }
            catch (Exception ex)
            {
                throw new Exception("IR-RTM experienced an error during 'FinalizeInit' event.", ex);
            }
        }

        private void LaserCtrl_WavelengthUpdated(double invCm)
        {
            Wavenumber = invCm;
            Program.TheMainForm.SetIROptimizeOffsetString(rtDirector.Actuators.IRFocusOffsetString);
        }

        void LaserCtrl_BandwidthChanged(object sender, EventArgs e)
        {
            if (IRLaserBandwidthChanged != null)
                this.IRLaserBandwidthChanged(sender, e);
        }

        void LaserCtrl_ErrorDetected(object sender, IRLaserErrorEventArgs e)
        {
            if (e.IsLaserStopped)
            {
                IRStopLaser();
            }

            FireIRLaserErrorDetectedEvent(e);
            Program.ShowErrorMessage(string.Format("Laser has encountered an error{0}. Please confirm that recent measurements are valid.", (e.IsLaserStopped ? " and unexpectedly stopped" : "")), "Laser Failure");
        }

        void LaserCtrl_LaserConnecting(object sender, IRLaserOperationEventArgs e)
        {
            IsIRLaserStartupComplete = false;
            HasIRLaserInitializedSuccessfully = false;
            LaserStartupStatusNotify();
        }
        void LaserCtrl_LaserConnected(object sender, IRLaserOperationEventArgs e)
        {
            IsIRLaserStartupComplete = !e.WasSuccessful;
            // We don't want to consider the IR Laser startup complete if the connection is successfully established
            if (!e.WasSuccessful)
            {
                LaserStartupStatusNotify();
            }
        }
        void LaserCtrl_LaserInitializing(object sender, IRLaserOperationEventArgs e)
        {
            IsIRLaserStartupComplete = false;
            HasIRLaserInitializedSuccessfully = false;
            LaserStartupStatusNotify();
        }
        void LaserCtrl_LaserInitialized(object sender, IRLaserOperationEventArgs e)
        {
            IsIRLaserStartupComplete = true;
            HasIRLaserInitializedSuccessfully = e.WasSuccessful;
            var prm = GetPulseParameters();
            SetPulseParameters(prm, true);

            if (!IsIRLaserShuttingDown && Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.LaserHealthTestEnabled && IRPowerMeter.IsConnected() && e.WasSuccessful)
            {
                PerformLaserHealthTest();
            }
            LaserStartupStatusNotify();
            IRStopLaser();
        }
        void ManagerRealTimeNanoIR_IRLaserBeamSteeringInitializing(object sender, BeamSteeringStartupEventArgs e)
        {
            IsBeamPathStartupComplete = false;
            HasBeamPathInitializedSuccessfully = false;
            LaserStartupStatusNotify();
        }
        void ManagerRealTimeNanoIR_IRLaserBeamSteeringInitialized(object sender, BeamSteeringStartupEventArgs e)
        {
            IsBeamPathStartupComplete = true;
            HasBeamPathInitializedSuccessfully = e.StartupSuccessful;
            LaserStartupStatusNotify();
        }

        #endregion
      
    }
}
