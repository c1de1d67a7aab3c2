/*
 * Event handlers for the array-acquisition form: they start, skip, pause or abort an array of AFM
 * scans, switch between point, line and grid targeting, pick the map's cursor tool and keep the
 * map's targets and the point list in step. Start runs one of three paths, chosen in order:
 * hyperspectral, IArrayController2, or a legacy path that sets up row, column and step counters
 * before the first scan. Value-updated callbacks keep grid and line counts, spacings and array
 * size consistent, then redraw through UpdateSpacingParams with UpdateGrid or UpdateLine.
 * m_bUpdating and m_bSuppressUpdate stop these handlers from reacting while values are set
 * elsewhere. Most handlers catch exceptions and report them with Program.ShowErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;

using Lorvovia.AFMAutomation;
using Lorvovia.AFMAutomation.Nanoscope;
using Lorvovia.Config;
using Lorvovia.Exceptions;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.PlugIns;
using Lorvovia.Stage;
using Lorvovia.Utilities;
using AnalysisStudio.AFM.Engage;
using Lorvovia.Exceptions;
using Lorvovia.Logger;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using WeifenLuo.WinFormsUI.Docking;

namespace AnalysisStudio
{
    public partial class UtilityArray : Form
    {
        // Description:
        //   Handles the 'Array Start' tool bar button click event.
        private void scanToolStripButton_Click(object sender, EventArgs e)
        {
            // Any failure during setup is caught below and shown as an error message, so it does
            // not escape the WinForms event loop.
            try
            {
                // Because of short-circuit evaluation, the confirmation dialog appears only when
                // the tip is not engaged and the configured system is not Mirage; answering No
                // ends the handler without doing anything.
                if (rtDirector.AFM.IsEngaged ||
                    SystemConfig.Mirage == ConfigFile<ConfigFileHardware>.Config.System ||
                    DialogResult.Yes == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                    "The AFM tip is not currently engaged on the surface.\nDo you want to continue?", "Not Engaged",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    // In point mode an empty list does not stop the run: one target is added at
                    // the current position, so the array has exactly one point.
                    if (m_mode == ArrayType.POINT && 0 >= m_lvPoints.Items.Count)
                    {
                        // With motors the target takes the stage x, y and z; otherwise it takes
                        // the scanner meter location with z set to 0.
                        if (UseMotors)
                        {
                            Lorvovia.Stage.StagePosition stagepos = rtDirector.AFM.StagePosition;
                            // The marker is 5% of each map axis range, so a 100 um X range gives a
                            // 5 um wide marker.
                            PlotObjectTarget2D target = new PlotObjectTarget2D((float)stagepos.x, (float)stagepos.y,
                                (float)stagepos.z, 0.05f * m_map.X.UmRange, 0.05f * m_map.Y.UmRange);
                            // The target goes on the map first, and the next call creates the
                            // matching m_lvPoints entry, so the removal handlers find both.
                            m_map.Targets.Add(target);
                            // Implicitly add to point list.
                            m_map_AddedTarget(target);
                        }
                        else
                        {
                            // In scanner coordinates the z value is always 0; the marker size is
                            // the same 5% of each axis range.
                            PlotObjectTarget2D target = new PlotObjectTarget2D(
                                (float)rtDirector.AFM.MeterScanXLoc,
                                (float)rtDirector.AFM.MeterScanYLoc, 0,
                                0.05f * m_map.X.UmRange, 0.05f * m_map.Y.UmRange);
                            m_map.Targets.Add(target);
                            // Implicitly add to point list.
                            m_map_AddedTarget(target);
                        }

                    }

                    // Hyperspectral runs have their own start routine and take precedence over the
                    // controller type; returning here skips all of the legacy setup below.
                    if (IsHyperspectral)
                    {
                        StartScan_Hyperspectral();

                        return;
                    }

                    // Controllers that implement IArrayController2 also start, skip and pause
                    // through their own routines.
                    if (arrayController is IArrayController2)
                    {
                        StartScan_IAC2();

                        return;
                    }

                    // Legacy path: enable Abort, disable Start and turn off the map cursor, so the
                    // targets cannot be edited while the array runs.
                    InitProgressBar();
                    abortToolStripButton.Enabled = true;
                    scanToolStripButton.Enabled = false;
                    m_map.CursorType = PlotCursorType.None;
                    // Row and column counters are 1-based while the index and step counters start
                    // at 0.
                    m_curRow = 1;
                    m_curCol = 1;
                    m_curIndex = 0; // 0-based for convenience
                    m_curStep = 0;
                    m_arrayComplete = false;
                    m_abortScan = false;
                    // The first point is the grid corner at top-left x and bottom-right y; both
                    // the start position and the current position are set to it.
                    m_startPosition.x = m_position.x = m_topLeft.x;
                    m_startPosition.y = m_position.y = m_bottomRight.y;
                    // Dividing by count minus one puts the first and last points on the edges: a
                    // 10 um width with 5 columns gives a 2.5 um step.
                    m_xInc = m_tbWidth.ValueMicro / (m_tbColumns.Value - 1);
                    m_yInc = m_tbHeight.ValueMicro / (m_tbRows.Value - 1);
                    // Stop any running scan before moving to the first point, then enter array
                    // mode.
                    rtDirector.AFM.ScanStop();
                    MoveToFirstPoint();
                    ArrayMode = true;

                    if (CreateTTM && ArrayType.GRID == m_mode)
                    {
                        //floodgates cause z range values to not be up to date and these values are needed to copy map data into ttm data. 
                        DoUpdateMapParameters(GetMapParams());
                    }

                    // The scanner must be stopped before the step output is set up and the first
                    // scan of the array is launched.
                    WaitUntilStop();
                    InitStepOutput();
                    StartNextScan();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        // Description:
        //   Handles the 'Array Stop' tool bar button click event.
        private void abortToolStripButton_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, there is no try/catch here, so an exception from
            // AbortScan is not routed to ShowErrorMessage.
            AbortScan();
        }

        private void btnSkip_Click(object sender, EventArgs e)
        {
            try
            {
                // IArrayController2 runs skip through their own routine and never reach the
                // skipping flag.
                if (arrayController is IArrayController2)
                {
                    SkipScan_IAC2();

                    return;
                }

                try
                {
                    // skipping is true only while AbortRequestNotify runs, so code reached from
                    // that call can tell a skip from a plain abort; finally resets the flag even
                    // if the call throws.
                    skipping = true;
                    AbortRequestNotify();
                }
                finally
                {
                    skipping = false;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            try
            {
                // Pause is available only for IArrayController2 controllers; in other modes the
                // thrown exception simply shows this message.
                if (!(arrayController is IArrayController2))
                {
                    throw new Exception("Array 'Pause/Resume' is not supported in this mode.");
                }

                // Each click toggles between paused and resumed.
                this.IsPaused = !this.IsPaused;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_btnRemovePoint_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Removal runs in two passes, because removing items from the list view while
                // enumerating its SelectedItems would change the collection being enumerated.
                List<ArrayPointListItem> removed = new List<ArrayPointListItem>();
                foreach (ArrayPointListItem item in m_lvPoints.SelectedItems)
                {
                    // Each list item owns its map target, so removing both keeps the map and the
                    // list aligned.
                    m_map.RemoveTarget(item.Target);
                    removed.Add(item);
                }

                foreach (ArrayPointListItem item in removed)
                {
                    m_lvPoints.Items.Remove(item);
                }

                // Nothing stays selected after removal, so Remove is disabled; Clear stays enabled
                // only while points remain.
                m_btnRemovePoint.Enabled = false;
                m_btnClearPoints.Enabled = (m_lvPoints.Items.Count > 0);
                NumPoints.Text = "Number: " + Convert.ToString(m_lvPoints.Items.Count);
                m_map.Invalidate();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_btnClearPoints_Click(object sender, EventArgs e)
        {
            try
            {
                // Map targets and list entries are cleared together; the count label then reads
                // "Number: 0".
                m_map.ClearTargets();
                m_lvPoints.Items.Clear();
                m_btnRemovePoint.Enabled = false;
                m_btnClearPoints.Enabled = false;
                NumPoints.Text = "Number: " + Convert.ToString(m_lvPoints.Items.Count);
                m_map.Invalidate();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void buttonRefreshImage_Click(object sender, EventArgs e)
        {
            try
            {
                // In AFM view the current scan image is captured and the scan state frozen; in
                // optical view a new camera frame is captured instead.
                if (m_rbAFMView.Checked)
                {
                    AFMCapture();
                    ScanStateFreeze();
                }
                else
                {
                    OpticalCapture();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        // Description:
        //   Callback method for main UI buttonCaptureImage click event.
        private void buttonCaptureImage_Click(object sender, EventArgs e)
        {
            PlotObjectHeightMapBmp Image;
            try
            {
                if (m_rbAFMView.Checked)
                {
                    // Image capture works only in optical view; in AFM view the
                    // NotSupportedException is shown as an error.
                    throw new NotSupportedException();
                }
                // First() throws when the map holds no height maps; if the first map is not a
                // PlotObjectHeightMapBmp, the as-cast passes null on to VideoCapture.
                Image = m_map.HeightMaps.First() as PlotObjectHeightMapBmp;
                Program.TheMainForm.VideoCapture(Image);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        #region Toolbar Callbacks
        /// <summary>
        /// Each tool button sets the map cursor and records itself as the active button.
        /// </summary>
        private void pointerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                m_map.CursorType = PlotCursorType.Pointer;
                ActiveToolStripButton = sender;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void rulerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                m_map.CursorType = PlotCursorType.Ruler;
                ActiveToolStripButton = sender;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void rulerCancelToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancelling keeps the ruler cursor, clears all rulers and disables this button;
                // the active button does not change.
                m_map.CursorType = PlotCursorType.Ruler;
                m_map.ClearRulers();
                rulerCancelToolStripButton.Enabled = false;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void panToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                m_map.CursorType = PlotCursorType.Pan;
                ActiveToolStripButton = sender;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void zoomInToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                m_map.CursorType = PlotCursorType.ZoomArea;
                ActiveToolStripButton = sender;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void resetZoomPanToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns the map to its full, unzoomed and unpanned extent.
                m_map.ResetZoomPan();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void addPointToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Entering point mode rebuilds the map targets from m_lvPoints, so points kept in
                // the list reappear after line or grid mode cleared the map.
                m_map.CursorType = PlotCursorType.AddTarget;
                m_mode = ArrayType.POINT;
                ActiveToolStripButton = sender;
                m_map.ClearTargets();
                foreach (ArrayPointListItem item in m_lvPoints.Items)
                {
                    m_map.Targets.Add(item.Target);
                }

                m_map.Reset();
                UpdateControlVisibility();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void addLineToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Line mode clears only the map's targets; m_lvPoints keeps its entries for a
                // later return to point mode.
                m_map.CursorType = PlotCursorType.Line;
                m_map.ClearTargets();
                m_mode = ArrayType.LINE;
                ActiveToolStripButton = sender;
                m_map.Invalidate();
                UpdateControlVisibility();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void addGridToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Grid mode uses area selection, which ends in m_map_AreaSelected.
                m_map.CursorType = PlotCursorType.AddTargetArea;
                m_map.ClearTargets();
                m_mode = ArrayType.GRID;
                ActiveToolStripButton = sender;
                m_map.Invalidate();
                UpdateControlVisibility();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        #endregion

        private void m_btnForceResetSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // Bring up the engage settings form  in case user wants to reset anything
                ConfigFormEngage form = new ConfigFormEngage(rtDirector.AFM);

                // Settings are saved and the AFM notified only on OK; Cancel discards any edits
                // made in the form.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    form.SaveState();
                    rtDirector.AFM.EngageSettingsChangedNotify();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void buttonPointsToCSV_Click(object sender, EventArgs e)
        {
            try
            {
                // Points can be saved as comma- or tab-separated text, depending on the file name
                // chosen.
                using (SaveFileDialog dlg = new SaveFileDialog()
                {
                    Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.tsv)|*.tsv",
                    FilterIndex = 0
                })
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        char delim;
                        // The extension is lower-cased, so ".CSV" also works; any other extension
                        // throws before the file is created and is reported with the CSV error
                        // title.
                        string ext = Path.GetExtension(dlg.FileName).ToLower();
                        switch (ext)
                        {
                            case ".csv":
                                delim = ',';
                                break;
                            case ".tsv":
                                delim = '\t';
                                break;
                            default:
                                throw new Exception("Unsupported file type.");
                        }

                        using (StreamWriter file = new StreamWriter(dlg.FileName))
                        {
                            // Writes a header such as "X (um),Y (um)", using the chosen delimiter.
                            file.WriteLine("X ({0}){1}Y ({0})", "um", delim);
                            foreach (System.Windows.Point pt in this.GetPoints())
                            {
                                // Format slot 2 holds the delimiter between X and Y; numbers are
                                // formatted with the current culture, for example "1.5,2".
                                file.WriteLine("{0}{2}{1}", pt.X, pt.Y, delim);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error writing CSV file");
            }
        }

        private void cbGridPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast from SelectedItem throws if the item is not a Pattern, and the error is
                // shown.
                GridPattern = (Pattern)cbGridPattern.SelectedItem;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void cbGridOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                GridOrder = (Order)cbGridOrder.SelectedItem;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_chkUseForceReset_Click(object sender, EventArgs e)
        {
            try
            {
                // This is wired to Click rather than CheckedChanged, and copies the box's state
                // into ForceResetEnabled.
                ForceResetEnabled = m_chkUseForceReset.Checked;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_rbAFMView_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the newly checked button acts; the unchecked partner's event falls through,
                // and m_rbOptical_CheckedChanged handles the optical side.
                if (m_rbAFMView.Checked)
                {
                    m_gbMapView.Visible = true;
                    m_mapColorBar.Visible = true;
                    toolStripDropDownButton1.Visible = false;
                    buttonRefresh2.Visible = true;

                    AFMCapture();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_rbOptical_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_rbOptical.Checked)
                {
                    m_gbMapView.Visible = false;
                    m_mapColorBar.Visible = false;
                    toolStripDropDownButton1.Visible = true;
                    buttonRefresh2.Visible = false;

                    // An optical frame is grabbed on switching only once the camera is
                    // initialized.
                    if (IsCameraInitialized)
                    {
                        OpticalCapture();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        #region Custom Signal Handling
        private void m_rbModeSingle_CheckedChanged(object sender, EventArgs e)
        {
            // Saving the state of the mode being left before restoring the other keeps each mode's
            // settings separate across switches.
            if (m_rbModeSingle.Checked)
            {
                m_rbFeedbackPower.Visible = true;
                m_rbFeedbackResistance.Visible = true;
                m_rbFeedbackDual.Visible = false;

                ModeSaveState(m_dualState);
                ModeRestoreState(m_singleState);
            }
        }

        private void m_rbModeDual_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbModeDual.Checked)
            {
                m_rbFeedbackPower.Visible = false;
                m_rbFeedbackResistance.Visible = false;
                m_rbFeedbackDual.Visible = true;

                // This mirrors the single-mode handler: the single state is saved and the dual
                // state restored.
                ModeSaveState(m_singleState);
                ModeRestoreState(m_dualState);
            }
        }

        private void m_rbModeMirror_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbModeMirror.Checked)
            {
                // Mirror mode hides every feedback choice and forces feedback to none.
                m_rbFeedbackPower.Visible = false;
                m_rbFeedbackResistance.Visible = false;
                m_rbFeedbackDual.Visible = false;
                m_rbFeedbackNone.Checked = true;
            }
        }

        private void m_cbHighPower_CheckedChanged(object sender, EventArgs e)
        {
            // Step units are refreshed only for a thermal step channel, the case in which the
            // high-power setting matters.
            if (IsStepChannelThermal)
            {
                UpdateStepUnits();
            }
        }

        private void chkImageEveryN_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Auto drift correction is offered only while imaging every N points, and it is
                // switched off whenever that option is cleared.
                ImageEveryN = chkImageEveryN.Checked;
                chkAutoDriftCorrect.Enabled = ImageEveryN;
                if (!ImageEveryN)
                {
                    AutoDriftCorrect = false;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void chkAutoDriftCorrect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AutoDriftCorrect = chkAutoDriftCorrect.Checked;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void chkAutoFocusOptimize_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AutoFocusOptimize = chkAutoFocusOptimize.Checked;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        #endregion

        private void chkHyperspectral_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag is read when the array starts to select the hyperspectral path.
                this.IsHyperspectral = this.chkHyperspectral.Checked;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_lnkShowAdvanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Each click toggles the advanced section.
                UpdateAdvancedState(!m_showAdvanced);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        #region Parameter Edits Value Updated Callbacks
        private void m_tbWidth_ValueUpdated()
        {
            // A new width or height changes the spacing shown, and the grid is redrawn.
            UpdateSpacingParams();
            UpdateGrid();
        }

        private void m_tbHeight_ValueUpdated()
        {
            UpdateSpacingParams();
            UpdateGrid();
        }

        private void m_tbColumns_ValueUpdated()
        {
            // The column count is cut to a whole number and reduced until rows times columns fits
            // MaxArraySize: with a limit of 1000 and 30 rows, 40 columns become 33, because
            // 1000/30 = 33.3 is truncated.
            m_tbColumns.Value = Math.Truncate(m_tbColumns.Value);
            if (m_tbRows.Value * m_tbColumns.Value > MaxArraySize)
            {
                m_tbColumns.Value = Math.Truncate(MaxArraySize / m_tbRows.Value);
            }
            UpdateSpacingParams();
            UpdateGrid();
        }

        private void m_tbRows_ValueUpdated()
        {
            // Same clamp as for columns, applied to rows: the row count is reduced until rows
            // times columns fits MaxArraySize.
            m_tbRows.Value = Math.Truncate(m_tbRows.Value);
            if ((m_tbRows.Value * m_tbColumns.Value) > MaxArraySize)
            {
                m_tbRows.Value = Math.Truncate(MaxArraySize / m_tbColumns.Value);
            }
            UpdateSpacingParams();
            UpdateGrid();
        }

        private void m_tbHorzSpacing_ValueUpdated()
        {
            // While m_bSuppressUpdate is set, a spacing change does not recompute the column
            // count.
            if (m_bSuppressUpdate)
            {
                return;
            }
            if (m_tbHorzSpacing.Value == 0)
            {
                m_tbColumns.Value = 1;
            }
            else
            {
                // Columns become the rounded width divided by spacing, plus one: 10 / 3 = 3.33,
                // plus 0.5 truncates to 3, giving 4 columns. A zero spacing gives a single column.
                m_tbColumns.Value = (int)((m_tbWidth.Value / m_tbHorzSpacing.Value) + 0.5) + 1;
            }
            UpdateSpacingParams();
            UpdateGrid();
        }

        private void m_tbVertSpacing_ValueUpdated()
        {
            if (m_bSuppressUpdate)
            {
                return;
            }
            if (m_tbVertSpacing.Value == 0)
            {
                m_tbRows.Value = 1;
            }
            else
            {
                // Same derivation for rows: height 8 with spacing 2 gives 4, plus 1, which is 5
                // rows.
                m_tbRows.Value = (int)((m_tbHeight.Value / m_tbVertSpacing.Value) + 0.5) + 1;
            }
            UpdateSpacingParams();
            UpdateGrid();
        }

        private void m_tbLineLength_ValueUpdated()
        {
            try
            {
                UpdateSpacingParams();
                UpdateLine();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_tbLinePts_ValueUpdated()
        {
            try
            {
                // Rounds to a whole point count; Math.Round uses banker's rounding, so 2.5 becomes
                // 2.
                m_tbLinePts.Value = Convert.ToInt32(Math.Round(m_tbLinePts.Value));
                UpdateSpacingParams();
                UpdateLine();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_tbLineSpacing_ValueUpdated()
        {
            try
            {
                if (m_bSuppressUpdate)
                {
                    return;
                }

                if (m_tbLineSpacing.Value == 0)
                {
                    m_tbLinePts.Value = 1;
                }
                else
                {
                    // Points become the length divided by spacing, in micrometres, rounded, plus
                    // one: 10 um with 2.5 um spacing gives 5 points. A zero spacing gives one
                    // point.
                    m_tbLinePts.Value = Convert.ToInt32(Math.Round(m_tbLineLength.ValueMicro / m_tbLineSpacing.ValueMicro)) + 1;
                }
                UpdateSpacingParams();
                UpdateLine();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_tbMapZRange_ValueUpdated()
        {
            // Skipped while a channel change is reloading settings, so partly loaded values are
            // not saved.
            if (!m_bUpdating)
            {
                UpdateZRange(m_tbMapZRange, m_map, m_mapColorBar);
                SaveAFMChannelSettings();
            }
        }

        private void m_tbRepeatCount_ValueUpdated()
        {
            // The enabled state of the repeat-related controls follows the current repeat count.
            DoRepeatControlEnables();
        }
        #endregion

        private void tbImageEveryN_ValueUpdated()
        {
            try
            {
                // The value is floored to a whole count and written back, so 3.7 shows as 3.
                ImageEveryNCount = Convert.ToInt32(Math.Floor(tbImageEveryN.Value));
                tbImageEveryN.Value = ImageEveryNCount;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        #region Map Value Update Callbacks
        private void MapContrast_ValueUpdated()
        {
            if (!m_bUpdating)
            {
                // A contrast change resets the colour bar and recolours the map, then saves the
                // channel settings; it is skipped while m_bUpdating is set.
                m_mapColorBar.Reset();
                // Update color properties based on new parameters
                UpdateColors(m_tbMapZRange, m_map, m_mapColorBar);
                // Save state with updated parameters
                SaveAFMChannelSettings();
            }
        }

        private void MapOffset_ValueUpdated()
        {
            if (!m_bUpdating)
            {
                // Offset changes follow the same reset, recolour and save sequence as contrast
                // changes.
                m_mapColorBar.Reset();
                // Update color properties based on new parameters
                UpdateColors(m_tbMapZRange, m_map, m_mapColorBar);
                // Save state with updated parameters
                SaveAFMChannelSettings();
            }
        }
        #endregion

        private void m_lvPoints_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Remove is enabled only while at least one point is selected.
            m_btnRemovePoint.Enabled = (m_lvPoints.SelectedItems.Count > 0);
        }

        private void m_cbMapChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Need to get the right data type BEFORE updating
            var selected = m_cbMapChannel.SelectedItem;
            // Any selection that is not an IRDocAFMImageLabel leaves the data type as an empty
            // string.
            this.SelectedDataType = selected is IRDocAFMImageLabel ? (selected as IRDocAFMImageLabel).DataType : string.Empty;

            // m_bUpdating is held during the reload, so the z-range, contrast, offset and palette
            // handlers triggered by these loads skip their own work. finally clears the flag even
            // on error, and exceptions here are not caught.
            if (!m_bUpdating)
            {
                m_bUpdating = true;
                try
                {
                    UpdateMapChannelVisibility();

                    LoadAFMChannelSettings();
                    UpdateChannelUnits();
                    UpdateZRange(m_tbMapZRange, m_map, m_mapColorBar);
                    LoadPalette(m_mapColorBar, m_cbMapPalette.Text);
                    UpdateColors(m_tbMapZRange, m_map, m_mapColorBar);
                }
                finally
                {
                    m_bUpdating = false;
                }

                // The map and colour bar are reset only after the guard is cleared.
                m_map.Reset();
                m_mapColorBar.Reset();
            }
        }

        private void m_cbMapPalette_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdating)
            {
                // A palette change is ignored while a channel change is in progress, because that
                // reload loads the palette itself.
                LoadPalette(m_mapColorBar, m_cbMapPalette.Text);
                UpdateColors(m_tbMapZRange, m_map, m_mapColorBar);
            }
        }

        private void m_cbStepChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The as-cast yields null if the selected item is not a ChannelDefinition. The
            // advanced section is then re-applied at its current visibility, followed by units and
            // repeat controls.
            StepOutputChannel = m_cbStepChannel.SelectedItem as ChannelDefinition;

            // update the advanced fields with the appropriate output channel's limits
            UpdateAdvancedState(m_showAdvanced);

            UpdateStepUnits();
            DoRepeatControlEnables();
        }

        private void m_map_AreaSelected(PlotVertex topLeft, PlotVertex bottomRight)
        {
            // The corners are stored for the scan start, and the size comes from their difference:
            // (2,3) to (12,8) gives a 10 um by 5 um grid.
            m_topLeft = topLeft;
            m_bottomRight = bottomRight;
            m_tbWidth.ValueMicro = bottomRight.x - topLeft.x;
            m_tbHeight.ValueMicro = bottomRight.y - topLeft.y;
            UpdateSpacingParams();
            UpdateGrid();
        }

        private void m_map_LineSelected(PlotVertex pt1, PlotVertex pt2)
        {
            // Line targets are sized at 5% of each axis range. The length is the straight distance
            // between the endpoints, so (0,0) to (3,4) gives 5 um.
            m_p3dTargetList.Resize(0.05f * m_map.X.UmRange, 0.05f * m_map.Y.UmRange);
            m_p3dTargetList.Visible = true;
            m_pt1 = pt1;
            m_pt2 = pt2;
            double dx = m_pt2.x - m_pt1.x;
            double dy = m_pt2.y - m_pt1.y;
            m_tbLineLength.ValueMicro = Math.Sqrt(dx * dx + dy * dy);
            UpdateSpacingParams();
            UpdateLine();
        }

        private void m_map_AddedTarget(PlotObjectTarget target)
        {
            // Each map target is wrapped in its own list item, and the count label is updated;
            // Remove stays governed by the selection.
            m_lvPoints.Items.Add(new ArrayPointListItem(target));
            m_btnClearPoints.Enabled = true;
            NumPoints.Text = "Number: " + Convert.ToString(m_lvPoints.Items.Count);
        }
    }
}
