/*
 * Runs an array of scans over grid cells, points along a line, or a list of points, and manages
 * the map display and thermal hardware settings used with it. StartNextScan sends control to a
 * StartNext*Scan method by m_mode; it sets ArrayMode/MapMode, the status text and
 * CurrentMapVertex, then requests the scan. The matching Next*ScanRequest method advances the
 * shared counters (m_curRow, m_curCol, m_curIndex, and m_curStep for repeats), moves the tip with
 * MoveTip, waits in WaitUntilStop and calls StartNextScan again; once past the last position it
 * clears the modes, resets the toolbar and raises ArrayCompleteNotify. Per-channel view settings
 * live in m_afmChannelViews, and m_loadingViewSettings keeps SaveAFMChannelSettings from writing
 * while the controls are being loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Timers;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using System.Runtime.InteropServices;

using Lorvovia;
using AnalysisStudio.AFM;
using AnalysisStudio.NanoIR;
using Lorvovia.Controls;
using Lorvovia.PlugIns.Analysis2D;
using Lorvovia.Metric;

using System.CodeDom.Compiler;
using Lorvovia.Config;

namespace AnalysisStudio
{
	/// <summary>
	/// Summary description for UtilityArray.
	/// </summary>
	public partial class UtilityArray : Form
	{
        /// <summary>
        /// Step output and force reset run before every scan of every mode. If m_mode matches none
        /// of the three types, no scan is started.
        /// </summary>
        private void StartNextScan()
        {
            if (this.StepOutputEnabled) UpdateStepOutput();
            if (this.ForceResetEnabled) ResetForce(null);

            if (m_mode == ArrayType.GRID)
            {
                StartNextGridScan();
            }
            else if (m_mode == ArrayType.LINE)
            {
                StartNextLineScan();
            }
            else if (m_mode == ArrayType.POINTS)
            {
                StartNextPointsScan();
            }
        }

        private void StartNextGridScan()
        {
            ArrayMode = true;
            // Only grid scans can set MapMode; the line and point modes always clear it.
            MapMode = CreateTTM;
            UpdateStatusText();

            // Converts the 1-based row and column into a 0-based row-major index. For example,
            // with 4 columns, row 2 and column 3 give 4*1 + 2 = 6. The index is row-major even
            // when the grid is walked by column.
            int curPoint = (Int32)(m_tbColumns.Value * (m_curRow-1)+(m_curCol-1));
            CurrentMapVertex = curPoint;
            ScanStartRequestNotify();
        }

        private void StartNextLineScan()
        {
            ArrayMode = true;
            MapMode = false;
            UpdateStatusText();
            // Line and point modes use the 0-based list index directly as the map vertex.
            CurrentMapVertex = m_curIndex;
            ScanStartRequestNotify();
        }

        private void StartNextPointsScan()
        {
            ArrayMode = true;
            MapMode = false;

            UpdateStatusText();
            CurrentMapVertex = m_curIndex;
            ScanStartRequestNotify();
        }

        /// <summary>
        /// Advances to the next grid cell, moves the tip there, and starts its scan. When ByRow is
        /// set, columns change fastest; otherwise rows do. With repeats, IterateByPoint scans each
        /// cell RepeatCount times before moving on; otherwise the whole grid is run RepeatCount
        /// times. At the end of the grid it finishes the array and returns without scanning.
        /// </summary>
        private void NextGridScanRequest()
        {
            if (this.ByRow)
            {
                if (this.RepeatEnabled)
                {
                    if (this.IterateByPoint)
                    {
                        // m_curStep counts scans of the current cell. With RepeatCount 3 it goes 1
                        // and 2 (step back and rescan), then 3, which resets it to 0 and lets the
                        // walk advance. With RepeatCount 1 or less there is never a repeat.
                        if (++m_curStep >= this.RepeatCount)
                        {
                            m_curStep = 0;
                        }
                        else
                        {
                            // Offsets the increment below so that the column stays the same and
                            // the tip is sent to the same position again.
                            m_curCol--;
                        }
                    }
                    else if ( 1 + m_curCol >  m_tbColumns.Value &&
                        1 + m_curRow > m_tbRows.Value)
                    {
                        // This is the last cell of a pass. If passes remain, the counters restart,
                        // with column 0 so that the increment lands on column 1 and y back at the
                        // start row.
                        if (++m_curStep < this.RepeatCount)
                        {
                            m_curRow = 1;
                            m_curCol = 0;
                            m_position.y = m_startPosition.y;
                        }
                    }
                }

                // When the increment passes the last column, the walk wraps to column 1 of the
                // next row. Passing the last row ends the array.
                if (++m_curCol > m_tbColumns.Value)
                {
                    m_curCol = 1;
                    
                    if (++m_curRow > m_tbRows.Value)
                    {
                        ArrayMode = false;
                        MapMode = false;
                        m_arrayComplete = true;
                        UpdateStatusText("Complete");
                        abortToolStripButton.Enabled = false;
                        btnSkip.Enabled = false;
                        scanToolStripButton.Enabled = true;
                        ArrayCompleteNotify();
                        addGridToolStripButton_Click(null, null);    
                        return;
                    }
     
                    m_position.x = m_startPosition.x;
                    // Rows step down in y from the start position. For example, with row 3 and
                    // m_yInc 2, y = start.y − 4.
                    m_position.y = m_startPosition.y - (float)((m_curRow - 1) * m_yInc);
                    
                    MoveTip(m_position.x, m_position.y);
                    WaitUntilStop();
                }
                else
                {
                    // Within a row only x changes. For example, with column 3 and m_xInc 1.5, x =
                    // start.x + 3.
                    m_position.x = m_startPosition.x + (float)((m_curCol - 1) * m_xInc);

                    MoveTip(m_position.x, m_position.y);

                    WaitUntilStop();
                }
            }
            else
            {
                if (this.RepeatEnabled)
                {
                    // Same repeat logic as the by-row branch, but m_curRow is the fast counter
                    // here.
                    if (this.IterateByPoint)
                    {
                        if (++m_curStep >= this.RepeatCount)
                        {
                            m_curStep = 0;
                        }
                        else
                        {
                            m_curRow--;
                        }
                    }
                    else if (1 + m_curRow >m_tbRows.Value && 
                        1 +m_curCol > m_tbColumns.Value)
                    {
                        // When a whole pass repeats in column order, the row resets to 0 so that
                        // the increment gives row 1, the column resets to 1, and x returns to the
                        // first column.
                        if (++m_curStep < this.RepeatCount)
                        {
                            m_curRow = 0;
                            m_curCol = 1;
                            m_position.x = m_startPosition.x;
                        }
                    }
                }

                // Past the last row, the walk wraps to row 1 of the next column, starting again at
                // start.y. Passing the last column ends the array.
                if (++m_curRow > m_tbRows.Value)
                {
                    m_curRow = 1;
                    
                    if (++m_curCol > m_tbColumns.Value)
                    {
                        ArrayMode = false;
                        MapMode = false;
                        m_arrayComplete = true;
                        UpdateStatusText("Complete");
                        abortToolStripButton.Enabled = false;
                        btnSkip.Enabled = false;
                        scanToolStripButton.Enabled = true;
                        ArrayCompleteNotify();
                        addGridToolStripButton_Click(null, null);
                        return;
                    }

                    m_position.y = m_startPosition.y;
                    m_position.x = m_startPosition.x + (float)((m_curCol - 1) * m_xInc);
                    
                    MoveTip(m_position.x, m_position.y);

                    WaitUntilStop();
                }
                else
                {
                    m_position.y = m_startPosition.y - (float)((m_curRow - 1) * m_yInc);

                    MoveTip(m_position.x, m_position.y);

                    WaitUntilStop();
                }
            }

            // Runs only after WaitUntilStop returns, so each scan begins with the tip already at
            // its position.
            StartNextScan();
        }

        /// <summary>
        /// Walks m_p3dTargetList.TargetPoints by index, using the same repeat rules as the grid
        /// walk.
        /// </summary>
        private void NextLineScanRequest()
        {
            if (this.RepeatEnabled)
            {
                if (this.IterateByPoint)
                {
                    if (++m_curStep >= this.RepeatCount)
                    {
                        m_curStep = 0;
                    }
                    else
                    {
                        m_curIndex--;
                    }
                }
                else if (1 + m_curIndex >= m_p3dTargetList.TargetPoints.Count)
                {
                    if (++m_curStep < this.RepeatCount)
                    {
                        // −1 is used so that the increment below restarts the pass at index 0.
                        m_curIndex = -1;
                    }
                }
            }

            // The index passes the end after the final target, and also at once when the target
            // list is empty.
            if (++m_curIndex >= m_p3dTargetList.TargetPoints.Count)
            {
                ArrayMode = false;
                MapMode = false;
                m_arrayComplete = true;
                UpdateStatusText("Complete");
                abortToolStripButton.Enabled = false;
                btnSkip.Enabled = false;
                scanToolStripButton.Enabled = true;
                ArrayCompleteNotify();
                addLineToolStripButton_Click(null, null);
                return;
            }

            Lorvovia.Plot.PlotVertex v = m_p3dTargetList.TargetPoints[m_curIndex];
            
            m_position.x = v.x;
            m_position.y = v.y;

            MoveTip(m_position.x, m_position.y);

            WaitUntilStop();

            StartNextScan();
        }

        /// <summary>
        /// Walks the entries of m_lvPoints in list order, using the same repeat scheme as the line
        /// walk. Each entry is expected to be an ArrayPointListItem.
        /// </summary>
        private void NextPointScanRequest()
        {
            if (this.RepeatEnabled)
            {
                if (this.IterateByPoint)
                {
                    if (++m_curStep >= this.RepeatCount)
                    {
                        m_curStep = 0;
                    }
                    else
                    {
                        m_curIndex--;
                    }
                }
                else if (1 + m_curIndex >= m_lvPoints.Items.Count)
                {
                    if (++m_curStep < this.RepeatCount)
                    {
                        m_curIndex = -1;
                    }
                }
            }

            if (++m_curIndex >= m_lvPoints.Items.Count)
            {
                ArrayMode = false;
                MapMode = false;
                m_arrayComplete = true;
                UpdateStatusText("Complete");
                abortToolStripButton.Enabled = false;
                btnSkip.Enabled = false;
                scanToolStripButton.Enabled = true;
                ArrayCompleteNotify();
                addPointToolStripButton_Click(null, null);
                return;
            }

            UtilityArray.ArrayPointListItem pli = (UtilityArray.ArrayPointListItem)m_lvPoints.Items[m_curIndex];

            m_position.x = pli.Target.X;
            m_position.y = pli.Target.Y;

            MoveTip(m_position.x, m_position.y);

            WaitUntilStop();

            StartNextScan();
        }

        /// <summary>
        /// Rebuilds the grid overlay from the m_topLeft and m_bottomRight corners and the current
        /// Columns/Rows. The new grid is centred on the midpoint of the corners: for example, x
        /// from 0 to 10 gives a centre of 5 and a width of 10. Width and height are signed corner
        /// differences, passed on unchanged.
        /// </summary>
        private void UpdateGrid()
        {
            float width = (m_bottomRight.x - m_topLeft.x);
            float height = (m_bottomRight.y - m_topLeft.y);

            // Remove the current grid if one was previously drawn.
            if (m_p3dGrid != null)
            {
                m_map.RemoveSceneObject(m_p3dGrid);
            }

            // Create a new grid
            m_p3dGrid = m_plotFactory.CreateGrid(
                m_topLeft.x + width * 0.5f, 
                m_topLeft.y + height * 0.5f,
                m_topLeft.z, 
                width,
                height,
                Columns, Rows);

            // Add the new grid.
            m_p3dGrid.Visible = m_mode == ArrayType.GRID;
            // The grid is added in every mode but is visible only in GRID mode, so switching modes
            // only needs to change its visibility.
            m_map.SceneObjects.Add(m_p3dGrid);

            // While m_bUpdating is set, the view reset is skipped, but the map is still
            // invalidated.
            if (m_bUpdating == false)
            {
                m_map.Reset();
            }

            m_map.Invalidate();
        }

        /// <summary>
        /// Replaces the target list with evenly spaced points from m_pt1 to m_pt2, with both
        /// endpoints included. For example, (0,0) to (10,4) with 3 points gives steps of (5,2) and
        /// the points (0,0), (5,2), (10,4). The minimum of 2 keeps the divisor count−1 from being
        /// zero.
        /// </summary>
        private void UpdateLine()
        {
            m_p3dTargetList.ClearTargets();

            // Create a list of target points that fall on the line.
            // Force to at least 2.
            int count = Math.Max(2, (int)m_tbLinePts.Value);  // Line point count

            // Create each point along the line.
            float incX = ((m_pt2.x - m_pt1.x) / (count-1));
            float incY = ((m_pt2.y - m_pt1.y) / (count-1));

            for (int p = 0; p < count; p++)
            {
                float x = m_pt1.x + incX*(float)p;
                float y = m_pt1.y + incY*(float)p;

                // Targets are placed at z = 0 regardless of the endpoints' z.
                m_p3dTargetList.AddTarget(new Lorvovia.Plot.PlotVertex(x,y,0.0f));
            }

            // Draw the plot.
            m_map.Invalidate();
        }

        /// <summary>
        /// Packs the map size in micro-prefixed units, the grid dimensions, and the time of the
        /// call.
        /// </summary>
        private MapParameters GetMapParams()
        {
            MapParameters mp = new MapParameters();

            mp.Width = m_tbWidth.DataValue.ConvertValue(Prefix.MICRO);
            mp.Height = m_tbHeight.DataValue.ConvertValue(Prefix.MICRO);
            mp.Columns = (int)m_tbColumns.Value;
            mp.Rows = (int)m_tbRows.Value;
            mp.Time = DateTime.Now;

            return mp;
        }

        /// <summary>
        /// Wraps a height map's data and extents as plug-in data. Both axes are labelled μm, and
        /// the value unit combines the map's own prefix and metric.
        /// </summary>
        private PlugInData2D P3DHeightMapToPlugInData2D(Lorvovia.Plot.PlotObjectHeightMap heightMap)
        {
            return new PlugInData2D(
                heightMap.Data,
                heightMap.Rows,
                heightMap.Columns,
                heightMap.MinX,
                heightMap.MaxX,
                heightMap.MinY,
                heightMap.MaxY,
                "μm",
                "μm",
                DataUnit.GetPrefixString(heightMap.UnitPrefix) + DataUnit.GetMetricString(heightMap.Units));
        }

        /// <summary>
        /// Adds a channel entry only if no IRDocAFMImageLabel with that DataType is already listed;
        /// items of other types are ignored during the check. A null or empty label falls back to
        /// the channel name.
        /// </summary>
        private void AddMapChannel(string channel, string label)
        {
            int count = m_cbMapChannel.Items.Count;

            for (int i = 0; i < count; i++)
            {
                object item = m_cbMapChannel.Items[i];

                if ((item is IRDocAFMImageLabel) && ((IRDocAFMImageLabel)item).DataType == channel)
                {
                    return;
                }
            }

            if (label != null && label.Length > 0)
            {
                m_cbMapChannel.Items.Add(new IRDocAFMImageLabel(channel, label));
            }
            else
            {
                m_cbMapChannel.Items.Add(new IRDocAFMImageLabel(channel, channel));
            }
        }

        /// <summary>
        /// Shows every height map whose DataType equals the selected channel and hides the rest.
        /// More than one map can match.
        /// </summary>
        private void UpdateMapChannelVisibility()
        {
            string channel = SelectedDataType; 

            foreach (Lorvovia.Plot.PlotObjectHeightMap heightMap in m_map.HeightMaps)
            {
                heightMap.Visible = heightMap.DataType == channel ? true : false;
            }

            if (m_bUpdating == false)
            {
                m_map.Reset();
            }
        }

        /// <summary>
        /// Copies the units of the first height map for the selected channel onto the color bar
        /// axis and the Z-range box, then loads that channel's saved range. If no map matches the
        /// channel, nothing changes.
        /// </summary>
        private void UpdateChannelUnits()
        {
            string channel = SelectedDataType;

            Lorvovia.Plot.PlotObjectHeightMap heightMap = null;

            foreach (Lorvovia.Plot.PlotObjectHeightMap p in m_map.HeightMaps)
            {
                if (p.DataType == channel)
                {
                    heightMap = p;
                    break;
                }
            }

            if (heightMap != null)
            {
                m_curUnitPrefix = heightMap.UnitPrefix;
                m_curUnits = heightMap.Units;
                m_mapColorBar.Axis.Min.Prefix = m_curUnitPrefix;
                m_mapColorBar.Axis.Min.Metric = m_curUnits;
                m_mapColorBar.Axis.Max.Prefix = m_curUnitPrefix;
                m_mapColorBar.Axis.Max.Metric = m_curUnits;

                // While this flag is set, SaveAFMChannelSettings writes nothing, so the partly
                // updated control values are not stored in the cache.
                m_loadingViewSettings = true;

                AFMChannelView view = GetAFMChannelViewSettings(channel);
                double max = view.ZRangeMax;

                // The lower limit is 0.001 nano expressed in the channel's own prefix, so it is
                // the same physical value whatever prefix is shown.
                m_tbMapZRange.RangeMin = Lorvovia.Metric.DataValue.Convert(0.001, Prefix.NANO, m_curUnitPrefix);
                m_tbMapZRange.RangeMax = max;
                m_tbMapZRange.Prefix = m_curUnitPrefix;
                m_tbMapZRange.Metric = m_curUnits;
                m_tbMapZRange.Value = view.ZRange;

                m_loadingViewSettings = false;
                // Called after the flag is cleared, so any save that follows sees the complete set
                // of loaded values.
                m_tbMapZRange.UpdateValue();
            }
        }
       
        /// <summary>
        /// Binds the enum values as the data source and selects the first value of each.
        /// </summary>
        private void LoadDroplistOptions()
        {
            cbGridPattern.DataSource = Enum.GetValues(typeof(Pattern));
            cbGridOrder.DataSource = Enum.GetValues(typeof(Order));

            cbGridPattern.SelectedIndex = 0;
            cbGridOrder.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the palette list with the names of image files in the palette folder, with the
        /// last four characters (the extension) removed. For example, "Gray.png" becomes "Gray".
        /// Names of four characters or fewer are skipped. If the folder is missing or holds no
        /// images, selecting index 0 on the empty list throws, and the catch reports it as a
        /// palette error.
        /// </summary>
        private void LoadPaletteOptions()
        {
            try
            {
                // Load palletes
                string path = Program.PaletteFolder;

                m_cbMapPalette.Items.Clear();

                if (Directory.Exists(path) == true)
                {
                    string[] files = Directory.GetFiles(path);

                    foreach (string f in files)
                    {
                        string ext = f.ToLower();

                        if (ext.EndsWith(".png") ||
                            ext.EndsWith(".jpg") ||
                            ext.EndsWith(".bmp") ||
                            ext.EndsWith(".gif") || 
                            ext.EndsWith(".tif"))
                        {
                            string file = Program.FileName(f);
                            if (file.Length > 4)
                            {
                                string name = file.Substring(0, file.Length - 4);
                                m_cbMapPalette.Items.Add(name);
                            }
                        }
                    }
                }

                m_cbMapPalette.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("Unable to load list of color palettes.", ex), "Palettes Not Found");
            }
        }

        /// <summary>
        /// Finds a palette file by its name without the last four characters and applies it to the
        /// color bar. Unlike LoadPaletteOptions, this search does not filter by extension. If
        /// several files match, the last one found is the one kept.
        /// </summary>
        private void LoadPalette(Lorvovia.Plot2D.PlotColorBar2D colorBar, string palette)
        {
            string path = Program.PaletteFolder;

            if (Directory.Exists(path) == true)
            {
                string[] files = Directory.GetFiles(path);

                foreach (string f in files)
                {
                    string name = Program.FileName(f);

                    if (name.Length > 4)
                    {
                        name = name.Substring(0, name.Length - 4);
                    }

                    if (name == palette)
                    {
                        colorBar.PaletteFile = f;
                        colorBar.UpdateColors(0.5, 0.5);
                    }
                }
            }
        }

        /// <summary>
        /// Recolors every height map in the plotter, then resets the view unless a bulk update is
        /// in progress.
        /// </summary>
        private void UpdateColors(DataTextBox rangeInput, Lorvovia.Plot2D.PlotImageMap2D plotter, Lorvovia.Plot2D.PlotColorBar2D colorBar)
        {
            // Update colors for each heightmap.
            foreach (Lorvovia.Plot.PlotObjectHeightMap p in plotter.HeightMaps)
            {
                UpdateColors(rangeInput, p, colorBar);
            }

            if (m_bUpdating == false)
            {
                plotter.Reset();
            }
        }

        private void UpdateColors(DataTextBox rangeInput, Lorvovia.Plot.PlotObjectHeightMap heightMap, Lorvovia.Plot2D.PlotColorBar2D colorBar)
        {
            // Update the colors on the color bar.
            colorBar.UpdateColors(m_tbMapContrast.ValueHecto, m_tbMapOffset.ValueHecto);

            if (heightMap != null)
            {
                // Each pixel maps to the color bar by (value + range/2) / range, clamped to 0..1.
                // For example, with range 10, data −5 gives 0, 0 gives 0.5, 5 gives 1 and 8 is
                // clamped to 1. The range is read from m_tbMapZRange, converted from the map's
                // prefix to nano.
                double range = Lorvovia.Metric.DataValue.Convert(m_tbMapZRange.Value, heightMap.UnitPrefix, Prefix.NANO);

                double rangeInverse = 1.0 / range;
                double halfRange = range / 2.0;
                int count = heightMap.Data.Length;
                Color[] colorBuffer = new Color[count];

                for (int i = 0; i < count; i++)
                {
                    double value = rangeInverse * (heightMap.Data[i] + halfRange);
                    value = Math.Min(1.0, Math.Max(0.0, value));

                    colorBuffer[i] = colorBar.GetColor(value);
                }

                heightMap.UpdateColorBuffer(colorBuffer);
            }
        }

        /// <summary>
        /// Sets the color bar axis to ±half the entered range, in the input's unit and prefix. For
        /// example, 20 gives −10 to +10. It then recolors every map.
        /// </summary>
        private void UpdateZRange(DataTextBox rangeInput, Lorvovia.Plot2D.PlotImageMap2D plotter, Lorvovia.Plot2D.PlotColorBar2D colorBar)
        {
            double halfRange = rangeInput.Value / 2.0;

            colorBar.Axis.Min.Metric = rangeInput.Metric;
            colorBar.Axis.Min.Prefix = rangeInput.Prefix;
            colorBar.Axis.Min.Value = -halfRange;

            colorBar.Axis.Max.Metric = rangeInput.Metric;
            colorBar.Axis.Max.Prefix = rangeInput.Prefix;
            colorBar.Axis.Max.Value = +halfRange;

            if (m_bUpdating == false)
            {
                colorBar.Reset();
            }

            // Update z-range for each heightmap.
            UpdateColors(rangeInput, plotter, colorBar);
        }

        /// <summary>
        /// Returns the cached view for a channel, creating it on first use. A new entry copies the
        /// settings that rtDirector.AFM returns for the channel. When there are none, it takes the
        /// palette and Z-range from the current controls, with contrast and offset at 50. Because
        /// the returned object is the cached one, callers' edits are kept in m_afmChannelViews.
        /// </summary>
        private AFMChannelView GetAFMChannelViewSettings(string dataType)
        {
            // First search local cache
            foreach (AFMChannelView v in m_afmChannelViews)
            {
                if (v.DataType == dataType)
                {
                    return v;
                }
            }

            AFMChannelView newSettings = new AFMChannelView();
            
            // Try to load existing setttings
            AFMChannelView oldSettings = rtDirector.AFM.GetAFMChannelView(dataType);

            if (oldSettings != null)
            {
                oldSettings.CopyTo(newSettings);
            }
            else
            {
                // Provide defaults
                newSettings.Label = dataType;
                newSettings.DataType = dataType;
                newSettings.Palette = m_cbMapPalette.Text;
                newSettings.ZRange = m_tbMapZRange.Value;
                newSettings.ZRangeMax = m_tbMapZRange.RangeMax;
                newSettings.Contrast = 50.0;
                newSettings.Offset = 50.0;
            }

            // Store in local cache
            m_afmChannelViews.Add(newSettings);

            return newSettings;
        }

        /// <summary>
        /// Pushes the selected channel's cached view into the map controls, with the save guard
        /// raised for the whole load.
        /// </summary>
        private void LoadAFMChannelSettings()
        {
            m_loadingViewSettings = true;
            AFMChannelView v = GetAFMChannelViewSettings(SelectedDataType);

            m_cbMapPalette.Text = v.Palette;
            m_tbMapZRange.RangeMax = v.ZRangeMax;
            m_tbMapZRange.Value = v.ZRange;
            m_tbMapZRange.UpdateValue();
            m_tbMapContrast.Value = v.Contrast;
            m_tbMapOffset.Value = v.Offset;
            
            m_loadingViewSettings = false;
        }

        /// <summary>
        /// Stores the current control values in the cached view of the selected channel. It does
        /// nothing while settings are being loaded.
        /// </summary>
        private void SaveAFMChannelSettings()
        {
            if (m_loadingViewSettings == false)
            {
                AFMChannelView v = GetAFMChannelViewSettings(SelectedDataType);

                v.Palette = m_cbMapPalette.Text;
                v.ZRange = m_tbMapZRange.Value;
                v.ZRangeMax = m_tbMapZRange.RangeMax;
                v.Contrast = m_tbMapContrast.Value;
                v.Offset = m_tbMapOffset.Value;
            }
        }

        /// <summary>
        /// The advanced link and both thermal group boxes appear only for a thermal step channel;
        /// the group boxes also need the advanced state. The high-power checkbox depends only on
        /// the hardware system config.
        /// </summary>
        private void UpdateAdvancedState(bool showAdvanced)
        {
            m_showAdvanced = showAdvanced;
            m_lnkShowAdvanced.Text = m_showAdvanced ? "...less" : "more...";
            m_lnkShowAdvanced.Visible = IsStepChannelThermal;
            m_gbThermalConfig.Visible = m_showAdvanced && IsStepChannelThermal;
            m_gbThermalFeedback.Visible = m_showAdvanced && IsStepChannelThermal;
            m_cbHighPower.Visible = ConfigFile<ConfigFileHardware>.Config.System == SystemConfig.NANOTA2;
        }

        private void UpdateStatusText()
        {
            // The progress value is 0-based, so 1 is added for display. For example, Value 4 and
            // Maximum 10 give "Acquiring point 5 of 10 ...".
            int i = (int)m_arrayProgressBar.Value + 1;
            int max = (int)m_arrayProgressBar.Maximum;

            string status = String.Format("Acquiring point {0} of {1} ...", i, max);

            if (this.StepOutputEnabled)
            {
                status += " " + FormatStepOutputString();
            }

            UpdateStatusText(status);
        }

        /// <summary>
        /// Can be called from worker threads. Off the UI thread it queues itself with BeginInvoke
        /// and returns without waiting.
        /// </summary>
        private void UpdateStatusText(string message)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string>(UpdateStatusText), new Object[] { message });
            }
            else
            {
                m_arrayProgressBar.Message = message;
            }
        }

        /// <summary>
        /// Step output is added only when an item is supplied and step output is enabled.
        /// </summary>
        private void UpdateStatusText(string addMsg, ScanItem item)
        {
            int i = (int)m_arrayProgressBar.Value + 1;
            int max = (int)m_arrayProgressBar.Maximum;

            string status = String.Format("Point {0} of {1}: {2} ...", i, max, addMsg);

            if (item != null && this.StepOutputEnabled)
            {
                status += " " + FormatStepOutputString(item);
            }

            UpdateStatusText(status);
        }
        
        /// <summary>
        /// The values and unit check are taken before UpdateStepUnits runs. If the step was not in
        /// voltage, the fit is applied to the start and end.
        /// </summary>
        private void LoadCalibration()
        {
            if (this.IsStepChannelThermal)
            {
                double start = m_tbStepStart.Value;
                double end = m_tbStepEnd.Value;
                bool isVoltage = m_tbStepStart.Units.Metric == Metric.Voltage;

                UpdateStepUnits();
                if (!isVoltage)
                {
                    m_tbStepStart.Value = rtDirector.ThermalCal.GetFitValue(start);
                    m_tbStepEnd.Value = rtDirector.ThermalCal.GetFitValue(end);                   
                }
            }     
        }

        /// <summary>
        /// The inverse of LoadCalibration: if the step was in voltage, both ends are converted back
        /// with the inverse fit.
        /// </summary>
        private void ClearCalibration()
        {
            if (this.IsStepChannelThermal)
            {
                double start = m_tbStepStart.Value;
                double end = m_tbStepEnd.Value;
                bool isVoltage = m_tbStepStart.Units.Metric == Metric.Voltage;

                UpdateStepUnits();
                if (isVoltage)
                {
                    m_tbStepStart.Value = rtDirector.ThermalCal.GetInverseFitValue(start);
                    m_tbStepEnd.Value = rtDirector.ThermalCal.GetInverseFitValue(end);
                }
            }
        }

        /// <summary>
        /// Does nothing when the director or the NanoTA is absent.
        /// </summary>
        private void ReadHeatingVoltage()
        {
            if (rtDirector != null && rtDirector.NanoTA != null)
            {
                rtDirector.NanoTA.ReadHeatingVoltage();
            }
        }

        /// <summary>
        /// Pushes the thermal panel state to the NanoTA hardware. The order is sensor scales, then
        /// control bits (sent only while connected), then gains, DAC routing and feedback mode.
        /// Dual mode with dual feedback uses POWER_RES. With no feedback, feedback is off and the
        /// DACs are routed by mode. Power feedback uses POWER and resistance feedback uses TEMP. If
        /// none of these cases matches, no feedback mode is set.
        /// </summary>
        private void UpdateThermalController()
        {
            if (rtDirector == null || rtDirector.NanoTA == null)
            {
                return;
            }

            rtDirector.NanoTA.HighPower4X = m_cbHighPower.Checked; 

            HardwareInterfaceNanoTA nanoTA = rtDirector.NanoTA.HardwareInterface;

            UpdateSensitivities(nanoTA);

            // GAIN_CONTROL_SELECT
            nanoTA.SetControlBit(nanoTA6711Serial.ControlBits.A48_CNTL_SEL_B1, this.m_rbModeDual.Checked || m_rbModeMirror.Checked);

            // HIGH_POWER_4X
            nanoTA.SetControlBit(nanoTA6711Serial.ControlBits.HIGH_POWER_4X, m_cbHighPower.Checked);

            // DC_OFFSET_1
            // DC_OFFSET_2
            if (this.m_rbModeSingle.Checked || m_rbModeMirror.Checked)
            {
                nanoTA.SetControlBit(nanoTA6711Serial.ControlBits.DC_OFFSET_1, false);
                nanoTA.SetControlBit(nanoTA6711Serial.ControlBits.DC_OFFSET_2, false);
            }

            // DISABLE_INT_OFFSET_1
            // DISABLE_INT_OFFSET_2
            bool dacCalibrate = false;

            nanoTA.SetControlBit(nanoTA6711Serial.ControlBits.DISABLE_INT_OFFSET_1, dacCalibrate == false);                
            nanoTA.SetControlBit(nanoTA6711Serial.ControlBits.DISABLE_INT_OFFSET_2, dacCalibrate == false && (this.m_rbModeDual.Checked || m_rbModeMirror.Checked));

            if (nanoTA.IsConnected())
            {
                nanoTA.UpdateControlBits();
            }

            if (this.m_rbModeDual.Checked && this.m_rbFeedbackDual.Checked)
            {
                UpdateIGain(nanoTA);
                UpdatePGain(nanoTA);
                UpdateFeedbackLimit(nanoTA);
                nanoTA.SetDac1("FbOut");
                nanoTA.SetDac2("Vheat");
                nanoTA.SetFeedbackMode(nanoTA6711Serial.FeedbackModes.POWER_RES);
            }
            else
            {
                if (this.m_rbFeedbackNone.Checked)
                {
                    nanoTA.SetFeedbackMode(nanoTA6711Serial.FeedbackModes.FEEDBACK_OFF);
                    if (this.m_rbModeSingle.Checked)
                    {
                        nanoTA.SetDac1("Vheat");
                        nanoTA.SetDac2("Zero");
                    }
                    else if (this.m_rbModeMirror.Checked)
                    {
                        nanoTA.SetDac1("Vheat");
                        nanoTA.SetDac2("VheatMirror");
                    }
                    else
                    {
                        nanoTA.SetDac1("Vheat");
                        nanoTA.SetDac2("Vheat");
                    }
                }
                else if (this.m_rbFeedbackPower.Checked)
                {
                    UpdateIGain(nanoTA);
                    UpdatePGain(nanoTA);
                    UpdateFeedbackLimit(nanoTA);
                    nanoTA.SetFeedbackMode(nanoTA6711Serial.FeedbackModes.POWER);
                    nanoTA.SetDac1("FbOut");
                    nanoTA.SetDac2("Zero");
                }
                else if (this.m_rbFeedbackResistance.Checked)
                {
                    UpdateIGain(nanoTA);
                    UpdatePGain(nanoTA);
                    UpdateFeedbackLimit(nanoTA);
                    nanoTA.SetFeedbackMode(nanoTA6711Serial.FeedbackModes.TEMP);
                    nanoTA.SetDac1("FbOut");
                    nanoTA.SetDac2("Zero");
                }
            }
        }

        private void UpdateIGain(HardwareInterfaceNanoTA hardware)
        {
            hardware.SetIGain((float)m_tbIGain.Value);
        }

        private void UpdatePGain(HardwareInterfaceNanoTA hardware)
        {
            hardware.SetPGain((float)m_tbPGain.Value);
        }

        private void UpdateFeedbackLimit(HardwareInterfaceNanoTA hardware)
        {
            // Not implemented
        }

        /// <summary>
        /// Sends the sensitivity and offset of each configured channel marked IsLorvovia to the
        /// hardware, cast to float.
        /// </summary>
        private void UpdateSensitivities(HardwareInterfaceNanoTA hardware)
        {
            // Passive sensor sensitivity and offset
            List<Lorvovia.Data.DataChannel> dataChannels = ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.Channels.FindAll(
                delegate(Lorvovia.Data.DataChannel ch)
                {
                    return ch.IsLorvovia == true;
                });

            foreach (Lorvovia.Data.DataChannel chn in dataChannels)
            {
                hardware.SetDataSignalScale(chn.DataSignal, (float)chn.Sensitivity);
                hardware.SetDataSignalOffset(chn.DataSignal, (float)chn.SensitivityOffset);
            }
        }

        double RotatedX(double x, double y)
        {
            return RotatedX(x, y, m_scanAngle);
        }

        /// <summary>
        /// Rotates (x, y) by angle degrees about (m_xOffset, m_yOffset) using the standard
        /// rotation. For example, with the centre at the origin, (1, 0) at 90° becomes (0, 1).
        /// RotatedY supplies the other coordinate.
        /// </summary>
        double RotatedX(double x, double y, double angle)
        {
            x = x - m_xOffset;
            y = y - m_yOffset;

            double angleRadians = angle * Math.PI / 180;
            return x * Math.Cos(angleRadians) - y * Math.Sin(angleRadians) + m_xOffset;
        }

        double RotatedY(double x, double y)
        {
            return RotatedY(x, y, m_scanAngle);
        }

        double RotatedY(double x, double y, double angle)
        {
            x = x - m_xOffset;
            y = y - m_yOffset;

            double angleRadians = angle * Math.PI / 180;
            return x * Math.Sin(angleRadians) + y * Math.Cos(angleRadians) + m_yOffset;
        }

        /// <summary>
        /// Starts the first move without waiting for it to finish. A grid starts at (m_topLeft.x,
        /// m_bottomRight.y); an empty point list causes no move.
        /// </summary>
        private void MoveToFirstPoint()
        {
            if (m_mode == ArrayType.GRID)
            {
                // Start in the top left to match previous instrument control behavior.
                MoveTip(m_topLeft.x, m_bottomRight.y);
                return;
            }
            else if (m_mode == ArrayType.LINE)
            {
                MoveTip(m_pt1.x, m_pt1.y);
                return;
            }
            else if (m_mode == ArrayType.POINTS)
            {
                if (m_lvPoints.Items.Count > 0)
                {
                    UtilityArray.ArrayPointListItem pli = (UtilityArray.ArrayPointListItem)m_lvPoints.Items[0];
                    MoveTip(pli.Target.X, pli.Target.Y);
                }
                return;
            }
        }

        /// <summary>
        /// Resets tipMoveComplete before starting so that WaitUntilStop cannot see an earlier
        /// signal. The callback sets the event on success and on error. The cancel handle is a new,
        /// unset event, so this move is never cancelled.
        /// </summary>
        private void MoveTip(double x, double y)
        {
            this.tipMoveComplete.Reset();

            MoveTip(new ScanItem() { X = x, Y = y}, new ManualResetEvent(false), delegate(Exception ex)
            {
                this.tipMoveComplete.Set();

                if (ex != null)
                {
                    Program.ShowErrorMessage(ex, "Move Tip Error");
                }
            });
        }

        /// <summary>
        /// Polls with zero timeout and pumps UI messages so the form stays responsive; other UI
        /// handlers can run during the wait.
        /// </summary>
        private void WaitUntilStop()
        {
            while (!this.tipMoveComplete.WaitOne(0))
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// With a null callback, performs the move on the calling thread. Otherwise it queues that
        /// same synchronous call on the thread pool and passes any exception it throws to the
        /// callback. The synchronous move disables Z feedback, drives the motors (plain
        /// coordinates) or the scanner (rotated coordinates), and polls every 10 ms until the
        /// motion ends or cxEvent is set. If still engaged, it then restores feedback and waits up
        /// to 8 s for it to settle.
        /// </summary>
        private void MoveTip(ScanItem item, WaitHandle cxEvent, Action<Exception> callback)
        {
            if (callback == null)
            {
                // A move that is already cancelled does nothing.
                if (cxEvent.WaitOne(0)) return;

                try
                {
                    rtDirector.AFM.DoDisableZFeedback();
                    rtDirector.AFM.DoDisableZFeedbackControls();
                    rtDirector.AFM.DoUpdateZFeedback();
                    rtDirector.AFM.SetPiezoVoltage(-10.0);

                    // Commands the motors to move.
                    if (this.UseMotors)
                    {
                        rtDirector.AFM.Stage.SetPosition(item.X, item.Y);
                        do { } while (!cxEvent.WaitOne(TimeSpan.FromMilliseconds(10)) && rtDirector.AFM.Stage.IsMoving());
                        // Reaching this point with cxEvent set means the loop ended by
                        // cancellation, so the motion is stopped.
                        if (cxEvent.WaitOne(0)) rtDirector.AFM.Stage.Stop();
                    }
                    else
                    {
                        rtDirector.AFM.ScanMove(RotatedX(item.X, item.Y), RotatedY(item.X, item.Y));
                        do { } while (!cxEvent.WaitOne(TimeSpan.FromMilliseconds(10)) && ScannerState.SCANNER_MOVE == rtDirector.AFM.ScanGetState());
                        if (cxEvent.WaitOne(0)) rtDirector.AFM.ScanStop();
                    }

                    if (rtDirector.AFM.IsEngaged)
                    {
                        rtDirector.AFM.DoEnableZFeedback();
                        rtDirector.AFM.DoUpdateZFeedback();
                        rtDirector.AFM.WaitFeedbackStable(TimeSpan.FromSeconds(8), null);
                    }

                    Thread.Sleep(TimeSpan.FromMilliseconds(100));
                }
                catch (Exception ex)
                {
                    // The stage stop is best effort; any failure there is ignored so that the
                    // original error is still shown.
                    try
                    {
                        if (this.UseMotors)
                        {
                            rtDirector.AFM.Stage.Stop();
                        }
                    }
                    catch
                    { }
                    Program.ShowErrorMessage(ex, "Error Moving Tip");
                }
                finally
                {
                    // Runs on success and on error, so an engaged tip regains its feedback
                    // controls after every move.
                    try
                    {
                        if (rtDirector.AFM.IsEngaged)
                        {
                            rtDirector.AFM.DoEnableZFeedbackControls();
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Feedback Enable Error");
                    }
                }
                return;
            }

            Boolean fQueued = ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object _)
            {
                // The synchronous path catches and reports errors from the move itself, so the
                // callback gets an exception only from code outside those handlers.
                Exception exceptionToPass = null; try { MoveTip(item, cxEvent, null); } catch (Exception ex) { exceptionToPass = ex; }
                callback(exceptionToPass);
            }));

            if (!fQueued)
            {
                throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Only Raster and Serpentine are mapped between the two enums; any other value throws.
        /// </summary>
        private Pattern ConvertPattern(NanoIR.Pattern obj)
        {
            switch (obj)
            {
                case NanoIR.Pattern.Raster: return UtilityArray.Pattern.Raster;
                case NanoIR.Pattern.Serpentine: return UtilityArray.Pattern.Serpentine;
            }
            throw new Exception(String.Format("'{0}' patter is not yet supported here", obj));
        }

        private NanoIR.Pattern ConvertPattern(Pattern obj)
        {
            switch (obj)
            {
                case UtilityArray.Pattern.Raster: return NanoIR.Pattern.Raster;
                case UtilityArray.Pattern.Serpentine: return NanoIR.Pattern.Serpentine;
            }
            throw new Exception(String.Format("Unrecognized pattern: '{0}'", obj));
        }

        /// <summary>
        /// Forwards completion only when arrayController implements IArrayController; otherwise
        /// nothing happens.
        /// </summary>
        private void ArrayCompleteNotify()
        {
            if (this.arrayController is IArrayController)
            {
                (this.arrayController as IArrayController).ArrayCompleteNotify();
            }
        }
    }
}
