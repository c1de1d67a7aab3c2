/*
 * Drives one linear axis (X, Y or Z) of a serially connected stage controller. It turns axis
 * operations into comma-joined text commands and parses the one-line replies. Each public
 * operation checks IsDisabled first, converts microns to controller microsteps with umPerUstep,
 * and sends through static helpers that lock the port, flush stale input, retry up to
 * serialRetries times and raise on error replies. Configure must run before any motion call: it
 * sets line endings and timeouts, reads stage data into stageInfo, clamps the travel range and
 * fixes umPerUstep. Initialize builds on Configure to home the axis and move to a start position,
 * and an XY stage can be built from two axes that share a controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace Lorvovia.Stage
{
	/// <summary>
	/// Each instance drives one axis, and several instances may share one StageComSerial; the
	/// static helpers serialize their traffic by locking its Port.
	/// </summary>
	public class StageAxisPrior : StageAxis, IXYStageFactory
	{
		/// <summary>
		/// The caller supplies the serial link; nothing in this class opens or disposes it.
		/// </summary>
		public StageAxisPrior(StageComSerial stageCom)
		{
			this.stageCom = stageCom;
		}

		public override bool SetAxisInfo(MOTORINFO info)
		{
			// Both the base MOTORINFO and the typed MOTORINFO_PRIOR are kept. An info of the wrong
			// type still lands in m_info but leaves info null, so the method returns false and
			// config keeps its previous value.
			m_info = info;
			this.info = info as MOTORINFO_PRIOR;

			if (null == this.info)
			{
				return false;
			}

			this.config = this.info.Config;
			return true;
		}

		public override bool SetRange(double min, double max)
		{
			try
			{
				if (null == info)
				{
					return false;
				}

				// Only the stored range changes here. InterrogateHardware may narrow it later
				// during Configure, and MoveVelocity and Initialize use these bounds as move
				// targets.
				info.RangeMin = min;
				info.RangeMax = max;
				return true;
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'SetRange' command.", e);
			}
		}

		public override bool SetRangeOffset(double offset)
		{
			try
			{
				if (null == info)
				{
					return false;
				}

				// The handler below catches the NotSupportedException and rethrows it wrapped, so
				// callers see a generic Exception with this as its inner exception. A null info
				// returns false before that point.
				throw new NotSupportedException(@"Range offset is not supported.");
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'SetRangeOffset' command.", e);
			}
		}

		public override bool Initialize()
		{
			try
			{
				if (IsDisabled)
				{
					Status = @"Disabled";
					return true;
				}

				// Configure sets up the link and umPerUstep, and every position conversion below
				// depends on these, so it has to come first.
				if (!Configure())
				{
					throw new Exception(@"Stage configure failed");
				}

				// Homing runs at the largest permitted speed; SetVelocity passes it through
				// LimitVelocity first.
				SetVelocity(SpeedMax);

				Status = @"Drive to limit";
				if (!Home())
				{
					throw new Exception(@"Stage limit failed");
				}

				// Polls every 500 ms until the controller reports the axis idle. CancelInitialize
				// sets m_cancelInitialize from another caller; the next poll sees the flag, stops
				// the axis and returns false.
				while (IsMoving())
				{
					if (m_cancelInitialize)
					{
						Stop();
						Status = @"Initialize canceled";
						return false;
					}

					System.Threading.Thread.Sleep(500);
				}

				// The axis now sits at its limit, so the controller's counter is set to that end
				// of the range, pushed outward by RangeOffset. Example: HomeDirection 1, RangeMax
				// 50000 and offset 0 give 50000 µm; HomeDirection -1, RangeMin -50000 and offset
				// 200 give -50200.
				if (0 < config.HomeDirection)
				{
					AssignPosition(info.RangeMax + info.RangeOffset);
				}
				else
				{
					AssignPosition(info.RangeMin - info.RangeOffset);
				}

				// The saved position is used only when override is requested and the value is a
				// number; NaN means nothing was saved.
				if (m_bOverrideHomePosition && !double.IsNaN(m_savedPosition))
				{
					Status = @"Move to saved position";
					if (!MoveAbsolute(m_savedPosition))
					{
						throw new Exception(@"Stage move failure");
					}
				}
				else
				{
					Status = @"Move to home position";
					if (!MoveAbsolute(m_info.Home))
					{
						throw new Exception(@"Stage move failure");
					}
				}

				while (IsMoving())
				{
					if (m_cancelInitialize)
					{
						Stop();
						Status = @"Initialize canceled";
						return false;
					}

					System.Threading.Thread.Sleep(500);
				}

				Status = @"Initialized and ready";

				return true;
			}
			catch (Exception e)
			{
				// Any failure, including the exceptions thrown above for configure, homing or
				// moves, sets Status to Error before it is wrapped.
				Status = @"Error";
				throw new Exception(@"Error sending 'Initialize' command.", e);
			}
		}

		public override bool InitializeInPlace()
		{
			try
			{
				if (IsDisabled)
				{
					return true;
				}

				// A disabled axis reports success without touching the port; otherwise the base
				// class does the work.
				return base.InitializeInPlace();
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'InitializeInPlace' command.", e);
			}
		}

		public override bool CancelInitialize()
		{
			if (IsDisabled)
			{
				return true;
			}

			// The flag is set before Stop, so an Initialize polling loop that wakes after the stop
			// still sees the cancel and returns false.
			m_cancelInitialize = true;
			Stop();

			return true;
		}

		public override bool Configure()
		{
			if (IsDisabled) return true;

			// NewLine is the CR terminator, so every WriteLine ends with CR and ReadLine splits
			// replies at CR; both timeouts are 100 ms.
			stageCom.NewLine = eol_char.ToString();
			stageCom.ReadTimeout = serialReadTimeout;
			stageCom.WriteTimeout = serialWriteTimeout;

			// Set and/or verify communication mode.
			SendAndReceive(@"STATUS");
			SendCommand(@"COMP", 0);
			SendCommand(@"ERROR", 0);

			// Fills stageInfo and may narrow info's range before the per-axis setup below.
			InterrogateHardware();

			// Any Direction of 1 or more maps to 1; 0 or a negative value maps to -1.
			var dir = (1 <= info.Direction ? 1 : -1);

			double? umPerUstep = null;
			if (IsXAxis || IsYAxis)
			{
				// The key is matched case-insensitively. Example: 25 microsteps/micron gives
				// umPerUstep = 1 / 25 = 0.04 µm. A zero, negative or unparsable value leaves
				// umPerUstep null and the field unchanged.
				var key = stageInfo.Keys.FirstOrDefault(s => string.Equals(s, @"microsteps/micron", StringComparison.InvariantCultureIgnoreCase));
				if (!string.IsNullOrWhiteSpace(key))
				{
					double counts;
					if (double.TryParse(stageInfo[key], out counts) && 0 < counts)
					{
						umPerUstep = 1 / counts;
						this.umPerUstep = umPerUstep.Value;
					}
				}
			}

			if (IsXAxis)
			{
				// Resolution is written only when the controller's reported value differs exactly
				// from the one derived from stage data; Math.Abs ignores the sign of the reply.
				if (umPerUstep.HasValue && !object.Equals(this.umPerUstep, Math.Abs(CommandQuery<double>(@"RES", @"S"))))
				{
					SendCommand(@"RES,S", umPerUstep);
				}

				// Direction is sent for the axis and for the joystick. The joystick sign is the
				// axis direction times JoyDirection, so dir -1 with joystick -1 gives 1.
				SendCommand(@"XD", dir);
				SendCommand(@"JXD", dir * config.JoyDirection);
				// umPerUstep is read back from the controller, so later conversions use its actual
				// resolution rather than the derived one.
				this.umPerUstep = Math.Abs(CommandQuery<double>(@"RES", @"S"));

				if (config.HasAcceleration)
				{
					// Acceleration is converted with the Micro prefix and sent with the u flag; X
					// and Y both use SAS.
					SendCommand(@"SAS", config.Acceleration.ConvertValue(Metric.Prefix.Micro), "u");
				}
			}
			else if (IsYAxis)
			{
				if (umPerUstep.HasValue && !object.Equals(this.umPerUstep, Math.Abs(CommandQuery<double>(@"RES", @"S"))))
				{
					SendCommand(@"RES,S", umPerUstep);
				}

				SendCommand(@"YD", dir);
				SendCommand(@"JYD", dir * config.JoyDirection);
				this.umPerUstep = Math.Abs(CommandQuery<double>(@"RES", @"S"));

				if (config.HasAcceleration)
				{
					SendCommand(@"SAS", config.Acceleration.ConvertValue(Metric.Prefix.Micro), "u");
				}
			}
			else if (IsZAxis)
			{
				// Z takes movement per revolution and resolution from configuration rather than
				// stage data, and sends each only when it is configured.
				if (config.HasMovementPerRev)
				{
					SendCommand("UPR", "Z", config.MovementPerRev.ConvertValue(Metric.Prefix.Micro));
				}

				if (config.HasResolution)
				{
					SendCommand("RES", "Z", config.Resolution.ConvertValue(Metric.Prefix.Micro));
				}

				SendCommand(@"ZD", dir);
				SendCommand(@"JZD", dir * config.JoyDirection);
				// As for X and Y, the stored resolution comes from the controller's reply.
				this.umPerUstep = Math.Abs(CommandQuery<double>(@"RES", @"Z"));

				if (config.HasAcceleration)
				{
					SendCommand(@"SAZ", config.Acceleration.ConvertValue(Metric.Prefix.Micro), "u");
				}

				// BLZJ and BLZH are both set to 0 on every configure.
				SendCommand(@"BLZJ", 0);
				SendCommand(@"BLZH", 0);
			}

			// Set current levels and enable or disable idle release.
			if (config.HasMoveCurrent || config.HasHoldCurrent || config.HasTimeToIdle)
			{
				// The current settings are read first, so any value missing from configuration
				// keeps the controller's. Example: with only the run current set, converting to
				// 500 with the Milli prefix, and a reply of 300,100,1000, this sends
				// CURRENT,<axis>,500,100,1000. A reply with fewer than three fields gives 0 for
				// the missing ones.
				var current = CommandQueryArray<Int32>(@"CURRENT", config.Axis);
				var runCurrent = config.HasMoveCurrent ? Convert.ToInt32(Math.Round(config.MoveCurrent.ConvertValue(Metric.Prefix.Milli))) : (0 < current.Length) ? current[0] : 0;
				var idleCurrent = config.HasHoldCurrent ? Convert.ToInt32(Math.Round(config.HoldCurrent.ConvertValue(Metric.Prefix.Milli))) : (1 < current.Length) ? current[1] : 0;
				var timeToIdle = config.HasTimeToIdle ? Convert.ToInt32(Math.Round(config.TimeToIdle.TotalMilliseconds)) : (2 < current.Length) ? current[2] : 0;
				SendCommand("CURRENT", config.Axis, runCurrent, idleCurrent, timeToIdle);
			}

			return true;
		}

		public override bool ConnectionValid()
		{
			if (IsDisabled)
			{
				return true;
			}

			// Reports only the link state; no command is sent.
			return stageCom.IsConnected();
		}

		public override void Dispose()
		{
		}

		public override void Disable()
		{
			if (null != config)
			{
				// Clearing Enabled makes IsDisabled true, so later calls return early; a null
				// config already counts as disabled.
				config.Enabled = false;
			}
		}

		public override bool IsDisabled { get { return null == config || !config.Enabled; } }

		public override void AssignPosition(double microns)
		{
			try
			{
				if (IsDisabled)
				{
					return;
				}

				// Sends P<axis> with the micron value rounded to whole microsteps. Example: 100 µm
				// at 0.04 µm per step sends PX,2500.
				SendCommand(string.Format(@"P{0}", config.Axis), Math.Round(ConvertUmToUstep(microns)));
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'AssignPosition' command.", e);
			}
		}

		public override bool Home()
		{
			try
			{
				if (IsDisabled) return true;

				// A HomeDirection above 0 homes toward positive; 0 or below homes toward negative.
				// The ±999999999-step target lets the axis run toward its end of travel. The
				// method returns once the command is accepted and does not wait; Initialize does
				// the waiting.
				var homeDir = 0 < config.HomeDirection ? 1 : -1;
				SendCommand(string.Format(@"G{0}", config.Axis), homeDir > 0 ? 999999999 : -999999999);
				return true;
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'Home' command.", e);
			}
		}

		public override bool Stop()
		{
			try
			{
				if (IsDisabled)
				{
					return true;
				}

				TryError(SendAndReceive(@"I"));
				return true;
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'Stop' command.", e);
			}
		}

		public override bool MoveVelocity(double umPerSec)
		{
			try
			{
				if (IsDisabled)
				{
					return true;
				}

				// Zero velocity returns success without sending anything, so a move already
				// running is left as it is.
				if (0 == umPerSec)
				{
					return true;
				}

				// The magnitude sets the speed, and the sign picks the range end as the target.
				// Example: -200 µm/s sets speed 200 and moves to RangeMin.
				SetVelocity(Math.Abs(umPerSec));
				MoveAbsolute(umPerSec > 0 ? info.RangeMax : info.RangeMin);
				return true;
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'MoveVelocity' command.", e);
			}
		}

		public override bool MoveRelative(double microns)
		{
			try
			{
				if (IsDisabled)
				{
					return true;
				}

				// GR takes X, Y and Z offsets in that order, so this axis's step count goes in its
				// own slot and the other slots are 0.
				if (IsXAxis)
				{
					SendCommand(@"GR", Math.Round(ConvertUmToUstep(microns)), 0);
				}
				else if (IsYAxis)
				{
					SendCommand(@"GR", 0, Math.Round(ConvertUmToUstep(microns)));
				}
				else if (IsZAxis)
				{
					SendCommand(@"GR", 0, 0, Math.Round(ConvertUmToUstep(microns)));
				}
				else
				{
					throw new Exception(string.Format("Unsupported axis specified: '{0}'", config.Axis));
				}

				return true;
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'MoveRelative' command.", e);
			}
		}

		public override bool MoveAbsolute(double microns)
		{
			try
			{
				if (IsDisabled)
				{
					return true;
				}

				// Each axis has its own absolute move command. The target is rounded to whole
				// microsteps, so any fraction of a step is dropped.
				if (IsXAxis)
				{
					SendCommand(@"GX", Math.Round(ConvertUmToUstep(microns)));
				}
				else if (IsYAxis)
				{
					SendCommand(@"GY", Math.Round(ConvertUmToUstep(microns)));
				}
				else if (IsZAxis)
				{
					SendCommand(@"GZ", Math.Round(ConvertUmToUstep(microns)));
				}
				else
				{
					throw new Exception(string.Format("Unsupported axis specified: '{0}'", config.Axis));
				}

				return true;
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'MoveAbsolute' command.", e);
			}
		}

		public override bool SetVelocity(double micronsPerSec)
		{
			try
			{
				if (IsDisabled)
				{
					return true;
				}

				// The requested speed passes through LimitVelocity before it is sent; Z uses SMZ,
				// while X and Y share SMS.
				micronsPerSec = LimitVelocity(micronsPerSec);

				if (IsZAxis)
				{
					SendCommand(@"SMZ", micronsPerSec, @"u");
				}
				else
				{
					SendCommand(@"SMS", micronsPerSec, @"u");
				}

				return true;
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'SetVelocity' command.", e);
			}
		}

		public override bool SetAcceleration(double micronsPerSec2)
		{
			try
			{
				if (IsDisabled)
				{
					return true;
				}

				// Unlike in Configure, the value is sent as given, with no prefix conversion.
				if (IsZAxis)
				{
					SendCommand(@"SAZ", micronsPerSec2, @"u");
				}
				else
				{
					SendCommand(@"SAS", micronsPerSec2, @"u");
				}

				return true;
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'SetAcceleration' command.", e);
			}
		}

		public override bool SetDeceleration(double micronsPerSec2)
		{
			try
			{
				if (IsDisabled)
				{
					return true;
				}

				/* Not supported, but pretend success. */

				return true;
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'SetDeceleration' command.", e);
			}
		}

		public override bool SetCurrents(double move, double hold)
		{
			try
			{
				if (IsDisabled)
				{
					return true;
				}

				/* Not supported, but pretend success. */

				return true;
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'SetCurrents' command.", e);
			}
		}

		public override double GetPosition()
		{
			try
			{
				if (IsDisabled)
				{
					return 0;
				}

				string cmd;
				if (IsXAxis)
				{
					cmd = @"PX";
				}
				else if (IsYAxis)
				{
					cmd = @"PY";
				}
				else if (IsZAxis)
				{
					cmd = @"PZ";
				}
				else
				{
					throw new Exception(string.Format("Unsupported axis specified: '{0}'", config.Axis));
				}

				// The reply is parsed as a double in microsteps and scaled back to microns, e.g.
				// 2500 × 0.04 = 100 µm.
				return ConvertUstepToUm(CommandQuery<double>(cmd));
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'GetPosition' command.", e);
			}
		}

		public override bool IsMoving()
		{
			try
			{
				if (IsDisabled)
				{
					return false;
				}

				if (IsXAxis)
				{
					// Any nonzero reply to $ counts as moving.
					return CommandQuery<Int32>(@"$", @"X") != 0;
				}
				else if (IsYAxis)
				{
					return CommandQuery<Int32>(@"$", @"Y") != 0;
				}
				else if (IsZAxis)
				{
					return CommandQuery<Int32>(@"$", @"Z") != 0;
				}

				throw new Exception(string.Format("Unsupported axis specified: '{0}'", config.Axis));
			}
			catch (Exception e)
			{
				throw new Exception(@"Error sending 'IsMoving' command.", e);
			}
		}

		public override bool IsStopped()
		{
			return !IsMoving();
		}

		public override string GetHardwareStateString()
		{
			// The result starts with the axis name, followed by the state word. The uninitialized
			// form adds a random number, so it differs between calls.
			string value = config.Axis;

			if (!ConnectionValid())
			{
				return value + @"DISCONNECTED";
			}

			if (IsDisabled)
			{
				return value + @"DISABLED";
			}

			var rnd = new Random();
			value += @"UNINITIALIZED" + (rnd.NextDouble() * rnd.NextDouble()).ToString();

			return value;
		}

		internal override StageCom StageCom { get { return stageCom; } }

		/// <summary>
		/// Axis names compare case-insensitively, so x and X both select the X commands; any other
		/// name makes the axis-specific methods throw.
		/// </summary>
		private bool IsXAxis { get { return string.Equals(@"X", config.Axis, StringComparison.InvariantCultureIgnoreCase); } }
		private bool IsYAxis { get { return string.Equals(@"Y", config.Axis, StringComparison.InvariantCultureIgnoreCase); } }
		private bool IsZAxis { get { return string.Equals(@"Z", config.Axis, StringComparison.InvariantCultureIgnoreCase); } }

		private void SendCommand(params object[] parms)
		{
			// For commands whose reply matters only as an error check; TryError throws on an E,
			// reply.
			var recvStr = SendAndReceive(parms);
			TryError(recvStr);
		}

		private string SendAndReceive(params object[] parms)
		{
			// Parameters are joined with commas, so (GR, 100, 0) becomes GR,100,0.
			return SendAndReceive(stageCom, string.Join(delim_char, parms));
		}

		private IEnumerable<string> SendAndReceiveMany(params object[] parms)
		{
			// Returns a lazy sequence; the port lock is taken only when enumeration starts.
			return SendAndReceiveMany(stageCom, string.Join(delim_char, parms));
		}

		private T CommandQuery<T>(params object[] parms)
		{
			return CommandQuery<T>(stageCom, string.Join(delim_char, parms));
		}

		private T[] CommandQueryArray<T>(params object[] parms)
		{
			return CommandQueryArray<T>(stageCom, string.Join(delim_char, parms));
		}

		private void InterrogateHardware()
		{
			// Each STAGE reply line must be key=value, and a line without = aborts. Splitting at
			// the first = keeps any later = in the value, and a repeated key overwrites the
			// earlier one.
			foreach (var line in SendAndReceiveMany(@"STAGE"))
			{
				var vals = line.Split(new char[] { '=' }, 2);
				if (2 != vals.Length)
				{
					throw new Exception(@"Failure interrogating stage information.");
				}

				stageInfo[vals[0].Trim()] = vals[1].Trim();
			}

			string keyX = stageInfo.Keys.FirstOrDefault(key => string.Equals(key, @"size_x", StringComparison.InvariantCultureIgnoreCase));
			string keyY = stageInfo.Keys.FirstOrDefault(key => string.Equals(key, @"size_y", StringComparison.InvariantCultureIgnoreCase));

			// Limit travel if necessary.
			if (null != keyX && string.Equals(@"X", config.Axis, StringComparison.InvariantCultureIgnoreCase))
			{
				// The reported size is lowercased, parsed, converted with the Micro prefix and
				// split evenly either side of zero. Example: 100 mm gives ±50000 µm, so a
				// configured range of -60000..40000 becomes -50000..40000.
				var sizeX = new Metric.DataValue(stageInfo[keyX].ToLower()).ConvertValue(Metric.Prefix.Micro);
				info.RangeMin = Math.Max(info.RangeMin, -sizeX / 2);
				info.RangeMax = Math.Min(info.RangeMax, sizeX / 2);
			}

			// Limit travel if necessary.
			if (null != keyY && string.Equals(@"Y", config.Axis, StringComparison.InvariantCultureIgnoreCase))
			{
				var sizeY = new Metric.DataValue(stageInfo[keyY].ToLower()).ConvertValue(Metric.Prefix.Micro);
				info.RangeMin = Math.Max(info.RangeMin, -sizeY / 2);
				info.RangeMax = Math.Min(info.RangeMax, sizeY / 2);
			}
		}

		private string Readify(string s)
		{
			// Shows CR, LF and tab as visible text tokens.
			return s.Replace("\r", @"<CR>").Replace("\n", @"<NL>").Replace("\t", @"<TAB>");
		}

		/// <summary>
		/// Protocol constants: CR ends each line, commas join fields, E, starts an error reply and
		/// END ends a multi-line reply.
		/// </summary>
		internal const string reply_ok = @"R";
		internal const string eol_char = "\r";
		internal const string delim_char = @",";
		internal const string error_prefix = @"E,";
		internal const string list_end = @"END";

		/// <summary>
		/// Separators accepted when splitting an array reply.
		/// </summary>
		internal static readonly char[] delim_list = new char[] { ',', ';', ' ', ':' };
		internal readonly TimeSpan serialReadTimeout = TimeSpan.FromMilliseconds(100);
		internal readonly TimeSpan serialWriteTimeout = TimeSpan.FromMilliseconds(100);

		/// <summary>
		/// Filled by InterrogateHardware. Keys keep their case as sent, so lookups here search them
		/// case-insensitively.
		/// </summary>
		private Dictionary<string, string> stageInfo = new Dictionary<string, string>();
		protected StageComSerial stageCom;
		/// <summary>
		/// Microns per microstep, used by both conversion methods; it stays 1.0 until Configure
		/// reads the controller's resolution.
		/// </summary>
		private double umPerUstep = 1.0;
		protected StageAxisPrior.Configuration config;
		protected MOTORINFO_PRIOR info;

		// Serial Line mutex.
		private static object serLockObj = new object();

		internal static readonly TimeSpan serialRetryDelay = TimeSpan.FromMilliseconds(100); // Delay between retries.
		internal const int serialRetries = 10;   // Number of tries to clear a timeout exception.

		internal bool WasCanceled { get { return m_cancelInitialize; } }
		internal bool OverrideHomePosition { get { return m_bOverrideHomePosition; } }
		internal double SavedPosition { get { return m_savedPosition; } }

		/// <summary>
		/// Queries the current acceleration with the u flag; X and Y share SAS, and Z uses SAZ.
		/// </summary>
		internal double Acceleration
		{
			get
			{
				try
				{
					if (IsDisabled)
					{
						return 0;
					}

					string cmd = string.Empty;
					if (IsXAxis || IsYAxis)
					{
						cmd = @"SAS";
					}
					else if (IsZAxis)
					{
						cmd = @"SAZ";
					}
					else
					{
						throw new Exception(string.Format("Unsupported axis specified: '{0}'", config.Axis));
					}

					return CommandQuery<Double>(cmd, @"u");
				}
				catch (Exception e)
				{
					throw new Exception(@"Error reading acceleration value.", e);
				}
			}
		}

		internal bool IsAtLowerLimit
		{
			get
			{
				try
				{
					if (IsDisabled)
					{
						return false;
					}

					// LMT replies with a hex bit mask; e.g. 05 parses to 5, which sets XLower and
					// YLower.
					var limits = Convert.ToInt32(CommandQuery<string>(@"LMT"), 16);
					if (IsXAxis)
					{
						return 0 != (limits & (int)Limit.XLower);
					}
					else if (IsYAxis)
					{
						return 0 != (limits & (int)Limit.YLower);
					}
					else if (IsZAxis)
					{
						return 0 != (limits & (int)Limit.ZLower);
					}

					throw new Exception(string.Format("Unsupported axis specified: '{0}'", config.Axis));
				}
				catch (Exception e)
				{
					throw new Exception(@"Error reading axis limit switch status.", e);
				}
			}
		}

		internal bool IsAtUpperLimit
		{
			get
			{
				try
				{
					if (IsDisabled)
					{
						return false;
					}

					var limits = Convert.ToInt32(CommandQuery<string>(@"LMT"), 16);
					if (IsXAxis)
					{
						return 0 != (limits & (int)Limit.XUpper);
					}
					else if (IsYAxis)
					{
						return 0 != (limits & (int)Limit.YUpper);
					}
					else if (IsZAxis)
					{
						return 0 != (limits & (int)Limit.ZUpper);
					}

					throw new Exception(string.Format("Unsupported axis specified: '{0}'", config.Axis));
				}
				catch (Exception e)
				{
					throw new Exception(@"Error reading axis limit switch status.", e);
				}
			}
		}

		internal double ConvertUmToUstep(double um)
		{
			// Example: 100 µm at 0.04 µm per step gives 2500 steps.
			return um / umPerUstep;
		}

		internal double ConvertUstepToUm(double ustep)
		{
			return ustep * umPerUstep;
		}

		/// <summary>
		/// Uses the same GR layout as MoveRelative, but sends the count as given with no micron
		/// conversion.
		/// </summary>
		internal void MoveRelativeEncoderCounts(int encoder)
		{
			try
			{
				if (IsDisabled)
				{
					return;
				}

				if (IsXAxis)
				{
					SendCommand(@"GR", encoder, 0);
				}
				else if (IsYAxis)
				{
					SendCommand(@"GR", 0, encoder);
				}
				else if (IsZAxis)
				{
					SendCommand(@"GR", 0, 0, encoder);
				}
				else
				{
					throw new Exception(string.Format("Unsupported axis specified: '{0}'", config.Axis));
				}
			}
			catch (Exception e)
			{
				throw new Exception("Error sending 'MoveRelativeEncoderCounts' command.", e);
			}
		}

		/// <summary>
		/// One bit per axis end, matching the mask read from LMT.
		/// </summary>
		internal enum Limit
		{
			XLower = 0x0001,
			XUpper = 0x0002,
			YLower = 0x0004,
			YUpper = 0x0008,
			ZLower = 0x0010,
			ZUpper = 0x0020
		}

		/// <summary>
		/// XML-serialized settings. The properties below parse the text fields on demand, and each
		/// Has property only reports whether its text is non-blank.
		/// </summary>
		[XmlType(TypeName = @"StageAxisPrior")]
		public class Configuration : StageAxis.Configuration
		{
			[XmlElement(@"enabled")]
			public bool Enabled = true;

			[XmlElement(@"axis")]
			public string Axis = @"X";

			[XmlElement(@"homeDirection")]
			public string strHomeDir;

			[XmlElement(@"joystickDirection")]
			public string strJoyDir;

			[XmlElement(@"special")]
			public string specialSetup;

			[XmlElement(@"runCurrent")]
			public string strMoveCurrent;

			[XmlElement(@"idleCurrent")]
			public string strHoldCurrent;

			[XmlElement(@"timeToIdle")]
			public string strTimeToIdle;

			[XmlElement(@"movementPerRev")]
			public string strMovementPerRev;

			[XmlElement(@"resolution")]
			public string strResolution;

			[XmlElement(@"acceleration")]
			public string strAcceleration;

			[XmlElement(@"serial")]
			public SerialPortConfig portConfig;

			/// <summary>
			/// Blank gives 1, and any other integer is returned unchanged; Initialize and Home use
			/// only its sign. Text that is not an integer throws.
			/// </summary>
			public int HomeDirection
			{
				get
				{
					if (string.IsNullOrWhiteSpace(strHomeDir))
					{
						return 1;
					}

					int dir;
					if (int.TryParse(strHomeDir, out dir))
					{
						return dir;
					}

					throw new Exception(string.Format("Unable to interpret direction '{0}'.", strHomeDir));
				}
			}

			/// <summary>
			/// Blank or positive gives 1; zero or negative gives -1, so 0 yields -1.
			/// </summary>
			public int JoyDirection
			{
				get
				{
					if (string.IsNullOrWhiteSpace(strJoyDir))
					{
						return 1;
					}

					int dir;
					if (int.TryParse(strJoyDir, out dir))
					{
						return (0 >= dir) ? -1 : 1;
					}

					throw new Exception(string.Format("Unable to interpret joystick direction '{0}'.", strJoyDir));
				}
			}

			public bool HasMoveCurrent
			{
				get
				{
					return !string.IsNullOrWhiteSpace(strMoveCurrent);
				}
			}

			public Metric.DataValue MoveCurrent
			{
				get
				{
					if (string.IsNullOrWhiteSpace(strMoveCurrent))
					{
						throw new Exception(string.Format("ProScanIII 'run current' parameter is not defined."));
					}

					// The DataValue starts from 0 mA and then takes the configured text through
					// String.
					return new Metric.DataValue(@"0 mA") { String = strMoveCurrent };
				}
			}

			public bool HasHoldCurrent
			{
				get
				{
					return !string.IsNullOrWhiteSpace(strHoldCurrent);
				}
			}

			public Metric.DataValue HoldCurrent
			{
				get
				{
					if (string.IsNullOrWhiteSpace(strHoldCurrent))
					{
						throw new Exception(string.Format("ProScanIII 'idle current' parameter is not defined."));
					}

					return new Metric.DataValue(@"0 mA") { String = strHoldCurrent };
				}
			}

			public bool HasTimeToIdle
			{
				get
				{
					return !string.IsNullOrWhiteSpace(strTimeToIdle);
				}
			}

			public TimeSpan TimeToIdle
			{
				get
				{
					if (string.IsNullOrWhiteSpace(strTimeToIdle))
					{
						throw new Exception("ProScanIII 'idle current' parameter is not defined.");
					}

					// The configured text is parsed over a 0 ms default, and its Value is passed
					// to TimeSpan.FromSeconds.
					return TimeSpan.FromSeconds(new Metric.DataValue(@"0 ms") { String = strTimeToIdle }.Value);
				}
			}

			public bool HasMovementPerRev
			{
				get
				{
					return !string.IsNullOrWhiteSpace(strMovementPerRev);
				}
			}

			public Metric.DataValue MovementPerRev
			{
				get
				{
					if (string.IsNullOrWhiteSpace(strMovementPerRev))
					{
						throw new Exception(string.Format("ProScanIII 'movement/rev' parameter is not defined."));
					}

					return new Metric.DataValue(@"0 um") { String = strMovementPerRev };
				}
			}

			public bool HasResolution
			{
				get
				{
					return !string.IsNullOrWhiteSpace(strResolution);
				}
			}

			public Metric.DataValue Resolution
			{
				get
				{
					if (string.IsNullOrWhiteSpace(strResolution))
					{
						throw new Exception(string.Format("ProScanIII 'resolution' parameter is not defined."));
					}

					return new Metric.DataValue(@"0 um") { String = strResolution };
				}
			}

			public bool HasAcceleration
			{
				get
				{
					return !string.IsNullOrWhiteSpace(strAcceleration);
				}
			}

			public Metric.DataValue Acceleration
			{
				get
				{
					if (string.IsNullOrWhiteSpace(strAcceleration))
					{
						throw new Exception(string.Format("ProScanIII 'acceleration' parameter is not defined."));
					}

					return new Metric.DataValue(@"0 um") { String = strAcceleration };
				}
			}

			public override string GetConnectionToken()
			{
				// Appends the upper-cased port name to the base token, so port names that differ
				// only in case give the same token; with no port config nothing is added.
				return base.GetConnectionToken() + (null == portConfig ? string.Empty : portConfig.Port.ToUpper());
			}
		}

		/// <summary>
		/// Sends one line and returns the first reply line. It holds a lock on the port, so calls
		/// from several axes on one controller never interleave.
		/// </summary>
		internal static string SendAndReceive(StageComSerial stageCom, string cmd)
		{
			try
			{
				string recvStr = string.Empty;

				// Don't allow multiple threads into port.
				lock (stageCom.Port)
				{
					// while (0 < count--) allows serialRetries attempts; with 10, the tenth
					// failure sees count 0 and rethrows.
					var count = serialRetries;
					while (0 < count--)
					{
						// Discards unread input, so a late reply to an earlier command is not read
						// as this command's reply.
						stageCom.ReadExisting();

						stageCom.WriteLine(cmd);

						try
						{
							recvStr = stageCom.ReadLine();
							return recvStr;
						}
						catch (Exception ex)
						{
							if (0 >= count)
							{
								throw ex;
							}

							/* Send a stop command to try clear comm errors. */

							if (cmd.FirstOrDefault() != '$' && !string.Equals(@"p", cmd, StringComparison.InvariantCultureIgnoreCase)
								&& !string.Equals(@"px", cmd, StringComparison.InvariantCultureIgnoreCase)
								&& !string.Equals(@"py", cmd, StringComparison.InvariantCultureIgnoreCase)
								&& !string.Equals(@"pz", cmd, StringComparison.InvariantCultureIgnoreCase))
							{
								// The stop and the read of its reply are skipped for $ queries and
								// for the p, px, py and pz queries.
								stageCom.WriteLine(@"I" + "\r");
								stageCom.ReadLine();
							}

							System.Threading.Thread.Sleep(serialRetryDelay);
						}
					}
				}

				// Reached only when serialRetries is 0 or less, in which case recvStr is still
				// empty.
				return recvStr;
			}
			catch (Exception e)
			{
				throw new Exception("Serial communication error.", e);
			}
		}

		/// <summary>
		/// Iterator: the lock is taken when enumeration begins and held across each yield until END
		/// is read or the enumerator is disposed. Unlike the other helpers, it neither flushes
		/// input nor retries.
		/// </summary>
		internal static IEnumerable<string> SendAndReceiveMany(StageComSerial stageCom, string cmd)
		{
			// Don't allow multiple threads into port.
			lock (stageCom.Port)
			{
				string recvStr;

				try
				{
					stageCom.WriteLine(cmd);
					recvStr = stageCom.ReadLine();
				}
				catch (Exception ex)
				{
					throw new Exception("Serial communication error.", ex);
				}

				// END matches in any case and is not yielded.
				while (!string.Equals(list_end, recvStr, StringComparison.InvariantCultureIgnoreCase))
				{
					yield return recvStr;

					try
					{
						recvStr = stageCom.ReadLine();
					}
					catch (Exception ex)
					{
						throw new Exception("Serial communication error.", ex);
					}
				}
			}
		}

		internal static void SendCommand(StageComSerial stageCom, string cmd, string expectedResult)
		{
			// The default comparison is culture-invariant and case-sensitive.
			SendCommand(stageCom, cmd, expectedResult, StringComparison.InvariantCulture);
		}

		/// <summary>
		/// Works like SendAndReceive, but the reply must also pass TryError and equal
		/// expectedResult under scomp. A mismatch counts as a failed attempt and is retried.
		/// </summary>
		internal static void SendCommand(StageComSerial stageCom, string cmd, string expectedResult, StringComparison scomp)
		{
			try
			{
				string recvStr = string.Empty;

				// Don't allow multiple threads into port.
				lock (stageCom.Port)
				{
					var count = serialRetries;
					while (0 < count--)
					{
						stageCom.ReadExisting();

						stageCom.WriteLine(cmd);

						try
						{
							recvStr = stageCom.ReadLine();
							TryError(recvStr);

							if (!string.Equals(recvStr, expectedResult, scomp))
							{
								throw new Exception(string.Format("Command '{0}' returned result '{1}'. Expected '{2}'.", cmd, recvStr, expectedResult));
							}

							return;
						}
						catch (Exception ex)
						{
							if (0 >= count)
							{
								throw ex;
							}

							/* Send a stop command to try clear comm errors. */

							if (cmd.FirstOrDefault() != '$' && !string.Equals(@"p", cmd, StringComparison.InvariantCultureIgnoreCase)
								&& !string.Equals(@"px", cmd, StringComparison.InvariantCultureIgnoreCase)
								&& !string.Equals(@"py", cmd, StringComparison.InvariantCultureIgnoreCase)
								&& !string.Equals(@"pz", cmd, StringComparison.InvariantCultureIgnoreCase))
							{
								stageCom.WriteLine(@"I" + "\r");
								stageCom.ReadLine();
							}

							System.Threading.Thread.Sleep(serialRetryDelay);
						}
					}
				}
			}
			catch (Exception e)
			{
				throw new Exception("Serial communication error.", e);
			}
		}

		internal static T CommandQuery<T>(StageComSerial stageCom, string cmd)
		{
			try
			{
				string recvStr = string.Empty;

				// Don't allow multiple threads into port.
				lock (stageCom.Port)
				{
					var count = serialRetries;
					while (0 < count--)
					{
						stageCom.ReadExisting();

						stageCom.WriteLine(cmd);

						try
						{
							recvStr = stageCom.ReadLine();
							// A reply that fails to parse is retried after the delay, without the
							// stop the other helpers send. The last failure reports both the sent
							// and the received text.
							return Parse<T>(recvStr);
						}
						catch (Exception ex)
						{
							if (0 >= count)
							{
								throw new Exception(string.Format("Unable to interpret command response.\ntx: '{0}'\nrx: '{1}'.", cmd, recvStr), ex);
							}

							System.Threading.Thread.Sleep(serialRetryDelay);
						}
					}
				}

				// Reached only if serialRetries is not positive, and then parses the empty reply.
				return Parse<T>(recvStr);
			}
			catch (Exception e)
			{
				throw new Exception("Serial communication error.", e);
			}
		}

		internal static T[] CommandQueryArray<T>(StageComSerial stageCom, string cmd)
		{
			try
			{
				string recvStr = string.Empty;

				// Don't allow multiple threads into port.
				lock (stageCom.Port)
				{
					var count = serialRetries;
					while (0 < count--)
					{
						stageCom.ReadExisting();

						stageCom.WriteLine(cmd);

						try
						{
							recvStr = stageCom.ReadLine();
							// Example: the reply 300,100,1000 becomes three values; if any field
							// fails to parse, the whole attempt fails.
							return recvStr.Split(delim_list).Select(s => Parse<T>(s)).ToArray();
						}
						catch (Exception ex)
						{
							if (0 >= count)
							{
								throw new Exception(string.Format("Unable to interpret command response.\ntx: '{0}'\nrx: '{1}'.", cmd, recvStr), ex);
							}

							System.Threading.Thread.Sleep(serialRetryDelay);
						}
					}

					// Reached only when no attempt ran.
					throw new Exception(string.Format("Unable to interpret command response.\ntx: '{0}'\nrx: '{1}'.", cmd, recvStr));
				}
			}
			catch (Exception e)
			{
				throw new Exception("Serial communication error.", e);
			}
		}

		internal static T Parse<T>(string s)
		{
			// Uses the TypeDescriptor converter for T, so T may be any type with a string
			// converter, such as int, double or string.
			var typeConverter = TypeDescriptor.GetConverter(typeof(T));
			if (null == typeConverter)
			{
				throw new Exception(string.Format("Unable to parse data type, '{0}'.", typeof(T).ToString()));
			}

			return (T)typeConverter.ConvertFromString(s);
		}

		internal static void TryError(string obj)
		{
			// example of error response: "E,15"
			if (obj.StartsWith(error_prefix, StringComparison.InvariantCultureIgnoreCase))
			{
				int result;
				// The text after E, is trimmed and parsed. E,15 throws with "15 : Arg6 out of
				// range", while E,x throws as an unknown response; replies without the prefix pass
				// silently.
				if (int.TryParse(obj.Substring(error_prefix.Length).Trim(), out result))
				{
					throw new Exception(TranslateError(result));
				}

				throw new Exception(string.Format("Unknown response: '{0}'", obj));
			}
		}

		internal static string TranslateError(int err)
		{
			// Maps controller error codes to messages; any unlisted code, including 23 to 39,
			// falls through to Unknown error.
			switch (err)
			{
				case 0: return string.Format(@"{0} : No error", err);
				case 1: return string.Format(@"{0} : No stage", err);
				case 2: return string.Format(@"{0} : Not idle", err);
				case 3: return string.Format(@"{0} : No drive", err);
				case 4: return string.Format(@"{0} : String parse error", err);
				case 5: return string.Format(@"{0} : Command not found", err);
				case 6: return string.Format(@"{0} : Invalid shutter", err);
				case 7: return string.Format(@"{0} : No focus", err);
				case 8: return string.Format(@"{0} : Value out of range", err);
				case 9: return string.Format(@"{0} : Invalid wheel", err);
				case 10: return string.Format(@"{0} : Arg1 out of range", err);
				case 11: return string.Format(@"{0} : Arg2 out of range", err);
				case 12: return string.Format(@"{0} : Arg3 out of range", err);
				case 13: return string.Format(@"{0} : Arg4 out of range", err);
				case 14: return string.Format(@"{0} : Arg5 out of range", err);
				case 15: return string.Format(@"{0} : Arg6 out of range", err);
				case 16: return string.Format(@"{0} : Incorrect state", err);
				case 17: return string.Format(@"{0} : No filter wheel", err);
				case 18: return string.Format(@"{0} : Queue full", err);
				case 19: return string.Format(@"{0} : Compatibility mode set", err);
				case 20: return string.Format(@"{0} : Shutter not installed", err);
				case 21: return string.Format(@"{0} : Invalid checksum", err);
				case 22: return string.Format(@"{0} : Not rotary", err);
				case 40: return string.Format(@"{0} : No fourth axis", err);
				case 41: return string.Format(@"{0} : Autofocus in progress", err);
				case 42: return string.Format(@"{0} : No video", err);
				case 43: return string.Format(@"{0} : No encoder", err);
				case 44: return string.Format(@"{0} : Calibration not complete", err);
				case 45: return string.Format(@"{0} : No vacuum detector", err);
				case 46: return string.Format(@"{0} : No shuttle", err);
				case 47: return string.Format(@"{0} : Vacuum queued", err);
				case 48: return string.Format(@"{0} : 'SIZ' command in progress", err);
				case 49: return string.Format(@"{0} : Not side loader", err);
				case 50: return string.Format(@"{0} : Already preloaded", err);
				case 51: return string.Format(@"{0} : Stage not mapped", err);
				case 52: return string.Format(@"{0} : Trigger not installed", err);
				case 53: return string.Format(@"{0} : Interpolator not installed", err);
			}

			return string.Format(@"{0} : Unknown error", err);
		}

		/// <summary>
		/// Clear position software limits
		/// </summary>
		public void SoftLimitsClear()
		{
			try
			{
				// Sends SWLC with the axis name, e.g. SWLC,X.
				SendCommand(@"SWLC", config.Axis);
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(@"Error clearing soft limits for axis '{0}'.", config.Axis ?? @"<null>"), ex);
			}
		}

		/// <summary>
		/// Set maximum position software limit
		/// </summary>
		public void SoftLimitsSetHigh()
		{
			try
			{
				SendCommand(@"SWLH", config.Axis);
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(@"Error setting upper soft-limit for axis '{0}'.", config.Axis ?? @"<null>"), ex);
			}
		}

		/// <summary>
		/// Set minimum position software limit
		/// </summary>
		public void SoftLimitsSetLow()
		{
			try
			{
				SendCommand(@"SWLL", config.Axis);
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(@"Error setting lower soft-limit for axis '{0}'.", config.Axis ?? @"<null>"), ex);
			}
		}

		#region IXYStageFactory Implementation

		IXYStage IXYStageFactory.ConstructXYStage(StageAxis xAxis, StageAxis yAxis)
		{
			// Both axes must be of this type and must pass UseSharedController before they are
			// combined.
			if (!(xAxis is StageAxisPrior) || !(yAxis is StageAxisPrior))
			{
				throw new Exception("Stage Axes are not the correct type.");
			}

			if (!UseSharedController(xAxis, yAxis))
			{
				throw new Exception("Cannot construct X/Y stage: axes do not have common controller.");
			}

			var axisX = xAxis as StageAxisPrior;
			var axisY = yAxis as StageAxisPrior;

			// The XY stage gets the X axis's serial link along with both axes.
			return new StageXYPrior(axisX.stageCom, axisX, axisY);
		}

		#endregion
	}
}
