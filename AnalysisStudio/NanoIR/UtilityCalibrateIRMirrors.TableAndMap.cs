/*
 * Keeps the mirror calibration table, the list of calibration entries and the scan map of the IR
 * mirror calibration form in step with each other. Table rows are read and written per steering
 * axis, and the list box rows match the table rows by index. UpdateTableValue ties these together:
 * it writes the current optimum into both, saves the table and reloads it through the laser
 * controller. The first save in a session, or for each discrete polarizer position, first offers
 * to back up the table file. The map helpers build a height map centred on the optimum, colour it
 * from its value range and zoom to it, and most accessors marshal onto the UI thread so worker
 * code can call them.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Collections.Generic;
using System.IO;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Analysis.Math;

using Lorvovia;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Controls;
using Lorvovia.Utilities;
using static Lorvovia.Utilities.MessageBox;

using AnalysisStudio.Actuators;
using System.Xml.Serialization;
using PointMap = System.Collections.Generic.KeyValuePair<short, short>;
using Target = System.Collections.Generic.KeyValuePair<System.Windows.Point, System.Windows.Point>;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCalibrateIRMirrors : Form
    {
        /// <summary>
        /// Writes one row of the calibration table for one axis. When the hardware has the M20M30
        /// set but the M13M14 set is being calibrated, the same value goes into both the coarse and
        /// fine columns of that axis. Otherwise only the column chosen by TableXColumn or
        /// TableYColumn changes. An axis value other than X or Y writes nothing.
        /// </summary>
        private void SetMirrorTableValue(SteeringAxis axis, int index, double value)
        {
            switch (axis)
            {
                case SteeringAxis.X:
                    // CurSteeringSet comes from CurTable, which throws if the selected strategy
                    // has no matching hardware, so this test can throw before any write.
                    if (HasM20M30 && CurSteeringSet == SteeringSet.M13M14)
                    {
                        m_mirrorCal.Table[(int)MirrorCalibrationTable.CalibrationTableColumn.XCoarse][index] = value;
                        m_mirrorCal.Table[(int)MirrorCalibrationTable.CalibrationTableColumn.XFine][index] = value;
                    }
                    else
                    {
                        m_mirrorCal.Table[(int)TableXColumn][index] = value;
                    }
                    break;
                case SteeringAxis.Y:
                    if (HasM20M30 && CurSteeringSet == SteeringSet.M13M14)
                    {
                        m_mirrorCal.Table[(int)MirrorCalibrationTable.CalibrationTableColumn.YCoarse][index] = value;
                        m_mirrorCal.Table[(int)MirrorCalibrationTable.CalibrationTableColumn.YFine][index] = value;
                    }
                    else
                    {
                        m_mirrorCal.Table[(int)TableYColumn][index] = value;
                    }
                    break;
            }
        }
        /// <summary>
        /// Reads only the TableXColumn or TableYColumn column, even in the case where
        /// SetMirrorTableValue also wrote the coarse and fine columns. Any other axis value returns
        /// 0 and does not throw.
        /// </summary>
        private double GetMirrorTableValue(SteeringAxis axis, int index)
        {
            switch (axis)
            {
                case SteeringAxis.X:
                    return m_mirrorCal.Table[(int)TableXColumn][index];
                case SteeringAxis.Y:
                    return m_mirrorCal.Table[(int)TableYColumn][index];
                default:
                    return 0;
            }
        }
        /// <summary>
        /// The index is a table row, the same index used by the list box entries. It is not
        /// range-checked here.
        /// </summary>
        private double GetMirrorTableWavenumber(int index)
        {
            return m_mirrorCal.Table[(int)MirrorCalibrationTable.CalibrationTableColumn.Wavenumber][index];
        }
        /// <summary>
        /// Returns the entries the user selected in the list box, or every entry when nothing is
        /// selected. List order is kept, and an empty list box gives an empty list.
        /// </summary>
        List<MirrorCalibrationEntry> GetActiveTableEntries()
        {
            List<MirrorCalibrationEntry> offsets = new List<MirrorCalibrationEntry>();
            Action getSelected = () =>
            {
                if (m_lbCalibrationPoints.SelectedIndices.Count > 0)
                {
                    foreach (MirrorCalibrationEntry item in m_lbCalibrationPoints.SelectedItems)
                    {
                        offsets.Add(item);
                    }
                }
                else
                {
                    foreach (MirrorCalibrationEntry item in m_lbCalibrationPoints.Items)
                    {
                        offsets.Add(item);
                    }
                }
            };

            // The list box is read inside Invoke so that a worker thread gets a complete snapshot
            // before the list is returned.
            if (InvokeRequired)
            {
                Invoke(getSelected);
            }
            else
            {
                getSelected();
            }
            return offsets;
        }
        /// <summary>
        /// Picks list box entries whose Wavenumber exactly equals one of the given values, in the
        /// order of the wavenumbers array. A value that matches nothing is skipped. A value given
        /// twice adds its entries twice.
        /// </summary>
        List<MirrorCalibrationEntry> GetTableEntries(double[] wavenumbers)
        {
            List<MirrorCalibrationEntry> offsets = new List<MirrorCalibrationEntry>();
            List<MirrorCalibrationEntry> offsetsAvailable = new List<MirrorCalibrationEntry>();
            Action add = () =>
            {
                foreach (MirrorCalibrationEntry item in m_lbCalibrationPoints.Items)
                {
                    offsetsAvailable.Add(item);
                }
            };

            // All entries are copied on the UI thread first, so the matching below runs on the
            // calling thread without touching the control.
            if (InvokeRequired)
            {
                Invoke(add);
            }
            else
            {
                add();
            }
            foreach (double wavenumber in wavenumbers)
            {
                // Compares doubles exactly, so a wavenumber read back from GetWavenumbers matches,
                // but a computed value that differs slightly does not.
                offsets.AddRange(offsetsAvailable.FindAll(v => v.Wavenumber == wavenumber));
            }
            return offsets;
        }
        /// <summary>
        /// Projects entries to their wavenumbers in the same order. An empty array gives an empty
        /// array.
        /// </summary>
        private static double[] GetWavenumbers(MirrorCalibrationEntry[] list)
        {
            List<double> wavenumbers = new List<double>();
            foreach (MirrorCalibrationEntry entry in list)
            {
                wavenumbers.Add(entry.Wavenumber);
            }
            return wavenumbers.ToArray();
        }
        /// <summary>
        /// Stores the current optimum (OptimalX, OptimalY) in the selected entry and in the table
        /// row at the same index, then saves the table and reloads it. The list box must have a
        /// selection, because its SelectedIndex is used as both the list index and the table row. A
        /// null item, or a refused backup, leaves everything unchanged.
        /// </summary>
        void UpdateTableValue(MirrorCalibrationEntry item)
        {
            if (item != null)
            {
                // Runs the backup offer before anything is changed, so cancelling it leaves the
                // entry, the table and the file untouched.
                if (!this.TestBackupAndContinue())
                {
                    Program.ShowErrorMessage("The mirror calibration file was not updated", "Update message");
                    return;
                }

                item.X = OptimalX;
                item.Y = OptimalY;
                // m_updating is raised for the whole rewrite and always cleared in the finally
                // block, even if saving or reloading throws.
                m_updating = true;
                m_lbCalibrationPoints.BeginUpdate();
                try
                {
                    // The selection and scroll position are captured before ClearSelected and the
                    // reload below, which would otherwise lose them. They are restored afterwards.
                    int selectedIndex = m_lbCalibrationPoints.SelectedIndex;
                    int topIndex = m_lbCalibrationPoints.TopIndex;
                    m_lbCalibrationPoints.ClearSelected();
                    m_lbCalibrationPoints.Items[selectedIndex] = item;
                    m_lbCalibrationPoints.SelectedIndex = selectedIndex;
                    // Row index and list index are assumed to be the same. The values written are
                    // the item's X and Y just set from the optimum.
                    SetMirrorTableValue(SteeringAxis.X, selectedIndex, item.X);
                    SetMirrorTableValue(SteeringAxis.Y, selectedIndex, item.Y);
                    string curTableFilename = "MirrorCalibration.tbl";
                    // With a discretized rotary polarizer each polarizer position has its own
                    // table file, named after the polarization slider value; for example, a value
                    // of 45 gives MirrorCalibration45.tbl.
                    if (m_rtManagerActuators.IRRotaryPolarizerEnabled && m_rtManagerActuators.IRRotaryPolarizerDiscretized)
                        curTableFilename = Program.FilePath(string.Format("MirrorCalibration{0}.tbl", m_tbPolarization.Value));

                    m_mirrorCal.Serialize(Program.FilePath(curTableFilename));
                    // After saving, the table is reloaded through the laser controller, and its
                    // CalFile replaces m_mirrorCal. Later reads and writes therefore go to the
                    // controller's copy, not the object that was just serialized.
                    m_rtManagerNanoIR.IRLaser.LaserCtrl.LoadMirrorCalibration(Program.FilePath("MirrorCalibration.tbl"));
                    m_mirrorCal = m_rtManagerNanoIR.IRLaser.LaserCtrl.CalFile;
                    LoadCalibrationEntries();
                    m_lbCalibrationPoints.TopIndex = topIndex;
                    // Re-applied after the reload so the offset labels show the stored values.
                    OptimalX = item.X;
                    OptimalY = item.Y;

                }
                finally
                {
                    m_lbCalibrationPoints.EndUpdate();
                    m_updating = false;
                }
            }
        }
        /// <summary>
        /// Calls UpdateTableValue for the list box's selected item on the UI thread, waiting for it
        /// to finish when called from another thread. Null is passed through when nothing is
        /// selected, which makes it a no-op.
        /// </summary>
        void UpdateSelectedTableValue()
        {
            Action update = () =>
            {
                UpdateTableValue((MirrorCalibrationEntry)m_lbCalibrationPoints.SelectedItem);
            };

            if (InvokeRequired)
            {
                Invoke(update);
                return;
            }
            update();
        }
        /// <summary>
        /// Asks whether to back up the current table file and returns whether the caller may go on.
        /// Yes copies the file and returns true, No returns true, and Cancel (offered only when
        /// canCancel is set) returns false. Any other dialog result also returns false.
        /// </summary>
        bool CreateTableBackup(bool canCancel = false)
        {
            var btns = canCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo;
            try
            {
                var r = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                    "Would you like to make backup copy of the mirror calibration file",
                    "Create backup?", btns, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                switch (r)
                {
                    case DialogResult.Cancel:
                        return false;
                    case DialogResult.Yes:
                        string curTableFilename = Program.FilePath("MirrorCalibration.tbl");
                        // Uses the same per-polarization file name rule as UpdateTableValue, so
                        // the backup copies the file that is about to be overwritten.
                        if (m_rtManagerActuators.IRRotaryPolarizerEnabled && m_rtManagerActuators.IRRotaryPolarizerDiscretized)
                            curTableFilename = Program.FilePath(string.Format("MirrorCalibration{0}.tbl", m_tbPolarization.Value));

                        // If the file does not exist yet, nothing is copied, but the answer still
                        // counts as a completed backup.
                        if (File.Exists(curTableFilename))
                        {
                            string name = Path.GetFileNameWithoutExtension(curTableFilename);
                            string extension = Path.GetExtension(curTableFilename);
                            // The suffix is the tick count since a fixed reference instant, so
                            // each backup gets its own name, for example
                            // MirrorCalibration_<ticks>.tbl, next to the original. File.Copy
                            // without overwrite throws if that name already exists.
                            DateTime ticksStart = new DateTime(2010, 1, 1);
                            long ticksSinceStart = DateTime.Now.Ticks - ticksStart.Ticks;
                            string backupFilename = string.Format("{0}_{1}{2}", name, ticksSinceStart, extension);
                            File.Copy(curTableFilename, Program.FilePath(backupFilename));
                        }
                        return true;
                    case DialogResult.No:
                        return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any failure, from the dialog or the copy, is logged. The user then chooses
                // whether to continue without a backup: Yes returns true, and anything else falls
                // through to false.
                Program.WriteToErrorLog(ex);
                if (Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                    "Unable to make a backup copy of the mirror calibration file" +
                    "Would you like to continue anyway?", "Backup file error", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Offers the backup only once per session, or once per polarizer position when the
        /// polarizer is discretized. It returns false only when that offer is cancelled or cannot
        /// be completed. Once a backup has been accepted or declined, later calls return true
        /// without asking.
        /// </summary>
        bool TestBackupAndContinue()
        {
            //Determines whether a backup of the calibration file still has to be offered.
            //With a discrete polarizer, backups are tracked per polarizer position.
            Func<double, bool> backupCompletedAlready = (double polarization) => 
            {
                // Without a discretized polarizer a single flag covers every save. With one, the
                // list of polarizations already handled is checked for the slider's current value.
                if (!m_rtManagerActuators.IRRotaryPolarizerEnabled 
                    || !m_rtManagerActuators.IRRotaryPolarizerDiscretized)
                    return m_updatedOnce;
                else
                    return updatedOnceDiscrete.Contains(polarization);
            };

            //This action updates whether the backup was made for this polarizer
            //position
            Action<double, bool> setBackupCondition = (double polarization, bool updated) => 
            {
                if (m_rtManagerActuators.IRRotaryPolarizerEnabled
                    && m_rtManagerActuators.IRRotaryPolarizerDiscretized)
                {

                    // Adding is guarded so the list holds each polarization at most once.
                    // RemoveAll clears every copy if the state is reset.
                    if (updated)
                    {
                        if (!updatedOnceDiscrete.Contains(polarization))
                            updatedOnceDiscrete.Add(polarization);
                    }
                    else
                    {
                        updatedOnceDiscrete.RemoveAll(v => v == polarization);
                    }
                }
                else
                {
                    m_updatedOnce = updated;
                }

            };

            // The slider value is read once for the check and again for recording the result. Both
            // must refer to the same position for the bookkeeping to line up.
            if (!backupCompletedAlready(m_tbPolarization.Value))
            {
                if (CreateTableBackup(true))
                    setBackupCondition(m_tbPolarization.Value, true);
                else
                    return false;
            }
            return true;
        }
        /// <summary>
        /// True when the beamsplitter box is unchecked. Reading the box is marshalled to its own
        /// thread when needed, so any thread can call this.
        /// </summary>
        bool PromptRequired 
        {
            get { return chkUseBeamsplitter.InvokeRequired ? (bool)chkUseBeamsplitter.Invoke(new Func<bool>(() => !chkUseBeamsplitter.Checked)) : !chkUseBeamsplitter.Checked; }
        }
        /// <summary>
        /// Shows an OK/Cancel message on the UI thread and blocks the caller until it is dismissed.
        /// Cancel sets cxEvent, which CancelWasPressed then reports as a cancel request.
        /// </summary>
        void PromptUser(string prompt, string caption)
        {
            Invoke(new Action(() => 
            {
                if (DialogResult.Cancel == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this,
                    prompt,
                    caption,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1))
                    cxEvent.Set();
            }));       
        }
        /// <summary>
        /// Appends a line to the auto-scan console. From another thread the call is queued with
        /// BeginInvoke and returns at once, so lines appear in the order they were posted but after
        /// the caller has moved on.
        /// </summary>
        public void ConsoleOut(string msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(ConsoleOut), msg);
                return;
            }
            try
            {
                // Errors from appending text are swallowed, so a failing console never interrupts
                // the caller. The clean and save buttons are still enabled afterwards.
                m_tbAutoScanConsole.AppendText(msg + "\r\n");
            }
            catch (Exception)
            {
            }
            this.m_btnCleanConsole.Enabled = true;
            this.m_btnSaveConsole.Enabled = true;
        }
        /// <summary>
        /// Reports grid progress from m_curPt, counted from zero, over Resolution squared points.
        /// For example, m_curPt 4 and Resolution 10 give "Measuring position 5 of 100" and a
        /// completeness of 0.05.
        /// </summary>
        void UpdateProgressBar()
        {
            string message = "Measuring position " + (m_curPt + 1) + " of " + (Resolution * Resolution);
            double completeness = (double)(m_curPt + 1) / (Resolution * Resolution);
            UpdateProgressBar(completeness, message);
        }
        /// <summary>
        /// Maps a completeness fraction onto the progress bar's range and clamps it to that range.
        /// With a range of 0 to 1000, 0.05 gives 50, and 1.2 would be clamped to 1000.
        /// </summary>
        void UpdateProgressBar(double completeness, string message = "")
        {
            Action<double, string> update = (_completeness, _message) =>
            {
                int value = m_progressBar.Minimum + (int)Math.Round(_completeness * (m_progressBar.Maximum - m_progressBar.Minimum));
                value = Math.Min(value, m_progressBar.Maximum);
                value = Math.Max(value, m_progressBar.Minimum);
                m_progressBar.Value = value;
                m_progressBar.Message = _message;
            };

            if (InvokeRequired)
            {
                Invoke(update, completeness, message);
                return;
            }
            update(completeness, message);
        }
        /// <summary>
        /// Pans the map so the current optimum is centred, then asks for a repaint.
        /// </summary>
        void PanToOptimalXYLocations()
        {
            m_map.Pan((float)OptimalX, (float)OptimalY);
            m_map.Invalidate();
        }
        /// <summary>
        /// Re-enables every acquisition-related control and disables Cancel, reversing
        /// DisableACQControls. It also resets the progress bar to its minimum and clears its
        /// message. It runs on the UI thread whichever thread calls it.
        /// </summary>
        void EnableACQControls()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(EnableACQControls));
                return;
            }
            m_gbIRParams.Enabled = true;
            m_btnCalibrate.Enabled = true;
            m_btnAutoScan.Enabled = true;
            m_btnUpdate.Enabled = true;
            m_btnBuildDefaultTable.Enabled = true;
            m_lbCalibrationPoints.Enabled = true;
            m_btnCancel.Enabled = false;
            toolStripButtonExportCSV.Enabled = true;
            buttonBeamProfile.Enabled = true;
            buttonPulseTune.Enabled = true;
            btnAutoRetunePulseRate.Enabled = true;
            chkIRLaserOn.Enabled = true;
            chkAlignLaserOn.Enabled = true;
            buttonEditChannels.Enabled = true;
            gbOAPFocus.Enabled = true;
            chkAlignLaserOn.Enabled = true;
            chkTipAndMeter.Enabled = true;
            chkUseBeamsplitter.Enabled = true;
            m_progressBar.Value = m_progressBar.Minimum;
            m_progressBar.Message = "";
            m_map.InputEnabled = true;
        }
        /// <summary>
        /// Locks the user out of every control that could start or change an acquisition, and of
        /// map input, while leaving only Cancel enabled. The progress bar is left as it is so the
        /// running scan can keep updating it.
        /// </summary>
        void DisableACQControls()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(DisableACQControls));
                return;
            }
            m_gbIRParams.Enabled = false;
            m_btnCalibrate.Enabled = false;
            m_btnAutoScan.Enabled = false;
            m_btnUpdate.Enabled = false;
            m_btnBuildDefaultTable.Enabled = false;
            m_lbCalibrationPoints.Enabled = false;
            m_btnCancel.Enabled = true;
            toolStripButtonExportCSV.Enabled = false;
            buttonBeamProfile.Enabled = false;
            buttonPulseTune.Enabled = false;
            btnAutoRetunePulseRate.Enabled = false;
            chkIRLaserOn.Enabled = false;
            chkAlignLaserOn.Enabled = false;
            buttonEditChannels.Enabled = false;
            gbOAPFocus.Enabled = false;
            chkAlignLaserOn.Enabled = false;
            chkTipAndMeter.Enabled = false;
            chkUseBeamsplitter.Enabled = false;
            m_map.InputEnabled = false;
        }
        /// <summary>
        /// Builds a new square height map of Resolution by Resolution points centred on the current
        /// optimum, spanning RangeInUnits. For example, a range of 100 around OptimalX 20 runs from
        /// -30 to 70. Zoom, resolution and optimum must be set before this is called.
        /// </summary>
        void CreateMap()
        {
            m_xStart = (-RangeInUnits / 2.0) + OptimalX;
            m_yStart = (-RangeInUnits / 2.0) + OptimalY;
            m_xEnd = (RangeInUnits / 2.0) + OptimalX;
            m_yEnd = (RangeInUnits / 2.0) + OptimalY;
            // One result slot per grid point, in the same count that UpdateProgressBar counts
            // through.
            m_results = new double[Resolution * Resolution];
            // The number of interpolation bins is ten per grid point, clamped to between 200 and
            // 450. Resolution 10 gives 200, 30 gives 300 and 50 gives 450.
            int bins = Math.Min(Math.Max(Resolution * 10, 200), 450);
            m_heightMap = m_plotFactory.CreateHeightMapInterpolated(Resolution, Resolution, bins, bins, 
                (float)ResolutionInUnits, (float)ResolutionInUnits, (float)m_xStart, (float)m_yStart, 0.0f, 0.0f, 0.0f);
            m_heightMap.TargetsEnabled = false;
            if (m_heightMap is PlotObjectHeightMap2DInterpolated)
            {
                var heightMapInterpolated = m_heightMap as PlotObjectHeightMap2DInterpolated;
                // Keeps the interpolation combo and the map in step. With no selection yet, the
                // combo takes the map's default mode. Otherwise the map takes the user's choice.
                if (m_cbInterpolation.SelectedItem == null)
                {
                    m_cbInterpolation.SelectedItem = PlotObjectHeightMap2DInterpolated.InterpolationModeList.Get(heightMapInterpolated.InterpolationMode);
                }
                else
                {
                    heightMapInterpolated.InterpolationMode = (m_cbInterpolation.SelectedItem as PlotObjectHeightMap2DInterpolated.InterpolationModeDefinition).Type;
                }
            }
            else
            {
                m_cbInterpolation.Visible = false;
            }
            buttonBeamProfile.Enabled = false;
            toolStripButtonExportCSV.Enabled = false;
            // The old height maps are removed before the new one is added, so the map always shows
            // a single scan.
            m_map.ClearHeightMaps();
            m_map.HeightMaps.Add(m_heightMap);
            m_map.Reset();
        }
        /// <summary>
        /// Finds one shared minimum and maximum across all height maps and colours each map against
        /// that same scale. The minimum starts at 0, so it is never above zero. The maximum starts
        /// at negative infinity, so any data value replaces it.
        /// </summary>
        void UpdateColors()
        {
            double min = 0.0;
            double max = Double.NegativeInfinity;
            double average = 0;
            
            foreach (PlotObjectHeightMap heightMap in m_map.HeightMaps)
            {
                average = 0;
                for (int i = 0; i < heightMap.Data.Length; i++)
                {
                    min = Math.Min(min, heightMap.Data[i]);
                    max = Math.Max(max, heightMap.Data[i]);
                    average += heightMap.Data[i];
                }
                average /= heightMap.Data.Length;
            }

            foreach (PlotObjectHeightMap heightMap in m_map.HeightMaps)
            {
                UpdateColors(heightMap, min, max);
            }
        }
        /// <summary>
        /// Colours one height map from its own range. For an interpolated map, the interpolated
        /// data is first recomputed under a lock on the map. The range is then taken from the raw
        /// Data, while the colours come from the interpolated data.
        /// </summary>
        void UpdateColors(PlotObjectHeightMap heightMap)
        {
            double min, max;
            if (heightMap is PlotObjectHeightMap2DInterpolated)
            {
                lock (heightMap)
                {
                    ((PlotObjectHeightMap2DInterpolated)heightMap).CalculateInterpolatedData();
                }

            }
            min = 0.0;
            max = double.NegativeInfinity;
            for (int i = 0; i < heightMap.Data.Length; i++)
            {
                min = Math.Min(min, heightMap.Data[i]);
                max = Math.Max(max, heightMap.Data[i]);
            }
            lock (heightMap)
            {
                UpdateColors(heightMap, min, max);
            }
        }
        /// <summary>
        /// Turns data values into colour-bar colours. Each value is multiplied by 1/(max-min) and
        /// clamped to between 0 and 1. For example, with min 0 and max 4, a value of 2 gives the
        /// middle colour 0.5. Nothing is coloured while the map holds no height maps.
        /// </summary>
        void UpdateColors(PlotObjectHeightMap heightMap, double min, double max)
        {
            m_colorBar.UpdateColors(0.5, 0.5);

            if (m_map.HeightMaps.Count > 0)
            {
                // The range is floored at 1e-9, so flat or empty data gives a large but finite
                // scale instead of a division by zero.
                double range = Math.Max(max - min, 1e-9);

                double scale = 1.0 / range;

                float[] data = heightMap.Data;

                // Interpolated maps are coloured from their interpolated grid, whose length sets
                // the number of colours instead of the raw point count.
                if (heightMap is PlotObjectHeightMap2DInterpolated)
                {
                    data = ((PlotObjectHeightMap2DInterpolated)heightMap).InterpolatedData;
                }

                int Count = data.Length;

                Color[] colors = new Color[Count];

                for (int i = 0; i < Count; i++)
                {
                    double v = scale * data[i];
                    v = Math.Min(1.0, Math.Max(0.0, v));
                    colors[i] = m_colorBar.GetColor(v);
                }

                lock (heightMap)
                {
                    heightMap.UpdateColorBuffer(colors);
                }

                m_map.Invalidate();

                // Chooses the axis prefix from the size of the values. A max of 0.0005 gives
                // micro, a max of 0.5 or a range below 1 gives milli, and a max of 5 with a range
                // of 2 gives unity.
                if (max < 0.001 || range < .001)
                {
                    m_colorBar.Axis.Max.Prefix = Prefix.micro;
                    m_colorBar.Axis.Min.Prefix = Prefix.micro;
                }
                else if (max < 1 || range < 1)
                {
                    m_colorBar.Axis.Max.Prefix = Prefix.milli;
                    m_colorBar.Axis.Min.Prefix = Prefix.milli;
                }
                else
                {
                    m_colorBar.Axis.Max.Prefix = Prefix.Unity;
                    m_colorBar.Axis.Min.Prefix = Prefix.Unity;
                }
                m_colorBar.Axis.Max.Metric = Metric.Dimensionless;
                m_colorBar.Axis.Min.Metric = Metric.Dimensionless;
                m_colorBar.Axis.Max.Value = max;
                m_colorBar.Axis.Min.Value = min;
                m_colorBar.Reset();
            }
        }
        /// <summary>
        /// Shows the scan square as range by range, for example "100 pt X 100 pt".
        /// </summary>
        void UpdateRangeLabel()
        {
            m_lblScanRange.Text = string.Format("{0} {1} X {0} {1}", RangeInUnits, RangeUnitString);
        }
        /// <summary>
        /// Labels the two ends of the zoom slider with the smallest and largest scan ranges for the
        /// current table.
        /// </summary>
        void UpdateRangeLimits()
        {
            m_lblZoomedIn.Text = string.Format("{0} {1}", RangeZoomInnerLimit, RangeUnitString);
            m_lblZoomedOut.Text = string.Format("{0} {1}", RangeZoomOuterLimit, RangeUnitString);
        }
        /// <summary>
        /// Every table other than M20M30 uses tip deflection units on both map axes, and M20M30 is
        /// dimensionless. Reading CurTable throws if the strategy has no matching hardware.
        /// </summary>
        void UpdateMapUnits()
        {
            Metric metric = default(Metric);

            switch (CurTable)
            {
                case TableID.M13M14TIP: metric = Metric.TipDeflection; break;
                case TableID.M13M14METER: metric = Metric.TipDeflection; break;
                case TableID.M20M30: metric = Metric.Dimensionless; break;
                case TableID.MREF: metric = Metric.TipDeflection; break;
            }

            m_map.X.SetUnits(metric, Prefix.Unity);
            m_map.Y.SetUnits(metric, Prefix.Unity);
        }
        /// <summary>
        /// Zooms the map to the scan square plus 25% of its half-width on each side. A range of 100
        /// gives a half-width of 50, widened to 62.5 around the optimum. The scan target is sized
        /// to that same widened half-width and moved to the optimum.
        /// </summary>
        void UpdateZoom()
        {
            float x = (float)OptimalX;
            float y = (float)OptimalY;
            float range = (float)RangeInUnits * 0.5f;
            range *= 1.25f;
            m_map.Zoom(
                x - range,
                y - range,
                x + range,
                y + range);
            m_scanTarget.SizeTarget(range, range);
            m_scanTarget.MoveTarget(x, y, 0.0F);
            m_map.Invalidate();
        }
        /// <summary>
        /// The setter writes both the field and the label on the UI thread, and waits when called
        /// from another thread. A read made right after the set therefore sees the new value.
        /// </summary>
        public double OptimalX
        {
            get { return m_xOptimal; }
            set
            {
                Action update = () =>
                {
                    m_xOptimal = value;
                    // The label is formatted with the current table's units, so it changes format
                    // if the strategy changes.
                    m_lblXOffset.Text = "x: " + string.Format(UnitsFormatString, value);
                    m_lblXOffset.Visible = true;
                };

                if (InvokeRequired)
                {
                    Invoke(update);
                    return;
                }
                update();
            }
        }
        public double OptimalY
        {
            get { return m_yOptimal; }
            set
            {
                Action update = () =>
                {
                    m_yOptimal = value;
                    m_lblYOffset.Text = "y: " + string.Format(UnitsFormatString, value);
                    m_lblYOffset.Visible = true;
                };

                if (InvokeRequired)
                {
                    Invoke(update);
                    return;
                }
                update();
            }
        }
        public double Wavenumber
        {
            get { return CurWavenumber; }
        }
        /// <summary>
        /// Polls cxEvent with a zero timeout, so the check never blocks. It becomes true once
        /// PromptUser's Cancel has set the event.
        /// </summary>
        bool CancelWasPressed
        {
            get { return cxEvent.WaitOne(0); }
        }
        /// <summary>
        /// The spacing between neighbouring grid points. Range 100 with Resolution 11 gives 10.
        /// Resolution must be at least 2 for this to be finite.
        /// </summary>
        double ResolutionInUnits
        {
            get { return (double)RangeInUnits / (double)(Resolution - 1); }
        }
        double RangeInUnits
        {
            get { return CalculateRangeInUnits(ZoomLevel); }
        }
        /// <summary>
        /// The smallest scan range for each table, in the units from RangeUnitString.
        /// </summary>
        double RangeZoomInnerLimit
        {
            get
            {
                switch (CurTable)
                {
                    case TableID.M13M14TIP:
                        return 16;
                    case TableID.M13M14METER:
                        return 30;
                    case TableID.M20M30:
                        return 0.08;
                    case TableID.MREF:
                        return 50;
                    default:
                        return 1.0;
                }
            }
        }
        /// <summary>
        /// Each zoom step doubles the range. With an inner limit of 16 and a slider maximum of 5,
        /// the outer limit is 16 × 2^5 = 512.
        /// </summary>
        double RangeZoomOuterLimit
        {
            get { return RangeZoomInnerLimit * Math.Pow(2, m_tbZoom.Maximum); }
        }
        string RangeUnitString
        {
            get
            {
                switch (CurTable)
                {
                    case TableID.M13M14TIP:
                    case TableID.M13M14METER:
                    case TableID.MREF:
                        return "pt";
                    case TableID.M20M30:
                        return "V";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Tables using pt show whole numbers, so 12.6 becomes "13 pt". M20M30 and any other table
        /// show up to three decimals, so 0.12345 becomes "0.123 V".
        /// </summary>
        string UnitsFormatString
        {
            get
            {
                string s = "{0}";
                switch (CurTable)
                {
                    case TableID.M13M14TIP:
                    case TableID.M13M14METER:
                    case TableID.MREF:
                        s = "{0:0} ";
                        break;
                    case TableID.M20M30:
                    default:
                        s = "{0:0.###} ";
                        break;
                }
                return s + RangeUnitString;
            }
        }
        /// <summary>
        /// Only the M20M30 table steers with the M20M30 set. Every other table steers with M13M14.
        /// </summary>
        SteeringSet CurSteeringSet
        {
            get
            {
                return CurTable == TableID.M20M30 ? SteeringSet.M20M30 : SteeringSet.M13M14;
            }
        }
        /// <summary>
        /// Maps the chosen strategy to a table, based on which mirror hardware is present. TIP
        /// prefers M20M30 and falls back to M13M14. Any strategy whose hardware is missing throws,
        /// so every caller of this or of CurSteeringSet must expect that.
        /// </summary>
        TableID CurTable
        {
            get
            {
                switch (CurStrategy)
                {
                    case Strategy.TIP:
                        if (HasM20M30)
                        {
                            return TableID.M20M30;
                        }
                        else if (HasM13M14)
                        {
                            return TableID.M13M14TIP;
                        }
                        break;
                    case Strategy.METER:
                        if (HasM13M14)
                        {
                            return TableID.M13M14METER;
                        }
                        break;
                    case Strategy.M20M30:
                        if (HasM20M30)
                        {
                            return TableID.M20M30;
                        }
                        break;
                    case Strategy.MREF:
                        if (HasMREFXY)
                        {
                            return TableID.MREF;
                        }
                        break;
                }
                throw new Exception("Invalid beam target specified.");
            }
        }
        /// <summary>
        /// The getter returns the stored field, while the setter only checks the matching radio
        /// button. The field changes only if something responds to that button.
        /// </summary>
        Strategy CurStrategy
        {
            get { return curStrategy; }
            set
            {
                Action update = () => 
                {
                    switch (value)
                    {
                        case Strategy.TIP:
                            m_rbtnTip.Checked = true;
                            break;
                        case Strategy.METER:
                            m_rbtnMeter.Checked = true;
                            break;
                        case Strategy.M20M30:
                            rbtnM20M30.Checked = true;
                            break;
                        case Strategy.MREF:
                            rbtnMREF.Checked = true;
                            break;
                        default:
                            m_rbtnTip.Checked = true;
                            break;
                    }
                };
                if (InvokeRequired)
                {
                    Invoke(update);
                    return;
                }
                update();
            }
        }
        /// <summary>
        /// Reads the power slider on its own thread, waiting until the value has been read.
        /// </summary>
        double LaserPower
        {
            get
            {
                double val = 0;

                Action update = () =>
                {
                    val = m_tbLaserPower.ValueHecto;
                };

                if (m_tbLaserPower.InvokeRequired)
                {
                    m_tbLaserPower.Invoke(update);
                }
                else
                {
                    update();
                }

                return val;
            }
            set
            {
                double val = value;

                Action update = () =>
                    {
                        m_tbLaserPower.ValueHecto = val;
                        // With the mesh attenuator, the requested power is snapped to the nearest
                        // power the attenuator can give. The matching discrete combo item is
                        // selected by exact equality, and the slider is set to the snapped value.
                        // If no item equals it, the combo selection stays as it was.
                        if (m_rtManagerActuators.IRMeshAttenuatorEnabled)
                        {
                            double power = m_rtManagerActuators.GetMeshAttenuatorNearestPower(m_tbLaserPower.ValueHecto);
                            foreach (var item in m_cbLaserPowerDiscrete.Items)
                            {
                                if (((ManagerRealTimeActuators.DiscretePower)item).Value == power)
                                {
                                    m_cbLaserPowerDiscrete.SelectedItem = item;
                                    break;
                                }
                            }

                            m_tbLaserPower.ValueHecto = power;
                        }
                    };

                if (InvokeRequired)
                {
                    Invoke(update);
                    return;
                }
                update();
            }
        }
        int ZoomLevel
        {
            get
            {
                int val = 0;

                Action update = () =>
                {
                    val = m_tbZoom.Value;
                };

                if (m_tbZoom.InvokeRequired)
                {
                    m_tbZoom.Invoke(update);
                }
                else
                {
                    update();
                }

                return val;
            }
            set
            {
                int val = value;

                Action update = () =>
                {
                    // Clamps the requested level to the slider's limits, so with limits 0 to 5 a
                    // value of 7 becomes 5. The range label and map zoom are then refreshed for
                    // the new range.
                    m_tbZoom.Value = Math.Max(m_tbZoom.Minimum, Math.Min(m_tbZoom.Maximum, val));
                    UpdateRangeLabel();
                    UpdateZoom();
                };

                if (InvokeRequired)
                {
                    Invoke(update);
                    return;
                }
                update();
            }
        }

        /// <summary>
        /// The value is the selected index of the oversample combo. The setter passes it on without
        /// clamping.
        /// </summary>
        int CoaveragesLog2
        {
            get
            {
                int val = 0;

                Action update = () =>
                {
                    val = m_cbOversample.SelectedIndex;
                };

                if (m_cbOversample.InvokeRequired)
                {
                    m_cbOversample.Invoke(update);
                }
                else
                {
                    update();
                }

                return val;
            }
            set
            {
                int val = value;

                Action update = () =>
                {
                    m_cbOversample.SelectedIndex = val;
                };

                if (InvokeRequired)
                {
                    Invoke(update);
                    return;
                }
                update();
            }
        }
    }
}
