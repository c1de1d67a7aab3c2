/*
 * Runs a broadband FTIR interferometer in real time. It connects the interferometer when the
 * hardware config enables it, runs spectrum acquisitions on a background thread, and forwards the
 * interferometer's DataUpdated events to registered consumers. AcquireSpectrumAsync resets the
 * shared cancel event and lets PreAcquire subscribers veto the run. It then starts a thread that
 * tunes the laser and loops over spectra, wrapping each measurement in begin and complete
 * notifications. CancelAcq sets the same event, which the loop, the tuning call and
 * TakeMeasurements all receive. Errors are collected and shown once, after the progress updater
 * and completion callback have run.
 */
using Lorvovia.Config;
using Lorvovia.Interferometers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AnalysisStudio.BroadbandFTIR
    {
    public class ManagerRealTimeBroadbandFTIR : AnalysisStudio.ManagerRealTime
        {
        /// <summary>
        /// Static, so every instance shares one cancel signal. As a manual-reset event it stays set
        /// until the next Reset, so after a cancel every WaitOne(0) check returns true until a new
        /// acquisition starts.
        /// </summary>
        static private System.Threading.EventWaitHandle m_cxEvent = new System.Threading.ManualResetEvent(false);

        private DirectorOfRealtimeManagement             m_rtDirector;
        private List<IOpusDataConsumer>                  m_dataTargets = new List<IOpusDataConsumer>();  // List of objects that want to know when data is acquired and what that data is

        public event EventHandler<PreAcquisitionEventArgs> PreAcquire;

        public ManagerRealTimeBroadbandFTIR(DirectorOfRealtimeManagement rtDirector)
            {
            m_rtDirector = rtDirector;
            }

        public ConfigFileBroadbandFTIR Config
            {
            get
                {
                return Lorvovia.Config.ConfigFile<ConfigFileBroadbandFTIR>.Config;
                }
            }

        public Interferometer Interferometer
            {
            get;
            private set;
            }

        public Lorvovia.IRLaserCtrl.ILaser IRLaser
            {
            get
                {
                // Yields null instead of throwing when the director or its NanoIR part is missing.
                return (m_rtDirector != null && m_rtDirector.NanoIR != null) ? m_rtDirector.NanoIR.IRLaser : null;
                }
            }

        public bool IsAcquiring
            {
            get;
            set;
            }

        TaskProgressUpdater ProgressUpdater
            {
            get;
            set;
            }

        private SNOM.TipLocation CurrentTipLocation
            {
            get
                {
                // Builds a new location from the AFM's current scan position on each read, so each
                // spectrum records where the tip was when it began.
                return new SNOM.TipLocation(m_rtDirector.AFM.MeterScanXLoc, m_rtDirector.AFM.MeterScanYLoc);
                }
            }


        public override void Initialize()
            {
            // Connects only when the hardware config has a broadband FTIR and no interferometer
            // object is held yet.
            if (ConfigFile<ConfigFileHardware>.Config.HasBroadbandFTIR && !ControllerConnected())
                {
                Connect();
                }
            }

        public override bool IsInitialized()
            {
            return ControllerConnected();
            }


        public override bool ControllerConnected()
            {
            // Connection state is just whether an interferometer object is held;
            // InitInterferometer clears it again when the device fails to connect.
            return (Interferometer != null);
            }


        public override bool ControllerConnect()
            {
            // A failure here is reported to the user and swallowed, and the method still returns
            // true, so callers learn the real state from ControllerConnected.
            try
                {
                InitInterferometer();
                }
            catch (Exception exc)
                {
                Program.ShowErrorMessage(new Exception("Initialization of the FTIR interferometer has failed.", exc), "Broadband AFM FTIR Initalization Failed");
                }

            return true;
            }


        public override bool ControllerDisconnect()
            {
            try
                {
                DeinitInterferometer();
                }
            catch (Exception exc)
                {
                Program.ShowErrorMessage(new Exception("Deinitialization of the FTIR interferometer has failed.", exc), "Broadband AFM FTIR Deinitalization Failed");
                }

            return true;
            }


        public void AcquireSpectrumAsync(double wnStart, double wnEnd, double spectralResolution_Wn,
                                         int numSpectra, int numAverages,
                                         double laserPower_Percent, double laserPulseRate_kHz, 
                                         TaskProgressUpdater progressUpdater,
                                         Action onCompleteCallback)
            {
            // Reset comes before PreAcquire so that a cancel left over from an earlier run does
            // not stop this one at once.
            m_cxEvent.Reset();

            var eventArgs = new PreAcquisitionEventArgs();
            PreAcquire?.Invoke(this, eventArgs);
            if (eventArgs.Cancel)
            {
                // Setting the event on a veto leaves the shared cancel signal raised, as CancelAcq
                // would.
                m_cxEvent.Set();
                return;
            }

            // The call returns as soon as the thread starts, so onCompleteCallback and all
            // consumer notifications run on this worker thread rather than on the caller's.
            System.Threading.Thread oAcquireSpectra = new System.Threading.Thread(() => { AcquireSpectrumThread(wnStart, wnEnd, spectralResolution_Wn, numSpectra, numAverages, laserPower_Percent, laserPulseRate_kHz, progressUpdater, onCompleteCallback); });
            oAcquireSpectra.Start();
            }

        private void AcquireSpectrumThread(double wnStart, double wnEnd, double spectralResolution_Wn, 
                                            int numSpectra, int numAverages,
                                            double laserPower_Percent, double laserPulseRate_kHz, 
                                            TaskProgressUpdater progressUpdater,
                                            Action onCompleteCallback)
            {
            // Both early exits still invoke onCompleteCallback so the caller learns the run ended,
            // but the progress updater is never started.
            if (!IsInitialized())
            {
                Program.ShowErrorMessage("Broadband AFM FTIR has not been initialized.", "Spectrum Acquisition Failed");
                onCompleteCallback?.Invoke();
                return;
            }

            if (m_rtDirector.NanoIR.IRLaser == null)
            {
                Program.ShowErrorMessage("IR Laser has not been initializaed.", "Spectrum Acquisition Failed");
                onCompleteCallback?.Invoke();
                return;
            }

            Exception exception = null;

            try
                {
                ProgressUpdater = progressUpdater;
                if (ProgressUpdater != null)
                    {
                    ProgressUpdater.StartTask("");
                    }

                // The laser is tuned to the midpoint of the range; for example, 800 to 1800 gives
                // (1800 - 800) * 0.5 + 800 = 1300.
                double laserWavenumber = (wnEnd - wnStart) * .5 + wnStart;
                // The cancel event is passed to Tune so a cancel can also interrupt tuning.
                if (m_rtDirector.NanoIR.IRLaser.LaserCtrl.IsTunable)
                {
                    ((AnalysisStudio.NanoIR.ILaserControl)m_rtDirector.NanoIR).Tune(laserWavenumber, m_cxEvent, null);
                }

                IsAcquiring = true;

                // Math.Max makes a count of zero or less still take one spectrum.
                for (int acqIndex = 0; acqIndex < Math.Max(numSpectra, 1); ++acqIndex)
                    {
                    // A zero timeout polls the cancel event without blocking; a cancel takes
                    // effect before the next spectrum starts.
                    if (m_cxEvent.WaitOne(0))
                        {
                        break;
                        }

                    DataBeginNotify(wnStart, wnEnd, spectralResolution_Wn, laserPulseRate_kHz, CurrentTipLocation, laserPower_Percent);

                    try
                        {                        
                        // A measurement error is stored, not rethrown, so DataCompleteNotify still
                        // closes the spectrum for consumers before the loop breaks.
                        Interferometer.TakeMeasurements(wnStart, wnEnd, spectralResolution_Wn, numAverages, m_cxEvent);
                        }
                    catch (Exception exc)
                        {
                        exception = exc;
                        }

                    DataCompleteNotify();

                    if (exception != null)
                        {
                        break;
                        }
                    }
                }
            catch (Exception exc)
                {
                // Catches failures outside the measurement call, such as starting the progress
                // task or tuning the laser.
                exception = exc;
                }
            finally
                {
                // Cleanup runs whether the run ended normally, by cancel or by error.
                IsAcquiring = false;

                if (ProgressUpdater != null)
                    {
                    ProgressUpdater.EndTask();
                    }
                // Clearing the updater stops any DataUpdated event arriving after the run from
                // advancing progress.
                ProgressUpdater = null;

                if (onCompleteCallback != null)
                    {
                    try
                        {
                        onCompleteCallback();
                        }
                    catch (Exception exc)
                        {
                        // The first error is kept; a callback error is recorded only when nothing
                        // failed earlier.
                        exception = exception ?? exc;
                        }
                    }
                }

            if (exception != null)
                {
                // At most one error message is shown per run, after all cleanup and the callback
                // have finished.
                Program.ShowErrorMessage(exception, "Spectrum Acquisition Failed");
                }
            }


        public void CancelAcq()
            {
            m_cxEvent.Set();
            }


        public void UpdateLaserParameters(double wavenumber, double power, double polarization, AnalysisStudio.NanoIR.ManagerRealTimeNanoIR.PulseParams laserPulseParams)
            {  
            m_rtDirector.NanoIR.UpdateLaserParametersFromControlPanel(wavenumber, power, polarization, DirectorOfRealtimeManagement.AcqMode.BroadbandFTIR, laserPulseParams);
            }

        /// <summary>
        /// Duplicates are ignored, so each consumer receives each notification once.
        /// </summary>
        public void RegisterDataTarget(IOpusDataConsumer consumer)
            {
            if (!m_dataTargets.Contains(consumer))
                {
                m_dataTargets.Add(consumer);
                }
            }

        public void UnregisterDataTarget(IOpusDataConsumer consumer)
            {
            if (m_dataTargets.Contains(consumer))
                {
                m_dataTargets.Remove(consumer);
                }
            }


        private void ClearAllDataTargets()
            {
            m_dataTargets.Clear();
            }


        void DataBeginNotify(double wnStart, double wnEnd, double spectralResolution_Wn, double laserPulseRate_kHz, SNOM.TipLocation tipLocation, double laserPower_Percent)
            {
            // One try covers the whole loop, so if a consumer throws, the consumers after it miss
            // this notification.
            try
                {
                foreach (IOpusDataConsumer consumer in m_dataTargets)
                    {
                    consumer.DataBegin(wnStart, wnEnd, spectralResolution_Wn, laserPulseRate_kHz, tipLocation, laserPower_Percent);
                    }
                }
            catch (Exception exc)
                {
                Program.ShowErrorMessage(exc, "Broadband AFM FTIR Begin Notify Error");
                }
            }

        void DataReceiveNotify(double[] data, double dataIncrement_Wn)
            {
            try
                {
                foreach (IOpusDataConsumer consumer in m_dataTargets)
                    {
                    consumer.ReceiveData(data, dataIncrement_Wn);
                    }
                }
            catch (Exception exc)
                {
                Program.ShowErrorMessage(exc, "Broadband AFM FTIR Receive Notify Error");
                }
            }

        void DataCompleteNotify()
            {
            try
                {
                foreach (IOpusDataConsumer consumer in m_dataTargets)
                    {
                    consumer.DataComplete();
                    }
                }
            catch (Exception exc)
                {
                Program.ShowErrorMessage(exc, "Broadband AFM FTIR Complete Notify Error");
                }
            }


        void InitInterferometer()
            {
            ConfigFileBroadbandFTIR config = ConfigFile<ConfigFileBroadbandFTIR>.Config;
            // When the hardware config has no FTIR this does nothing and the interferometer stays
            // null; a configured interferometer whose Create yields null also leaves it null
            // without an error.
            if (ConfigFile<ConfigFileHardware>.Config.HasBroadbandFTIR)
                {
                if (config.Interferometer == null)
                    {
                    throw new Exception("FTIR interferometer is not configured.");
                    }

                Interferometer = config.Interferometer.Create();
                if (Interferometer != null)
                    {
                        Interferometer.Connect();
                    // A device that fails to connect is dropped before the throw, so
                    // ControllerConnected reports false.
                    if (!Interferometer.IsConnected())
                        {
                        Interferometer = null;
                        throw new Exception("FTIR interferometer failed to connect.");
                        }

                    // The handler is attached only after a successful connect, so a failed init
                    // leaves no subscription behind.
                    Interferometer.DataUpdated += Interferometer_DataUpdated;
                    }
                }
            }


        void DeinitInterferometer()
            {
            if (Interferometer != null)
                {
                Interferometer.Disconnect();

                // The handler is detached and the reference cleared after Disconnect, so later
                // events no longer reach consumers.
                Interferometer.DataUpdated -= Interferometer_DataUpdated;
                Interferometer = null;
                }
            }


        void Interferometer_DataUpdated(object sender, DataUpdatedEventArgs e)
            {           
            // Each update is forwarded with its step size in wavenumbers.
            DataReceiveNotify(e.Data, e.DataStepSize);

            if (ProgressUpdater != null && e != null)
                {
                // Progress advances by one for each data update received while a run is active.
                ProgressUpdater.UpdateProgress(1);
                }
            }
        }
    }
