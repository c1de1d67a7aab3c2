/*
 * Edits, persists and applies the settings of a two-wheel mesh attenuator on a calibration form.
 * Each Wheel value is mapped to its own set of controls, so helpers that take a Wheel work for
 * either wheel. Wheel indices are turned into motor microstep positions from the configured motor
 * parameters and the per-wheel spacing and offset, and positions read back from the config are
 * turned into indices again. Form settings go to and from the current user's registry. The
 * calibration is loaded from and saved to the shared IR6455 config in one of two mutually
 * exclusive layouts, single filters or wheel combinations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.Metric;
using Lorvovia.Config;
using System.Threading;
using A = AnalysisStudio.Actuators;
using Microsoft.Win32;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCalibrateMeshAttenuator : System.Windows.Forms.Form
    {
		DirectorOfRealtimeManagement rtDirector;
		
        /// <summary>
        /// Created signaled, while the other two events below start unsignaled; volatile makes each
        /// read of the packet array see the latest reference written by any thread.
        /// </summary>
        private ManualResetEvent completeEvent        = new ManualResetEvent(true);
        private ManualResetEvent cxEvent              = new ManualResetEvent(false);
        private volatile double[] rxPacketData        = null;
        private EventWaitHandle rxPacketComplete      = new ManualResetEvent(false);

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button buttonCalibrate;
        private Button buttonBuildTable;
        private Button buttonSaveAndClose;
        private Button buttonCancel;
        private Lorvovia.Controls.TextProgressBar progressBar;
        private Lorvovia.Controls.ControlTAGroupBox groupPlot;
        private TableLayoutPanel tableLayoutPanel12;
        private TableLayoutPanel panelPowerInput;
        private RadioButton rbPowerInputRMS;
        private RadioButton rbPowerInputPeak;
        private RadioButton rbPowerInputPeakToPeak;
        private NationalInstruments.UI.WindowsForms.WaveformGraph graphPower;
        private NationalInstruments.UI.WaveformPlot waveformPower;
        private NationalInstruments.UI.XAxis xAxis;
        private NationalInstruments.UI.YAxis yAxis;
        private Lorvovia.Controls.ControlTAGroupBox groupWheels;
        private Lorvovia.Controls.ControlTAGroupBox groupTable;
        private Lorvovia.Controls.ControlTAGroupBox groupAdvanced;
        private TableLayoutPanel tableLayoutPanel3;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel4;
        private DataTextBox tbWheel1NumPos;
        private Label label1;
        private Label label2;
        private Label label3;
        private DataTextBox tbWheel1DegPos;
        private DataTextBox tbWheel1Offset;
        private Label label4;
        private ComboBox cbWheel1NoFilter;
        private FlowLayoutPanel panelWheel1Include;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private Label label5;
        private CheckBox checkBox5;
        private CheckBox checkBox6;
        private CheckBox checkBox7;
        private CheckBox checkBox8;
        private GroupBox groupBox2;
        private TableLayoutPanel tableLayoutPanel5;
        private DataTextBox tbWheel2NumPos;
        private Label label6;
        private Label label7;
        private Label label8;
        private DataTextBox tbWheel2DegPos;
        private DataTextBox tbWheel2Offset;
        private Label label9;
        private ComboBox cbWheel2NoFilter;
        private FlowLayoutPanel panelWheel2Include;
        private Label label10;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private CheckBox checkBox12;
        private CheckBox checkBox11;
        private CheckBox checkBox10;
        private CheckBox checkBox9;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel6;
        private ListBox lbPositionsTable;
        private Button buttonDeleteSelected;
        private Label label11;
        private ComboBox cbCoaveragesLog2;
        private Label label13;
        private DataTextBox tbRepetition;
        private Button buttonMoveToSelected;
        private Label label12;
        private DataTextBox tbWavenumber;
        private FlowLayoutPanel flowLayoutPanel1;
        private RadioButton rbSingleFilters;
        private RadioButton rbCombinations;
        private Label label14;
        private DataTextBox tbDifferenceThreshold;
        private TableLayoutPanel panelSingleFilters;
        private ListBox lbSingleFilters;
        private Button buttonGreenOn;
        private Button buttonGreenOff;
        private TableLayoutPanel paramSmoothing;
        private CheckBox chkUseSmoothing;
        private Label label15;
        private DataTextBox tbSmoothingIntensity;
        private Label labelSmoothingIntensity;
		
        /// <summary>
        /// InitializeComponent must run before the dictionaries are filled, because the control
        /// fields are null until it creates them. After this, every per-wheel helper reaches its
        /// controls only through these dictionaries.
        /// </summary>
        public UtilityCalibrateMeshAttenuator(DirectorOfRealtimeManagement rtDirector)
        {
			this.rtDirector = rtDirector;
            InitializeComponent();
            panelPowerInput.Visible = false;

            PanelIncludes[Wheel.Wheel1] = panelWheel1Include;
            PanelIncludes[Wheel.Wheel2] = panelWheel2Include;

            NumPos[Wheel.Wheel1] = tbWheel1NumPos;
            NumPos[Wheel.Wheel2] = tbWheel2NumPos;
            
            DegPos[Wheel.Wheel1] = tbWheel1DegPos;
            DegPos[Wheel.Wheel2] = tbWheel2DegPos;
            
            Offset[Wheel.Wheel1] = tbWheel1Offset;
            Offset[Wheel.Wheel2] = tbWheel2Offset;
            
            NoFilter[Wheel.Wheel1] = cbWheel1NoFilter;
            NoFilter[Wheel.Wheel2] = cbWheel2NoFilter;
        }
		
        /// <summary>
        /// Writes the form settings under a subkey of HKEY_CURRENT_USER; CreateSubKey opens the key
        /// if it already exists. Value names are built from the Wheel value's name, e.g.
        /// "Wheel1NumPos". Each include checkbox gets its own value, "Wheel1Include0",
        /// "Wheel1Include1" and so on, as many as the wheel currently shows.
        /// </summary>
        private void RegistrySaveState()
        {
            String regKeyRoot = Program.RegKeyString + @"\UtilityCalibrateMeshAtten";
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(regKeyRoot))
            {
                // Position count and offset are stored truncated to Int32, while the degree
                // spacing is stored as a double.
                Program.RegSet(k, String.Format("{0}NumPos", Wheel.Wheel1), (Int32)tbWheel1NumPos.Value);
                Program.RegSet(k, String.Format("{0}DegPos", Wheel.Wheel1), tbWheel1DegPos.Value);
                Program.RegSet(k, String.Format("{0}Offset", Wheel.Wheel1), (Int32)tbWheel1Offset.Value);
                Program.RegSet(k, String.Format("{0}NoFilter", Wheel.Wheel1), cbWheel1NoFilter.SelectedIndex);
                {
                    List<Boolean> l = GetIncludedList(Wheel.Wheel1);
                    for (int i = 0; i < l.Count; i++)
                    {
                        Program.RegSet(k, String.Format(@"{0}Include{1}", Wheel.Wheel1, i), l[i]);
                    }
                }
                Program.RegSet(k, String.Format("{0}NumPos", Wheel.Wheel2), (Int32)tbWheel2NumPos.Value);
                Program.RegSet(k, String.Format("{0}DegPos", Wheel.Wheel2), tbWheel2DegPos.Value);
                Program.RegSet(k, String.Format("{0}Offset", Wheel.Wheel2), (Int32)tbWheel2Offset.Value);
                Program.RegSet(k, String.Format("{0}NoFilter", Wheel.Wheel2), cbWheel2NoFilter.SelectedIndex);
                {
                    List<Boolean> l = GetIncludedList(Wheel.Wheel2);
                    for (int i = 0; i < l.Count; i++)
                    {
                        Program.RegSet(k, String.Format(@"{0}Include{1}", Wheel.Wheel2, i), l[i]);
                    }
                }                
                Program.RegSet(k, "CoaveragesLog2", 8);
                Program.RegSet(k, "Repetition", (Int32)tbRepetition.Value);
                // Smoothing parameters
                Program.RegSet(k, "UseSmoothing", chkUseSmoothing.Checked);
                Program.RegSet(k, "SmoothingIntensity", tbSmoothingIntensity.Value);    
            }
        }
        
        // This code is called to restore any replicated items from a prior run
        private void RegistryRestoreState()
        {
            // Order matters for each wheel. The position count is restored first, then the
            // no-filter droplist is rebuilt to hold 1..count, and only then is the saved selection
            // applied, so a saved index within the new count can be selected. Include flags are
            // read for each of the restored count of positions and default to checked when absent.
            // SetIncludedList sets only as many checkboxes as the panel already holds.
            String regKeyRoot = Program.RegKeyString + @"\UtilityCalibrateMeshAtten";
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(regKeyRoot))
            {
                tbWheel1NumPos.Value = Program.RegGetInt(k, String.Format("{0}NumPos", Wheel.Wheel1), (Int32)tbWheel1NumPos.Value);
                tbWheel1DegPos.Value = Program.RegGetDouble(k, String.Format("{0}DegPos", Wheel.Wheel1), tbWheel1DegPos.Value);
                tbWheel1Offset.Value = Program.RegGetInt(k, String.Format("{0}Offset", Wheel.Wheel1), (Int32)tbWheel1Offset.Value);
                UpdateDroplist(cbWheel1NoFilter, (Int32)tbWheel1NumPos.Value);
                Program.RegGetCB(cbWheel1NoFilter, k, String.Format("{0}NoFilter", Wheel.Wheel1), 0);
                {
                    Int32 steps = (Int32)tbWheel1NumPos.Value;
                    List<Boolean> l = new List<Boolean>();
                    for (int i = 0; i < steps; i++)
                    {
                        l.Add(Program.RegGetBool(k, String.Format(@"{0}Include{1}", Wheel.Wheel1, i), true));
                    }
                    SetIncludedList(Wheel.Wheel1, l);
                }

                
                tbWheel2NumPos.Value = Program.RegGetInt(k, String.Format("{0}NumPos", Wheel.Wheel2), (Int32)tbWheel2NumPos.Value);
                tbWheel2DegPos.Value = Program.RegGetDouble(k, String.Format("{0}DegPos", Wheel.Wheel2), tbWheel2DegPos.Value);
                tbWheel2Offset.Value = Program.RegGetInt(k, String.Format("{0}Offset", Wheel.Wheel2), (Int32)tbWheel2Offset.Value);
                UpdateDroplist(cbWheel2NoFilter, (Int32)tbWheel2NumPos.Value);
                Program.RegGetCB(cbWheel2NoFilter, k, String.Format("{0}NoFilter", Wheel.Wheel2), 0);
                {
                    Int32 steps = (Int32)tbWheel2NumPos.Value;
                    List<Boolean> l = new List<Boolean>();
                    for (int i = 0; i < steps; i++)
                    {
                        l.Add(Program.RegGetBool(k, String.Format(@"{0}Include{1}", Wheel.Wheel2, i), true));
                    }
                    SetIncludedList(Wheel.Wheel2, l);
                }

                Program.RegGetCB(cbCoaveragesLog2, k, "CoaveragesLog2", 0);
                tbRepetition.Value = Program.RegGetInt(k, "Repetition", (Int32)tbRepetition.Value);

                // Smoothing parameters
                chkUseSmoothing.Checked = Program.RegGetBool(k, "UseSmoothing", chkUseSmoothing.Checked);
                // Smoothing option updates run after both smoothing values are restored, so they
                // see the restored state.
                tbSmoothingIntensity.Value = Program.RegGetDouble(k, "SmoothingIntensity", tbSmoothingIntensity.Value);
                UpdateSmoothingOptions();
            }
        }

        /// <summary>
        /// Filled by LoadMotorConfig and read by GetWheelPosition. A wheel position for a Wheel
        /// that has no entry here throws KeyNotFoundException.
        /// </summary>
        private Dictionary<Wheel, A.IR6455PolarMotorParams> WheelMotors = new Dictionary<Wheel, A.IR6455PolarMotorParams>();
        
        private Dictionary<Wheel, DataTextBox> NumPos = new Dictionary<Wheel, DataTextBox>();
        private Dictionary<Wheel, DataTextBox> DegPos = new Dictionary<Wheel, DataTextBox>();
        private Dictionary<Wheel, DataTextBox> Offset = new Dictionary<Wheel, DataTextBox>();

        private Dictionary<Wheel, Control> PanelIncludes = new Dictionary<Wheel, Control>();

        private Dictionary<Wheel, ComboBox> NoFilter = new Dictionary<Wheel, ComboBox>();

        /// <summary>
        /// Throws unless the config defines a mesh attenuator with at least two motors. Motors are
        /// keyed in order by incrementing the Wheel enum, so the first becomes Wheel1 and the
        /// second Wheel2. A third motor would be keyed by the next enum value, whether or not that
        /// value is named.
        /// </summary>
        private void LoadMotorConfig()
        {
            A.IR6455PolarMotorParams[] list = null;
            if (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator != null)
            {
                list = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.Motors;
            }
            if (list == null || list.Length < 2)
            {
                throw new Exception("The mesh attenuator calibration tool requires that you have two mesh-wheel motors defined in the config files");
            }
            Wheel wheel = Wheel.Wheel1;
            for (int i = 0; i < list.Length; i++)
            {
                WheelMotors[wheel++] = list[i];
            }
        }

        private Int32 GetNumPos(Wheel wheel)
        {
            return (Int32)(NumPos[wheel].Value);
        }
        private Double GetDegPos(Wheel wheel)
        {
            return DegPos[wheel].Value;
        }
        private Double GetOffset(Wheel wheel)
        {
            return Offset[wheel].Value;
        }
        /// <summary>
        /// Any failure, such as a Wheel with no droplist, yields index 0. An empty selection is
        /// passed on as -1 and is not replaced.
        /// </summary>
        private Int32 GetNoFilterIndex(Wheel wheel)
        {
            try
            {
                return NoFilter[wheel].SelectedIndex;
            }
            catch
            {
                return 0;
            }
        }
        private Double GetNoFilterPosition(Wheel wheel)
        {
            return GetWheelPosition(wheel, GetNoFilterIndex(wheel));
        }

        /// <summary>
        /// Grows or shrinks the wheel's include checkboxes to num. The list is taken before any
        /// removal, so indices stay valid while trailing boxes go. Example: 6 boxes and num 4
        /// removes list[4] and list[5]. Going from 4 to 6 appends two boxes that start checked and
        /// are labelled "5" and "6". Existing boxes keep their checked state either way.
        /// </summary>
        private void UpdateWheelNumPos(Wheel wheel, Int32 num)
        {
            List<CheckBox> list = GetIncludeControls(wheel);
            Int32 prev = list.Count;
            if (num < prev)
            {
                for (int i = num; i < prev; i++)
                {
                    RemoveIncludeControl(list[i]);
                }
            }
            else if (num > prev)
            {
                for (int i = prev; i < num; i++)
                {
                    AddIncludeControl(wheel);
                }
            }
        }

        /// <summary>
        /// Rebuilds the items as the numbers 1..num, so item i stands for wheel index i. The old
        /// selection is kept if still in range, otherwise the first item is chosen. Example:
        /// previous index 5 and num 4 selects index 0. With num 0 the list is left empty with no
        /// selection. BeginUpdate and EndUpdate stop repainting during the rebuild.
        /// </summary>
        private void UpdateDroplist(ComboBox cb, Int32 num)
        {
            Int32 prev = cb.SelectedIndex;
            cb.BeginUpdate();
            cb.Items.Clear();
            for (int i = 1; i <= num; i++)
            {
                cb.Items.Add(i);
            }
            if (prev >= 0 && prev < cb.Items.Count)
            {
                cb.SelectedIndex = prev;
            }
            else if (cb.Items.Count > 0)
            {
                cb.SelectedIndex = 0;
            }
            cb.EndUpdate();
        }
        
        /// <summary>
        /// Every child of the include panel is cast to CheckBox, so any other control placed there
        /// would throw InvalidCastException. Panel order gives the wheel index.
        /// </summary>
        private List<CheckBox> GetIncludeControls(Wheel wheel)
        {
            List<CheckBox> l = new List<CheckBox>();
            foreach (Control c in PanelIncludes[wheel].Controls)
            {
                l.Add((CheckBox)c);
            }
            return l;
        }
        private List<Boolean> GetIncludedList(Wheel wheel)
        {
            List<Boolean> l = new List<Boolean>();
            foreach (CheckBox cb in GetIncludeControls(wheel))
            {
                l.Add(cb.Checked);
            }
            return l;
        }
        /// <summary>
        /// Applies the flags by position. Extra flags, or extra checkboxes, beyond the shorter
        /// length are left alone.
        /// </summary>
        private void SetIncludedList(Wheel wheel, List<Boolean> list)
        {
            List<CheckBox> l = GetIncludeControls(wheel);
            Int32 len = Math.Min(l.Count, list.Count);
            for (int i = 0; i < len; i++)
            {
                l[i].Checked = list[i];
            }
        }
        
        /// <summary>
        /// The label is one more than the current child count, giving consecutive 1-based labels as
        /// long as boxes are only added and removed at the end.
        /// </summary>
        private void AddIncludeControl(Wheel wheel, bool bInclude = true)
        {
            CheckBox cb = new CheckBox();
            cb.Checked = bInclude;
            cb.Text = String.Format("{0}", PanelIncludes[wheel].Controls.Count + 1);
            cb.AutoSize = true;
            PanelIncludes[wheel].Controls.Add(cb);
        }
        /// <summary>
        /// Searches every wheel panel, so the caller need not know which wheel owns the box. The
        /// values are copied to an array before looping.
        /// </summary>
        private void RemoveIncludeControl(Control obj)
        {
            foreach (Control c in PanelIncludes.Values.ToArray())
            {
                if (c.Controls.Contains(obj))
                {
                    c.Controls.Remove(obj);
                }
            }
        }

        /// <summary>
        /// Converts a wheel index to an absolute microstep position. MicrostepsPerStep / DegPerStep
        /// gives microsteps per degree, and rev is one full turn in microsteps. The offset is added
        /// directly, so it is already in microsteps. The sum is wrapped by rev and rounded to
        /// nearest by Floor(0.5 + x). Example: 16 microsteps per 1.8° step gives 8.89 per degree
        /// and rev 3200; with spacing 45° and offset 100, index 3 gives 100 + 1200 = 1300, and
        /// index 8 gives 3300 % 3200 = 100. A negative sum stays negative, because C# % keeps the
        /// sign of the dividend.
        /// </summary>
        private Double GetWheelPosition(Wheel wheel, Int32 index)
        {
            A.IR6455PolarMotorParams p = WheelMotors[wheel];
            Double degpos = GetDegPos(wheel);
            Double offset = GetOffset(wheel);
            Double microstepsPerStepSize = p.MicrostepsPerStep / p.DegPerStep;
            Double rev = 360.0 * microstepsPerStepSize;
            return Math.Floor(0.5 + (offset + index * degpos * microstepsPerStepSize) % rev);
        }
        /// <summary>
        /// Only checked positions are returned, so the result's indices no longer match wheel
        /// indices once any box is unchecked.
        /// </summary>
        private List<Double> GetValidPositions(Wheel wheel)
        {
            List<Double> ret = new List<Double>();
            List<Boolean> list = GetIncludedList(wheel);
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i])
                {
                    ret.Add(GetWheelPosition(wheel, i));
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns the index whose computed position is nearest to wheelPosition by plain absolute
        /// difference, with no tolerance, so some index is returned however far off the value is.
        /// Any failure is rethrown as one generic exception. That includes a missing motor entry,
        /// or a position count of 0, where list[0] fails on the empty list.
        /// </summary>
        private Int32 GetWheelIndex(Wheel wheel, Double wheelPosition)
        {
            try
            {
                List<Tuple<Int32, Double>> list = new List<Tuple<int, double>>();
                for (int i = 0; i < GetNumPos(wheel); i++)
                {
                    Double x = GetWheelPosition(wheel, i);
                    list.Add(new Tuple<Int32, Double>(i, Math.Abs(x - wheelPosition)));
                }
                list.Sort((a, b) => a.Item2.CompareTo(b.Item2));
                return list[0].Item1;
            }
            catch
            {
                throw new Exception("Wheel position does not correspond to an indexed position.");
            }
        }

        /// <summary>
        /// Combination mode is simply any state in which the single-filters button is not checked.
        /// </summary>
        private Boolean IsSingleFilterMode => rbSingleFilters.Checked;
        private Boolean IsCombinationFilterMode => !IsSingleFilterMode;

        /// <summary>
        /// Read and written through ValueHecto both when loading and when saving the config, so the
        /// stored value round-trips in the same form.
        /// </summary>
        private Double DifferenceThreshold => tbDifferenceThreshold.ValueHecto;

        /// <summary>
        /// Single-filter mode is chosen only when the config has Wheels but no WheelMotors. Any
        /// exception while setting that up, including a null MeshAttenuator, falls back to
        /// combination mode. Each Wheels entry is matched to successive Wheel values. A single
        /// filter whose position cannot be matched to an index is skipped silently. The combination
        /// table is parsed and filled in either mode.
        /// </summary>
        private void LoadMeshCalibration()
        {
            try
            {
                Boolean isSingleFilter = !Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.WheelMotorsSpecified && Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.WheelsSpecified;
                tbDifferenceThreshold.ValueHecto = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.DifferenceThreshold;
                rbSingleFilters.Checked = isSingleFilter;
                rbCombinations.Checked = !isSingleFilter;
                if (isSingleFilter)
                {
                    lbSingleFilters.BeginUpdate();
                    try
                    {
                        lbSingleFilters.ClearSelected();
                        lbSingleFilters.Items.Clear();
                        Wheel wheel = Wheel.Wheel1;
                        foreach (var w in Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.Wheels)
                        {
                            foreach (var m in w.Wheel)
                            {
                                try
                                {
                                    SingleMeshFilterEntry e = new SingleMeshFilterEntry(wheel, m);
                                    e.Index = GetWheelIndex(wheel, e.Position);
                                    lbSingleFilters.Items.Add(e);
                                }
                                catch
                                {
                                }
                            }
                            ++wheel;
                        }
                    }
                    finally
                    {
                        lbSingleFilters.EndUpdate();
                    }
                }
            }
            catch
            {
                rbSingleFilters.Checked = false;
                rbCombinations.Checked = true;
            }
            // Runs in both modes and outside the try above. Combination entries whose positions
            // cannot all be matched are still listed, with WheelIndices set to null instead.
            MeshConfig[] retConfigList = CompoundAttenuator.Parse(Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator);
            lbPositionsTable.BeginUpdate();
            try
            {
                lbPositionsTable.ClearSelected();
                lbPositionsTable.Items.Clear();
                foreach (MeshConfig retConfig in retConfigList)
                {
                    MeshCalibrationEntry e = new MeshCalibrationEntry(retConfig);
                    try
                    {
                        List<Int32> indices = new List<int>();
                        Wheel w = Wheel.Wheel1;
                        foreach (var p in e.WheelPositions)
                        {
                            indices.Add(GetWheelIndex(w++, p));
                        }
                        e.WheelIndices = indices.ToArray();
                    }
                    catch
                    {
                        e.WheelIndices = null;
                    }
                    lbPositionsTable.Items.Add(e);
                }
            }
            finally
            {
                lbPositionsTable.EndUpdate();
            }
        }
        /// <summary>
        /// Writes exactly one layout, and the writer clears the other, so the config never holds
        /// both. The change notification is raised before the config is serialized.
        /// </summary>
        private void SaveMeshCalibration()
        {
            if (IsCombinationFilterMode)
            {
                WriteCombinationFilterCalibration();
            }
            else
            {
                WriteSingleFilterCalibration();
            }
            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuatorDescriptorChangedNotify();
            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Serialize();
        }
        /// <summary>
        /// Builds one attenuator per configured motor, copying that motor's parameters and pairing
        /// it with the next Wheel value. Only calibrated entries get a position and power. The
        /// combination fields are set to null so that LoadMeshCalibration picks single-filter mode
        /// next time.
        /// </summary>
        private void WriteSingleFilterCalibration()
        {
            A.IR6455PolarMotorParams[] motors = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.Motors;
            List<A.IR6455MeshAttenuator> list = new List<A.IR6455MeshAttenuator>();
            Wheel wheel = Wheel.Wheel1;
            foreach (var m in motors)
            {
                A.IR6455MeshAttenuator ma = new A.IR6455MeshAttenuator();
                ma.Copy(m);
                List<MeshPosition> mp_list = new List<MeshPosition>();
                foreach (var p in GetSingleFilterEntries(wheel++))
                {
                    if (!p.IsUncalibrated)
                    {
                        MeshPosition mp = new MeshPosition();
                        mp.position = p.Position;
                        mp.power = p.Power;
                        mp_list.Add(mp);
                    }
                }
                ma.Wheel = mp_list.ToArray();
                list.Add(ma);
            }
            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.Wheels = list.ToArray();
            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.DifferenceThreshold = DifferenceThreshold;
            // Clear combination flavor
            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.WheelMotors = null;
            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.PowerPositions = null;
        }
        /// <summary>
        /// The motor parameters are stored as copies made with the copy constructor. Each table row
        /// keeps only its label, power and wheel positions. WheelIndices are not saved, because
        /// LoadMeshCalibration derives them again from the positions. Clearing Wheels makes the
        /// next load choose combination mode.
        /// </summary>
        private void WriteCombinationFilterCalibration()
        {
            A.IR6455PolarMotorParams[] motors = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.Motors;
            List<A.IR6455PolarMotorParams> cmotors = new List<A.IR6455PolarMotorParams>();
            foreach (var m in motors)
            {
                cmotors.Add(new A.IR6455PolarMotorParams(m));
            }
            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.WheelMotors = cmotors.ToArray();
            List<MeshConfig> list = new List<MeshConfig>();
            foreach (var p in lbPositionsTable.Items)
            {
                MeshConfig mc = new MeshConfig();
                MeshCalibrationEntry entry = (MeshCalibrationEntry)p;
                mc.Label = entry.Label;
                mc.Power = entry.Power;
                mc.WheelPositions = entry.WheelPositions;
                list.Add(mc);
            }
            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.PowerPositions = list.ToArray();
            // Clear single filter flavor
            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MeshAttenuator.Wheels = null;
        }

        /// <summary>
        /// Takes a snapshot copy of every table row. It reads the list box directly, with no thread
        /// marshalling.
        /// </summary>
        private MeshCalibrationEntry[] TableEntries
        {
            get
            {
                MeshCalibrationEntry[] ret = new MeshCalibrationEntry[lbPositionsTable.Items.Count];
                lbPositionsTable.Items.CopyTo(ret, 0);
                return ret;
            }
        }
        /// <summary>
        /// Takes a snapshot of the selected rows. When called off the UI thread, the copy runs on
        /// the UI thread through Invoke, which blocks until it returns.
        /// </summary>
        private MeshCalibrationEntry[] SelectedTableEntries
        {
            get
            {
                Func<MeshCalibrationEntry[]> body = delegate
                {
                    MeshCalibrationEntry[] ret = new MeshCalibrationEntry[lbPositionsTable.SelectedItems.Count];
                    lbPositionsTable.SelectedItems.CopyTo(ret, 0);
                    return ret;
                };
                if (InvokeRequired)
                {
                    return (MeshCalibrationEntry[])Invoke(body);
                }
                else
                {
                    return body();
                }
            }
        }
    }
}
