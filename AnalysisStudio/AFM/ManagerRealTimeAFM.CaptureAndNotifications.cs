using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Stage;
using Lorvovia.Utilities;
using SerialPortConfig = Lorvovia.Config.SerialPortConfig;

namespace AnalysisStudio.AFM
{
	/// <summary>
	/// Manager for real time control
	/// </summary>
	// C2117 disable warning about async methods that never use await
#pragma warning disable 1998
	public partial class ManagerRealTimeAFM : ManagerRealTime
	{
		// =====================================================================
		/// <summary>
		/// Adds an 'input' ScanThumbnail to an internal list of thumbnails to
		/// capture during a scan.
		/// </summary>
		/// <param name="input">The thumbnail to add to the list.</param>
		public void AddInput(ControlPanelScanThumbnail input)
		{
			// Remove the thumbnail if it already exists
			ControlPanelScanThumbnail item = inputList.Find(x => x.InputNum == input.InputNum);
			// Only one thumbnail per InputNum is kept. The replaced one is unsubscribed first so
			// it no longer drives this manager.
			if (item != null)
			{
				item.DataChannelChanged -= this.input_DataChannelChanged;
				inputList.Remove(item);
			}

			// Add the thumbnail to the list, and initialize the data channel
			input.DataChannelChanged += this.input_DataChannelChanged;
			inputList.Add(input);
			// Invoking the handler directly applies the new thumbnail's current channel now
			// instead of at its next change. It runs after the Add, so the handler already sees
			// the thumbnail in the list.
			input_DataChannelChanged(input, input.DataChannel);
		}

		/// <summary>
		/// Clears all the 'input' ScanThumbnail's 
		/// </summary>
		public void ClearInputs()
		{
			// inputList is swapped before the old entries are detached, so handlers running during
			// the clear see an empty list.
			List<ControlPanelScanThumbnail> previousList = inputList;

			// Create a new list upfront, so that anything processing
			// property-changed events may inspect the state of ClearInputs()
			inputList = new List<ControlPanelScanThumbnail>();
			// A null or empty previous list has nothing to detach.
			if (previousList == null || !previousList.Any())
			{
				return;
			}

			// Clean up the previous list afterwards.
			foreach (ControlPanelScanThumbnail input in previousList)
			{
				input.DataChannelChanged -= this.input_DataChannelChanged;
			}
			// Anyone still holding the old list sees it empty after this.
			previousList.Clear();
		}

		/// <summary>
		/// Returns the ScanThumbnail (i.e. the 'input') whose input number
		/// matches the input number provided.
		/// </summary>
		/// <param name="inputNum">The index of the ScanThumbnail to fetch.</param>
		public ControlPanelScanThumbnail GetInput(int inputNum)
		{
			// Unlike the other overloads, this indexes Inputs directly rather than searching by
			// InputNum.
			return Inputs[inputNum];
		}

		/// <summary>
		/// Returns the ScanThumbnail (i.e. the 'input') whose data signal
		/// string matches the data signal provided.
		/// </summary>
		/// <param name="dataSignal">The data signal of the 
		/// ScanThumbnail to fetch.</param>
		public ControlPanelScanThumbnail GetInput(string dataSignal)
		{
			// Returns null when no thumbnail matches. With duplicates, the first in list order
			// wins.
			return inputList.Find(x => x.DataSignal == dataSignal);
		}

		/// <summary>
		/// Returns the ScanThumbnail (i.e. the 'input') whose data signal
		/// string matches the data signal provided.
		/// </summary>
		/// <param name="dataChannel">A data channel object whos data signal
		/// matches that of the ScanThumbnail to fetch.</param>
		public ControlPanelScanThumbnail GetInput(DataChannel dataChannel)
		{
			// dataChannel must not be null, since it is dereferenced here.
			return GetInput(dataChannel.DataSignal);
		}

		/// <summary>
		/// Captures a height map plot object from a LineFit cache.
		/// </summary>
		/// <param name="input">The ScanThumbnail for the AFM channel whose 
		/// height it maps to Z.</param>
		/// <param name="useLastFullFrame">If true, 'input' (see above) will
		/// receive height map originating from the last full frame cache.</param>
		/// <returns></returns>
		public PlotObjectHeightMap CaptureImage(
			ControlPanelScanThumbnail input, bool useLastFullFrame)
		{
			// C2221 return null if the input is disabled
			if (input.IsDisabled)
				return null;

			// C4027 if useLastFullFrame is true, and the previous full frame
			// is in the cache, return a capture fit height map of that data
			if (useLastFullFrame)
			{
				// cachedImageData is also written by CacheCaptureImage, so reads take the same
				// lock.
				lock (cachedImageLock)
				{
					if (cachedImageData.ContainsKey(input.DataSignal))
					{
						// The cached frame is rendered with the thumbnail's current direction and
						// capture-fit method, not the ones in effect when it was cached.
						return cachedImageData[input.DataSignal].CreateHeightMap(
							input.Direction.Direction,
							input.CaptureFitMethod.Type,
							plotFactory);
					}
				}
			}

			// E0971 otherwise (either useLastFullFrame is false, or it is not
			// in the cache) return a 'instantaneous image' created in real-time
			PlotObjectHeightMap objImage =
				AFMImageCache.CreateCaptureFitHeightMap(input, plotFactory);
				
			// E0971 send the center position of the (scanner-based) image
			//   so that "auto center" from Observe Position Tool can work.
			//   Otherwise the image will (incorrectly) show in the center of
			//   the scanner range and therefore in a different position
			//   relative to the stage position when "auto center" is pressed.
			Location location = GetAbsoluteAFMImageCornerLocation();
			// Only the real-time path sets the position here. The cached path relies on the
			// location passed when its cache entry was made.
			objImage.PositionXUm = location.X;
			objImage.PositionYUm = location.Y;

			return objImage;
		}

		/// <summary>
		/// Captures a height map plot object from a LineFit cache.
		/// </summary>
		/// <param name="input">The ScanThumbnail for the AFM channel whose 
		/// height it maps to Z.</param>
		/// <returns></returns>
		public PlotObjectHeightMap CaptureLineFitImage(ControlPanelScanThumbnail input)
		{
			// C2221 return null if the input is disabled
			if (input.IsDisabled)
				return null;

			// Unlike CaptureImage, no stage position is assigned to the returned map.
			return AFMImageCache.CreateLineFitHeightMap(input, plotFactory);
		}

		/// <summary>
		/// Caches the AFM channel view settings for persistent access.
		/// </summary>
		/// <param name="input">ScanThumbnail indicating which instance the 
		/// AFMChannelSetting are associated with.</param>
		public void CacheAFMChannelSettings(ControlPanelScanThumbnail input)
		{
			// Find out if there is already data cached for this data type
			AFMChannelSettings data = cachedSettings.Find(
				x => x.DataSignal == input.DataSignal);
			// Settings are matched on DataSignal and views on DataType, both against the same
			// signal string. The code below keeps at most one of each per signal.
			AFMChannelView view = cachedViews.Find(
				x => x.DataType == input.DataSignal);

			// Create a new data object for this data type
			if (data == null)
			{
				data = new AFMChannelSettings();
				cachedSettings.Add(data);
			}

			// New up an AFMChannelView item if none existed in the cache
			if (view == null)
			{
				view = new AFMChannelView();
				cachedViews.Add(view);
			}

			// Copy the GUI parameters of interest
			data.DataSignal = input.DataSignal;
			data.Direction = input.Direction.Direction;
			data.LineFitMethod = input.LineFitMethod.Type;
			data.CaptureFitMethod = input.CaptureFitMethod.Type;
			data.Palette = input.Palette;
			data.ZRange = input.ZRange;
			// Reasonable defaults
			view.Label = input.DataChannel.Label;
			view.DataType = input.DataSignal;
			view.Palette = input.Palette;
			view.ZRange = input.ZRange;
			view.ZRangeMax = input.ZRangeDataValue.RangeMax;
			// Contrast, offset and Z limits are reset to these fixed values on every call,
			// overwriting anything an existing view held.
			view.Contrast = 50;
			view.Offset = 50;
			view.ZMin = -10;
			view.ZMax = 10;
		}

		/// <summary>
		/// Retrieves the cached AFMChannelSettings object for the provided data signal.  
		/// If one does not exist in the cache, then null is returned.
		/// </summary>
		/// <param name="dataSignal">Targeted data signal.</param>
		/// <returns></returns>
		public AFMChannelSettings GetAFMChannelSettings(string dataSignal)
		{
			return cachedSettings.Find(x => x.DataSignal == dataSignal);
		}

		/// <summary>
		/// Retrieves the cached AFMChannelview object for the provided data signal.  
		/// If one does not exist in the cache, then null is returned.
		/// </summary>
		/// <param name="dataSignal">Targeted data signal.</param>
		/// <returns></returns>
		public AFMChannelView GetAFMChannelView(string dataSignal)
		{
			return cachedViews.Find(x => x.DataType == dataSignal);
		}

		// =====================================================================
		// Default Settings:
		/// <summary>
		/// Gets and Sets a CaptureFit object that describes defaults options
		/// for LineFit operations.  In particular, this defines the last
		/// 'captureFitMode' in use.
		/// </summary>
		public AFMCaptureFit AFMDefaultCaptureFit
		{
			// No validation is done, and null is stored as given.
			get { return m_afmDefaultCaptureFit; }
			set { m_afmDefaultCaptureFit = value; }
		}

		// =====================================================================
		/// <summary>
		/// Returns a label for the data signal, including information about
		/// its physical quantity and units.
		/// </summary>
		/// <param name="dataSignal">The data signal being queried.</param>
		/// <param name="bUnits">Whether or not units should be appended to the
		/// label.</param>
		public string DSLabel(string dataSignal, bool bUnits = true)
		{
			// Starting from the raw signal gives the fallback label for every path that does not
			// reach the assignment below.
			string label = dataSignal;
			// Any failure in the lookup, including a missing channel, is swallowed and the raw
			// signal name is returned, so this method never throws.
			try
			{
				DataChannel dc = Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel(
					dataSignal, StringComparison.InvariantCultureIgnoreCase);
				// The lookup ignores case but this comparison does not, so a signal that matches
				// only case-insensitively keeps its raw name as the label. For example, asking for
				// "HEIGHT" when the channel is stored as "height" returns "HEIGHT".
				if (string.Equals(dc.DataSignal, dataSignal))
				{
					label = dc.Label;
					if (bUnits)
					{
						label += " (" + dc.Units + ")";
					}
				}
			}
			catch { }

			return label;
		}

		// =====================================================================
		/// <summary>
		/// Gets the valid AFM tuning modes, given instrument's mode of
		/// operation.
		/// </summary>
		public IEnumerable<AFMMode> GetCurrentlyValidAFMModes()
		{
			if (AFMModeValidator != null)
			{
				return AFMModeValidator.GetValidAFMModes(rtDirector.AcquisitionMode);
			}
			else
			{
				// Without a validator no mode is reported valid, while ValidateMode below passes
				// any mode through unchanged.
				return new AFMMode[] { };
			}
		}

		/// <summary>
		/// Given a suggested AFM mode and the instrument's mode of operation,
		/// returns the valid tuning mode to apply.
		/// </summary>
		/// <param name="mode">The suggested AFM tuning mode.</param>
		public AFMMode ValidateMode(AFMMode mode)
		{
			if (AFMModeValidator != null)
			{
				return AFMModeValidator.ValidateMode(rtDirector.AcquisitionMode, mode);
			}
			else
			{
				// Without a validator, the suggested mode is accepted as is.
				return mode;
			}
		}

		// =====================================================================
		public event Action<bool> InitializeStage;
		public event EngageBeginHandler EngageBegin;
		public event EngageCompleteHandler EngageComplete;
		public event EngageSettingsChangedHandler EngageSettingsChanged;
		public event EnableZFeedbackControlsHandler EnableZFeedbackControls;
		public event DisableZFeedbackControlsHandler DisableZFeedbackControls;
		public event EnableZFeedbackHandler EnableZFeedback;
		public event DisableZFeedbackHandler DisableZFeedback;
		public event UpdateZFeedbackHandler UpdateZFeedback;
		public event UpdateACSettingsHandler UpdateAFMMode;
		public event EngagedHandler Engaged;
		public event WithdrawnHandler Withdrawn;
		public event Action<double> ZStageMoved;
		public event ScanPreStartHandler ScanPreStartEvent;
		public event ScanStartHandler ScanStartEvent;
		public event ScanStopHandler ScanStopEvent;
		public event ScanResetHandler ScanResetEvent;
		public event ScanUpdateHandler ScanUpdateEvent;
		public event ScanRxLineHandler ScanRxLine;
		public event ScanPaintHandler ScanPaint;
		public event ScanFrameCompleteHandler ScanFrameComplete;
		public event Action<LineSegment> ScanSuspended;
		public event RequestScanStartHandler RequestScanStart;
		public event RequestAFMCaptureHandler RequestAFMCapture;
		public event RequestAFMEOFCaptureHandler RequestAFMEOFCapture;
		public event RequestAFMEOFCaptureHandler RequestAFMEOFCaptureCancel;
		public event ImageSequenceRunningHandler ImageSequenceRunning;
		public event StartImageSequenceHandler StartImageSequence;
		public event ImageSequenceCanceledHandler ImageSequenceCanceled;
		public event StageInitializedHandler StageInitialized;
		public event AFMModeUpdatedHandler AFMModeUpdated;
		public event SetpointUpdatedHandler FeedbackSetpointUpdated;
		public event ACDriveFrequencyChangedHandler ACDriveFrequencyChanged;
		public event ACDriveAmplitudeChangedHandler ACDriveAmplitudeChanged;
		public event Action<InterleaveMode> InterleaveModeChanged;
		public event ReferencePointChangedHandler ReferencePointChanged;
		public event ScanboxChangedHandler ScanboxChanged;
		public event Action<double, double> DriftCorrectionVectorChanged;

		// =====================================================================
		public void InitializeStageNotify(bool force)
		{
			// Unlike the wrappers below, exceptions from InitializeStage subscribers propagate
			// unwrapped.
			InitializeStage?.Invoke(force);
		}
		// =====================================================================
		public void DoEnableZFeedbackControls()
		{
			// Each wrapper rethrows subscriber exceptions wrapped with the event name, keeping the
			// original as the inner exception. A throwing subscriber stops the remaining ones in
			// the invocation list. The ?. call reads the delegate once, so an unsubscribe on
			// another thread between the check and the call cannot cause a null dereference.
			try
			{
				EnableZFeedbackControls?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.EnableZFeedbackControls event generated an error.", ex);
			}
		}
		public void DoDisableZFeedbackControls()
		{
			try
			{
				DisableZFeedbackControls?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.DisableZFeedbackControls event generated an error.", ex);
			}
		}
		public void DoEnableZFeedback()
		{
			try
			{
				EnableZFeedback?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.EnableZFeedback event generated an error.", ex);
			}
		}
		public void DoDisableZFeedback()
		{
			try
			{
				DisableZFeedback?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.DisableZFeedback event generated an error.", ex);
			}
		}
		public void DoUpdateZFeedback()
		{
			try
			{
				UpdateZFeedback?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.UpdateZFeedback event generated an error.", ex);
			}
		}

		// =====================================================================
		public void EngageSettingsChangedNotify()
		{
			try
			{
				EngageSettingsChanged?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.EngageSettingsChanged event generated an error.", ex);
			}
		}
		public void EngageBeginNotify()
		{
			try
			{
				EngageBegin?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.EngageBegin event generated an error.", ex);
			}
		}
		public void EngageCompleteNotify()
		{
			try
			{
				EngageComplete?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.EngageComplete event generated an error.", ex);
			}
		}
		public void EngagedNotify()
		{
			try
			{
				// The relay is switched before subscribers run. If the relay call throws, Engaged
				// is not raised and the error is still reported as coming from the event.
				DigitalRelay.SetState(DigitalRelayFunction.Engaged,
					DigitalRelayState.On);
				Engaged?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.Engaged event generated an error.", ex);
			}
		}
		public void WithdrawnNotify()
		{
			try
			{
				// Same order as EngagedNotify: the relay goes off first, then Withdrawn is raised.
				DigitalRelay.SetState(DigitalRelayFunction.Engaged,
					DigitalRelayState.Off);
				Withdrawn?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.Withdrawn event generated an error.", ex);
			}
		}
		public void ZStageMovedNotify(double zPosition)
		{
			try
			{
				ZStageMoved?.Invoke(zPosition);
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.ZStageMoved event generated an error.", ex);
			}
		}
		public void FeedbackSetpointUpdatedNotify()
		{
			try
			{
				// Subscribers receive the current Setpoint, so callers assign Setpoint before
				// calling this.
				FeedbackSetpointUpdated?.Invoke(Setpoint);
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.FeedbackSetpointUpdated event generated an error.", ex);
			}
		}
		public void AFMModeUpdatedNotify(AFMMode mode)
		{
			try
			{
				AFMModeUpdated?.Invoke(mode);
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.AFMModeUpdated event generated an error.", ex);
			}
		}
		public void ACDriveFrequencyChangedNotify(double freq)
		{
			try
			{
				// The value is stored before the event so handlers reading ACDriveFrequency see
				// the new value. It stays stored even if a handler throws.
				ACDriveFrequency = freq;
				ACDriveFrequencyChanged?.Invoke(freq);
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.ACDriveFrequencyChanged event generated an error.", ex);
			}
		}
		public void ACDriveAmplitudeChangedNotify(double amp)
		{
			try
			{
				// Same order as the frequency: the value is stored first, then announced.
				ACDriveAmplitude = amp;
				ACDriveAmplitudeChanged?.Invoke(amp);
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.ACDriveAmplitudeChanged event generated an error.", ex);
			}
		}
		public void DoUpdateAFMMode()
		{
			try
			{
				UpdateAFMMode?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.UpdateAFMMode event generated an error.", ex);
			}
		}

		public void RaiseReferencePointEvent(PlotVertex point)
		{
			try
			{
  				ReferencePointChanged?.Invoke(point);
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.ReferencePointChanged event generated an error.", ex);
			}
		}
		public void RaiseScanboxEvent(PlotVertex start, PlotVertex end)
		{
			try
			{
				ScanboxChanged?.Invoke(start, end);
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.ScanboxChanged event generated an error.", ex);
			}
		}
		public void NotifyRequestScanStart(bool reset)
		{
			try
			{
				RequestScanStart?.Invoke(reset);
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.RequestScanStart event generated an error.", ex);
			}
		}
		public void DoRequestAFMCapture(bool useLastWholeFrame=false)
		{
			try
			{
				RequestAFMCapture?.Invoke(useLastWholeFrame);
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.RequestAFMCapture event generated an error.", ex);
			}
		}
		public void DoRequestAFMEOFCapture()
		{
			try
			{
				RequestAFMEOFCapture?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.RequestAFMEOFCapture event generated an error.", ex);
			}
		}
		public void DoRequestAFMEOFCaptureCancel()
		{
			try
			{
				RequestAFMEOFCaptureCancel?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.RequestAFMEOFCaptureCancel event generated an error.", ex);
			}
		}
		public void NotifyImageSequenceRunning(bool isRunning)
		{
			try
			{
				ImageSequenceRunning?.Invoke(isRunning);
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.ImageSequenceRunning event generated an error.", ex);
			}
		}
		public void NotifyStartImageSequence()
		{
			try
			{
				StartImageSequence?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.StartImageSequence event generated an error.", ex);
			}
		}
		public void NotifyImageSequenceCanceled()
		{
			try
			{
				ImageSequenceCanceled?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.ImageSequenceCanceled event generated an error.", ex);
			}
		}
		public void NotifyStageInitialized()
		{
			try
			{
				StageInitialized?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.StageInitialized event generated an error.", ex);
			}
		}

		// =====================================================================
		// Drive Allocations:
		public void DoScanPaint()
		{
			try
			{
				ScanPaint?.Invoke();
			}
			catch (Exception ex)
			{
				throw new Exception(
					"The AFM.ScanPaint event generated an error.", ex);
			}
		}

		// =====================================================================
		/// <summary>
		/// This function causes the line that visualizes Focus Center or Focus
		/// Position in the 3D visualization to be updated with a new value.
		/// </summary>
		/// <param name="pos">The new positio to update the Focus Center 
		/// or Focus Position with.</param>
		public void FireFocusChanged(double pos)
		{
			// With no director or no actuators, the call is silently ignored.
			if (rtDirector != null && rtDirector.Actuators != null)
			{
				rtDirector.Actuators.FireFocusPositionChanged(pos);
			}
		}

		// =====================================================================
		#region Stage
		private StageCom InstantiateStageCom(AxisConfig axisConfig)
		{
			if (string.Equals(
				axisConfig.Type, "AllMotion", StringComparison.InvariantCultureIgnoreCase))
			{
				AxisConfigAllMotion allmotionConfig = axisConfig.Hardware as AxisConfigAllMotion;
				StageComAllMotion com = new StageComAllMotion();
				// The axis's own port config wins, and the stage port from the hardware config is
				// the fallback.
				com.Port = rtDirector.Hardware.OpenSharedPort(
					allmotionConfig.portConfig ?? ConfigFileHardware.Config.StagePort, com, null);

				return com;
			}
			else if (axisConfig.Type.Contains("Nanoscope"))
			{
				return new StageComNanoscope();
			}
			else if (string.Equals(
				axisConfig.Type, "IR6455", StringComparison.InvariantCultureIgnoreCase))
			{
				// All three IR6455-backed types route through the shared IR6455 instance and open
				// no serial port.
				return new StageComIR6455(IR6455);
			}
			else if (string.Equals(
				axisConfig.Type, "EZ4AXIS_Serial", StringComparison.InvariantCultureIgnoreCase))
			{
				StageAxisEZ4AXISSerial.Configuration config = axisConfig.Hardware as StageAxisEZ4AXISSerial.Configuration;
				StageComSerial com = new StageComSerial();
				com.Port = rtDirector.Hardware.OpenSharedPort(
					config.port != null ? new SerialPortConfig(config.port) : ConfigFileHardware.Config.StagePort, com, null);

				return com;
			}
			else if (string.Equals(
				axisConfig.Type, "EZ4AXISIR6455", StringComparison.InvariantCultureIgnoreCase))
			{
				return new StageComIR6455(IR6455);
			}
			else if (string.Equals(
				axisConfig.Type, "EZHR17EN_Serial", StringComparison.InvariantCultureIgnoreCase))
			{
				StageAxisEZHR17ENSerial.Configuration config = axisConfig.Hardware as StageAxisEZHR17ENSerial.Configuration;
				StageComSerial com = new StageComSerial();
				com.Port = rtDirector.Hardware.OpenSharedPort(
					config.port != null ? new SerialPortConfig(config.port) : ConfigFileHardware.Config.StagePort, com, null);

				return com;
			}
			else if (string.Equals(
				axisConfig.Type, "EZHR17EN_IR6455", StringComparison.InvariantCultureIgnoreCase))
			{
				return new StageComIR6455(IR6455);
			}
			else if (string.Equals(axisConfig.Type, "ProScanIII", StringComparison.InvariantCultureIgnoreCase))
			{
				StageAxisPrior.Configuration config = axisConfig.Hardware as StageAxisPrior.Configuration;
				StageComSerial com = new StageComSerial();
				com.Port = rtDirector.Hardware.OpenSharedPort(
					config.portConfig != null ? new SerialPortConfig(config.portConfig) : ConfigFileHardware.Config.StagePort, com, null);

				return com;
			}
			else if (string.Equals(axisConfig.Type, "Thorlabs", StringComparison.InvariantCultureIgnoreCase))
			{
				StageAxisThorlabs.Configuration config = axisConfig.Hardware as StageAxisThorlabs.Configuration;
				// A missing or differently typed hardware config yields a null serial number and
				// description rather than an exception.
				return new StageComThorlabs()
				{
					SerialNumber = config == null ? null : config.strSerialNumber,
					Description = config == null ? null : config.strDescription
				};
			}
			else if (string.Equals(axisConfig.Type, "none", StringComparison.InvariantCultureIgnoreCase))
			{
				return new StageComNone();
			}
			else
			{
				// CreateStage catches this and reports it as an invalid stage configuration.
				throw new Exception(
					string.Format("Unrecognized stage-axis actuator type: '{0}'",
						axisConfig.Type ?? "<null>"));
			}
		}
		/// <summary>
		/// Builds the stage objects from the per-system config file. Enabled axes whose configs
		/// return the same connection token share one StageCom, so InstantiateStageCom runs, and a
		/// port is opened, once per token. For example, X and Y on the same token get the same com
		/// instance. m_stageComMap is keyed by token, and the local map is keyed by axis config.
		/// </summary>
		private void CreateStage()
		{
			try
			{
				// AFM BUG 218 Get the appropriate config file for the stage:
				string configName = string.Empty;
				// Systems not listed here fall back to StageIR.config.
				switch (Hardware.System)
				{
					case SystemConfig.VESTA:
						configName = "StageVesta.config";
						break;
					case SystemConfig.AFMPLUS:
						configName = "StageAFMPlus.config";
						break;
					case SystemConfig.NANOTA2:
						configName = "StageNanoscope.config";
						break;
					default:
						configName = "StageIR.config";
						break;
				}

				// Deserialize the current stage configuration file:
				m_stageConfig = ConfigFileStage.Deserialize(Program.FilePath(configName));

				// Update the logging state:
				StageFactory.EnableLogfile = m_stageConfig.LogfileEnable;

				// For those axis configurations that have been enabled, 
				AxisConfig[] configs = new AxisConfig[]
				{
					m_stageConfig.X, m_stageConfig.Y, m_stageConfig.Z,
					m_stageConfig.HeadX, m_stageConfig.HeadY, m_stageConfig.OpticalFocus
				}.Where(config => config != null && config.IsEnabled).ToArray();

				// From these axis configs, get all unique connections the system has:
				string[] tokens = configs.Select(
					config => config.GetConnectionToken()).Distinct().ToArray();

				// Instantiate a StageCom for each token to create the communication map:
				m_stageComMap = tokens
					.ToDictionary(token => token, token => InstantiateStageCom(
						configs.First(config => token.Equals(config.GetConnectionToken()))));

				// Create a mapping of each config to its respective StageCom instance.
				Dictionary<AxisConfig, StageCom> stageComMap = configs
					.ToDictionary(config => config, config => m_stageComMap[config.GetConnectionToken()]);

				// If there is an existing sample stage Z-axis already created:
				if (m_stage != null && m_stage.AxisZ != null)
				{
					// Unregister our events from the sample stage Z-axis instance:
					m_stage.AxisZ.Started -= this.SampleStageAxisZ_Started;
					// Handlers are detached before m_stage is replaced, so the discarded stage
					// cannot call into this manager.
					m_stage.AxisZ.Stopping -= this.SampleStageAxisZ_Stopping;
					m_stage.AxisZ.Stopped -= this.SampleStageAxisZ_Stopped;
				}

				if (m_stage != null)
				{
					// Unregister the move events from the existing sample stage instance:
					m_stage.OnXAxisMove -= Stage_OnXAxisMove;
					m_stage.OnYAxisMove -= Stage_OnYAxisMove;
				}

				// Create the new sample stage instance using the per-axis config and com:
				m_stage = StageFactory.CreateStage(
					m_stageConfig.X != null && stageComMap.ContainsKey(m_stageConfig.X) ? stageComMap[m_stageConfig.X] : null,
					m_stageConfig.X == null || !m_stageConfig.X.IsEnabled ? null : m_stageConfig.X.Info,
					m_stageConfig.X == null || !m_stageConfig.X.IsEnabled ? null : m_stageConfig.X.Type,
					m_stageConfig.Y != null && stageComMap.ContainsKey(m_stageConfig.Y) ? stageComMap[m_stageConfig.Y] : null,
					m_stageConfig.Y == null || !m_stageConfig.Y.IsEnabled ? null : m_stageConfig.Y.Info,
					m_stageConfig.Y == null || !m_stageConfig.Y.IsEnabled ? null : m_stageConfig.Y.Type,
					m_stageConfig.Z != null && stageComMap.ContainsKey(m_stageConfig.Z) ? stageComMap[m_stageConfig.Z] : null,
					m_stageConfig.Z == null || !m_stageConfig.Z.IsEnabled ? null : m_stageConfig.Z.Info,
					m_stageConfig.Z == null || !m_stageConfig.Z.IsEnabled ? null : m_stageConfig.Z.Type);

				// When neither head axis is configured, m_headStage is left as it was rather than
				// cleared.
				if (m_stageConfig.HasHeadX || m_stageConfig.HasHeadY)
				{
					// Create the new 'head stage' instance using the per-axis config and com:
					m_headStage = StageFactory.CreateStage(
						m_stageConfig.HasHeadX && stageComMap.ContainsKey(m_stageConfig.HeadX) ? stageComMap[m_stageConfig.HeadX] : null,
						m_stageConfig.HasHeadX ? m_stageConfig.HeadX.Type : null,
						m_stageConfig.HasHeadY && stageComMap.ContainsKey(m_stageConfig.HeadY) ? stageComMap[m_stageConfig.HeadY] : null,
						m_stageConfig.HasHeadY ? m_stageConfig.HeadY.Type : null, null, null);
				}

				if (m_stageConfig.HasOpticalFocus)
				{
					// From the stage config, create the proper optical focus 
					// with its configuration:
					this.OpticalFocus = StageFactory.CreateAxis(
						stageComMap.ContainsKey(m_stageConfig.OpticalFocus) ? stageComMap[m_stageConfig.OpticalFocus] : null,
						m_stageConfig.OpticalFocus.Type);
				}
				else
				{
					// Determine if the instrument has an actuator-driven optical focus.
					if (rtDirector.NanoIR.IsMirage &&
						this.Stage.AxisZ != null)
					{
						// Without a dedicated optical-focus axis, Mirage instruments use the
						// sample Z axis for focus. Otherwise OpticalFocus is left unchanged.
						this.OpticalFocus = this.Stage.AxisZ;
					}
				}

				// If there is a new sample stage Z-Axis instance:
				if (m_stage.AxisZ != null)
				{
					// Register our events with the sample stage Z-Axis object:
					m_stage.AxisZ.Started += this.SampleStageAxisZ_Started;
					m_stage.AxisZ.Stopping += this.SampleStageAxisZ_Stopping;
					m_stage.AxisZ.Stopped += this.SampleStageAxisZ_Stopped;
				}

				// If a stage positionLogging element exists in the config file
				// then start logging and delete older positionLog if it exists
				PositionLogConfig positionLogConfig = m_stageConfig.positionLogging;
				// With logging absent or disabled, stagePositionLog keeps its previous value.
				if (positionLogConfig != null && positionLogConfig.IsEnabled)
				{
					stagePositionLog = new StageLogFile(
						positionLogConfig.IsEnabled, positionLogConfig.SafePath);
				}

				// Register stage movement event with sample stage
				m_stage.OnXAxisMove += Stage_OnXAxisMove;
				// Move handlers are attached last. If any earlier step throws, the new stage has
				// no move handlers, and the old stage's handlers were already detached above.
				m_stage.OnYAxisMove += Stage_OnYAxisMove;
			}
			catch (Exception ex)
			{
				// Errors are shown and swallowed. Fields assigned before the failure keep their
				// new values, and the rest keep their old ones.
				Program.ShowErrorMessage(ex, "Invalid Stage Configuration.");
			}
		}
		#endregion
	}
	// C2117 restore warning about async methods that never use await
#pragma warning restore 1998
}
