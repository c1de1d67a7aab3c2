/*
 * Hosts the nanoTA ramp panel and meter panel side by side in a tool window with no close button,
 * and ties both to the real-time director. The director must be loaded before LoadRTEvents
 * subscribes to its FinalizeInit and AcquisitionModeChanged events, and both child panels receive
 * the same director and event calls. UnloadRTEvents pushes meter output and controller settings
 * before it detaches anything. Window position is saved to and restored from the current user's
 * registry, and a restored position is applied again when the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AnalysisStudio.NanoTA
{
    public class MainFormControlPanelNanoTA : Form, IRealtimeComponent, IRegistryPersistence, INanoTAControls
    {
        private DirectorOfRealtimeManagement m_rtDirector;
        private ManagerRealTimeNanoTA m_rtManagerNanoTA;
        /// <summary>
        /// Position applied on Load; it stays at (0,0) unless RegistryRestoreState accepts a stored
        /// one.
        /// </summary>
        private Point defaultLocation = new Point(0, 0);

        /// <summary>
        /// Window class style bit that CreateParams ORs into the form's class style.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;

        private IContainer components = null;
        private ControlPanelNanoTARamp m_controlPanelRamp;
        private ControlPanelNanoTAMeter m_controlPanelNanoTAMeter;
        private TableLayoutPanel tableLayoutPanel1;

        public MainFormControlPanelNanoTA( DirectorOfRealtimeManagement rtDirector )
        {
            // Must run first, because the child panels used on the next lines are created here.
            InitializeComponent();

            LoadRTDirector( rtDirector );
            m_controlPanelRamp.LoadRTDirector           ( m_rtDirector );
            m_controlPanelNanoTAMeter.LoadRTDirector    ( m_rtDirector );

            Load += new EventHandler( this.MainFormControlPanel_Load );
        }

        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            m_rtDirector        = rtDirector;
            m_rtManagerNanoTA   = m_rtDirector.NanoTA;
        }

        public void LoadRTEvents()
        {
            m_rtDirector.FinalizeInit += new FinalizeInitHandler( m_rtDirector_FinalizeInit );
            m_rtDirector.AcquisitionModeChanged += new Action<DirectorOfRealtimeManagement.AcqMode>( m_rtDirector_AcquisitionModeChanged );
            m_controlPanelRamp.LoadRTEvents();
            m_controlPanelNanoTAMeter.LoadRTEvents();
        }

        public void UnloadRTEvents()
        {
            // Meter output is updated, and controller settings are pushed when connected, before
            // the panels and handlers are detached.
            Meter.UpdateOutput();

            if (m_rtDirector.NanoTA.ControllerConnected())
                RampControls.NanoTAControls.UpdateControllerSettings();

            m_controlPanelRamp.UnloadRTEvents();
            m_controlPanelNanoTAMeter.UnloadRTEvents();

            // A new delegate for the same method on the same instance compares equal, so this
            // removes the handler added in LoadRTEvents.
            m_rtDirector.FinalizeInit -= new FinalizeInitHandler( m_rtDirector_FinalizeInit );
            m_rtDirector.AcquisitionModeChanged -= new Action<DirectorOfRealtimeManagement.AcqMode>( m_rtDirector_AcquisitionModeChanged );

        }

        public void RegistrySaveState()
        {
            m_controlPanelRamp.RegistrySaveState();
            using ( RegistryKey k = Registry.CurrentUser.CreateSubKey( Program.RegKeyString + "\\ControlPanelNanoTA" ) )
            {
                // Minimized bounds are not stored, so the last normal position survives.
                if (this.WindowState != FormWindowState.Minimized)
                {
                    Program.RegSet(k, "X", this.Location.X );
                    Program.RegSet(k, "Y", this.Location.Y );
                    Program.RegSet(k, "Width", this.Width );
                    Program.RegSet(k, "Height", this.Height );
                }
            }
        }

        public void RegistryRestoreState()
        {
            // Any failure, whether in the ramp panel or the registry, is swallowed and leaves the
            // current position as it was.
            try
            {
                m_controlPanelRamp.RegistryRestoreState();
                using ( RegistryKey k = Registry.CurrentUser.CreateSubKey( Program.RegKeyString + "\\ControlPanelNanoTA" ) )
                {
                    int left    = Program.RegGetInt(k, "X", 0);
                    int top     = Program.RegGetInt(k, "Y", 0);
                    Program.RegGetInt(k, "Width", 800);
                    Program.RegGetInt(k, "Height", 200);

                    // Negative coordinates are clamped to 0, and the position is used only if it
                    // lies inside the virtual screen: (-20, 50) becomes (0, 50), while an x of
                    // 5000 on a 3840-pixel-wide virtual screen leaves the default untouched.
                    left    = Math.Max( 0, left );
                    top     = Math.Max( 0, top );
                    if (left < SystemInformation.VirtualScreen.Width)
                    {
                        if (top < SystemInformation.VirtualScreen.Height)
                        {
                            defaultLocation   = new Point(left, top);
                            this.Location     = new Point(left, top);
                        }
                    }
                }
            }
            catch {}
        }

        public ControlPanelNanoTARamp RampControls
        {
            get
            {
                return m_controlPanelRamp;
            }
        }

        public ControlPanelNanoTAMeter Meter
        {
            get
            {
                return m_controlPanelNanoTAMeter;
            }
        }
        ControlPanelNanoTARamp INanoTAControls.TAControls
        {
            get
            {
                return m_controlPanelRamp;
            }
        }
        ControlPanelNanoTAMeter INanoTAControls.TAMeter
        {
            get
            {
                return m_controlPanelNanoTAMeter;
            }
        }

        private void m_rtDirector_FinalizeInit()
        {
            // Once initialization finishes, the director is switched to nanoTA acquisition.
            m_rtDirector.SetAcqMode(DirectorOfRealtimeManagement.AcqMode.NanoTA);
        }

        private void m_rtDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode mode)
        {
            // Other modes are ignored. For nanoTA, the channel list is refreshed before controller
            // settings are pushed.
            if (DirectorOfRealtimeManagement.AcqMode.NanoTA == mode)
            {
                m_controlPanelRamp.NanoTAControls.RTChannelUpdate();
                m_controlPanelRamp.NanoTAControls.UpdateControllerSettings();
            }
        }

        /// <summary>
        /// Also hides the nanoTA controls. Because it is declared with new, this runs only when
        /// called through this type; a call through a Form reference hides only the form.
        /// </summary>
        public new void Hide()
        {
            base.Hide();
            m_controlPanelRamp.NanoTAControls.Hide();
        }



        private void MainFormControlPanel_Load(object sender, EventArgs e)
        {
            // Reapplies the default or restored position once the form loads.
            this.Location = defaultLocation;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle = cp.ClassStyle | CP_NOCLOSE_BUTTON; // Disable the close button
                return cp;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a one-row, two-column table with the ramp panel in column 0 and the meter in
        /// column 1, both docked to fill and auto-sizing.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_controlPanelNanoTAMeter = new ControlPanelNanoTAMeter();
            this.m_controlPanelRamp = new ControlPanelNanoTARamp();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_controlPanelNanoTAMeter
            // 
            this.m_controlPanelNanoTAMeter.AutoSize = true;
            this.m_controlPanelNanoTAMeter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.m_controlPanelNanoTAMeter.BackColor = SystemColors.Control;
            this.m_controlPanelNanoTAMeter.CausesValidation = false;
            this.m_controlPanelNanoTAMeter.Dock = DockStyle.Fill;
            this.m_controlPanelNanoTAMeter.Location = new Point(942, 0);
            this.m_controlPanelNanoTAMeter.Margin = new Padding(0, 0, 0, 2);
            this.m_controlPanelNanoTAMeter.MinimumSize = new Size(250, 200);
            this.m_controlPanelNanoTAMeter.Name = "m_controlPanelNanoTAMeter";
            this.m_controlPanelNanoTAMeter.Size = new Size(250, 203);
            this.m_controlPanelNanoTAMeter.TabIndex = 1;
            this.m_controlPanelNanoTAMeter.Title = "Meter";
            this.m_controlPanelNanoTAMeter.TitleColor = Color.LightSteelBlue;
            this.m_controlPanelNanoTAMeter.TitleTextColor = Color.White;
            // 
            // m_controlPanelRamp
            // 
            this.m_controlPanelRamp.AutoSize = true;
            this.m_controlPanelRamp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.m_controlPanelRamp.BackColor = SystemColors.Control;
            this.m_controlPanelRamp.CausesValidation = false;
            this.m_controlPanelRamp.Dock = DockStyle.Fill;
            this.m_controlPanelRamp.Location = new Point(0, 0);
            this.m_controlPanelRamp.Margin = new Padding(0);
            this.m_controlPanelRamp.Name = "m_controlPanelRamp";
            this.m_controlPanelRamp.Padding = new Padding(0, 2, 0, 2);
            this.m_controlPanelRamp.Size = new Size(942, 205);
            this.m_controlPanelRamp.TabIndex = 0;
            this.m_controlPanelRamp.Title = "nanoTA";
            this.m_controlPanelRamp.TitleColor = Color.Gold;
            this.m_controlPanelRamp.TitleTextColor = Color.White;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.m_controlPanelRamp, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_controlPanelNanoTAMeter, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(1192, 204);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // MainFormControlPanelNanoTA
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(1192, 204);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "MainFormControlPanelNanoTA";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Control Panel";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
