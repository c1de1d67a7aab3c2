/*
 * Holds the engage, withdraw and sample-unload settings as a ConfigFile singleton stored in
 * Engage.config; callers read ConfigFileEngage.Config and the base class handles loading and
 * saving. Most settings are public fields that XmlSerializer writes directly. Values that carry
 * units in the file are kept in typed XmlIgnore fields and reach the serializer through string
 * properties that DataValue parses and formats. UnloadConfig keeps its per-actuator moves as raw
 * strings and interprets them only when its properties are read.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Lorvovia.Metric;

namespace Lorvovia.Config
{
	public class ConfigFileEngage : ConfigFile<ConfigFileEngage>
	{
		public ConfigFileEngage() {}

		public override string GetFilename()
		{
			return FileName;
		}

		public string FileName = "Engage.config";

		#region TappingFeedback support
		/// <summary>
		/// Accepts the older ACFeedback element only on reading: the getter returns null, so
		/// XmlSerializer never writes it, and the setter scales the gains into TappingFeedback, so
		/// a stored Igain of 0.2 becomes 2.
		/// </summary>
		[XmlElement("ACFeedback")]
		public EngageFeedbackSettings LegacyFBSettings
		{
			get { return null; }
			set
			{
				TappingFeedback.Igain = value.Igain * 10; // Compensate for change in scale of Engage axis feedback controller output
				TappingFeedback.Pgain = value.Pgain * 10; // ...going from a -5..+5 V affect on Z axis to -0.5..+0.5 V
			}
		}
		#endregion TappingFeedback support

		[XmlElement("Calibration")]
        public EngageCalibrationSettings Calibration = new EngageCalibrationSettings();

		public double DeltaSetpoint = 1.0;

		public double ACSetpoint = 0.8;
		public double ACSetpointDelta = 0.02;
		public double ACMinSetpoint = 0.5;

		public double ACTestThreshold = 0.70;
		public double MinACAmp = 0.3;

		[XmlElement("EnableContactSewing")]
		public bool ForceContactSewing = false;
		public double Step = 5;
		public double Threshold = 6; 
		public double SettleTime = 2;
		public double Backlash = 1.50;

		[XmlElement("WaitForMotors")]
		public bool WaitForMotors = false;
		[XmlIgnore]
		public TimeSpan StepSettleTime = TimeSpan.FromMilliseconds(10);
		[XmlIgnore]
		public double SewVelocityUmPerSec = 2.0;

		[XmlElement("Feedback")]
		public EngageFeedbackSettings ContactFeedback = new EngageFeedbackSettings(1, 10);
		[XmlElement("TappingFeedback")]
		public EngageFeedbackSettings TappingFeedback = new EngageFeedbackSettings(1, 10);

		/// <summary>
		/// The code treats DataValue.Value as seconds here, so the default 10 ms is set as 0.01 and
		/// formatted through the "0 ms" template with six significant digits; the setter parses
		/// that text back into a TimeSpan.
		/// </summary>
		[XmlElement("StepSettleTime")]
		public string StepSettleTimeStr
		{
			get
			{
				DataValue value = new DataValue("0 ms", 0.0, double.PositiveInfinity);
				value.SignificantDigits = 6;
				value.Value = StepSettleTime.TotalSeconds;
				return value.String;
			}
			set
			{
				DataValue dv = new DataValue("0 ms", 0.0, double.PositiveInfinity);
				dv.String = value;
				StepSettleTime = TimeSpan.FromSeconds(dv.Value);
			}
		}

		/// <summary>
		/// The getter converts with DataValue.Convert from the micro to the milli prefix before
		/// formatting, and the setter converts in the reverse direction back into
		/// SewVelocityUmPerSec.
		/// </summary>
		[XmlElement("SewVelocity")] // um / s
		public string SewVelocityStr
		{
			get
			{
				DataValue value = new DataValue("0 um/s", 0.0, double.PositiveInfinity);
				value.SignificantDigits = 6;
				value.Value = DataValue.Convert(SewVelocityUmPerSec, Prefix.Micro, Prefix.Milli);
				return value.String;
			}
			set
			{
				DataValue dv = new DataValue("0 um/s", 0.0, double.PositiveInfinity);
				dv.String = value;
				SewVelocityUmPerSec = DataValue.Convert(dv.Value, Prefix.Milli,	Prefix.Micro);
			}
		}

		[XmlElement("EnableHotSwap")]
		public bool HotSwapEnabled = true;

		[XmlElement("Withdraw")]
		public WithdrawSettings Withdraw = new WithdrawSettings();
		
		public bool CalibrateDeflection = true;
		public double ForceResetWithdrawHeight = 1e-6; // At the end of Approach
		
		/// <summary>
		/// Has no initializer, so this stays null unless the file has a SampleUnload element; check
		/// for null before use.
		/// </summary>
		[XmlElement("SampleUnload")]
		public UnloadConfig Unload { get; set; }

		public double UnloadSampleWithdrawHeight = 2e-3;

		public double LoadSampleMaxFocusDelta = 1e-3;
		
		public double FastEngageBackupHeight = 5.0;
		
		/// <summary>
		/// XmlIgnore keeps these settings out of the file, so they start from their defaults on
		/// every load.
		/// </summary>
		[XmlIgnore]
		public EngageNanoTASettings NanoTA = new EngageNanoTASettings();

		public double FastEngageVelocity = 100.0;
		
		public double FastEngageThresholdDelta = 0.05;
		
		public double FastEngageSampleRate = 2000.0;

		public bool FastEngageEnable = false;

		#region Related nested types

		public class EngageCalibrationSettings
		{
			public EngageCalibrationSettings() {}

			[XmlElement("ACTargetDeflection")]
			public double TappingTargetDeflection;

			[XmlElement("TargetDeflection")]
			public double ContactTargetDeflection = -1;
		}

		public class EngageFeedbackSettings
		{
			public EngageFeedbackSettings() {}
			public EngageFeedbackSettings(double iGain, double pGain) { Igain = iGain; Pgain = pGain; }

			public double Igain = 1;
			public double Pgain = 1;
		}

		public class EngageNanoTASettings
		{
			public bool ScanAfter;
			[XmlIgnore]
			public bool ScanWithZFeedback;
		}

		public class WithdrawSettings
		{
			public WithdrawSettings() { }
			public double Height = 1e-4;
		}

		#region _WPF_ - Relocated from ConfigFileSampleLoading
		public class UnloadConfig
		{
			public class ActuatorSpec
			{
				/// <summary>
				/// The default "false" makes a freshly built spec excluded, and it is what gets
				/// written for that spec.
				/// </summary>
				public ActuatorSpec() { strEnabled = "false"; }

				[XmlElement("enabled")]
				public string	strEnabled;
				[XmlElement("position")]
				public string	strPosition;
				[XmlElement("limit")]
				public string	strLimit;
				[XmlElement("delta")]
				public string	strDelta;


				/// <summary>
				/// A blank enabled string means excluded. Otherwise ParseEnable decides and throws
				/// on unrecognised text, and an enabled actuator with position, limit and delta all
				/// blank throws. For example, enabled "yes" with position "1500 um" gives true.
				/// </summary>
				[XmlIgnore]
				public bool IsIncluded
				{
					get
					{
						if (string.IsNullOrWhiteSpace(strEnabled))
							return false;
						bool enable = ParseEnable(strEnabled);
						if( enable && (string.IsNullOrWhiteSpace(strPosition) && string.IsNullOrWhiteSpace(strLimit) && string.IsNullOrWhiteSpace(strDelta)) )
							throw new Exception("Load/Unload actuator configuration is missing some information.");
						return enable;
					}
				}

				[XmlIgnore]
				public bool IsToPosition
				{
					get
					{
						return IsIncluded && (!string.IsNullOrWhiteSpace(strPosition));
					}
				}
				
				/// <summary>
				/// strLimit holds enable text such as "true" rather than a distance, and this
				/// property, like IsToPosition and IsDelta, goes through IsIncluded, so it can
				/// throw the same exceptions.
				/// </summary>
				[XmlIgnore]
				public bool IsToLimit
				{
					get
					{
						if (string.IsNullOrWhiteSpace(strLimit))
							return false;
						return IsIncluded && ParseEnable(strLimit);
					}
				}
				
				[XmlIgnore]
				public bool IsDelta
				{
					get
					{
						return IsIncluded && (!string.IsNullOrWhiteSpace(strDelta));
					}
				}

				/// <summary>
				/// Parsed afresh on each read with a "0 um" template and no range limit; returns
				/// null when the string is blank.
				/// </summary>
				[XmlIgnore]
				public DataValue Position
				{
					get
					{
						if (string.IsNullOrWhiteSpace(strPosition))
							return null;
						return new DataValue("0 um", double.NegativeInfinity, double.PositiveInfinity) { String = strPosition };
					}
				}

				[XmlIgnore]
				public DataValue Delta
				{
					get
					{
						if (string.IsNullOrWhiteSpace(strDelta))
							return null;
						return new DataValue("0 um", double.NegativeInfinity, double.PositiveInfinity) { String = strDelta };
					}
				}
			}

			[XmlElement("OpticalFocus")]
			public ActuatorSpec OpticalFocus { get; set; }
			[XmlElement("OAPFocus")]
			public ActuatorSpec OAPFocus { get; set; }
			[XmlElement("SampleX")]
			public ActuatorSpec SampleX { get; set; }
			[XmlElement("SampleY")]
			public ActuatorSpec SampleY { get; set; }
			[XmlElement("SampleZ")]
			public ActuatorSpec SampleZ { get; set; }

			/// <summary>
			/// True when none of the five actuators is included; a null actuator counts as
			/// excluded, but bad text in any actuator that is read makes this throw.
			/// </summary>
			public bool IsEmpty
			{
				get
				{
					return !((OpticalFocus != null && OpticalFocus.IsIncluded)
						|| (OAPFocus != null && OAPFocus.IsIncluded)
						|| (SampleX != null && SampleX.IsIncluded)
						|| (SampleY != null && SampleY.IsIncluded)
						|| (SampleZ != null && SampleZ.IsIncluded));
				}
			}
		}
		#endregion _WPF_ - Relocated from ConfigFileSampleLoading

		#endregion Related nested types
	}
}
