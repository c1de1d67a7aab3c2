/*
 * Adapts the Nanoscope automation object to the AFM hardware contract, mainly for offset moves,
 * scan size and angle, tapping detection, deflection readout and image capture. Positions, scan
 * angles and captured images pass through polarity factors from AFM.config, which is loaded at
 * construction. Callers thereby work in one coordinate convention while the Nanoscope keeps its
 * own. Disconnect drops the Nanoscope object and Connect recreates it. Feedback setters only
 * record values, and the drive members return fixed defaults.
 */
using System;
using System.Collections.Generic;

using Lorvovia.AFMAutomation.Nanoscope;
using Lorvovia.Data;

namespace AnalysisStudio.AFM
{
	using Lorvovia.Metric;
	using Lorvovia.Config;

	public class HardwareInterfaceAFMNanoscope : HardwareInterfaceAFM 
	{
		Nanoscope m_nanoscope = new Nanoscope();
		FeedbackConfiguration m_feedbackConfig = new FeedbackConfiguration();
		/// <summary>
		/// Supplies the X, Y and scan-angle polarity factors. It is never null after construction,
		/// because loading falls back to a default configuration.
		/// </summary>
		ConfigFileAFMAutomation m_config;

		public HardwareInterfaceAFMNanoscope()
		{
			LoadConfiguration();
		}

		public void LoadConfiguration()
		{
			try
			{
				// Load AFM.config and use it to adjust the polarity of the scanner as needed
				m_config = ConfigFileAFMAutomation.Deserialize(Program.FilePath(@"AFM.config"));
			}
			catch
			{
				// Any exception while reading or parsing the file leads to a default
				// configuration, so later polarity lookups have a config to read.
				m_config = new ConfigFileAFMAutomation();
			}
		}

		// Connection
		public override bool Connect()
		{
			// Recreates the Nanoscope only when Disconnect has cleared it. The result reports
			// whether Nanoscope software is present, not whether it is connected.
			if (m_nanoscope == null)
			{
				m_nanoscope = new Nanoscope();
			}
			return HasNanoscope;
		}
		public override bool Disconnect()
		{
			// This only drops the reference. Deflection, AFMMode, ScanSize, ScanAngle and
			// AFMCapture dereference m_nanoscope directly, so they need Connect to be called again
			// first.
			m_nanoscope = null;
			return true;
		}
		public override bool IsConnected()
		{
			return m_nanoscope != null && m_nanoscope.IsConnected;
		}

		// States
		public override ScannerState State { get { return ScannerState.SCANNER_RUNNING; } }

		// Channels
		public override double Deflection { get { return m_nanoscope.Deflection; } }
		public override double Height { get { return 0; } }
		public override double Sum { get { return 0; } }
		public override double Amplitude { get { return 0; } }
		public override double Phase { get { return 0; } }
		public override double ZTrigger { get { return 0; } }

		/// <summary>
		/// Built from the polarity-corrected offsets, so it reads (0, 0) while disconnected.
		/// </summary>
		public override ScanPosition Position { get { return new ScanPosition(XOffset, YOffset); } }

		public override AFMMode AFMMode
		{
			get
			{
				// Only tapping is detected; every other Nanoscope state is reported as Contact.
				if (m_nanoscope.IsTapping) return AFMMode.Tapping;
				return AFMMode.Contact;
			}
			set
			{

			}
		}

		// Feedback
		public override string FeedbackInput { set { m_feedbackConfig.InputChannel = value; } }
		/// <summary>
		/// Feedback values are only stored for GetFeedbackConfig and are never sent to the
		/// Nanoscope. EnableFeedback and DisableFeedback report false without changing
		/// FeedbackIsEnabled.
		/// </summary>
		public override double Setpoint { set { m_feedbackConfig.Setpoint = value; } }
		public override double IGain { set { m_feedbackConfig.IGain = value; } }
		public override double PGain { set { m_feedbackConfig.PGain = value; } }
		public override double FeedbackLimitMin { set { } }
		public override double FeedbackLimitMax { set { } }
		public override bool EnableFeedback() { return false; }
		public override bool DisableFeedback() { return false; }

		// Imaging
		public override void ScanStop()
		{
			if (m_nanoscope == null)
			{
				throw new Exception("Nanoscope software not found.");
			}
			if (!m_nanoscope.ScanStop())
			{
				throw new Exception("Error stopping Nanoscope.");
			}
		}

		public override void ScanMove(double x, double y, double rate)
		{
			if (m_nanoscope == null)
			{
				throw new Exception("Nanoscope software not found.");
			}

			// make a quick adjustment (will not break resolution)
			double scanSize = ScanSize;
			// ScanSize is saved first so that it can be restored once both offsets have been
			// written.
			ScanSize = 10;
			XOffset = x;
			YOffset = y;
			ScanSize = scanSize;
		}

		public override double SampleChannel(string channel)
		{
			return 0;
		}

		// Scan Setup
		public override bool InitStageEnabled { set { } }
		public override bool EngageEnabled { set { } }

		public double XOffset
		{
			get
			{
				if (m_nanoscope != null)
				{
					// The same factor is applied on get and on set to map between the two
					// conventions. With a polarity of -1, setting 5 sends -5 to the Nanoscope, and
					// reading back gives 5.
					return m_nanoscope.XOffset * m_config.ImageMapping.XPiezoPolarity;
				}
				return 0;
			}
			set
			{
				if (m_nanoscope != null)
				{
					m_nanoscope.XOffset = value * m_config.ImageMapping.XPiezoPolarity;
				}
			}
		}

		public double YOffset
		{
			get
			{
				if (m_nanoscope != null)
				{
					return m_nanoscope.YOffset * m_config.ImageMapping.YPiezoPolarity;
				}
				return 0;
			}
			set
			{
				if (m_nanoscope != null)
				{
					m_nanoscope.YOffset = value * m_config.ImageMapping.YPiezoPolarity;
				}
			}
		}

		public List<NanoscopeAFMImage> AFMCapture()
		{
			var images = m_nanoscope.AFMCapture();

			if (images != null)
			{
				foreach (var i in images)
				{
					// Images are corrected in place with the same factors as the live offsets and
					// angle, so their coordinates match XOffset, YOffset and ScanAngle. A null
					// capture result is returned unchanged.
					i.XOffset = i.XOffset * m_config.ImageMapping.XPiezoPolarity;
					i.YOffset = i.YOffset * m_config.ImageMapping.YPiezoPolarity;
					i.ScanAngle = i.ScanAngle * m_config.ImageMapping.ScanAnglePolarity;
				}
			}

			return images;
		}

		public static bool HasNanoscope
		{
			get { return Nanoscope.HasNanoscope; }
		}

		public double ScanAngle
		{
			// Converted with ScanAnglePolarity in the same way as captured images.
			get { return m_nanoscope.ScanAngle * m_config.ImageMapping.ScanAnglePolarity; }
		}

		public double ScanSize
		{
			get { return m_nanoscope.ScanSize; }
			set { m_nanoscope.ScanSize = value; }
		}

		// AC DRIVE
		public override AC_Drive_Mode ACDriveMode { get { return AC_Drive_Mode.Single; } set { } }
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
	}
}
