/*
 * Drives a controller over a nanoTA6711 serial port through the AFM hardware contract, for
 * contact-mode feedback and point readings. Channel properties and SampleChannel read named
 * signals from the port and convert the raw count through one shared DataValue. Feedback setters
 * both record the value for GetFeedbackConfig and send it to the primary feedback loop, with the
 * setpoint scaled to integer counts. Scan commands are accepted as empty overrides, so callers
 * using the base scan API do not get NotImplementedException. ScanUpdate and ScanSetRate only
 * store rate and resolution for the base pixel-duration properties.
 */
using System;
using Lorvovia.Metric;

namespace AnalysisStudio.AFM
{

	public class HardwareInterfaceAFM6711 : HardwareInterfaceAFM
	{
		/// <summary>
		/// The caller supplies this port, and every hardware call goes through it.
		/// </summary>
		nanoTA6711Serial.nanoTA6711SerialPort m_nanoTA6711;
		FeedbackConfiguration m_feedbackConfig = new FeedbackConfiguration();
		/// <summary>
		/// Reused by each SampleChannel call, which overwrites its LSB before reading Value.
		/// </summary>
		DataValue m_sampleData = new DataValue("0.0 V", -10, 10);

		public HardwareInterfaceAFM6711(nanoTA6711Serial.nanoTA6711SerialPort nanoTA6711)
		{
			m_nanoTA6711 = nanoTA6711;
		}

		// Connection
		public override bool Connect()
		{
			// Skips the port connect when already connected; otherwise it returns whatever the
			// port's Connect reports.
			return IsConnected() || m_nanoTA6711.Connect();
		}
		public override bool Disconnect()
		{
			return m_nanoTA6711.Disconnect();
		}
		public override bool IsConnected()
		{
			return m_nanoTA6711.IsConnected();
		}

		// States
		public override ScannerState State { get { return ScannerState.SCANNER_STOPPED; } }

		// Channels
		public override double Deflection { get { return SampleChannel(@"Vdef"); } }
		/// <summary>
		/// Each read takes a fresh sample through SampleChannel, so consecutive reads can differ.
		/// Amplitude and Phase are fixed at 0.
		/// </summary>
		public override double Height { get { return SampleChannel(@"FbOut2"); } }
		public override double Sum { get { return SampleChannel(@"Sum"); } }
		public override double Amplitude { get { return 0; } }
		public override double Phase { get { return 0; } }
		public override double ZTrigger { get { return SampleChannel(@"ZTrigger"); } }

		public override ScanPosition Position { get { return new ScanPosition(0, 0); } }
		public override AFMMode AFMMode { get { return AFMMode.Contact; } set { } }

		// Feedback
		public override string FeedbackInput { set { m_feedbackConfig.InputChannel = value; } }

		public override double Setpoint
		{
			set
			{
				m_feedbackConfig.Setpoint = value;

				// useful range is +/-10V,
				// which using 16bits gives us 2^16/10 units, which equals 6553.6 units per Volt
				float newSetpt = (int)(value / 10.0 * 65536.0);

				// The value is truncated toward zero to a whole count: 2.5 V gives 2.5 / 10 *
				// 65536 = 16384. The clamp limits requests beyond ±10 V to ±65536.
				if (newSetpt > +65536)
				{
					// P Setpoint 16 bit overflow, set to max
					newSetpt = +65536;
				}
				else if (newSetpt < -65536)
				{
					// P Setpoint 16 bit overflow, set to min
					newSetpt = -65536;
				}

				// The stored config keeps the requested volts, while the port receives the clamped
				// count.
				m_nanoTA6711.SetSetpoint(newSetpt, nanoTA6711Serial.Feedback.Primary);
			}
		}

		public override double IGain
		{
			set
			{
				m_feedbackConfig.IGain = value;
				// The gain is narrowed to float for the port, while the config keeps the full
				// double.
				m_nanoTA6711.SetIGain((float)value, nanoTA6711Serial.Feedback.Primary);
			}
		}

		public override double PGain
		{
			set
			{
				m_feedbackConfig.PGain = value;
				m_nanoTA6711.SetPGain((float)value, nanoTA6711Serial.Feedback.Primary);
			}
		}

		public override double FeedbackLimitMin { set { } }
		public override double FeedbackLimitMax { set { } }

		public override bool EnableFeedback()
		{
			// The flag is set before the port call and stays set even when the call returns false.
			FeedbackIsEnabled = true;
			return m_nanoTA6711.SetFeedbackMode(nanoTA6711Serial.FeedbackModes.Contact, nanoTA6711Serial.Feedback.Primary);
		}

		public override bool DisableFeedback()
		{
			// Clears the flag regardless of what the port call returns.
			FeedbackIsEnabled = false;
			return m_nanoTA6711.SetFeedbackMode(nanoTA6711Serial.FeedbackModes.Off, nanoTA6711Serial.Feedback.Primary); ;
		}

		// Imaging
		public override void ScanInitialize()
		{
		}

		public override void ScanStart()
		{
		}

		public override void ScanStop()
		{
		}

		public override void ScanUp()
		{
		}

		public override void ScanDown()
		{
		}

		public override void ScanFrameUp()
		{
		}

		public override void ScanFrameDown()
		{
		}

		public override void ScanReset()
		{
		}

		public override void ScanUpdate(double traceScanRate, double retraceScanRate, int resolutionX, int resolutionY, double xMin, double xMax, double yMin, double yMax, double scanAngle)
		{
			// Only the rates and resolutions are stored; they feed the base pixel-duration
			// properties.
			TraceScanRateHz = traceScanRate;
			RetraceScanRateHz = retraceScanRate;
			ResolutionX = resolutionX;
			ResolutionY = resolutionY;
		}

		public override void ScanMove(double x, double y, double rate)
		{
			// not supported
		}

		public override void ScanSetRate(double traceScanRate, double retraceScanRate)
		{
			TraceScanRateHz = traceScanRate;
			RetraceScanRateHz = retraceScanRate;
		}

		// Sample
		public override double SampleChannel(string channel)
		{
			// The sampled raw value is cast to long and used as the DataValue's LSB. Value is then
			// narrowed to float before being returned as a double.
			m_sampleData.LSB = (long)m_nanoTA6711.SampleDataSignal(channel);

			return (float)m_sampleData.Value;
		}

		// Scan Setup
		public override bool InitStageEnabled
		{
			set
			{
				// Both branches write the InitController bit and then call UpdateControlBits.
				if (value)
				{
					// bit 2 is also XY Motor EN/DIS in TA400
					m_nanoTA6711.SetControlBit(nanoTA6711Serial.ControlBits.InitController, true);
					m_nanoTA6711.UpdateControlBits();
				}
				else
				{
					// Hopefully this releases the lock on receiving control bit updates during
					// engages which fail to operate on hardware.
					m_nanoTA6711.SetControlBit(nanoTA6711Serial.ControlBits.InitController, false);
					// Need to unlock this as well. It unlocks controlbits during a scan which seems
					// to actually work.
					m_nanoTA6711.UpdateControlBits();
				}
			}
		}

		public override bool EngageEnabled
		{
			set
			{
				// Only enabling changes the ramp resolution; setting false leaves it as it was.
				if (value)
				{
					m_nanoTA6711.SetRampResolution(10000);
				}
			}
		}

		//AC DRIVE
		public override AC_Drive_Mode ACDriveMode { get { return AC_Drive_Mode.Single; } set {  } }
		/// <summary>
		/// These AC drive members report Single and zeros, and writes have no effect.
		/// </summary>
		public override double DriveAmplitude2 { get { return 0; } set { } }
		public override double DriveFrequency2 { get { return 0; } set { } }
		public override double ACPhaseOffset2 { get { return 0; } set { } }
		public override double DriveAmplitude { get { return 0; } set { } }
		public override double DriveFrequency { get { return 0; } set { } }
		public override bool DriveACEnabled { get { return false; } set { } }
		public override double ACPhaseOffset { get { return 0; } set { } }
		public override double AuxDriveAmplitude { get { return 0; } set { } }
		public override double AuxDriveFrequency { get { return 0; } set { } }
		public override bool AuxDriveACEnabled { get { return false; } set { } }

		public override FeedbackConfiguration GetFeedbackConfig()
		{
			return m_feedbackConfig;
		}

		/// <summary>
		/// This and ClearDeflectionCalibration are empty overrides, so calibration requests return
		/// without the base NotSupportedException.
		/// </summary>
		public override void CalibrateDeflection()
		{
		}

		public override void ClearDeflectionCalibration()
		{
		}
	}
}
