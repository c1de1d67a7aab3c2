/*
 * Drives a multi-wheel mesh attenuator on an IR6455 controller by mapping power fractions and
 * sample labels to one target position per wheel motor. Initialize stores the controller, can
 * build and home the wheel actuators, and then Configure fills the motor list and the power and
 * sample tables from a descriptor. The power table is either built by multiplying filter
 * transmissions across wheels, dropping near-duplicates, or read directly from explicit power
 * positions. SetPower and SetSample resolve a table entry, move each wheel and record a hash of
 * motor ids and targets, while GetPower reads positions back and picks the closest entry. Dispose
 * resets all state, and the constructor calls it to create the empty collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using AnalysisStudio.Actuators;
using Lorvovia.Config;
using Lorvovia.Ir6455Usb;

#nullable enable
namespace AnalysisStudio.NanoIR
{
	public class CompoundAttenuator: IAttenuator, ISampleHolder, IDisposable
	{
		public CompoundAttenuator()
		{
			// Dispose gives the fields empty, non-null collections and an empty Actuators array,
			// so Configure and Parse can run before Initialize.
			Dispose();
		}

		private List<string> Motors => motors;

		private bool IsMoving
		{
			get
			{
				if (HasCapability)
				{
					// Blank ids are skipped, and the first wheel that reports motion makes this
					// true; with no motors it is false.
					List<string> lsMotors = Motors.FindAll(id => !string.IsNullOrWhiteSpace(id));
					foreach (string sMotor in lsMotors)
					{
						if (IR6455.motorIsMoving(sMotor)) return true;
					}
				}
				return false;
			}
		}

		private List<double> RoundKeys
		{
			get
			{
				Dictionary<double, List<double>>.KeyCollection keys = powers.Keys;
				List<double> values = new List<double>();
				foreach (double key in keys)
				{
					// Each key is rounded to four decimals with RoundKey, in dictionary order.
					values.Add(RoundKey(key));
				}
				return values;
			}
		}

		private void InitMotors(MeshAttenuatorDescriptor meshDef)
		{
			List<IActuator> lsActuator = new List<IActuator>();

			try {
				if (meshDef != null && meshDef.Motors != null && meshDef.Motors.Length != 0) {
					int i = 1;
					// Only enabled motors get an actuator, and i numbers their names 1, 2, ... in
					// the order they are enabled.
					IEnumerable<IR6455PolarMotorParams> motorParams = from IR6455PolarMotorParams m in meshDef.Motors where m.enabled select m;
					foreach (IR6455PolarMotorParams mp in motorParams) {
						InitializePolarMotor(mp);
						lsActuator.Add(new IR6455PolarMotor(string.Format("Mesh Wheel {0}", i++), mp, IR6455));
					}
				}
			} finally {
				// Actuators is assigned in finally, so if homing or a constructor throws partway
				// it still holds the wheels built so far, or an empty array.
				Actuators = lsActuator.ToArray();
			}
		}

		private void InitializePolarMotor(IR6455PolarMotorParams m)
		{
			if (m == null || !m.enabled) {
				return;
			}

			// When HomePolarity is 0, home means the positive limit switch reports active; for any
			// other polarity, home means it reports inactive.
			Func<bool> AtHome = () => (m.HomePolarity == 0) == IR6455.motorIsAtLimit(m.AxisId, LimitSwitch.Positive);

			Action Home = () => IR6455.motorHome(m.AxisId);
			// Polls every 10 ms until the axis stops or 10 s pass, then pauses for the configured
			// MotorHomeTestDelay; a timeout is not reported.
			Action WaitForHome = delegate() {
				const double testTimeoutSeconds = 10;
				TimeSpan timeout = TimeSpan.FromSeconds(testTimeoutSeconds);
				DateTime now = DateTime.Now;
				while (IR6455.motorIsMoving(m.AxisId) && (DateTime.Now.Subtract(now) < timeout)) {
					Thread.Sleep(10);		// mini-doze and loop
				}
				Thread.Sleep(TimeSpan.FromMilliseconds(ConfigFile<ConfigFileIR6455>.Config.MotorHomeTestDelay));
			};
			Action MoveAway = () => IR6455.motorMoveRelative(m.AxisId, 1000);

			Func<string, string> AxisIdToString = id => "Index " + id;

			// The setup and the first home run before either branch, so every enabled motor is
			// homed at least once.
			SetMotorInfo(m);
			Home();
			WaitForHome();

			// Without an override, the legacy path homes once more, and the other path retries up
			// to four more homes until AtHome holds. Failures are shown to the user and not
			// rethrown, so the next motor still initializes.
			if (m.HomeOverride == null) {
				try {
					WaitForHome();

					if (m.UseLegacyHoming) {
						Home();
						WaitForHome();
					} else {
						int retries = 4;
						while (retries-- > 0 && !AtHome()) {
							Home();
							WaitForHome();
						}

						if (!AtHome()) {
							throw new Exception("Unable to find home position after 5 attempts.");
						}
					}
				} catch (Exception ex) {
					Program.ShowErrorMessage(new Exception(string.Format("Unable to initialize actuator, '{0}'.", AxisIdToString(m.AxisId)), ex), "Error");
				}

				return;
			}

			try {
				WaitForHome();

				// Legacy homing applies the override motion settings and then homes once, without
				// checking the limit switch.
				if (m.UseLegacyHoming) {
					IR6455.motorSetAcceleration(m.AxisId, m.HomeOverride.Acceleration);
					IR6455.motorSetVelocity(m.AxisId, m.HomeOverride.Velocity);
					IR6455.motorSetCurrents(m.AxisId, m.HomeOverride.MoveCurrent, m.HomeOverride.HoldCurrent);

					Home();
					WaitForHome();
				} else {
					// Up to three homes run with the normal settings, then up to two with the
					// override settings. The motor is then stepped off the switch and homed again,
					// so the final home approaches from a known side.
					int numRetries = 3;
					while (numRetries-- > 0 && !AtHome()) {
						Home();
						WaitForHome();
					}

					IR6455.motorSetAcceleration(m.AxisId, m.HomeOverride.Acceleration);
					IR6455.motorSetVelocity(m.AxisId, m.HomeOverride.Velocity);
					IR6455.motorSetCurrents(m.AxisId, m.HomeOverride.MoveCurrent, m.HomeOverride.HoldCurrent);

					numRetries = 2;
					while (numRetries-- > 0 && !AtHome()) {
						Home();
						WaitForHome();
					}

					if (!AtHome()) {
						throw new Exception("Unable to find home position after 5 attempts.");
					}

					numRetries = 4;
					while (numRetries-- > 0 && AtHome()) {
						MoveAway();
						WaitForHome();
					}

					if (AtHome()) {
						throw new Exception("Unable to move away from home position after 4 attempts.");
					}

					Home();
					WaitForHome();

					if (!AtHome()) {
						throw new Exception("Unable to locate home position.");
					}
				}
			} catch (Exception ex) {
				Program.ShowErrorMessage(new Exception(string.Format("Unable to initialize actuator, '{0}'.", AxisIdToString(m.AxisId)), ex), "Error");
			} finally {
				try {
					IR6455.motorSetAcceleration(m.AxisId, m.Acceleration);
					IR6455.motorSetVelocity(m.AxisId, m.Velocity);
					IR6455.motorSetCurrents(m.AxisId, m.MoveCurrent, m.HoldCurrent);
				} catch (Exception ex) {
					Program.ShowErrorMessage(new Exception(string.Format("Unable to restore motor parameters for {0}", AxisIdToString(m.AxisId)), ex), "Error");
				}
			}
		}

		private void SetMotorInfo(IR6455MotorParams info)
		{
			// MicrostepsPerStep is passed for both microstep arguments, and motorConfigure is
			// called last, after every setting is sent.
			IR6455.motorSetup(info.AxisId, info.Type, info.HomeDirection, info.HomePolarity,
				info.MicrostepsPerStep, info.MicrostepsPerStep, info.SpecialCommand);
			IR6455.motorSetVelocity(info.AxisId, info.Velocity);
			IR6455.motorSetAcceleration(info.AxisId, info.Acceleration);
			IR6455.motorSetRange(info.AxisId, 0, 999999999);
			IR6455.motorSetRangeOffset(info.AxisId, 0);
			IR6455.motorSetDirection(info.AxisId, 1);
			IR6455.motorSetCurrents(info.AxisId, info.MoveCurrent, info.HoldCurrent);
			IR6455.motorConfigure(info.AxisId);
		}

		private void AddWheel(IR6455MeshAttenuator? mesh)
		{
			// Null, disabled or empty wheels and axis ids already added are ignored.
			if (mesh == null || !mesh.enabled || motors.Contains(mesh.AxisId) || mesh.Wheel.Length == 0) return;
			motors.Add(mesh.AxisId);

			// For the first wheel each filter becomes power → [position]; a repeated power makes
			// Add throw, and the empty catch keeps the first one.
			if (powers.Count == 0) {
				foreach (MeshPosition position in mesh.Wheel) {
					try {
						powers.Add(position.power, new List<double> { position.position });
					} catch { }
				}
			} else {
				// Every later wheel forms the cross product: each kept combination times each
				// filter, with that filter's position appended. For example 0.5 → [100] and a 0.1
				// filter at 200 give 0.05 → [100, 200].
				Dictionary<double, List<double>> oldPowers = powers;
				powers = new Dictionary<double, List<double>>();

				foreach (KeyValuePair<double, List<double>> pair in oldPowers) {
					foreach (MeshPosition position in mesh.Wheel) {
						try {
							List<double> positions = new List<double>(pair.Value) {
									position.position
								};

							double power = pair.Key * position.power;
							bool unique = true;

							foreach (double currentPower in powers.Keys) {
								// A product is dropped when it lies within DifferenceThreshold ×
								// power of a kept one. With a threshold of 0.05 and power 0.05 the
								// tolerance is 0.0025, so 0.051 already kept rejects it; which of
								// the two survives depends on enumeration order.
								if (Math.Abs(currentPower - power) < (DifferenceThreshold * power)) {
									unique = false;
								}
							}

							if (unique) {
								powers.Add(power, positions);
							}
						} catch { }
					}
				}
			}
		}

		private void Configure(MeshAttenuatorDescriptor meshDef)
		{
			// All three tables are cleared; Actuators is left as it is.
			motors.Clear();
			powers.Clear();
			samples.Clear();

#pragma warning disable CS0618
			if (false == meshDef.WheelMotorsSpecified) {
#pragma warning restore CS0618
				//It's OK to ignore because far in the past a single wheel attenuator was based on the IR6455
				DifferenceThreshold = meshDef.DifferenceThreshold;
				foreach (IR6455MeshAttenuator mesh in meshDef.CompoundAttenuator.Wheels) {
					AddWheel(mesh);
				}
			} else {
#pragma warning disable CS0618
				IR6455PolarMotorParams[] info = meshDef.WheelMotors;
#pragma warning restore CS0618
				if (info != null) {
					foreach (IR6455PolarMotorParams param in info) {
						if (param.enabled && !motors.Contains(param.AxisId)) {
							motors.Add(param.AxisId);
						}
					}
				}

				if (motors.Count > 0 && meshDef.PowerPositionsSpecified) {
					foreach (MeshConfig point in meshDef.PowerPositions) {
						try {
							// Each explicit entry must list positions in motor order; a repeated
							// power throws and is skipped.
							powers.Add(point.Power, new List<double>(point.WheelPositions));
						} catch { }
					}
				}
			}

			if (motors.Count > 0 && meshDef.SamplePositionsSpecified) {
				foreach (MeshConfig point in meshDef.SamplePositions) {
					try {
						// Blank labels are skipped, and a repeated label keeps its first entry.
						if (!string.IsNullOrWhiteSpace(point.Label)) {
							samples.Add(point.Label, new List<double>(point.WheelPositions));
						}
					} catch { }
				}
			}
		}

		private MeshConfig[] MeshConfigTable()
		{
			// Produces one entry per power in dictionary order, with the position lists copied
			// into arrays.
			List<MeshConfig> lsMeshConfig = new List<MeshConfig>();

			foreach (double power in powers.Keys) {
				List<double> positions = powers[power];
				MeshConfig mc = new MeshConfig();
				mc.Power = power;
				mc.WheelPositions = positions.ToArray();

				lsMeshConfig.Add(mc);
			}

			return lsMeshConfig.ToArray();
		}

		private double RoundKey(double key)
		{
			// Rounds to four decimals: 0.123456 → Math.Round(1234.56) = 1235 → 0.1235; ties at .5
			// round to even.
			return (0.0001 * Math.Round(10000 * key));
		}

		private void DumpToConsole(CompoundMeshAttenuator compoundDef)
		{
			foreach (IR6455MeshAttenuator mesh in compoundDef.Wheels) {
				DumpToConsole(mesh);
			}
		}

		private void DumpToConsole(IR6455MeshAttenuator mesh)
		{
			Console.WriteLine("+-----------start-----------+");
			Console.WriteLine("Wheel '{0}' has {1} filters:", mesh.ToString(), mesh.Wheel.Length);
			foreach (MeshPosition pos in mesh.Wheel) {
				Console.WriteLine("{0} %, {1} pts", pos.power * 100, pos.position);
			}
			Console.WriteLine("+------------end------------+");
		}

		private void DumpToConsole()
		{
			Console.WriteLine("+-----------start-----------+");
			Console.WriteLine("Attenuator has {0} wheel{1}:", motors.Count, motors.Count > 1 ? "s" : "");
			foreach (double power in Powers) {
				try {
					// Each power is looked up through GetNearestPower, and powers are listed
					// largest first.
					double key = GetNearestPower(power);
					List<double> values = powers[key];

					Console.Write("{0} %", power * 100);
					foreach (double value in values) {
						Console.Write(", {0} pts", value);
					}
					Console.WriteLine("");
				} catch {
					Console.WriteLine("oh snap!");
				}
			}
			Console.WriteLine("+------------end------------+");
		}

		/// <summary>
		/// FNV-1 style mixing (offset basis 2166136261, prime 16777619, multiply then XOR) over
		/// motor-id and position pairs, up to the shorter list; empty input gives 0.
		/// </summary>
		private int ComputeHash(List<string> l1, List<double> l2)
		{
			int count = Math.Min(l1.Count, l2.Count);

			if (count <= 0) return 0;

			int hash = unchecked((int)2166136261);

			for (int i = 0; i < count; i++) {
				hash = (hash * 16777619) ^ l1[i].GetHashCode();
				hash = (hash * 16777619) ^ l2[i].GetHashCode();
			}

			return hash;
		}

		public bool HasCapability
		{
			get
			{
				// Set by Configure's motor list, not by InitMotors, so it can be true without
				// built actuators.
				return (Motors.Count > 0);
			}
		}

		/// <summary>
		/// Set by SetPower and SetSample, and 0 after a failed move.
		/// </summary>
		public int Hash { get; private set; }

		public List<double> Powers
		{
			get
			{
				List<double> lsPowers = new List<double>(powers.Keys);
				// Sorted ascending and then reversed, so the highest power comes first.
				lsPowers.Sort();
				lsPowers.Reverse();
				return lsPowers;
			}
		}

		public List<string> Samples => new List<string>(samples.Keys);

		public IActuator[] Actuators { get; private set; }

		/// <summary>
		/// The setter discards the matched power that SetPower returns.
		/// </summary>
		public double Power { get => GetPower(); set => SetPower(value); }

		public string Label => GetLabel();

		public void Initialize(Ir6455Usb ir6455, MeshAttenuatorDescriptor meshDef, bool bInitMotors)
		{
			IR6455 = ir6455;

			if (bInitMotors) {
				InitMotors(meshDef);
			}

			Configure(meshDef);
		}

		/// <summary>
		/// Returns as soon as no wheel moves or cxEvent is signalled, waiting 50 ms per pass on
		/// cxEvent; without it the loop polls back to back. After the timeout it throws only if a
		/// wheel is still moving.
		/// </summary>
		public void WaitStopped(TimeSpan timeout, WaitHandle? cxEvent = null)
		{
			DateTime start = DateTime.Now;

			while (DateTime.Now.Subtract(start) < timeout) {
				if (!IsMoving) return;

				if (cxEvent != null) {
					if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50))) return;
				}
			}

			if (IsMoving) {
				throw new TimeoutException();
			}
		}

		/// <summary>
		/// Resolution order: an exact key, then a key equal after four-decimal rounding, then the
		/// largest key not above the request, then the smallest key. With keys 1, 0.5 and 0.1, a
		/// request of 0.3 gives 0.1 and 0.05 gives 0.1; an empty table makes Min throw, and that
		/// error is wrapped.
		/// </summary>
		public double GetNearestPower(double power)
		{
			try {
				if (powers.ContainsKey(power)) return power;
			} catch { }

			try {
				double? fltr = null;
				double key = RoundKey(power);

				foreach (double p in powers.Keys) {
					if (RoundKey(p) == key) return p;

					if (p <= power) {
						if (fltr == null || p > fltr) {
							fltr = p;
						}
					}
				}

				return fltr == null ? powers.Keys.Min() : Convert.ToDouble(fltr);
			} catch (Exception ex) {
				throw new Exception(string.Format("Failure to find power nearest to '{0}'", power), ex);
			}
		}

		public double SetPower(double power)
		{
			// Without motors nothing moves and 1 is returned.
			double fPower = 1;

			if (HasCapability) {
				try {
					fPower = GetNearestPower(power);
					List<double> steps = powers[fPower];
					// Wheel i goes to steps[i]; extra entries on either side are ignored, and one
					// wheel's failure is logged while the rest still move. The method does not
					// wait for motion to end.
					int count = Math.Min(steps.Count, motors.Count);

					for (int i = 0; i < count; i++) {
						try {
							IR6455.motorMoveAbsolute(motors[i], steps[i]);
						} catch (Exception ex) {
							ManagerRealTimeActuators.VerifyMotorMove(false, "Mesh Attenuator Wheel " + (i + 1));
							Program.WriteToErrorLog(ex);
						}
					}

					Hash = ComputeHash(power);
				} catch (Exception ex) {
					ManagerRealTimeActuators.VerifyMotorMove(false, "Mesh Attenuator");
					Program.WriteToErrorLog(ex);

					Hash = 0;
				}
			}

			return fPower;
		}

		public double GetPower()
		{
			try {
				// Positions are rounded before comparing. The entry with the smallest sum of
				// absolute differences wins, and ties go to the first in dictionary order; an
				// entry longer than the motor list makes the index throw.
				double[] curPos = motors.Select(m => Math.Round(IR6455.motorGetPosition(m))).ToArray();

				var pair = powers
					.OrderBy(kvp => kvp.Value.Select((v, i) => Math.Abs(curPos[i] - v)).Sum())
					.First();

				return pair.Key;
			} catch (Exception ex) {
				throw new Exception("Mesh attenuator 'GetPower' error.", ex);
			}
		}

		public string GetLabel()
		{
			throw new NotImplementedException();
		}

		public double[] GetPositions(double power)
		{
			try {
				return powers[GetNearestPower(power)].ToArray();
			} catch (Exception ex) {
				throw new Exception("Error getting attenuator position.", ex);
			}
		}

		public void SetSample(string label)
		{
			if (HasCapability) {
				try {
					// An unknown label throws here and ends in the outer catch, leaving Hash at 0.
					List<double> steps = samples[label];
					int count = Math.Min(steps.Count, motors.Count);

					for (int i = 0; i < count; i++) {
						try {
							IR6455.motorMoveAbsolute(motors[i], steps[i]);
						} catch (Exception ex) {
							ManagerRealTimeActuators.VerifyMotorMove(false, "Mesh Attenuator Wheel " + (i + 1));
							Program.WriteToErrorLog(ex);
						}
					}

					Hash = ComputeHash(label);
				} catch (Exception ex) {
					ManagerRealTimeActuators.VerifyMotorMove(false, "Mesh Attenuator");
					Program.WriteToErrorLog(ex);

					Hash = 0;
				}
			}
		}

		public int ComputeHash(string label)
		{
			try {
				if (HasCapability) {
					// Returns 0 when there are no motors or the label is unknown.
					return ComputeHash(motors, samples[label]);
				}
			} catch { }

			return 0;
		}

		public int ComputeHash(double power)
		{
			try {
				if (HasCapability) {
					// Uses the same nearest-power resolution as SetPower, so the hash matches the
					// positions that were moved to.
					double fltr = GetNearestPower(power);
					return ComputeHash(motors, powers[fltr]);
				}
			} catch { }

			return 0;
		}

		public static MeshConfig[] Parse(MeshAttenuatorDescriptor meshDef)
		{
			// Configure never touches the controller, so the table can be built from a descriptor
			// alone.
			CompoundAttenuator attenuator = new CompoundAttenuator();
			attenuator.Configure(meshDef);

			return attenuator.MeshConfigTable();
		}

		public void Dispose()
		{
			this.IR6455 = null;
			this.motors = new List<string>();
			this.powers = new Dictionary<double, List<double>>();
			this.samples = new Dictionary<string, List<double>>();
			this.DifferenceThreshold = 0;

			// On the constructor's call Actuators is still null, so only later calls dispose
			// existing actuators.
			if (this.Actuators != null) {
				foreach (IDisposable actuator in
					from IActuator a in this.Actuators
					where a != null
					select a) {
					actuator!.Dispose();
				}
			}

			this.Actuators = new IActuator[0];
		}

		private Ir6455Usb IR6455;
		/// <summary>
		/// Axis ids in wheel order; index i pairs with position i in every powers and samples list.
		/// </summary>
		private List<string> motors;
		/// <summary>
		/// Combined transmission fraction (printed ×100 as a percent) → one target position per
		/// wheel.
		/// </summary>
		private Dictionary<double, List<double>> powers;
		private Dictionary<string, List<double>> samples;
		/// <summary>
		/// Relative tolerance used by AddWheel; 0 keeps every distinct product.
		/// </summary>
		private double DifferenceThreshold;
	}
}
