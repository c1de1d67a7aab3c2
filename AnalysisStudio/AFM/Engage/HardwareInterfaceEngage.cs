/*
 * Provides the shared engage sequence and the controller helpers that each engage mode uses.
 * Engage runs an optional hardware fast approach and then the mode-specific FinalEngage, and a
 * signalled cancel handle stops it between steps. The fast approach first snapshots the AC drive
 * settings. It then backs the stage off and switches to tapping drive if needed, and lets the
 * controller run its fast-engage loop. The drive settings are restored in a finally block even on
 * failure. The public fields hold tuning values that subclasses read during their final approach.
 */
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using AnalysisStudio.Actuators;
using AnalysisStudio.Force;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AnalysisStudio.AFM.Engage
{
	internal abstract class HardwareInterfaceEngage
	{
		/// <summary>
		/// Snapshot of the controller's AFM mode and AC drive state; Pull and Push copy the same
		/// ten values in opposite directions.
		/// </summary>
		private class DriveSettings
		{
			private AFMMode mode;

			private HardwareInterfaceAFM.AC_Drive_Mode ACDriveMode;

			private bool DriveACEnabled;

			private bool AuxDriveACEnabled;

			private double DriveFrequency;

			private double DriveFrequency2;

			private double AuxDriveFrequency;

			private double DriveAmplitude;

			private double DriveAmplitude2;

			private double AuxDriveAmplitude;

			public void Pull(HardwareInterfaceAFM obj)
			{
				this.mode = obj.AFMMode;
				this.ACDriveMode = obj.ACDriveMode;
				this.DriveACEnabled = obj.DriveACEnabled;
				this.AuxDriveACEnabled = obj.AuxDriveACEnabled;
				this.DriveFrequency = obj.DriveFrequency;
				this.DriveFrequency2 = obj.DriveFrequency2;
				this.AuxDriveFrequency = obj.AuxDriveFrequency;
				this.DriveAmplitude = obj.DriveAmplitude;
				this.DriveAmplitude2 = obj.DriveAmplitude2;
				this.AuxDriveAmplitude = obj.AuxDriveAmplitude;
			}

			public void Push(HardwareInterfaceAFM obj)
			{
				obj.AFMMode = this.mode;
				obj.ACDriveMode = this.ACDriveMode;
				obj.DriveACEnabled = this.DriveACEnabled;
				obj.AuxDriveACEnabled = this.AuxDriveACEnabled;
				obj.DriveFrequency = this.DriveFrequency;
				obj.DriveFrequency2 = this.DriveFrequency2;
				obj.AuxDriveFrequency = this.AuxDriveFrequency;
				obj.DriveAmplitude = this.DriveAmplitude;
				obj.DriveAmplitude2 = this.DriveAmplitude2;
				obj.AuxDriveAmplitude = this.AuxDriveAmplitude;
			}
		}

		protected DirectorOfRealtimeManagement rtDirector;

		protected ManagerRealTimeAFM m_rtManager;

		public double m_setpoint;

		public double m_stepSizeVolts;

		public double m_zRangeMin;

		public double m_zRangeMax;

		public double m_iGain = 1.0;

		public double m_pGain = 1.0;

		/// <summary>
		/// Added to the deflection measured at the trigger voltage to form the contact setpoint.
		/// </summary>
		public double m_setpointStartDelta = 2.0;

		public double m_acSetpoint = 0.8;

		public double m_acSetpointDelta = 0.02;

		public double m_acMinSetpoint = 0.3;

		public double m_acTestThreshold = 100.0;

		public double m_minACAmp = 0.1;

		/// <summary>
		/// Used both as the piezo voltage before approach and as the height that ends the stepping
		/// loop.
		/// </summary>
		public double m_triggerThreshold = 6.0;

		public double m_stepSize = 2.0;

		/// <summary>
		/// Milliseconds waited after the approach loop.
		/// </summary>
		public double m_settleTime = 2000.0;

		public double m_withdrawHeight = 1000.0;

		public double m_withdrawSpeed = 2000.0;

		public double m_restoreSpeed = 100.0;

		/// <summary>
		/// Relative Z move after stepping, also passed to the controller's fast engage.
		/// </summary>
		public double m_zBacklashAdjust = 5.0;

		public double m_minSum = 0.5;

		public bool m_minSumEnabled = true;

		public bool FastEngageEnable;

		public double FastEngageVelocity = 100.0;

		public double FastEngageThresholdDelta = 0.1;

		public double FastEngageBackupHeight = 5.0;

		public double FastEngageSampleRate = 1000.0;

		protected HardwareInterfaceEngage(DirectorOfRealtimeManagement rtDirector)
		{
			this.rtDirector = rtDirector;
			this.m_rtManager = this.rtDirector.AFM;
		}

		/// <summary>
		/// Any exception from FastApproach propagates, so FinalEngage is skipped; the 0.1 s wait
		/// also acts as a pause before the final stage.
		/// </summary>
		public void Engage(WaitHandle cancelEvent)
		{
			if (this.FastEngageEnable)
			{
				this.FastApproach(cancelEvent);
				if (cancelEvent.WaitOne(TimeSpan.FromSeconds(0.1)))
				{
					return;
				}
			}
			if (!cancelEvent.WaitOne(0))
			{
				this.FinalEngage(cancelEvent);
			}
		}

		public abstract void FinalEngage(WaitHandle cancelEvent);

		/// <summary>
		/// The sampled channel value is narrowed to float.
		/// </summary>
		protected float SampleDataSignal(string ds)
		{
			return (float)this.m_rtManager.Controller.SampleChannel(ds);
		}

		public virtual void SetSetpoint(double setpoint)
		{
			this.m_rtManager.Setpoint = setpoint;
		}

		public virtual void SetFeedbackMax(double maxVoltage)
		{
			this.m_rtManager.Controller.FeedbackLimitMax = maxVoltage;
		}

		/// <summary>
		/// The input, setpoint and gains are written before the loop is enabled, so it starts with
		/// the current values.
		/// </summary>
		public virtual void EnableFeedback()
		{
			this.m_rtManager.Controller.FeedbackInput = "deflection";
			this.m_rtManager.Controller.Setpoint = this.m_setpoint;
			this.m_rtManager.Controller.IGain = this.m_iGain;
			this.m_rtManager.Controller.PGain = this.m_pGain;
			this.m_rtManager.Controller.EnableFeedback();
		}

		public virtual void DisableFeedback()
		{
			this.m_rtManager.Controller.DisableFeedback();
		}

		protected virtual void FastApproach(WaitHandle cancelEvent)
		{
			object obj = this.CaptureDriveSettings();
			try
			{
				// The backup happens only for a positive height: the piezo is withdrawn first,
				// then the stage moves up at withdraw speed, polled every 5 ms.
				if (0.0 < this.FastEngageBackupHeight)
				{
					this.m_rtManager.WithdrawPiezo();
					this.m_rtManager.Stage.SetVelocityZ(this.m_withdrawSpeed);
					try
					{
						if (!this.m_rtManager.Stage.MoveRelativeZ(this.FastEngageBackupHeight))
						{
							throw new Exception("Error moving z-stage.");
						}
						while (this.m_rtManager.Stage.IsMovingZ() && !cancelEvent.WaitOne(TimeSpan.FromMilliseconds(5.0)))
						{
						}
					}
					finally
					{
						// Errors here are swallowed so they cannot replace the exception from the
						// move.
						try
						{
							this.m_rtManager.Stage.StopZ();
							this.m_rtManager.Stage.SetVelocityZ(this.m_restoreSpeed);
						}
						catch
						{
						}
					}
				}
				if (!cancelEvent.WaitOne(0))
				{
					this.m_rtManager.SetPiezoVoltage(this.m_triggerThreshold);
					this.ConfigureFastEngageDrive(cancelEvent);
					this.DoFastEngage(cancelEvent);
				}
			}
			catch (Exception ex)
			{
				try
				{
					this.m_rtManager.Stage.StopZ();
				}
				catch
				{
				}
				try
				{
					this.m_rtManager.WithdrawPiezo();
				}
				catch
				{
				}
				throw new Exception("Fast-Engage failed.", ex);
			}
			finally
			{
				try
				{
					// Runs on success, failure and cancellation; a restore error is shown on the
					// UI thread via BeginInvoke instead of being thrown, so it never masks the
					// approach's own exception.
					this.RestoreDriveSettings(obj);
				}
				catch (Exception exception)
				{
					Program.TheMainForm.BeginInvoke(new Action(delegate
					{
						Program.ShowErrorMessage(exception, "Restore Drive Error", null, "FastApproach", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\AFM\\Engage\\HardwareInterfaceEngage.cs", 207);
					}));
				}
			}
		}

		private object CaptureDriveSettings()
		{
			DriveSettings driveSettings = new DriveSettings();
			driveSettings.Pull(this.m_rtManager.Controller);
			return driveSettings;
		}

		private void RestoreDriveSettings(object obj)
		{
			DriveSettings driveSettings = obj as DriveSettings;
			if (driveSettings != null)
			{
				driveSettings.Push(this.m_rtManager.Controller);
				return;
			}
			// Only objects produced by CaptureDriveSettings are accepted.
			throw new ArgumentException("Cannot restore drive settings from unknown data type.");
		}

		/// <summary>
		/// When the controller is already in tapping mode, the drive is left as is. Otherwise it
		/// switches to single tapping drive and auto-configures from a 100 kHz, zero-phase starting
		/// guess. A failure counts only if cancel was not signalled.
		/// </summary>
		private void ConfigureFastEngageDrive(WaitHandle cancelEvent)
		{
			if (!cancelEvent.WaitOne(0) && !this.m_rtManager.IsTappingMode)
			{
				this.m_rtManager.Controller.AFMMode = AFMMode.Tapping;
				this.m_rtManager.Controller.ACDriveMode = HardwareInterfaceAFM.AC_Drive_Mode.Single;
				double frequency = 100000.0;
				double phase = 0.0;
				double num;
				if (!this.m_rtManager.AutoConfigureTappingLegacy(cancelEvent, ref frequency, ref phase, out num) && !cancelEvent.WaitOne(0))
				{
					throw new Exception("Could not configure cantilever drive.");
				}
			}
		}

		private void DoFastEngage(WaitHandle cancelEvent)
		{
			if (!cancelEvent.WaitOne(0))
			{
				IFastEngageProvider provider = this.m_rtManager.Controller as IFastEngageProvider;
				if (provider == null)
				{
					throw new Exception("Controller does not support fast-engage.");
				}
				try
				{
					// The controller gets the axis, approach velocity, the amplitude channel,
					// sample rate, threshold delta, minimum sum, backlash adjustment and withdraw
					// speed.
					provider.FastEngageStart(this.m_rtManager.Stage.AxisZ.AxisInfo.AxisId, this.FastEngageVelocity, "amplitude1", this.FastEngageSampleRate, this.FastEngageThresholdDelta, this.m_rtManager.StageConfig.SumCheck.Minimum, this.m_zBacklashAdjust, this.m_withdrawSpeed);
					// Status is polled every 0.1 s; Done returns directly, while any other status
					// except NotDone throws and is handled by the catch below.
					while (!cancelEvent.WaitOne(TimeSpan.FromSeconds(0.1)))
					{
						switch (provider.FastEngageStatus)
						{
						case EngageStatus.Done:
							return;
						case EngageStatus.NotDone:
							continue;
						case EngageStatus.SumLost:
							throw new Exception("No sum signal");
						case EngageStatus.ZLimit:
							throw new Exception("Z-limit reached");
						default:
							throw new Exception("Unexpected fast-engage status");
						}
					}
				}
				catch
				{
					try
					{
						provider.FastEngageCancel();
					}
					catch
					{
					}
					throw;
				}
				// Reached only when cancel ends the polling loop, so a cancelled engage is stopped
				// on the controller.
				provider.FastEngageCancel();
			}
		}

		/// <summary>
		/// Polls the stage every millisecond and leaves once it stops or the Seconds part of the
		/// elapsed time exceeds 5.
		/// </summary>
		protected void WaitForZMotor()
		{
			DateTime now = DateTime.Now;
			while (this.m_rtManager.Stage.IsMovingZ())
			{
				if (DateTime.Now.Subtract(now).Seconds <= 5)
				{
					Thread.Sleep(1);
					continue;
				}
				break;
			}
		}

		/// <summary>
		/// Runs one force curve from the start height and returns the Z where its first line ended.
		/// The frequency is velocity over twice the range, since the curve travels out and back; 10
		/// µm/s over 5 µm gives 1 Hz. The callback aborts acquisition when a line ends at or below
		/// start minus the range, or on any line after the first. The result stays 0 when no line
		/// arrives. All errors are rethrown wrapped.
		/// </summary>
		protected double FindForceHeightUm(double startHeightUm, double rangeUm, double velocityUmPerSec, DataChannel signalChannel, ForceLimitPolarity triggerPol, double triggerValue, WaitHandle cxEvent)
		{
			double result;
			try
			{
				ForceCurveParameters forceCurveParameters = new ForceCurveParameters
				{
					TriggerChannel = signalChannel,
					TriggerMode = ForceLimitMode.ABSOLUTE,
					TriggerPolarity = triggerPol,
					TriggerValue = triggerValue,
					ZStart = DataValue.Convert(startHeightUm, Prefix.MICRO, Prefix.NONE),
					ZRange = DataValue.Convert(rangeUm, Prefix.MICRO, Prefix.NONE),
					FreqHz = velocityUmPerSec / (2.0 * rangeUm),
					AcqChannels = new DataChannel[1]
					{
						signalChannel
					}.ToList(),
					Resolution = 200
				};
				DataChannel channel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase);
				double num = DataValue.Convert(startHeightUm - Math.Abs(rangeUm), channel.Prefix, Prefix.NONE);
				double value = 0.0;
				this.rtDirector.Force.UpdateForceLimit(forceCurveParameters.TriggerChannel, forceCurveParameters.TriggerMode, forceCurveParameters.TriggerPolarity, forceCurveParameters.TriggerValue);
				this.rtDirector.Force.CurveAcquire(forceCurveParameters.ZStart, forceCurveParameters.ZRange, forceCurveParameters.FreqHz, forceCurveParameters.AcqChannels, forceCurveParameters.Resolution, cxEvent, delegate(uint lineNumber, DataChannel acqChannel, double[] data, double lineZStart, double lineZEnd)
				{
					if (lineNumber == 0)
					{
						value = lineZEnd;
					}
					if (lineZEnd <= num || 0u < lineNumber)
					{
						this.rtDirector.Force.Abort();
					}
				}, null, null, 1);
				result = DataValue.Convert(value, Prefix.NONE, channel.Prefix);
			}
			catch (Exception innerException)
			{
				throw new Exception("Engage force-curve error.", innerException);
			}
			return result;
		}

		/// <summary>
		/// Maps voltages to heights with a sign flip through the height channel's scale and offset,
		/// takes absolute range and velocity, searches in height, then maps the result back to
		/// volts.
		/// </summary>
		protected double FindForcePiezoVolts(double startVolts, double rangeVolts, double velocityVoltsPerSec, DataChannel signalChannel, ForceLimitPolarity triggerPol, double triggerValue, WaitHandle cxEvent)
		{
			DataChannel heightChannel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase);
			Func<double, double> func = (double a) => -1.0 * heightChannel.ScaleAndOffset(a, Prefix.NONE);
			return -1.0 * heightChannel.InverseScaleAndOffset(FindForceHeightUm(func(startVolts), Math.Abs(func(rangeVolts)), Math.Abs(func(velocityVoltsPerSec)), signalChannel, triggerPol, triggerValue, cxEvent), Prefix.NONE);
		}
	}
}
