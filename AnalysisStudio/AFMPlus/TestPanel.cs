/*
 * Runs a test form whose toggle switches and LEDs show and drive two digital-output blocks and
 * four digital inputs on the IR6455 electronics, reached through the realtime director. Flipping a
 * switch goes through switch_StateChanged to a bit write on the hardware. The switches are then
 * re-read from the hardware so they show what the device holds. A metering thread started on Load
 * polls the hardware every 0.1 s and passes LED updates to the UI thread; FormClosing signals that
 * thread and joins it. When the director is missing or not initialized, a write only moves the
 * switch and reads are skipped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using Lorvovia.Config;
using Lorvovia.Ir6455Usb;

using Boolean = NationalInstruments.UI.WindowsForms.BooleanControl;

namespace AnalysisStudio.AFMPlus
{
    public class TestPanel : Form
    {
        /// <summary>
        /// Maps each first-block switch control to its bit number, 0 to 7. The key is the control
        /// itself, so switch_StateChanged can look up the event sender directly.
        /// </summary>
        private Dictionary<object, int> dOut1Switches = new Dictionary<object, int>();
        /// <summary>
        /// Maps each second-block switch to its bit number, 0 to 15. The key order also feeds the
        /// dOut2Switch array.
        /// </summary>
        private Dictionary<object, int> dOut2Switches = new Dictionary<object, int>();
        private DirectorOfRealtimeManagement DRTM;
        private ManualResetEvent meterThreadCxEvent = new ManualResetEvent(false);
        /// <summary>
        /// Starts signaled while no meter thread runs. The thread resets it on entry and sets it
        /// again in its finally block on exit.
        /// </summary>
        private ManualResetEvent meterThreadExitEvent = new ManualResetEvent(true);
        private Thread meterThread;

        /// <summary>
        /// InitializeComponent must run first, because BuildSwitchMapping adds the switch fields as
        /// dictionary keys and they are null until the designer code creates them.
        /// </summary>
        public TestPanel(DirectorOfRealtimeManagement rtDirector)
        {
            DRTM = rtDirector;
            InitializeComponent();
            BuildSwitchMapping();

            // With eight or fewer configured bits, the row for switches 9 to 16 is hidden. Those
            // controls still exist and are still refreshed from the hardware.
            if (ConfigFile<ConfigFileIR6455>.Config.BitShiftDef.NumBits <= 8)
                layoutPanelDOut2B.Visible = false;
            // Makes both switch blocks show the current hardware state before the form appears;
            // with no initialized director they keep their designer defaults.
            UpdateToggles();
            UpdateDOut2Toggles();
        }

        /// <summary>
        /// Each access builds a new 12-element array. Index i shows bit i of the cal-board read in
        /// UpdateLEDs, so the four input LEDs get bits 8 to 11.
        /// </summary>
        private Led[] LED
        {
            get
            {
                return new Led[]
                {
                    led1, led2, led3, led4, led5, led6, led7, led8,
                    ledDIn1, ledDIn2, ledDIn3, ledDIn4,
                };
            }
        }
        /// <summary>
        /// Index i is the switch for bit i, so SetToggle and UpdateToggles can use a bit number as
        /// an index.
        /// </summary>
        private Switch[] SWITCH
        {
            get
            {
                return new Switch[]
                {
                    switch1, switch2, switch3, switch4, switch5, switch6, switch7, switch8,
                };
            }
        }

        private Led[] dOut2LED
        {
            get
            {
                return new Led[]
                {
                    ledDOut2_1, ledDOut2_2, ledDOut2_3, ledDOut2_4, ledDOut2_5, ledDOut2_6, ledDOut2_7, ledDOut2_8,
                    ledDOut2_9, ledDOut2_10, ledDOut2_11, ledDOut2_12, ledDOut2_13, ledDOut2_14, ledDOut2_15, ledDOut2_16
                };
            }
        }
        /// <summary>
        /// Built from the dictionary keys on each access. SetDOut2Toggle and UpdateDOut2Toggles
        /// index it by bit number, so they rely on the key order matching the insertion order in
        /// BuildSwitchMapping.
        /// </summary>
        private Switch[] dOut2Switch
        {
            get { return dOut2Switches.Keys.Cast<Switch>().ToArray(); }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each switch may appear only once across a
        /// block.
        /// </summary>
        private void BuildSwitchMapping()
        {
            /// The DOUT mapping of the 1st block of toggle switches
            dOut1Switches.Add(switch1, 0);
            dOut1Switches.Add(switch2, 1);
            dOut1Switches.Add(switch3, 2);
            dOut1Switches.Add(switch4, 3);
            dOut1Switches.Add(switch5, 4);
            dOut1Switches.Add(switch6, 5);
            dOut1Switches.Add(switch7, 6);
            dOut1Switches.Add(switch8, 7);

            /// The DOUT mapping of the 2nd block of toggle switches
            dOut2Switches.Add(switchDOut2_1, 0);
            dOut2Switches.Add(switchDOut2_2, 1);
            dOut2Switches.Add(switchDOut2_3, 2);
            dOut2Switches.Add(switchDOut2_4, 3);
            dOut2Switches.Add(switchDOut2_5, 4);
            dOut2Switches.Add(switchDOut2_6, 5);
            dOut2Switches.Add(switchDOut2_7, 6);
            dOut2Switches.Add(switchDOut2_8, 7);
            dOut2Switches.Add(switchDOut2_9, 8);
            dOut2Switches.Add(switchDOut2_10, 9);
            dOut2Switches.Add(switchDOut2_11, 10);
            dOut2Switches.Add(switchDOut2_12, 11);
            dOut2Switches.Add(switchDOut2_13, 12);
            dOut2Switches.Add(switchDOut2_14, 13);
            dOut2Switches.Add(switchDOut2_15, 14);
            dOut2Switches.Add(switchDOut2_16, 15);
        }

        #region EVENT HANDLERS

        private void m_btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Starting the meter on Load and halting it on FormClosing ties the polling thread's life
        /// to the visible form.
        /// </summary>
        private void TestPanel_Load(object sender, EventArgs e)
        {
            StartMeterThread();
        }

        private void TestPanel_FormClosing(object sender, FormClosingEventArgs e)
        {
            HaltMeterThread();
        }

        #endregion

        /// <summary>
        /// One handler serves all 24 switches. The sender tells which block and bit changed, and a
        /// sender in neither map is ignored. The cast to BooleanControl gives the shared Value
        /// property.
        /// </summary>
        private void switch_StateChanged(object sender, ActionEventArgs e)
        {
            if (dOut1Switches.ContainsKey(sender))
                SetToggle(dOut1Switches[sender], ((Boolean)(sender as Switch)).Value);
            else if (dOut2Switches.ContainsKey(sender))
                SetDOut2Toggle(dOut2Switches[sender], ((Boolean)(sender as Switch)).Value);
        }

        private void SetToggle(int num, bool bOn)
        {
            /// If the RTDirector exists and is initialized then set the toggle switch
            if ((DRTM != null) && DRTM.IsInitialized() && (DRTM.NanoIR != null))
            {
                // The bit number is cast straight to CalBoardSwitch, so switch index 0 to 7 must
                // match that enum's values.
                DRTM.NanoIR.IR6455.SetCalBoardSwitch((CalBoardSwitch)num, bOn); //Set the 6455 electronics.
                // Reads all eight bits back so every switch shows the hardware state, not just the
                // one written.
                UpdateToggles();
            }
            else /// just set the LED without updating the 6455 electronics.
                ((Boolean)SWITCH[num]).Value = bOn;
        }

        private void UpdateToggles()
        {
            if ((DRTM != null) && DRTM.IsInitialized() && (DRTM.NanoIR != null))
            {
                uint bits = DRTM.NanoIR.IR6455.ReadCalBoardSwitches();
                // Bit i drives switch i. For example, a read of 0x05 turns switches 1 and 3 on and
                // the rest off.
                for (int i = 0; i < SWITCH.Length; ++i)
                    ((Boolean)SWITCH[i]).Value = (bits & (1 << i)) != 0;
            }
        }

        /// <summary>
        /// Runs on the meter thread, so the hardware read happens off the UI thread and only the
        /// control updates are marshaled.
        /// </summary>
        private void UpdateLEDs()
        {
            if ((DRTM != null) && DRTM.IsInitialized() && (DRTM.NanoIR != null))
            {
                uint bits = DRTM.NanoIR.IR6455.ReadCalBoardSwitches();
                // BeginInvoke does not wait for the UI thread. So when HaltMeterThread blocks the
                // UI thread in Join, the meter thread can still finish its pass and exit.
                BeginInvoke((MethodInvoker)delegate
                {
                    for (int i = 0; i < LED.Length; ++i)
                        ((Boolean)LED[i]).Value = (bits & (1 << i)) != 0;
                });
            }
        }

        private void SetDOut2Toggle(int num, bool bOn)
        {
            if ((DRTM != null) && DRTM.IsInitialized() && (DRTM.NanoIR != null))
            {
                // Builds a one-bit mask in a 64-bit word. For example, num 3 gives 0x8, and num 15
                // gives 0x8000.
                ulong test = (ulong)0x1 << num;
                // Passes the mask plus either the same bit or zero, so this call addresses only
                // bit num of the shift register.
                DRTM.NanoIR.IR6455.shiftRegisterSetBits(test, bOn ? test : (ulong)0x0);
                // Re-reads the whole register so all sixteen switches reflect the device after the
                // write.
                UpdateDOut2Toggles();
            }
            else
                ((Boolean)dOut2Switch[num]).Value = bOn;
        }
        /// Update the toggle switches from the values in the 6455.
        private void UpdateDOut2Toggles()
        {
            if ((DRTM != null) && DRTM.IsInitialized() && (DRTM.NanoIR != null))
            {
                ulong bits = DRTM.NanoIR.IR6455.shiftRegisterGetBits();
                // Cached in a local because each dOut2Switch access allocates a new array.
                Switch[] switches = dOut2Switch;
                for (int i = 0; i < switches.Length; ++i)
                    ((Boolean)switches[i]).Value = (bits & (1ul << i)) != 0;
            }
        }

        private void UpdateDOut2LEDs()
        {
            if ((DRTM != null) && DRTM.IsInitialized() && (DRTM.NanoIR != null))
            {
                ulong bits = DRTM.NanoIR.IR6455.shiftRegisterGetBits();
                // The register is read on the calling thread and the value is captured by the
                // delegate, which sets the sixteen LEDs on the UI thread.
                BeginInvoke((MethodInvoker)delegate
                {
                    Led[] leds = dOut2LED;
                    for (int i = 0; i < leds.Length; ++i)
                        ((Boolean)leds[i]).Value = (bits & (1ul << i)) != 0;
                });
            }
        }

        private void StartMeterThread()
        {
            // A second call while the thread is still running does nothing, so at most one meter
            // thread polls the hardware.
            if ((meterThread != null) && meterThread.IsAlive)
                return;

            meterThread = new Thread(new ParameterizedThreadStart(delegate
            {
                meterThreadExitEvent.Reset();
                try
                {
                    // WaitOne returns false on each 0.1 s timeout, which runs one refresh pass. It
                    // returns true once the cancel event is set, which ends the loop.
                    while (!meterThreadCxEvent.WaitOne(TimeSpan.FromSeconds(0.1)))
                    {
                        UpdateLEDs();
                        UpdateDOut2LEDs();
                    }
                }
                catch (Exception ex) { Program.ShowErrorMessage(new Exception("There was an error in the metering thread.  The meter is now disabled.", ex)); }
                finally { meterThreadExitEvent.Set(); }
            }));

            meterThread.Start();
        }

        private void HaltMeterThread()
        {
            /// stop the background thread
            meterThreadCxEvent.Set();
            if ((meterThread != null) && meterThread.IsAlive)
            {
                // Gives the thread up to one second to see the cancel event and finish its current
                // pass.
                if (!meterThread.Join(TimeSpan.FromSeconds(1))) // wait for it to finish
                { // if it hasn't finished we abort it and give it a little extra time
                    // Abort is the fallback when the join times out, and the half-second sleep
                    // gives the aborted thread time to unwind before closing goes on.
                    meterThread.Abort();
                    Thread.Sleep(TimeSpan.FromSeconds(0.5));
                }
            }
        }

        #region Windows.Form Code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button m_btnClose;
        private NationalInstruments.UI.WindowsForms.Led led8;
        private NationalInstruments.UI.WindowsForms.Switch switch8;
        private NationalInstruments.UI.WindowsForms.Led led7;
        private NationalInstruments.UI.WindowsForms.Switch switch7;
        private NationalInstruments.UI.WindowsForms.Led led6;
        private NationalInstruments.UI.WindowsForms.Switch switch6;
        private NationalInstruments.UI.WindowsForms.Led led5;
        private NationalInstruments.UI.WindowsForms.Switch switch5;
        private NationalInstruments.UI.WindowsForms.Led led4;
        private NationalInstruments.UI.WindowsForms.Switch switch4;
        private NationalInstruments.UI.WindowsForms.Led led3;
        private NationalInstruments.UI.WindowsForms.Switch switch3;
        private NationalInstruments.UI.WindowsForms.Led led2;
        private NationalInstruments.UI.WindowsForms.Switch switch2;
        private NationalInstruments.UI.WindowsForms.Led led1;
        private NationalInstruments.UI.WindowsForms.Switch switch1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Lorvovia.Controls.ControlTAGroupBox controlTAGroupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel layoutPanelDOut1;
        private Lorvovia.Controls.ControlTAGroupBox controlTAGroupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private NationalInstruments.UI.WindowsForms.Led ledDIn1;
        private NationalInstruments.UI.WindowsForms.Led ledDIn2;
        private NationalInstruments.UI.WindowsForms.Led ledDIn3;
        private NationalInstruments.UI.WindowsForms.Led ledDIn4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private Lorvovia.Controls.ControlTAGroupBox controlTAGroupBox3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel layoutPanelDOut2A;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_8;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_8;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_7;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_1;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_6;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_1;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_5;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_7;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_4;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_2;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_3;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_3;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_2;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_6;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_4;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_5;
        private System.Windows.Forms.TableLayoutPanel layoutPanelDOut2B;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_16;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_16;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_15;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_9;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_14;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_9;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_13;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_15;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_12;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_10;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_11;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_11;
        private NationalInstruments.UI.WindowsForms.Switch switchDOut2_10;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_14;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_12;
        private NationalInstruments.UI.WindowsForms.Led ledDOut2_13;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed, and only on an explicit Dispose; base.Dispose
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out four stacked rows: the first output block, the second output block split into
        /// two eight-switch rows, the input LEDs, and the Close button. Every switch's StateChanged
        /// is wired to switch_StateChanged, and Load and FormClosing are wired to start and stop
        /// the meter.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnClose = new System.Windows.Forms.Button();
            this.led8 = new NationalInstruments.UI.WindowsForms.Led();
            this.switch8 = new NationalInstruments.UI.WindowsForms.Switch();
            this.led7 = new NationalInstruments.UI.WindowsForms.Led();
            this.switch7 = new NationalInstruments.UI.WindowsForms.Switch();
            this.led6 = new NationalInstruments.UI.WindowsForms.Led();
            this.switch6 = new NationalInstruments.UI.WindowsForms.Switch();
            this.led5 = new NationalInstruments.UI.WindowsForms.Led();
            this.switch5 = new NationalInstruments.UI.WindowsForms.Switch();
            this.led4 = new NationalInstruments.UI.WindowsForms.Led();
            this.switch4 = new NationalInstruments.UI.WindowsForms.Switch();
            this.led3 = new NationalInstruments.UI.WindowsForms.Led();
            this.switch3 = new NationalInstruments.UI.WindowsForms.Switch();
            this.led2 = new NationalInstruments.UI.WindowsForms.Led();
            this.switch2 = new NationalInstruments.UI.WindowsForms.Switch();
            this.led1 = new NationalInstruments.UI.WindowsForms.Led();
            this.switch1 = new NationalInstruments.UI.WindowsForms.Switch();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.controlTAGroupBox1 = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.layoutPanelDOut1 = new System.Windows.Forms.TableLayoutPanel();
            this.controlTAGroupBox2 = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.ledDIn1 = new NationalInstruments.UI.WindowsForms.Led();
            this.ledDIn2 = new NationalInstruments.UI.WindowsForms.Led();
            this.ledDIn3 = new NationalInstruments.UI.WindowsForms.Led();
            this.ledDIn4 = new NationalInstruments.UI.WindowsForms.Led();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.controlTAGroupBox3 = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.layoutPanelDOut2A = new System.Windows.Forms.TableLayoutPanel();
            this.switchDOut2_8 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ledDOut2_8 = new NationalInstruments.UI.WindowsForms.Led();
            this.switchDOut2_7 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ledDOut2_1 = new NationalInstruments.UI.WindowsForms.Led();
            this.switchDOut2_6 = new NationalInstruments.UI.WindowsForms.Switch();
            this.switchDOut2_1 = new NationalInstruments.UI.WindowsForms.Switch();
            this.switchDOut2_5 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ledDOut2_7 = new NationalInstruments.UI.WindowsForms.Led();
            this.switchDOut2_4 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ledDOut2_2 = new NationalInstruments.UI.WindowsForms.Led();
            this.switchDOut2_3 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ledDOut2_3 = new NationalInstruments.UI.WindowsForms.Led();
            this.switchDOut2_2 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ledDOut2_6 = new NationalInstruments.UI.WindowsForms.Led();
            this.ledDOut2_4 = new NationalInstruments.UI.WindowsForms.Led();
            this.ledDOut2_5 = new NationalInstruments.UI.WindowsForms.Led();
            this.layoutPanelDOut2B = new System.Windows.Forms.TableLayoutPanel();
            this.switchDOut2_16 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ledDOut2_16 = new NationalInstruments.UI.WindowsForms.Led();
            this.switchDOut2_15 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ledDOut2_9 = new NationalInstruments.UI.WindowsForms.Led();
            this.switchDOut2_14 = new NationalInstruments.UI.WindowsForms.Switch();
            this.switchDOut2_9 = new NationalInstruments.UI.WindowsForms.Switch();
            this.switchDOut2_13 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ledDOut2_15 = new NationalInstruments.UI.WindowsForms.Led();
            this.switchDOut2_12 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ledDOut2_10 = new NationalInstruments.UI.WindowsForms.Led();
            this.switchDOut2_11 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ledDOut2_11 = new NationalInstruments.UI.WindowsForms.Led();
            this.switchDOut2_10 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ledDOut2_14 = new NationalInstruments.UI.WindowsForms.Led();
            this.ledDOut2_12 = new NationalInstruments.UI.WindowsForms.Led();
            this.ledDOut2_13 = new NationalInstruments.UI.WindowsForms.Led();
            ((System.ComponentModel.ISupportInitialize)(this.led8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.controlTAGroupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.layoutPanelDOut1.SuspendLayout();
            this.controlTAGroupBox2.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledDIn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDIn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDIn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDIn4)).BeginInit();
            this.controlTAGroupBox3.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.layoutPanelDOut2A.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_5)).BeginInit();
            this.layoutPanelDOut2B.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_13)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnClose
            // 
            this.m_btnClose.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_btnClose.Location = new System.Drawing.Point(183, 3);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.TabIndex = 0;
            this.m_btnClose.Text = "Close";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // led8
            // 
            this.led8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.led8.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led8.Location = new System.Drawing.Point(377, 8);
            this.led8.Margin = new System.Windows.Forms.Padding(8);
            this.led8.Name = "led8";
            this.led8.Size = new System.Drawing.Size(26, 26);
            this.led8.TabIndex = 15;
            // 
            // switch8
            // 
            this.switch8.Caption = "8";
            this.switch8.Dock = System.Windows.Forms.DockStyle.Top;
            this.switch8.Location = new System.Drawing.Point(367, 45);
            this.switch8.Name = "switch8";
            this.switch8.Size = new System.Drawing.Size(46, 88);
            this.switch8.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switch8.TabIndex = 14;
            this.switch8.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // led7
            // 
            this.led7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.led7.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led7.Location = new System.Drawing.Point(325, 8);
            this.led7.Margin = new System.Windows.Forms.Padding(8);
            this.led7.Name = "led7";
            this.led7.Size = new System.Drawing.Size(26, 26);
            this.led7.TabIndex = 13;
            // 
            // switch7
            // 
            this.switch7.Caption = "7";
            this.switch7.Dock = System.Windows.Forms.DockStyle.Top;
            this.switch7.Location = new System.Drawing.Point(315, 45);
            this.switch7.Name = "switch7";
            this.switch7.Size = new System.Drawing.Size(46, 88);
            this.switch7.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switch7.TabIndex = 12;
            this.switch7.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // led6
            // 
            this.led6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.led6.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led6.Location = new System.Drawing.Point(273, 8);
            this.led6.Margin = new System.Windows.Forms.Padding(8);
            this.led6.Name = "led6";
            this.led6.Size = new System.Drawing.Size(26, 26);
            this.led6.TabIndex = 11;
            // 
            // switch6
            // 
            this.switch6.Caption = "6";
            this.switch6.Dock = System.Windows.Forms.DockStyle.Top;
            this.switch6.Location = new System.Drawing.Point(263, 45);
            this.switch6.Name = "switch6";
            this.switch6.Size = new System.Drawing.Size(46, 88);
            this.switch6.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switch6.TabIndex = 10;
            this.switch6.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // led5
            // 
            this.led5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.led5.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led5.Location = new System.Drawing.Point(221, 8);
            this.led5.Margin = new System.Windows.Forms.Padding(8);
            this.led5.Name = "led5";
            this.led5.Size = new System.Drawing.Size(26, 26);
            this.led5.TabIndex = 9;
            // 
            // switch5
            // 
            this.switch5.Caption = "5";
            this.switch5.Dock = System.Windows.Forms.DockStyle.Top;
            this.switch5.Location = new System.Drawing.Point(211, 45);
            this.switch5.Name = "switch5";
            this.switch5.Size = new System.Drawing.Size(46, 88);
            this.switch5.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switch5.TabIndex = 8;
            this.switch5.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // led4
            // 
            this.led4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.led4.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led4.Location = new System.Drawing.Point(169, 8);
            this.led4.Margin = new System.Windows.Forms.Padding(8);
            this.led4.Name = "led4";
            this.led4.Size = new System.Drawing.Size(26, 26);
            this.led4.TabIndex = 7;
            // 
            // switch4
            // 
            this.switch4.Caption = "4";
            this.switch4.Dock = System.Windows.Forms.DockStyle.Top;
            this.switch4.Location = new System.Drawing.Point(159, 45);
            this.switch4.Name = "switch4";
            this.switch4.Size = new System.Drawing.Size(46, 88);
            this.switch4.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switch4.TabIndex = 6;
            this.switch4.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // led3
            // 
            this.led3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.led3.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led3.Location = new System.Drawing.Point(117, 8);
            this.led3.Margin = new System.Windows.Forms.Padding(8);
            this.led3.Name = "led3";
            this.led3.Size = new System.Drawing.Size(26, 26);
            this.led3.TabIndex = 5;
            // 
            // switch3
            // 
            this.switch3.Caption = "3";
            this.switch3.Dock = System.Windows.Forms.DockStyle.Top;
            this.switch3.Location = new System.Drawing.Point(107, 45);
            this.switch3.Name = "switch3";
            this.switch3.Size = new System.Drawing.Size(46, 88);
            this.switch3.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switch3.TabIndex = 4;
            this.switch3.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // led2
            // 
            this.led2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.led2.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led2.Location = new System.Drawing.Point(65, 8);
            this.led2.Margin = new System.Windows.Forms.Padding(8);
            this.led2.Name = "led2";
            this.led2.Size = new System.Drawing.Size(26, 26);
            this.led2.TabIndex = 3;
            // 
            // switch2
            // 
            this.switch2.Caption = "2";
            this.switch2.Dock = System.Windows.Forms.DockStyle.Top;
            this.switch2.Location = new System.Drawing.Point(55, 45);
            this.switch2.Name = "switch2";
            this.switch2.Size = new System.Drawing.Size(46, 88);
            this.switch2.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switch2.TabIndex = 2;
            this.switch2.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // led1
            // 
            this.led1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.led1.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led1.Location = new System.Drawing.Point(13, 8);
            this.led1.Margin = new System.Windows.Forms.Padding(8);
            this.led1.Name = "led1";
            this.led1.Size = new System.Drawing.Size(26, 26);
            this.led1.TabIndex = 1;
            // 
            // switch1
            // 
            this.switch1.Caption = "1";
            this.switch1.Dock = System.Windows.Forms.DockStyle.Top;
            this.switch1.Location = new System.Drawing.Point(3, 45);
            this.switch1.Name = "switch1";
            this.switch1.Size = new System.Drawing.Size(46, 88);
            this.switch1.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switch1.TabIndex = 0;
            this.switch1.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.controlTAGroupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.controlTAGroupBox2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.controlTAGroupBox3, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(454, 776);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.m_btnClose, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 741);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(442, 29);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // controlTAGroupBox1
            // 
            this.controlTAGroupBox1.AutoSize = true;
            this.controlTAGroupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.controlTAGroupBox1.CanCollapse = false;
            this.controlTAGroupBox1.CanResize = false;
            this.controlTAGroupBox1.CollapseWidth = 15;
            this.controlTAGroupBox1.Controls.Add(this.tableLayoutPanel3);
            this.controlTAGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlTAGroupBox1.Expanded = true;
            this.controlTAGroupBox1.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Dynamic;
            this.controlTAGroupBox1.FillColor = System.Drawing.Color.White;
            this.controlTAGroupBox1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.controlTAGroupBox1.Location = new System.Drawing.Point(11, 11);
            this.controlTAGroupBox1.Margin = new System.Windows.Forms.Padding(5);
            this.controlTAGroupBox1.MinimumExpandWidth = 20;
            this.controlTAGroupBox1.Name = "controlTAGroupBox1";
            this.controlTAGroupBox1.Size = new System.Drawing.Size(432, 176);
            this.controlTAGroupBox1.TabIndex = 1;
            this.controlTAGroupBox1.TabStop = false;
            this.controlTAGroupBox1.Text = "Digital Out";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.layoutPanelDOut1, 1, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(426, 157);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // layoutPanelDOut1
            // 
            this.layoutPanelDOut1.ColumnCount = 8;
            this.layoutPanelDOut1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut1.Controls.Add(this.switch8, 7, 1);
            this.layoutPanelDOut1.Controls.Add(this.led8, 7, 0);
            this.layoutPanelDOut1.Controls.Add(this.switch7, 6, 1);
            this.layoutPanelDOut1.Controls.Add(this.led1, 0, 0);
            this.layoutPanelDOut1.Controls.Add(this.switch6, 5, 1);
            this.layoutPanelDOut1.Controls.Add(this.switch1, 0, 1);
            this.layoutPanelDOut1.Controls.Add(this.switch5, 4, 1);
            this.layoutPanelDOut1.Controls.Add(this.led7, 6, 0);
            this.layoutPanelDOut1.Controls.Add(this.switch4, 3, 1);
            this.layoutPanelDOut1.Controls.Add(this.led2, 1, 0);
            this.layoutPanelDOut1.Controls.Add(this.switch3, 2, 1);
            this.layoutPanelDOut1.Controls.Add(this.led3, 2, 0);
            this.layoutPanelDOut1.Controls.Add(this.switch2, 1, 1);
            this.layoutPanelDOut1.Controls.Add(this.led6, 5, 0);
            this.layoutPanelDOut1.Controls.Add(this.led4, 3, 0);
            this.layoutPanelDOut1.Controls.Add(this.led5, 4, 0);
            this.layoutPanelDOut1.Location = new System.Drawing.Point(5, 3);
            this.layoutPanelDOut1.Name = "layoutPanelDOut1";
            this.layoutPanelDOut1.RowCount = 2;
            this.layoutPanelDOut1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelDOut1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelDOut1.Size = new System.Drawing.Size(415, 151);
            this.layoutPanelDOut1.TabIndex = 0;
            // 
            // controlTAGroupBox2
            // 
            this.controlTAGroupBox2.AutoSize = true;
            this.controlTAGroupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.controlTAGroupBox2.CanCollapse = false;
            this.controlTAGroupBox2.CanResize = false;
            this.controlTAGroupBox2.CollapseWidth = 15;
            this.controlTAGroupBox2.Controls.Add(this.tableLayoutPanel6);
            this.controlTAGroupBox2.Controls.Add(this.tableLayoutPanel5);
            this.controlTAGroupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.controlTAGroupBox2.Expanded = true;
            this.controlTAGroupBox2.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Dynamic;
            this.controlTAGroupBox2.FillColor = System.Drawing.Color.White;
            this.controlTAGroupBox2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.controlTAGroupBox2.Location = new System.Drawing.Point(11, 540);
            this.controlTAGroupBox2.Margin = new System.Windows.Forms.Padding(5);
            this.controlTAGroupBox2.MinimumExpandWidth = 20;
            this.controlTAGroupBox2.Name = "controlTAGroupBox2";
            this.controlTAGroupBox2.Size = new System.Drawing.Size(432, 100);
            this.controlTAGroupBox2.TabIndex = 2;
            this.controlTAGroupBox2.TabStop = false;
            this.controlTAGroupBox2.Text = "Digital In";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel6.ColumnCount = 6;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Controls.Add(this.ledDIn1, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.ledDIn2, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.ledDIn3, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.ledDIn4, 4, 0);
            this.tableLayoutPanel6.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.label3, 2, 1);
            this.tableLayoutPanel6.Controls.Add(this.label4, 3, 1);
            this.tableLayoutPanel6.Controls.Add(this.label5, 4, 1);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Padding = new System.Windows.Forms.Padding(6, 2, 6, 6);
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(426, 81);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // ledDIn1
            // 
            this.ledDIn1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDIn1.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDIn1.Location = new System.Drawing.Point(131, 10);
            this.ledDIn1.Margin = new System.Windows.Forms.Padding(8);
            this.ledDIn1.Name = "ledDIn1";
            this.ledDIn1.Size = new System.Drawing.Size(26, 26);
            this.ledDIn1.TabIndex = 1;
            // 
            // ledDIn2
            // 
            this.ledDIn2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDIn2.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDIn2.Location = new System.Drawing.Point(177, 10);
            this.ledDIn2.Margin = new System.Windows.Forms.Padding(8);
            this.ledDIn2.Name = "ledDIn2";
            this.ledDIn2.Size = new System.Drawing.Size(26, 26);
            this.ledDIn2.TabIndex = 3;
            // 
            // ledDIn3
            // 
            this.ledDIn3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDIn3.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDIn3.Location = new System.Drawing.Point(223, 10);
            this.ledDIn3.Margin = new System.Windows.Forms.Padding(8);
            this.ledDIn3.Name = "ledDIn3";
            this.ledDIn3.Size = new System.Drawing.Size(26, 26);
            this.ledDIn3.TabIndex = 5;
            // 
            // ledDIn4
            // 
            this.ledDIn4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDIn4.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDIn4.Location = new System.Drawing.Point(269, 10);
            this.ledDIn4.Margin = new System.Windows.Forms.Padding(8);
            this.ledDIn4.Name = "ledDIn4";
            this.ledDIn4.Size = new System.Drawing.Size(26, 26);
            this.ledDIn4.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(128, 50);
            this.label2.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(3);
            this.label2.Size = new System.Drawing.Size(32, 19);
            this.label2.TabIndex = 16;
            this.label2.Text = "1";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(174, 50);
            this.label3.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(3);
            this.label3.Size = new System.Drawing.Size(32, 19);
            this.label3.TabIndex = 16;
            this.label3.Text = "2";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(220, 50);
            this.label4.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(3);
            this.label4.Size = new System.Drawing.Size(32, 19);
            this.label4.TabIndex = 16;
            this.label4.Text = "3";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(266, 50);
            this.label5.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.label5.Name = "label5";
            this.label5.Padding = new System.Windows.Forms.Padding(3);
            this.label5.Size = new System.Drawing.Size(32, 19);
            this.label5.TabIndex = 16;
            this.label5.Text = "4";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(80, 38);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(0, 0);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // controlTAGroupBox3
            // 
            this.controlTAGroupBox3.AutoSize = true;
            this.controlTAGroupBox3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.controlTAGroupBox3.CanCollapse = false;
            this.controlTAGroupBox3.CanResize = false;
            this.controlTAGroupBox3.CollapseWidth = 15;
            this.controlTAGroupBox3.Controls.Add(this.tableLayoutPanel7);
            this.controlTAGroupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.controlTAGroupBox3.Expanded = true;
            this.controlTAGroupBox3.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Dynamic;
            this.controlTAGroupBox3.FillColor = System.Drawing.Color.White;
            this.controlTAGroupBox3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.controlTAGroupBox3.Location = new System.Drawing.Point(11, 197);
            this.controlTAGroupBox3.Margin = new System.Windows.Forms.Padding(5);
            this.controlTAGroupBox3.MinimumExpandWidth = 20;
            this.controlTAGroupBox3.Name = "controlTAGroupBox3";
            this.controlTAGroupBox3.Size = new System.Drawing.Size(432, 333);
            this.controlTAGroupBox3.TabIndex = 1;
            this.controlTAGroupBox3.TabStop = false;
            this.controlTAGroupBox3.Text = "Digital Out 2";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.layoutPanelDOut2A, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.layoutPanelDOut2B, 1, 2);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 4;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(426, 314);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // layoutPanelDOut2A
            // 
            this.layoutPanelDOut2A.ColumnCount = 8;
            this.layoutPanelDOut2A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2A.Controls.Add(this.switchDOut2_8, 7, 1);
            this.layoutPanelDOut2A.Controls.Add(this.ledDOut2_8, 7, 0);
            this.layoutPanelDOut2A.Controls.Add(this.switchDOut2_7, 6, 1);
            this.layoutPanelDOut2A.Controls.Add(this.ledDOut2_1, 0, 0);
            this.layoutPanelDOut2A.Controls.Add(this.switchDOut2_6, 5, 1);
            this.layoutPanelDOut2A.Controls.Add(this.switchDOut2_1, 0, 1);
            this.layoutPanelDOut2A.Controls.Add(this.switchDOut2_5, 4, 1);
            this.layoutPanelDOut2A.Controls.Add(this.ledDOut2_7, 6, 0);
            this.layoutPanelDOut2A.Controls.Add(this.switchDOut2_4, 3, 1);
            this.layoutPanelDOut2A.Controls.Add(this.ledDOut2_2, 1, 0);
            this.layoutPanelDOut2A.Controls.Add(this.switchDOut2_3, 2, 1);
            this.layoutPanelDOut2A.Controls.Add(this.ledDOut2_3, 2, 0);
            this.layoutPanelDOut2A.Controls.Add(this.switchDOut2_2, 1, 1);
            this.layoutPanelDOut2A.Controls.Add(this.ledDOut2_6, 5, 0);
            this.layoutPanelDOut2A.Controls.Add(this.ledDOut2_4, 3, 0);
            this.layoutPanelDOut2A.Controls.Add(this.ledDOut2_5, 4, 0);
            this.layoutPanelDOut2A.Location = new System.Drawing.Point(5, 3);
            this.layoutPanelDOut2A.Name = "layoutPanelDOut2A";
            this.layoutPanelDOut2A.RowCount = 2;
            this.layoutPanelDOut2A.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelDOut2A.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelDOut2A.Size = new System.Drawing.Size(415, 151);
            this.layoutPanelDOut2A.TabIndex = 0;
            // 
            // switchDOut2_8
            // 
            this.switchDOut2_8.Caption = "8";
            this.switchDOut2_8.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_8.Location = new System.Drawing.Point(367, 45);
            this.switchDOut2_8.Name = "switchDOut2_8";
            this.switchDOut2_8.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_8.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_8.TabIndex = 14;
            this.switchDOut2_8.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // ledDOut2_8
            // 
            this.ledDOut2_8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_8.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_8.Location = new System.Drawing.Point(377, 8);
            this.ledDOut2_8.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_8.Name = "ledDOut2_8";
            this.ledDOut2_8.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_8.TabIndex = 15;
            // 
            // switchDOut2_7
            // 
            this.switchDOut2_7.Caption = "7";
            this.switchDOut2_7.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_7.Location = new System.Drawing.Point(315, 45);
            this.switchDOut2_7.Name = "switchDOut2_7";
            this.switchDOut2_7.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_7.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_7.TabIndex = 12;
            this.switchDOut2_7.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // ledDOut2_1
            // 
            this.ledDOut2_1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_1.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_1.Location = new System.Drawing.Point(13, 8);
            this.ledDOut2_1.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_1.Name = "ledDOut2_1";
            this.ledDOut2_1.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_1.TabIndex = 1;
            // 
            // switchDOut2_6
            // 
            this.switchDOut2_6.Caption = "6";
            this.switchDOut2_6.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_6.Location = new System.Drawing.Point(263, 45);
            this.switchDOut2_6.Name = "switchDOut2_6";
            this.switchDOut2_6.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_6.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_6.TabIndex = 10;
            this.switchDOut2_6.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // switchDOut2_1
            // 
            this.switchDOut2_1.Caption = "1";
            this.switchDOut2_1.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_1.Location = new System.Drawing.Point(3, 45);
            this.switchDOut2_1.Name = "switchDOut2_1";
            this.switchDOut2_1.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_1.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_1.TabIndex = 0;
            this.switchDOut2_1.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // switchDOut2_5
            // 
            this.switchDOut2_5.Caption = "5";
            this.switchDOut2_5.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_5.Location = new System.Drawing.Point(211, 45);
            this.switchDOut2_5.Name = "switchDOut2_5";
            this.switchDOut2_5.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_5.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_5.TabIndex = 8;
            this.switchDOut2_5.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // ledDOut2_7
            // 
            this.ledDOut2_7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_7.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_7.Location = new System.Drawing.Point(325, 8);
            this.ledDOut2_7.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_7.Name = "ledDOut2_7";
            this.ledDOut2_7.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_7.TabIndex = 13;
            // 
            // switchDOut2_4
            // 
            this.switchDOut2_4.Caption = "4";
            this.switchDOut2_4.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_4.Location = new System.Drawing.Point(159, 45);
            this.switchDOut2_4.Name = "switchDOut2_4";
            this.switchDOut2_4.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_4.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_4.TabIndex = 6;
            this.switchDOut2_4.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // ledDOut2_2
            // 
            this.ledDOut2_2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_2.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_2.Location = new System.Drawing.Point(65, 8);
            this.ledDOut2_2.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_2.Name = "ledDOut2_2";
            this.ledDOut2_2.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_2.TabIndex = 3;
            // 
            // switchDOut2_3
            // 
            this.switchDOut2_3.Caption = "3";
            this.switchDOut2_3.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_3.Location = new System.Drawing.Point(107, 45);
            this.switchDOut2_3.Name = "switchDOut2_3";
            this.switchDOut2_3.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_3.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_3.TabIndex = 4;
            this.switchDOut2_3.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // ledDOut2_3
            // 
            this.ledDOut2_3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_3.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_3.Location = new System.Drawing.Point(117, 8);
            this.ledDOut2_3.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_3.Name = "ledDOut2_3";
            this.ledDOut2_3.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_3.TabIndex = 5;
            // 
            // switchDOut2_2
            // 
            this.switchDOut2_2.Caption = "2";
            this.switchDOut2_2.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_2.Location = new System.Drawing.Point(55, 45);
            this.switchDOut2_2.Name = "switchDOut2_2";
            this.switchDOut2_2.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_2.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_2.TabIndex = 2;
            this.switchDOut2_2.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // ledDOut2_6
            // 
            this.ledDOut2_6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_6.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_6.Location = new System.Drawing.Point(273, 8);
            this.ledDOut2_6.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_6.Name = "ledDOut2_6";
            this.ledDOut2_6.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_6.TabIndex = 11;
            // 
            // ledDOut2_4
            // 
            this.ledDOut2_4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_4.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_4.Location = new System.Drawing.Point(169, 8);
            this.ledDOut2_4.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_4.Name = "ledDOut2_4";
            this.ledDOut2_4.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_4.TabIndex = 7;
            // 
            // ledDOut2_5
            // 
            this.ledDOut2_5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_5.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_5.Location = new System.Drawing.Point(221, 8);
            this.ledDOut2_5.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_5.Name = "ledDOut2_5";
            this.ledDOut2_5.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_5.TabIndex = 9;
            // 
            // layoutPanelDOut2B
            // 
            this.layoutPanelDOut2B.ColumnCount = 8;
            this.layoutPanelDOut2B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelDOut2B.Controls.Add(this.switchDOut2_16, 7, 1);
            this.layoutPanelDOut2B.Controls.Add(this.ledDOut2_16, 7, 0);
            this.layoutPanelDOut2B.Controls.Add(this.switchDOut2_15, 6, 1);
            this.layoutPanelDOut2B.Controls.Add(this.ledDOut2_9, 0, 0);
            this.layoutPanelDOut2B.Controls.Add(this.switchDOut2_14, 5, 1);
            this.layoutPanelDOut2B.Controls.Add(this.switchDOut2_9, 0, 1);
            this.layoutPanelDOut2B.Controls.Add(this.switchDOut2_13, 4, 1);
            this.layoutPanelDOut2B.Controls.Add(this.ledDOut2_15, 6, 0);
            this.layoutPanelDOut2B.Controls.Add(this.switchDOut2_12, 3, 1);
            this.layoutPanelDOut2B.Controls.Add(this.ledDOut2_10, 1, 0);
            this.layoutPanelDOut2B.Controls.Add(this.switchDOut2_11, 2, 1);
            this.layoutPanelDOut2B.Controls.Add(this.ledDOut2_11, 2, 0);
            this.layoutPanelDOut2B.Controls.Add(this.switchDOut2_10, 1, 1);
            this.layoutPanelDOut2B.Controls.Add(this.ledDOut2_14, 5, 0);
            this.layoutPanelDOut2B.Controls.Add(this.ledDOut2_12, 3, 0);
            this.layoutPanelDOut2B.Controls.Add(this.ledDOut2_13, 4, 0);
            this.layoutPanelDOut2B.Location = new System.Drawing.Point(5, 160);
            this.layoutPanelDOut2B.Name = "layoutPanelDOut2B";
            this.layoutPanelDOut2B.RowCount = 2;
            this.layoutPanelDOut2B.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelDOut2B.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelDOut2B.Size = new System.Drawing.Size(415, 151);
            this.layoutPanelDOut2B.TabIndex = 0;
            // 
            // switchDOut2_16
            // 
            this.switchDOut2_16.Caption = "16";
            this.switchDOut2_16.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_16.Location = new System.Drawing.Point(367, 45);
            this.switchDOut2_16.Name = "switchDOut2_16";
            this.switchDOut2_16.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_16.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_16.TabIndex = 14;
            this.switchDOut2_16.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // ledDOut2_16
            // 
            this.ledDOut2_16.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_16.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_16.Location = new System.Drawing.Point(377, 8);
            this.ledDOut2_16.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_16.Name = "ledDOut2_16";
            this.ledDOut2_16.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_16.TabIndex = 15;
            // 
            // switchDOut2_15
            // 
            this.switchDOut2_15.Caption = "15";
            this.switchDOut2_15.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_15.Location = new System.Drawing.Point(315, 45);
            this.switchDOut2_15.Name = "switchDOut2_15";
            this.switchDOut2_15.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_15.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_15.TabIndex = 12;
            this.switchDOut2_15.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // ledDOut2_9
            // 
            this.ledDOut2_9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_9.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_9.Location = new System.Drawing.Point(13, 8);
            this.ledDOut2_9.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_9.Name = "ledDOut2_9";
            this.ledDOut2_9.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_9.TabIndex = 1;
            // 
            // switchDOut2_14
            // 
            this.switchDOut2_14.Caption = "14";
            this.switchDOut2_14.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_14.Location = new System.Drawing.Point(263, 45);
            this.switchDOut2_14.Name = "switchDOut2_14";
            this.switchDOut2_14.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_14.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_14.TabIndex = 10;
            this.switchDOut2_14.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // switchDOut2_9
            // 
            this.switchDOut2_9.Caption = "9";
            this.switchDOut2_9.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_9.Location = new System.Drawing.Point(3, 45);
            this.switchDOut2_9.Name = "switchDOut2_9";
            this.switchDOut2_9.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_9.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_9.TabIndex = 0;
            this.switchDOut2_9.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // switchDOut2_13
            // 
            this.switchDOut2_13.Caption = "13";
            this.switchDOut2_13.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_13.Location = new System.Drawing.Point(211, 45);
            this.switchDOut2_13.Name = "switchDOut2_13";
            this.switchDOut2_13.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_13.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_13.TabIndex = 8;
            this.switchDOut2_13.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // ledDOut2_15
            // 
            this.ledDOut2_15.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_15.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_15.Location = new System.Drawing.Point(325, 8);
            this.ledDOut2_15.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_15.Name = "ledDOut2_15";
            this.ledDOut2_15.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_15.TabIndex = 13;
            // 
            // switchDOut2_12
            // 
            this.switchDOut2_12.Caption = "12";
            this.switchDOut2_12.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_12.Location = new System.Drawing.Point(159, 45);
            this.switchDOut2_12.Name = "switchDOut2_12";
            this.switchDOut2_12.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_12.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_12.TabIndex = 6;
            this.switchDOut2_12.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // ledDOut2_10
            // 
            this.ledDOut2_10.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_10.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_10.Location = new System.Drawing.Point(65, 8);
            this.ledDOut2_10.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_10.Name = "ledDOut2_10";
            this.ledDOut2_10.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_10.TabIndex = 3;
            // 
            // switchDOut2_11
            // 
            this.switchDOut2_11.Caption = "11";
            this.switchDOut2_11.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_11.Location = new System.Drawing.Point(107, 45);
            this.switchDOut2_11.Name = "switchDOut2_11";
            this.switchDOut2_11.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_11.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_11.TabIndex = 4;
            this.switchDOut2_11.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // ledDOut2_11
            // 
            this.ledDOut2_11.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_11.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_11.Location = new System.Drawing.Point(117, 8);
            this.ledDOut2_11.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_11.Name = "ledDOut2_11";
            this.ledDOut2_11.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_11.TabIndex = 5;
            // 
            // switchDOut2_10
            // 
            this.switchDOut2_10.Caption = "10";
            this.switchDOut2_10.Dock = System.Windows.Forms.DockStyle.Top;
            this.switchDOut2_10.Location = new System.Drawing.Point(55, 45);
            this.switchDOut2_10.Name = "switchDOut2_10";
            this.switchDOut2_10.Size = new System.Drawing.Size(46, 88);
            this.switchDOut2_10.SwitchStyle = NationalInstruments.UI.SwitchStyle.VerticalToggle3D;
            this.switchDOut2_10.TabIndex = 2;
            this.switchDOut2_10.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_StateChanged);
            // 
            // ledDOut2_14
            // 
            this.ledDOut2_14.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_14.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_14.Location = new System.Drawing.Point(273, 8);
            this.ledDOut2_14.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_14.Name = "ledDOut2_14";
            this.ledDOut2_14.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_14.TabIndex = 11;
            // 
            // ledDOut2_12
            // 
            this.ledDOut2_12.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_12.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_12.Location = new System.Drawing.Point(169, 8);
            this.ledDOut2_12.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_12.Name = "ledDOut2_12";
            this.ledDOut2_12.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_12.TabIndex = 7;
            // 
            // ledDOut2_13
            // 
            this.ledDOut2_13.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ledDOut2_13.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledDOut2_13.Location = new System.Drawing.Point(221, 8);
            this.ledDOut2_13.Margin = new System.Windows.Forms.Padding(8);
            this.ledDOut2_13.Name = "ledDOut2_13";
            this.ledDOut2_13.Size = new System.Drawing.Size(26, 26);
            this.ledDOut2_13.TabIndex = 9;
            // 
            // TestPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(454, 776);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(470, 270);
            this.Name = "TestPanel";
            this.ShowIcon = false;
            this.Text = "Test Panel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TestPanel_FormClosing);
            this.Load += new System.EventHandler(this.TestPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.led8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.controlTAGroupBox1.ResumeLayout(false);
            this.controlTAGroupBox1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.layoutPanelDOut1.ResumeLayout(false);
            this.controlTAGroupBox2.ResumeLayout(false);
            this.controlTAGroupBox2.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ledDIn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDIn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDIn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDIn4)).EndInit();
            this.controlTAGroupBox3.ResumeLayout(false);
            this.controlTAGroupBox3.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.layoutPanelDOut2A.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_5)).EndInit();
            this.layoutPanelDOut2B.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchDOut2_10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledDOut2_13)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
