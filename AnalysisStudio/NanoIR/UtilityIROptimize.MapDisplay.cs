/*
 * Maps signal strength over a grid of Resolution by Resolution points centred on the current
 * optimal XY, and keeps the form's controls in step with that scan. CreateMap works out the scan
 * window from the range boxes and OptimalX/OptimalY, allocates one result array per optimize
 * channel and installs a new height map. UpdateHeightMaps copies the selected channel's results
 * into that map, and the UpdateColors overloads turn the values into color-bar colors.
 * DisableACQControls and EnableACQControls lock and unlock the UI around an acquisition, and
 * Cancel unwinds one. Methods that test InvokeRequired re-run themselves on the UI thread, so they
 * can be called from other threads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows;
using System.Windows.Forms;
using System.Drawing.Printing;

using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Controls;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Plot;
using Lorvovia.Plot2D;

using AnalysisStudio.Actuators;


namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Map the signal strength over an area centered at current XY.
    /// </summary>
    public partial class UtilityIROptimize : Form, IRegistryPersistence
    {
        /// <summary>
        /// BeginInvoke posts the update without waiting, so the calling thread is not held up by
        /// drawing; curPt is zero-based. Exceptions raised in the posted delegate are shown in a
        /// message here and are not passed back to the caller.
        /// </summary>
        void UpdateProgressBar( int curPt )
        {
            BeginInvoke( new Action(()=>
            {
                try
                {
                    int totalPts = Resolution * Resolution;

                    // The bar is filled in proportion to the points done, rounded and clamped to
                    // the bar's limits: with Resolution 10 (100 points), limits 0..100 and curPt
                    // 49, the value is (int)(0.5 + 50*100/100) = 50.
                    int minimum = m_progressBar.Minimum;
                    int maximum = m_progressBar.Maximum;

                    // Make sure the value of progress bar does not exceed 100%.
                    m_progressBar.Value = Math.Min( maximum, Math.Max( minimum,  minimum + (int)(0.5+((curPt+1.0)*(maximum - minimum)/(totalPts))) ) );

                    // The message counts from one, so the last point (curPt 99 of 100) reads
                    // "position 100 of 100".
                    m_progressBar.Message = string.Format( "Calculating signal strength at position {0} of {1}", curPt+1, totalPts );
                }
                catch( Exception ex )
                {
                    Program.ShowErrorMessage( ex, "Progress Bar Error" );
                }
            }) );
        }

        /// <summary>
        /// Records the new optimum X. Only the MOVETIP and OAPXY steering sets move the X mirror
        /// right away; the other sets just store the value. The position-list buttons are refreshed
        /// afterwards either way.
        /// </summary>
        void UpdateOptimalX( double um )
        {
            OptimalX = um;

            if( ConfigFileIR6455.SteeringSet.MOVETIP == CurSteeringSet ||
                ConfigFileIR6455.SteeringSet.OAPXY == CurSteeringSet )
            {
                MoveMirror( SteeringAxis.X, um );
            }

            UpdatePositionListButtons();
        }

        /// <summary>
        /// Y counterpart of UpdateOptimalX, with the same rule about which steering sets move the
        /// mirror at once.
        /// </summary>
        void UpdateOptimalY( double um )
        {
            OptimalY = um;

            if( ConfigFileIR6455.SteeringSet.MOVETIP == CurSteeringSet ||
                ConfigFileIR6455.SteeringSet.OAPXY == CurSteeringSet )
            {
                MoveMirror( SteeringAxis.Y, um );
            }

            UpdatePositionListButtons();
        }

        /// <summary>
        /// Invoke is synchronous, so a caller on another thread blocks until both axes are updated
        /// and the map is panned. X is set and moved before Y, and the map pans to the new point
        /// only after both axes are set.
        /// </summary>
        void GloballyUpdateOptimal( double x_um, double y_um )
        {
            if( InvokeRequired )
            {
                Invoke( new Action<double,double>(GloballyUpdateOptimal), x_um, y_um );
                return;
            }

            UpdateOptimalX( x_um );
            UpdateOptimalY( y_um );

            m_map.Pan( (float)x_um, (float)y_um );
        }

        /// <summary>
        /// Restores the controls after an acquisition. Use Spectrum is enabled only when
        /// IsUseSpectrumPossible allows it. The progress bar returns to its minimum with an empty
        /// message.
        /// </summary>
        void EnableACQControls()
        {
            if( InvokeRequired )
            {
                Invoke( new Action(EnableACQControls) );
                return;
            }

            toolStrip1.Enabled = true;

            m_gbIRParams.Enabled = true;
            m_gbXParams.Enabled = true;
            m_gbYParams.Enabled = true;
            groupBox1.Enabled = true;

            // Buttons
            m_btnCalibrate.Enabled = true;
            m_btnOK.Enabled = true;
            m_btnUseSpectrum.Enabled = IsUseSpectrumPossible;
            m_btnAutoScan.Enabled = true;
            m_btnCancel.Enabled = true;
            m_btnExportCSV.Enabled = true;
            toolStripButtonExportCSV.Enabled = true;

            m_btnBeamProfile.Enabled = true;
            m_btnMoveTipToFocus.Enabled = true;

            m_gbTipPosition.Enabled = true;
            gbOAPFocus.Enabled = true;

            m_progressBar.Value = m_progressBar.Minimum;
            m_progressBar.Message = "";
        }

        /// <summary>
        /// Locks the parameter group boxes, the toolstrip and the action buttons for the length of
        /// an acquisition. Cancel stays enabled so the run can still be stopped. The progress bar
        /// is left as it is.
        /// </summary>
        void DisableACQControls()
        {
            if( InvokeRequired )
            {
                Invoke( new Action(DisableACQControls) );
                return;
            }

            toolStrip1.Enabled = false;

            m_gbIRParams.Enabled = false;
            m_gbXParams.Enabled = false;
            m_gbYParams.Enabled = false;
            groupBox1.Enabled = false;

            // Buttons
            m_btnCalibrate.Enabled = false;
            m_btnOK.Enabled = false;
            m_btnUseSpectrum.Enabled = false;
            m_btnAutoScan.Enabled = false;
            m_btnCancel.Enabled = true;
            m_btnExportCSV.Enabled = false;
            toolStripButtonExportCSV.Enabled = false;

            m_btnBeamProfile.Enabled = false;

            m_gbTipPosition.Enabled = false;
            gbOAPFocus.Enabled = false;
        }

        void CreateMap()
        {
            // X range (microns)
            double cx = OptimalX;
            // The window is centred on the current optimum: with OptimalX 10 µm and an X range of
            // 20 µm, the scan runs from 0 to 20 µm.
            m_xStart = -m_tbXRange.ValueMicro / 2 + cx;
            m_xEnd = m_tbXRange.ValueMicro / 2 + cx;

            // Y range (microns)
            double cy = OptimalY;
            m_yStart = -m_tbYRange.ValueMicro / 2 + cy;
            m_yEnd = m_tbYRange.ValueMicro / 2 + cy;

            // Reset all results
            Results.Clear();
            foreach( object result in m_cbOptimizeChannels.Items )
            {
                Results.Add( result, new double[Resolution * Resolution] );
            }

            // Create map
            {
                // The display size is Resolution*10 clamped to 200..450 pixels: Resolution 16
                // gives 200, 30 gives 300 and 64 gives 450. The grid origin is the window's lower
                // corner (m_xStart, m_yStart), and the cell size comes from the X/Y resolution
                // boxes.
                m_heightMap = m_plotFactory.CreateHeightMapInterpolated(
                    Resolution, Resolution,
                    Math.Min( Math.Max( 200, Resolution * 10 ), 450 ), Math.Min( Math.Max( 200, Resolution * 10 ), 450 ),
                    (float)m_tbXResolution.ValueMicro, (float)m_tbYResolution.ValueMicro,
                    (float)m_xStart, (float)m_yStart, 0, 0, 0 );

                if( m_heightMap is PlotObjectHeightMap2DInterpolated )
                {
                    PlotObjectHeightMap2DInterpolated heightMapInterpolated = m_heightMap as PlotObjectHeightMap2DInterpolated;

                    // If no interpolation mode has been chosen yet, the combo box takes the new
                    // map's default mode. Otherwise the user's earlier choice is applied to the
                    // new map.
                    if( m_cbInterpolation.SelectedItem == null )
                    {
                        m_cbInterpolation.SelectedItem = PlotObjectHeightMap2DInterpolated.InterpolationModeList.Get( heightMapInterpolated.InterpolationMode );
                    }
                    else
                    {
                        heightMapInterpolated.InterpolationMode = (m_cbInterpolation.SelectedItem as PlotObjectHeightMap2DInterpolated.InterpolationModeDefinition).Type;
                    }
                }
                else
                {
                    // When the factory returns a map without interpolation, the interpolation
                    // selector and its label are hidden.
                    m_cbInterpolation.Visible =
                    labelInterpolation.Visible = false;
                }

                m_heightMap.TargetsEnabled = false;

                // Beam profile and CSV export are switched off because the new map holds no
                // measured data yet.
                m_btnBeamProfile.Enabled = false;
                m_btnExportCSV.Enabled = false;
                toolStripButtonExportCSV.Enabled = false;

                m_map.ClearHeightMaps();
                m_map.HeightMaps.Add( m_heightMap );

                // Units and prefix for the color bar and the map come from the selected channel,
                // which may be a DataChannel or an OptimizeChannelDefinition. When the channel is
                // null or of another type, the previous units are kept.
                object channel = SelectedChannel;
                if( channel != null )
                {
                    if( channel is DataChannel )
                    {
                        var dataChannel = channel as DataChannel;
                        m_colorBar.Axis.SetUnits( dataChannel.Metric, dataChannel.Prefix );
                        m_heightMap.Units = dataChannel.Metric;
                        m_heightMap.UnitPrefix = dataChannel.Prefix;
                    }
                    else if( channel is OptimizeChannelDefinition )
                    {
                        var optimizeChannelDefinition = channel as OptimizeChannelDefinition;
                        m_colorBar.Axis.SetUnits( optimizeChannelDefinition.Metric, optimizeChannelDefinition.Prefix );
                        m_heightMap.Units = optimizeChannelDefinition.Metric;
                        m_heightMap.UnitPrefix = optimizeChannelDefinition.Prefix;
                    }
                }

                m_map.Reset();
            }
        }

        /// <summary>
        /// Searches the palette folder for a file whose name, minus its last four characters (the
        /// extension), equals palette. Every match is applied in turn, so the last match wins. If
        /// the folder is missing or nothing matches, the color bar keeps its current palette.
        /// </summary>
        void LoadPalette( string palette )
        {
            string paletteFolder = Program.PaletteFolder;
            if( Directory.Exists( paletteFolder ) )
            {
                foreach( var paletteFile in Directory.GetFiles( paletteFolder ) )
                {
                    var name = Program.FileName( paletteFile );
                    if( name.Length > 4 ) name = name.Substring( 0, name.Length - 4 );
                    if( name == palette )
                    {
                        m_colorBar.PaletteFile = paletteFile;
                        m_colorBar.UpdateColors( 0.5, 0.5 );
                    }
                }
            }
        }

        /// <summary>
        /// Finds one minimum and maximum across all height maps so they share one color scale,
        /// using interpolated data where a map has it. This overload does not recompute the
        /// interpolation first. With no height maps the second loop never runs, so nothing is
        /// recolored.
        /// </summary>
        void UpdateColors()
        {
            double min = double.PositiveInfinity;
            double max = double.NegativeInfinity;

            foreach( PlotObjectHeightMap heightMap in m_map.HeightMaps )
            {
                var data = heightMap.Data;

                if( heightMap is PlotObjectHeightMap2DInterpolated )
                {
                    data = ((PlotObjectHeightMap2DInterpolated)heightMap).InterpolatedData;
                }

                for( int i = 0; i < data.Length; i++ )
                {
                    min = Math.Min( min, data[i] );
                    max = Math.Max( max, data[i] );
                }
            }

            foreach( PlotObjectHeightMap heightMap in m_map.HeightMaps )
            {
                UpdateColors( heightMap, min, max );
            }
        }

        /// <summary>
        /// Recomputes the interpolated data first, so the colors reflect the latest Data. The range
        /// is then taken from this one map only.
        /// </summary>
        void UpdateColors( PlotObjectHeightMap heightMap )
        {
            if( heightMap is PlotObjectHeightMap2DInterpolated )
            {
                ((PlotObjectHeightMap2DInterpolated)heightMap).CalculateInterpolatedData();
            }

            double min = double.PositiveInfinity;
            double max = double.NegativeInfinity;

            var data = heightMap.Data;

            if( heightMap is PlotObjectHeightMap2DInterpolated )
            {
                data = ((PlotObjectHeightMap2DInterpolated)heightMap).InterpolatedData;
            }

            for( int i = 0; i < data.Length; i++ )
            {
                min = Math.Min( min, data[i] );
                max = Math.Max( max, data[i] );
            }

            UpdateColors( heightMap, min, max );
        }

        /// <summary>
        /// Maps each value linearly onto 0..1 of the color bar and clamps anything outside that
        /// range: with min 2 and max 6 the range is 4, so a value of 3 gets index 0.25. A NaN min
        /// or max throws before any colors are built.
        /// </summary>
        void UpdateColors( PlotObjectHeightMap heightMap, double min, double max )
        {
            m_colorBar.UpdateColors( 0.5, 0.5 );

            if( double.IsNaN( min ) || double.IsNaN( max ) )
            {
                throw new ArgumentException();
            }

            if( m_map.HeightMaps.Count > 0 )
            {
                // Taking the smaller of the two makes the result right even if min and max are
                // passed in swapped order.
                double vMin = Math.Min( max, min );
                // The 1e-9 floor prevents division by zero on a flat map; in that case every value
                // maps to index 0.
                double vRange = Math.Max( Math.Abs( max - min ), 1e-9 );
                double invRange = 1 / vRange;

                var data = heightMap.Data;

                if( heightMap is PlotObjectHeightMap2DInterpolated )
                {
                    data = ((PlotObjectHeightMap2DInterpolated)heightMap).InterpolatedData;
                }

                int num = data.Length;
                Color[] colors = new Color[num];
                for( int i = 0; i < num; i++ )
                {
                    var value = (data[i] - vMin) * invRange;
                    double colorIndex = Math.Min( 1, Math.Max( 0, value ) );
                    // A NaN in the data makes the index NaN, because Math.Min and Math.Max pass
                    // NaN through. It is rejected here instead of being drawn.
                    if( double.IsNaN( colorIndex ) )
                    {
                        throw new Exception( "Invalid data encountered." );
                    }
                    colors[i] = m_colorBar.GetColor( colorIndex );
                }
                heightMap.UpdateColorBuffer( colors );

                try
                {
                    m_map.Invalidate();

                    // The axis prefix follows the size of the values. Max 5e-4 shows in micro, max
                    // 0.5 in milli, and max 20 with a range of 30 in plain units. A span under
                    // 1e-3 also picks micro even when max is large.
                    if( max < 1e-3 || vRange < 1e-3 )
                    {
                        m_colorBar.Axis.Max.Prefix = Lorvovia.Metric.Prefix.micro;
                        m_colorBar.Axis.Min.Prefix = Lorvovia.Metric.Prefix.micro;
                    }
                    else if( max < 1 || vRange < 1 )
                    {
                        m_colorBar.Axis.Max.Prefix = Lorvovia.Metric.Prefix.milli;
                        m_colorBar.Axis.Min.Prefix = Lorvovia.Metric.Prefix.milli;
                    }
                    else
                    {
                        m_colorBar.Axis.Max.Prefix = Lorvovia.Metric.Prefix.none;
                        m_colorBar.Axis.Min.Prefix = Lorvovia.Metric.Prefix.none;
                    }
                    m_colorBar.Axis.Max.Value = max;
                    m_colorBar.Axis.Min.Value = min;
                    m_colorBar.Reset();
                }
                catch( Exception ex )
                {
                    // Any failure while updating the axis is wrapped so that the caller sees a
                    // color-range error, with the original exception kept as the inner exception.
                    throw new Exception( "Color range problem.", ex );
                }
            }
        }

        void UpdateRangeLabel()
        {
            // Both sizes are shown with at most one decimal, so 12.34 by 8 reads "12.3 μm X 8 μm".
            m_lblScanRange.Text = string.Format( "{0:0.#} μm X {1:0.#} μm", RangeXUm, RangeYUm );
        }

        /// <summary>
        /// Zooms the view to the scan window centred on the optimum. With centre (5, 5) and a 10 by
        /// 6 µm range, the view becomes (0, 2)–(10, 8). The scan target is sized by its
        /// half-extents and moved to the centre at z 0.
        /// </summary>
        void UpdateZoom()
        {
            // Center of the map
            float cx = (float)OptimalX;
            float cy = (float)OptimalY;

            // Zoom range (microns)
            float dx = (float)RangeXUm / 2;    // deltaX
            float dy = (float)RangeYUm / 2;    // deltaY

            m_map.Zoom( cx - dx, cy - dy, cx + dx, cy + dy );

            m_scanTarget.SizeTarget( dx, dy );
            m_scanTarget.MoveTarget( cx, cy, 0 );

            m_map.Invalidate();
        }

        /// <summary>
        /// Shows the smallest and largest scan window for the current steering set. The zoom
        /// trackbar spans a factor of 2^(Maximum−Minimum), so a 0..4 trackbar gives a factor of 16.
        /// M13M14 scales its step at the tip by Resolution−1 intervals. OAPXY starts from its full
        /// voltage span at the tip and divides down to the minimum. Any other steering set throws.
        /// </summary>
        void UpdateZoomLimits()
        {
            double max_um;
            double min_um;
            switch( CurSteeringSet )
            {
                case ConfigFileIR6455.SteeringSet.M13M14:
                    max_um = m_rtmActuators.IRGetM13UmPerUStepAtTip() * (Resolution-1) * Math.Pow( 2, m_tbZoom.Maximum - m_tbZoom.Minimum );
                    min_um = m_rtmActuators.IRGetM13UmPerUStepAtTip() * (Resolution-1);
                    break;
                case ConfigFileIR6455.SteeringSet.M20M30:
                    max_um = M20M30_MaxZoomUm * Math.Pow( 2, m_tbZoom.Maximum - m_tbZoom.Minimum );
                    min_um = M20M30_MaxZoomUm;
                    break;
                case ConfigFileIR6455.SteeringSet.MOVETIP:
                    max_um = TipMove_MaxZoomUm * Math.Pow( 2, m_tbZoom.Maximum - m_tbZoom.Minimum );
                    min_um = TipMove_MaxZoomUm;
                    break;
                case ConfigFileIR6455.SteeringSet.OAPXY:
                    max_um = m_rtmActuators.IRGetOAPXMicronsPerVoltAtTip() * System.Math.Abs( m_rtmActuators.IRGetOAPXMaxVolts() - m_rtmActuators.IRGetOAPXMinVolts() );
                    min_um = max_um / Math.Pow( 2, m_tbZoom.Maximum - m_tbZoom.Minimum );
                    break;
                default:
                    throw new ArgumentException();
            }
            labelZoomLimitMin.Text = string.Format( "{0:0.#} μm", min_um );
            labelZoomLimitMax.Text = string.Format( "{0:0.#} μm", max_um );
        }

        /// <summary>
        /// Refreshes the map's units and data from the selected channel. With no results for that
        /// channel, the map is zero-filled. Either way, the final cast requires an interpolated
        /// map.
        /// </summary>
        void UpdateHeightMaps()
        {
            var selectedChannel = SelectedChannel;
            if( selectedChannel is DataChannel )
            {
                m_heightMap.Units = (selectedChannel as DataChannel).Metric;
                m_heightMap.UnitPrefix = (selectedChannel as DataChannel).Prefix;
            }
            else if( selectedChannel is OptimizeChannelDefinition )
            {
                m_heightMap.Units = (selectedChannel as OptimizeChannelDefinition).Metric;
                m_heightMap.UnitPrefix = (selectedChannel as OptimizeChannelDefinition).Prefix;
            }

            if( selectedChannel != null && Results.ContainsKey( selectedChannel ) )
            {
                for( int row = 0; row < m_heightMap.Rows; row++ )
                {
                    for( int col = 0; col < m_heightMap.Columns; col++ )
                    {
                        // Rows are written in reverse order, so result row 0 lands in the map's
                        // last row. With Resolution 3, result index 1 (row 0, col 1) goes to data
                        // index (3−0−1)*3+1 = 7. The loops run over the map's Rows and Columns,
                        // but the indexes use Resolution, so the two must match, as CreateMap
                        // makes them.
                        m_heightMap.Data[(Resolution - row - 1) * Resolution + col] = System.Convert.ToSingle( Results[selectedChannel][row * Resolution + col] );
                    }
                }
            }
            else
            {
                for( int index = 0; index < m_heightMap.Data.Length; index++ )
                {
                    m_heightMap.Data[index] = 0;
                }
            }
            ((PlotObjectHeightMap2DInterpolated)m_heightMap).CalculateInterpolatedData();
        }

        /// <summary>
        /// With the MOVETIP steering set, all position-list editing is disabled. Otherwise each
        /// button is enabled only when its action applies: Remove needs a selection, Remove All
        /// needs items, and Clear All needs stored polarizer focus offsets.
        /// </summary>
        void UpdatePositionListButtons()
        {
            if( InvokeRequired )
            {
                Invoke( new Action(UpdatePositionListButtons) );
                return;
            }

            if( ConfigFileIR6455.SteeringSet.MOVETIP == CurSteeringSet )
            {
                m_btnAdd.Enabled = false;
                m_btnUseSpectrum.Enabled = false;
                m_btnClearAll.Enabled = false;

                m_btnRemove.Enabled = false;
                m_btnRemoveAll.Enabled = false;

                return;
            }

            m_btnAdd.Enabled = true;
            m_btnUseSpectrum.Enabled = IsUseSpectrumPossible;

            m_btnRemove.Enabled = m_lbOptimizationPoints.SelectedItems.Count > 0;
            m_btnRemoveAll.Enabled = m_lbOptimizationPoints.Items.Count > 0;
            m_btnClearAll.Enabled = m_polarizerFocusOffsets.Count > 0;

            // Show update if this wave number is already in the list
            string text = "Add";
            double curWavenumber = Wavenumber;
            foreach( IRLaserOffset irLaserOffset in m_lbOptimizationPoints.Items )
            {
                // The wavenumbers are compared exactly as doubles, so the button reads "Update"
                // only when a stored offset has exactly the current wavenumber.
                if( irLaserOffset.Wavenumber == curWavenumber )
                {
                    text = "Update";
                    break;
                }
            }
            m_btnAdd.Text = text;
        }

        void ClearCachedData()
        {
            // Zeroes the stored results in place, so the channel keys and array sizes stay the
            // same, unlike CreateMap, which rebuilds them.
            foreach( var r in Results.Values )
            {
                Array.Clear( r, 0, r.Length );
            }
        }

        /// <summary>
        /// Import csv file.  In Excel right click on the entire table and select Copy.
        /// Open Notepad, press Ctrl-V and save as "example.csv".
        /// </summary>
        /// <param name="csvFilepath">Path to CSV file</param>
        private double[,] GetCSVData( string csvFilepath )
        {
            double[,] csvData = null;
            List<string[]> rows = new List<string[]>();

            try
            {
                // Open the file for reading.
                using( FileStream fileStreamIn = new FileStream( csvFilepath, FileMode.Open, FileAccess.Read ) )
                {
                    using( StreamReader inFile = new StreamReader( fileStreamIn ) )
                    {
                        // Read all rows into memory
                        string stringLineIn;
                        while( (stringLineIn = inFile.ReadLine()) != null )
                        {
                            // Splitting is on every comma, with no handling of quoted fields.
                            string[] row = stringLineIn.Split( new Char[] { ',' } );
                            rows.Add( row );
                        }

                        int rowCount = rows.Count;
                        // The column count is the shortest row's length, so longer rows are cut
                        // off: rows "1,2,3" and "4,5" give 2 columns by 2 rows.
                        int colCount = int.MaxValue;
                        foreach( string[] r in rows )
                        {
                            colCount = Math.Min( colCount, r.Length );
                        }
                        
                        // The result is indexed [column, row], so in the example above
                        // csvData[1,0] is 2.
                        csvData = new double[colCount, rowCount];
                        for( int colIndex = 0; colIndex < colCount; colIndex++ )
                        {
                            for( int rowIndex = 0; rowIndex < rowCount; rowIndex++ )
                            {
                                try
                                {
                                    // Parsing uses the current culture. Any cell that fails to
                                    // parse is stored as 0 and does not stop the import.
                                    csvData[colIndex, rowIndex] = Double.Parse( rows[rowIndex][colIndex] );
                                }
                                catch
                                {
                                    csvData[colIndex, rowIndex] = 0;
                                }
                            }
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                // When the file cannot be opened or read, the error is shown and null is returned,
                // because csvData is only assigned after all lines are read.
                Program.ShowErrorMessage( ex, "File Error" );
            }
            return csvData;
        }

        void Cancel()
        {
            // Sets CancelWasPressed and disables Cancel at once, so a second press cannot run this
            // again.
            CancelWasPressed = true;
            m_btnCancel.Enabled = false;

            m_quiet = false;

            // Map input is turned back on and the offset labels are hidden, returning the map to
            // its idle state.
            m_map.InputEnabled = true;

            m_lblXOffset.Visible = false;
            m_lblYOffset.Visible = false;

            // reset it so we can restart it again
            m_progressBar.Value = 0;
            m_progressBar.Message = "cancelling...";

            if( !KeepIRLaserOn )
            {
                // The laser is stopped only when KeepIRLaserOn is off.
                m_rtmNanoIR.IRStopLaser( false );
            }
            // Re-enables the controls, which also resets the progress bar and clears its message.
            // The map is then recolored over all height maps.
            EnableACQControls();
            UpdateColors();
        }

        /////////////////////////////////////////////////
        #region Form Lifetime
        /////////////////////////////////////////////////
        protected override void Dispose( bool disposing )
        {
            // The designer's component container is disposed only on an explicit Dispose
            // (disposing true), not when called from a finalizer.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

    }
}
