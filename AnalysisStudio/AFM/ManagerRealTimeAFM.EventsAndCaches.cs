/*
 * Holds the AFM real-time manager's nested data types, its event handlers and the helpers for
 * computing stage positions. Waypoint stores a labeled X/Y position with an optional bitmap, which
 * goes to XML as bytes. AFMImageCache takes a snapshot of one thumbnail input's image data and
 * placement so that height maps can be rebuilt later, and its static overloads build the same maps
 * straight from a live input. GetUnloadPosition turns the engage configuration into nullable
 * actuator targets in a LoadUnloadPositionCache. The notifiers wrap subscriber exceptions, and
 * ScanFrameCompleteNotify clears the shared image cache under cachedImageLock and re-caches every
 * input before it raises its event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Lorvovia.Metric;
using Lorvovia.Data;
using Lorvovia.PlugIns;
using Lorvovia.Stage;
using Lorvovia.Controls;
using Lorvovia.Plot;
using Lorvovia.Ir6455Usb;
using Lorvovia.Zurich;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.PlugIns.Analysis2D;
using Lorvovia.Config;
using System.Windows.Forms;
using Lorvovia.Plot2D;
using Lorvovia.Utilities;
using System.Timers;

namespace AnalysisStudio.AFM
{
    public partial class ManagerRealTimeAFM : ManagerRealTime
    {
        #region Structs

        /// <summary>
        /// A labeled stage coordinate pair with an optional snapshot; the Bitmap is kept out of XML
        /// and goes through ImageSerialized instead.
        /// </summary>
        [SerializableAttribute]
        public class Waypoint
        {
            public String Label;
            public DataValue X;
            public DataValue Y;
            [XmlIgnore]
            public Bitmap Image;

            /// <summary>
            /// Hidden from property grids and IntelliSense but written to XML as the "Image"
            /// element holding BMP bytes; the getter returns null when there is no image or saving
            /// throws, so serialization never fails on a bad bitmap.
            /// </summary>
            [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), XmlElement("Image")]
            public byte[] ImageSerialized
            {
                get
                {
                    if (Image == null) return null;
                    try
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            Image.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                            return ms.ToArray();
                        };
                    }
                    catch { return null; };
                }

                set
                {
                    // Null or empty bytes, a decode exception, or a decoded image that is not a
                    // Bitmap (the "as" cast) all leave Image null instead of throwing.
                    if (value == null || value.Length < 1) Image = null;
                    else
                    {
                        // The MemoryStream is left open because GDI+ needs a bitmap's source
                        // stream for as long as the bitmap lives.
                        try { Image = System.Drawing.Bitmap.FromStream(new MemoryStream(value)) as Bitmap; }
                        catch { Image = null; }
                    };
                }
            }

            /// <summary>
            /// XmlSerializer requires a public parameterless constructor to rebuild waypoints.
            /// </summary>
            public Waypoint() { }


            /// <summary>
            /// Stores Clone() results of both coordinates with an empty label and no image; a null
            /// _X or _Y throws NullReferenceException here.
            /// </summary>
            public Waypoint(DataValue _X, DataValue _Y)
            {
                this.Label = String.Empty;
                this.X = _X.Clone();
                this.Y = _Y.Clone();
                this.Image = null;
            }

            /// <summary>
            /// Unlike Copy, nothing is null-checked, so a null label, coordinate or image throws
            /// NullReferenceException.
            /// </summary>
            public Waypoint(string _Label, DataValue _X, DataValue _Y, Bitmap _Image)
            {
                this.Label = _Label.Clone() as String;
                this.X = _X.Clone();
                this.Y = _Y.Clone();
                this.Image = _Image.Clone() as Bitmap;
            }

            public Waypoint(Waypoint w) { this.Copy(w); }
            /// <summary>
            /// Each field is null-checked on its own, so a partly filled waypoint, such as one read
            /// from XML without an image, can still be copied.
            /// </summary>
            public void Copy(Waypoint w)
            {
                this.Label = w.Label == null ? null : w.Label.Clone() as String;
                this.X = w.X == null ? null : w.X.Clone();
                this.Y = w.Y == null ? null : w.Y.Clone();
                this.Image = w.Image == null ? null : w.Image.Clone() as Bitmap;
            }

            public Waypoint Clone() { return new Waypoint(this); }

            public override string ToString()
            {
                // A null Label prints as "<null>", but a null X or Y throws when its String is
                // read.
                return String.Format("'{0}' {1}, {2}", Label ?? "<null>", X.String, Y.String);
            }
        }

        #endregion

        #region AFMImageCache

        /// <summary>
        /// Captures one input's image data, origin, rotation, drift and units when it is
        /// constructed; the instance overloads rebuild maps from that snapshot, while the static
        /// overloads read a live input each call.
        /// </summary>
        public class AFMImageCache
        {
            public enum CaptureType
            {
                CaptureFit = 0,
                LineFit = 1
            }

            private string DataSignal;

            private AFMImageData AFMImageData;

            private double XMin;

            private double YMin;

            private double ScanAngle;

            private double XDrift;

            private double YDrift;

            private Metric Metric;

            private Prefix Prefix;

            /// <summary>
            /// When absLoc is given, it replaces the input's own XMin/YMin as the map origin; the
            /// image data is stored as the result of Clone(), not as the input's reference, and the
            /// metric and prefix come from the input's current data channel.
            /// </summary>
            public AFMImageCache(ControlPanelScanThumbnail input, Location absLoc = null)
            {
                DataSignal = input.DataSignal;
                AFMImageData = input.AFMImageData.Clone() as AFMImageData;
                XMin = absLoc == null ? input.XMin : absLoc.X;
                YMin = absLoc == null ? input.YMin : absLoc.Y;
                ScanAngle = input.ScanAngle;
                XDrift = input.XDrift;
                YDrift = input.YDrift;
                Metric = input.DataChannel.Metric;
                Prefix = input.DataChannel.Prefix;
            }

            /// <summary>
            /// Creates a height map of the capture fit of the cached image data.
            /// </summary>
            /// <param name="direction">The scan line direction.</param>
            /// <param name="fitType">The capture fit type.</param>
            /// <param name="plotFactory">The plot factory to use to create the height map.</param>
            /// <returns>The height map.</returns>
            public PlotObjectHeightMap CreateHeightMap(ScanLineDir direction, CaptureFitType fitType, PlotFactory2D plotFactory)
            {
                // Overload resolution on the enum type picks this method or the LineFitType one at
                // compile time, and both end in the object-typed general method, which dispatches
                // on the runtime type.
                return CreateHeightMap(direction, fitType, AFMImageData, DataSignal, XMin, YMin, ScanAngle, XDrift, YDrift, Metric, Prefix, plotFactory);
            }

            /// <summary>
            /// Creates a height map of the line fit of the cached image data.
            /// </summary>
            /// <param name="direction">The scan line direction.</param>
            /// <param name="fitType">The line fit type.</param>
            /// <param name="plotFactory">The plot factory to use to create the height map.</param>
            /// <returns>The height map.</returns>
            public PlotObjectHeightMap CreateHeightMap(ScanLineDir direction, LineFitType fitType, PlotFactory2D plotFactory)
            {
                return CreateHeightMap(direction, fitType, AFMImageData, DataSignal, XMin, YMin, ScanAngle, XDrift, YDrift, Metric, Prefix, plotFactory);
            }

            /// <summary>
            /// Creates a height map of the capture fit of an image data.
            /// </summary>
            /// <param name="input">The image from which to extract the image data and parameters.</param>
            /// <param name="plotFactory">The plot factory to use to create the height map.</param>
            /// <returns>The height map.</returns>
            public static PlotObjectHeightMap CreateCaptureFitHeightMap(ControlPanelScanThumbnail input, PlotFactory2D plotFactory)
            {
                // A null or disabled input yields null rather than a map, so callers must check
                // the result.
                if (input == null || input.IsDisabled) return null;
                return CreateHeightMap(input.Direction.Direction, input.CaptureFitMethod.Type, input.AFMImageData, input.DataSignal, input.XMin, input.YMin, input.ScanAngle, input.XDrift, input.YDrift, input.DataChannel.Metric, input.DataChannel.Prefix, plotFactory);
            }

            /// <summary>
            /// Creates a height map of the line fit of an image data.
            /// </summary>
            /// <param name="input">The data to process.</param>
            /// <param name="plotFactory">The plot factory to use to create the height map.</param>
            /// <returns>The height map.</returns>
            public static PlotObjectHeightMap CreateLineFitHeightMap(ControlPanelScanThumbnail input, PlotFactory2D plotFactory)
            {
                if(input == null || input.IsDisabled) return null;
                return CreateHeightMap(input.Direction.Direction, input.LineFitMethod.Type, input.AFMImageData, input.DataSignal, input.XMin, input.YMin, input.ScanAngle, input.XDrift, input.YDrift, input.DataChannel.Metric, input.DataChannel.Prefix, plotFactory);
            }

            /// <summary>
            /// Create a height map of image data.
            /// </summary>
            /// <param name="direction">The direction of the image data.</param>
            /// <param name="fitType">The fit type used to process the image data.</param>
            /// <param name="afmImageData">The image data.</param>
            /// <param name="dataSignal">The description of the image data.</param>
            /// <param name="xMin">The start x-position of the image data bounds.</param>
            /// <param name="yMin">The start y-position of the image data bounds.</param>
            /// <param name="scanAngle">The scan angle of the image data.</param>
            /// <param name="xDrift">The x drift-correction of the image data.</param>
            /// <param name="yDrift">The y drift-correction of the image data.</param>
            /// <param name="metric">The metric of the image data units.</param>
            /// <param name="prefix">The metric prefix of the image data units.</param>
            /// <param name="plotFactory">The factory used to create the height map.</param>
            /// <returns>The height map.</returns>
            public static PlotObjectHeightMap CreateHeightMap(ScanLineDir direction, object fitType, AFMImageData afmImageData, string dataSignal, double xMin, double yMin, double scanAngle, double xDrift, double yDrift, Metric metric, Prefix prefix, PlotFactory2D plotFactory)
            {
                // Resolution is the physical span divided by the number of gaps between pixels,
                // not the pixel count: 10 units over 256 pixels gives 10 / 255 ≈ 0.0392 per pixel;
                // Abs keeps a negative physical extent from giving a negative spacing.
                float xRes = (float)(Math.Abs(afmImageData.PhysicalWidth) / (afmImageData.PixelWidth - 1));
                float yRes = (float)(Math.Abs(afmImageData.PhysicalHeight) / (afmImageData.PixelHeight - 1));
                // The origin is xMin/yMin, and rotation, drift and units are applied to the plot
                // object afterwards rather than to the data.
                PlotObjectHeightMap plotImage = plotFactory.CreateHeightMap(afmImageData.PixelWidth, afmImageData.PixelHeight, xRes, yRes, (float)xMin, (float)yMin);
                plotImage.DataType = dataSignal;
                plotImage.TargetsEnabled = false;
                plotImage.Yaw = (float)scanAngle;
                plotImage.DriftCorrectionX = (float)xDrift;
                plotImage.DriftCorrectionY = (float)yDrift;
                plotImage.Units = metric;
                plotImage.UnitPrefix = prefix;

                // fitType is typed object so that one method can serve both fit enums; any other
                // value, including null, throws ArgumentException after the plot object has
                // already been created.
                if (fitType is CaptureFitType)
                {
                    plotImage.WriteDataBuffer(afmImageData.GetCaptureFitImage(direction, (CaptureFitType)fitType));
                }
                else if (fitType is LineFitType)
                {
                    plotImage.WriteDataBuffer(afmImageData.GetLineFitImage(direction, (LineFitType)fitType));
                }
                else throw new ArgumentException("Image fit-type incorrectly specified.");

                return plotImage;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Returns the actuator sepcifications for where to move the actuators when unloading the sample.
        /// </summary> 
        /// <returns>The actuator specifications.</returns>
        private LoadUnloadPositionCache GetUnloadPosition()
        {
            // Every failure while reading the configuration or the axes is rethrown as a single
            // exception with context, and the original is kept as InnerException.
            try
            {
                LoadUnloadPositionCache positions = new LoadUnloadPositionCache();
                // With an Unload section, each actuator follows its own spec; without one, only
                // the Z axis is retracted, by the withdraw height.
                ConfigFileEngage.UnloadConfig unloadConfig = ConfigFile<ConfigFileEngage>.Config.Unload;
                if (unloadConfig != null)
                {
                    // Get the function for determining actuator position.
                    Func<ConfigFileEngage.UnloadConfig.ActuatorSpec, StageAxis, double?> getPosition = (ConfigFileEngage.UnloadConfig.ActuatorSpec spec, StageAxis axis) =>
                    {
                        if (spec != null && spec.IsIncluded && axis != null && !axis.IsDisabled)
                        {
                            if (spec.IsToLimit)
                            {
                                return axis.AxisInfo.Direction > 0 ? axis.RangeMin : axis.RangeMax;
                            }
                            else if (spec.IsToPosition)
                            {
                                return spec.Position.ConvertValue(Lorvovia.Metric.Prefix.Micro);
                            }
                            else if (spec.IsDelta)
                            {
                                return axis.GetPosition() + spec.Delta.ConvertValue(Lorvovia.Metric.Prefix.Micro);
                            }
                        }
                        return null;
                    };

                    // Calculate optical focus position.
                    positions.OpticalFocus = getPosition(unloadConfig.OpticalFocus, OpticalFocus);

                    // Calculate OAP focus position.
                    if (unloadConfig.OAPFocus != null && unloadConfig.OAPFocus.IsIncluded &&
                        rtDirector != null && rtDirector.NanoIR != null &&
                        rtDirector.Actuators.IRHasOAPFocus && rtDirector.Actuators.IROAPFocusEnabled)
                    {
                        if (unloadConfig.OAPFocus.IsToLimit)
                        {
                            positions.OAPFocus = rtDirector.Actuators.IROAPFocusGetRangeMin();
                        }
                        else if (unloadConfig.OAPFocus.IsToPosition)
                        {
                            positions.OAPFocus = unloadConfig.OAPFocus.Position.Value;
                        }
                        else if (unloadConfig.OAPFocus.IsDelta)
                        {
                            positions.OAPFocus = rtDirector.Actuators.IROAPFocusGetPosition() + unloadConfig.OAPFocus.Delta.Value;
                        }
                    }

                    // Calculate stage positions.
                    if (Stage != null)
                    {
                        positions.SampleX = getPosition(unloadConfig.SampleX, Stage.AxisX);
                        positions.SampleY = getPosition(unloadConfig.SampleY, Stage.AxisY);
                        positions.SampleZ = getPosition(unloadConfig.SampleZ, Stage.AxisZ);
                    }
                }
                else if (Stage != null && Stage.AxisZ != null && !Stage.AxisZ.IsDisabled)
                {
                    // The configured withdraw height is converted with DataValue.Convert and added
                    // to the current Z, so Z at 500 with a height of 200 gives a target of 600.
                    double sampleWithdrawHeightMicron = DataValue.Convert(ConfigFile<ConfigFileEngage>.Config.UnloadSampleWithdrawHeight,
                        Prefix.Micro, Prefix.None);
                    positions.SampleZ = Stage.GetPositionZ() + sampleWithdrawHeightMicron;
                }

                // The result may have every field null; IsEmpty and Any let callers tell whether
                // there is anything to move.
                return positions;
            }
            catch (Exception ex)
            {
                throw new Exception("Error calculating sample unload actuator positions.", ex);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Does nothing without the sample-registration option; with it, a missing SampleRegConfig
        /// throws before any state is set, and otherwise the configured Selection is applied.
        /// </summary>
        private void LoadSampleRegistration()
        {
            if (HasSampleRegOption)
            {
                SampleRegistrationConfig sampleRegConfig = ConfigFile<ConfigFileHardware>.Config.SampleRegConfig;
                if (sampleRegConfig == null)
                {
                    throw new Exception("Sample registration configuration was not found.");
                }

                SetSampleRegistrationState(ConfigFile<ConfigFileHardware>.Config.SampleRegConfig.Selection);
            }
        }

        /// <summary>
        /// Like the other notifiers below, this does nothing when there are no subscribers and
        /// rethrows any handler exception wrapped with the event's name; a throwing handler stops
        /// the delegates after it in the invocation list.
        /// </summary>
        private void InterleaveModeChangedNotify(InterleaveMode mode)
        {
            if (InterleaveModeChanged != null)
            {
                try
                {
                    InterleaveModeChanged(mode);
                }
                catch (Exception ex)
                {
                    throw new Exception("'Interleave Mode Changed' event did not complete successfully.", ex);
                }
            }
        }

        private void DriftCorrectionVectorChangedNotify(double vx, double vy)
        {
            if (DriftCorrectionVectorChanged != null)
            {
                try
                {
                    DriftCorrectionVectorChanged(vx, vy);
                }
                catch (Exception ex)
                {
                    throw new Exception("'Drift Correction Vector Changed' event did not complete successfully.", ex);
                }
            }
        }

        private void ScanSuspendedNotify(LineSegment obj)
        {
            if (ScanSuspended != null)
            {
                try
                {
                    ScanSuspended(obj);
                }
                catch (Exception ex)
                {
                    throw new Exception("'ScanSuspended' event did not complete successfully.", ex);
                }
            }
        }

        private void ScanRxLineNotify(string dataChannel, ScanLine line)
        {
            if (ScanRxLine != null)
            {
                try
                {
                    ScanRxLine(dataChannel, line);
                }
                catch (Exception ex)
                {
                    throw new Exception("'ScanRxLine' event did not complete successfully.", ex);
                }
            }
        }

        /// <summary>
        /// The order matters: the old cache is cleared, each input is re-cached, and only then is
        /// ScanFrameComplete raised, so handlers see this frame's images. If one input fails, the
        /// loop stops there, so later inputs stay uncached and the event is not raised.
        /// </summary>
        private void ScanFrameCompleteNotify()
        {
            // Clearing under cachedImageLock keeps it from overlapping any other code that holds
            // the same lock on cachedImageData.
            lock (cachedImageLock)
            {
                cachedImageData.Clear();
            }

            foreach (ControlPanelScanThumbnail input in Inputs)
            {
                try
                {
                    CacheCaptureImage(input);
                }
                catch (Exception ex)
                {
                    throw new Exception(String.Format("Unable to capture AFM image from input '{0}'.", input.InputNum), ex);
                }
            }

            if (ScanFrameComplete != null)
            {
                try
                {
                    ScanFrameComplete();
                }
                catch (Exception ex)
                {
                    throw new Exception("'Frame Complete' event did not complete successfully.", ex);
                }
            }
        }

        private void rtDirector_FinalizeInit()
        {
            try
            {
                // The analog amplitude output is configured only when the active controller is the
                // IR6455 device and that device is connected and initialized; the static Equals
                // avoids a null dereference on either side.
                if (Equals(rtDirector.Controller, IR6455) && IR6455 != null && IR6455.IsConnected() && IsInitialized())
                {
                    // Output 1 is switched on or off and given its DAC value from the IR6455
                    // configuration's AFMIRAmpOut entry.
                    IR6455.analogAmplitudeConfigure(
                        AnalogAmplitude.ANALOG_AMP_OUT_1,
                        ConfigFile<ConfigFileIR6455>.Config.AFMIRAmpOut.IsEnabled(),
                        ConfigFile<ConfigFileIR6455>.Config.AFMIRAmpOut.GetDAC());
                }
            }
            catch (Exception ex)
            {
                throw new Exception("AFM-RTM experienced an error during 'FinalizeInit' event.", ex);
            }
        }

        private void AFM_EnableControls()
        {
            // Re-enabling controls restarts the meter; the matching disable handler below does
            // nothing.
            StartMeter();
        }

        private void AFM_DisableControls(object sender, DisableControlsEventArgs e)
        {
        }

        /// <summary>
        /// Hook up the z-axis movement of the sample stage to the z-axis movement of the optical focus.
        /// </summary>
        /// <param name="startPosition">The initial z-axis position of the sample stage.</param>
        /// <param name="velocity">The z-axis velocity of the sample stage.</param>
        private void SampleStageAxisZ_Started(double startPosition, double velocity)
        {
            if (SynchronizeOpticalFocusToSample && HasOpticalFocus)
            {
                // Both start positions are saved so that the Stopping and Stopped handlers can
                // keep the focus-to-stage offset; the focus is then driven at the stage's velocity
                // while the stage moves.
                cachedStageZAxisStartPosition = startPosition;
                cachedOpticalFocusStartPosition = OpticalFocus.GetPosition();
                OpticalFocus.MoveVelocity(velocity);
            }
        }

        /// <summary>
        /// Determine the target for the optical focus and move to position.
        /// </summary>
        /// <param name="position">The z-axis position of the sample stage.</param>
        private void SampleStageAxisZ_Stopping(double position)
        {
            if (SynchronizeOpticalFocusToSample && HasOpticalFocus)
            {
                // The target keeps the offset from the start: focus starting at 2000 with the
                // stage starting at 100 and now at 150 gives 2000 + 150 - 100 = 2050.
                double opticalFocusTarget = cachedOpticalFocusStartPosition + position - cachedStageZAxisStartPosition;
                OpticalFocus.MoveAbsolute(opticalFocusTarget);
            }
        }

        /// <summary>
        /// Determine the target for the optical focus and move to position.
        /// </summary>
        /// <param name="position">The z-axis position of the sample stage.</param>
        private void SampleStageAxisZ_Stopped(double position)
        {
            if (SynchronizeOpticalFocusToSample && HasOpticalFocus)
            {
                // Repeats the Stopping calculation with the final stage position, so the last
                // absolute move matches where the stage came to rest.
                double opticalFocusTarget = cachedOpticalFocusStartPosition + position - cachedStageZAxisStartPosition;
                OpticalFocus.MoveAbsolute(opticalFocusTarget);
            }
        }

        /// <summary>
        /// Sends the channel to each acquisition path that feeds it. A compound channel is split
        /// into root components by source and is registered with the Descrambler, and every path
        /// the channel does not use is unregistered for this input.
        /// </summary>
        private void input_DataChannelChanged(ControlPanelScanThumbnail input, DataChannel channel)
        {
            List<DataChannel> lorvoviaChannels = null;
            List<DataChannel> ziChannels = null;
            if (channel.IsCompound)
            {
                List<DataChannel> mergeRootChannels = new CompoundChannel(channel).RootComponentDataChannels;

                lorvoviaChannels = mergeRootChannels.FindAll(ch => ch.IsLorvovia);
                ziChannels = mergeRootChannels.FindAll(ch => ch.IsZI);

                Descrambler.RegisterImageChannel(input, channel);
            }
            else
            {
                Descrambler.UnregisterImageChannel(input);
            }

            if (lorvoviaChannels != null && lorvoviaChannels.Count > 0)
            {
                Controller.RegisterImageChannels(input, lorvoviaChannels);
            }
            else if (channel.IsLorvovia && !channel.IsDisabled)
            {
                Controller.RegisterImageChannel(input, channel);
            }
            else
            {
                Controller.UnregisterImageChannel(input);
            }

            if (ziChannels != null && ziChannels.Count > 0)
            {
                ZIScanner.RegisterImageChannels(input, ziChannels);
            }
            else if (channel.IsZI)
            {
                ZIScanner.RegisterImageChannel(input, channel);
            }
            else
            {
                ZIScanner.UnregisterImageChannel(input);
            }

            // A scan already running is restarted so that the ZI scanner picks up its new channel:
            // the controller stops first, the ZI scanner is reset and aligned to the controller's
            // line index, and it starts before the controller. This checks channel.IsZI only, not
            // the ZI roots of a compound channel.
            if (ZIScanner.IsActive && IsScanning && channel.IsZI)
            {
                Controller.ScanStop();
                ZIScanner.ScanStop();
                ZIScanner.ScanReset();
                ZIScanner.LineIndex = Controller.LineIndex;
                ZIScanner.ScanStart();
                Controller.ScanStart();
            }
        }

        /// <summary>
        /// Event that periodically relaxes the piezo, when configured for such.
        /// </summary>
        /// <param name="sender">The timer that raised the event.</param>
        /// <param name="e">ElapsedEventArgs for piezo saver timer.</param>
        private void piezoSaverTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Relaxes the piezo only on hardware with a Z piezo, and only while the tip is neither
            // engaged nor engaging and no stop has been requested through
            // piezoSaverTimer_requestStop.
            if (this.Hardware.HasZPiezo)
            {
                if (!this.IsEngaged && !this.IsEngaging && !piezoSaverTimer_requestStop)
                    this.RelaxPiezo();
            }
        }

        /// <summary>
        /// Callback event when the sample stage's x-axis moves.
        /// </summary>
        /// <param name="obj">The x-axis position of the sample stage.</param>
        private void Stage_OnXAxisMove(double obj)
        {
            // Only the latest X position is kept in stagePositionLog; each move overwrites it.
            stagePositionLog.PositionX_um = obj;
        }

        /// <summary>
        /// Callback event when the sample stage's y-axis moves.
        /// </summary>
        /// <param name="obj">The y-axis position of the sample stage.</param>
        private void Stage_OnYAxisMove(double obj)
        {
            // Same as the X handler, for the Y position.
            stagePositionLog.PositionY_um = obj;
        }

        #endregion

        #region helpers

        private void DisableInputsWithDataSignal(string dataSignal)
        {
            // Matches the signal name exactly and sets every matching input to the literal
            // "Disabled".
            foreach (ControlPanelScanThumbnail ch in this.Inputs.FindAll(ch => ch.DataSignal == dataSignal))
            {
                ch.DataSignal = "Disabled";
            }
        }

        #endregion

        #region Cached AFM Image Data
        
        /// <summary>
        /// Per-channel display and fit defaults: a line fit, a plane capture fit, the "BrownYellow"
        /// palette and a Z range of 10. Direction is left at its enum zero value.
        /// </summary>
        public class AFMChannelSettings
        {
            public ScanLineDir Direction;
            public string DataSignal = DataChannel.DisabledChannel.DataSignal;
            public LineFitType LineFitMethod = LineFitType.Line;
            public CaptureFitType CaptureFitMethod = CaptureFitType.Plane;
            public string Palette = "BrownYellow";
            public double ZRange = 10;

            public AFMChannelSettings()
            {
            }
        }

        #endregion

        /// <summary>
        /// Estimates a derivative as the least-squares slope of the latest windowSize samples,
        /// indexed 0..N-1, divided by dt; Initialize resets the window to one seed value.
        /// </summary>
        public class IIR_Dif
        {
            private double dt = 1;
            private int windowSize = 5;
            private List<double> data = new List<double>();
            public double Output { get; private set; } 
            public IIR_Dif() { }
            public IIR_Dif(double dt, int windowSize, double initialValue)
            {
                // Tick after the parameterless constructor starts from an empty list, so the first
                // call sees a single point and returns NaN.
                Initialize(dt, windowSize, initialValue);
            }
            public void Initialize(double dt, int windowSize, double initialValue)
            {
                this.dt = dt;
                this.windowSize = windowSize;
                data.Clear();
                // With dt 0.5 and window 3, seeding 0 and ticking 1 then 2 leaves [0, 1, 2], a
                // slope of 1 per sample, so the output is 2.
                data.Add(initialValue);
            }
            public double Tick(double input)
            {
                // The oldest samples are dropped from the front; a windowSize of 1 or less leaves
                // at most one point, so every output is NaN.
                data.Add(input);
                while (data.Count > this.windowSize) data.RemoveAt(0);
                Output = this.Slope(data.ToArray(), this.dt);
                return Output;
            }
            private double Slope(double[] data, double dt)
            {
                int N = data.Length;
                double Sx = 0;
                double Sy = 0;
                double Sxy = 0;
                double Sxx = 0;
                for (int x = 0; x < N; x++)
                {
                    Sx += x;
                    Sy += data[x];
                    Sxy += x * data[x];
                    Sxx += x * x;
                }
                // With x = 0, 1, 2 and y = 0, 1, 2: Sx = 3, Sy = 3, Sxy = 5 and Sxx = 5, which
                // gives (15 - 9) / (15 - 9) = 1 per sample before dividing by dt. With N of 1 or
                // less, both parts are zero and the result is NaN.
                return ((N * Sxy - Sx * Sy) / (N * Sxx - Sx * Sx) / dt);
            }

        }

        /// <summary>
        /// Nullable targets for each unload actuator, where null marks an actuator with no computed
        /// target; Any is the negation of IsEmpty.
        /// </summary>
        public class LoadUnloadPositionCache
        {
            public double? OpticalFocus;
            public double? OAPFocus;
            public double? SampleX;
            public double? SampleY;
            public double? SampleZ;

            public bool Any() => !IsEmpty;

            public bool IsEmpty => !OpticalFocus.HasValue && !OAPFocus.HasValue &&
                !SampleX.HasValue && !SampleY.HasValue && !SampleZ.HasValue;
        }
    }
}
