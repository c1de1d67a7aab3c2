/*
 * Sweeps the IR laser's pulse rate across a frequency window, plots the lock-in channel responses
 * against pulse rate, and lets the operator pick a new rate by typing it, dragging a cursor or
 * zooming the graph. When the dialog is shown, the NanoIR manager's pulse-tune settings are read
 * into a working copy and a cached original. The working copy is pushed back before each operation
 * and on OK, and the cached original is restored on cancel. Long operations (sweep, auto-tune
 * tests, phase zeroing) run on thread-pool workers; each resets m_asyncComplete when it starts,
 * polls the static m_cxPressed event for cancellation and marshals UI work back with Invoke or
 * BeginInvoke. Programmatic control writes are kept from echoing to hardware by the m_isLoading
 * and m_doSuspendUpdate flags. While PLL mode is on, a dedicated background thread polls the
 * measured frequency into the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.Plot;
using AnalysisStudio.Actuators;
using AnalysisStudio.Controls;
using AnalysisStudio.NanoIR;
using Lorvovia.Controls;
using Lorvovia.Data;
using NationalInstruments.UI;
using Lorvovia.Utilities;

namespace AnalysisStudio.CantileverTune
{
    public partial class UtilityPulseTune : Form
    {
        #region Fields and Properties

        /// <summary>
        /// Gives access to the NanoIR, AFM, hardware, actuator and sweep managers. The constructor
        /// tolerates null, but the handlers and worker bodies below dereference it directly, so
        /// they need a director to have been passed in.
        /// </summary>
        private DirectorOfRealtimeManagement m_rtDirector;
        /// <summary>
        /// The working copy is what the controls edit and what SettingsWrite pushes to NanoIR. The
        /// cached copy holds the validated settings read in Shown, so that SettingsRestore can put
        /// them back when the dialog closes without OK.
        /// </summary>
        private ConfigFileNanoIR.PulseTuneSettings m_pulseTuneSettings, m_cachedSettings;
        /// <summary>
        /// Holds one plot per channel DataSignal. UpdateGraphs creates entries on first use and
        /// never removes them, so switching channels only hides old plots and reuses them if the
        /// channel returns.
        /// </summary>
        private Dictionary<string, WaveformPlot> m_plotList = new Dictionary<string, WaveformPlot>();
        /// <summary>
        /// The single x axis that every plot shares. ConfigureGraph captions it "kHz", and
        /// conversions throughout read its prefix back from that caption.
        /// </summary>
        private XAxis m_xAxis = new XAxis();
        /// <summary>
        /// A vertical crosshair marking the current pulse rate. Dragging it drives tbPulseRate
        /// through freqCursor_AfterMove, and rate changes move it back.
        /// </summary>
        private XYCursor m_freqCursor = new XYCursor();
        /// <summary>
        /// The frequency multiplier last applied to the x axis by the spectra auto-tune test.
        /// graph_XZoom divides the zoomed span by it to get back to pulse-rate units, so at the
        /// default 1.0 the mapping is direct.
        /// </summary>
        private double m_cachedFreqMultiplier = 1.0;
        /// <summary>
        /// True between a graph MouseDown and MouseUp, so that MouseMove does not switch the
        /// interaction mode in the middle of a drag.
        /// </summary>
        private bool m_isMouseDragging;
        /// <summary>
        /// Re-entrancy guard. While it is true, the value-updated handlers that test it return
        /// without pushing anything to hardware. It starts true, so nothing is pushed until Shown
        /// clears it in its finally block.
        /// </summary>
        private bool m_doSuspendUpdate = true;
        /// <summary>
        /// True from construction until Load, and again while UpdatePulseParameters writes the
        /// pulse controls, so that change handlers ignore those programmatic writes.
        /// </summary>
        private bool m_isLoading = true;
        /// <summary>
        /// Stays null until the first assignment, which makes the AutoTuneSelection setter apply
        /// its layout on the first call even when the requested mode is Off.
        /// </summary>
        private AutoTuneMode? m_autoTuneMode;
        /// <summary>
        /// The IR imaging state saved in Shown, where imaging is switched off for the life of the
        /// dialog, and written back in FormClosing.
        /// </summary>
        private bool m_cachedIRImagingSetting;
        /// <summary>
        /// Coalesces pulse-parameter pushes. UpdatePulseNotify signals it, and it runs
        /// AsyncUpdateMethod off the UI thread. It is created in Load, so it is null before Load
        /// runs.
        /// </summary>
        private AsyncUpdateWorker m_updateWorker;
        /// <summary>
        /// Polls the measured PLL frequency. A new thread is started on every live change of
        /// chkPLLEnable, after KillPLLMonitorThread has ended the previous one.
        /// </summary>
        private Thread m_pllMonitorThread;
        /// <summary>
        /// Signalled by KillPLLMonitorThread to end the monitor loop. It is reset only when PLL is
        /// being enabled, so a thread started while disabling leaves its loop at the first wait if
        /// the event is still set.
        /// </summary>
        private ManualResetEvent m_pllMonitorKill = new ManualResetEvent(false);

        /// <summary>
        /// Reads and writes the checkbox through AssureInvoke, so the pulse-tune worker threads can
        /// query it and the access is marshalled to the UI thread.
        /// </summary>
        private bool KeepIRLaserOn
        {
            get
            {
                return Program.AssureInvoke(this, () => chkKeepIRLaserOn.Checked);
            }
            set
            {
                Program.AssureInvoke(this, () => chkKeepIRLaserOn.Checked = value);
            }
        }

        /// <summary>
        /// The getter ignores chkPhase2 and reports true only in PLL auto-tune mode, so PTSRead's
        /// write to the checkbox does not change what the getter returns.
        /// </summary>
        private bool DoAcquirePhase
        {
            get
            {
                return (AutoTuneSelection == AutoTuneMode.PLL);
            }
            set
            {
                Program.AssureInvoke(this, () => chkPhase2.Checked = value);
            }
        }

        /// <summary>
        /// Passed to SweepAcquire by the acquisition worker, which is why the getter marshals to
        /// the UI thread.
        /// </summary>
        private bool UnwrapPhase
        {
            get
            {
                return Program.AssureInvoke(this, () => chkUnwrapPhase.Checked);
            }
            set
            {
                Program.AssureInvoke(this, () => chkUnwrapPhase.Checked = value);
            }
        }

        /// <summary>
        /// Looked up by signal name on every access. ConfigureThresholdChannel allows for a null
        /// result or a disabled channel.
        /// </summary>
        private DataChannel AutoTuneThresholdChannel
        {
            get
            {
                return ConfigFile<ConfigFileDataChannels>.Config.GetChannel("amplitude2", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Builds the channels that a sweep acquires and plots. With the override on, it returns
        /// the selected combo items minus null and disabled entries, so zero to two channels.
        /// Otherwise it returns amplitude2, or its ampinst2 form under the Dac5 pulse source, plus
        /// phase2 in PLL mode.
        /// </summary>
        private List<DataChannel> AcqChannels
        {
            get
            {
                // The body reads combo boxes and checkboxes, so calls from worker threads re-enter
                // the property on the UI thread.
                if (InvokeRequired)
                {
                    return Program.AssureInvoke(this, () => AcqChannels);
                }

                if (chkChanOverride.Checked)
                {
                    return (from cb in new[] { cbChan1, cbChan2 } select cb.SelectedItem as DataChannel).Where(ch => ((null != ch) && ch.Enabled)).ToList();
                }

                List<DataChannel> acqChannels = new List<DataChannel>();

                DataChannel dataChannel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel("amplitude2", StringComparison.InvariantCultureIgnoreCase);
                // Under the Dac5 pulse source the amplitude comes from the ampinst2 signal. A
                // configured channel with that signal is used if one exists; otherwise the object
                // returned by amplitude2's Clone has its DataSignal retargeted.
                if (ConfigFile<ConfigFileIR6455>.Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.Dac5))
                {
                    if (ConfigFile<ConfigFileDataChannels>.Config.Channels.Where(c => c.DataSignal.Equals("ampinst2")).Count() > 0)
                    {
                        dataChannel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel("ampinst2", StringComparison.InvariantCultureIgnoreCase);
                    }
                    else
                    {
                        dataChannel = dataChannel.Clone() as DataChannel;
                        dataChannel.DataSignal = "ampinst2";
                    }
                }

                acqChannels.Add(dataChannel);

                if (DoAcquirePhase)
                {
                    acqChannels.Add(ConfigFile<ConfigFileDataChannels>.Config.GetChannel("phase2", StringComparison.InvariantCultureIgnoreCase));
                }

                return acqChannels;
            }
        }

        private int m_lockin2harmonic;
        private int m_cachedLockin2Harmonic;

        /// <summary>
        /// Clamped to the range 1 through 101 on every set. For example, 0 becomes 1, 250 becomes
        /// 101 and 7 stays 7. UpdateLockinParams passes this value to the lock-in as its harmonic.
        /// </summary>
        private int Lockin2Harmonic
        {
            get
            {
                return m_lockin2harmonic;
            }
            set
            {
                m_lockin2harmonic = Math.Min(101, Math.Max(1, value));
            }
        }

        /// <summary>
        /// Mirrors chkPLLEnable. While it is true, rate edits from the text boxes, the cursor and
        /// the mouse are ignored, and the monitor thread drives the displayed rate instead.
        /// </summary>
        private bool m_doEnablePll;
        /// <summary>
        /// The last pulse rate in Hz seen by the tbPulseRate handler, by tbEffectiveRate or by the
        /// PLL monitor.
        /// </summary>
        private double m_pulseRate;

        /// <summary>
        /// Returns m_pulseRate unchanged; no harmonic multiplier is applied anywhere in this form.
        /// </summary>
        private double EffectivePulseRate
        {
            get
            {
                return m_pulseRate;
            }
        }

        /// <summary>
        /// Snapshots the four pulse controls into a parameter object, and wraps any control error
        /// with context. The setter routes through UpdatePulseParameters, so it has no effect while
        /// m_isLoading is true.
        /// </summary>
        private ManagerRealTimeNanoIR.PulseParams IRPulseParameters
        {
            get
            {
                try
                {
                    return new ManagerRealTimeNanoIR.PulseParams()
                    {
                        DutyCycle_Percent = tbDutyCycle.Value,
                        DutyCyclePrimacy = rbDutyCycle.Checked,
                        PulseRate_kHz = this.tbPulseRate.ValueKilo,
                        PulseWidth_ns = tbPulseWidth.ValueNano,
                    };
                }
                catch (Exception e)
                {
                    throw new Exception("'IRPulseParameter' copy error.", e);
                }
            }
            set
            {
                UpdatePulseParameters(value);
            }
        }

        /// <summary>
        /// The getter reports Off until a mode is first set. The setter acts only on the first
        /// assignment or on a change, then shows the group boxes for that mode and unchecks the
        /// enable boxes of the modes being hidden, which fires their CheckedChanged handlers.
        /// </summary>
        private AutoTuneMode AutoTuneSelection
        {
            get
            {
                return m_autoTuneMode ?? AutoTuneMode.Off;
            }
            set
            {
                if (!m_autoTuneMode.HasValue || (value != AutoTuneSelection))
                {
                    // The field is assigned before the radio button is checked.
                    // rbAutoTune_CheckedChanged calls back into this setter with the same value,
                    // and the equality test then stops the recursion.
                    m_autoTuneMode = value;
                    // Suspending layout lets all the visibility and flow-direction changes apply
                    // in a single layout pass.
                    tableLayoutPanel8.SuspendLayout();
                    try
                    {
                        switch (m_autoTuneMode)
                        {
                            // Off unchecks all three auto-tune enable boxes, which turns off PLL
                            // and both chirp modes.
                            case AutoTuneMode.Off:
                                flowLayoutPanel1.FlowDirection = FlowDirection.LeftToRight;
                                gbAutoTuneGeneral.Visible = false;
                                gbPLL.Visible = false;
                                gbChirpSpectra.Visible = false;
                                gbChirpImaging.Visible = false;
                                chkPLLEnable.Checked = false;
                                chkAutoTuneEnabledSpectra.Checked = false;
                                chkAutoTuneEnabledImaging.Checked = false;
                                rbAutoTuneOff.Checked = true;
                                break;
                            // PLL clears both chirp enables, matching the mutual exclusion that
                            // the chirp checkbox handlers enforce from the other side.
                            case AutoTuneMode.PLL:
                                flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
                                gbAutoTuneGeneral.Visible = true;
                                gbPLL.Visible = true;
                                gbChirpSpectra.Visible = false;
                                gbChirpImaging.Visible = false;
                                chkAutoTuneEnabledSpectra.Checked = false;
                                chkAutoTuneEnabledImaging.Checked = false;
                                rbAutoTunePLL.Checked = true;
                                break;
                            // Chirp shows both the spectra and imaging groups and switches PLL
                            // off. The rbAutoTuneChirp button is enabled only in admin mode.
                            case AutoTuneMode.Chirp:
                                flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
                                gbAutoTuneGeneral.Visible = true;
                                gbPLL.Visible = false;
                                gbChirpSpectra.Visible = true;
                                gbChirpImaging.Visible = true;
                                chkPLLEnable.Checked = false;
                                rbAutoTuneChirp.Checked = true;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException("AutoTuneMode");
                        }
                    }
                    finally
                    {
                        tableLayoutPanel8.ResumeLayout();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the pulse-rate box in base units, or 1000 if the control is absent. Errors are
        /// wrapped and rethrown.
        /// </summary>
        public double PulseRateHz
        {
            get
            {
                try
                {
                    return (null != tbPulseRate) ? tbPulseRate.Value : 1000.0;
                }
                catch (Exception e)
                {
                    throw new Exception("Error reading pulse rate.", e);
                }
            }
        }

        /// <summary>
        /// Unlike PulseRateHz, this swallows any read error and falls back to 1.0.
        /// </summary>
        public double PulseRateKHz
        {
            get
            {
                try
                {
                    return (null != tbPulseRate) ? tbPulseRate.ValueKilo : 1.0;
                }
                catch
                {
                }
                return 1.0;
            }
        }
        /// <summary>
        /// The 100.0E-9 fallback is the same value as the 100 ns fallback of PulseWidthNanosec.
        /// </summary>
        public double PulseWidthSec
        {
            get
            {
                try
                {
                    return (null != tbPulseWidth) ? tbPulseWidth.Value : 100.0E-9;
                }
                catch (Exception e)
                {
                    throw new Exception("Error reading pulse width.", e);
                }
            }
        }

        public double PulseWidthNanosec
        {
            get
            {
                try
                {
                    return (null != tbPulseWidth) ? tbPulseWidth.ValueNano : 100.0;
                }
                catch (Exception e)
                {
                    throw new Exception("Error reading pulse width.", e);
                }
            }
        }
        /// <summary>
        /// Swallows errors and falls back to 1.0. UpdatePulseParameters sets this control's range
        /// to 0 through 100.
        /// </summary>
        public double DutyCycle
        {
            get
            {
                try
                {
                    return (null != tbDutyCycle) ? tbDutyCycle.Value : 1.0;
                }
                catch
                {
                }
                return 1.0;
            }
        }
        /// <summary>
        /// True when pulse timing is given by duty cycle rather than by pulse width. It is false if
        /// the button is absent or cannot be read.
        /// </summary>
        public bool DutyCyclePrimacy
        {
            get
            {
                try
                {
                    return (null != rbDutyCycle) ? rbDutyCycle.Checked : false;
                }
                catch
                {
                }
                return false;
            }
        }

        /// <summary>
        /// Reads the same ValueHecto reading that the constructor loads from NanoIR.Power and that
        /// StartIR passes as the beam power.
        /// </summary>
        public double IRPower
        {
            get
            {
                return tbLaserPower.ValueHecto;
            }
        }

        /// <summary>
        /// Static, so cancellation is shared by every instance of this form. It is set by Cancel,
        /// by a blocked close, by unchecking the keep-laser box and by declining the Dac5 prompt,
        /// and reset at the start of each operation. Workers poll it with WaitOne(0) or with timed
        /// waits.
        /// </summary>
        private static EventWaitHandle m_cxPressed = new ManualResetEvent(false);
        /// <summary>
        /// Signalled whenever no worker is running; it starts signalled. Each operation resets it
        /// and sets it again when finished. FormClosing and Cancel test it to decide whether
        /// closing may proceed.
        /// </summary>
        private EventWaitHandle m_asyncComplete = new ManualResetEvent(true);

        #endregion

        #region constructor & form load

        /// <summary>
        /// m_isLoading is still true throughout construction, so the control writes below do not
        /// fire hardware pushes. Hardware limits and the present values are applied only when the
        /// whole chain from director to laser controller exists.
        /// </summary>
        public UtilityPulseTune(DirectorOfRealtimeManagement rtDirector = null)
        {
            m_rtDirector = rtDirector;
            // The threshold channel is configured right after the controls exist, and before the
            // graph is built.
            InitializeComponent();
            ConfigureThresholdChannel();

            if (groupAdvanced.CanCollapse)
            {
                groupAdvanced.Collapse();
            }

            ConfigureGraph();

            if ((null != m_rtDirector) &&
                (null != m_rtDirector.NanoIR) &&
                (null != m_rtDirector.NanoIR.IRLaser) &&
                (null != m_rtDirector.NanoIR.IRLaser.LaserCtrl))
            {
                // The wavenumber bounds come from the laser controller in base units and are
                // expressed with the centi prefix that tbWavenumber uses.
                this.tbWavenumber.RangeMin = DataValue.Convert(m_rtDirector.NanoIR.IRLaser.LaserCtrl.MinWavenumber, Prefix.None, Prefix.Centi);
                this.tbWavenumber.RangeMax = DataValue.Convert(m_rtDirector.NanoIR.IRLaser.LaserCtrl.MaxWavenumber, Prefix.None, Prefix.Centi);

                // The power box is shown when the laser supports a power parameter or when the
                // wire-grid polarizer is enabled. The discrete power list is shown only with the
                // mesh attenuator.
                tbLaserPower.Visible = m_rtDirector.NanoIR.IRLaser.SupportsParameter(Lorvovia.IRLaserCtrl.Parameter.Power) || m_rtDirector.Actuators.IsWireGridPolarizerEnabled;
                cbLaserPowerDiscrete.Visible = m_rtDirector.Actuators.IRMeshAttenuatorEnabled;

                bool dutyCyclePrimacy = m_rtDirector.NanoIR.DutyCyclePrimacy;
                this.rbDutyCycle.Checked = dutyCyclePrimacy;
                this.rbPulseWidth.Checked = !dutyCyclePrimacy;

                // The pulse-width and duty-cycle controls and their labels are shown or hidden
                // together, if the source supports either parameter.
                bool canSetDC = m_rtDirector.NanoIR.IRSupportsPulseWidth || m_rtDirector.NanoIR.IRSupportsDutyCycle;
                this.tbPulseWidth.Visible = canSetDC;
                this.tbDutyCycle.Visible = canSetDC;
                this.rbDutyCycle.Visible = canSetDC;
                this.rbPulseWidth.Visible = canSetDC;
                this.label7.Visible = canSetDC;
                this.label8.Visible = canSetDC;

                double minimum, maximum;
                // Pulse-rate limits are read in base units and converted to kilo for tbPulseRate.
                // The same maximum caps the sweep range, whose minimum is fixed at 10.
                m_rtDirector.NanoIR.IRLaser.GetParameterLimits(Lorvovia.IRLaserCtrl.Parameter.PulseRate, out minimum, out maximum);
                this.tbPulseRate.RangeMin = DataValue.Convert(minimum, Prefix.None, Prefix.Kilo);
                this.tbPulseRate.RangeMax = DataValue.Convert(maximum, Prefix.None, Prefix.Kilo);
                this.tbRange.RangeMin = 10.0;
                this.tbRange.RangeMax = DataValue.Convert(maximum, Prefix.None, Prefix.Kilo);

                // The duty-cycle limits are applied without any prefix conversion.
                m_rtDirector.NanoIR.IRLaser.GetParameterLimits(Lorvovia.IRLaserCtrl.Parameter.DutyCycle, out minimum, out maximum);
                this.tbDutyCycle.RangeMin = minimum;
                this.tbDutyCycle.RangeMax = maximum;

                m_rtDirector.NanoIR.IRLaser.GetParameterLimits(Lorvovia.IRLaserCtrl.Parameter.PulseWidth, out minimum, out maximum);
                this.tbPulseWidth.RangeMin = DataValue.Convert(minimum, Prefix.None, Prefix.Nano);
                this.tbPulseWidth.RangeMax = DataValue.Convert(maximum, Prefix.None, Prefix.Nano);


                // The present NanoIR values are loaded only after every range above is in place.
                this.tbWavenumber.ValueCenti = m_rtDirector.NanoIR.Wavenumber;
                this.tbPulseRate.ValueKilo = m_rtDirector.NanoIR.PulseRate;
                this.tbLaserPower.ValueHecto = m_rtDirector.NanoIR.Power;
                this.tbDutyCycle.Value = m_rtDirector.NanoIR.DutyCycle;
                this.tbPulseWidth.ValueNano = m_rtDirector.NanoIR.PulseWidth;


                // The prefix is parsed from the axis caption. The cursor is placed at the pulse
                // rate times m_cachedFreqMultiplier, which is still 1.0 here.
                Prefix xAxisPrefix = DataUnit.GetPrefix(m_xAxis.Caption);
                m_freqCursor.XPosition = DataValue.Convert(tbPulseRate.Value * m_cachedFreqMultiplier, xAxisPrefix, Prefix.None);

                // The discrete power list is built after tbLaserPower is loaded, because its
                // preselection looks up the power nearest to that value.
                BuildDiscretePowerList();

                UpdateChannelOptions();
            }

            // m_isLoading is still true, so this call returns at its guard. The pulse controls are
            // filled again in Load from GetPulseParameters.
            UpdatePulseParameters();
            // Chirp mode is selectable only in admin mode. The static subscription keeps this form
            // reachable until FormClosing removes it.
            rbAutoTuneChirp.Enabled = ConfigFile<ConfigFileHardware>.Config.AdminMode;

            ConfigFileHardware.AdminModeChanged += new System.Action<bool>(Config_AdminModeChanged);
        }

        /// <summary>
        /// Removes every designer plot, axis and cursor, so the graph starts with only m_xAxis and
        /// m_freqCursor. UpdateGraphs adds the plots and y axes later, one per channel.
        /// </summary>
        private void ConfigureGraph()
        {
            graph.ButtonExportToCSV.Visible = true;
            graph.ButtonExportToImage.Visible = true;
            // EndUpdate runs in the finally block, so redrawing resumes even if building the graph
            // throws.
            graph.BeginUpdate();
            try
            {
                graph.Plots.Clear();
                graph.XAxes.Clear();
                graph.YAxes.Clear();
                graph.Cursors.Clear();

                m_xAxis.Caption = "kHz";
                graph.XAxes.Add(m_xAxis);

                // The cursor is a free-floating, full-height vertical line with no horizontal
                // crosshair; it is not snapped to plot data.
                m_freqCursor.VerticalCrosshairMode = CursorCrosshairMode.FullLength;
                m_freqCursor.HorizontalCrosshairMode = CursorCrosshairMode.None;
                m_freqCursor.SnapMode = CursorSnapMode.Floating;
                m_freqCursor.PointStyle = PointStyle.EmptyCircle;
                m_freqCursor.LabelDisplay = XYCursorLabelDisplay.ShowXY;
                m_freqCursor.AfterMove += freqCursor_AfterMove;
                m_freqCursor.Visible = true;
                m_freqCursor.Color = Color.MediumSeaGreen;
                m_freqCursor.XPosition = tbPulseRate.ValueKilo;
                graph.Cursors.Add(m_freqCursor);
            }
            finally
            {
                graph.EndUpdate();
            }
        }

        /// <summary>
        /// Rebuilds the discrete power combo from the mesh attenuator and preselects the entry
        /// matching the current power. The combo is cleared even when the attenuator is disabled,
        /// which leaves it empty.
        /// </summary>
        private void BuildDiscretePowerList()
        {
            if ((null != m_rtDirector) && (null != m_rtDirector.NanoIR))
            {
                cbLaserPowerDiscrete.Items.Clear();
                List<double> discretePowers = m_rtDirector.Actuators.GetMeshAttenuatorDiscretePowers();
                if ((null != discretePowers) && m_rtDirector.Actuators.IRMeshAttenuatorEnabled)
                {
                    foreach (double power in discretePowers)
                    {
                        cbLaserPowerDiscrete.Items.Add(new ManagerRealTimeActuators.DiscretePower(power));
                    }
                    // Selection uses exact equality, so an entry is selected only when the
                    // nearest-power lookup returns a value identical to one in the list; otherwise
                    // nothing is selected.
                    double nearestPower = m_rtDirector.Actuators.GetMeshAttenuatorNearestPower(tbLaserPower.ValueHecto);
                    foreach (ManagerRealTimeActuators.DiscretePower item in cbLaserPowerDiscrete.Items)
                    {
                        if (item.Value == nearestPower)
                        {
                            cbLaserPowerDiscrete.SelectedItem = item;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives the threshold box the unit and limits of the amplitude2 channel. A missing or
        /// disabled channel makes it unitless, unbounded and 0.
        /// </summary>
        private void ConfigureThresholdChannel()
        {
            DataChannel channel = AutoTuneThresholdChannel;
            if ((null == channel) || channel.IsDisabled)
            {
                tbAutoTuneThreshold.Metric = Lorvovia.Metric.Metric.None;
                tbAutoTuneThreshold.Prefix = Prefix.None;
                tbAutoTuneThreshold.RangeMin = double.NegativeInfinity;
                tbAutoTuneThreshold.RangeMax = double.PositiveInfinity;
                tbAutoTuneThreshold.Value = 0.0;
                return;
            }

            tbAutoTuneThreshold.Metric = channel.Metric;
            tbAutoTuneThreshold.Prefix = channel.Prefix;
            // Phase thresholds are limited to ±360 and frequency thresholds to 0.1 through 1.0E6,
            // both without scaling.
            if (channel.IsPhaseChannel)
            {
                tbAutoTuneThreshold.RangeMin = -360.0;
                tbAutoTuneThreshold.RangeMax = 360.0;
                return;
            }
            if (channel.IsFrequencyChannel)
            {
                tbAutoTuneThreshold.RangeMin = 0.1;
                tbAutoTuneThreshold.RangeMax = 1.0E6;
                return;
            }
            // Amplitude thresholds run from 0 up to the scaled value of 10. For example, Scale 2
            // and Offset 0.5 give a maximum of 20.5 before the prefix conversion.
            if (channel.IsAmplitudeChannel)
            {
                tbAutoTuneThreshold.RangeMin = 0.0;
                tbAutoTuneThreshold.RangeMax = DataValue.Convert(10.0 * channel.Scale + channel.Offset, Prefix.None, channel.Prefix);
                return;
            }
            // Any other channel kind gets symmetric raw bounds. With Scale 2 and Offset 0.5 these
            // are -19.5 and 20.5 before the prefix conversion.
            tbAutoTuneThreshold.RangeMin = DataValue.Convert(-10.0 * channel.Scale + channel.Offset, Prefix.None, channel.Prefix);
            tbAutoTuneThreshold.RangeMax = DataValue.Convert(10.0 * channel.Scale + channel.Offset, Prefix.None, channel.Prefix);
        }

        /// <summary>
        /// Fills both override combos with DisabledChannel at index 0 followed by every configured
        /// channel. PTSRead falls back to index 0 when a saved signal is not found.
        /// </summary>
        private void UpdateChannelOptions()
        {
            foreach (ComboBox cb in new[] { cbChan1, cbChan2 })
            {
                cb.BeginUpdate();
                try
                {
                    cb.Items.Clear();
                    cb.Items.Add(DataChannel.DisabledChannel);
                    cb.Items.AddRange(ConfigFile<ConfigFileDataChannels>.Config.Channels.ToArray());
                }
                finally
                {
                    cb.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Hides every existing plot, then shows one plot and one y axis per acquisition channel,
        /// creating them on first use. Two channels with the same DataSignal share a single plot.
        /// </summary>
        private void UpdateGraphs()
        {
            graph.BeginUpdate();
            try
            {
                foreach (WaveformPlot existingPlot in graph.Plots)
                {
                    existingPlot.Visible = false;
                    existingPlot.YAxis.Visible = false;
                }

                foreach (DataChannel channel in AcqChannels)
                {
                    if (!m_plotList.ContainsKey(channel.DataSignal))
                    {
                        WaveformPlot newPlot = new WaveformPlot();
                        graph.Plots.Add(newPlot);
                        m_plotList.Add(channel.DataSignal, newPlot);
                        newPlot.XAxis = m_xAxis;
                        newPlot.YAxis = new YAxis();
                        graph.YAxes.Add(newPlot.YAxis);
                    }

                    WaveformPlot plot = m_plotList[channel.DataSignal];
                    plot.Visible = true;
                    plot.LineColor = channel.LineColor;
                    plot.YAxis.CaptionForeColor = channel.LineColor;
                    // Each y-axis caption takes the channel label and units, and its text color
                    // matches the plot line.
                    plot.YAxis.Caption = string.Format("{0} ({1})", channel.Label, channel.Units);
                    plot.YAxis.Visible = true;
                }

                // The cursor collection is cleared and the frequency cursor added back, so exactly
                // one cursor remains after every rebuild.
                graph.Cursors.Clear();
                graph.Cursors.Add(m_freqCursor);
            }
            catch (Exception ex)
            {
                throw new Exception("waveform plot error in utility pulse tune", ex);
            }
            finally
            {
                graph.EndUpdate();
            }
        }

        /// <summary>
        /// Writes a parameter set into the pulse controls. The method sets m_isLoading itself, so
        /// the change handlers fired by these writes return at once, and a nested call arriving
        /// during the writes is dropped by the first guard.
        /// </summary>
        private void UpdatePulseParameters(ManagerRealTimeNanoIR.PulseParams pulseParams)
        {
            if (m_isLoading)
            {
                return;
            }
            m_isLoading = true;
            try
            {
                rbDutyCycle.Checked = pulseParams.DutyCyclePrimacy;
                // The ranges are widened before the new values are written.
                tbDutyCycle.RangeMin = 0.0;
                tbDutyCycle.RangeMax = 100.0;
                tbPulseWidth.RangeMin = 0.0;
                tbPulseWidth.RangeMax = double.PositiveInfinity;
                // DutyCyclePrimacy reads rbDutyCycle, which was just set from the parameters. The
                // primary field is left editable and the other one is made read-only.
                if (DutyCyclePrimacy)
                {
                    tbPulseWidth.ReadOnly = true;
                    tbDutyCycle.ReadOnly = false;
                }
                else
                {
                    tbPulseWidth.ReadOnly = false;
                    tbDutyCycle.ReadOnly = true;
                }
                tbPulseRate.ValueKilo = pulseParams.PulseRate_kHz;
                tbPulseWidth.ValueNano = pulseParams.PulseWidth_ns;
                tbDutyCycle.Value = pulseParams.DutyCycle_Percent;
            }
            catch (Exception ex)
            {
                throw new Exception("'UpdatePulseParameters' Error", ex);
            }
            finally
            {
                m_isLoading = false;
            }
        }

        /// <summary>
        /// Re-reads the current controls and writes them back, which re-applies the widened ranges
        /// and the read-only states.
        /// </summary>
        private void UpdatePulseParameters()
        {
            UpdatePulseParameters(IRPulseParameters);
        }

        /// <summary>
        /// Pushes the control values to NanoIR, shows the parameters NanoIR returns, then
        /// reprograms the lock-in. Everything runs on the UI thread because the controls are read
        /// directly; the acquisition worker calls this from its finally block.
        /// </summary>
        private void UpdateLaserParams()
        {
            Program.AssureInvoke(this, () =>
            {
                try
                {
                    UpdatePulseParameters(m_rtDirector.NanoIR.SetPulseParameters(IRPulseParameters));
                    UpdateLockinParams();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error updating laser parameters.", ex);
                }
            });
        }

        /// <summary>
        /// Reprograms lock-in 2 for the current pulse rate and harmonic, with the time constant
        /// chosen by the configured mode.
        /// </summary>
        private void UpdateLockinParams()
        {
            double lockinTC = ConfigFile<ConfigFileIR6455>.Config.LockinTimeConstant2;
            switch (ConfigFile<ConfigFileIR6455>.Config.LockinTcMode2)
            {
                case LockinTcMode.Manual:
                    lockinTC = ConfigFile<ConfigFileIR6455>.Config.LockinTimeConstant2;
                    break;
                // Automatic mode gives one time constant per sweep point. For example, 10 s over
                // 101 points gives 10 / 100 = 0.1 s.
                case LockinTcMode.Automatic:
                    lockinTC = tbSweepDuration.Value / (tbPoints.Value - 1.0);
                    break;
                // Minimum mode passes -1.0 to the lock-in in place of a time constant.
                case LockinTcMode.Minimum:
                    lockinTC = -1.0;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("LockinTcMode2");
            }

            Program.WriteDebugToLog("UpdateLockinParams: IR6455.lockinConfigure lockin2");
            // The lock-in is referenced to the external divided source at the clamped harmonic.
            // The laser pulse source is then reconfigured before the reference frequency is set.
            m_rtDirector.NanoIR.IR6455.lockinConfigure(Lorvovia.Ir6455Usb.LOCKIN.LOCKIN_2,
                                                       ConfigFile<ConfigFileIR6455>.Config.LockinLowPassEnabled2,
                                                       lockinTC,
                                                       Lorvovia.Ir6455Usb.LockinRefSource.EXT_DIV,
                                                       Lockin2Harmonic);
            m_rtDirector.NanoIR.ConfigLaserPulseSource();

            // The pulse rate is read through AssureInvoke because this method also runs on worker
            // threads.
            double pulseRate = Program.AssureInvoke(this, () => tbPulseRate.Value);
            Program.WriteDebugToLog("UpdateLockinParams: IR6455.lockinSetFrequencyN");
            m_rtDirector.NanoIR.IR6455.lockinSetFrequencyN(Lorvovia.Ir6455Usb.LOCKIN.LOCKIN_2, pulseRate, Lockin2Harmonic);
        }

        /// <summary>
        /// Wraps a single channel in an array so it can use the sequence overload below.
        /// </summary>
        private void SetChannelTimeConstant(DataChannel acqChannel, double lockinTCSec)
        {
            SetChannelTimeConstant(new DataChannel[] { acqChannel }, lockinTCSec);
        }

        private void SetChannelTimeConstant(IEnumerable<DataChannel> acqChannels, double lockinTCSec)
        {
            m_rtDirector.Hardware.UpdateLockinTimeConstant(acqChannels, lockinTCSec);
        }

        /// <summary>
        /// Without a callback this runs synchronously and throws wrapped errors. With a callback it
        /// reruns itself on the thread pool and always calls the callback, passing null on success
        /// or the caught exception.
        /// </summary>
        private void StartIR(WaitHandle cxEvent, Action<Exception> callback = null)
        {
            if (null == callback)
            {
                try
                {
                    // A cancellation already pending returns before any hardware is touched.
                    if ((null != cxEvent) && cxEvent.WaitOne(0))
                    {
                        return;
                    }

                    ILaserControl laserControl = m_rtDirector.NanoIR;
                    if (null == laserControl)
                    {
                        throw new Exception("Unable to get laser control interface.");
                    }

                    // The boxcar is cleared and the alignment laser turned off before the
                    // wavenumber and pulse parameters are applied. Background collection, mirror
                    // calibration, focus mode, raw-data keeping and hi-res co-average triggering
                    // are then all switched off before the co-average thread starts.
                    laserControl.Boxcar.Clear(cxEvent, null);
                    m_rtDirector.NanoIR.TurnOffAlignmentLaser(null, null);
                    // The wavenumber is rounded to 6 decimals; tbWavenumber_ValueUpdated applies
                    // the same rounding.
                    m_rtDirector.NanoIR.Wavenumber = Math.Round(tbWavenumber.ValueCenti, 6);
                    m_rtDirector.NanoIR.SetPulseParameters(IRPulseParameters);
                    m_rtDirector.NanoIR.IRCollectingBackground = false;
                    m_rtDirector.NanoIR.IRCalibratingMirror = false;
                    m_rtDirector.NanoIR.IRFocusLaser = false;
                    m_rtDirector.NanoIR.IRKeepRawData = false;
                    m_rtDirector.NanoIR.HRCoAvgTrigEnabled = false;
                    m_rtDirector.NanoIR.IRCoAverageStartACQThread();

                    // The beam is aimed at the tip with soft offsets, at the control's wavenumber
                    // and power and at NanoIR's current polarization, and it is not blocked.
                    BeamSteeringControl beamControl = new BeamSteeringControl()
                    {
                        Target = BeamTarget.Tip,
                        Wavenumber = Math.Round(tbWavenumber.ValueCenti, 6),
                        Power = tbLaserPower.ValueHecto,
                        Polarization = m_rtDirector.NanoIR.RotaryPolarization,
                        UseSoftOffsets = true,
                        BlockBeam = false,
                        Exclude = null,
                    };
                    // The co-average count is rebuilt from its log2 setting. Sample rate, size and
                    // delay come from the IR6455 config, capture is triggered from HiRes1 with
                    // automatic re-arm, and the FFT uses a half-Gaussian window.
                    BoxcarControl boxcarControl = new BoxcarControl()
                    {
                        Coaverages = HardwareInterfaceNanoIR6455.CoAvgLog2ToCoAvg(m_rtDirector.NanoIR.CoaveragesLog2),
                        SampleRateHz = ConfigFile<ConfigFileIR6455>.Config.SampleRateValue(),
                        SampleSize = ConfigFile<ConfigFileIR6455>.Config.SampleSize,
                        CaptureDelayUs = ConfigFile<ConfigFileIR6455>.Config.Delay,
                        Trigger = CoAvgTrigger.HiRes1,
                        ReArm = CoAvgReArm.Automatic,
                        FFTEnable = ConfigFile<ConfigFileIR6455>.Config.EnableRingFFT,
                        Window = FFTWindow.HalfGaussian,
                    };
                    laserControl.Start(beamControl, boxcarControl, cxEvent, null);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error starting IR laser.", ex);
                }
            }
            else if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                Exception error = null;
                try
                {
                    StartIR(cxEvent, null);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    callback(error);
                }
            }))
            {
                throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Retunes the running laser to the control's wavenumber and power without restarting it.
        /// The caller's callback is adapted to drop the wavenumber argument and receive only the
        /// error.
        /// </summary>
        private void TuneIR(WaitHandle cxEvent, Action<Exception> callback = null)
        {
            try
            {
                if ((null != cxEvent) && cxEvent.WaitOne(0))
                {
                    return;
                }

                ILaserControl laserControl = m_rtDirector.NanoIR;
                if (null == laserControl)
                {
                    throw new Exception("Unable to get laser control interface.");
                }

                BeamSteeringControl beamControl = new BeamSteeringControl()
                {
                    Target = BeamTarget.Tip,
                    Wavenumber = Math.Round(tbWavenumber.ValueCenti, 6),
                    Power = tbLaserPower.ValueHecto,
                    Polarization = m_rtDirector.NanoIR.RotaryPolarization,
                    UseSoftOffsets = true,
                    BlockBeam = false,
                    Exclude = null,
                };
                laserControl.TuneTo(beamControl, cxEvent, (null == callback) ? null : new Action<double, Exception>((wn, err) => callback(err)));
            }
            catch (Exception ex)
            {
                throw new Exception("Error starting IR laser.", ex);
            }
        }

        /// <summary>
        /// Same pattern as StartIR: synchronous without a callback, otherwise queued on the thread
        /// pool with the callback always invoked.
        /// </summary>
        private void StopIR(Action<Exception> callback = null)
        {
            if (null == callback)
            {
                try
                {
                    ILaserControl laserControl = m_rtDirector.NanoIR;
                    if (null == laserControl)
                    {
                        throw new Exception("Unable to get laser control interface.");
                    }
                    laserControl.Stop(null, null);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error stopping IR laser.", ex);
                }
            }
            else if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                Exception error = null;
                try
                {
                    StopIR(null);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    callback(error);
                }
            }))
            {
                throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Re-enables the controls that DisableControls turned off. Neither method touches
        /// btnCancel, so Cancel stays usable for setting m_cxPressed during an operation.
        /// </summary>
        private void EnableControls()
        {
            btnAutoTune.Enabled = true;
            btnAcquire.Enabled = true;
            btnOK.Enabled = true;
            groupIRLaser.Enabled = true;
            groupAutoTune.Enabled = true;
            groupAdvanced.Enabled = true;
            graph.Enabled = true;
        }

        private void DisableControls()
        {
            btnAutoTune.Enabled = false;
            btnAcquire.Enabled = false;
            btnOK.Enabled = false;
            groupIRLaser.Enabled = false;
            groupAutoTune.Enabled = false;
            groupAdvanced.Enabled = false;
            graph.Enabled = false;
        }

        /// <summary>
        /// The validated settings become the cached original, and the clone becomes the working
        /// copy that the controls edit. The lock-in harmonic is cached as well, so a cancelled
        /// dialog can reprogram it.
        /// </summary>
        private void SettingsRead()
        {
            try
            {
                m_cachedSettings = m_rtDirector.NanoIR.GetValidatedPulseTuneSettings();
                m_cachedLockin2Harmonic = ConfigFile<ConfigFileIR6455>.Config.LockinRefMultiplier2;
                m_pulseTuneSettings = m_cachedSettings.Clone() as ConfigFileNanoIR.PulseTuneSettings;
                // The harmonic box is set before PTSRead, which suspends updates only while it
                // runs. Its value is applied to the hardware in Shown's finally block, where
                // tbRef2Multiplier_ValueUpdated is called.
                tbRef2Multiplier.Value = m_cachedLockin2Harmonic;
                PTSRead(m_pulseTuneSettings);
            }
            catch (Exception ex)
            {
                throw new Exception("Error reading the 'Pulse-Tune' parameters.", ex);
            }
        }

        /// <summary>
        /// Copies the controls into the working settings and hands them to NanoIR. It runs on OK,
        /// before each operation and from many field handlers.
        /// </summary>
        private void SettingsWrite()
        {
            try
            {
                PTSWrite(m_pulseTuneSettings);
                m_rtDirector.NanoIR.SetPulseTuneSettings(m_pulseTuneSettings);
            }
            catch (Exception ex)
            {
                throw new Exception("Error storing 'Pulse-Tune' settings.", ex);
            }
        }

        /// <summary>
        /// Hands the settings cached in SettingsRead back to NanoIR.
        /// </summary>
        private void SettingsRestore()
        {
            try
            {
                m_rtDirector.NanoIR.SetPulseTuneSettings(m_cachedSettings);
            }
            catch (Exception ex)
            {
                throw new Exception("Error restoring 'Pulse-Tune' settings to originals.", ex);
            }
        }

        /// <summary>
        /// Loads a settings object into the controls with updates suspended, and puts the previous
        /// flag back in the finally block. A null string field leaves the control's current text in
        /// place.
        /// </summary>
        private void PTSRead(ConfigFileNanoIR.PulseTuneSettings pts)
        {
            bool savedValue = m_doSuspendUpdate;
            try
            {
                m_doSuspendUpdate = true;
                tbRange.Text = pts.strRange ?? tbRange.Text;
                tbPoints.Text = pts.strPoints ?? tbPoints.Text;
                tbSweepDuration.Text = pts.strDuration ?? tbSweepDuration.Text;
                // This write fires chkKeepIRLaserOn_CheckedChanged whenever the checkbox value
                // changes. That handler does not test the suspend flag, so a saved KeepLaserOn of
                // true starts the laser while the dialog is shown.
                KeepIRLaserOn = pts.KeepLaserOn;
                DoAcquirePhase = pts.DoAcquirePhase;
                UnwrapPhase = pts.UnwrapPhase;
                chkChanOverride.Checked = pts.ChannelOverride;

                ComboBox[] channelBoxes = new[] { cbChan1, cbChan2 };
                for (int i = 0; i < channelBoxes.Length; ++i)
                {
                    try
                    {
                        // Saved signals are matched to the boxes by position. A missing entry, or
                        // a signal not present in the combo, selects the disabled entry at index
                        // 0.
                        DataChannel channel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(((null != pts.dataSignals) && (i < pts.dataSignals.Length)) ? pts.dataSignals[i] : null, StringComparison.InvariantCultureIgnoreCase);
                        if (channelBoxes[i].Items.Contains(channel))
                        {
                            channelBoxes[i].SelectedItem = channel;
                        }
                        else
                        {
                            channelBoxes[i].SelectedIndex = 0;
                        }
                    }
                    catch
                    {
                        try
                        {
                            channelBoxes[i].SelectedIndex = 0;
                        }
                        catch
                        {
                        }
                    }
                }

                if (null != pts.AutoTune)
                {
                    tbAutoTuneThreshold.Text = pts.AutoTune.strThreshold ?? tbAutoTuneThreshold.Text;
                    tbAutoTuneMinFreq.Text = pts.AutoTune.strFreqMin ?? tbAutoTuneMinFreq.Text;
                    tbAutoTuneMaxFreq.Text = pts.AutoTune.strFreqMax ?? tbAutoTuneMaxFreq.Text;

                    if (null != pts.AutoTune.Spectra)
                    {
                        chkAutoTuneEnabledSpectra.Checked = pts.AutoTune.Spectra.Enabled;
                        tbAutoTuneRangeSpectra.Text = pts.AutoTune.Spectra.strRange ?? tbAutoTuneRangeSpectra.Text;
                        tbAutoTunePointsSpectra.Text = pts.AutoTune.Spectra.strNumPoints ?? tbAutoTunePointsSpectra.Text;
                        tbAutoTuneDurationSpectra.Text = pts.AutoTune.Spectra.strDuration ?? tbAutoTuneDurationSpectra.Text;
                    }

                    if (null != pts.AutoTune.Imaging)
                    {
                        chkAutoTuneEnabledImaging.Checked = pts.AutoTune.Imaging.Enabled;
                        tbAutoTuneRangeImaging.Text = pts.AutoTune.Imaging.strRange ?? tbAutoTuneRangeImaging.Text;
                        tbAutoTunePointsImaging.Text = pts.AutoTune.Imaging.strNumPoints ?? tbAutoTunePointsImaging.Text;
                        tbAutoTuneDurationImaging.Text = pts.AutoTune.Imaging.strDuration ?? tbAutoTuneDurationImaging.Text;
                    }

                    if (null != pts.AutoTune.PLL)
                    {
                        chkPLLEnable.Checked = pts.AutoTune.PLL.Enabled;
                        tbPLLSetpoint.Text = pts.AutoTune.PLL.strSetpoint ?? tbPLLSetpoint.Text;
                        tbPLLIGain.Value = pts.AutoTune.PLL.IGain;
                        tbPLLPGain.Value = pts.AutoTune.PLL.PGain;
                        tbPLLPhaseOffset.Text = pts.AutoTune.PLL.strPhaseOffset ?? tbPLLPhaseOffset.Text;
                    }
                }

                // An enabled PLL takes precedence over the chirp flags. Chirp is chosen if either
                // spectra or imaging is enabled, and Off otherwise.
                if (pts.AutoTune.PLL.Enabled)
                {
                    AutoTuneSelection = AutoTuneMode.PLL;
                }
                else if (pts.AutoTune.Spectra.Enabled || pts.AutoTune.Imaging.Enabled)
                {
                    AutoTuneSelection = AutoTuneMode.Chirp;
                }
                else
                {
                    AutoTuneSelection = AutoTuneMode.Off;
                }
            }
            finally
            {
                m_doSuspendUpdate = savedValue;
            }
        }

        /// <summary>
        /// Rebuilds the settings from the controls. The harmonic string is always written as "1".
        /// </summary>
        private void PTSWrite(ConfigFileNanoIR.PulseTuneSettings pts)
        {
            pts.strRange = tbRange.Text;
            pts.strPoints = tbPoints.Text;
            pts.strDuration = tbSweepDuration.Text;
            pts.strHarmonic = "1";
            pts.KeepLaserOn = KeepIRLaserOn;
            pts.DoAcquirePhase = DoAcquirePhase;
            pts.UnwrapPhase = UnwrapPhase;
            pts.ChannelOverride = chkChanOverride.Checked;

            ComboBox[] channelBoxes = new[] { cbChan1, cbChan2 };
            // Only enabled channels with a non-blank DataSignal are saved, so the array holds zero
            // to two entries.
            pts.dataSignals = (from cb in channelBoxes select cb.SelectedItem as DataChannel)
                .Where(ch => (null != ch) && ch.Enabled && !string.IsNullOrWhiteSpace(ch.DataSignal))
                .Select(ch => ch.DataSignal)
                .ToArray();

            // The AutoTune block is replaced with new objects on every write. Values that handlers
            // store on m_pulseTuneSettings.AutoTune just before calling SettingsWrite are
            // therefore replaced by the control values here.
            pts.AutoTune = new ConfigFileNanoIR.PulseTuneSettings.AutoSettings()
            {
                strThreshold = tbAutoTuneThreshold.Text,
                FreqMinHz = tbAutoTuneMinFreq.Value,
                FreqMaxHz = tbAutoTuneMaxFreq.Value,
                PLL = new ConfigFileNanoIR.PLLSettings()
                {
                    Enabled = chkPLLEnable.Checked,
                    strSetpoint = tbPLLSetpoint.Text,
                    strPhaseOffset = tbPLLPhaseOffset.Text,
                    IGain = tbPLLIGain.Value,
                    PGain = tbPLLPGain.Value,
                },
                Spectra = new ConfigFileNanoIR.AutoPulseTuneParameters()
                {
                    Enabled = chkAutoTuneEnabledSpectra.Checked,
                    FreqRangeHz = tbAutoTuneRangeSpectra.Value,
                    strNumPoints = tbAutoTunePointsSpectra.Text,
                    strDuration = tbAutoTuneDurationSpectra.Text,
                },
                Imaging = new ConfigFileNanoIR.AutoPulseTuneParameters()
                {
                    Enabled = chkAutoTuneEnabledImaging.Checked,
                    FreqRangeHz = tbAutoTuneRangeImaging.Value,
                    strNumPoints = tbAutoTunePointsImaging.Text,
                    strDuration = tbAutoTuneDurationImaging.Text,
                },
            };
        }

        /// <summary>
        /// Runs on the update worker's thread. It snapshots the controls on the UI thread, pushes
        /// them to NanoIR, reprograms the lock-in, and then shows the parameters NanoIR returned.
        /// </summary>
        private void AsyncUpdateMethod()
        {
            ManagerRealTimeNanoIR.PulseParams pulseParams = null;
            Program.AssureInvoke(this, () =>
            {
                pulseParams = IRPulseParameters;
            });

            // With no snapshot, the parameters are read from NanoIR instead of being written.
            if (null == pulseParams)
            {
                pulseParams = m_rtDirector.NanoIR.GetPulseParameters();
            }
            else
            {
                pulseParams = m_rtDirector.NanoIR.SetPulseParameters(pulseParams);
            }

            UpdateLockinParams();

            Program.AssureInvoke(this, () =>
            {
                UpdatePulseParameters(pulseParams);
            });
        }

        private void UpdatePulseNotify()
        {
            m_updateWorker.NotifyUpdate();
        }

        /// <summary>
        /// Signals the monitor loop to exit and waits 250 ms. If the thread is still running it is
        /// aborted, followed by another 250 ms pause. The kill event is left set.
        /// </summary>
        private void KillPLLMonitorThread()
        {
            if ((null != m_pllMonitorThread) && m_pllMonitorThread.IsAlive)
            {
                m_pllMonitorKill.Set();
                if (!m_pllMonitorThread.Join(TimeSpan.FromMilliseconds(250)))
                {
                    m_pllMonitorThread.Abort();
                    Thread.Sleep(TimeSpan.FromMilliseconds(250));
                }
            }
        }

        /// <summary>
        /// Applies admin-mode changes to the chirp radio button while the dialog is open.
        /// </summary>
        private void Config_AdminModeChanged(bool isAdminMode)
        {
            rbAutoTuneChirp.Enabled = isAdminMode;
        }

        /// <summary>
        /// Clears m_isLoading first so that the UpdatePulseParameters call below actually writes
        /// the controls. The update worker is created last, so a notification raised during Load
        /// would find it null.
        /// </summary>
        private void UtilityPulseTune_Load(object sender, EventArgs e)
        {
            m_isLoading = false;
            // The Dac5 pulse source raises the sweep duration limit to 600.
            if (ConfigFile<ConfigFileIR6455>.Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.Dac5))
            {
                this.tbSweepDuration.RangeMax = 600.0;
            }
            UpdatePulseParameters(m_rtDirector.NanoIR.GetPulseParameters());

            m_updateWorker = new AsyncUpdateWorker(AsyncUpdateMethod);
        }

        /// <summary>
        /// Disables IR imaging for the life of the dialog, reads the settings, and hooks the laser
        /// on/off events to the indicator.
        /// </summary>
        private void UtilityPulseTune_Shown(object sender, EventArgs e)
        {
            try
            {
                m_cachedIRImagingSetting = m_rtDirector.NanoIR.IsIRImagingEnabled;
                m_rtDirector.NanoIR.IsIRImagingEnabled = false;

                SettingsRead();

                if ((null != m_rtDirector) && (null != m_rtDirector.NanoIR))
                {
                    indicatorLaserOn.Visible = m_rtDirector.NanoIR.IRLaserOn;
                    m_rtDirector.NanoIR.IRLaserStarted += NanoIR_IRLaserEmitChanged;
                    m_rtDirector.NanoIR.IRLaserStopped += NanoIR_IRLaserEmitChanged;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Parameter Problem");
            }
            finally
            {
                // Clearing the suspend flag here makes the hardware-driving handlers live. The
                // harmonic handler then refreshes the effective-rate and auto-tune fields and
                // queues a push, and the plots are built. All of this runs even if reading the
                // settings failed.
                m_doSuspendUpdate = false;
                tbRef2Multiplier_ValueUpdated();
                UpdateGraphs();
            }
        }
        /// <summary>
        /// While a worker is running, closing is refused and cancellation is requested; the user
        /// must close again once the worker has finished. Each cleanup step below records its own
        /// error, so later steps still run.
        /// </summary>
        private void UtilityPulseTune_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_asyncComplete.WaitOne(0))
            {
                m_cxPressed.Set();
                e.Cancel = true;
                return;
            }

            // Removing a new delegate instance works because delegates compare equal by target and
            // method.
            ConfigFileHardware.AdminModeChanged -= new System.Action<bool>(Config_AdminModeChanged);

            List<Exception> errList = new List<Exception>();
            try
            {
                try
                {
                    m_rtDirector.NanoIR.IsIRImagingEnabled = m_cachedIRImagingSetting;
                    // OK saves the working settings and the harmonic to the config. Any other
                    // result first reprograms the lock-in with the cached harmonic and then
                    // restores the cached settings.
                    if (DialogResult.OK == this.DialogResult)
                    {
                        SettingsWrite();
                        ConfigFile<ConfigFileIR6455>.Config.LockinRefMultiplier2 = Lockin2Harmonic;
                    }
                    else
                    {
                        ControllerResetLockinHarmonic();
                        SettingsRestore();
                    }
                }
                catch (Exception ex)
                {
                    errList.Add(new Exception("Failure storing settings.", ex));
                }
                try
                {
                    if (null != m_updateWorker)
                    {
                        ((IDisposable)m_updateWorker).Dispose();
                    }
                }
                catch (Exception ex)
                {
                    errList.Add(new Exception("Failure disposing async process.", ex));
                }
                try
                {
                    KillPLLMonitorThread();
                }
                catch (Exception ex)
                {
                    errList.Add(new Exception("Failure killing PLL monitor thread.", ex));
                }
            }
            finally
            {
                try
                {
                    if ((null != m_rtDirector) && (null != m_rtDirector.NanoIR))
                    {
                        m_rtDirector.NanoIR.IRLaserStarted -= NanoIR_IRLaserEmitChanged;
                        m_rtDirector.NanoIR.IRLaserStopped -= NanoIR_IRLaserEmitChanged;
                    }
                    // This wait returns at once, because the check at the top of this method
                    // already required the event to be set.
                    m_asyncComplete.WaitOne();
                }
                catch (Exception ex)
                {
                    errList.Add(new Exception("Failure cleaning up RTM hooks.", ex));
                }
            }

            if (errList.Any())
            {
                // A single error is rethrown as it is; several errors are wrapped in an
                // AggregateException.
                throw (1 == errList.Count()) ? errList.First() : new AggregateException(errList);
            }
        }

        /// <summary>
        /// Puts back the harmonic cached in SettingsRead and reprograms the lock-in so the hardware
        /// matches it again.
        /// </summary>
        private void ControllerResetLockinHarmonic()
        {
            Lockin2Harmonic = m_cachedLockin2Harmonic;
            UpdateLockinParams();
        }

        private void NanoIR_IRLaserEmitChanged()
        {
            indicatorLaserOn.Visible = m_rtDirector.NanoIR.IRLaserOn;
        }
        #endregion

        #region button handlers

        /// <summary>
        /// Always requests cancellation. The dialog closes only if no worker is running; otherwise
        /// the worker sees the flag and stops, and a second press closes the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_cxPressed.Set();
            Program.WriteDebugToLog("Pulse tune cancelled");
            if (m_asyncComplete.WaitOne(0))
            {
                DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// Setting DialogResult closes the form, and FormClosing then saves the settings because
        /// the result is OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Prepares the UI on the UI thread, stops any running AFM scan, NuDMA or Force operation,
        /// computes the sweep window, and then runs the laser start, lock-in setup and sweep on a
        /// thread-pool worker.
        /// </summary>
        private void btnAcquire_Click(object sender, EventArgs e)
        {
            try
            {
                Program.WriteDebugToLog("Commencing pulse tune");

                // The plots are rebuilt before the controls are disabled and the settings saved,
                // so every acquisition channel has a plot for the callback to append to.
                UpdateGraphs();

                DisableControls();
                SettingsWrite();
                Program.WriteDebugToLog("Pulse tune: UI prepped");

                m_cxPressed.Reset();

                if (m_rtDirector.AFM.IsScanning)
                {
                    m_rtDirector.AFM.ScanStop();
                }

                if ((null != m_rtDirector.NuDMA) && m_rtDirector.NuDMA.IsContinuouslyRunning)
                {
                    m_rtDirector.NuDMA.Abort();
                }

                if ((null != m_rtDirector.Force) && m_rtDirector.Force.IsRunning)
                {
                    m_rtDirector.Force.Abort();
                }

                Program.TheMainForm.ClearAcquisitionDoc();
                Program.WriteDebugToLog("Pulse tune: AFM scan stopped, NuDMA aborted, Force aborted");
                var sweepChannel = m_rtDirector.NanoIR.GetPulseRateSweepChannel();

                // The window is centred on the pulse rate with a width of |range|. For example, a
                // rate of 200000 and a range of 40000 give 180000 to 220000; with a channel
                // maximum of 210000, the end clamps to 210000.
                double sweepStart = tbPulseRate.Value - Math.Abs(0.5 * tbRange.Value),
                       sweepEnd = tbPulseRate.Value + Math.Abs(0.5 * tbRange.Value);

                sweepStart = Math.Max(sweepChannel.Min, Math.Min(sweepChannel.Max, sweepStart));
                sweepEnd = Math.Max(sweepChannel.Min, Math.Min(sweepChannel.Max, sweepEnd));

                // If both ends clamp to the same channel limit, the window is empty and the sweep
                // is refused.
                if (sweepStart == sweepEnd)
                {
                    throw new Exception("The specified frequency sweep is outside of the capabilities of the IR source.");
                }

                var pulseRate_kHz = tbPulseRate.ValueKilo;

                var sweepTime = TimeSpan.FromSeconds(tbSweepDuration.Value);
                var acqChannels = AcqChannels;
                // With the override on and both boxes set to disabled, the list is empty.
                if (null == acqChannels || (1 > acqChannels.Count))
                {
                    throw new Exception("No data channels are selected.");
                }

                int acqPoints = (int)tbPoints.Value;
                // The TRIG2 reference definition is resolved here and used when the worker
                // reconfigures the lock-in.
                var refDef = LockinRefList.Get(LOCKIN_REF.TRIG2);

                graph.BeginUpdate();
                try
                {
                    Prefix xAxisPrefix = DataUnit.GetPrefix(m_xAxis.Caption);
                    foreach (var plot in m_plotList.Values)
                    {
                        plot.ClearData();
                        // History capacity is the point count plus 10. The increment spreads the
                        // points so that the last one lands on sweepEnd; for example, 180 to 220
                        // with 5 points gives steps of 10: 180, 190, 200, 210, 220.
                        plot.HistoryCapacity = acqPoints + 10;
                        plot.XAxis.Range = new NationalInstruments.UI.Range(DataValue.Convert(sweepStart, xAxisPrefix, Prefix.None), DataValue.Convert(sweepEnd, xAxisPrefix, Prefix.None));
                        plot.DefaultStart = DataValue.Convert(sweepStart, xAxisPrefix, Prefix.None);
                        plot.DefaultIncrement = DataValue.Convert((sweepEnd - sweepStart) / (acqPoints - 1), xAxisPrefix, Prefix.None);
                    }
                    graph.ResetZoomPan();
                }
                finally
                {
                    graph.EndUpdate();
                }

                // The busy flag is reset before queuing. If queuing fails, it is set again at the
                // end of this method before the exception is thrown.
                m_asyncComplete.Reset();
                Program.WriteDebugToLog("Pulse tune: Plot prepped");
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Program.WriteDebugToLog("Pulse tune: moving to a separate thread");
                    // The PLL state is taken from the settings that SettingsWrite just stored. PLL
                    // is switched off for the sweep and switched back on in the finally block.
                    bool plltemp = m_pulseTuneSettings.AutoTune.PLL.Enabled;
                    try
                    {
                        if (plltemp)
                        {
                            Program.AssureInvoke(chkPLLEnable, () => chkPLLEnable.Checked = false);
                        }

                        UpdateLockinParams();
                        // A cancellation right after the laser starts returns early, but the
                        // finally block below still restores the laser state and the controls.
                        StartIR(m_cxPressed);
                        if (m_cxPressed.WaitOne(0))
                        {
                            return;
                        }
                        Program.WriteDebugToLog("Pulse tune: Lockin params updated, laser started");

                        // The laser is set to the higher sweep bound first and then to the start,
                        // both scaled by 1.0E-3. The parameters returned by the first call are the
                        // ones displayed.
                        double pulseRate_Hz = Math.Max(sweepStart, sweepEnd) * 1.0E-3/*[kHz]*/;
                        var pulseparams = m_rtDirector.NanoIR.SetPulseRate(pulseRate_Hz);
                        m_rtDirector.NanoIR.SetPulseRate(sweepStart * 1.0E-3 /* -->> kHz */);
                        // Only for sources with a wavenumber parameter, this is set to the sweep
                        // midpoint times 1.0E-3; for example, 180000 and 220000 give 200.
                        if ((null != m_rtDirector.NanoIR.IRLaser) && m_rtDirector.NanoIR.IRLaser.SupportsParameter(Lorvovia.IRLaserCtrl.Parameter.Wavenumber))
                        {
                            double newWavenumber = (sweepStart + sweepEnd) * 0.5 * 1.0E-3;
                            m_rtDirector.NanoIR.IRLaser.SetParameter<double>(Lorvovia.IRLaserCtrl.Parameter.Wavenumber, newWavenumber);
                        }
                        // The displayed rate is overwritten with the pre-sweep control value, so
                        // tbPulseRate keeps showing the rate the user set rather than the sweep
                        // start.
                        pulseparams.PulseRate_kHz = pulseRate_kHz;

                        // BeginInvoke keeps the worker from blocking on the UI. The suspend flag
                        // stops the writes from being echoed back to hardware by the handlers.
                        BeginInvoke(new Action(() =>
                        {
                            bool savedValue = m_doSuspendUpdate;
                            try
                            {
                                m_doSuspendUpdate = true;
                                UpdatePulseParameters(pulseparams);
                            }
                            catch (Exception ex)
                            {
                                Program.ShowErrorMessage(ex, "Error");
                            }
                            finally
                            {
                                m_doSuspendUpdate = savedValue;
                            }
                        }));
                        Program.WriteDebugToLog("Pulse tune: Laser pulse rate params updated");

                        // One time constant per point; for example, 20 s over 201 points gives 0.1
                        // s. The lock-in and the channels receive it, and the worker then waits
                        // one time constant to settle, stopping early if cancelled.
                        double lockinTC = tbSweepDuration.Value / ((double)(tbPoints.Value - 1));
                        m_rtDirector.Hardware.IR6455.lockinConfigure(Lorvovia.Ir6455Usb.LOCKIN.LOCKIN_2,
                                                                                ConfigFile<ConfigFileIR6455>.Config.LockinLowPassEnabled2,
                                                                                lockinTC,
                                                                                HardwareInterfaceNanoIR6455.Convert(refDef.Reference),
                                                                                Lockin2Harmonic
                                                                               );
                        SetChannelTimeConstant(acqChannels, lockinTC);
                        if (m_cxPressed.WaitOne(TimeSpan.FromSeconds(lockinTC)))
                        {
                            return;
                        }
                        Program.WriteDebugToLog("Pulse tune: lockin reconfigured");


                        // Under the Dac5 source the operator must confirm the rate has settled.
                        // Any answer other than OK, Retry or Yes sets the cancel event. Errors
                        // raised in the prompt are carried back and rethrown on the worker.
                        if (ConfigFile<ConfigFileIR6455>.Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.Dac5))
                        {
                            Exception exObj = null;
                            Invoke(new Action(() =>
                            {
                                try
                                {
                                    switch (Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, "Click 'OK' when the pulse rate has stabilized at the 'start' value.", "Wait for Pulse Rate", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1))
                                    {
                                        case DialogResult.OK:
                                            break;
                                        case DialogResult.Retry:
                                            break;
                                        case DialogResult.Yes:
                                            break;
                                        default:
                                            m_cxPressed.Set();
                                            break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exObj = ex;
                                }
                            }));
                            if (null != exObj)
                            {
                                throw exObj;
                            }
                        }

                        Program.WriteDebugToLog("Pulse tune: beginning sweep");

                        // The sweep runs between the clamped bounds over the sweep duration, and
                        // is given the cancel event. Each data block is appended on the UI thread
                        // to the plot with the matching DataSignal; blocks for unknown signals are
                        // ignored.
                        m_rtDirector.Sweep.SweepAcquire(sweepChannel, sweepStart, sweepEnd, sweepTime, acqChannels, acqPoints,
                                                        UnwrapPhase,
                                                        m_cxPressed,
                                                        new Action<uint, DataChannel, double[]>((index, ch, rxData) =>
                                                        {
                                                            Exception exObj = null;
                                                            // The Invoke is synchronous, so an exception
                                                            // recorded in the UI delegate is rethrown on the
                                                            // sweep thread before the next block arrives.
                                                            Invoke(new Action(() =>
                                                            {
                                                                graph.BeginUpdate();
                                                                try
                                                                {
                                                                    if (m_plotList.ContainsKey(ch.DataSignal))
                                                                    {
                                                                        m_plotList[ch.DataSignal].PlotYAppend(rxData);
                                                                    }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    exObj = ex;
                                                                }
                                                                finally
                                                                {
                                                                    graph.EndUpdate();
                                                                }
                                                            }));
                                                            if (null != exObj)
                                                            {
                                                                throw exObj;
                                                            }
                                                        }),
                                                        false,
                                                        1
                                                      );
                        Program.WriteDebugToLog("Pulse tune: sweep finished");
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Acquisition Error");
                    }
                    finally
                    {
                        // Each restore step records its own error. PLL is re-checked, which
                        // restarts the monitor thread. The laser is then either kept on with fresh
                        // parameters or stopped.
                        Program.WriteDebugToLog("Pulse tune: finally block");
                        List<Exception> errList = new List<Exception>();
                        try
                        {
                            if (plltemp)
                            {
                                Program.AssureInvoke(chkPLLEnable, () => chkPLLEnable.Checked = true);
                            }
                        }
                        catch (Exception ex)
                        {
                            errList.Add(new Exception("Error restoring pulse tune settings.", ex));
                        }
                        try
                        {
                            if (KeepIRLaserOn)
                            {
                                UpdateLaserParams();
                            }
                            else
                            {
                                StopIR();
                            }
                        }
                        catch (Exception ex)
                        {
                            errList.Add(new Exception("Laser error.", ex));
                        }
                        Program.WriteDebugToLog("Pulse tune: pulse tune settings restored, laser params updated");
                        // The Invoke is synchronous, so the errors recorded on the UI thread are
                        // already in the list when it is checked below.
                        Invoke(new Action(() =>
                        {
                            try
                            {
                                EnableControls();
                            }
                            catch (Exception ex)
                            {
                                errList.Add(new Exception("UI: 'Enable' error.", ex));
                            }
                            try
                            {
                                UpdatePulseParameters(m_rtDirector.NanoIR.SetPulseParameters(IRPulseParameters));
                            }
                            catch (Exception ex)
                            {
                                errList.Add(new Exception("Error updating pulse parameters.", ex));
                            }
                        }));

                        // The busy flag is cleared only after the controls are re-enabled, so a
                        // pending close waits until the UI has been restored.
                        m_asyncComplete.Set();
                        Program.WriteDebugToLog("Finishing pulse tune");

                        if (null != errList && errList.Any())
                        {
                            Program.ShowErrorMessage((1 == errList.Count) ? errList[0] : new AggregateException(errList), "Error");
                        }
                    }
                }))
                {
                    m_asyncComplete.Set();
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Acquisition Error");
            }
        }

        /// <summary>
        /// Shows a progress dialog centred over this form, and runs a worker that resets the busy
        /// flag and polls the cancel event once before closing the dialog and re-enabling the
        /// controls.
        /// </summary>
        private void btnAutoTune_Click(object sender, EventArgs e)
        {
            try
            {
                DisableControls();
                SettingsWrite();

                m_cxPressed.Reset();

                ActionFormMessage msgDlg = new ActionFormMessage("Performing Auto-Tune");
                msgDlg.StartPosition = FormStartPosition.Manual;
                // Centring subtracts half the dialog size from the form's centre; for example, a
                // form at X 100 and 800 wide with a 300-wide dialog gives X = 100 + 400 - 150 =
                // 350.
                msgDlg.Location = new Point(Location.X + Width / 2 - msgDlg.Width / 2, Location.Y + Height / 2 - msgDlg.Height / 2);
                msgDlg.Show(this);

                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        // This worker resets the busy flag only after it has started running,
                        // whereas the other operations reset it before queuing.
                        m_asyncComplete.Reset();
                        m_cxPressed.WaitOne(0);
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Auto-Tune Error");
                    }
                    finally
                    {
                        Invoke(new Action(() =>
                        {
                            try
                            {
                                msgDlg.Close();
                                EnableControls();
                            }
                            catch (Exception ex)
                            {
                                Program.ShowErrorMessage(ex, "Auto-Tune Internal Error");
                            }
                        }));
                        m_asyncComplete.Set();
                    }
                }))
                {
                    try
                    {
                        msgDlg.Close();
                    }
                    catch { }
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Auto-Tune Error");
                try
                {
                    EnableControls();
                }
                catch { }
            }
        }

        /// <summary>
        /// Starts the laser, asks NanoIR to retune from the current rate, applies the tuned rate,
        /// and plots the returned response. The finally block writes the rounded rate back,
        /// provided the run completed without cancellation.
        /// </summary>
        private void btnAutoTuneTest_Click(object sender, EventArgs e)
        {
            try
            {
                DisableControls();
                SettingsWrite();

                m_cxPressed.Reset();

                ActionFormMessage msgDlg = new ActionFormMessage("Performing Auto-Tune");
                msgDlg.StartPosition = FormStartPosition.Manual;
                msgDlg.Location = new Point(Location.X + Width / 2 - msgDlg.Width / 2, Location.Y + Height / 2 - msgDlg.Height / 2);
                msgDlg.Show(this);

                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    bool tuneSucceeded = false;
                    double pulseRate = 0;
                    try
                    {
                        m_asyncComplete.Reset();
                        StartIR(m_cxPressed);
                        if (m_cxPressed.WaitOne(0))
                        {
                            return;
                        }
                        pulseRate = PulseRateHz;
                        try
                        {
                            DataChannel rxChannel;
                            double sweepStart, sweepEnd;
                            double[] rxData;
                            int multiplier;
                            // The current rate goes in by reference and comes back tuned, together
                            // with the response data, the sweep bounds and a frequency multiplier.
                            m_rtDirector.NanoIR.RetunePulseRate(m_cxPressed, ref pulseRate, out rxChannel, out rxData, out sweepStart, out sweepEnd, out multiplier);
                            m_rtDirector.NanoIR.SetPulseRate(pulseRate * 1.0E-3/*[kHz]*/);

                            // A tune counts as successful only when no cancellation arrived during
                            // the retune.
                            tuneSucceeded = !m_cxPressed.WaitOne(0);

                            Program.AssureInvoke(this, () =>
                            {
                                graph.BeginUpdate();
                                try
                                {
                                    if (m_plotList.ContainsKey(rxChannel.DataSignal))
                                    {
                                        WaveformPlot plot = m_plotList[rxChannel.DataSignal];
                                        Prefix xAxisPrefix = DataUnit.GetPrefix(plot.XAxis.Caption);
                                        plot.ClearData();
                                        plot.HistoryCapacity = rxData.Length + 10;
                                        // The axis shows the bounds multiplied by the multiplier;
                                        // for example, multiplier 2, bounds 100 to 110 and 11
                                        // points give 200 to 220 in steps of 2. Storing the
                                        // multiplier lets graph_XZoom divide it back out.
                                        plot.XAxis.Range = new NationalInstruments.UI.Range(DataValue.Convert(multiplier * sweepStart, xAxisPrefix, Prefix.None), DataValue.Convert(multiplier * sweepEnd, xAxisPrefix, Prefix.None));
                                        plot.DefaultStart = DataValue.Convert(multiplier * sweepStart, xAxisPrefix, Prefix.None);
                                        plot.DefaultIncrement = DataValue.Convert(multiplier * (sweepEnd - sweepStart) / (rxData.Length - 1), xAxisPrefix, Prefix.None);
                                        m_cachedFreqMultiplier = multiplier;
                                        graph.ResetZoomPan();
                                        plot.PlotY(rxData);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("Error displaing data.", ex);
                                }
                                finally
                                {
                                    graph.EndUpdate();
                                }
                            });
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Failed to tune laser pulse rate.", ex);
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Auto-Tune Error");
                    }
                    finally
                    {
                        Invoke(new Action(() =>
                        {
                            try
                            {
                                msgDlg.Close();
                                if (!m_cxPressed.WaitOne(0) && tuneSucceeded)
                                {
                                    // Writing the rounded rate fires tbPulseRate_ValueUpdated,
                                    // which queues the new rate for the hardware.
                                    tbPulseRate.Value = Math.Round(pulseRate);
                                }
                                EnableControls();
                            }
                            catch (Exception ex)
                            {
                                Program.ShowErrorMessage(ex, "Internal Auto-Tune Error");
                            }
                        }));
                        // The laser is stopped after a cancellation, or when the keep-on box is
                        // unchecked.
                        if (m_cxPressed.WaitOne(0) || (!KeepIRLaserOn))
                        {
                            try
                            {
                                StopIR();
                            }
                            catch (Exception ex)
                            {
                                Program.ShowErrorMessage(ex, "Error Stopping Laser");
                            }
                        }
                        m_asyncComplete.Set();
                    }
                }))
                {
                    try
                    {
                        msgDlg.Close();
                    }
                    catch { }
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Auto-Tune Error");
                try
                {
                    EnableControls();
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs the hi-res trigger sweep that is used for imaging auto-tune. The window is centred
        /// on the current rate, with the configured range divided by the harmonic box, and the
        /// tuned rate comes back from the hardware.
        /// </summary>
        private void btnAutoTuneTestImaging_Click(object sender, EventArgs e)
        {
            try
            {
                DisableControls();
                SettingsWrite();

                m_cxPressed.Reset();

                ActionFormMessage msgDlg = new ActionFormMessage("Performing Auto-Tune");
                msgDlg.StartPosition = FormStartPosition.Manual;
                msgDlg.Location = new Point(Location.X + Width / 2 - msgDlg.Width / 2, Location.Y + Height / 2 - msgDlg.Height / 2);
                msgDlg.Show(this);

                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    bool tuneSucceeded = false;
                    double pulseRate_Hz = 0;
                    try
                    {
                        m_asyncComplete.Reset();
                        StartIR(m_cxPressed);
                        if (m_cxPressed.WaitOne(0))
                        {
                            return;
                        }
                        pulseRate_Hz = PulseRateHz;
                        try
                        {
                            var rxChannel = AutoTuneThresholdChannel;
                            double[] rxData = null;

                            double wavenumberMultiplier = tbRef2Multiplier.Value;
                            // The bounds are clamped to 0 and 5.0E6. For example, a rate of
                            // 200000, a range of 20000 and a harmonic of 2 give 195000 to 205000.
                            double sweepStart = Math.Max(0.0/* [Hz] */, PulseRateHz - 0.5 * tbAutoTuneRangeImaging.Value / wavenumberMultiplier),
                                   sweepEnd = Math.Min(5.0E6/*[Hz]*/, PulseRateHz + 0.5 * tbAutoTuneRangeImaging.Value / wavenumberMultiplier);

                            // The higher sweep bound, scaled by 1.0E-3, is what is passed to
                            // SetPulseRate.
                            double pulseReconfigDelayKHz = Math.Max(sweepStart, sweepEnd) * 1.0E-3/*[kHz]*/;
                            var pulseparams = m_rtDirector.NanoIR.SetPulseRate(pulseReconfigDelayKHz);

                            if ((null != m_rtDirector.NanoIR.IRLaser) && m_rtDirector.NanoIR.IRLaser.SupportsParameter(Lorvovia.IRLaserCtrl.Parameter.Wavenumber))
                            {
                                double newWavenumber = (sweepStart + sweepEnd) * 0.5 * 1.0E-3;
                                m_rtDirector.NanoIR.IRLaser.SetParameter<double>(Lorvovia.IRLaserCtrl.Parameter.Wavenumber, newWavenumber);
                            }
                            // The displayed parameters keep the current control rate rather than
                            // the bound that was just set.
                            pulseparams.PulseRate_kHz = pulseRate_Hz * 1.0E-3/*[kHz]*/;

                            BeginInvoke(new Action(() =>
                            {
                                bool savedValue = m_doSuspendUpdate;
                                try
                                {
                                    m_doSuspendUpdate = true;
                                    UpdatePulseParameters(pulseparams);
                                }
                                catch (Exception ex)
                                {
                                    Program.ShowErrorMessage(ex, "Error");
                                }
                                finally
                                {
                                    m_doSuspendUpdate = savedValue;
                                }
                            }));

                            // One time constant per imaging point; for example, 5 s over 51 points
                            // gives 0.1 s.
                            double lockinTC = tbAutoTuneDurationImaging.Value / ((double)(tbAutoTunePointsImaging.Value - 1));
                            SetChannelTimeConstant(rxChannel, lockinTC);

                            Program.WriteDebugToLog("btnAutoTuneTestImaging_Click: IR6455.hiResTriggerSetLimits");
                            // The frequency limits and the range are divided by the harmonic box
                            // before they reach the trigger hardware.
                            m_rtDirector.NanoIR.IR6455.hiResTriggerSetLimits(tbAutoTuneMinFreq.Value / wavenumberMultiplier, tbAutoTuneMaxFreq.Value / wavenumberMultiplier);
                            Program.WriteDebugToLog("btnAutoTuneTestImaging_Click: IR6455.hiResTriggerSweepStart");
                            // The threshold is converted from the display prefix to base units and
                            // then to a raw value with InverseScaleAndOffset. The ScaleAndOffset
                            // loop below applies the reverse conversion to the returned samples.
                            m_rtDirector.NanoIR.IR6455.hiResTriggerSweepStart(PulseRateHz, tbAutoTuneRangeImaging.Value / wavenumberMultiplier, (int)tbRef2Multiplier.Value,
                                                                              tbAutoTuneDurationImaging.Value, (int)tbAutoTunePointsImaging.Value,
                                                                              rxChannel.InverseScaleAndOffset(DataValue.Convert(tbAutoTuneThreshold.Value, rxChannel.Prefix, Prefix.None)),
                                                                              AutoTuneThresholdChannel.DataSignal
                                                                             );
                            // Polls every 50 ms until the sweep completes or the cancel event is
                            // set.
                            do
                            {
                            } while (!m_rtDirector.NanoIR.IR6455.hiResTriggerSweepIsComplete() && !m_cxPressed.WaitOne(TimeSpan.FromMilliseconds(50)));
                            if (m_rtDirector.NanoIR.IR6455.hiResTriggerSweepIsComplete())
                            {
                                Program.WriteDebugToLog("btnAutoTuneTestImaging_Click: IR6455.hiResTriggerSweepResult");
                                m_rtDirector.NanoIR.IR6455.hiResTriggerSweepResult(out pulseRate_Hz, out rxData);
                                if (null != rxData)
                                {
                                    for (int i = 0; i < rxData.Length; ++i)
                                    {
                                        rxData[i] = rxChannel.ScaleAndOffset(rxData[i]);
                                    }
                                }
                            }
                            else
                            {
                                // On cancellation the sweep is cancelled and given up to 5 s to
                                // report completion before a TimeoutException is thrown. A null
                                // result makes the plot below clear without drawing new data.
                                Program.WriteDebugToLog("btnAutoTuneTestImaging_Click: IR6455.hiResTriggerSweepCancel");
                                m_rtDirector.NanoIR.IR6455.hiResTriggerSweepCancel();
                                DateTime timeout = DateTime.Now + TimeSpan.FromSeconds(5);
                                while (!m_rtDirector.NanoIR.IR6455.hiResTriggerSweepIsComplete() && (DateTime.Now < timeout))
                                {
                                    Thread.Sleep(TimeSpan.FromMilliseconds(50));
                                }
                                if (!m_rtDirector.NanoIR.IR6455.hiResTriggerSweepIsComplete())
                                {
                                    throw new TimeoutException();
                                }
                                rxData = null;
                            }
                            // The tuned rate read from the hardware is applied in the finally
                            // block only if no cancellation arrived.
                            tuneSucceeded = !m_cxPressed.WaitOne(0);

                            Program.AssureInvoke(this, () =>
                            {
                                graph.BeginUpdate();
                                try
                                {
                                    if (m_plotList.ContainsKey(rxChannel.DataSignal))
                                    {
                                        WaveformPlot plot = m_plotList[rxChannel.DataSignal];
                                        Prefix xAxisPrefix = DataUnit.GetPrefix(plot.XAxis.Caption);
                                        plot.ClearData();
                                        if (null != rxData)
                                        {
                                            plot.HistoryCapacity = rxData.Length + 10;
                                            plot.XAxis.Range = new NationalInstruments.UI.Range(DataValue.Convert(sweepStart, xAxisPrefix, Prefix.None), DataValue.Convert(sweepEnd, xAxisPrefix, Prefix.None));
                                            plot.DefaultStart = DataValue.Convert(sweepStart, xAxisPrefix, Prefix.None);
                                            plot.DefaultIncrement = DataValue.Convert((sweepEnd - sweepStart) / (rxData.Length - 1), xAxisPrefix, Prefix.None);
                                            graph.ResetZoomPan();

                                            plot.PlotY(rxData);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("Error displaying data.", ex);
                                }
                                finally
                                {
                                    graph.EndUpdate();
                                }
                            });
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Failed to tune laser pulse rate.", ex);
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Auto-Tune Error");
                    }
                    finally
                    {
                        Invoke(new Action(() =>
                        {
                            try
                            {
                                msgDlg.Close();
                                if (!m_cxPressed.WaitOne(0) && tuneSucceeded)
                                {
                                    tbPulseRate.Value = Math.Round(pulseRate_Hz);
                                }
                                EnableControls();
                            }
                            catch (Exception ex)
                            {
                                Program.ShowErrorMessage(ex, "Internal Error");
                            }
                        }));
                        if (m_cxPressed.WaitOne(0) || (!KeepIRLaserOn))
                        {
                            try
                            {
                                StopIR();
                            }
                            catch (Exception ex)
                            {
                                Program.ShowErrorMessage(ex, "Error Stopping Laser");
                            }
                        }
                        m_asyncComplete.Set();
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Auto-Tune Error");
            }
        }
        /// <summary>
        /// Zeroes the PLL phase. It runs only when no worker is active. The worker measures phase2
        /// with a short fixed time constant, and the shift needed to reach the controller's offset
        /// becomes the new phase-offset value.
        /// </summary>
        private void btnZeroPhase_Click(object sender, EventArgs e)
        {
            try
            {
                if (!m_asyncComplete.WaitOne(0))
                {
                    return;
                }
                SettingsWrite();
                m_asyncComplete.Reset();
                m_cxPressed.Reset();
                btnZeroPhase.Enabled = false;
                tbPLLPhaseOffset.Enabled = false;
                chkPLLEnable.Enabled = false;
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        // The config's time-constant mode and value and the PLL state are saved,
                        // so the finally block can restore them whatever happens.
                        double savedLockinTC = ConfigFile<ConfigFileIR6455>.Config.LockinTimeConstant2;
                        LockinTcMode savedLockinTcMode = ConfigFile<ConfigFileIR6455>.Config.LockinTcMode2;
                        bool savedPllState = m_pulseTuneSettings.AutoTune.PLL.Enabled;
                        try
                        {
                            if (savedPllState)
                            {
                                Program.AssureInvoke(chkPLLEnable, () => chkPLLEnable.Checked = false);
                            }

                            // A manual 0.5 s time constant is forced, and the worker then waits
                            // twice that long (1 s) before sampling, stopping early if cancelled.
                            TimeSpan lockinStaticSettleTime = TimeSpan.FromSeconds(0.50);
                            ConfigFile<ConfigFileIR6455>.Config.LockinTcMode2 = LockinTcMode.Manual;
                            ConfigFile<ConfigFileIR6455>.Config.LockinTimeConstant2 = lockinStaticSettleTime.TotalSeconds;
                            UpdateLockinParams();

                            var measDataChannel = Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel("phase2", StringComparison.InvariantCultureIgnoreCase);
                            // The goal is the controller's phase offset converted into phase2
                            // channel units, so that it compares directly with the sampled value.
                            double goalValue = measDataChannel.ScaleAndOffset(m_rtDirector.AFM.Controller.ACPhaseOffset2, Prefix.None);

                            if (m_cxPressed.WaitOne(TimeSpan.FromSeconds(2.0 * lockinStaticSettleTime.TotalSeconds)))
                            {
                                return;
                            }
                            double measVal = m_rtDirector.AFM.SampleChannel(measDataChannel);
                            double phaseshift = goalValue - measVal;

                            // Wrap the phase internal to 180 degree
                            phaseshift -= Math.Round(phaseshift / 360) * 360;

                            // For example, a goal of 10 and a measurement of 300 give -290.
                            // Math.Round(-290 / 360) is -1, so the shift becomes -290 + 360 = 70.
                            if (phaseshift < -180)
                            {
                                phaseshift += 360;
                            }
                            if (phaseshift > 180)
                            {
                                phaseshift -= 360;
                            }

                            // Writing the offset box fires tbPLLPhaseOffset_ValueUpdated, which
                            // saves the offset and applies it.
                            BeginInvoke(new Action(() =>
                            {
                                tbPLLPhaseOffset.Value = phaseshift;
                            }));
                        }
                        finally
                        {
                            try
                            {
                                ConfigFile<ConfigFileIR6455>.Config.LockinTcMode2 = savedLockinTcMode;
                                ConfigFile<ConfigFileIR6455>.Config.LockinTimeConstant2 = savedLockinTC;
                                UpdateLockinParams();
                                if (savedPllState)
                                {
                                    // PLL is re-checked only after the lock-in time constant has
                                    // been restored.
                                    BeginInvoke(new Action(() =>
                                    {
                                        chkPLLEnable.Checked = true;
                                    }));
                                }
                            }
                            catch (Exception ex)
                            {
                                Program.ShowErrorMessage(ex, "Internal Error");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Async Error");
                    }
                    finally
                    {
                        try
                        {
                            // The busy flag is cleared before the phase controls are re-enabled on
                            // the UI thread.
                            m_asyncComplete.Set();
                            BeginInvoke(new Action(() =>
                            {
                                btnZeroPhase.Enabled = true;
                                tbPLLPhaseOffset.Enabled = true;
                                chkPLLEnable.Enabled = true;
                            }));
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "Internal Error");
                        }
                    }
                }))
                {
                    m_asyncComplete.Set();
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
                btnZeroPhase.Enabled = true;
                tbPLLPhaseOffset.Enabled = true;
                chkPLLEnable.Enabled = true;
            }
        }

        #endregion
        #region full-time events

        /// <summary>
        /// The new wavenumber is applied straight away only while the laser is on and updates are
        /// not suspended. Otherwise StartIR reads it at the next start.
        /// </summary>
        private void tbWavenumber_ValueUpdated()
        {
            if (m_rtDirector.NanoIR.IRLaserOn && !m_doSuspendUpdate)
            {
                m_rtDirector.NanoIR.IRSetWavelength(Math.Round(tbWavenumber.ValueCenti, 6));
            }
        }

        /// <summary>
        /// While the laser is on, the new power is stored in NanoIR and the beam path is moved
        /// using NanoIR's stored wavenumber, power and polarization. An error reported by the
        /// actuator callback is rethrown inside a try so that it is shown wrapped.
        /// </summary>
        private void tbLaserPower_ValueUpdated()
        {
            if (m_rtDirector.NanoIR.IRLaserOn && !m_doSuspendUpdate)
            {
                m_rtDirector.NanoIR.Power = tbLaserPower.ValueHecto;
                m_rtDirector.NanoIR.IRMoveBeamPath2(
                    m_rtDirector.NanoIR.Wavenumber, m_rtDirector.NanoIR.Power, m_rtDirector.NanoIR.RotaryPolarization, true, false,
                    null, m_rtDirector.NanoIR.LaserStopRequested,
                    new Action<Exception>((ex) =>
                    {
                        try
                        {
                            if (null != ex)
                            {
                                throw ex;
                            }
                        }
                        catch (Exception ex2)
                        {
                            Program.ShowErrorMessage(new Exception("Beam path actuator error.", ex2));
                        }
                    })
                );
            }
        }

        /// <summary>
        /// Copies the chosen discrete power into the power box, which fires
        /// tbLaserPower_ValueUpdated.
        /// </summary>
        private void cbLaserPowerDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbLaserPowerDiscrete.SelectedItem is ManagerRealTimeActuators.DiscretePower)
            {
                tbLaserPower.ValueHecto = (cbLaserPowerDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePower).Value;
            }
        }

        /// <summary>
        /// Both buttons are set explicitly, so exactly one of them is checked.
        /// </summary>
        private void rbPulseWidth_Click(object sender, EventArgs e)
        {
            rbDutyCycle.Checked = false;
            rbPulseWidth.Checked = true;
        }

        private void rbDutyCycle_Click(object sender, EventArgs e)
        {
            rbDutyCycle.Checked = true;
            rbPulseWidth.Checked = false;
        }

        /// <summary>
        /// Mirrors the selection into rbDutyCycle and pushes the parameters. The values NanoIR
        /// returns are written back to the pulse controls.
        /// </summary>
        private void rbPulseWidth_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_isLoading || DesignMode)
                {
                    return;
                }
                rbDutyCycle.Checked = !rbPulseWidth.Checked;
                UpdatePulseParameters(m_rtDirector.NanoIR.SetPulseParameters(IRPulseParameters));
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("An error occurred setting laser pulse-width.", ex));
            }
        }

        /// <summary>
        /// Acts only when pulse width is the primary parameter. The suspend flag blocks the echoes
        /// from the control writes, and the finally block clears it, even after the early return
        /// inside the try.
        /// </summary>
        private void tbPulseWidth_ValueUpdated()
        {
            if (m_isLoading || DesignMode || m_doSuspendUpdate)
            {
                return;
            }
            m_doSuspendUpdate = true;
            try
            {
                if (m_isLoading || DesignMode || DutyCyclePrimacy)
                {
                    return;
                }
                // NanoIR returns a full parameter set, and all of it is written back to the pulse
                // controls.
                UpdatePulseParameters(m_rtDirector.NanoIR.SetPulseWidth(tbPulseWidth.ValueNano));
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Pulse width update error");
            }
            finally
            {
                m_doSuspendUpdate = false;
            }
        }

        /// <summary>
        /// The duty-cycle counterpart of tbPulseWidth_ValueUpdated: it acts only when duty cycle is
        /// the primary parameter.
        /// </summary>
        private void tbDutyCycle_ValueUpdated()
        {
            if (m_isLoading || DesignMode || m_doSuspendUpdate)
            {
                return;
            }
            m_doSuspendUpdate = true;
            try
            {
                if (m_isLoading || DesignMode || !DutyCyclePrimacy)
                {
                    return;
                }
                UpdatePulseParameters(m_rtDirector.NanoIR.SetDutyCycle(tbDutyCycle.Value));
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
            finally
            {
                m_doSuspendUpdate = false;
            }
        }

        /// <summary>
        /// m_pulseRate is updated before the guards, so EffectivePulseRate tracks the box even
        /// during programmatic writes. With PLL off, the cursor and the effective-rate box follow
        /// the box, and the update worker pushes the new rate asynchronously.
        /// </summary>
        private void tbPulseRate_ValueUpdated()
        {
            m_pulseRate = tbPulseRate.Value;

            if (m_isLoading || DesignMode || m_doSuspendUpdate)
            {
                return;
            }
            m_doSuspendUpdate = true;

            try
            {
                if (!m_doEnablePll)
                {
                    double pulseRate = EffectivePulseRate;
                    m_freqCursor.XPosition = DataValue.Convert(pulseRate, DataUnit.GetPrefix(m_xAxis.Caption), Prefix.None);
                    this.tbEffectiveRate.Value = pulseRate;
                    UpdatePulseNotify();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
            finally
            {
                m_doSuspendUpdate = false;
            }
        }

        /// <summary>
        /// The reverse mirror. Its write to tbPulseRate runs that handler only as far as recording
        /// m_pulseRate, because the suspend flag is set.
        /// </summary>
        private void tbEffectiveRate_ValueUpdated()
        {
            if (m_isLoading || DesignMode || m_doSuspendUpdate)
            {
                return;
            }
            m_doSuspendUpdate = true;

            try
            {
                if (!m_doEnablePll)
                {
                    this.m_pulseRate = this.tbEffectiveRate.Value;
                    this.tbPulseRate.Value = this.m_pulseRate;
                    m_freqCursor.XPosition = DataValue.Convert(EffectivePulseRate, DataUnit.GetPrefix(m_xAxis.Caption), Prefix.None);
                    UpdatePulseNotify();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
            finally
            {
                m_doSuspendUpdate = false;
            }
        }

        /// <summary>
        /// This copies the range into the effective-range box. Because the guard returns when the
        /// flag is set, savedValue is always false at this point.
        /// </summary>
        private void tbRange_ValueUpdated()
        {
            if (m_isLoading || m_doSuspendUpdate)
            {
                return;
            }
            bool savedValue = m_doSuspendUpdate;
            try
            {
                m_doSuspendUpdate = true;
                tbEffectiveRange.Value = tbRange.Value;
            }
            finally
            {
                m_doSuspendUpdate = savedValue;
            }
        }

        private void tbEffectiveRange_ValueUpdated()
        {
            if (m_isLoading || m_doSuspendUpdate)
            {
                return;
            }
            bool savedValue = m_doSuspendUpdate;
            try
            {
                m_doSuspendUpdate = true;
                tbRange.Value = tbEffectiveRange.Value;
            }
            finally
            {
                m_doSuspendUpdate = savedValue;
            }
        }

        /// <summary>
        /// The harmonic is rounded and clamped before the guard, so Lockin2Harmonic tracks the box
        /// even while loading; for example, 2.6 becomes 3 and 0 becomes 1. The clamped value is
        /// then written back to the box.
        /// </summary>
        private void tbRef2Multiplier_ValueUpdated()
        {
            Lockin2Harmonic = System.Convert.ToInt32(Math.Round(tbRef2Multiplier.Value));

            if (m_isLoading || m_doSuspendUpdate)
            {
                return;
            }
            bool savedVal = m_doSuspendUpdate;
            m_doSuspendUpdate = true;

            this.tableLayoutPanel5.SuspendLayout();
            try
            {
                this.tbRef2Multiplier.Value = Lockin2Harmonic;
                double pulseRate = EffectivePulseRate;
                m_freqCursor.XPosition = DataValue.Convert(pulseRate, DataUnit.GetPrefix(m_xAxis.Caption), Prefix.None);
                this.tbEffectiveRate.Value = pulseRate;

                // The auto-tune values are read from the working settings before the auto-tune
                // boxes are rewritten from them below.
                double autoTuneRangeMin = m_pulseTuneSettings.AutoTune.FreqMinHz;
                double autoTuneRangeMax = m_pulseTuneSettings.AutoTune.FreqMaxHz;
                double autoTuneSpectraFrequencyRange = m_pulseTuneSettings.AutoTune.Spectra.FreqRangeHz;
                double autoTuneImagingFrequencyRange = m_pulseTuneSettings.AutoTune.Imaging.FreqRangeHz;

                // Update tunability range
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.LockinRef2 = LOCKIN_REF.TRIG2;
                // With the multiplier fixed at 1, the effective-rate and effective-range controls
                // stay hidden with the same limits as the raw ones, the labels keep their plain
                // text, and tbPulseRate is read-only only while PLL is on.
                int multiplier = 1;
                bool usepllmultiplier = multiplier > 1;
                this.tbPulseRate.ReadOnly = usepllmultiplier || m_doEnablePll;
                this.tbRange.ReadOnly = usepllmultiplier;
                this.tbEffectiveRate.Visible = usepllmultiplier;
                this.tbEffectiveRange.Visible = usepllmultiplier;
                this.labelEffectiveRate.Visible = usepllmultiplier;
                this.labelEffectiveRange.Visible = usepllmultiplier;

                this.tbEffectiveRate.RangeMin = multiplier * this.tbPulseRate.RangeMin;
                this.tbEffectiveRate.RangeMax = multiplier * this.tbPulseRate.RangeMax;
                this.tbEffectiveRange.RangeMin = multiplier * this.tbRange.RangeMin;
                this.tbEffectiveRange.RangeMax = multiplier * this.tbRange.RangeMax;
                this.tbEffectiveRate.Value = multiplier * this.tbPulseRate.Value;
                this.tbEffectiveRange.Value = multiplier * this.tbRange.Value;

                if (1 == multiplier)
                {
                    this.labelAutoTuneRangeSpectra.Text = "Range";
                    this.labelAutoTuneRangeImaging.Text = "Range";
                    this.labelAutoTuneMinFreq.Text = "Minimum";
                    this.labelAutoTuneMaxFreq.Text = "Maximum";
                }
                else
                {
                    this.labelAutoTuneRangeSpectra.Text = "Eff. Range";
                    this.labelAutoTuneRangeImaging.Text = "Eff. Range";
                    this.labelAutoTuneMinFreq.Text = "Eff. Min.";
                    this.labelAutoTuneMaxFreq.Text = "Eff. Max.";
                }

                tbAutoTuneMinFreq.RangeMin = tbPulseRate.RangeMin * multiplier;
                tbAutoTuneMinFreq.RangeMax = tbPulseRate.RangeMax * multiplier;
                tbAutoTuneMaxFreq.RangeMin = tbPulseRate.RangeMin * multiplier;
                tbAutoTuneMaxFreq.RangeMax = tbPulseRate.RangeMax * multiplier;

                tbAutoTuneRangeSpectra.Value = autoTuneSpectraFrequencyRange * multiplier;
                tbAutoTuneRangeImaging.Value = autoTuneImagingFrequencyRange * multiplier;
                tbAutoTuneMinFreq.Value = autoTuneRangeMin * multiplier;
                tbAutoTuneMaxFreq.Value = autoTuneRangeMax * multiplier;

                // Queues a push of the current pulse parameters, which also reprograms the lock-in
                // with the new harmonic.
                UpdatePulseNotify();
            }
            finally
            {
                m_doSuspendUpdate = savedVal;
                this.tableLayoutPanel5.ResumeLayout();
            }
        }
        #endregion

        #region Other Events

        private void graph_MouseDown(object sender, MouseEventArgs e)
        {
            m_isMouseDragging = true;
        }

        private void graph_MouseUp(object sender, MouseEventArgs e)
        {
            m_isMouseDragging = false;
        }

        /// <summary>
        /// While no button is held, hovering within 4 px of the cursor selects cursor dragging,
        /// unless PLL is on; for example, cursor bounds from 200 to 202 accept X from 196 to 206.
        /// Everywhere else the graph zooms in X.
        /// </summary>
        private void graph_MouseMove(object sender, MouseEventArgs e)
        {
            if (!m_isMouseDragging)
            {
                int mousePositionX = e.X;
                Rectangle cursorBounds = m_freqCursor.GetBounds();
                cursorBounds.Inflate(4, 0);
                if (!m_doEnablePll && (mousePositionX >= cursorBounds.Left) && (mousePositionX <= cursorBounds.Right))
                {
                    graph.InteractionModeDefault = GraphDefaultInteractionMode.DragCursor;
                }
                else
                {
                    graph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomX;
                }
            }
        }

        /// <summary>
        /// Turns a zoom into a new centre rate and range, dividing out the cached multiplier. For
        /// example, with multiplier 2, a zoom of 200 to 240 gives rate 110 and range 20, with
        /// effective values 220 and 40, before the prefix conversion.
        /// </summary>
        private void graph_XZoom(double min, double max)
        {
            Prefix xAxisPrefix = DataUnit.GetPrefix(m_xAxis.Caption);
            double adjMin = DataValue.Convert(min / m_cachedFreqMultiplier, Prefix.None, xAxisPrefix);
            double adjMax = DataValue.Convert(max / m_cachedFreqMultiplier, Prefix.None, xAxisPrefix);
            // The suspend flag is set by hand, so the rate handler records m_pulseRate but skips
            // UpdatePulseNotify; the zoomed rate is not pushed to the hardware here.
            m_doSuspendUpdate = true;
            tbPulseRate.Value = 0.5 * (adjMin + adjMax);
            tbRange.Value = (adjMax - adjMin);
            tbEffectiveRate.Value = DataValue.Convert(0.5 * (min + max), Prefix.None, xAxisPrefix);
            tbEffectiveRange.Value = DataValue.Convert(max - min, Prefix.None, xAxisPrefix);
            m_freqCursor.XPosition = 0.5 * (min + max);
            m_doSuspendUpdate = false;
        }

        /// <summary>
        /// Converts the cursor's X position into a pulse rate, writes it to both rate boxes and
        /// queues a push. The cursor is ignored while PLL is on.
        /// </summary>
        private void freqCursor_AfterMove(object sender, AfterMoveXYCursorEventArgs e)
        {
            if (m_isLoading || DesignMode || m_doSuspendUpdate)
            {
                return;
            }
            m_doSuspendUpdate = true;
            try
            {
                if (!m_doEnablePll)
                {
                    double newPulseRate = DataValue.Convert(m_freqCursor.XPosition, Prefix.None, DataUnit.GetPrefix(m_xAxis.Caption));
                    tbEffectiveRate.Value = newPulseRate;
                    tbPulseRate.Value = newPulseRate;
                    UpdatePulseNotify();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
            finally
            {
                m_doSuspendUpdate = false;
            }
        }


        /// <summary>
        /// Checking the box clears the cancel event and starts the laser in the background.
        /// Unchecking it sets the shared cancel event, which also stops any running operation, and
        /// stops the laser in the background. Errors are reported through the callbacks.
        /// </summary>
        private void chkKeepIRLaserOn_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (KeepIRLaserOn)
                {
                    m_cxPressed.Reset();
                    StartIR(m_cxPressed, (err) =>
                    {
                        if (null != err)
                        {
                            Program.ShowErrorMessage(err, "IR Laser Error");
                        }
                    }
                    );
                }
                else
                {
                    m_cxPressed.Set();
                    StopIR((err) =>
                    {
                        if (null != err)
                        {
                            Program.ShowErrorMessage(err, "IR Laser Error");
                        }
                    }
                    );
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Something something... Dark-Side");
            }
        }

        /// <summary>
        /// Rebuilds the plots. The set of channels depends on the auto-tune mode, not on this box;
        /// see DoAcquirePhase.
        /// </summary>
        private void chkPhase2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateGraphs();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// The override enables the channel combos and disables the phase checkbox, because
        /// AcqChannels then takes its channels from the combos.
        /// </summary>
        private void chkChanOverride_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enableChannelOverrideUI = chkChanOverride.Checked;
                cbChan1.Enabled = enableChannelOverrideUI;
                cbChan2.Enabled = enableChannelOverrideUI;
                labelChan1.Enabled = enableChannelOverrideUI;
                labelChan2.Enabled = enableChannelOverrideUI;
                chkPhase2.Enabled = !enableChannelOverrideUI;
                labelPhase2.Enabled = !enableChannelOverrideUI;
                UpdateGraphs();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// The combos affect the plots only while the override is on.
        /// </summary>
        private void cbChan1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkChanOverride.Checked)
                {
                    UpdateGraphs();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void cbChan2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkChanOverride.Checked)
                {
                    UpdateGraphs();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// The text is stored and the settings saved. When PLL is active the pulse source is
        /// reconfigured, so the hardware picks up the new threshold.
        /// </summary>
        private void tbAutoTuneThreshold_ValueUpdated()
        {
            if (m_isLoading || m_doSuspendUpdate)
                return;

            try
            {
                m_pulseTuneSettings.AutoTune.strThreshold = tbAutoTuneThreshold.Text;
                SettingsWrite();
                if (chkPLLEnable.Checked)
                {
                    m_rtDirector.NanoIR.ConfigLaserPulseSource();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void tbAutoTuneMinFreq_ValueUpdated()
        {
            if (m_isLoading || m_doSuspendUpdate)
                return;

            try
            {
                // The maximum is raised to match a larger minimum; for example, a minimum of 300
                // against a maximum of 250 sets the maximum to 300. That write also fires the
                // maximum handler.
                m_pulseTuneSettings.AutoTune.FreqMinHz = tbAutoTuneMinFreq.Value;
                if (tbAutoTuneMinFreq.Value > tbAutoTuneMaxFreq.Value)
                {
                    tbAutoTuneMaxFreq.Value = tbAutoTuneMinFreq.Value;
                }
                SettingsWrite();
                if (chkPLLEnable.Checked)
                {
                    m_rtDirector.NanoIR.ConfigLaserPulseSource();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void tbAutoTuneMaxFreq_ValueUpdated()
        {
            if (m_isLoading || m_doSuspendUpdate)
                return;

            try
            {
                // Keeps the minimum at or below the maximum by lowering the minimum.
                m_pulseTuneSettings.AutoTune.FreqMaxHz = tbAutoTuneMaxFreq.Value;
                if (tbAutoTuneMinFreq.Value > tbAutoTuneMaxFreq.Value)
                {
                    tbAutoTuneMinFreq.Value = tbAutoTuneMaxFreq.Value;
                }
                SettingsWrite();
                if (chkPLLEnable.Checked)
                {
                    m_rtDirector.NanoIR.ConfigLaserPulseSource();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void chkAutoTuneEnabledSpectra_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_pulseTuneSettings.AutoTune.Spectra.Enabled = chkAutoTuneEnabledSpectra.Checked;
                // Enabling spectra auto-tune switches PLL off, which runs
                // chkPLLEnable_CheckedChanged.
                if (chkPLLEnable.Checked && chkAutoTuneEnabledSpectra.Checked)
                {
                    chkPLLEnable.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Stores the spectra range in the working settings; SettingsWrite is not called here.
        /// </summary>
        private void tbAutoTuneRangeSpectra_ValueUpdated()
        {
            if (m_isLoading || m_doSuspendUpdate)
                return;

            bool savedVal = m_doSuspendUpdate;
            try
            {
                m_doSuspendUpdate = true;

                m_pulseTuneSettings.AutoTune.Spectra.FreqRangeHz = tbAutoTuneRangeSpectra.Value;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
            finally
            {
                m_doSuspendUpdate = savedVal;
            }
        }

        /// <summary>
        /// Stores the text only. It reaches NanoIR at the next SettingsWrite.
        /// </summary>
        private void tbAutoTunePointsSpectra_ValueUpdated()
        {
            try
            {
                m_pulseTuneSettings.AutoTune.Spectra.strNumPoints = tbAutoTunePointsSpectra.Text;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }

        }
        private void tbAutoTuneDurationSpectra_ValueUpdated()
        {
            try
            {
                m_pulseTuneSettings.AutoTune.Spectra.strDuration = tbAutoTuneDurationSpectra.Text;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }

        }
        private void chkAutoTuneEnabledImaging_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_pulseTuneSettings.AutoTune.Imaging.Enabled = chkAutoTuneEnabledImaging.Checked;
                // Enabling imaging auto-tune switches PLL off, the same way as spectra.
                if (chkPLLEnable.Checked && chkAutoTuneEnabledImaging.Checked)
                {
                    chkPLLEnable.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Stores the imaging range in the working settings without saving them.
        /// </summary>
        private void tbAutoTuneRangeImaging_ValueUpdated()
        {
            if (m_isLoading || m_doSuspendUpdate)
                return;

            bool savedVal = m_doSuspendUpdate;
            try
            {
                m_doSuspendUpdate = true;

                m_pulseTuneSettings.AutoTune.Imaging.FreqRangeHz = tbAutoTuneRangeImaging.Value;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
            finally
            {
                m_doSuspendUpdate = savedVal;
            }
        }

        private void tbAutoTunePointsImaging_ValueUpdated()
        {
            try
            {
                m_pulseTuneSettings.AutoTune.Imaging.strNumPoints = tbAutoTunePointsImaging.Text;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void tbAutoTuneDurationImaging_ValueUpdated()
        {
            try
            {
                m_pulseTuneSettings.AutoTune.Imaging.strDuration = tbAutoTuneDurationImaging.Text;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// The state, the indicator and the read-only flags are updated before the guard, so they
        /// are right even while loading. Live changes then save the settings and replace the
        /// monitor thread.
        /// </summary>
        private void chkPLLEnable_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                m_doEnablePll = chkPLLEnable.Checked;
                lblPLLOn.Visible = m_doEnablePll;
                m_pulseTuneSettings.AutoTune.PLL.Enabled = m_doEnablePll;
                tbPulseRate.ReadOnly = m_doEnablePll;
                tbEffectiveRate.ReadOnly = m_doEnablePll;

                if (m_isLoading || m_doSuspendUpdate)
                    return;
                m_doSuspendUpdate = true;
                try
                {
                    // Enabling PLL clears both chirp enables in the controls and in the working
                    // settings.
                    if (m_doEnablePll)
                    {
                        chkAutoTuneEnabledImaging.Checked = false;
                        chkAutoTuneEnabledSpectra.Checked = false;
                        m_pulseTuneSettings.AutoTune.Spectra.Enabled = false;
                        m_pulseTuneSettings.AutoTune.Imaging.Enabled = false;
                    }

                    SettingsWrite();
                }
                finally
                {
                    m_doSuspendUpdate = false;
                }

                KillPLLMonitorThread();
                if (m_doEnablePll)
                {
                    // The kill event is reset only when enabling. A thread started while disabling
                    // configures the pulse source once and then leaves its loop as soon as the
                    // event is set.
                    m_pllMonitorKill.Reset();
                }
                m_pllMonitorThread = new Thread(() =>
                {
                    try
                    {
                        m_rtDirector.NanoIR.ConfigLaserPulseSource();
                        IAsyncResult syncResult = null;
                        // Every 100 ms while PLL is on, the measured freq2 is sampled. A new UI
                        // update is posted only once the previous one has completed, so updates
                        // never queue up.
                        while (!m_pllMonitorKill.WaitOne(TimeSpan.FromMilliseconds(100)))
                        {
                            if (m_doEnablePll)
                            {
                                if ((null == syncResult) || syncResult.IsCompleted)
                                {
                                    double freq = m_rtDirector.AFM.Controller.SampleChannel("freq2");
                                    syncResult = BeginInvoke(new Action(() =>
                                    {
                                        bool dsu = m_doSuspendUpdate;
                                        try
                                        {
                                            m_pulseRate = freq;
                                            tbPulseRate.Value = this.m_pulseRate;
                                            this.tbEffectiveRate.Value = freq;
                                            m_freqCursor.XPosition = DataValue.Convert(freq, DataUnit.GetPrefix(m_xAxis.Caption), Prefix.None);
                                            ManagerRealTimeNanoIR.PulseParams pulseParams = IRPulseParameters;
                                            // In pulse-width mode the duty cycle is recomputed
                                            // from the measured rate; for example, 100 ns at
                                            // 200000 Hz gives 100 × 200000 × 100 × 1e-9 = 2.
                                            if (pulseParams.PulseWidthPrimacy)
                                            {
                                                tbDutyCycle.Value = (pulseParams.PulseWidth_ns * m_pulseRate * 100.0 * 1.0e-9);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Program.ShowErrorMessage(ex, "Internal Error");
                                        }
                                        finally
                                        {
                                            m_doSuspendUpdate = dsu;
                                        }
                                    }));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The ThreadAbortException raised when KillPLLMonitorThread aborts the
                        // thread is only logged, not shown.
                        if (ex is ThreadAbortException)
                        {
                            Program.WriteToErrorLog(ex);
                        }
                        else
                        {
                            Program.ShowErrorMessage(ex, "PLL Error");
                        }
                    }
                });
                m_pllMonitorThread.Name = "PLL Monitor Loop";
                m_pllMonitorThread.IsBackground = true;
                m_pllMonitorThread.Priority = ThreadPriority.Normal;
                m_pllMonitorThread.Start();

            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// With PLL on, the pulse source is reconfigured. With it off, the offset is converted to
        /// raw units and written to the controller's ACPhaseOffset2, which btnZeroPhase_Click reads
        /// back with ScaleAndOffset.
        /// </summary>
        private void tbPLLPhaseOffset_ValueUpdated()
        {
            if (m_isLoading || m_doSuspendUpdate)
                return;

            try
            {
                m_pulseTuneSettings.AutoTune.PLL.strPhaseOffset = tbPLLPhaseOffset.Text;
                SettingsWrite();
                if (chkPLLEnable.Checked)
                {
                    m_rtDirector.NanoIR.ConfigLaserPulseSource();
                }
                else
                {
                    double goalValue = Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel("phase2", StringComparison.InvariantCultureIgnoreCase)
                        .InverseScaleAndOffset(m_pulseTuneSettings.AutoTune.PLL.PhaseOffset.Value, Prefix.None);
                    this.m_rtDirector.AFM.Controller.ACPhaseOffset2 = goalValue;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Saves the setpoint text and reapplies the pulse source only while PLL is active.
        /// </summary>
        private void tbPLLSetpoint_ValueUpdated()
        {
            if (m_isLoading || m_doSuspendUpdate)
                return;

            try
            {
                m_pulseTuneSettings.AutoTune.PLL.strSetpoint = tbPLLSetpoint.Text;
                SettingsWrite();
                if (chkPLLEnable.Checked)
                {
                    m_rtDirector.NanoIR.ConfigLaserPulseSource();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Same pattern as the setpoint handler, for the integral gain.
        /// </summary>
        private void tbPLLIGain_ValueUpdated()
        {
            if (m_isLoading || m_doSuspendUpdate)
                return;

            try
            {
                m_pulseTuneSettings.AutoTune.PLL.IGain = tbPLLIGain.Value;
                SettingsWrite();
                if (chkPLLEnable.Checked)
                {
                    m_rtDirector.NanoIR.ConfigLaserPulseSource();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Same pattern as the setpoint handler, for the proportional gain.
        /// </summary>
        private void tbPLLPGain_ValueUpdated()
        {
            if (m_isLoading || m_doSuspendUpdate)
                return;

            try
            {
                m_pulseTuneSettings.AutoTune.PLL.PGain = tbPLLPGain.Value;
                SettingsWrite();
                if (chkPLLEnable.Checked)
                {
                    m_rtDirector.NanoIR.ConfigLaserPulseSource();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Only the button that becomes checked switches the mode; the events from buttons being
        /// unchecked are ignored.
        /// </summary>
        private void rbAutoTune_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if ((sender is RadioButton) && (sender as RadioButton).Checked)
                {
                    if (sender == rbAutoTuneOff)
                    {
                        AutoTuneSelection = AutoTuneMode.Off;
                    }
                    else if (sender == rbAutoTunePLL)
                    {
                        AutoTuneSelection = AutoTuneMode.PLL;
                    }
                    else if (sender == rbAutoTuneChirp)
                    {
                        AutoTuneSelection = AutoTuneMode.Chirp;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("rbAutoTune");
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the components container when disposing, then hands off to the Form
        /// implementation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Holds the non-control components that Dispose releases. The controls declared below are
        /// the ones that the handlers and properties above read and write.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAcquire;
        private Lorvovia.Controls.ControlTAGroupBox groupGraph;
        private Lorvovia.Controls.ControlTAGraph graph;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Lorvovia.Controls.ControlTAGroupBox groupIRLaser;
        private Lorvovia.Metric.DataTextBox tbPoints;
        private Lorvovia.Metric.DataTextBox tbSweepDuration;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private Lorvovia.Metric.DataTextBox tbPulseRate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private Lorvovia.Metric.DataTextBox tbWavenumber;
        private Lorvovia.Metric.DataTextBox tbDutyCycle;
        private Lorvovia.Metric.DataTextBox tbPulseWidth;
        private System.Windows.Forms.RadioButton rbPulseWidth;
        private System.Windows.Forms.RadioButton rbDutyCycle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private Lorvovia.Metric.DataTextBox tbLaserPower;
        private System.Windows.Forms.ComboBox cbLaserPowerDiscrete;
        private Lorvovia.Metric.DataTextBox tbRange;
        private System.Windows.Forms.TableLayoutPanel indicatorLaserOn;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label9;
        private Lorvovia.Controls.ControlTAGroupBox groupAdvanced;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Label label14;
        private Lorvovia.Metric.DataTextBox tbRef2Multiplier;
        private System.Windows.Forms.Button btnAutoTune;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.GroupBox gbAutoTuneGeneral;
        private System.Windows.Forms.GroupBox gbChirpSpectra;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Label labelAutoTuneRangeSpectra;
        private System.Windows.Forms.Label label10;
        private Lorvovia.Metric.DataTextBox tbAutoTunePointsSpectra;
        private Lorvovia.Metric.DataTextBox tbAutoTuneRangeSpectra;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox chkAutoTuneEnabledSpectra;
        private System.Windows.Forms.Label label18;
        private Lorvovia.Metric.DataTextBox tbAutoTuneThreshold;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox chkKeepIRLaserOn;
        private System.Windows.Forms.Label labelPhase2;
        private System.Windows.Forms.CheckBox chkPhase2;
        private System.Windows.Forms.Label labelAutoTuneMinFreq;
        private System.Windows.Forms.Label labelAutoTuneMaxFreq;
        private Lorvovia.Metric.DataTextBox tbAutoTuneMinFreq;
        private Lorvovia.Metric.DataTextBox tbAutoTuneMaxFreq;
        private System.Windows.Forms.GroupBox gbChirpImaging;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.CheckBox chkAutoTuneEnabledImaging;
        private System.Windows.Forms.Label labelAutoTuneRangeImaging;
        private Lorvovia.Metric.DataTextBox tbAutoTuneRangeImaging;
        private System.Windows.Forms.Label label26;
        private Lorvovia.Metric.DataTextBox tbAutoTuneDurationImaging;
        private System.Windows.Forms.Label label27;
        private Lorvovia.Metric.DataTextBox tbAutoTunePointsImaging;
        private System.Windows.Forms.Button btnAutoTuneTestImaging;
        private Lorvovia.Metric.DataTextBox tbEffectiveRate;
        private Lorvovia.Metric.DataTextBox tbEffectiveRange;
        private System.Windows.Forms.Label labelEffectiveRate;
        private System.Windows.Forms.Label labelEffectiveRange;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.CheckBox chkFilterEnable;
        private Lorvovia.Metric.DataTextBox tbFilterPoints;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label17;
        private Lorvovia.Metric.DataTextBox tbFilterDecay;
        private Lorvovia.Controls.ControlTAGroupBox groupAutoTune;
        private Lorvovia.Metric.DataTextBox tbAutoTuneDurationSpectra;
        private System.Windows.Forms.Button btnAutoTuneTestSpectra;
        private System.Windows.Forms.Label labelChan1;
        private System.Windows.Forms.Label labelChan2;
        private System.Windows.Forms.ComboBox cbChan1;
        private System.Windows.Forms.ComboBox cbChan2;
        private System.Windows.Forms.CheckBox chkChanOverride;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox gbPLL;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.CheckBox chkPLLEnable;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private Lorvovia.Metric.DataTextBox tbPLLSetpoint;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label24;
        private Lorvovia.Metric.DataTextBox tbPLLIGain;
        private Lorvovia.Metric.DataTextBox tbPLLPGain;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button btnZeroPhase;
        private Lorvovia.Metric.DataTextBox tbPLLPhaseOffset;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.CheckBox chkUnwrapPhase;
        private System.Windows.Forms.Label lblPLLOn;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.RadioButton rbAutoTuneOff;
        private System.Windows.Forms.RadioButton rbAutoTunePLL;
        private System.Windows.Forms.RadioButton rbAutoTuneChirp;

        #endregion

        /// <summary>
        /// Selects which group boxes and enable checkboxes AutoTuneSelection shows and clears.
        /// </summary>
        private enum AutoTuneMode : int
        {
            Off = 0,
            PLL = 1,
            Chirp = 2,
        }
    }
}
