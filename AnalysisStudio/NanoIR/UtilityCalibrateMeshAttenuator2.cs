/*
 * Runs a dialog that calibrates a two-wheel mesh attenuator by measuring laser power at each
 * wheel-position combination relative to a clear reference position. On load, the form restores
 * its settings from the registry, reads the wheel actuators from the attenuator, and fills the
 * positions table from the NanoIR config file. Calibrate runs on a thread-pool thread. It tunes
 * and starts the laser, then for each table entry it measures baseline noise with the beam
 * blocked, then alternates readings at the entry and at the clear position. Each reading comes
 * from one co-average packet delivered by an event handler. The thread and the UI share the cancel
 * event, the completion event, the packet fields and the list box items, with UI access marshalled
 * by Invoke. Closing saves the settings, and writes the table back to the config file unless the
 * cancel event is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lorvovia;
using NationalInstruments.UI;
using System.Threading;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Lorvovia.Config;
using Lorvovia.Ir6455Usb;
using Lorvovia.IRLaserCtrl;
using AnalysisStudio.Actuators;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Metric;
using Microsoft.Win32;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCalibrateMeshAttenuator2 : Form
    {
        /// <summary>
        /// Supplies the NanoIR and actuator managers used for laser control, mirror moves, motor
        /// waits and co-average data; read by nearly every hardware method.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector = null;        

        /// <summary>
        /// Fields with initializers, including the dictionaries below, are created before this body
        /// runs, so they can be filled here right after InitializeComponent creates the controls.
        /// </summary>
        public UtilityCalibrateMeshAttenuator2(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
            InitializeComponent();

            panelPowerInput.Visible = false;

            // These maps let per-wheel helpers take a Wheel value instead of naming controls, so
            // the same code serves both wheels.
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
        /// Each dictionary holds one control per Wheel value, filled only in the constructor; a
        /// lookup for any other key throws KeyNotFoundException.
        /// </summary>
        Dictionary<Wheel, DataTextBox> NumPos = new Dictionary<Wheel, DataTextBox>();
        Dictionary<Wheel, DataTextBox> DegPos = new Dictionary<Wheel, DataTextBox>();
        Dictionary<Wheel, DataTextBox> Offset = new Dictionary<Wheel, DataTextBox>();
        Dictionary<Wheel, Control> PanelIncludes = new Dictionary<Wheel, Control>();
        Dictionary<Wheel, ComboBox> NoFilter = new Dictionary<Wheel, ComboBox>();

        /// <summary>
        /// completeEvent starts set, meaning no calibration is running; CalibrateFilterCombinations
        /// resets it and its worker sets it again in finally. cxEvent is the cancel flag that
        /// Cancel sets and that every wait in the acquisition path also watches.
        /// </summary>
        ManualResetEvent completeEvent = new ManualResetEvent(true);
        ManualResetEvent cxEvent = new ManualResetEvent(false);

        /// <summary>
        /// Empty until LoadMotorConfig runs; the array is indexed by (int)Wheel, so Wheel1 uses
        /// element 0 and Wheel2 uses element 1.
        /// </summary>
        IActuator[] WheelActuators = new IActuator[] { };



        /// <summary>
        /// Writes each wheel's geometry, no-filter index and include flags, plus the acquisition
        /// and smoothing settings, under one subkey of the program's registry path. The value names
        /// come from the enum names, such as Wheel1NumPos or Wheel2Include3.
        /// </summary>
        private void RegistrySaveState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\UtilityCalibrateMeshAtten"))
            {
                Program.RegSet(key, $"{Wheel.Wheel1}NumPos", (int)tbWheel1NumPos.Value);
                Program.RegSet(key, $"{Wheel.Wheel1}DegPos", tbWheel1DegPos.Value);
                Program.RegSet(key, $"{Wheel.Wheel1}Offset", (int)tbWheel1Offset.Value);
                Program.RegSet(key, $"{Wheel.Wheel1}NoFilter", cbWheel1NoFilter.SelectedIndex);
                // One value is written per include check box present now, so a wheel with 6 check
                // boxes writes Include0 to Include5.
                var include = GetIncludedList(Wheel.Wheel1);
                for (int i = 0; i < include.Count; i++)
                {
                    Program.RegSet(key, $"{Wheel.Wheel1}Include{i}", include[i]);
                }

                Program.RegSet(key, $"{Wheel.Wheel2}NumPos", (int)tbWheel2NumPos.Value);
                Program.RegSet(key, $"{Wheel.Wheel2}DegPos", tbWheel2DegPos.Value);
                Program.RegSet(key, $"{Wheel.Wheel2}Offset", (int)tbWheel2Offset.Value);
                Program.RegSet(key, $"{Wheel.Wheel2}NoFilter", cbWheel2NoFilter.SelectedIndex);
                include = GetIncludedList(Wheel.Wheel2);
                for (int i = 0; i < include.Count; i++)
                {
                    Program.RegSet(key, $"{Wheel.Wheel2}Include{i}", include[i]);
                }

                Program.RegSet(key, @"CoaveragesLog2", 8);
                Program.RegSet(key, @"Repetition", (int)tbRepetition.Value);

                Program.RegSet(key, @"UseSmoothing", chkUseSmoothing.Checked);
                Program.RegSet(key, @"SmoothingIntensity", tbSmoothingIntensity.Value);
            }
        }

        /// <summary>
        /// Reads the same value names that RegistrySaveState writes, passing the current control
        /// values as defaults, so a missing value leaves a control unchanged.
        /// </summary>
        private void RegistryRestoreState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\UtilityCalibrateMeshAtten"))
            {
                tbWheel1NumPos.Value = Program.RegGetInt(key, $"{Wheel.Wheel1}NumPos", (int)tbWheel1NumPos.Value);
                tbWheel1DegPos.Value = Program.RegGetDouble(key, $"{Wheel.Wheel1}DegPos", tbWheel1DegPos.Value);
                tbWheel1Offset.Value = Program.RegGetInt(key, $"{Wheel.Wheel1}Offset", (int)tbWheel1Offset.Value);
                // The droplist is rebuilt from the restored position count before its saved index
                // is applied, so the index can land on an item that exists.
                UpdateDroplist(cbWheel1NoFilter, (int)tbWheel1NumPos.Value);
                Program.RegGetCB(cbWheel1NoFilter, key, $"{Wheel.Wheel1}NoFilter", 0);
                // Include flags default to true. One flag is read per restored position, and
                // SetIncludedList then applies only as many as there are check boxes.
                List<bool> include = new List<bool>();
                for (int i = 0; i < (int)tbWheel1NumPos.Value; i++)
                {
                    include.Add(Program.RegGetBool(key, $"{Wheel.Wheel1}Include{i}", true));
                }
                SetIncludedList(Wheel.Wheel1, include);

                tbWheel2NumPos.Value = Program.RegGetInt(key, $"{Wheel.Wheel2}NumPos", (int)tbWheel2NumPos.Value);
                tbWheel2DegPos.Value = Program.RegGetDouble(key, $"{Wheel.Wheel2}DegPos", tbWheel2DegPos.Value);
                tbWheel2Offset.Value = Program.RegGetInt(key, $"{Wheel.Wheel2}Offset", (int)tbWheel2Offset.Value);
                UpdateDroplist(cbWheel2NoFilter, (int)tbWheel2NumPos.Value);
                Program.RegGetCB(cbWheel2NoFilter, key, $"{Wheel.Wheel2}NoFilter", 0);
                include = new List<bool>();
                for (int i = 0; i < (int)tbWheel2NumPos.Value; i++)
                {
                    include.Add(Program.RegGetBool(key, $"{Wheel.Wheel2}Include{i}", true));
                }
                SetIncludedList(Wheel.Wheel2, include);

                Program.RegGetCB(cbCoaveragesLog2, key, @"CoaveragesLog2", 0);
                tbRepetition.Value = Program.RegGetInt(key, @"Repetition", (int)tbRepetition.Value);

                chkUseSmoothing.Checked = Program.RegGetBool(key, @"UseSmoothing", chkUseSmoothing.Checked);
                tbSmoothingIntensity.Value = Program.RegGetDouble(key, @"SmoothingIntensity", tbSmoothingIntensity.Value);
                // Called after the checkbox is restored so the intensity box and its label match
                // the restored checked state.
                UpdateSmoothingOptions();
            }
        }

        /// <summary>
        /// Takes the wheel actuators from the mesh attenuator and throws unless it is a
        /// CompoundAttenuator2 with at least two actuators; GetWheelPosition and MoveWheelsTo
        /// depend on this having run.
        /// </summary>
        private void LoadMotorConfig()
        {
            CompoundAttenuator2 att = rtDirector.Actuators.MeshAttenuator as CompoundAttenuator2;

            if (att == null || att.Actuators.Any() == false || att.Actuators.Count() < 2)
            {
                throw new Exception("The mesh attenuator calibration tool requires that you have two mesh-wheel actuators defined.");
            }

            // The actuator order here is the order the Wheel enum values index, and the order
            // MoveWheelsTo pairs with WheelPositions.
            WheelActuators = att.Actuators.ToArray();
        }

        private int GetNumPos(Wheel wheel)
        {
            return (int)NumPos[wheel].Value;
        }

        private double GetDegPos(Wheel wheel)
        {
            return DegPos[wheel].Value;
        }

        private double GetOffset(Wheel wheel)
        {
            return Offset[wheel].Value;
        }

        /// <summary>
        /// Returns the combo box's SelectedIndex, which is -1 when no item is selected; the catch
        /// returns 0 only when an exception is thrown.
        /// </summary>
        private int GetNoFilterIndex(Wheel wheel)
        {
            try { return NoFilter[wheel].SelectedIndex; }
            catch { return 0; }
        }

        /// <summary>
        /// Converts the selected no-filter index into a motor position with the same formula used
        /// for every indexed position, so it can be compared exactly with generated table
        /// positions.
        /// </summary>
        private double GetNoFilterPosition(Wheel wheel)
        {
            return GetWheelPosition(wheel, GetNoFilterIndex(wheel));
        }

        /// <summary>
        /// Grows or shrinks the wheel's include check boxes to match num. With 6 boxes and num 4,
        /// boxes at indices 4 and 5 (labelled 5 and 6) are removed; going from 4 to 8 adds four
        /// boxes labelled 5 to 8. The list is a snapshot, so removal does not shift the indices
        /// being visited.
        /// </summary>
        private void UpdateWheelNumPos(Wheel wheel, int num)
        {
            var include = GetIncludeControls(wheel);
            var currentNum = include.Count;
            if (num < currentNum)
            {
                for (int i = num; i < currentNum; i++)
                {
                    RemoveIncludeControl(include[i]);
                }
            }
            else if (num > currentNum)
            {
                for (int i = currentNum; i < num; i++)
                {
                    AddIncludeControl(wheel);
                }
            }
        }

        /// <summary>
        /// Fills the combo box with the integers 1..num and tries to keep the previous selection
        /// index. The Begin/EndUpdate pair limits redraws while the items change.
        /// </summary>
        private void UpdateDroplist(ComboBox cb, int num)
        {
            int idx = cb.SelectedIndex;
                
            cb.BeginUpdate();
            cb.Items.Clear();
            for (int i = 1; i <= num; i++)
            {
                cb.Items.Add(i);
            }
            // Example: with index 7 selected and num reduced to 6, index 7 no longer exists, so
            // the first item is selected instead; with num 0 the box stays empty.
            if (idx >= 0 && idx < cb.Items.Count)
            {
                cb.SelectedIndex = idx;
            }
            else if (cb.Items.Count > 0)
            {
                cb.SelectedIndex = 0;
            }
            cb.EndUpdate();
        }

        /// <summary>
        /// The foreach casts every child of the panel to CheckBox, so the include panels must hold
        /// only check boxes. The returned order is the panel's control order, which the rest of the
        /// code treats as the position index.
        /// </summary>
        private List<CheckBox> GetIncludeControls(Wheel wheel)
        {
            List<CheckBox> result = new List<CheckBox>();
            foreach (CheckBox un in PanelIncludes[wheel].Controls)
            {
                result.Add(un);
            }
            return result;
        }

        private List<bool> GetIncludedList(Wheel wheel)
        {
            var cb_list = GetIncludeControls(wheel);
            List<bool> result = new List<bool>();
            foreach (var element in cb_list) result.Add(element.Checked);
            return result;
        }

        /// <summary>
        /// Applies flags by position; extra flags or extra check boxes beyond the shorter count are
        /// left untouched.
        /// </summary>
        private void SetIncludedList(Wheel wheel, List<bool> list)
        {
            var cb_list = GetIncludeControls(wheel);
            var limit = Math.Min(cb_list.Count, list.Count);
            for (int i = 0; i < limit; i++)
            {
                cb_list[i].Checked = list[i];
            }
        }

        /// <summary>
        /// Labels the new box with the next one-based number, based on how many boxes the panel
        /// already holds.
        /// </summary>
        private void AddIncludeControl(Wheel wheel, bool bInclude = true)
        {
            var cb = new CheckBox();
            cb.Checked = bInclude;
            cb.Text = $"{PanelIncludes[wheel].Controls.Count + 1}";
            cb.AutoSize = true;
            PanelIncludes[wheel].Controls.Add(cb);
        }

        /// <summary>
        /// Searches both include panels, because the caller passes only the control and not the
        /// wheel it belongs to.
        /// </summary>
        private void RemoveIncludeControl(System.Windows.Forms.Control obj)
        {
            foreach (var parent in PanelIncludes.Values.ToArray())
            {
                if (parent.Controls.Contains(obj)) parent.Controls.Remove(obj);
            }
        }

        /// <summary>
        /// Converts a zero-based wheel index into a motor position in microsteps: offset plus index
        /// times degrees-per-position times microsteps-per-degree, wrapped to one revolution and
        /// then rounded. Throws if the actuator config is not IPolarConfig.
        /// </summary>
        private double GetWheelPosition(Wheel wheel, int index)
        {
            IPolarConfig klass = WheelActuators[(int)wheel].Configuration as IPolarConfig;
            if (klass == null)
            {
                throw new Exception("Actuator is not a 'polar' type.");
            }

            double dDegreesPerPosition = GetDegPos(wheel);
            double dOffset = GetOffset(wheel);

            // steps/deg
            double dPositionsPerDegree = (double)klass.MicrostepsPerStep / (klass.DegPerUnit * klass.UnitsPerStep);

            // steps/revolution
            double dPositionsPerRevolution = 360.0 * dPositionsPerDegree;

            // The modulo binds tighter than the addition, so wrapping happens before the 0.5 is
            // added for rounding. Example with 16 microsteps per step, 1.8 deg per unit and 1 unit
            // per step: 8.889 per degree, 3200 per revolution; with offset 0, 60 deg/pos and index
            // 2 the value is 1066.67, which becomes 1067.
            double dResult = Math.Floor(0.5 + (dOffset + ((dDegreesPerPosition * index) * dPositionsPerDegree)) % dPositionsPerRevolution);

            return dResult;
        }

        /// <summary>
        /// Returns positions only for checked include boxes, in index order; these lists drive the
        /// combinations built in BuildDefaultCombinationFilterTable.
        /// </summary>
        private List<double> GetValidPositions(Wheel wheel)
        {
            List<double> result = new List<double>();
            var list = GetIncludedList(wheel);
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i]) result.Add(GetWheelPosition(wheel, i));
            }
            return result;
        }

        /// <summary>
        /// Finds the index whose computed position is nearest to wheelPosition by absolute
        /// difference. Any failure, including an empty list when the position count is 0 or a
        /// non-polar actuator, is reported as the same not-indexed exception.
        /// </summary>
        private int GetWheelIndex(Wheel wheel, double wheelPosition)
        {
            try
            {
                var list = new List<Tuple<int, double>>();
                for (int i = 0; i < GetNumPos(wheel); i++)
                    list.Add(new Tuple<int, double>(i, Math.Abs(GetWheelPosition(wheel, i) - wheelPosition)));
                // Sorting by distance puts the nearest index first; when two indices are equally
                // near, the sort does not guarantee which one wins.
                list.Sort((Tuple<int, double> a, Tuple<int, double> b) => a.Item2.CompareTo(b.Item2));
                return list[0].Item1;
            }
            catch
            {
                throw new Exception("Wheel position does not correspond to an indexed position.");
            }
        }

        /// <summary>
        /// Replaces the table with entries built from the configured filter positions, recomputing
        /// each entry's wheel indices from its stored positions, so WheelActuators and the wheel
        /// geometry must already be loaded.
        /// </summary>
        private void LoadMeshCalibration()
        {
            var fcfg = ConfigFile<ConfigFileNanoIR>.Config.Hardware.IRFilter;
            lbPositionsTable.BeginUpdate();
            try
            {
                lbPositionsTable.ClearSelected();
                lbPositionsTable.Items.Clear();
                // The query runs only when ToArray is called below. The i-th stored position is
                // matched against wheel i, and GetWheelIndex throws for more than two positions
                // because WheelActuators has only two elements.
                var list = from item in fcfg.FilterPositions select new MeshCalibrationEntry()
                {
                    Label = item.label,
                    Power = item.power,
                    WheelPositions = item.position.ToArray(),
                    WheelIndices = item.position.Select((pos, i) => GetWheelIndex((Wheel)i, pos)).ToArray()
                };
                lbPositionsTable.Items.AddRange(list.ToArray());
            }
            finally
            {
                lbPositionsTable.EndUpdate();
            }
        }

        /// <summary>
        /// Writes label, positions and power back to the config; WheelIndices are not stored
        /// because LoadMeshCalibration recomputes them. The change notification runs before the
        /// file is serialized.
        /// </summary>
        private void SaveMeshCalibration()
        {
            ConfigFile<ConfigFileNanoIR>.Config.Hardware.IRFilter.FilterPositions = (from MeshCalibrationEntry item in lbPositionsTable.Items select new ConfigFileNanoIR.NanoIRFilterConfig.FilterPosition() { label = item.Label, position = item.WheelPositions, power = item.Power }).ToArray();
            ConfigFileNanoIR.NanoIRFilterConfig.IRFilterChangedNotify();
            ConfigFile<ConfigFileNanoIR>.Serialize();
        }

        /// <summary>
        /// Snapshot of the list box items in display order; the entries are the same objects as in
        /// the list box, not copies.
        /// </summary>
        private MeshCalibrationEntry[] TableEntries
        {
            get { return (from MeshCalibrationEntry item in lbPositionsTable.Items select item).ToArray(); }
        }

        /// <summary>
        /// Uses Invoke when read from the worker thread so the SelectedItems collection is read on
        /// the UI thread.
        /// </summary>
        private MeshCalibrationEntry[] SelectedTableEntries
        {
            get 
            {
                Func<MeshCalibrationEntry[]> f = () => { return (from MeshCalibrationEntry item in lbPositionsTable.SelectedItems select item).ToArray(); };
                if (this.InvokeRequired)
                {
                    return (MeshCalibrationEntry[])this.Invoke(f);
                }
                return f();
            }
        }

        /// <summary>
        /// Picks, among entries whose Power is exactly 1, the one with the smallest Euclidean
        /// distance from the two no-filter motor positions. With no such entry, cleared[0] throws
        /// and the catch reports that no clear position exists, so this never returns null.
        /// </summary>
        private MeshCalibrationEntry NoFilterTableEntry
        {
            get
            {
                try
                {
                    var list = new List<MeshCalibrationEntry>(TableEntries);
                    var clearPos1 = GetNoFilterPosition(Wheel.Wheel1);
                    var clearPos2 = GetNoFilterPosition(Wheel.Wheel2);
                    // Only an exact 1 qualifies, the value BuildDefaultCombinationFilterTable and
                    // the calibration both assign to the reference entry.
                    var cleared = list.FindAll((MeshCalibrationEntry entry) => 1 == entry.Power);
                    cleared.Sort((MeshCalibrationEntry a, MeshCalibrationEntry b) =>
                    {
                        var d1 = a.WheelPositions[0] - clearPos1;
                        var d2 = a.WheelPositions[1] - clearPos2;
                        var r1 = Math.Sqrt(d1 * d1 + d2 * d2);
                        var d3 = b.WheelPositions[0] - clearPos1;
                        var d4 = b.WheelPositions[1] - clearPos2;
                        var r2 = Math.Sqrt(d3 * d3 + d4 * d4);
                        return r1.CompareTo(r2);
                    });
                    return cleared[0];
                }
                catch (Exception ex)
                {
                    throw new Exception("No 'Clear' (100%) position was found.", ex);
                }
            }
        }

        /// <summary>
        /// Matches entries by wheel positions, not by reference, sets the measured power and marks
        /// the entry calibrated. Only the first match is updated.
        /// </summary>
        private void UpdateTableEntry(MeshCalibrationEntry entry, double power)
        {
            Action f = () =>
            {
                var comparer = new MeshCalibrationEntryComparer();
                foreach (MeshCalibrationEntry item in lbPositionsTable.Items)
                {
                    if (comparer.Equals(entry, item))
                    {
                        item.Power = power;
                        item.IsUncalibrated = false;
                        int i = lbPositionsTable.Items.IndexOf(item);
                        // Writing the same object back into its slot makes the list box redraw
                        // that row with the new ToString text.
                        lbPositionsTable.Items[i] = item;
                        break;
                    }
                }
            };
            if (this.InvokeRequired)
            {
                this.Invoke(f);
            }
            else
            {
                f();
            }
        }

        /// <summary>
        /// Copies label, power and calibration flag from the given entry onto the matching table
        /// entry, on the UI thread, in the same way as the power-only overload.
        /// </summary>
        private void UpdateTableEntry(MeshCalibrationEntry entry)
        {
            Action f = () =>
            {
                var comparer = new MeshCalibrationEntryComparer();
                foreach (MeshCalibrationEntry item in lbPositionsTable.Items)
                {
                    if (comparer.Equals(entry, item))
                    {
                        item.Label = entry.Label;
                        item.Power = entry.Power;
                        item.IsUncalibrated = entry.IsUncalibrated;
                        int i = lbPositionsTable.Items.IndexOf(item);
                        lbPositionsTable.Items[i] = item;
                        break;
                    }
                }
            };
            if (this.InvokeRequired)
            {
                this.Invoke(f);
            }
            else
            {
                f();
            }
        }

        /// <summary>
        /// Rebuilds the table as every combination of included wheel-1 and wheel-2 positions. With
        /// 6 and 6 positions included this gives 36 entries, and only the combination of both
        /// no-filter positions starts as calibrated at power 1.
        /// </summary>
        private void BuildDefaultCombinationFilterTable()
        {
            lbPositionsTable.BeginUpdate();
            try
            {
                var list = new List<MeshCalibrationEntry>();

                double clearPos1 = GetNoFilterPosition(Wheel.Wheel1);
                double clearPos2 = GetNoFilterPosition(Wheel.Wheel2);

                // If a wheel's no-filter index is unchecked, no combination equals the clear pair,
                // no entry gets power 1, and a later calibration cannot find a reference.
                var wheel1_list = GetValidPositions(Wheel.Wheel1);
                var wheel2_list = GetValidPositions(Wheel.Wheel2);

                foreach (var p1 in wheel1_list)
                {
                    var idx1 = GetWheelIndex(Wheel.Wheel1, p1);
                    foreach (var p2 in wheel2_list)
                    {
                        var idx2 = GetWheelIndex(Wheel.Wheel2, p2);

                        // The exact == test below works because the valid positions and the clear
                        // positions come from the same GetWheelPosition computation with the same
                        // inputs.
                        var item = new MeshCalibrationEntry();

                        item.WheelPositions = new double[] { p1, p2 };
                        item.WheelIndices = new int[] { idx1, idx2 };

                        // The combination containing the clear positions for wheel 1 and wheel 2 receives auto-calibration
                        if (p1 == clearPos1 && p2 == clearPos2) { item.IsUncalibrated = false; item.Power = 1; }
                        else { item.IsUncalibrated = true; item.Power = 0; }

                        list.Add(item);
                    }
                }

                // Sort the result descending by power setting now that the auto-calibrated positions are sorted to the top.
                list.Sort((MeshCalibrationEntry a, MeshCalibrationEntry b) => { return b.Power.CompareTo(a.Power); });

                // Selection is cleared before the items are replaced so no selection refers to a
                // removed entry.
                lbPositionsTable.ClearSelected();
                lbPositionsTable.Items.Clear();
                lbPositionsTable.Items.AddRange(list.ToArray());
            }
            catch (Exception ex)
            {
                throw new Exception("Error building default filter combination table.", ex);
            }
            finally
            {
                lbPositionsTable.EndUpdate();
            }
        }

        /// <summary>
        /// Number of noise, test and reference readings taken per entry; the text box limits it to
        /// 1..12.
        /// </summary>
        private int Repetition
        {
            get { return (int)tbRepetition.Value; }
        }

        /// <summary>
        /// The selected index is the base-2 exponent of the co-average count: index 0 is 1x, index
        /// 3 is 8x, and index 11 is 2048x. It is read through Invoke because StartACQ runs on the
        /// worker thread.
        /// </summary>
        private int CoaveragesLog2
        {
            get
            {
                Func<int> f = () => { return cbCoaveragesLog2.SelectedIndex; };
                if (this.InvokeRequired)
                {
                    return (int)this.Invoke(f);
                }
                return f();
            }
        }

        /// <summary>
        /// Rounded to 6 decimal places before use in mirror lookups and laser tuning.
        /// </summary>
        private double Wavenumber
        {
            get { return Math.Round(tbWavenumber.ValueCenti, 6); }
        }

        private bool UseSmoothing
        {
            get { return chkUseSmoothing.Checked; }
        }

        private int SmoothingIntensity
        {
            get { return (int)tbSmoothingIntensity.Value; }
        }

        /// <summary>
        /// Moves actuator i to entry position i for as many pairs as both arrays have; a null entry
        /// and any move failure are rethrown under one message.
        /// </summary>
        private void MoveWheelsTo(MeshCalibrationEntry entry)
        {
            try
            {
                if (entry == null) throw new Exception("No positions to move attenuator wheels were specified.");
                for (int i = 0; i < Math.Min(WheelActuators.Length, entry.WheelPositions.Length); i++)
                    WheelActuators[i].MoveTo(entry.WheelPositions[i]);
            }
            catch (Exception ex)
            {
                throw new Exception("Couldn't move to specified attenuator positions.", ex);
            }
        }

        /// <summary>
        /// Setting true drives mirrors to a beam-block position: the M20/M30 pair when both exist,
        /// otherwise M13. Setting false returns the same mirrors to positions computed for the
        /// current Wavenumber.
        /// </summary>
        private bool BlockBeamPath
        {
            set
            {
                ManagerRealTimeActuators rtmActuators = rtDirector.Actuators;
                ManagerRealTimeNanoIR rtmNanoIR = rtDirector.NanoIR;

                if (value)
                {
                    if (rtmActuators.IRHasM20 && rtmActuators.IRHasM30)
                    {
                        ITiltMirrorConfig m20 = rtmActuators.M20.Configuration as ITiltMirrorConfig;
                        ITiltMirrorConfig m30 = rtmActuators.M30.Configuration as ITiltMirrorConfig;
                        if (m20 == null || m30 == null) throw new Exception("M20/30 not configured ast Tilt Mirror types.");
                        rtmActuators.IRSetM20(m20.BeamBlockPosition);
                        rtmActuators.IRSetM30(m30.BeamBlockPosition);
                    }
                    else if (rtmActuators.IRHasM13)
                    {
                        // M13 accepts either config type; for the IR6455 mirror type its
                        // green-laser position is the one used to block the beam.
                        if (rtmActuators.M13.Configuration as ITiltMirrorConfig != null)
                            rtmActuators.IRSetM13((rtmActuators.M13.Configuration as ITiltMirrorConfig).BeamBlockPosition);
                        else if (rtmActuators.M13.Configuration as IR6455TiltMirror != null)
                            rtmActuators.IRSetM13((rtmActuators.M13.Configuration as IR6455TiltMirror).GreenLaserPosition);
                        else throw new Exception("M13 is not configured as a Tilt Mirror type.");
                    }
                    else throw new Exception("No beam-blocking actuator is configured.");
                }
                else
                {
                    // Without the M20/M30 pair this always sets M13, even when the block branch
                    // would have thrown because no M13 exists.
                    if (rtmActuators.IRHasM20 && rtmActuators.IRHasM30)
                    {
                        rtmActuators.IRSetM20(rtmNanoIR.IRLaser.LaserCtrl.GetM20Value(Wavenumber, true));
                        rtmActuators.IRSetM30(rtmNanoIR.IRLaser.LaserCtrl.GetM30Value(Wavenumber, true));
                    }
                    else
                    {
                        rtmActuators.IRSetM13(rtmNanoIR.IRLaser.LaserCtrl.GetM13Value(Wavenumber, true));
                    }
                }
            }
        }

        /// <summary>
        /// Called for co-average data; only channel 3 is used. Only the first packet after
        /// AcquireOne resets rxPacketComplete is kept, and that one also updates the plot.
        /// </summary>
        private void PowerMeter_RxCoAverageData(CoAverageChannel channel, int curPt, double[] data, double wavenumber)
        {
            if (CoAverageChannel.CHAN_03 != channel) return;

            // Once a packet is stored, later packets are dropped until the next AcquireOne resets
            // the event.
            if (rxPacketComplete.WaitOne(0)) return;

            // The stored reference is taken before smoothing, so power calculations use the data
            // as received and smoothing replaces only the local reference passed to the plot.
            rxPacketData = data;
            rxPacketComplete.Set();

            if (data == null || data.Length <= 0) { waveformPower.ClearData(); return; }

            // Smoothing runs a PlugInSmooth over the single array and plots its first output if it
            // produced any.
            if (UseSmoothing)
            {
                PlugInSmooth plugin = new PlugInSmooth();

                plugin.Input.Clear();
                plugin.Input.Add(new PlugInData1D(data));
                plugin.Intensity = SmoothingIntensity; 

                plugin.Do();

                if (plugin.Output.Count>0)
                {
                    data = ((PlugInData1D)plugin.Output[0]).Data;
                }
            }

            waveformPower.PlotY(data);
        }

        /// <summary>
        /// Raised by the NanoIR manager, possibly off the UI thread, so it re-invokes itself on the
        /// UI thread and swaps Start/Stop Laser visibility inside one layout pass.
        /// </summary>
        private void rtm_AlignmentLaserStarted()
        {
            if (InvokeRequired) { Invoke(new Action(rtm_AlignmentLaserStarted)); return; }

            tableLayoutPanel2.SuspendLayout();
            buttonGreenOn.Visible = false;
            buttonGreenOff.Visible = true;
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
        }

        private void rtm_AlignmentLaserStopped()
        {
            if (InvokeRequired) { Invoke(new Action(rtm_AlignmentLaserStopped)); return; }

            tableLayoutPanel2.SuspendLayout();
            buttonGreenOn.Visible = true;
            buttonGreenOff.Visible = false;
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
        }

        /// <summary>
        /// Prepares the hardware for a calibration: checks both managers are initialized, stops the
        /// laser, configures co-averaging from the background settings, positions the mirrors,
        /// blocks the beam, tunes the laser, and starts it unless the cancel event is set.
        /// </summary>
        private void StartACQ()
        {
            ManagerRealTimeNanoIR rtmNanoIR = rtDirector.NanoIR;
            ManagerRealTimeActuators rtmActuators = rtDirector.Actuators;

            if (
                (rtmNanoIR == null || rtmNanoIR.IsInitialized() == false) || 
                (rtmActuators == null || rtmActuators.IsInitialized() == false)
               ) throw new Exception("Hardware not initialized.");

            double _wavenumber = Wavenumber;

            // Background collection with the focus at BL is set before the acquisition thread
            // starts. AcquireOne later tests IRCollectingBackground to choose the hardware
            // trigger.
            rtmNanoIR.IRStopLaser(true);
            rtmNanoIR.IRCollectingBackground = true;
            rtmNanoIR.HRCoAvgTrigEnabled = ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseEnabled;
            rtmNanoIR.IRFocusLaser = true;
            rtmNanoIR.IRLaser.LaserCtrl.Focus = IRLaserCtrl.FocusLocation.BL;
            rtmNanoIR.IRCoAverageStartACQThread();

            // The hardware trigger is used only when the config enables it; otherwise co-averaging
            // is triggered in software. Missing background settings fall back to a default
            // BackgroundSettings object for rate, size and delay.
            CoAvgTrigger coAvgTrigger = (rtmNanoIR.HRCoAvgTrigEnabled) ? CoAvgTrigger.HiRes1 : CoAvgTrigger.Software;
            HSSampleRate rateIndex = (HSSampleRate)ConfigFileIR6455.SampleRateIndex((ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings()).sampleRate.String);
            int sampleSize = (ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings()).sampleSize;
            double delay = (double)(ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings()).delay.ConvertValue(Prefix.PREFIX_MICRO) / 1e-6;
            rtmNanoIR.IRConfigureHSCoAvg(rateIndex, CoaveragesLog2, CoAvgReArm.Manual, coAvgTrigger, delay);

            // All laser mirrors are moved for the chosen wavenumber before tuning, and
            // BlockBeamPath then overrides the blocking mirrors.
            rtmActuators.IRSetM13(rtmNanoIR.IRLaser.LaserCtrl.GetM13Value(_wavenumber, true));
            rtmActuators.IRSetM14(rtmNanoIR.IRLaser.LaserCtrl.GetM14Value(_wavenumber, true));
            rtmActuators.IRSetM20(rtmNanoIR.IRLaser.LaserCtrl.GetM20Value(_wavenumber, true));
            rtmActuators.IRSetM30(rtmNanoIR.IRLaser.LaserCtrl.GetM30Value(_wavenumber, true));
            rtmActuators.IRSetM40(rtmNanoIR.IRLaser.LaserCtrl.Focus);
            if (rtmActuators.IRHasOAPX) rtmActuators.IRSetOAPXToNominalPosition();
            if (rtmActuators.IRHasOAPY) rtmActuators.IRSetOAPYToNominalPosition();

            // The laser starts with the beam blocked, which matches the first phase of each entry,
            // the baseline noise readings.
            BlockBeamPath = true;

            // Tuning completes through a callback, so this thread waits for that callback or for
            // cancellation, whichever comes first.
            ManualResetEvent tuneComplete = new ManualResetEvent(false);
            rtmNanoIR.IRLaser.SetParameter<DGMode>(Parameter.LASER_PARAM_DG_MODE, rtmNanoIR.IR6455Config.DGMode);
            rtmNanoIR.IRLaser.SetWavelength(_wavenumber, (wn, ex) =>
            {
                tuneComplete.Set();
                ManagerRealTimeNanoIR.VerifyLaser(ex, @"SetWavelength", rtmNanoIR.IRLaser.LaserCtrl);
            });
            rtmNanoIR.SetPulseParameters(rtmNanoIR.GetPulseParameters(), null);
            WaitHandle.WaitAny(new WaitHandle[] { tuneComplete, cxEvent });

            // After a cancel during tuning the laser is not started; the worker's later loops see
            // the same event and stop.
            if (!cxEvent.WaitOne(0))
            {
                rtmNanoIR.IR6455.setMode(Lorvovia.Ir6455Usb.Mode.Coavg);
                rtmNanoIR.IRStartLaser(cxEvent);
            }
        }

        /// <summary>
        /// Stops the stepped acquisition started in StartACQ; called from the worker's finally
        /// block on every path.
        /// </summary>
        private void CompleteACQ()
        {
            ManagerRealTimeNanoIR rtmNanoIR = rtDirector.NanoIR;

            if (rtmNanoIR == null || rtmNanoIR.IsInitialized() == false) throw new Exception("Hardware not initialized.");

            rtmNanoIR.StopIRSteppedAcq();
        }

        /// <summary>
        /// Handshake between PowerMeter_RxCoAverageData and AcquireOne: the handler fills
        /// rxPacketData and sets rxPacketComplete, and AcquireOne resets the event before each
        /// reading.
        /// </summary>
        ManualResetEvent rxPacketComplete = new ManualResetEvent(false);
        volatile double[] rxPacketData = null;

        /// <summary>
        /// Takes one co-average packet: waits for the motors, waits for the laser, arms the
        /// co-averager, then waits for a packet or cancel. Returns null if cancelled or if the
        /// laser's emit-change event is reached only after a cancel.
        /// </summary>
        private double[] AcquireOne()
        {
            double[] data = null;

            ManagerRealTimeNanoIR nirm = rtDirector.NanoIR as ManagerRealTimeNanoIR;

            // The event is reset before subscribing so a packet from an earlier reading cannot
            // satisfy this one.
            rxPacketComplete.Reset();
            nirm.RxCoAverageData += this.PowerMeter_RxCoAverageData;

            try
            {
                // Motors get up to 20 seconds to stop, so a reading taken right after MoveWheelsTo
                // is at the new position.
                rtDirector.Actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(20), cxEvent);

                if (!cxEvent.WaitOne(0))
                {
                    var expiration = DateTime.Now + TimeSpan.FromSeconds(2);
                    // Polls every 50 ms for up to 2 seconds for the laser to report on; after that
                    // it continues either way and blocks, without timeout, on the emit-change
                    // event.
                    while (DateTime.Now < expiration && !nirm.IRLaserOn && !cxEvent.WaitOne(0)) { Thread.Sleep(TimeSpan.FromMilliseconds(50)); }
                    if (!cxEvent.WaitOne(0) && nirm.IRLaserEmitChangeComplete.WaitOne())
                    {
                        // Uses the hardware trigger only while collecting background with that
                        // trigger enabled, mirroring the choice made in StartACQ; otherwise the
                        // co-averager is armed directly.
                        if (nirm.IRCollectingBackground && nirm.HRCoAvgTrigEnabled) nirm.HRCoAvgTrigStart();
                        else nirm.IR6455.ArmCoAverager();

                        // The index is not used; the check below decides whether a packet arrived,
                        // since both events may be set.
                        var index = WaitHandle.WaitAny(new WaitHandle[] { cxEvent, rxPacketComplete });
                        if (rxPacketComplete.WaitOne(0))
                        {
                            data = rxPacketData;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error during laser power acquisition.", ex);
            }
            finally
            {
                // The handler is removed on every path so later packets do not overwrite
                // rxPacketData between readings.
                nirm.RxCoAverageData -= this.PowerMeter_RxCoAverageData;
            }

            return data;
        }

        /// <summary>
        /// Resets cancel and completion, disables the controls, and queues the calibration on a
        /// thread-pool thread; this method returns at once and the worker reports its own errors.
        /// </summary>
        private void CalibrateFilterCombinations()
        {
            cxEvent.Reset();
            completeEvent.Reset();

            ACQControlsEnabled = false;

            // Any exception inside the worker is shown in a message box; the finally block always
            // restores the UI and stops acquisition.
            var success = ThreadPool.QueueUserWorkItem(_ => 
            {
                // The current selection is saved so the finally block can reselect it after the
                // run has moved the selection from entry to entry.
                var cachedTableSelection = SelectedTableEntries;
                try
                {
                    Exception iex = null;

                    // find the 'Clear' (100 %) position nearest to the no-filter wheel settings
                    var clearPos = NoFilterTableEntry;
                    if (clearPos == null) throw new Exception("No 'Clear' (100 %) position was found.");

                    // try to use the items the user selected
                    var selectedItems = new List<MeshCalibrationEntry>(SelectedTableEntries);

                    // if there's nothing specified, calibrate all of the items
                    if (selectedItems == null || selectedItems.Count < 1)
                    {
                        selectedItems = new List<MeshCalibrationEntry>(TableEntries);
                    }

                    // can't do anything if there's no table
                    if (selectedItems != null)
                    {
                        // The Clear position is used as a reference, so remove it from the list of items to be calibrated and set it's power to 100%
                        var comparer = new MeshCalibrationEntryComparer();
                        // Matching is by wheel positions, so the reference is removed even when
                        // the selection holds a different object with the same positions.
                        if (selectedItems.Contains(clearPos, comparer))
                        {
                            selectedItems.Remove(selectedItems.Find((MeshCalibrationEntry entry) => { return comparer.Equals(entry, clearPos); }));
                            UpdateTableEntry(clearPos, 1);
                        }
                    }

                    // so there's nothing to do!?
                    if (selectedItems == null || selectedItems.Count < 1) throw new Exception("No selected attenuator positions to calibrate.");

                    // how many measurements are there to do
                    int numToCalibrate = selectedItems.Count;
                    // Each repetition takes one noise, one test and one reference reading, hence
                    // 3. Example: 4 entries with Repetition 6 gives 72 readings for the progress
                    // bar.
                    int iterationsToDo = numToCalibrate * 3 * Repetition;
                    int iterationCount = 0;

                    // start the acquisition
                    StartACQ();

                    // run until complete or cancelled
                    while (selectedItems.Count > 0 && !cxEvent.WaitOne(0))
                    {
                        // take the next item to get the readings from
                        var work = selectedItems[0];

                        // running totals to determine the average power levels
                        var cleared_measurements = new List<double>();
                        var measurements = new List<double>();

                        // invoke on UI thread to highlight the table position being taken on
                        var async = BeginInvoke((Action)(() =>
                        {
                            try
                            {
                                lbPositionsTable.ClearSelected();
                                lbPositionsTable.SelectedItem = work;
                            }
                            catch (Exception ex) { iex = ex; }
                        }));

                        // Block the beam at the source
                        BlockBeamPath = true;

                        // Determine the average inherent noise of the system
                        var noise_level = new List<double>();
                        // Noise readings are averaged into the baseline subtracted from both test
                        // and reference readings for this entry.
                        for (int i = 0; i < Repetition; i++)
                        {
                            if (cxEvent.WaitOne(0)) break;

                            var progress = iterationCount / (double)iterationsToDo;
                            UpdateProgressBar(progress, $@"{100.0 * progress:0} % Complete (Acquiring baseline noise: {i + 1} of {Repetition})");
                            // With cancel during a read, AcquireOne returns null and
                            // CalculatePower yields 0 (or NaN for RMS); the loop check then stops
                            // further readings.
                            noise_level.Add(CalculatePower(AcquireOne()));
                            iterationCount++;
                        }

                        // Stop blocking the beam at the source
                        BlockBeamPath = false;

                        // An empty list, when cancel happened before any reading, gives a mean of
                        // 0.
                        var noiseAverage = Mean(noise_level.ToArray());

                        // Do repetitions (still taking AcquireOne every 'test' and 'cleared')
                        for (int i = 0; i < Repetition; i++)
                        {
                            // break if user command
                            if (cxEvent.WaitOne(0)) break;

                            // position the wheels
                            MoveWheelsTo(work);

                            // accumulate the power reading
                            measurements.Add(CalculatePower(AcquireOne()));

                            // increment the total work done
                            iterationCount++;

                            // update the progress completeness
                            var progress = iterationCount / (double)iterationsToDo;
                            // Progress text shows the wheel positions rounded to whole microsteps
                            // and the one-based repetition number.
                            UpdateProgressBar(progress, $@"{100.0 * progress:0} % Complete (pos:[{work.WheelPositions[0]:0}][{work.WheelPositions[1]:0}], iteration {i + 1})");

                            // break if user command
                            if (cxEvent.WaitOne(0)) break;

                            // The reference reading follows each test reading, so every repetition
                            // compares test and clear positions taken close together in time.
                            MoveWheelsTo(clearPos);

                            cleared_measurements.Add(CalculatePower(AcquireOne()));

                            iterationCount++;

                            var progress2 = iterationCount / (double)iterationsToDo;
                            UpdateProgressBar(progress2, $@"{100.0 * progress2:0} % Complete (pos:[{work.WheelPositions[0]:0}][{work.WheelPositions[1]:0}], iteration {i + 1})");

                            // Power ratio is computed from running means and rewritten after every
                            // repetition. Example: noise 0.1, test mean 0.5, reference mean 2.1
                            // gives (0.5 - 0.1) / (2.1 - 0.1) = 0.2, displayed as 20 %.
                            if (!cxEvent.WaitOne(0))
                            {
                                // figure out the average power levels from the accumulated readings
                                var avg = Mean(measurements.ToArray());

                                var cleared = Mean(cleared_measurements.ToArray());

                                try
                                {
                                    // These checks stop a negative ratio or a division by zero
                                    // when noise reaches or exceeds the readings.
                                    if (noiseAverage > avg) throw new Exception("noise > test");
                                    if (noiseAverage > cleared) throw new Exception("noise > reference");
                                    if (cleared == noiseAverage) throw new Exception("noise == reference");

                                    var powerRatio = (avg - noiseAverage) / (cleared - noiseAverage);

                                    // update the table entry with the calculates power level
                                    UpdateTableEntry(work, powerRatio);
                                }
                                catch (Exception ex)
                                {
                                    Program.ShowErrorMessage(new Exception(@"Baseline noise is too large compared to measured power levels.", ex), @"Noise Error", this);

                                    // After the noise error is shown, the counter is advanced and
                                    // i is set to Repetition so the loop ends; the entry keeps its
                                    // last power and the next entry is processed.
                                    int j = Repetition - 1 - i;
                                    iterationCount += j;
                                    i = Repetition;
                                }
                            }
                        }

                        // wait until the UI thread thread has finished highlighting
                        // the table position
                        EndInvoke(async);

                        // throw any exception that happened on the UI thread
                        if (iex != null) throw iex;

                        // all done with this position
                        selectedItems.Remove(work);
                    }

                    // calibration done - do some cleanup 
                    if (!cxEvent.WaitOne(0))
                    {
                        // invoke on UI thread to sort the table and report completion
                        Invoke((Action)(() =>
                        {
                            try
                            {
                                // Entries are re-added as the same objects in descending power
                                // order, so the selection cached at the start can still be
                                // restored by reference.
                                List<MeshCalibrationEntry> itemList = new List<MeshCalibrationEntry>(TableEntries);
                                itemList.Sort((MeshCalibrationEntry a, MeshCalibrationEntry b) => { return b.Power.CompareTo(a.Power); });
                                lbPositionsTable.Items.Clear();
                                lbPositionsTable.Items.AddRange(itemList.ToArray());

                                Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, $"Calibrated {numToCalibrate} point{(1 == numToCalibrate ? "" : "s")}.", "Calibration Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            catch (Exception ex) { iex = ex; }
                        }));
                    }

                    // throw any exception that happened on the UI thread
                    if (iex != null) throw iex;
                }
                catch (Exception ex)
                {
                    // The owner is null because this runs on the worker thread.
                    Program.ShowErrorMessage(ex, "Calibration Error", null);
                }
                finally
                {
                    // completeEvent is set before the UI work below, so a Cancel click from here
                    // on can close the form.
                    UpdateProgressBar(0, "");
                    ACQControlsEnabled = true;
                    completeEvent.Set();
                    Invoke((Action)(()=>
                    {
                        lbPositionsTable.BeginUpdate();

                        try
                        {
                            lbPositionsTable.ClearSelected();
                            if (cachedTableSelection != null && cachedTableSelection.Length > 0)
                            {
                                // Reselects the entries that were selected when Calibrate was
                                // pressed.
                                foreach (var entry in cachedTableSelection) lbPositionsTable.SelectedItem = entry;
                            }
                        }
                        catch (Exception ex) { Program.ShowErrorMessage(ex, @"Error", null); }
                        finally
                        {
                            lbPositionsTable.EndUpdate();
                        }
                    }));
                    // Runs last, after the UI is restored, and throws if the NanoIR manager is not
                    // initialized.
                    CompleteACQ();
                }
            });

            // Reached only when the thread pool refuses the work item; controls stay disabled and
            // completeEvent stays reset in that case.
            if (!success) throw new Exception("Insufficient system resources.");
        }

        /// <summary>
        /// Reduces one packet to a scalar using the checked radio button; Peak-to-Peak is checked
        /// by default. For data {1, 4, -2}: peak-to-peak 6, peak 4, RMS sqrt((1 + 16 + 4) / 3) ≈
        /// 2.646.
        /// </summary>
        private double CalculatePower(double[] data)
        {
            if (rbPowerInputPeakToPeak.Checked)
            {
                return CalculatePeakToPeakAmplitude(data);
            }
            else if (rbPowerInputPeak.Checked)
            {
                return CalculatePeak(data);
            }
            else if (rbPowerInputRMS.Checked)
            {
                return CalculateRMS(data);
            }
            throw new Exception("No power calculation algorithm was selected.");
        }

        /// <summary>
        /// Returns 0 for null or empty input instead of dividing by zero.
        /// </summary>
        private static double Mean(double[] values)
        {
            if (values == null || values.Length == 0) return 0.0;
            double sum = 0.0;
            for (int i = 0; i < values.Length; i++) { sum += values[i]; }
            return sum / values.Length;
        }

        /// <summary>
        /// Null or empty data gives 0, so a cancelled reading counts as zero power.
        /// </summary>
        private static double CalculatePeakToPeakAmplitude(double[] data)
        {
            if (data == null || data.Length == 0) return 0.0;
            return Math.Abs(data.Max() - data.Min());
        }

        private static double CalculatePeak(double[] data)
        {
            if (data == null || data.Length == 0) return 0.0;
            return data.Max();
        }

        private static double CalculateRMS(double[] data)
        {
            // square root of the mean of the squared samples
            if (data == null || data.Length == 0) return Double.NaN;
            // Unlike the other two methods, empty or null data gives NaN here, and NaN then passes
            // through Mean and the power ratio.
            return Math.Sqrt(data.Average((x) => x * x));
        }

        /// <summary>
        /// Disables every group and button that could change settings or start another run; Cancel
        /// is not included, so a running calibration can still be cancelled.
        /// </summary>
        private bool ACQControlsEnabled
        {
            set
            {
                Action f = () =>
                {
                    panelPowerInput.Enabled = value;
                    groupWheels.Enabled = value;
                    groupAdvanced.Enabled = value;
                    groupTable.Enabled = value;
                    buttonCalibrate.Enabled = value;
                    buttonBuildTable.Enabled = value;
                    buttonSaveAndClose.Enabled = value;
                };
                if (this.InvokeRequired)
                {
                    this.Invoke(f);
                }
                else
                {
                    f();
                }
            }
        }

        private void UpdateProgressBar(double completeness, string message)
        {
            Action<double, string> f = (_completeness, _message) =>
            {
                // Maps a 0..1 fraction onto the bar's range with rounding and clamps it to the
                // range. Example: Min 0, Max 100, 0.374 gives (int)(0.5 + 37.4) = 37; 1.2 clamps
                // to 100.
                int rangeMid = progressBar.Minimum + (int)(0.5 + _completeness * (progressBar.Maximum - progressBar.Minimum));
                rangeMid = Math.Min(rangeMid, progressBar.Maximum);
                rangeMid = Math.Max(rangeMid, progressBar.Minimum);
                progressBar.Value = rangeMid;
                progressBar.Message = _message;
            };
            if (this.InvokeRequired)
            {
                this.Invoke(f, completeness, message);
            }
            else
            {
                f(completeness, message);
            }
        }

        /// <summary>
        /// The intensity box and its label are shown only while smoothing is checked.
        /// </summary>
        private void UpdateSmoothingOptions()
        {
            tbSmoothingIntensity.Visible = labelSmoothingIntensity.Visible = chkUseSmoothing.Checked;
        }

        /// <summary>
        /// Laser-specific setup runs only with an initialized NanoIR manager. The order matters:
        /// restored geometry and loaded actuators are both needed to compute the wheel indices when
        /// the table loads.
        /// </summary>
        private void UtilityCalibrateMeshAttenuator_Load(object sender, EventArgs e)
        {
            try
            {
                var nirm = rtDirector.NanoIR as ManagerRealTimeNanoIR;
                if (nirm != null && nirm.IsInitialized())
                {
                    // The laser's wavenumber limits are converted to the centi prefix the text box
                    // uses before the current wavenumber is shown.
                    tbWavenumber.RangeMin = DataValue.Convert(nirm.IRLaser.LaserCtrl.MinWavenumber, Prefix.PREFIX_NONE, Prefix.PREFIX_CENTI);
                    tbWavenumber.RangeMax = DataValue.Convert(nirm.IRLaser.LaserCtrl.MaxWavenumber, Prefix.PREFIX_NONE, Prefix.PREFIX_CENTI);
                    tbWavenumber.ValueCenti = nirm.Wavenumber;
                    nirm.AlignmentLaserStarted += new Action(rtm_AlignmentLaserStarted);
                    nirm.AlignmentLaserStopped += new Action(rtm_AlignmentLaserStopped);
                    buttonGreenOn.Visible = !nirm.AlignLaserOn;
                    buttonGreenOff.Visible = nirm.AlignLaserOn;
                }
                // Any exception stops the remaining steps; for example, with fewer than two wheel
                // actuators the table is not loaded.
                RegistryRestoreState();
                LoadMotorConfig();
                LoadMeshCalibration();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, @"Oops");
            }
        }

        /// <summary>
        /// Saves settings, returns the laser to its normal focus, and detaches the alignment-laser
        /// handlers; each step reports its own errors so later steps still run.
        /// </summary>
        private void UtilityCalibrateMeshAttenuator_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                RegistrySaveState();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error Saving to Registry");
            }

            try
            {
                var nirm = rtDirector.NanoIR;
                if (nirm != null)
                {
                    nirm.IRFocusLaser = false;
                    nirm.IRCollectingBackground = false;
                    nirm.IRLaser.LaserCtrl.Focus = IRLaserCtrl.FocusLocation.NIR;
                    // Removing a new delegate with the same target and method detaches the handler
                    // added in Load.
                    nirm.AlignmentLaserStarted -= new Action(rtm_AlignmentLaserStarted);
                    nirm.AlignmentLaserStopped -= new Action(rtm_AlignmentLaserStopped);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, @"Oops");
            }

            // Cancel sets cxEvent and Save & Close resets it, so only Save & Close (or a close
            // with no pending cancel) writes the table to the config.
            if (!cxEvent.WaitOne(0))
            {
                try
                {
                    SaveMeshCalibration();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, @"Error Saving Calibration");
                }
            }
        }

        /// <summary>
        /// Errors raised before the worker starts, such as a refused thread-pool item, are shown
        /// here; errors from the worker are shown by the worker.
        /// </summary>
        private void buttonCalibrate_Click(object sender, EventArgs e)
        {
            try
            {
                CalibrateFilterCombinations();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, @"Oops");
            }
        }

        private void buttonBuildTable_Click(object sender, EventArgs e)
        {
            try
            {
                BuildDefaultCombinationFilterTable();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, @"Oops");
            }
        }

        /// <summary>
        /// Returning after the user declines still runs the finally block, so EndUpdate is always
        /// paired with BeginUpdate.
        /// </summary>
        private void buttonDeleteSelected_Click(object sender, EventArgs e)
        {
            lbPositionsTable.BeginUpdate();
            try
            {
                var list = SelectedTableEntries;
                if (list.Length > 0)
                {
                    string label = $@"Are you sure you want to delete the {list.Length} selected point{(1 == list.Length ? "" : "s")}?";
                    if (DialogResult.OK != Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, label, @"Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
                    {
                        return;
                    }
                    // Selection is cleared before removal so no removed entry is still selected.
                    lbPositionsTable.ClearSelected();
                    foreach (var item in list)
                    {
                        lbPositionsTable.Items.Remove(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, @"Oops");
            }
            finally
            {
                lbPositionsTable.EndUpdate();
            }
        }

        /// <summary>
        /// Moves both wheels to the single selected entry; the button is enabled only when exactly
        /// one entry is selected.
        /// </summary>
        private void buttonMoveToSelected_Click(object sender, EventArgs e)
        {
            try
            {
                var entry = lbPositionsTable.SelectedItem as MeshCalibrationEntry;
                if (entry == null) throw new Exception("No position selected.");
                MoveWheelsTo(entry);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, @"Oops");
            }
        }

        /// <summary>
        /// Delete needs at least one selected entry, Move needs exactly one.
        /// </summary>
        private void lbPositionsTable_SelectedValueChanged(object sender, EventArgs e)
        {
            buttonDeleteSelected.Enabled = lbPositionsTable.SelectedItems.Count > 0;
            buttonMoveToSelected.Enabled = 1 == lbPositionsTable.SelectedItems.Count;
        }

        /// <summary>
        /// cxEvent is cleared so FormClosing writes the table, even after an earlier cancelled run
        /// left it set.
        /// </summary>
        private void buttonSaveAndClose_Click(object sender, EventArgs e)
        {
            cxEvent.Reset();
            Close();
        }

        /// <summary>
        /// Closes only when no calibration is running. During a run it only signals cancel, and
        /// because cxEvent stays set, a later close does not save the table.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            cxEvent.Set();
            // technically this button is disabled while the thread is running, but
            // better to be safe and handle the error case anyway
            if (completeEvent.WaitOne(0))
            {
                Close();
            }
        }

        /// <summary>
        /// Keeps the include check boxes and the no-filter droplist sized to the new position
        /// count.
        /// </summary>
        private void tbWheel1NumPos_ValueUpdated()
        {
            try
            {
                UpdateWheelNumPos(Wheel.Wheel1, (int)tbWheel1NumPos.Value);
                UpdateDroplist(cbWheel1NoFilter, (int)tbWheel1NumPos.Value);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, @"Oops");
            }
        }

        private void tbWheel2NumPos_ValueUpdated()
        {
            try
            {
                UpdateWheelNumPos(Wheel.Wheel2, (int)tbWheel2NumPos.Value);
                UpdateDroplist(cbWheel2NoFilter, (int)tbWheel2NumPos.Value);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, @"Oops");
            }
        }

        /// <summary>
        /// The button is disabled until the laser manager's callback re-enables it through Invoke.
        /// A failure in that Invoke is combined with any reported error and shown together.
        /// </summary>
        private void buttonGreenOff_Click(object sender, EventArgs e)
        {
            try
            {
                if (rtDirector != null && rtDirector.NanoIR != null)
                {
                    buttonGreenOff.Enabled = false;

                    // The callback may run on another thread, which is why the button is
                    // re-enabled through Invoke.
                    rtDirector.NanoIR.TurnOffAlignmentLaser(callback: (on, err) =>
                    {
                        try { this.Invoke(new Action(() =>
                        {
                            buttonGreenOff.Enabled = true;
                        })); }
                        catch (Exception ex) { err = err == null ? ex : new AggregateException(err, ex); }

                        if (err != null) Program.ShowErrorMessage(err, "Align Laser Error");
                    });
                }
            }
            catch (Exception ex)
            {
                buttonGreenOff.Enabled = true;
                Program.ShowErrorMessage(ex, "Oops.");
            }
        }

        /// <summary>
        /// Mirrors buttonGreenOff_Click for turning the alignment laser on; visibility swaps come
        /// from the AlignmentLaserStarted handler, not from this callback.
        /// </summary>
        private void buttonGreenOn_Click(object sender, EventArgs e)
        {
            try
            {
                if (rtDirector != null && rtDirector.NanoIR != null)
                {
                    buttonGreenOn.Enabled = false;

                    rtDirector.NanoIR.TurnOnAlignmentLaser(true, callback: (on, err) =>
                    {
                        try
                        {
                            this.Invoke(new Action(() =>
                            {
                                buttonGreenOn.Enabled = true;
                            }));
                        }
                        catch (Exception ex) { err = err == null ? ex : new AggregateException(err, ex); }

                        if (err != null) Program.ShowErrorMessage(err, "Align Laser Error");
                    });
                }
            }
            catch (Exception ex)
            {
                buttonGreenOn.Enabled = true;
                Program.ShowErrorMessage(ex, "Oops.");
            }
        }

        private void chkUseSmoothing_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSmoothingOptions();
        }

        /// <summary>
        /// Row of the positions table. Label, power and positions are stored in a MeshConfig; each
        /// change raises PropertyChanged for DisplayText, the list box's display member.
        /// </summary>
        public class MeshCalibrationEntry : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;

            bool isUncalibrated = false;
            public bool IsUncalibrated
            {
                get { return isUncalibrated; }
                set { if (isUncalibrated != value) { isUncalibrated = value; FireUpdate(); } }
            }

            /// <summary>
            /// Backing store for Label, Power and WheelPositions, so an entry holds the same fields
            /// as a config record.
            /// </summary>
            Lorvovia.Config.MeshConfig meshConfig = new MeshConfig();

            public MeshCalibrationEntry() { }

            public MeshCalibrationEntry(Lorvovia.Config.MeshConfig config)
            {
                Label = config.Label;
                Power = config.Power;
                WheelPositions = config.WheelPositions;
            }

            public string Label
            {
                get { return meshConfig.Label; }
                set { if (meshConfig.Label != value) { meshConfig.Label = value; FireUpdate(); } }
            }

            public double Power
            {
                get { return meshConfig.Power; }
                set { if (meshConfig.Power != value) { meshConfig.Power = value; FireUpdate(); } }
            }

            public double[] WheelPositions
            {
                get { return meshConfig.WheelPositions; }
                // Always copies the array and fires the update, even when the values are
                // unchanged; a null value throws on Length.
                set { meshConfig.WheelPositions = new double[value.Length]; value.CopyTo(meshConfig.WheelPositions, 0); FireUpdate(); }
            }

            int[] wheelIndices = null;
            public int[] WheelIndices
            {
                get { return wheelIndices; }
                // Copies so later changes to the caller's array do not alter the entry; null is
                // kept as null.
                set { if (value == null) { wheelIndices = null; } else { wheelIndices = new int[value.Length]; value.CopyTo(wheelIndices, 0); } FireUpdate(); }
            }

            /// <summary>
            /// Only DisplayText is reported, because every shown value reaches the list box through
            /// ToString.
            /// </summary>
            private void FireUpdate()
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(@"DisplayText"));
                }
            }

            public string DisplayText { get { return ToString(); } }

            /// <summary>
            /// Example with Power 0.2534, indices {0, 2} and positions {1067, 0}: "   25.34 % [ 1
            /// ][ 3 ]( 1067  )(   0   )". Uncalibrated entries show &lt;UNK&gt; in place of the
            /// percentage, and any formatting failure falls back to the type name.
            /// </summary>
            public override string ToString()
            {
                try
                {
                    string disp = IsUncalibrated ? @"<UNK>" : String.Format("{0:0.##}", 100.0 * Power);
                    string result = String.Format("{0, 8} % ", disp);
                    if (WheelIndices != null && WheelPositions != null && WheelIndices.Length == WheelPositions.Length)
                    {
                        foreach (var index in WheelIndices)
                        {
                            disp = String.Format("{0:0}", index + 1);
                            // Indices are shown one-based and roughly centred in a 3-wide field:
                            // the inner width (3 + length) / 2 right-aligns, then the outer -3
                            // pads on the right.
                            result += String.Format("[{0,-3}]", String.Format(@"{0," + ((3 + disp.Length) / 2).ToString() + "}", disp));
                        }
                        disp += @" ";
                    }
                    if (WheelPositions != null)
                    {
                        foreach (var wheel in WheelPositions)
                        {
                            disp = String.Format("{0:0}", wheel);
                            // Positions are centred the same way in a 7-wide field; for "1067" the
                            // inner width is 5, giving " 1067  ".
                            result += String.Format("({0,-7})", String.Format(@"{0," + ((7 + disp.Length) / 2).ToString() + "}", disp));
                        }
                    }
                    return result;
                }
                catch
                {
                    return base.ToString();
                }
            }
        }

        /// <summary>
        /// Values double as array indices into WheelActuators, WheelPositions and WheelIndices.
        /// </summary>
        public enum Wheel
        {
            Wheel1=0,
            Wheel2
        }

        /// <summary>
        /// Two entries are equal when their position arrays have the same length and exactly equal
        /// values; null arrays count as length 0. Labels, power and indices are ignored.
        /// </summary>
        public class MeshCalibrationEntryComparer : IEqualityComparer<MeshCalibrationEntry>
        {
            public bool Equals(MeshCalibrationEntry e1, MeshCalibrationEntry e2)
            {
                int l1 = null == e1.WheelPositions ? 0 : e1.WheelPositions.Length;
                int l2 = null == e2.WheelPositions ? 0 : e2.WheelPositions.Length;
                if (l1 == l2)
                {
                    for (int i = 0; i < l1; i++)
                    {
                        if (e1.WheelPositions[i] != e2.WheelPositions[i]) return false;
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Equal entries have equal position values and so produce the same concatenated string
            /// and hash; a null array gives 0.
            /// </summary>
            public int GetHashCode(MeshCalibrationEntry e)
            {
                if (e.WheelPositions != null)
                {
                    string str = @"";
                    foreach (var pos in e.WheelPositions)
                    {
                        str = str + pos.ToString();
                    }
                    return str.ToLower().GetHashCode();
                }
                return new int();
            }
        }
    }
}
