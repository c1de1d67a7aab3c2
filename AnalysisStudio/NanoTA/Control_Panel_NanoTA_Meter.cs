/*
 * A live meter panel: it sets a heating output from one value box and shows up to four channel
 * readings. LoadRTDirector must run before LoadRTEvents, because the event hookups and the timer
 * go through the director's NanoTA object; UnloadRTEvents removes them and disposes the timer. A
 * 100 ms timer refreshes the signal labels. The box shows either raw voltage or a
 * thermal-calibration fit value. UpdateController maps the box back to a hardware voltage, writes
 * it, and schedules a read-back on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Lorvovia.Data;
using Lorvovia.Metric;

namespace AnalysisStudio.NanoTA
{
    public partial class ControlPanelNanoTAMeter : ControlPanel, IRealtimeComponent
    {
        DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// Starts true, so box edits and clicks are ignored until LoadRTDirector supplies the
        /// director that UpdateController needs.
        /// </summary>
        private bool suspendUpdates = true;
        private System.Windows.Forms.Timer meterTimer;
        private double MaxOutVoltage;
        private bool enableThermalCal = true;

        public ControlPanelNanoTAMeter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a new map on each read that holds only enabled channels, keyed by their index in
        /// the NanoTA array. With channels 0 and 2 enabled, the keys are 0 and 2, and MeterValue
        /// later receives those original indices.
        /// </summary>
        Dictionary<int, DataChannel> Channels
        {
            get
            {
                Dictionary<int, DataChannel> retVal = new Dictionary<int, DataChannel>();
                for (int i = 0; i < rtDirector.NanoTA.Channel.Length; i++)
                {
                    if (rtDirector.NanoTA.Channel[i].IsDisabled == false)
                    {
                        retVal[i] = rtDirector.NanoTA.Channel[i];
                    }
                }
                return retVal;
            }
        }

        List<Label> SignalNames
        {
            get
            {
                // A new list on each call, in table row order, so index i here and in SignalValues
                // refer to the same row.
                return new List<Label>(new[]
                {
                    labelSignal1Name, labelSignal2Name, labelSignal3Name, labelSignal4Name
                });
            }
        }

        List<Label> SignalValues
        {
            get
            {
                return new List<Label>(new[]
                {
                    labelSignal1Value, labelSignal2Value, labelSignal3Value, labelSignal4Value
                });
            }
        }
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;

            this.suspendUpdates = false;
            // The heating group stays disabled until NanoTA raises EnableControls. The hardware
            // update that follows sets the box's unit and range, and through UpdateController it
            // already writes the box value to hardware.
            NanoTA_DisableControls(this, new DisableControlsEventArgs() { IsCancellableOperation = true });
            NanoTA_UpdateHardware();
        }

        public void LoadRTEvents()
        {
            rtDirector.NanoTA.EnableControls += NanoTA_EnableControls;
            rtDirector.NanoTA.DisableControls += NanoTA_DisableControls;
            rtDirector.NanoTA.UpdateHardware += NanoTA_UpdateHardware;
            rtDirector.NanoTA.SthmMaxVoltage += this.sthmMaxVoltage_Update;

            // A Windows Forms timer raises Tick on the UI thread, so UpdateMeterDisplay can touch
            // the labels directly.
            meterTimer = new System.Windows.Forms.Timer();
            meterTimer.Tick += meterTimer_Tick;
            meterTimer.Interval = 100;
            meterTimer.Start();
        }
        public void UnloadRTEvents()
        {
            rtDirector.NanoTA.EnableControls -= NanoTA_EnableControls;
            rtDirector.NanoTA.DisableControls -= NanoTA_DisableControls;
            rtDirector.NanoTA.UpdateHardware -= NanoTA_UpdateHardware;
            rtDirector.NanoTA.SthmMaxVoltage -= sthmMaxVoltage_Update;

            meterTimer.Stop();
            meterTimer.Tick -= meterTimer_Tick;
            meterTimer.Dispose(); meterTimer = null;
        }
        private void sthmMaxVoltage_Update(bool isSthm, double max)
        {
            if (isSthm)
            {
                // The supplied maximum is used only in the sthm case; otherwise the box's upper
                // bound falls back to 10.
                this.tbHeatOutput.RangeMax = max;
            }
            else
            {
                this.tbHeatOutput.RangeMax = 10;
            }
        }
        private void meterTimer_Tick(object sender, EventArgs e)
        {
            UpdateMeterDisplay();
        }

        private void buttonSetHeatVoltage_Click(object sender, EventArgs e)
        {
            // Also blocks writes while LoadCalibration or ClearCalibration rewrite the box
            // themselves.
            if (this.suspendUpdates) { return; }

            UpdateController();
        }

        private void tbHeatOutput_ValueUpdated()
        {
            if (this.suspendUpdates) { return; }
            UpdateController();
        }

        private void ControlPanelNanoTAMeter_VisibleChanged(object sender, EventArgs e)
        {
            // Don't do anything if we don't have a director yet
            if (rtDirector == null) { return; }

            // If Enable Control has raised our controls out of the disabled state...
            if(this.groupHeatOutput.Enabled)
            {
                // ...then refresh the controls
                NanoTA_EnableControls();
            }
        }

        private void NanoTA_EnableControls()
        {
            this.groupHeatOutput.Enabled = true;
            // The group is enabled even while the panel is hidden, but the hardware and box
            // refresh waits; VisibleChanged calls this again once the panel is shown.
            if (!Visible) { return; }

            rtDirector.NanoTA.HardwareInterface.SetRampResolution(100);
            UpdateCalibration();
            UpdateOutput();
        }


        private void NanoTA_DisableControls(object sender, DisableControlsEventArgs e)
        {
            this.groupHeatOutput.Enabled = false;
        }


        private void NanoTA_UpdateHardware()
        {
            UpdateCalibration();
        }

        public bool EnableThermalCalibration
        {
            get { return enableThermalCal; }
            set
            {
                // Only a real change reloads the calibration, so assigning the current value
                // causes no hardware write.
                if (enableThermalCal != value)
                {
                    enableThermalCal = value;
                    UpdateCalibration();
                }
            }
        }

        /// <summary>
        /// Needs a loaded director, and both branches end with a hardware write through
        /// UpdateController.
        /// </summary>
        public void UpdateCalibration()
        {
            if (enableThermalCal && rtDirector.ThermalCal.IsCalibrationLoaded)
            {
                this.LoadCalibration();
            }
            else
            {
                this.ClearCalibration();
            }
        }

        public void UpdateOutput()
        {
            double heatingVoltage = rtDirector.NanoTA.HardwareInterface.SampleDataSignal("Vheat");
            // Scales the sampled signal up in HighPower4X mode: a 2.5 V sample shows as 10 V.
            // UpdateController divides by 4 again before writing.
            if (rtDirector.NanoTA.HighPower4X) { heatingVoltage = heatingVoltage * 4; }
            this.tbHeatOutput.Value = (EnableThermalCalibration && rtDirector.ThermalCal.IsCalibrationLoaded) ? rtDirector.ThermalCal.GetFitValue(heatingVoltage) : heatingVoltage;
        }

        private void LoadCalibration()
        {
            // The prior flag is restored rather than forced to false, so a caller that had
            // suspended updates stays suspended. The changes to the unit, range and Value made
            // here therefore cannot trigger a write partway through.
            bool priorSuspend = this.suspendUpdates;
            try
            {
                this.suspendUpdates = true;
                this.tbHeatOutput.DataValue.Metric = Metric.Temperature;
                this.tbHeatOutput.RangeMin = rtDirector.ThermalCal.GetFitMinimum();
                // The fit maximum is evaluated at the voltage cap: 40 in HighPower4X mode, 10
                // otherwise.
                this.tbHeatOutput.RangeMax = rtDirector.ThermalCal.GetFitMaximum(rtDirector.NanoTA.HighPower4X ? 40.0 : 10.0);

                this.UpdateOutput();
            }
            finally
            {
                this.suspendUpdates = priorSuspend;
            }
            // Runs outside the guard and only once, after the box holds its final value.
            this.UpdateController();
        }

        private void ClearCalibration()
        {
            bool priorSuspend = this.suspendUpdates;
            try
            {
                this.suspendUpdates = true;
                this.tbHeatOutput.DataValue.Metric = Metric.Voltage;
                this.tbHeatOutput.RangeMin = 0.0;
                this.tbHeatOutput.RangeMax = (rtDirector.NanoTA.HighPower4X ? 40.0 : 10.0);

                this.UpdateOutput();
            }
            finally
            {
                this.suspendUpdates = priorSuspend;
            }
            this.UpdateController();
        }


        private void UpdateMeterDisplay()
        {
            tableLayoutPanel2.SuspendLayout();
            try
            {
                Dictionary<int, DataChannel> channels = Channels;
                List<Label> signalNames = SignalNames;
                List<Label> signalValues = SignalValues;
                // This is 4 with the current label lists.
                int cnt = Math.Min(signalNames.Count, signalValues.Count);

                int idx = 0;
                // Channels past the fourth still advance idx but get no row. The loop below then
                // hides the unused rows: with two enabled channels, rows 2 and 3 are hidden.
                foreach (KeyValuePair<int, DataChannel> i in channels)
                {
                    if (idx < cnt)
                    {
                        signalNames[idx].Visible = true;
                        signalValues[idx].Visible = true;

                        signalNames[idx].Text = i.Value.Label;
                        signalValues[idx].ForeColor = i.Value.LineColor;
                        signalValues[idx].Text = rtDirector.NanoTA.MeterValue(i.Key).String;
                    }
                    idx++;
                }
                for (; idx < cnt; idx++)
                {
                    signalNames[idx].Visible = false;
                    signalValues[idx].Visible = false;
                }
            }
            finally
            {
                tableLayoutPanel2.ResumeLayout();
            }
        }

        private void UpdateController()
        {
            try
            {
                // The inverse fit is applied first, then the 4X division. For example, a box value
                // of 8 V is written as 8 V normally and as 2 V in HighPower4X mode.
                float heatingVoltage = Convert.ToSingle((this.EnableThermalCalibration && rtDirector.ThermalCal.IsCalibrationLoaded
                    ? rtDirector.ThermalCal.GetInverseFitValue(tbHeatOutput.Value)
                    : tbHeatOutput.Value) / (rtDirector.NanoTA.HighPower4X ? 4 : 1));

                rtDirector.NanoTA.HardwareInterface.SetDataSignal("Vheat", heatingVoltage);

                // BeginInvoke needs a window handle, so the read-back is scheduled only once one
                // exists.
                if (this.IsHandleCreated)
                {
                    bool queued = ThreadPool.QueueUserWorkItem(_ =>
                    {
                        // inside a delay thread from the thread pool!
                        try
                        {
                            // The wait happens on a pool thread so the UI thread is not blocked;
                            // the handle is checked again afterwards because the panel may have
                            // been disposed during the sleep.
                            Thread.Sleep(TimeSpan.FromSeconds(0.2));
                            if (this.IsHandleCreated && !this.IsDisposed)
                            {
                                this.BeginInvoke((Action)rtDirector.NanoTA.ReadHeatingVoltage);
                            }
                        }
                        catch
                        {
                        }
                    });
                    if (!queued)
                    {
                        throw new Exception("Insufficient system resources.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a queueing failure, reaches callers under this one
                // message, with the cause kept as the inner exception.
                throw new Exception("NanoTA Meter failed to write heating voltage to hardware.", ex);
            }
        }

        public override void EnableInput(bool bEnable)
        {

        }
    }
}
