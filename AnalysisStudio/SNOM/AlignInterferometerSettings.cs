/*
 * Lets the user choose which data channels feed the interferogram, strip chart and meter displays,
 * and edit the reference mirror sweep parameters through one parameter panel per supported motor
 * scale. LoadRTDirector must run first: it fills the channel boxes from the data channel config,
 * builds a ControlInterferogramParams for each supported scale, shows the panel of the current
 * scale and initializes each panel from its actuator. LoadRTEvents and UnloadRTEvents attach and
 * detach the config, enable/disable and motor scale handlers. Panel updates are raised again as
 * this form's own events, and a sweep rate change is also pushed to the motor on a thread pool
 * thread. Settings are saved to the SNOM config file, and restoring reads the config first and the
 * registry only as a fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using static Lorvovia.Config.ConfigFileSNOM;
using Lorvovia.Utilities;
using AnalysisStudio.Actuators;

namespace AnalysisStudio.SNOM
{
	public partial class AlignInterferometerSettings : Form, IRealtimeComponent, IRegistryPersistence
	{
		#region Init

		/// <summary>
		/// Set only by LoadRTDirector. While it is null, the stage properties return null or
		/// Inactive and LoadRTEvents skips the director subscriptions.
		/// </summary>
		private DirectorOfRealtimeManagement rtDirector;
		/// <summary>
		/// True only while the motor-reported velocity is written back into the panel, so
		/// InterferogramParameter_SweepRateUpdated returns early instead of sending that value to
		/// the motor again.
		/// </summary>
		private bool suspendUpdate = false;

		public AlignInterferometerSettings()
		{
			InitializeComponent();
			// Creating the handle here lets InvokeRequired and Invoke in the layout methods reach
			// the UI thread even before the form is first shown.
			CreateHandle();
		}

		#endregion

		#region State

		/// <summary>
		/// Order is 4 interferogram boxes, then 4 strip chart boxes, then the meter box (9 in
		/// total). The registry fallback reads Channel0..Channel8 by this index, so reordering
		/// changes which stored value each box gets. A new list is built on every access.
		/// </summary>
		private List<ComboBox> cbChannel => cbInterferogramChannel.Concat(cbStripChartChannel.Concat(cbMeter)).ToList();

		private List<ComboBox> cbInterferogramChannel => new List<ComboBox>
		{
			cbInterferogramChannel1,
			cbInterferogramChannel2,
			cbInterferogramChannel3,
			cbInterferogramChannel4
		};

		private List<ComboBox> cbStripChartChannel => new List<ComboBox>
		{
			cbStripChartChannel1,
			cbStripChartChannel2,
			cbStripChartChannel3,
			cbStripChartChannel4
		};

		private List<ComboBox> cbMeter => new List<ComboBox>
		{
			cbMeterChannel1
		};

		private ReferenceMirrorMotorManager ReferenceMirrorMotorManager
		{
			get
			{
				if (rtDirector != null && rtDirector.Actuators != null)
					return rtDirector.Actuators.ReferenceMirrorMotorManager;
				return null;
			}
		}

		private ReferenceMirrorMotorScale ReferenceMirrorMotorScale
		{
			get
			{
				var scale = ReferenceMirrorMotorScale.Inactive;
				var arm = ReferenceMirrorMotorManager;
				if (arm != null)
					scale = arm.CurrentMode;
				return scale;
			}
		}

		/// <summary>
		/// Boxes whose selection is not a DataChannel, such as the designer's plain "Disabled"
		/// string, are skipped, and disabled channels are dropped. Distinct collapses repeats, so
		/// the same channel picked in boxes 1 and 3 appears once.
		/// </summary>
		public DataChannel[] InterferogramChannels => cbInterferogramChannel
																						.Where(c => c.SelectedItem is DataChannel)
																						.Select(c => c.SelectedItem as DataChannel)
																						.Where(c => c.IsDisabled == false)
																						.Distinct()
																						.ToArray();

		public DataChannel[] StripChartChannels => cbStripChartChannel
																						.Where(c => c.SelectedItem is DataChannel)
																						.Select(c => c.SelectedItem as DataChannel)
																						.Where(c => c.IsDisabled == false)
																						.Distinct()
																						.ToArray();

		/// <summary>
		/// Falls back to DisabledChannel, so callers never see null.
		/// </summary>
		public DataChannel MeterChannel => (cbMeterChannel1.SelectedItem as DataChannel) ?? DataChannel.DisabledChannel;

		public DataTextBox MeterRange => tbSignalMeterRange;

		/// <summary>
		/// These sweep values come from the panel of the current motor scale and are null when
		/// there is no director or that scale has no panel.
		/// </summary>
		public DataValue SweepStart => GetControlInterferogramParams(ReferenceMirrorMotorScale)?.Start;

		public DataValue SweepEnd => GetControlInterferogramParams(ReferenceMirrorMotorScale)?.End;

		public DataValue SweepRate => GetControlInterferogramParams(ReferenceMirrorMotorScale)?.SweepRate;

		public DataValue SweepDataRate => GetControlInterferogramParams(ReferenceMirrorMotorScale)?.DataRate;

		/// <summary>
		/// Keyed by motor scale and filled by InitializeInterferogramStageParamControls.
		/// Dictionary.Add throws on a key it already holds, so it is filled once per director load.
		/// </summary>
		private Dictionary<ReferenceMirrorMotorScale, ControlInterferogramParams> m_dictInterfParams = new Dictionary<ReferenceMirrorMotorScale, ControlInterferogramParams>();

		/// <summary>
		/// True only when the current actuator implements IDistanceSync.
		/// </summary>
		public bool PosSyncEnabled => ReferenceMirrorMotorManager?.Actuator is IDistanceSync; 

		/// <summary>
		/// Reads 0 when the current scale has no panel.
		/// </summary>
		public double PosSyncDistance => GetControlInterferogramParams(ReferenceMirrorMotorScale)?.DistanceSyncValue ?? 0;

		#endregion

		#region Events

		public event EventHandler InterferogramChannelChanged;
		public event EventHandler StripChartChannelChanged;
		public event EventHandler MeterChannelChanged;

		public event EventHandler ReferenceStageChanged;

		public event ValueUpdatedHandler SweepStartValueChanged;
		public event ValueUpdatedHandler SweepEndValueChanged;
		public event ValueUpdatedHandler SweepRateValueChanged;
		public event ValueUpdatedHandler DataRateValueChanged;

		public event ValueUpdatedHandler PosSyncDistanceValueChanged;

		public event EventHandler<EventArgs> AbortRequested;

		#endregion

		#region Event Handlers (Local)

		private void buttonClose_Click(object sender, EventArgs e)
		{
			try
			{
				Hide();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}

		/// <summary>
		/// Only raises the event. The form itself stops nothing.
		/// </summary>
		private void buttonAbort_Click(object sender, EventArgs e)
		{
			AbortRequested?.Invoke(this, new EventArgs());
		}

		private void cbChannel_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// All nine boxes share this handler. Reference membership in the freshly built
				// lists decides which events fire.
				if (cbInterferogramChannel.Contains(sender))
					InterferogramChannelChanged?.Invoke(sender, e);
				if (cbStripChartChannel.Contains(sender))
					StripChartChannelChanged?.Invoke(sender, e);
				if (cbMeter.Contains(sender))
				{
					MeterChannelChanged?.Invoke(sender, e);

					// A disabled meter channel greys out the range box. Otherwise the box takes
					// the channel's metric and prefix and then gets its old number back, so 10
					// stays 10 in the new unit.
					var channel = MeterChannel;
					if (channel.IsDisabled)
						tbSignalMeterRange.Enabled = false;
					else
					{
						tbSignalMeterRange.Enabled = true;

						// Update the metrics on the data value but keep the current value.
						double value = tbSignalMeterRange.Value;
						tbSignalMeterRange.Metric = channel.Metric;
						tbSignalMeterRange.Prefix = channel.Prefix;
						tbSignalMeterRange.Value = value;
					}
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}

		}

		#endregion

		#region Methods (Local)

		private void UpdateChannelOptions()
		{
			foreach (var cb in cbChannel)
			{
				// Clear drops the current selection, and callers re-select afterwards. Index 0 is
				// always the Disabled entry, which the fallbacks in SetCBText and
				// Config_DataChannelsChanged rely on.
				cb.BeginUpdate();
				try
				{
					cb.Items.Clear();							// remove all items
					cb.Items.Add(DataChannel.DisabledChannel);		// add 'Disabled' option
					cb.Items.AddRange(Lorvovia.Config.ConfigFile<ConfigFileDataChannels>.Config.Channels.ToArray());  // fill list with channel options	
				}
				finally
				{
					cb.EndUpdate();
				}
			}
		}

		private void LoadStageParameters()
		{
			try
			{
				// The exception is caught below and shown as a message, so a missing actuator
				// leaves the panels uninitialized.
				var arm = ReferenceMirrorMotorManager;
				if (arm == null)
					throw new Exception("No reference mirror actuator is defined.");

				// Setup parameters for all of the motor scales.
				foreach (var scale in arm.SupportedModes)
				{
					// Each panel is initialized with the actuator of its own scale. Scales without
					// a panel are skipped.
					var actuator = arm.GetActuator(scale);
					var cip = GetControlInterferogramParams(scale);
					if (cip != null)
					{
						cip.Init(actuator);
					}
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error Loading SNOM Settings");
			}
		}

		/// <summary>
		/// Get the Control Interferogram Params if it exists.
		/// </summary>
		private ControlInterferogramParams GetControlInterferogramParams(ReferenceMirrorMotorScale mode)
		{
			if (m_dictInterfParams != null && m_dictInterfParams.ContainsKey(mode))
				return m_dictInterfParams[mode];
			else
				return null;
		}

		private void InitializeInterferogramStageParamControls()
		{
			// Controls are created and added below, so the work is marshalled onto the UI thread.
			if (InvokeRequired)
			{
				Invoke(new Action(() => { InitializeInterferogramStageParamControls(); }));
				return;
			}

			var arm = ReferenceMirrorMotorManager;
			if (arm != null)
			{
				// Only initialize controls for supported modes.
				foreach (var scale in arm.SupportedModes)
				{
					// For IDistanceSync actuators the panel computes the sweep rate. For all
					// others it computes the sweep data.
					var cip = new ControlInterferogramParams();
					m_dictInterfParams.Add(scale, cip);

					cip.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					cip.Dock = DockStyle.Fill;
					cip.Mode = (arm.GetActuator(scale) is IDistanceSync)
						? ControlInterferogramParams.ParameterMode.AutoCalculateSweepRate
						: ControlInterferogramParams.ParameterMode.AutoCalculateSweepData;

					cip.StartValueUpdated += InterferogramParameter_StartValueUpdated;
					cip.EndValueUpdated += InterferogramParameter_EndValueUpdated;
					cip.SweepRateUpdated += InterferogramParameter_SweepRateUpdated;
					cip.DataRateUpdated += InterferogramParameter_DataRateUpdated;

					cip.DistanceSyncUpdated += InterferogramParameter_DistanceSyncUpdated;
				}
			}
		}

		private void UpdateInterferogramStageParamControlLayouts()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(() => { UpdateInterferogramStageParamControlLayouts(); }));
				return;
			}

			var arm = ReferenceMirrorMotorManager;
			var scale = ReferenceMirrorMotorScale.Inactive;
			if (arm != null)
				scale = arm.CurrentMode;

			// The panel is swapped only if one exists for the scale. For a scale with no panel,
			// such as Inactive, the previous panel stays shown.
			var cip = GetControlInterferogramParams(scale);
			if (cip != null)
			{
				gbInterferogram.Controls.Clear();
				gbInterferogram.Controls.Add(cip);
			}

		}

		private void SubscribeToRefMirrorEvents()
		{
			var arm = ReferenceMirrorMotorManager;
			if (arm != null)
			{
				arm.MotorScaleChanged += ReferenceMirrorMotorManager_MotorScaleChanged;
			}
		}

		private void UnsubscribeFromRefMirrorEvents()
		{
			var arm = ReferenceMirrorMotorManager;
			if (arm != null)
			{
				arm.MotorScaleChanged -= ReferenceMirrorMotorManager_MotorScaleChanged;
			}

		}

		#endregion

		#region Event Handlers (External)

		private void InterferogramParameter_StartValueUpdated()
		{
			SweepStartValueChanged?.Invoke();
		}

		private void InterferogramParameter_EndValueUpdated()
		{
			SweepEndValueChanged?.Invoke();
		}
		private void InterferogramParameter_SweepRateUpdated()
		{
			try
			{
				var cip = GetControlInterferogramParams(ReferenceMirrorMotorScale);
				// Returning here exits the whole handler, so SweepRateValueChanged is not raised
				// in these cases, including the write-back while suspendUpdate is set.
				if (cip == null || DesignMode || suspendUpdate || rtDirector == null || rtDirector.HardwareConfig == null
					|| !rtDirector.HardwareConfig.HasSNOM || !cip.IsHandleCreated)
				{
					return; // only do this code if all conditions are met.
				}

				// Set the velocity on a separate thread.
				bool ret = ThreadPool.QueueUserWorkItem((_) =>
				{
					try
					{
						// Set the motor velocity.
						IContinuousVelocity motor = null;
						if (ReferenceMirrorMotorManager != null)
							motor = ReferenceMirrorMotorManager.Actuator as IContinuousVelocity;
						if (motor != null)
						{
							double sweepRate = cip.SweepRateValue;	// pull value from state
							motor.Velocity = sweepRate;		// update hardware state
							double velocity = motor.Velocity; // get reported hardware state
							// If the hardware reports a different velocity (for example 2.5
							// requested, 2.0 reported), the reported value is posted to the
							// panel's UI thread so the display matches the motor.
							if (!velocity.Equals(sweepRate))
							{
								cip.BeginInvoke(new Action<double>((v) =>
								{
									try
									{
										if (IsDisposed || cip.IsDisposed)
											return;

										// suspend update handling to prevent an infinite update loop.
										suspendUpdate = true;
										try
										{
											cip.SweepRate.Value = v;
										}
										finally
										{
											suspendUpdate = false;
										}

									}
									catch (Exception e)
									{
										Program.ShowErrorMessage(e, "Error");
									}

								}), velocity);
							}
						}
					}
					catch (Exception e)
					{
						Program.ShowErrorMessage(e, "Error");
					}

				});
				// A false return means the work item was not queued. The exception is reported by
				// the catch below.
				if (!ret)
				{
					throw new Exception("Insufficient system resources.");
				}



			}
			catch (Exception e)
			{
				Program.ShowErrorMessage(e, "Error");
			}

			// Reached after a queue attempt or a reported error, so listeners hear of the change
			// even if the motor write has not run yet.
			SweepRateValueChanged?.Invoke();
		}
		private void InterferogramParameter_DataRateUpdated()
		{
			DataRateValueChanged?.Invoke();
		}

		private void InterferogramParameter_DistanceSyncUpdated()
		{
			PosSyncDistanceValueChanged?.Invoke();
		}

		#endregion

		#region Config Handlers

		private void Config_DataChannelsChanged()
		{
			try
			{
				// Remember the UI state for the channel options
				var cache = new Dictionary<ComboBox, string>();
				// Selections are remembered by DataSignal name because UpdateChannelOptions clears
				// every box. Any non-DataChannel selection is remembered as "Disabled".
				foreach (var cb in cbChannel)
				{
					var channel = cb.SelectedItem as DataChannel;
					cache[cb] = (channel == null) ? "Disabled" : channel.DataSignal;
				}

				UpdateChannelOptions();

				// Try to restore the UI state for the channel options
				foreach (var cb in cbChannel)
				{
					try
					{
						DataChannel channel = Lorvovia.Config.ConfigFile<ConfigFileDataChannels>.Config.Channels
								.Find(ch => ch.DataSignal == cache[cb]);
						// A channel that no longer exists in the config falls back to the Disabled
						// entry.
						cb.SelectedItem = channel ?? DataChannel.DisabledChannel;
					}
					catch
					{
						// If the lookup throws, the box drops to index 0, the Disabled entry.
						cb.SelectedIndex = 0;
					}
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}

		#endregion

		#region RTEvents Handlers

		void rtDirector_EnableControls()
		{
			// Re-enables every child control, then turns Abort off again.
			this.EnableWithChildren();
			buttonAbort.Enabled = false; // Abort is not applicable when no command is running.
		}

		void rtDirector_DisableControls(object sender, DisableControlsEventArgs e)
		{
			// Special case when the cancel button is clicked.
			if (e.Sender is UtilityAlignInterferometer)
			{
				buttonAbort.EnableWithParents();
				return;
			}

			// normal case.
			this.DisableWithChildren();
			buttonClose.EnableWithParents();

		}

		/// <summary>
		/// On a scale switch, the panel of the new scale is shown and listeners are told.
		/// </summary>
		private void ReferenceMirrorMotorManager_MotorScaleChanged(object sender, EventArgs e)
		{
			// Update layout.
			UpdateInterferogramStageParamControlLayouts();

			// Update graphs.
			ReferenceStageChanged?.Invoke(this, e);
		}
		#endregion

		#region IRealtimeComponent Implementation

		public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
		{
			// Order matters: the panels must exist before the layout picks one and before
			// LoadStageParameters initializes them from the actuators.
			this.rtDirector = rtDirector;

			UpdateChannelOptions();

			InitializeInterferogramStageParamControls();
			UpdateInterferogramStageParamControlLayouts();
			LoadStageParameters();
		}

		public void LoadRTEvents()
		{
			// The config subscription is made even without a director. UnloadRTEvents removes it
			// the same way.
			ConfigFileDataChannels.DataChannelsChanged += Config_DataChannelsChanged;

			if (rtDirector == null)
				return;
			rtDirector.EnableControls += rtDirector_EnableControls;
			rtDirector.DisableControls += rtDirector_DisableControls;

			SubscribeToRefMirrorEvents();
		}

		public void UnloadRTEvents()
		{
			ConfigFileDataChannels.DataChannelsChanged -= Config_DataChannelsChanged;

			if (rtDirector == null)
				return;
			rtDirector.EnableControls -= rtDirector_EnableControls;
			rtDirector.DisableControls -= rtDirector_DisableControls;

			UnsubscribeFromRefMirrorEvents();

		}
		#endregion

		#region IRegistryPersistence Implementation

		public void RegistrySaveState()
		{
			// Missing config sections are created first. Only the Fine and Coarse panels are
			// saved.
			InterferometerySettings interferometrySettings = null;
			if (ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings == null)
				ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings = new InterferometerySettings();
			interferometrySettings = ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings;

			if (interferometrySettings.AlignSettings == null)
				interferometrySettings.AlignSettings = new AlignToolSettings();
			var alignSettings = interferometrySettings.AlignSettings;

			var cipFine = GetControlInterferogramParams(ReferenceMirrorMotorScale.Fine);
			if (cipFine != null)
			{
				cipFine.SaveInterferogramStageSettings(alignSettings.FineStageSettings);
			}
			var cipCoarse = GetControlInterferogramParams(ReferenceMirrorMotorScale.Coarse);
			if (cipCoarse != null)
			{
				cipCoarse.SaveInterferogramStageSettings(alignSettings.CoarseStageSettings);
			}


			// Boxes are stored as display text in list order. Restoring matches that text exactly
			// against the items. biDirectional is always written as true.
			alignSettings.dataSignals = cbInterferogramChannel.Select(x => x.Text).ToArray();
			alignSettings.stripChartSignals = cbStripChartChannel.Select(x => x.Text).ToArray();
			alignSettings.meterSignals = cbMeter.Select(x => x.Text).ToArray();
			alignSettings.meterRange = new string[] { tbSignalMeterRange.Text };
			alignSettings.biDirectional = true;

			// Serialize the config file.
			try
			{
				ConfigFile<ConfigFileSNOM>.Serialize();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Configuration Save Error");
			}

		}

		public void RegistryRestoreState()
		{
			// Get Align Settings values from ConfigFile
			AlignToolSettings alignSettings = null;
			// When the config file holds AlignSettings they win and the registry is not read.
			// Otherwise the registry key is opened, and CreateSubKey creates it if it is missing.
			if (ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings != null)
				alignSettings = ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings.AlignSettings;

			// restore the scalar settings.
			if (alignSettings != null)
			{
				SetCBText(cbInterferogramChannel, alignSettings.dataSignals, "Disabled");
				SetCBText(cbStripChartChannel, alignSettings.stripChartSignals, "Disabled");
				SetCBText(cbMeter, alignSettings.meterSignals, "Disabled");
				// A missing or empty range becomes an empty string. SetTBText ignores that, so the
				// current range is kept.
				var range = (alignSettings.meterRange == null || alignSettings.meterRange.Length < 1) ? string.Empty : alignSettings.meterRange[0];
				SetTBText(tbSignalMeterRange, range);


				var cipFine = GetControlInterferogramParams(ReferenceMirrorMotorScale.Fine);
				if (cipFine != null)
				{
					cipFine.LoadInterferogramStageSettings(alignSettings.FineStageSettings);
				}
				var cipCoarse = GetControlInterferogramParams(ReferenceMirrorMotorScale.Coarse);
				if (cipCoarse != null)
				{
					cipCoarse.LoadInterferogramStageSettings(alignSettings.CoarseStageSettings);
				}

				// database is authoritative
				return;
			}

			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\SNOMControl\\Align\\Settings"))
			{
				if (key != null)
				{
					// Update the channel selections
					for (int i = 0; i < cbChannel.Count; i++)
						Program.RegGetCBText(cbChannel[i], key, string.Format("Channel{0}", i), DataChannel.DisabledChannel.DataSignal);

					// The current text is passed as the default, so a missing value leaves the box
					// unchanged.
					tbSignalMeterRange.Text = Program.RegGet(key, "SignalRange", tbSignalMeterRange.Text);
				}
			}

		}

		// Set the ComboBox text that was previously stored
		void SetCBText(IEnumerable<ComboBox> _box, IEnumerable<string> _text, string defaultValue)
		{
			// Boxes and texts are paired by position, and missing texts take the default. With 2
			// stored texts for 4 boxes, boxes 3 and 4 get "Disabled".
			var box = _box.ToArray();
			var text = _text?.ToArray();
			for (int i = 0; i < box.Length; i++)
			{
				string txt = defaultValue;
				if (text != null && text.Length > i)
					txt = text[i];

				SetCBText(box[i], txt, defaultValue);
			}

		}

		// Set the ComboBox text that was previously stored
		void SetCBText(ComboBox box, string text, string defaultValue)
		{
			// Tries the exact text, then the default, then index 0. With an empty list the index
			// stays -1, which clears the selection. Any exception is swallowed and the box is left
			// as it was.
			try
			{
				int index;
				try
				{
					index = box.FindStringExact(text);
				}
				catch
				{
					index = -1;
				}

				if (index < 0 && box.Items.Count > 0)
				{
					try
					{
						index = box.FindStringExact(defaultValue);
					}
					catch
					{
						index = -1;
					}
					if (index < 0 && box.Items.Count > 0)
						index = 0;
				}

				box.SelectedIndex = index;
			}
			catch { }
		}


		bool SetTBText(DataTextBox tb, string text)
		{
			// Blank or whitespace text returns false and leaves the box untouched.
			if (string.IsNullOrWhiteSpace(text))
				return false;

			tb.Text = text;

			return true;
		}

		// If 'text' is empty, returns 'defaultText'
		// This proc is intended to allow users to clear a registry entry
		// so that the code may choose the default value.
		string ValidateTBText(string text, string defaultText)
		{
			// Whitespace-only text counts as empty.
			if (!string.IsNullOrWhiteSpace(text))
				return text;

			return defaultText;
		}

		#endregion
	}
}
