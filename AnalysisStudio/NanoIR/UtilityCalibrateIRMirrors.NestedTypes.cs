/*
 * Holds helper types for the IR mirror calibration form and the worker routine that prepares and
 * starts one calibration scan. MirrorCalibrationEntry is a wavenumber-to-mirror-position row that
 * raises a change notification whenever any of its fields is set, so a bound list can refresh its
 * text. Spot-diameter conventions are paired with display names through a static lookup list.
 * CalibrateThread runs off the UI thread and works in this order: it queues a map reset, sets
 * laser power and polarizer, parks the mirror pair not being scanned, moves the scanned pair to
 * its start point, tunes the laser, configures co-averaging, then starts the laser and arms
 * acquisition. Any exception is caught and shown rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Ir6455Usb;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Plot2D;
using Lorvovia.Metric;
using AnalysisStudio.Actuators;
using System.ComponentModel;
using Lorvovia.Stage;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCalibrateIRMirrors : Form
    {
        #region Correspondence_Table
        private enum TableID { M13M14TIP, M13M14METER, M20M30, MREF };
        public class MirrorCalibrationEntry : INotifyPropertyChanged
        {
            private double m_wavenumber;
            private double m_x;
            private double m_y;
            private string m_strFormat = "{0}";

            public MirrorCalibrationEntry(double wavenumber, double x, double y, string strFormat)
            {
                Wavenumber = wavenumber;
                X = x;
                Y = y;
                StrFormat = strFormat;
            }

            /// <summary>
            /// Copies values through the setters. The new object starts with no PropertyChanged
            /// subscribers, because the event is not copied.
            /// </summary>
            public MirrorCalibrationEntry(MirrorCalibrationEntry obj)
            {
                Wavenumber = obj.Wavenumber;
                X = obj.X;
                Y = obj.Y;
                StrFormat = obj.StrFormat;
            }

            /// <summary>
            /// Always reports "DisplayText" instead of the property that changed, because the
            /// displayed text is built from every field, so any change alters it.
            /// </summary>
            private void FireUpdate()
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("DisplayText"));
            }

            public double Wavenumber { get { return m_wavenumber; } set { m_wavenumber = value; FireUpdate(); } }
            public double X { get { return m_x; } set { m_x = value; FireUpdate(); } }
            public double Y { get { return m_y; } set { m_y = value; FireUpdate(); } }
            private string StrFormat { get { return m_strFormat; } set { m_strFormat = value; FireUpdate(); } }

            public string TString()
            {
                // The wavenumber is always shown with at most two decimals, while X and Y use the
                // caller's format; e.g. 1500.126 with "{0:0.000}", X 1.2 and Y -0.5 gives "1500.13
                // cm⁻¹:  1.200 -0.500".
                return string.Format("{0:0.##} cm⁻¹:  ", Wavenumber) + string.Format(StrFormat, X) + " " + string.Format(StrFormat, Y);
            }
            public string DisplayText { get { return TString(); } }

            public event PropertyChangedEventHandler PropertyChanged;
        }

        #endregion Correspondence_Table

        private enum SpotDiameter { FWHM, InvESquared, SecondMoment };

        private class SpotDiameterDefinition
        {
            public SpotDiameterDefinition(
                string userName,
                SpotDiameter diam)
            {
                this.userName = userName;
                this.diam = diam;
            }

            public override string ToString()
            {
                // Falls back to the enum name when no usable display name was given.
                if (string.IsNullOrWhiteSpace(userName))
                    return diam.ToString();
                return userName;
            }

            #region mutators / accessors

            public string UserName
            {
                get
                {
                    return userName;
                }
            }

            public SpotDiameter Convention
            {
                get
                {
                    return diam;
                }
            }

            #endregion mutators / accessors

            #region private

            private string userName;
            private SpotDiameter diam;

            #endregion private
        }

        private class SpotDiameterList
        {
            public static SpotDiameterDefinition Get(SpotDiameter diam)
            {
                // Find returns null when nothing matches. Items holds one entry for each of the
                // three SpotDiameter values, so each defined value resolves.
                return Items.Find(delegate (SpotDiameterDefinition v) { return diam == v.Convention; });
            }

            public static List<SpotDiameterDefinition> Items = new List<SpotDiameterDefinition>()
            {
                new SpotDiameterDefinition("FWHM",SpotDiameter.FWHM),
                new SpotDiameterDefinition("1/e²", SpotDiameter.InvESquared),
                new SpotDiameterDefinition("D4σ", SpotDiameter.SecondMoment)
            };
        }

        private class SettingsCache
        {
            public Int32 coaveragesLog2;
            public double power;
            public double polarization;
            public Int32 zoomLevel;
            public string palette;
            public Int32 resolution;
            public string dataSignal;
        }
        private enum Strategy { TIP, METER, M20M30, MREF, OPD }

        private enum SteeringSet { M13M14, M20M30, MREF };
        private enum SteeringAxis { X, Y };

        /// <summary>
        /// Touches the map control, so it must run on the UI thread; CalibrateThread reaches it
        /// through BeginInvoke. In single-scan mode, map input is disabled after the rebuild.
        /// </summary>
        private void ResetMap()
        {
            CreateMap();
            UpdateZoom();
            if (singleScan)
                m_map.InputEnabled = false;
        }

        private void CalibrateThread(object state)
        {
            try
            {
                // The map reset is queued on the UI thread so the hardware setup below runs
                // alongside it; EndInvoke further down waits for it to finish before the scan
                // start point is set.
                var calibrateTask = BeginInvoke((Action)ResetMap);

                var prev = m_rtManagerNanoIR.IRLaser.LaserCtrl.Focus;
                m_rtManagerNanoIR.IRLaser.LaserCtrl.Focus = m_rbtnTip.Checked ? global::Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.Tip : global::Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.Meter;
                m_rtManagerNanoIR.IRLaser.LaserCtrl.Focus = prev;

                m_rtManagerNanoIR.IRStopLaser(true); // seems to be necessary when trying to calibrate while operational

                m_rtManagerNanoIR.IRSetLaserPower(LaserPower, Wavenumber);

                // When units are degrees or no rotary polarizer is enabled, the trackbar value
                // goes to the high-level call; otherwise it is treated as a raw motor position and
                // sent to the specific motor type.
                if (m_rbPolarizerUnitsDeg.Checked || !m_rtManagerActuators.IRRotaryPolarizerEnabled)
                    m_rtManagerActuators.IRSetRotaryPolarizer(m_tbPolarization.Value, LaserPower, Wavenumber);
                else
                {
                    m_rtManagerNanoIR.IRLaser.LaserCtrl.FocusOffsetPolarization = 0.0;

                    if (m_rtManagerActuators.RotaryPolarizer.Configuration is IR6455RotaryPolarizer)
                    {
                        try
                        {
                            m_rtManagerNanoIR.IR6455.motorMoveAbsolute((m_rtManagerActuators.RotaryPolarizer.Configuration as IR6455RotaryPolarizer).AxisId, m_tbPolarization.Value, ConfigFile<ConfigFileIR6455>.Config.BeamPathAntiBacklashEnabled);
                        }
                        catch (Exception ex)
                        {
                            ManagerRealTimeActuators.VerifyMotorMove(false, "Rotary Polarizer");
                            Program.WriteToErrorLog(ex, "Calibrate", new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileName(), new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileLineNumber());
                        }
                    }
                    else if (m_rtManagerActuators.RotaryPolarizer.Configuration is EZHR17ENMotor.Configuration)
                        m_rtManagerActuators.RotaryPolarizer.MoveTo(m_rtManagerActuators.ConvertRP_MicrostepsToDeg(m_tbPolarization.Value));
                    else throw new Exception("Unsupported 'Rotary Polarizer' motor type.");
                }

                // The mirror pair that is not being scanned is moved to its stored value for the
                // current wavenumber, so only the selected pair varies. MREF throws, which the
                // outer catch turns into an error message.
                switch(CurSteeringSet)
                { 
                    case SteeringSet.M13M14:
                        MoveM20(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM20Value(Wavenumber, false));
                        MoveM30(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM30Value(Wavenumber, false));
                        break;
                    case SteeringSet.M20M30:
                        MoveM13(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM13Value(Wavenumber, false));
                        MoveM14(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM14Value(Wavenumber, false));
                        break;
                    case SteeringSet.MREF:
                        throw new NotSupportedException();
                }

                MoveOAPX();
                MoveOAPY();

                EndInvoke(calibrateTask);

                // The scan begins at the start corner, and the out-of-range state is reset so
                // nothing from an earlier scan carries over.
                m_curX = m_xStart;
                m_curY = m_yStart;
                PeakOutOfRange.Reset();
                MoveMirror(SteeringAxis.X, m_curX);
                MoveMirror(SteeringAxis.Y, m_curY);
                MoveM40(CurStrategy);

                // start laser up
                EventWaitHandle tuneComplete = new ManualResetEvent(false);
                m_rtManagerNanoIR.IRLaser.SetParameter<global::Lorvovia.IRLaserCtrl.DGMode>(global::Lorvovia.IRLaserCtrl.Parameter.DGMode, m_rtManagerNanoIR.IR6455Config.DGMode);

                m_rtManagerNanoIR.IRLaser.SetWavelength(
                    Wavenumber,
                    (wavenumber, ex) =>
                    {
                        // The event is set before verification, so the waiting thread is released
                        // even if VerifyLaser reports a problem.
                        tuneComplete.Set();
                        ManagerRealTimeNanoIR.VerifyLaser(ex, "SetWavelength", m_rtManagerNanoIR.IRLaser.LaserCtrl);
                    }
                    );
                // Focus motors are commanded while the laser tunes. IRWaitForAllMotors then waits
                // for them, up to 20 seconds or until cancel.
                m_rtManagerActuators.IRFocusAdjustPosition(m_rtManagerActuators.GetFocusValue(Wavenumber));
                m_rtManagerActuators.IROAPFocusAdjustPosition(m_rtManagerActuators.GetFocusValue(Wavenumber));

                // WaitAny returns on tune completion, on cancel or on the laser's default timeout.
                // In the last two cases, the check below passes false to VerifyLaser.
                WaitHandle.WaitAny(new WaitHandle[] { tuneComplete, cxEvent }, m_rtManagerNanoIR.IRLaser.LaserCtrl.DefaultTimeout);
                ManagerRealTimeNanoIR.VerifyLaser(tuneComplete.WaitOne(0), "SetWavelength - timeout", m_rtManagerNanoIR.IRLaser.LaserCtrl);
                m_rtManagerActuators.IRWaitForAllMotors(TimeSpan.FromSeconds(20), cxEvent);

                if (CancelWasPressed) return;

                // SettleTime is cast to int milliseconds before sleeping.
                System.Threading.Thread.Sleep((int)m_rtManagerNanoIR.IR6455Config.SettleTime);
                // Selecting the meter means background collection. The HR trigger is enabled only
                // when the config allows laser-pulse triggering and background is being collected.
                m_rtManagerNanoIR.IRCollectingBackground = m_rbtnMeter.Checked;
                m_rtManagerNanoIR.HRCoAvgTrigEnabled = m_rtManagerNanoIR.IR6455Config.Trig2LaserPulseEnabled && m_rtManagerNanoIR.IRCollectingBackground;

                m_rtManagerNanoIR.IRCoAverageStartACQThread();

                CoAvgTrigger cTrig;
                // With Trig2 as the pulse source, background collection triggers from Source and
                // tip collection from Trig2; Dac5, External and any other value use the external
                // trigger.
                switch (m_rtDirector.NanoIR.IR6455Config.LaserPulseSource)
                {
                    case ConfigFileIR6455.LaserPulse.Trig2:
                        cTrig = m_rtDirector.NanoIR.IRCollectingBackground ? CoAvgTrigger.Source : CoAvgTrigger.Trig2;
                        break;
                    case ConfigFileIR6455.LaserPulse.Dac5:
                    case ConfigFileIR6455.LaserPulse.External:
                    default:
                        cTrig = CoAvgTrigger.External;
                        break;
                }
                // Background collection takes sample rate and delay from the background settings,
                // using defaults when none are configured, with delay converted to nanoseconds;
                // otherwise the IR6455 config values are used.
                HSSampleRate sampleRate = m_rtDirector.NanoIR.IRCollectingBackground ? (HSSampleRate)ConfigFileIR6455.SampleRateIndex((ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings()).sampleRate.String) : m_rtManagerNanoIR.IR6455Config.HSSampleRate;
                double delay = m_rtDirector.NanoIR.IRCollectingBackground ? (ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings()).delay.ConvertValue(Prefix.nano) : m_rtManagerNanoIR.IR6455Config.Delay;

                m_rtDirector.NanoIR.IRConfigureHSCoAvg(
                    sampleRate,
                    CoaveragesLog2,
                    CoAvgReArm.Manual,
                    cTrig,
                    delay);

                // Resets the scan point index so acquisition counts from the first point.
                m_curPt = 0;
                m_rtDirector.NanoIR.IRFocusLaser = true;
                m_rtDirector.NanoIR.IR6455.setMode(Lorvovia.Ir6455Usb.Mode.CoAverage);
                // Waits up to three minutes for the laser to start, unless cancel is signaled
                // first.
                m_rtDirector.NanoIR.IRStartLaser(TimeSpan.FromMinutes(3), cxEvent);

                if (CancelWasPressed) return;

                // If the laser is not on, an exception is thrown, and the outer catch shows it as
                // an error.
                if (m_rtDirector.NanoIR.IRLaserOn)
                {
                    // In background mode with HR triggering, acquisition is started through the HR
                    // trigger; otherwise the co-averager is armed directly.
                    if (m_rtDirector.NanoIR.IRCollectingBackground && m_rtDirector.NanoIR.HRCoAvgTrigEnabled)
                        m_rtDirector.NanoIR.HRCoAvgTrigStart();
                    else m_rtDirector.NanoIR.IR6455.ArmCoAverager();

                    if (singleScan)
                        BeginInvoke((Action)UpdateProgressBar);
                }
                else
                    throw new System.Exception("Laser not emitting.");
            }
            catch (Exception ex)
            {
                // Reports the error with this file's name and line. The thread then ends without
                // rethrowing.
                Program.ShowErrorMessage(ex, "Error", null, "Calibrate", new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileName(), new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileLineNumber());
            }
        }
    }

}
