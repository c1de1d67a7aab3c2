/*
 * Runs the instrument-facing side of an array scan. It writes a stepped value to whichever output
 * signal is selected and fills the map plot with a blank placeholder, an optical camera frame or
 * AFM channel images. It also saves and reloads the form's settings in the current-user registry,
 * snapshots and restores Nanoscope scan geometry, and handles aborting a scan. Blank and optical
 * captures clear the plot's maps and channel views before showing one bitmap, and ReplaceImageMaps
 * does the same clearing before adding channels. The Nanoscope path adds to the existing maps
 * instead. ScanStateRestore writes back only what the last ScanStateFreeze stored, and the two
 * registry methods share one key path and its value names.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Lorvovia;
using Lorvovia.AFMAutomation.Nanoscope;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis2D;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using AnalysisStudio.AFM;
using AnalysisStudio.NanoIR;
using AnalysisStudio.NanoTA;
using AnalysisStudio.Video;
using Lorvovia.Exceptions;
using Lorvovia.Utilities;
using Microsoft.Win32;
using System.Runtime.Serialization.Json;
using Lorvovia.Config;
using Aerotech.Ensemble.Dialogs;

namespace AnalysisStudio
{
  public partial class UtilityArray : Form
  {
    #region NanoTA step output methods
    /// <summary>
    /// Sends the value to the hardware setting chosen by the step-output channel's DataSignal,
    /// using case-sensitive literal matches. Nothing happens when step output is disabled, when no
    /// channel is set, or when the signal matches no branch. Any exception is rethrown wrapped,
    /// with the cause kept as InnerException.
    /// </summary>
    private void SetStepChannelOutput( double value )
    {
      try
      {
        if( StepOutputEnabled )
        {
          ChannelDefinition definition = StepOutputChannel;
          if( definition != null )
          {
            // Drive amplitudes arrive as percentages and are divided by 100, so a step value of 35
            // is written as 0.35.
            if( "TappingDriveAmp" == definition.DataSignal )
            {
              rtDirector.AFM.Controller.DriveAmplitude = value / 100.0;
            }
            else if( "TappingDriveFreq" == definition.DataSignal )
            {
              rtDirector.AFM.Controller.DriveFrequency = value;
            }
            else if( "AuxDriveAmp" == definition.DataSignal )
            {
              rtDirector.AFM.Controller.AuxDriveAmplitude = value / 100.0;
            }
            else if( "AuxDriveFreq" == definition.DataSignal )
            {
              rtDirector.AFM.Controller.AuxDriveFrequency = value;
            }
            else if( "VHeat" == definition.DataSignal )
            {
              // Heater output is computed as a float before it is sent to the NanoTA hardware.
              if (rtDirector != null)
              {
                float heatingPower;
                if (rtDirector.ThermalCal != null)
                {
                  // With a thermal calibration, the value is first mapped through the
                  // calibration's inverse fit. In both branches the result is divided by 4 when
                  // HighPower4X is set, so an uncalibrated step of 8 is sent as 2.
                  heatingPower = (float)rtDirector.ThermalCal.GetInverseFitValue(value) / ((HighPower4X) ? 4 : 1);
                }
                else
                {
                  heatingPower = (float)(value / ((HighPower4X) ? 4 : 1));
                }
                // The hardware signal is written under the name "Vheat", while the channel matched
                // above reads "VHeat".
                rtDirector.NanoTA.HardwareInterface.SetDataSignal("Vheat", heatingPower);
              }
            }
            else if( "engageforce" == definition.DataSignal )
            {
              rtDirector.AFM.EngageSettings.DeltaSetpoint = value;
            }
            else if( "acengageforce" == definition.DataSignal )
            {
              // The AC engage setpoint is also a percentage, so 50 becomes 0.5.
              rtDirector.AFM.EngageSettings.ACSetpoint = value / 100.0;
            }
            else if( "irpolarization" == definition.DataSignal )
            {
              // Polarization and IR power go through the main form's IR control panel, and the
              // step is skipped when that panel is not available.
              ControlPanelIR ctrl = Program.TheMainForm.GetNanoIRControls();
              if( null != ctrl )
              {
                ctrl.PushPolarization( value );
              }
            }
            else if( "irpower" == definition.DataSignal )
            {
              ControlPanelIR ctrl = Program.TheMainForm.GetNanoIRControls();
              if( null != ctrl )
              {
                // IR power is scaled from percent to a fraction before it is pushed.
                ctrl.PushIRPower( value / 100.0 );
              }
            }
            else if( "irwavenumber" == definition.DataSignal )
            {
              // The step value is treated as centi-prefixed and converted to the unprefixed unit
              // before the wavelength call.
              rtDirector.NanoIR.IRSetWavelength( DataValue.Convert( value, Prefix.Centi, Prefix.None ) );
            }
            else if( "HiResTriggerFreq" == definition.DataSignal )
            {
              // The trigger frequency is converted from kilo to base units. The current pulse
              // width and duty cycle are passed back unchanged, so only the frequency moves. This
              // needs both the NanoIR object and the IR panel.
              ControlPanelIR ctrl = Program.TheMainForm.GetNanoIRControls();
              if( rtDirector.NanoIR != null && ctrl != null )
              {
                ctrl.PushPulseParams( DataValue.Convert( value, Prefix.Kilo, Prefix.None ),
                                      rtDirector.NanoIR.PulseWidth, rtDirector.NanoIR.DutyCycle );
              }
            }
            else if( "cafmbias" == definition.DataSignal )
            {
              // The bias goes through the direct-output panel and is skipped when that panel is
              // missing.
              ControlPanelDirectOutput ctrl = Program.TheMainForm.GetDirectOutControls();
              if( null != ctrl )
              {
                ctrl.PushCAFMBias( value );
              }
            }
            else if( "auxdac" == definition.DataSignal )
            {
              if (rtDirector.NanoTA != null)
              {
                // The channel's own signal name is passed through, so the hardware receives
                // "auxdac" with the value as a float.
                rtDirector.NanoTA.HardwareInterface.SetDataSignal(definition.DataSignal, (float)value);
              }
            }
          }
        }
      }
      catch( Exception ex )
      {
        throw new Exception( "A failure occurred while writing to the step-output channel.", ex );
      }
    }

    /// <summary>
    /// Formats the current StepValue to two significant digits, using the metric and prefix of the
    /// step-start box so the label matches the units the user entered.
    /// </summary>
    private string FormatStepOutputString()
    {
      DataValue dataValue = new DataValue();
      dataValue.SignificantDigits = 2;
      dataValue.Metric = m_tbStepStart.Metric;
      dataValue.Prefix = m_tbStepStart.Prefix;
      dataValue.Value = StepValue;
      return dataValue.FriendlyString;
    }

    /// <summary>
    /// Same formatting as the overload above, but for the value stored in a scan item rather than
    /// the current step.
    /// </summary>
    private string FormatStepOutputString( ScanItem item )
    {
      DataValue dataValue = new DataValue();
      dataValue.SignificantDigits = 2;
      dataValue.Metric = m_tbStepStart.Metric;
      dataValue.Prefix = m_tbStepStart.Prefix;
      dataValue.Value = item.Value;
      return dataValue.FriendlyString;
    }
    #endregion

    #region NanoTA image capture methods
    /// <summary>
    /// Re-runs the AFM's automatic setpoint, then waits up to 5 seconds for feedback to settle.
    /// cxEvent is handed to that wait and defaults to null.
    /// </summary>
    private void ResetForce( WaitHandle cxEvent = null )
    {
      rtDirector.AFM.AutoSetpoint();

      rtDirector.AFM.WaitFeedbackStable( TimeSpan.FromSeconds( 5 ), cxEvent );
    }

    /// <summary>
    /// Shows a 320x240 bitmap filled with a system gradient colour as a 100 by 75 image whose
    /// corner sits at (-50, -37.5), which centres it on the origin.
    /// </summary>
    private void BlankCameraImageCapture()
    {
      try
      {
        DateTime timeStamp = DateTime.Now;
        Bitmap bitmap = new Bitmap( 320, 240 );

        using( Graphics graphics = Graphics.FromImage( bitmap ) )
        {
          Brush brush = System.Drawing.SystemBrushes.GradientInactiveCaption;
          graphics.FillRectangle( brush, 0, 0, bitmap.Width, bitmap.Height );
        }

        SizeF size = new SizeF( 100.0f, 75.0f );
        Location location = new Location( -50.0, -37.5 );
        // Pixel spacing is size divided by pixels minus one, so the edge pixels land on the
        // borders: 100/319 ≈ 0.313 across and 75/239 ≈ 0.314 down.
        PlotObjectHeightMapBmp image = new PlotObjectHeightMapBmp( bitmap, size.Width / ( bitmap.Width - 1 ), size.Height / ( bitmap.Height - 1 ), location.X, location.Y );
        image.TimeStamp = timeStamp;
        // These steps are the same sequence ReplaceImage performs: drop channel views and maps,
        // add the single image, then reset the plot and its zoom.
        m_afmChannelViews.Clear();
        m_map.ClearHeightMaps();
        m_map.HeightMaps.Add( image );
        m_map.Reset();
        m_map.ResetZoomPan();
      }
      catch( Exception ex )
      {
        throw new Exception( "Failure to load optical image.", ex );
      }
    }

    /// <summary>
    /// Grabs a camera frame, resamples it and places it on the plot at the camera's physical
    /// position. A null frame raises an error, which is wrapped like any other failure.
    /// </summary>
    private void OpticalCapture()
    {
      try
      {
        VideoCtrl cam = CameraControl;
        DateTime timeStamp = DateTime.Now;
        Bitmap capture = cam.CaptureImage();
        if( null == capture )
        {
          throw new Exception( "Unable to capture video camera image." );
        }
        // The frame is resampled to 400 pixels wide with its aspect kept, so a 640x480 frame
        // becomes 400x300.
        double aspect = capture.Height / (double)capture.Width;
        Bitmap bitmap = new Bitmap( 400, (int)( 400 * aspect ) );
        using( Graphics graphics = Graphics.FromImage( bitmap ) )
        {
          graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
          graphics.DrawImage( capture,
                              new Rectangle( 0, 0, bitmap.Width, bitmap.Height ),
                              new Rectangle( 0, 0, capture.Width, capture.Height ),
                              GraphicsUnit.Pixel );
        }

        // Physical size comes from the camera and the corner position from the AFM, with the same
        // size / (pixels - 1) spacing as the blank image.
        SizeF size = cam.ImageSizeUm;
        Location location = rtDirector.AFM.GetAbsoluteCameraImageCornerLocation();
        PlotObjectHeightMapBmp image = new PlotObjectHeightMapBmp( bitmap, size.Width / ( bitmap.Width - 1 ), size.Height / ( bitmap.Height - 1 ), location.X, location.Y );
        image.TimeStamp = timeStamp;
        ReplaceImage( image );
      }
      catch( Exception ex )
      {
        throw new Exception( "Failure to load optical image.", ex );
      }
    }

    private void AFMCapture()
    {
      // Nanoscope controllers deliver finished images through their own capture call, and every
      // other controller goes through per-input line-fit captures.
      if( rtDirector.AFM.Controller is HardwareInterfaceAFMNanoscope)
      {
        AFMCaptureNanoscope();
      }
      else
      {
        AFMCaptureLorvovia();
      }
    }
    private void AFMCaptureLorvovia()
    {
      try
      {
        // Produces one line-fit image per enabled input and drops null results. The query is lazy,
        // so the captures actually run inside ReplaceImageMaps' loop, after the channel list and
        // maps have been cleared.
        ReplaceImageMaps( (from input in rtDirector.AFM.Inputs
                           where !input.IsDisabled
                           select rtDirector.AFM.CaptureLineFitImage( input )).Where( map => map != null ) );
      }
      catch( Exception ex )
      {
        throw new Exception( "Failure acquiring AFM image.", ex );
      }
    }

    /// <summary>
    /// Converts each Nanoscope image to a height map and applies the configured default fit. It
    /// adds the map to the plot without clearing earlier maps, then sets that channel's Z display
    /// range.
    /// </summary>
    private void AFMCaptureNanoscope()
    {
      try
      {
        // One timestamp taken before the capture is shared by every image in the batch.
        DateTime timeStamp = DateTime.Now;

        foreach (NanoscopeAFMImage nsImage in ((HardwareInterfaceAFMNanoscope)rtDirector.AFM.Controller).AFMCapture())
        {
          PlotObjectHeightMap map = NanoscopeAFMImageToPlotHeightMap( nsImage );
          map.TimeStamp = timeStamp;
          // The scan angle is converted from radians to degrees, so π/2 becomes 90, and the map is
          // rotated about (0, 0).
          map.Rotate( (float)( nsImage.ScanAngle * 180.0 / Math.PI ), 0, 0 );
          AddMapChannel( nsImage.DataType.ToString(), nsImage.Label );

          // OFFSET and PLANEFIT both use a plane fit on both axes, of order 0 (a constant) and
          // order 1 respectively. LINEFIT uses the flatten plug-in instead.
          if( AFMCaptureFit.NONE != rtDirector.AFM.AFMDefaultCaptureFit )
          {
            PlugInModify2D plugin = null;
            switch( rtDirector.AFM.AFMDefaultCaptureFit )
            {
            case AFMCaptureFit.OFFSET:
              plugin = new PlugInPlaneFit();
              ((PlugInPlaneFit)plugin).PlaneFitView.FitAxis =
                 ControlPlaneFit.PlaneFitAxis.XY;
              ((PlugInPlaneFit)plugin).PlaneFitView.Order = 0;
              break;

            case AFMCaptureFit.PLANEFIT:
              plugin = new PlugInPlaneFit();
              ((PlugInPlaneFit)plugin).PlaneFitView.FitAxis =
                 ControlPlaneFit.PlaneFitAxis.XY;
              ((PlugInPlaneFit)plugin).PlaneFitView.Order = 1;
              break;

            case AFMCaptureFit.LINEFIT:
              plugin = new PlugInFlatten();
              break;
            }

            // The map is sent through the plug-in as a single input. Only the first output, if
            // any, is copied back.
            plugin.Input.Clear();
            plugin.Input.Add( P3DHeightMapToPlugInData2D( map ) );
            plugin.Do();

            if( plugin.Output.Count > 0 )
            {
              // The plug-in data is indexed [column][row] while map.Data is row-major, so the copy
              // transposes. With 256 columns, row 2 column 5 goes to index 2*256+5 = 517.
              PlugInData2D processed = (PlugInData2D)plugin.Output[0];
              for( int iRow = 0; iRow < map.Rows; iRow++ )
              {
                int index = iRow * map.Columns;
                for( int iColumn = 0; iColumn < map.Columns; iColumn++ )
                {
                  map.Data[index + iColumn] = (float)processed.Data[iColumn][iRow];
                }
              }
            }
          }

          m_map.HeightMaps.Add( map );

          Prefix prefix = DataUnit.GetPrefix(nsImage.Units);
          AFMChannelView view = GetAFMChannelViewSettings( map.DataType );
          // ZRangeMax is ZScale / DataScale and ZRange is ZScale, both converted into the image's
          // unit prefix.
          view.ZRangeMax = DataValue.Convert( nsImage.ZScale / nsImage.DataScale, Prefix.None, prefix );
          view.ZRange    = DataValue.Convert( nsImage.ZScale, Prefix.None, prefix );
          view.Label = nsImage.Label;
        }
        // The first channel is selected only when no data type is selected yet, so an existing
        // choice is kept.
        if( string.IsNullOrWhiteSpace( SelectedDataType )
            && m_cbMapChannel.Items.Count > 0 )
        {
          m_cbMapChannel.SelectedIndex = 0;
        }
        UpdateMapChannelVisibility();
        UpdateChannelUnits();
        m_map.ResetZoomPan();
      }
      catch( Exception ex )
      {
        throw new Exception( "Failure acquiring AFM image from Nanoscope.", ex );
      }
    }

    /// <summary>
    /// Swaps whatever the plot shows for a single bitmap and resets its view and zoom.
    /// </summary>
    private void ReplaceImage( PlotObjectHeightMapBmp img )
    {
      m_afmChannelViews.Clear();
      m_map.ClearHeightMaps();
      m_map.HeightMaps.Add( img );
      m_map.Reset();
      m_map.ResetZoomPan();
    }

    /// <summary>
    /// Rebuilds the channel combo box and plot from a fresh set of maps. The previous m_bUpdating
    /// value is saved and restored in finally, so a nested call returns the caller's flag even on
    /// exception, and the flag stays true during the rebuild.
    /// </summary>
    private void ReplaceImageMaps( IEnumerable<PlotObjectHeightMap> maps )
    {
      bool stacked = m_bUpdating;
      try
      {
        m_bUpdating = true;

        m_cbMapChannel.Items.Clear();
        m_afmChannelViews.Clear();
        m_map.ClearHeightMaps();
        foreach( PlotObjectHeightMap map in maps )
        {
          if( map != null )
          {
            // Yaw is zeroed and the scan angle recorded. The offsets are the map's centre: with x
            // = -10, 256 columns and 0.08 resolution, the centre is -10 + 255*0.08*0.5 = 0.2. Each
            // map overwrites these fields, so the last map wins.
            map.Yaw = 0;
            m_scanAngle = rtDirector.AFM.ScanAngle;
            m_xOffset = map.Location.x + ( map.Columns - 1 ) * map.ResolutionX * 0.5f;
            m_yOffset = map.Location.y + ( map.Rows - 1 ) * map.ResolutionY * 0.5f;
            // The channel label is looked up case-insensitively from the data-channel
            // configuration by the map's data type.
            DataChannel channel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel( map.DataType, StringComparison.InvariantCultureIgnoreCase );
            AddMapChannel( map.DataType, channel.Label );
            m_map.HeightMaps.Add( map );
          }
        }

        // The previously selected data type stays selected if one of the new channels matches it
        // case-insensitively. Otherwise the first channel is chosen, or none when the list is
        // empty.
        IRDocAFMImageLabel label = m_cbMapChannel.Items.Cast<IRDocAFMImageLabel>().FirstOrDefault( item => string.Equals( item.DataType, SelectedDataType, StringComparison.InvariantCultureIgnoreCase ) );
        if( null == label )
        {
          if( m_cbMapChannel.Items.Count > 0 )
          {
            m_cbMapChannel.SelectedIndex = 0;
          }
        }
        else
        {
          m_cbMapChannel.SelectedItem = label;
        }
        // Visibility and the saved per-channel settings are applied before units, Z range, palette
        // and colours, which build on them.
        UpdateMapChannelVisibility();
        LoadAFMChannelSettings();
        UpdateChannelUnits();
        UpdateZRange( m_tbMapZRange, m_map, m_mapColorBar );
        LoadPalette( m_mapColorBar, m_cbMapPalette.Text );
        UpdateColors( m_tbMapZRange, m_map, m_mapColorBar );
      }
      finally
      {
        m_bUpdating = stacked;
      }
      // These resets sit after the try, so they run only when the rebuild did not throw.
      m_map.Reset();
      m_mapColorBar.Reset();
      m_map.ResetZoomPan();
    }

    /// <summary>
    /// Returns the first AFM input whose DataSignal matches the channel's, ignoring case. It throws
    /// when the channel is null or disabled, or when no input matches.
    /// </summary>
    private ControlPanelScanThumbnail GetAFMInput( DataChannel dataChannel )
    {
      if( null == dataChannel || dataChannel.IsDisabled )
      {
        throw new Exception( "No channel specified." );
      }

      ControlPanelScanThumbnail input = (from x in rtDirector.AFM.Inputs
                                         where String.Equals( x.DataChannel.DataSignal, dataChannel.DataSignal, StringComparison.InvariantCultureIgnoreCase )
                                         select x).FirstOrDefault();
      if( null == input )
      {
        throw new Exception( "Channel not found." );
      }
      return input;
    }

    /// <summary>
    /// Captures one channel's line-fit image and treats a null result as a failure. Every error is
    /// rethrown with the channel, formatted as a string, in the message.
    /// </summary>
    private PlotObjectHeightMap AFMCaptureChannel( DataChannel dataChannel )
    {
      try
      {
        ControlPanelScanThumbnail input = GetAFMInput( dataChannel );
        PlotObjectHeightMap map = rtDirector.AFM.CaptureLineFitImage( input );
        if( null == map )
        {
          throw new Exception( "Image data not received." );
        }

        return map;
      }
      catch( Exception ex )
      {
        throw new Exception( string.Format( "Unable to capture AFM image, channel '{0}'", dataChannel ), ex );
      }
    }

    /// <summary>
    /// Pixel spacing is width / (columns - 1), and the corner is the offset minus half the size. A
    /// 10-wide image with XOffset 2 starts at x = -3.
    /// </summary>
    private PlotObjectHeightMap NanoscopeAFMImageToPlotHeightMap( NanoscopeAFMImage nsImage )
    {
      PlotObjectHeightMap map = m_plotFactory.CreateHeightMap( nsImage.Columns,
                                                               nsImage.Rows,
                                                               (float)( nsImage.Width / ( nsImage.Columns - 1 ) ),
                                                               (float)( nsImage.Height / ( nsImage.Rows - 1 ) ),
                                                               (float)( nsImage.XOffset - nsImage.Width * 0.5 ),
                                                               (float)( nsImage.YOffset - nsImage.Height * 0.5 ) );
      map.DataType = nsImage.DataType.ToString();
      map.Units = DataUnit.GetMetric( nsImage.Units );
      map.UnitPrefix = DataUnit.GetPrefix( nsImage.Units );

      try
      {
        Int32 iRows    = nsImage.Rows;
        Int32 iColumns = nsImage.Columns;
        // Raw samples are multiplied by ZScale / (DataScale * 2^32) to reach physical units.
        double scaleZ  = nsImage.ZScale / (nsImage.DataScale * 4294967296 );
        // Rows are flipped vertically: source row r lands in target row rows-1-r, so with 512
        // rows, row 511 becomes row 0.
        for( int r = iRows - 1; r >= 0; r-- )
          for( int c = 0; c < iColumns; c++ )
          {
            map.Data[( iRows - 1 - r ) * iColumns + c] = (float)(nsImage.Data[r * iColumns + c] * scaleZ);
          }
      }
      catch
      {
        // Do nothing exception just means to ignore the data and setup the rest of the image.
      }

      return map;
    }
    #endregion

    #region state method
    /// <summary>
    /// Writes the form's settings under CurrentUser at the program key plus "\ArrayScan", using the
    /// value names RegistryRestoreState reads back.
    /// </summary>
    private void RegistrySaveState()
    {
      RegistryKey key = Registry.CurrentUser.CreateSubKey( Program.RegKeyString + "\\ArrayScan" );
      Program.RegSet( key, "Width", m_tbWidth.ValueMicro );
      Program.RegSet( key, "Height", m_tbHeight.ValueMicro );
      Program.RegSet( key, "Rows", m_tbRows.Value );
      Program.RegSet( key, "Columns", m_tbColumns.Value );
      Program.RegSet( key, "HorzSpacing", m_tbHorzSpacing.Value );
      Program.RegSet( key, "VertSpacing", m_tbVertSpacing.Value );
      Program.RegSet( key, "LinePoints", m_tbLinePts.Value );
      Program.RegSet( key, "LineSpacing", m_tbLineSpacing );
      Program.RegSet( key, "Hyperspectral", chkHyperspectral.Checked );
      Program.RegSet( key, "CreateTTM", m_chkCreateTTM.Checked );
      Program.RegSet( key, "WithdrawOnCompletion", WithdrawOnComplete );
      Program.RegSet( key, "StopIROnCompletion", StopIROnComplete );
      Program.RegSet( key, "UseForceReset", ForceResetEnabled );
      Program.RegSet( key, "GridPattern", (int)GridPattern );
      Program.RegSet( key, "GridOrder", (int)GridOrder );
      Program.RegSet( key, "Palette", m_cbMapPalette.Text );
      Program.RegSet( key, "RepeatCount", RepeatCount );
      Program.RegSet( key, "StepOutputChannel", StepOutpuDataSignal );
      Program.RegSet( key, "IterateMode", (int)IterateBy );
      Program.RegSet( key, "StepStart", m_tbStepStart.Value );
      Program.RegSet( key, "StepEnd", m_tbStepEnd.Value );
      Program.RegSet( key, "showAdvanced", m_showAdvanced );
      Program.RegSet( key, "ModeSingle", m_rbModeSingle.Checked );
      Program.RegSet( key, "ModeDual", m_rbModeDual.Checked );
      Program.RegSet( key, "ModeMirror", m_rbModeMirror.Checked );
      Program.RegSet( key, "HighPower", m_cbHighPower.Checked );
      // Only the active mode's state is refreshed from the controls before both are written.
      // Single mode fills the single state, and any other mode, including mirror, fills the dual
      // state.
      if( m_rbModeSingle.Checked )
      {
        ModeSaveState( m_singleState );
      }
      else
      {
        ModeSaveState( m_dualState );
      }
      Program.RegSet( key, "SingleFeedbackMode", m_singleState.feedbackMode );
      Program.RegSet( key, "SingleIGain", m_singleState.iGain );
      Program.RegSet( key, "SinglePGain", m_singleState.pGain );
      Program.RegSet( key, "SingleLimitMin", m_singleState.limitMin );
      Program.RegSet( key, "SingleLimitMax", m_singleState.limitMax );
      Program.RegSet( key, "DualFeedbackMode", m_dualState.feedbackMode );
      Program.RegSet( key, "DualIGain", m_dualState.iGain );
      Program.RegSet( key, "DualPGain", m_dualState.pGain );
      Program.RegSet( key, "DualLimitMin", m_dualState.limitMin );
      Program.RegSet( key, "DualLimitMax", m_dualState.limitMax );
      Program.RegSet( key, "ImageEveryN", chkImageEveryN.Checked );
      Program.RegSet( key, "ImageEveryNCount", (int)tbImageEveryN.Value );
      Program.RegSet( key, "AutoDriftCorrect", chkAutoDriftCorrect.Checked );
      Program.RegSet( key, "FocusOptimize", chkAutoFocusOptimize.Checked );
      key.Close();
    }

    /// <summary>
    /// Loads the settings written by RegistrySaveState from the same key, with defaults for missing
    /// values, for example 100 µm width and height and 25 rows and columns. Any error is rethrown
    /// wrapped.
    /// </summary>
    private void RegistryRestoreState()
    {
      try
      {
        using( RegistryKey key = Registry.CurrentUser.CreateSubKey( Program.RegKeyString + "\\ArrayScan" ) )
        {
          m_tbWidth.ValueMicro            = Program.RegGetDouble( key, "Width", 100.0 );
          m_tbHeight.ValueMicro           = Program.RegGetDouble( key, "Height", 100.0 );
          m_tbRows.Value                  = Program.RegGetDouble( key, "Rows", 25.0 );
          m_tbColumns.Value               = Program.RegGetDouble( key, "Columns", 25.0 );
          m_tbLinePts.Value               = Program.RegGetDouble( key, "LinePoints", 10.0 );
          m_chkCreateTTM.Checked          = Program.RegGetBool( key, "CreateTTM", false );
          // These defaults are the current property values, so a missing entry leaves the setting
          // unchanged.
          WithdrawOnComplete              = Program.RegGetBool( key, "WithdrawOnCompletion", WithdrawOnComplete );
          StopIROnComplete                = Program.RegGetBool( key, "StopIROnCompletion", StopIROnComplete );
          ForceResetEnabled               = Program.RegGetBool( key, "UseForceReset", ForceResetEnabled );
          // If reading or selecting the stored pattern throws, the first list entry is chosen when
          // one exists. The grid order below uses the same fallback.
          try
          {
            cbGridPattern.SelectedItem      = (Pattern)Program.RegGetInt( key, "GridPattern", (int)GridPattern );
          }
          catch
          {
            if( cbGridPattern.Items.Count > 0 )
            {
              cbGridPattern.SelectedIndex = 0;
            }
          }
          try
          {
            cbGridOrder.SelectedItem      = (Order)Program.RegGetInt( key, "GridOrder", (int)GridOrder );
          }
          catch
          {
            if( cbGridOrder.Items.Count > 0 )
            {
              cbGridOrder.SelectedIndex = 0;
            }
          }
          m_cbMapPalette.Text             = Program.RegGet( key, "Palette", "BrownYellow" );
          RepeatCount                     = Program.RegGetInt( key, "RepeatCount", 1 );
          StepOutpuDataSignal             = Program.RegGet( key, "StepOutputChannel", DataChannel.DisabledChannel.DataSignal );
          IterateBy                       = (Iterate)Program.RegGetInt( key, "IterateMode", (int)IterateBy );
          m_tbStepStart.Value             = Program.RegGetDouble( key, "StepStart", 0.0 );
          m_tbStepEnd.Value               = Program.RegGetDouble( key, "StepEnd", 1.0 );
          m_showAdvanced                  = Program.RegGetBool( key, "showAdvanced", false );
          m_rbModeSingle.Checked          = Program.RegGetBool( key, "ModeSingle", true );
          m_rbModeDual.Checked            = Program.RegGetBool( key, "ModeDual", false );
          // Mirror mode is always cleared on load even though its state is saved.
          m_rbModeMirror.Checked          = false;
          m_cbHighPower.Checked           = Program.RegGetBool( key, "HighPower", false );
          // High power stays checked only when the hardware configuration is NANOTA2.
          m_cbHighPower.Checked           = m_cbHighPower.Checked && ConfigFile<ConfigFileHardware>.Config.System == SystemConfig.NANOTA2;

          m_singleState.feedbackMode      = Program.RegGetInt( key,    "SingleFeedbackMode", 0 );
          m_singleState.iGain             = Program.RegGetDouble( key, "SingleIGain", 10 );
          m_singleState.pGain             = Program.RegGetDouble( key, "SinglePGain", 10 );
          m_singleState.limitMin          = Program.RegGetDouble( key, "SingleLimitMin", 0 );
          m_singleState.limitMax          = Program.RegGetDouble( key, "SingleLimitMax", 10 );

          m_dualState.feedbackMode        = Program.RegGetInt( key,    "DualFeedbackMode", 0 );
          m_dualState.iGain               = Program.RegGetDouble( key, "DualIGain", 10 );
          m_dualState.pGain               = Program.RegGetDouble( key, "DualPGain", 10 );
          m_dualState.limitMin            = Program.RegGetDouble( key, "DualLimitMin", 0 );
          m_dualState.limitMax            = Program.RegGetDouble( key, "DualLimitMax", 10 );

          chkImageEveryN.Checked          = Program.RegGetBool( key, "ImageEveryN", chkImageEveryN.Checked );
          tbImageEveryN.Value             = (double)Program.RegGetInt( key, "ImageEveryNCount", Convert.ToInt32(tbImageEveryN.Value) );
          chkAutoDriftCorrect.Checked     = Program.RegGetBool( key, "AutoDriftCorrect", chkAutoDriftCorrect.Checked );
          chkHyperspectral.Checked        = Program.RegGetBool( key, "Hyperspectral", chkHyperspectral.Checked );

          // The stored focus setting is applied through the AutoFocusOptimize property, while its
          // fallback is read from the checkbox.
          AutoFocusOptimize               = Program.RegGetBool( key, "FocusOptimize", chkAutoFocusOptimize.Checked );

          // Single and mirror modes share the single state, so the feedback controls reflect
          // whichever mode was restored.
          if( m_rbModeSingle.Checked || m_rbModeMirror.Checked )
          {
            ModeRestoreState( m_singleState );
          }
          else
          {
            ModeRestoreState( m_dualState );
          }

          if( IsMirage )
          {
            m_rbAFMView.Text = "Mirage Image";
          }
          // On AFMPLUS systems the optical view and withdraw option are disabled. Without a scan
          // stage, or on Mirage, the optical view is forced on, and the AFM view stays enabled
          // only on Mirage.
          if( arrayController != null && rtDirector.AFM != null )
          {
            m_rbOptical.Enabled = !( rtDirector.AFM.Hardware.System == SystemConfig.AFMPLUS );
            m_chkWithdrawOnCompletion.Enabled = !( rtDirector.AFM.Hardware.System == SystemConfig.AFMPLUS );
            if( ( !rtDirector.AFM.Hardware.HasScanStage && m_rbOptical.Enabled ) || IsMirage )
            {
              m_rbOptical.Checked = true;
              m_rbAFMView.Enabled = IsMirage;
            }
            UpdateSpacingParams();
            UpdateGrid();
          }
        }
      }
      catch( Exception ex )
      {
        throw new Exception( "A failure occurred while loading settings.", ex );
      }
    }

    /// <summary>
    /// Copies the feedback mode and gains from the controls into the given state. The limit fields
    /// are left as they were.
    /// </summary>
    private void ModeSaveState( NanoTAModeState state )
    {
      state.feedbackMode = ThermalFeedbackMode;
      state.iGain        = m_tbIGain.Value;
      state.pGain        = m_tbPGain.Value;
    }

    /// <summary>
    /// Casts the stored integer to a 6711 feedback mode and checks the matching radio button.
    /// Single and mirror offer none, power and resistance, while dual offers none and dual. A mode
    /// outside the offered set leaves every feedback button unchecked.
    /// </summary>
    private void ModeRestoreState( NanoTAModeState state )
    {
      nanoTA6711Serial.FeedbackModes mode = (nanoTA6711Serial.FeedbackModes)state.feedbackMode;
      if( m_rbModeSingle.Checked || m_rbModeMirror.Checked )
      {
        m_rbFeedbackDual.Checked = false;
        m_rbFeedbackNone.Checked = ( mode == nanoTA6711Serial.FeedbackModes.NoFeedback );
        m_rbFeedbackPower.Checked = ( mode == nanoTA6711Serial.FeedbackModes.PowerFeedback );
        m_rbFeedbackResistance.Checked = ( mode == nanoTA6711Serial.FeedbackModes.ResistanceFeedback );
      }
      else 
      {
        m_rbFeedbackPower.Checked = false;
        m_rbFeedbackResistance.Checked = false;
        m_rbFeedbackNone.Checked = ( mode == nanoTA6711Serial.FeedbackModes.NoFeedback );
        m_rbFeedbackDual.Checked = ( mode == nanoTA6711Serial.FeedbackModes.DualFeedback );
      }
      m_tbIGain.Value = state.iGain;
      m_tbPGain.Value = state.pGain;
    }
    #endregion

    #region ScanState methods
    /// <summary>
    /// Records the Nanoscope's current X/Y offset and scan size so ScanStateRestore can put them
    /// back. Other controllers are ignored.
    /// </summary>
    private void ScanStateFreeze()
    {
      if( rtDirector.AFM.Controller is HardwareInterfaceAFMNanoscope )
      {
        HardwareInterfaceAFMNanoscope control = (HardwareInterfaceAFMNanoscope)rtDirector.AFM.Controller;
        m_ogScanOffsetX = control.XOffset;
        m_ogScanOffsetY = control.YOffset;
        m_ogScanSize    = control.ScanSize;
      }
    }

    /// <summary>
    /// Writes back the values saved by the last ScanStateFreeze, on Nanoscope controllers only.
    /// </summary>
    private void ScanStateRestore()
    {
      if( rtDirector.AFM.Controller is HardwareInterfaceAFMNanoscope )
      {
        HardwareInterfaceAFMNanoscope control = (HardwareInterfaceAFMNanoscope)rtDirector.AFM.Controller;
        control.XOffset  = m_ogScanOffsetX;
        control.YOffset  = m_ogScanOffsetY;
        control.ScanSize = m_ogScanSize;
      }
    }
    #endregion

    /// <summary>
    /// Hyperspectral scans and IArrayController2 controllers each have their own cancel routine.
    /// Otherwise only the abort flag is set and listeners notified. Errors are shown to the user
    /// instead of being thrown.
    /// </summary>
    private void AbortScan()
    {
      Debug.WriteLine( "Abort Scan" );
      try
      {
        if( IsHyperspectral )
        {
          CancelScan_Hyperspectral();
        }
        else if( arrayController is IArrayController2 )
        {
          CancelScan_IAC2();
        }
        else
        {
          m_abortScan = true;
          AbortRequestNotify();
          m_map.CursorType = PlotCursorType.Hand;
        }

      }
      catch( Exception ex )
      {
        Program.ShowErrorMessage( ex );
      }
    }

    /// <summary>
    /// The status text is chosen before m_arrayComplete is set to true, so it still shows
    /// "Complete" or "Aborted" depending on whether the run had finished. Controls are then
    /// re-enabled and completion is signalled.
    /// </summary>
    private void PostAbortCleanup()
    {
      ArrayMode                   = false;
      MapMode                     = false;
      m_abortScan                 = true;
      UpdateStatusText( m_arrayComplete ? "Complete" : "Aborted" );
      scanToolStripButton.Enabled = true;
      abortToolStripButton.Enabled= false;
      btnSkip.Enabled             = false;
      btnPause.Enabled            = false;
      m_map.CursorType            = PlotCursorType.Hand;
      m_arrayComplete             = true;
      ArrayCompleteNotify();
      ClearProgressBar();
      if( arrayController is IArrayController )
      {
        ((IArrayController)arrayController).DoEnableControls();
      }
    }
  }
}
