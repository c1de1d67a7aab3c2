/*
 * Drives the NanoTA real-time hardware through an interface that is chosen from the hardware
 * configuration. LoadHardwareConfig must create that interface before Initialize or Connect use
 * it. After connection, a background meter thread samples up to four configured channels about
 * every 62 ms while controls are enabled. StartRampUp runs a worker thread that polls ramp state,
 * pulls new samples for each channel and raises RxDataPacket, then passes completion to the UI
 * thread. StartRampDown polls until the ramp ends and then re-enables controls, which restarts
 * metering. The class also converts between raw and display channel values and keeps the AutoClean
 * settings in the registry.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using Microsoft.Win32;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.AXD;
using Lorvovia.Metric;
using AnalysisStudio.Sweep;
using nanoTA6711Serial;

namespace AnalysisStudio.NanoTA
{
	#region Delegates




	#endregion // Delegates

	/// <summary>
	/// Its state is read and written by the UI thread, the meter thread and the ramp threads.
	/// </summary>
	public class ManagerRealTimeNanoTA : ManagerRealTime
    {
		#region Member Variables

		private DirectorOfRealtimeManagement rtDirector;
		private HardwareInterfaceNanoTA m_hardwareInterface;
		/// <summary>
		/// Sets the size of the three parallel arrays below; slot i of each refers to the same
		/// meter input, 0-based, while UpdateChannel takes channel numbers starting at 1.
		/// </summary>
		private const int MaxTAMeterInputs = 4;
		private Thread m_meterThread;
		private bool m_runMeter;
		/// <summary>
		/// Is volatile so that the meter thread sees the value Cleanup writes from another thread.
		/// </summary>
		private volatile bool m_closeMeter;
		/// <summary>
		/// Holds the latest display value for each slot; the meter thread writes Value and callers
		/// read it through MeterValue.
		/// </summary>
		private DataValue[] m_meterData = new DataValue[MaxTAMeterInputs];
		/// <summary>
		/// Holds live channel objects built from m_channels; a null slot is skipped by the meter
		/// thread.
		/// </summary>
		private object[] m_meterChannels = new object[MaxTAMeterInputs];
		/// <summary>
		/// Holds the configured channel descriptions, the source that SetMeterChannel builds each
		/// meter channel from.
		/// </summary>
		private DataChannel[] m_channels = new DataChannel[MaxTAMeterInputs];
		private Thread m_rampUpThread;
		private Thread m_rampDownThread;
		private DataValue m_heatingVoltage = new DataValue();
		/// <summary>
		/// Is set in StartRampUp from the ramp parameters.
		/// </summary>
		private int m_rampDataSize = 0;
		private double m_rampDataRate = 0;
		private DateTime m_startRampTime;
        /// <summary>
        /// Is passed to RampDownComplete and then reset to false in CompleteRampDown.
        /// </summary>
        public bool PreCooling = false;
        public bool AutoClean = false;
        public int AutoCleanScans = 10;
        public int AutoCleanCurScan = 0;
        public bool m_highPower4X;

		#endregion // Member Variables
        #region Delegate Events

		public event RxDataPacketHandler RxDataPacket;
		public event RxDataErrorHandler RxDataError;
		public event UpdateHeatingVoltageHandler UpdateHeatingVoltage;
        public event UpdateInitStatusHandler UpdateInitStatus;
		public event UpdateRampParametersHandler UpdateRampParameters;
        public event RampUpBeginHandler RampUpBegin;
        public event RampUpCompleteHandler RampUpComplete;
        public event RampDownBeginHandler RampDownBegin;
        public event RampDownCompleteHandler RampDownComplete;
        public event RampTriggeredHandler RampTriggered;
		public event SthmMaxVoltageHandler SthmMaxVoltage;

		#endregion //Delegate Events

		#region Constructors

        /// <summary>
        /// Fills every meter slot and channel, gives the heating voltage its default range, loads
        /// saved registry values, and hooks enabling controls to the start of metering.
        /// </summary>
        public ManagerRealTimeNanoTA(DirectorOfRealtimeManagement rtDirector)      //constructor
        {
			// Set default title
			this.AcquisitionTitle = "Ramp";
			this.rtDirector = rtDirector;

			// Each slot starts unsampled, with an open range and the text "0.0 v" until its first
			// sample arrives.
			for (int i=0; i<m_meterData.Length; i++)
			{	
				m_meterChannels[i] = null;
				m_meterData[i] = new DataValue();
				m_meterData[i].Metric = Metric.Voltage;
				m_meterData[i].String = "0.0 v";
				m_meterData[i].SignificantDigits = 2;
				m_meterData[i].ShowAllSigDigits = true;
				m_meterData[i].RangeMin = double.NegativeInfinity;
				m_meterData[i].RangeMax = double.PositiveInfinity;
			}

			for (int i=0; i<m_channels.Length; i++)
			{	
				m_channels[i] = new DataChannel();
			}

			// ±10 V is the normal range; the HighPower4X setter widens it to ±40 V.
			m_heatingVoltage.RangeMin = -10.0;
			m_heatingVoltage.RangeMax = 10.0;
			m_heatingVoltage.Metric = Metric.Voltage;
			m_heatingVoltage.SignificantDigits = 2;
			m_heatingVoltage.ShowAllSigDigits = true;

			// Restore saved registry values
			RegistryRestoreState();
	
			this.EnableControls += this.ManagerRealTime_EnableControls;
			this.DisableControls += this.ManagerRealTime_DisableControls;
		}

		#endregion // Constructors

		#region Destructor and IDisposable
		/// <summary>
		/// Saves registry values when the garbage collector finalizes the instance, on the
		/// finalizer thread and at no set time.
		/// </summary>
		~ManagerRealTimeNanoTA()  //destructor
		{
			// Save registry
			RegistrySaveState();
		}
		#endregion //Destructor and IDisposable

		public override void Cleanup()
   	    {
            // Only signals the meter loop and returns at once. The thread exits after its current
            // pass or its sleep of up to 1000 ms.
            m_closeMeter = true;
		}
		public HardwareInterfaceNanoTA HardwareInterface
		{
			get{return m_hardwareInterface;}
		}
		public override void RegistrySaveState()
		{			
			// CreateSubKey opens the key, or creates it under HKEY_CURRENT_USER if it is missing.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\nanoTA");

			Program.RegSet(key, "AutoClean", AutoClean);
			Program.RegSet(key, "AutoCleanScans", AutoCleanScans);
	
			key.Close();				
		}

		public override void RegistryRestoreState()
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\nanoTA");
			// Missing values fall back to false and 10. Any exception is swallowed, so the fields
			// keep their previous values.
			try
			{
				AutoClean = Program.RegGetBool(key, "AutoClean", false);
                AutoCleanScans = Program.RegGetInt(key, "AutoCleanScans", 10);
            }
			catch
			{
			}		
			key.Close();		
		}


		#region Acquisition
		/// <summary>
		/// Connects if needed. Once connected, it applies the VESTA-specific board, instrument and
		/// ADC/DAC routing, then makes sure a meter thread is running.
		/// </summary>
		public override void Initialize()
		{
			// Connect here
			if (!ControllerConnected())
			{
				try 
				{
					Connect();
				}
				catch (Exception e)
				{
					throw new Exception("Error establishing connection to nanoTA RTM.",e);
				}
			}

			if (IsInitialized())
			{
				if (Hardware.System == SystemConfig.VESTA)
				{
					// Some legacy VESTA piezos shipped out with MuxRC:SelPath1 (board rev) set 
					// to 1 instead of 2.  For VESTA, we must take care that SelPath1 is set to 2.
					// Eventually we should deprecate boards with revP path config.
					HardwareInterface.SetBoardRev(BoardRev.X6); // VESTA is also the "X6" family revision!

					// vestaRTM uses standard microbeam version of nanoTA_LM
					HardwareInterface.SetInstrument(Instrument.NanoTAX6);

					// Maintain nanoTA ADC2 and DAC2 for Feedback Node 2 for Uncontacted SThM
					//  The order that we set ADC and DAC determines the default FB Node 2 input
					//  and output - order does matter!!
					HardwareInterface.SetAdc(ADC.ADC2, "Sum");
					HardwareInterface.SetDac(DAC.DAC2, "FbOut2");
				}

				// A new thread is created only when none exists or the previous one has ended;
				// m_closeMeter is reset first so that a thread started after Cleanup keeps
				// running.
				if (m_meterThread == null || !m_meterThread.IsAlive)
				{
					m_closeMeter = false;
					m_meterThread = new Thread(MeterThread);                    // Create the thread
					m_meterThread.IsBackground = true;
					m_meterThread.Name = "Meter";
					m_meterThread.Start();
				}
			}
		}

		public override void LoadHardwareConfig()
		{
			try
			{
				// Controller IR6455 selects the 6455 interface; every other controller value gets
				// the 6711 interface.
				if (Lorvovia.Config.ConfigFile<ConfigFileHardware>.Config.Controller.Equals(ControllerConfig.IR6455))
				{
					m_hardwareInterface = new HardwareInterfaceNanoTA6455(rtDirector.Hardware.IR6455);
				}
				else
				{
					m_hardwareInterface = new HardwareInterfaceNanoTA6711(rtDirector.Hardware.TA6711);

                }
			
				m_hardwareInterface.Configure(Lorvovia.Config.ConfigFile<ConfigFileHardware>.Config);

				// If a connection already exists, the new interface settings are pushed to the
				// hardware at once.
				if (IsInitialized())
					DoUpdateHardware();
			}
			catch (Exception e)
			{ 
				throw new Exception("Error initializing NanoTA module.", e); 
			}
		}
		public override void Connect()
		{
			// Turns a false result into an exception that carries the interface's last error text.
			if (!ControllerConnect())
				throw new Exception(m_hardwareInterface.GetLastError());
		}
		public override void Disconnect()
		{
			bool controllerSuccess = ControllerDisconnect();
			// Controls are disabled whether or not the disconnect succeeded.
			DoDisableControls(true);

			String error = "";
			if (!controllerSuccess)
				error += "Controller Error - " + m_hardwareInterface.GetLastError() + "\r\n";

			if (!controllerSuccess)
				Program.ShowErrorMessage(error, "Disconnect Error");
		}
		public override bool IsInitialized()
		{
			if (m_hardwareInterface == null)
				return false;
            return m_hardwareInterface.IsConnected();
		}
		public override bool ControllerConnected()
		{
			if (m_hardwareInterface == null)
				return false;
			return (m_hardwareInterface.IsConnected());
		}

		public bool HasNanoTA()
		{
			// Needs LoadHardwareConfig to have created the interface first.
			return (m_hardwareInterface.FeatureEnabled(Feature.NanoTA));
		}

		public override bool ControllerConnect()
		{
			return m_hardwareInterface.Connect();
		}
		public override bool ControllerDisconnect()
		{
			return m_hardwareInterface.Disconnect();
		}

		public override void DoDeinitializeHardware()
		{
            // Drives the heating voltage to zero before the base class tears down the hardware.
            ClearHeatingVoltage();
            base.DoDeinitializeHardware();
        }

        #endregion // Acquisition

		#region Meter
		private void StartMeter()
		{
			// Sets the ramp resolution to 10 before sampling is enabled; the meter thread sees
			// m_runMeter on its next pass.
			m_hardwareInterface.SetRampResolution(10);
			m_runMeter = true;
		}

		private void StopMeter()
		{
			m_runMeter = false;
		}

		private void MeterThread()
		{
			try
			{
				while (!m_closeMeter)
				{
					// While metering is off or no interface exists, the loop idles in 1000 ms
					// steps.
					if (m_runMeter && m_hardwareInterface != null)
					{
						int i;
						// Reads every non-null slot in order each pass, then sleeps 62 ms, which
						// is about 16 passes a second before sampling time is added.
						for (i=0; i<MaxTAMeterInputs; i++)
						{
							if (m_meterChannels[i] != null)
							{
								try	// Try to catch the error.
								{
                                    // Stores the sample in the slot's DataValue, which is shared
                                    // with UI readers through MeterValue.
                                    m_meterData[i].Value = rtDirector.AFM.SampleChannel(m_meterChannels[i]);
								}
								catch(Exception e)
								{
									if (e is ThreadAbortException)
										return;

									// Disable channel
									m_meterChannels[i] = null;
									// Report error.
									Program.ShowErrorMessage(e, "Data Channel Error");			
								}							
							}
						}
							
						// Wait approximately 15 Hz
						Thread.Sleep(62);
					}
					else
						Thread.Sleep(1000);
				}
			}
			catch (Exception e)
			{
				if (e is ThreadAbortException)
					return;

				// Any other exception ends the thread; a later Initialize starts a new one because
				// IsAlive is then false.
				Program.ShowErrorMessage(new Exception("Thread error.", e), "Error");	
			}
		}

		/// <summary>
		/// The index here is 0-based, unlike UpdateChannel.
		/// </summary>
		public DataValue MeterValue(int channel)
		{
			return m_meterData[channel];
		}

		public DataChannel[] Channel
		{
			get
			{
				return m_channels;
			}
		}
		

		/// <summary>
		/// Channel is 1-based; for example, channel 1 updates slot 0. The slot copies the
		/// configured channel that matches the signal name, ignoring case, then its meter channel
		/// is rebuilt.
		/// </summary>
		public void UpdateChannel(int channel, string dataSignal)
		{
			m_channels[channel - 1].DataSignal = dataSignal;

			if ("Disabled" == dataSignal)
			{
				m_channels[channel - 1].Copy(DataChannel.DisabledChannel);
			}
			else
			{
				m_channels[channel - 1].Copy(ConfigFile<ConfigFileDataChannels>.Config.GetChannel(dataSignal, StringComparison.InvariantCultureIgnoreCase));
				m_meterData[channel - 1].RangeMin = double.NegativeInfinity;
				m_meterData[channel - 1].RangeMax = double.PositiveInfinity;
			}

			SetMeterChannel(channel - 1, m_channels[channel - 1]);
		}

		/// <summary>
		/// Counts only the enabled channels that come before this one. For example, for channel 3
		/// with slot 0 disabled and slot 1 enabled, the result is 2 − 1 = 1.
		/// </summary>
		public int ActiveChannelIndex(int channel)
		{
			// Calculate effective channel position based on number of enabled channels
			int activeChannel = channel - 1;
			for(int i=0; i<channel-1; i++)
			{
				if( !m_channels[i].Enabled)
					activeChannel--;
			}

			return activeChannel;
		}

		// Helper to parse a line type name
		private LineType GetLineType(String type)
		{
			// "dash" is tested before "dot", so a name such as "DashDot" gives DASH; a name
			// containing neither gives LINE.
			String typeLower = type.ToLower();

			if (typeLower.Contains("dash"))
				return LineType.DASH;

			if (typeLower.Contains("dot"))
				return LineType.DOT;

			return LineType.LINE;
		}

		#endregion // Meter

		#region Data Channels
		// Helper function
		public String ChannelLabel(String dataType)
		{
			// Falls back to the signal name itself when the lookup throws.
			try
			{
				return ConfigFile<ConfigFileDataChannels>.Config.GetChannel(dataType, StringComparison.InvariantCultureIgnoreCase).Label;
			}
			catch{}

			return dataType;
		}

		// Helper functions to convert between raw and display values
		public double CalculateRawChannelValue(DataChannel chan, double displayValue)
		{
			// Converts the display value to raw units, subtracts the offset and divides by the
			// scale. For example, with scale 2 and offset 1, a display of 5 gives (5 − 1)/2 = 2. A
			// zero scale gives NaN.
			double scale = chan.Scale;
			double offset = chan.Offset;
			// The gain applies only when the channel is flagged and HighPower4X is true. Vpwr is
			// multiplied twice, so a scale of 1 becomes 4 and then 16.
			if(chan.HighPower4X && HighPower4X)
			{
				// Apply 4X gain factor to high power only:
				scale = scale*4.0;
				if("Vpwr" == chan.DataSignal)
					scale = scale*4.0;				// also apply 16X for power
			}
			Prefix metricDisplay = chan.Prefix;
			if(0.0 != scale)
			{
				return (DataValue.Convert(displayValue, metricDisplay, Prefix.RawUnits) - offset)/scale;
			}
			return double.NaN;
		}

		public double CalculateChannelValue(DataChannel chan, double rawValue)
		{
			double scale = chan.Scale;
			double offset = chan.Offset;
			if(chan.HighPower4X && HighPower4X)
			{
				// Apply 4X gain factor to high power only:
				scale = scale*4.0;
				if("Vpwr" == chan.DataSignal)
					scale = scale*4.0;				// also apply 16X for power
			}

			// Flips the sign for height and holdz. This comparison is case-sensitive, unlike the
			// cafm check below.
			if ("height" == chan.DataSignal || "holdz" == chan.DataSignal)
			{
				scale *= -1;
			}
			
			if ("cafm".Equals(chan.DataSignal, StringComparison.InvariantCultureIgnoreCase))
			{
				// A cafm channel's scale is also multiplied by the AFM's sample scalar.
				scale *= rtDirector.AFM.CAFMSampleScalar;
			}

			Prefix metricDisplay = DataUnit.GetPrefix(chan.Units);
			// Computes raw × scale + offset and then converts the prefix. For example, with scale
			// 0.5, offset 1 and raw 4, the value is 3 before the prefix conversion.
			return DataValue.Convert(rawValue*scale + offset, Prefix.RawUnits, metricDisplay);
		}


		// Helper functions to output channel scale and unit strings
		public String ChannelUnits(String dataType)
		{
			try
			{
				return ConfigFile<ConfigFileDataChannels>.Config.GetChannel(dataType, StringComparison.InvariantCultureIgnoreCase).Units;
			}
			catch{}

			return "";
		}

		// Helper functions to return data channel info
		public DataChannel GetChannel(String dataType)
		{
			try
			{
				return ConfigFile<ConfigFileDataChannels>.Config.GetChannel(dataType, StringComparison.InvariantCultureIgnoreCase);
			}
			catch{}

			// When the lookup fails, returns a default-constructed channel instead of throwing.
			return new DataChannel();
		}
		#endregion // Data Channels

		#region Member Functions
		/// <summary>
		/// Replaces the live meter channel in one slot; an index outside 0–3 is ignored. A null or
		/// disabled channel leaves the slot empty. Otherwise a new channel is created, subscribed
		/// if it is a ZI or compound channel, and its metric, prefix and digits are copied to the
		/// display value. On any failure the error is shown and the slot is left null.
		/// </summary>
		public void SetMeterChannel(int index, DataChannel channel)
		{
			// Dispose of existing channel
			if (index >= 0 && index < m_meterChannels.Length)
			{
				try
				{
					IDisposable m_channel = m_meterChannels[index] as IDisposable;
					// The slot is cleared before disposal, so from then on the meter loop's null
					// check skips it.
					m_meterChannels[index] = null;

					if (m_channel != null)
						m_channel.Dispose();

					if (channel == null || 
						channel == DataChannel.DisabledChannel || 
						channel.DataSignal == DataChannel.DisabledChannel.DataSignal)
					{
						m_meterChannels[index] = null;
						return;
					}

					m_meterChannels[index] = channel.CreateChannel();

					ZIChannel ziChannel = m_meterChannels[index] as ZIChannel;
					if (ziChannel != null)
						ziChannel.Subscribe();

					CompoundChannel compChannel = m_meterChannels[index] as CompoundChannel;
					if (compChannel != null)
						compChannel.Subscribe();

					m_meterData[index].Metric = channel.Metric;
					m_meterData[index].Prefix = channel.Prefix;
					m_meterData[index].SignificantDigits = channel.DisplaySigDigits;
				}
				catch(Exception ee)
				{
					string msg = "Unusual failure.";
					// The message is built in its own try block, so if formatting fails the
					// original error is still shown, with this fallback text.
					try
					{
						msg = String.Format(
							"Error: channel '{0}', index '{1}'.",
							channel != null ? (String.IsNullOrWhiteSpace(channel.Label) ? "<missing>" : channel.Label) : "<null>",
							index
							);
					}
					catch
					{
						// Don't abort the process of reporting the original error, because our
						// error message failed to format.
					}
					Program.ShowErrorMessage(new Exception(msg, ee), "Channel Error");
					try
					{
						m_meterChannels[index] = null;
					}catch(Exception e){
						Program.ShowErrorMessage(e, "Issue with channel bookeeping.");
					}
				}
			}
		}

		///<summary> Sets the state of high power 4X gain on Vcap & Vpwr</summary>
		public bool HighPower4X
		{
			// Returns true only on NANOTA2, whatever was stored.
			get { return m_highPower4X && (Hardware.System == SystemConfig.NANOTA2);}
			set 
			{
                m_highPower4X = value && (Hardware.System == SystemConfig.NANOTA2);
                // LSB is saved here and put back after the range changes, so it keeps its prior
                // value.
                long tmpLSB = m_heatingVoltage.LSB;
                m_heatingVoltage.RangeMax = (m_highPower4X) ? 40.0 : 10.0;
                m_heatingVoltage.RangeMin = (m_highPower4X) ? -40.0 : -10.0;
                m_heatingVoltage.LSB = tmpLSB;

                // trigger any display updates to Capacitance and Power
                for (int i = 1; i <= 4; i++) UpdateChannel(i, m_channels[i-1].DataSignal);
                // Before this line, every slot was rebuilt through UpdateChannel so that Vcap and
                // Vpwr displays pick up the new gain. Listeners then get the widened or narrowed
                // range, and the hardware is updated.
                if (UpdateHeatingVoltage != null) UpdateHeatingVoltage(m_heatingVoltage);
                DoUpdateHardware();
            }
		}

		public bool UseZMotorOnWithdraw 
		{
			// Returns true only when the configured system is VESTA.
			get{return ConfigFile<ConfigFileHardware>.Config.System == SystemConfig.VESTA;}
		}

		public void StartRampUp(RampParameters rampParams)
		{
			// Make sure engage is off
			DoDisableControls(true);

			// Expected sample count = DataRate × (EndTemp − StartTemp) / HeatRate, truncated to an
			// int. For example, 100 × (400 − 30) / 10 = 3700.
			m_rampDataSize = (int)(rampParams.DataRate * (rampParams.EndTemp - rampParams.StartTemp)/rampParams.HeatRate);
			m_rampDataRate = rampParams.DataRate;

			if (UpdateRampParameters != null)
				UpdateRampParameters(rampParams);

			if (RampUpBegin != null)
				RampUpBegin();

			// This thread is not marked as background, so it keeps the process alive until the
			// ramp ends.
			m_rampUpThread = new Thread(RampUpThread);                    // Create the thread
			m_rampUpThread.Name = "RampUp";
			m_rampUpThread.Start();  	                         // Start the thread
		}

		public void StartRampDown(RampParameters rampParams)
		{
			if (RampDownBegin != null)
				RampDownBegin();

			// The hardware ramp down starts before the polling thread, so the thread's first state
			// read reflects it.
			m_hardwareInterface.StartRamp(false);

			m_rampDownThread = new Thread(RampDownThread);                    // Create the thread
			// RampDownThread polls state and voltage in a loop with no sleep, and runs at the
			// lowest priority.
			m_rampDownThread.Priority = ThreadPriority.Lowest;
			m_rampDownThread.Name = "RampDown";
			m_rampDownThread.Start();
		}

		private void CompleteRampUp()
		{
			// Invoke runs this method synchronously on the UI thread, so the completion handlers
			// fire there.
			if (Program.TheMainForm.InvokeRequired)
			{
				Program.TheMainForm.Invoke(new Action(CompleteRampUp));
				return;
			}

			ReadHeatingVoltage();
            if (RampUpComplete != null)
				RampUpComplete();
		}

		private void CompleteRampDown()
		{
			if (Program.TheMainForm.InvokeRequired)
			{
				Program.TheMainForm.Invoke(new Action(CompleteRampDown));
				return;
			}

			// Enabling controls also restarts metering through ManagerRealTime_EnableControls.
			DoEnableControls(); //Bypass disable/toggle action. Just enable.

			if (RampDownComplete != null)
				RampDownComplete(PreCooling);

            // Is reset only after the handlers have read it.
            PreCooling = false;

            // In array mode, the end of a ramp down requests the next scan.
            if (ArrayMode)
                ArrayNextScanRequestNotify();
		}


		private void TriggerNotify()
		{
			if (Program.TheMainForm.InvokeRequired)
			{
				Program.TheMainForm.Invoke(new Action(TriggerNotify));
				return;
			}

			if (RampTriggered != null)
				RampTriggered();
		}


		private void RxDataErrorNotify()
		{
			if (Program.TheMainForm.InvokeRequired)
			{
				Program.TheMainForm.Invoke(new Action(RxDataErrorNotify));
				return;
			}

			if (RxDataError != null)
				RxDataError();
		}		
		private void RampUpThread()
		{
			m_startRampTime = DateTime.Now;

			try
			{
				// The do-while loop reads the state again before testing it, so it always makes at
				// least one pass.
				nanoTA6711Serial.RampState state = m_hardwareInterface.GetRampState();
				// Records, per channel, how many samples have already been delivered. For example,
				// with dataSize 120 and position 80, the next request asks for 40.
				int[] dataPos = new int[m_channels.Length];
				for (int i = 0; i < dataPos.Length; i++)
					dataPos[i] = 0;

				// check report more data available,
				// - while (state == continue - [nanoTA only] or start pending [VESTA])

				// VESTA host code therefore never gets the state == Start_Pending message,
				// because we're *actually* doing a really fast ramp on arming.  We instead
				// interpret ClockEndRamp == OldEndRamp as a pending state.


				// idea for a more correct fix: pass back from firmware through
				// GetRampState a 6th option...
				do
				{
					state = m_hardwareInterface.GetRampState();

					if (state == RampState.Start_Pending 
						|| state == RampState.VestaArmingExceptionAKAStartPending)
					{
						TriggerNotify();

						// The VESTA arming state is folded into Start_Pending so that the loop
						// condition keeps polling. TriggerNotify fires on every pending pass,
						// about every 50 ms.
						state = RampState.Start_Pending;
					}
				
					// Sample heat voltage
					m_heatingVoltage.Value = m_hardwareInterface.HeatingVoltage;

					// Get data
					int dataSize = m_hardwareInterface.GetChannelDataSize();
					for (int i=0; i<m_channels.Length; i++)
					{
						int remains = dataSize - dataPos[i];
						if (m_channels[i].Enabled && remains > 0)
						{
							ushort[] data = m_hardwareInterface.GetChannelData(i, dataPos[i], remains);
							// get some more data...
							if (data.Length != 0)
							{
								// Handlers receive a 1-based channel number along with only the
								// new samples.
								if (RxDataPacket != null)
									RxDataPacket(i + 1, data);
								dataPos[i] += data.Length;
							}
						}
					}
					ReadHeatingVoltage();

					// wait 50ms before checking again
					Thread.Sleep(50);
				}
				while (state == RampState.Continue 
					|| state == RampState.Start_Pending);
						// wait while still ramping...
			}
			catch (Exception e)
			{
				// After any other error the message is shown and execution still reaches
				// CompleteRampUp. A thread abort returns without completing.
				if (e is ThreadAbortException)
					return;

				Program.ShowErrorMessage(new Exception("Ramp error.", e), "Error");
			}
			try
			{
				CompleteRampUp();
			}
			catch (Exception ce)
			{
				Program.ShowErrorMessage(ce, "Error");
			}
		}
	
		/// <summary>
		/// Only the Continue state keeps this loop waiting, and any exception here is not caught.
		/// </summary>
		private void RampDownThread()
		{
			// Wait for ramp to complete
			while (m_hardwareInterface.GetRampState() == RampState.Continue) 
			{
                ReadHeatingVoltage();
			}

			ReadHeatingVoltage();

			CompleteRampDown();
		}

		/// <summary>
		/// Raises the event on the caller's thread, which is a ramp worker thread when called from
		/// the ramp loops.
		/// </summary>
		public void ReadHeatingVoltage()
		{
			if (m_hardwareInterface != null)
			{
				m_heatingVoltage.Value = m_hardwareInterface.HeatingVoltage;

				if (UpdateHeatingVoltage != null && UpdateHeatingVoltage != null)
					UpdateHeatingVoltage(m_heatingVoltage);
			}
		}
		public double HeatingVoltage
		{
			// Returns the last sampled value and does not read the hardware.
			get{return m_heatingVoltage.Value;}
		}

		public void SetInitStatus(String text)
		{
			if (UpdateInitStatus != null)
				UpdateInitStatus(text);
		}

		public void UpdateSthmMaxVoltage(bool isSthm, double maxVal)
		{
			if (SthmMaxVoltage != null)
				SthmMaxVoltage(isSthm, maxVal);
		}

		/// <summary>
		/// Turns feedback off, routes both DACs to Vheat and sets it to 0. It then polls up to 600
		/// ms in 50 ms steps, about 12 reads, until exactly 0.0 is read, and pushes the hardware
		/// settings even if the timeout was reached.
		/// </summary>
		public void ClearHeatingVoltage()
		{
			// make sure controls are disabled...
			HardwareInterface.SetFeedbackMode(nanoTA6711Serial.FeedbackModes.Controller_Off);

			HardwareInterface.SetDac1("Vheat");
			HardwareInterface.SetDac2("Vheat");
			HardwareInterface.SetDataSignal("Vheat", 0);

			// wait up to 600 ms for 0 to be sampled
			DateTime watchDog = DateTime.Now + TimeSpan.FromSeconds(0.6);
			while (0.0 != HardwareInterface.SampleDataSignal("Vheat") && DateTime.Now < watchDog)
				Thread.Sleep(TimeSpan.FromMilliseconds(50));

			DoUpdateHardware();
		}
		#endregion // Member Functions

		#region Controls
		////////////// Controls management /////////
		private void ManagerRealTime_EnableControls()
		{
			try
			{
				// Failures are shown to the user, not thrown back to the code that raised the
				// event.
				StartMeter();
			}
			catch(Exception ee)
			{
				Program.ShowErrorMessage(ee, "NanoTA Error.");
			}
		}

		/// <summary>
		/// Disabling controls leaves the meter's running flag unchanged.
		/// </summary>
		private void ManagerRealTime_DisableControls(object sender, DisableControlsEventArgs e)
		{
		}
		#endregion // Controls

	}
}
