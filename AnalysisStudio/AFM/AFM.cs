/*
 * Defines the abstract hardware contract that the AFM code drives, plus the small value types and
 * display lists that go with it. Subclasses must supply connection, channel readings, feedback and
 * drive settings. Optional features such as scanning, image FIFOs, interleave, conductive mode and
 * deflection calibration have virtual defaults that either throw or return neutral values, so a
 * subclass overrides only what its hardware supports. Subclasses store scan rate and resolution
 * here, and these are turned into per-pixel durations. The mode lists pair each enum value with a
 * display name and look entries up by value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Documents;

namespace AnalysisStudio.AFM
{
	using Lorvovia.Data;

	public abstract class HardwareInterfaceAFM
	{
		public enum AwgID
		{
			AwgA,
			AwgB,
			AwgAux,
		};

		public enum AC_Drive_Mode
		{
			Single,
			Dual,
			Disabled
		};

		public enum CAFM_GAIN
		{
			LOW,
			HIGH,
		};

		// Connection
		public abstract bool Connect();
		public abstract bool Disconnect();
		public abstract bool IsConnected();

		// State
		public abstract ScannerState State { get; }

		// Channels
		public abstract double Deflection { get; }
		public abstract double Height { get; }
		public abstract double Sum { get; }
		public abstract double Amplitude { get; }
		public abstract double Phase { get; }
		public abstract double ZTrigger { get; }
		public abstract ScanPosition Position { get; }

		/// <summary>
		/// Only subclasses set these, for example from ScanUpdate or ScanSetRate. The
		/// pixel-duration properties below read them, and they stay 0 until a subclass assigns
		/// them.
		/// </summary>
		public double TraceScanRateHz { get; protected set; }
		public double RetraceScanRateHz { get; protected set; }
		public int ResolutionX { get; protected set; }
		public int ResolutionY { get; protected set; }

		public double TracePixelDurationSec
		{
			// Half a period of the trace rate is spread over the ResolutionX - 1 gaps between
			// pixels. Example: 1 Hz and 256 pixels give 0.5 / 255 ≈ 1.96 ms. Because this is
			// double division, a rate of 0 or a ResolutionX of 1 yields infinity rather than an
			// exception.
			get { return 0.5 / (TraceScanRateHz * (ResolutionX - 1)); }
		}

		public double RetracePixelDurationSec
		{
			// Uses the same formula as the trace value but with the retrace rate, so the two
			// durations differ only when the two rates differ.
			get { return 0.5 / (RetraceScanRateHz * (ResolutionX - 1)); }
		}

		public virtual void SaveSettings()
		{
		}

		/// <summary>
		/// Holds the full span per axis; the ScanRange properties centre it on zero.
		/// </summary>
		protected double m_scanRangeX = 100;
		protected double m_scanRangeY = 100;
		public virtual double ScanXLoc { get { return Position.X; } }
		public virtual double ScanYLoc { get { return Position.Y; } }
		/// <summary>
		/// Returns a new Range on each call, symmetric about zero and narrowed to float. The
		/// default 100 gives -50 to 50.
		/// </summary>
		public virtual Range ScanRangeX { get { return new Range((float)(-m_scanRangeX / 2), (float)(m_scanRangeX / 2)); } }
		public virtual Range ScanRangeY { get { return new Range((float)(-m_scanRangeY / 2), (float)(m_scanRangeY / 2)); } }

		public virtual bool IsAmplitudeChannel(string dataSignal)
		{
			// Does a case-insensitive, culture-invariant match against four fixed signal names.
			// Null or any other name returns false.
			return string.Equals("amplitude1", dataSignal, StringComparison.InvariantCultureIgnoreCase)
				|| string.Equals("amplitude2", dataSignal, StringComparison.InvariantCultureIgnoreCase)
				|| string.Equals("ampinst1", dataSignal, StringComparison.InvariantCultureIgnoreCase)
				|| string.Equals("ampinst2", dataSignal, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Only subclasses change this flag. It reports what EnableFeedback or DisableFeedback last
		/// recorded, not a reading from hardware.
		/// </summary>
		public bool FeedbackIsEnabled { get; protected set; }

		// Feedback
		public abstract string FeedbackInput { set; }
		public abstract double Setpoint { set; }
		public abstract double IGain { set; }
		public abstract double PGain { set; }
		public abstract double FeedbackLimitMax { set; }
		public abstract double FeedbackLimitMin { set; }
		public abstract bool EnableFeedback();
		public abstract bool DisableFeedback();

		// Imaging
		public virtual void ScanInitialize()
		{
			// Unless a subclass overrides them, this and the following scan commands through
			// ScanUpdate throw NotImplementedException. Callers therefore get a clear error on
			// hardware that lacks the feature.
			throw new NotImplementedException("ScanInitialize");
		}

		public virtual void ScanStart()
		{
			throw new NotImplementedException("ScanStart");
		}

		public virtual void ScanStop()
		{
			throw new NotImplementedException("ScanStop");
		}

		public virtual void ScanUp()
		{
			throw new NotImplementedException("ScanUp");
		}

		public virtual void ScanDown()
		{
			throw new NotImplementedException("ScanDown");
		}

		public virtual void ScanFrameUp()
		{
			throw new NotImplementedException("ScanFrameUp");
		}

		public virtual void ScanFrameDown()
		{
			throw new NotImplementedException("ScanFrameDown");
		}

		public virtual void ScanReset()
		{
			throw new NotImplementedException("ScanReset");
		}

		public virtual void ScanUpdate(double traceScanRate, double retraceScanRate, int resolutionX, int resolutionY, double xMin, double xMax, double yMin, double yMax, double scanAngle)
		{
			throw new NotImplementedException("ScanUpdate");
		}

		public virtual int LineIndex
		{
			get { return 0; }
		}

		public virtual void GetCurLineInfo(out int xRes, out int curLength)
		{
			xRes = curLength = 0;
		}

		public virtual bool IsScanSuspended
		{
			get { return false; }
		}

		public virtual void ScanResume()
		{
			// The base behaviour only validates: it throws when the scan is not suspended and
			// otherwise returns without resuming. Because the base IsScanSuspended is always
			// false, calling this on a subclass that overrides neither member always throws.
			if (!IsScanSuspended)
			{
				throw new Exception("Scan is not suspended.");
			}
		}

		public virtual void ScanResumeIfSuspended()
		{
			throw new NotImplementedException("ScanResumeIfSuspended");
		}

		// Image Collection
		public virtual void RegisterImageChannel(object input, DataChannel channel)
		{
			// The image-collection members up to FIFOPull throw unless overridden. A caller that
			// registers channels needs a subclass that implements them.
			throw new NotImplementedException("RegisterImageChannel");
		}

		public virtual void RegisterImageChannels(object input, List<DataChannel> channel)
		{
			throw new NotImplementedException("RegisterImageChannels");
		}

		public virtual void UnregisterImageChannel(object input)
		{
			throw new NotImplementedException("UnregisterImageChannel");
		}

		public virtual void UnregisterAllImageChannels()
		{
			throw new NotImplementedException("UnregisterAllImageChannels");
		}

		public virtual int FIFOCount(DataChannel dataChannel)
		{
			throw new NotImplementedException("FIFOCount");
		}

		public virtual ScanLine FIFOPull(DataChannel dataChannel)
		{
			throw new NotImplementedException("FIFOPull");
		}

		/// <summary>
		/// These interleave defaults describe hardware without interleave: the getters return
		/// false, None and 0, and writes have no effect.
		/// </summary>
		public virtual bool CanInterleave { get { return false; } }
		public virtual InterleaveMode InterleaveMode { get { return InterleaveMode.None; } set { } }
		public virtual double LiftHeight { get { return 0; } set { } }

		public virtual void SetupChannelInterleave(string dataSignal, double primaryValue, double interleaveValue, double transitionPeriod)
		{
			throw new NotImplementedException("SetupChannelInterleave");
		}

		public virtual void ScanMove(double x, double y, double rate)
		{
			throw new NotImplementedException("ScanMove");
		}

		public virtual void ScanSetRate(double traceScanRate, double retraceScanRate)
		{
			throw new NotImplementedException("ScanSetRate");
		}

		public virtual void UpdateTTLPulse()
		{ }

		public virtual void ConfigureLowPassFilters(double cutoffFreq, double slope)
		{
			
		}

		/// <summary>
		/// These conductive-mode defaults read as off, 0 and LOW, and writes have no effect.
		/// </summary>
		public virtual bool CAFMEnabled { get { return false; } set { } }
		public virtual double CAFMBias { get { return 0; } set { } }
		public virtual CAFM_GAIN CAFMGain { get { return CAFM_GAIN.LOW; } set { } }

		public virtual void CalibrateDeflection()
		{
			// Throws NotSupportedException rather than the NotImplementedException used by the
			// scan methods. A subclass without calibration can override it with an empty body.
			throw new NotSupportedException("CalibrateDeflection");
		}

		public virtual void ClearDeflectionCalibration()
		{
			throw new NotSupportedException("ClearDeflectionCalibration");
		}

		public virtual bool DriftCorrectionEnabled { get { return false; } set { } }
		public virtual void SetDriftCorrectionVector(double xVelocity, double yVelocity)
		{
		}

		/// <summary>
		/// This default leaves the ref arguments holding whatever the caller passed in.
		/// </summary>
		public virtual void GetDriftPosition(ref double xPos, ref double yPos)
		{
		}

		public virtual void SetDriftPosition(double xPos, double yPos)
		{
		}

		public abstract bool InitStageEnabled { set; }
		public abstract bool EngageEnabled { set; }
		public abstract AC_Drive_Mode ACDriveMode { get; set; }
		public abstract double DriveAmplitude2 { get; set; }
		public abstract double DriveFrequency2 { get; set; }
		public abstract double ACPhaseOffset2 { get; set; }

		public abstract double DriveAmplitude { get; set; }
		public abstract double DriveFrequency { get; set; }
		public abstract bool DriveACEnabled { get; set; }
		public abstract double ACPhaseOffset { get; set; }

		public abstract double AuxDriveAmplitude { get; set; }
		public abstract double AuxDriveFrequency { get; set; }
		public abstract bool AuxDriveACEnabled { get; set; }

		public abstract AFMMode AFMMode { get; set; }

		// Sample
		public abstract double SampleChannel(string channel);

		/// <summary>
		/// Both implementations below return the live object that their feedback setters write
		/// into, so a caller holding it sees later changes.
		/// </summary>
		public abstract FeedbackConfiguration GetFeedbackConfig();
	}

	/// <summary>
	/// Pairs an AFMMode with a display name; ToString supplies the text that lists show.
	/// </summary>
	public class AFMModeDefinition
	{
		public AFMModeDefinition(string userName, AFMMode mode)
		{
			m_userName = userName;
			m_mode = mode;
		}

		public override string ToString()
		{
			// A null, empty or whitespace-only name falls back to the enum's own name.
			if (string.IsNullOrWhiteSpace(m_userName))
			{
				return m_mode.ToString();
			}
			return m_userName;
		}

		public string UserName { get { return m_userName; } }
		public AFMMode Mode { get { return m_mode; } }

		private string m_userName;
		private AFMMode m_mode;
	}

	public class AFMModeList
	{
		/// <summary>
		/// This is a shared, mutable static list, and its order is the display order. Get returns
		/// the first entry whose mode matches.
		/// </summary>
		public static List<AFMModeDefinition> Items = new List<AFMModeDefinition>
		{
			 new AFMModeDefinition("Contact Mode", AFMMode.Contact),
			 new AFMModeDefinition("Tapping Mode", AFMMode.Tapping),
			 new AFMModeDefinition("Tapping AFM-IR Mode", AFMMode.TapAFMIR),
			 new AFMModeDefinition("LCR Mode", AFMMode.LCR),
			 new AFMModeDefinition("Force Modulation Mode", AFMMode.ForceMod),
			 new AFMModeDefinition("Surface Sensitive AFM-IR Mode", AFMMode.SurfaceSenseAFMIR),
			 new AFMModeDefinition("Conductive Mode", AFMMode.CAFM),
			 new AFMModeDefinition("Auxiliary Modulation Mode", AFMMode.AuxMod),
			 new AFMModeDefinition("Fast Force Curve Mode", AFMMode.FFC),
			};

		public static AFMModeDefinition Get(AFMMode mode)
		{
			// List.Find returns null when the mode is not in Items, so callers must handle a
			// missing definition.
			return Items.Find(v => mode == v.Mode);
		}
	}

	public class InterleaveModeDefinition
	{
		public InterleaveModeDefinition(string username, InterleaveMode mode)
		{
			this.username = username;
			this.mode = mode;
		}

		public override string ToString()
		{
			if (string.IsNullOrWhiteSpace(username))
			{
				return mode.ToString();
			}
			return username;
		}

		public string UserName { get { return username; } }
		public InterleaveMode Mode { get { return mode; } }

		private string username;
		private InterleaveMode mode;
	}

	public class InterleaveModeList
	{
		/// <summary>
		/// Follows the same pattern as AFMModeList, for interleave modes. Get returns null for a
		/// mode that is not listed.
		/// </summary>
		public static List<InterleaveModeDefinition> Items = new List<InterleaveModeDefinition>
		{
			 new InterleaveModeDefinition("No Interleave", InterleaveMode.None),
			 new InterleaveModeDefinition("MFM/EFM Interleave", InterleaveMode.Lift),
			 new InterleaveModeDefinition("s-SNOM Interleave", InterleaveMode.RefBlock),
			 new InterleaveModeDefinition("KPFM Interleave", InterleaveMode.KPFM),
		};

		public static InterleaveModeDefinition Get(InterleaveMode mode)
		{
			return Items.Find(v => mode == v.Mode);
		}
	}

	/// <summary>
	/// A plain holder for the last feedback settings written. Its fields start as an empty string
	/// and zeros.
	/// </summary>
	public class FeedbackConfiguration
	{
		public string InputChannel = "";
		public double Setpoint = 0;
		public double IGain = 0;
		public double PGain = 0;
	}

	public class ScanPosition
	{
		public double X = 0;
		public double Y = 0;

		public ScanPosition() {}

		public ScanPosition(double x, double y) { X = x; Y = y; }

		/// <summary>
		/// Copies the coordinates, so later changes to other do not affect this instance.
		/// </summary>
		public ScanPosition(ScanPosition other)
		{
			X = other.X;
			Y = other.Y;
		}
	}

	public class ScanLine
	{
		/// <summary>
		/// data stays null until a line is supplied. index and interleaved tag which line it is and
		/// whether it came from an interleaved pass.
		/// </summary>
		public float[] data = null;
		public int index = 0;
		public bool interleaved = false;

		public ScanLine() { }

		public ScanLine(float[] data, int index, bool interleaved)
		{
			this.data = data;
			this.index = index;
			this.interleaved = interleaved;
		}
	}

	/// <summary>
	/// limit1 and limit2 may come in either order; Min, Max and Span normalise them.
	/// </summary>
	public class Range
	{
		public float limit1 = 0;
		public float limit2 = 0;

		public Range() { }

		public Range(float l1, float l2)
		{
			limit1 = l1;
			limit2 = l2;
		}

		public Range(Range other)
		{
			limit1 = other.limit1;
			limit2 = other.limit2;
		}

		public float Min { get { return Math.Min(limit1, limit2); } }
		public float Max { get { return Math.Max(limit1, limit2); } }
		/// <summary>
		/// Example: limits 50 and -50 give Min -50, Max 50 and Span 100.
		/// </summary>
		public float Span { get { return Math.Abs(limit2 - limit1); } }
	}
}
