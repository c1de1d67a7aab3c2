/*
 * Drives a laser through the SidekickSDK handle API as an IRLaserCtrl. Connecting opens a device
 * handle. Startup checks the safety status bits, arms the laser, waits for temperature and sends
 * the pulse settings, and emission is switched on and off separately. Each SDK call goes through
 * Check, which turns a non-success code into a logged exception. Emit mode, pulse rate and pulse
 * width are always sent together by ApplyPulseParams, which talks to the hardware only when
 * connected, so settings made earlier are sent at startup. Tuning starts in ASyncSetWavelength and
 * completes by polling the on-target bit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Sidekick_Control;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Daylight Solutions Sidekick laser, driven through the Daylight Sidekick SDK over USB or TCP.
    /// </summary>
    public class IRLaserCtrlDaylightSidekick : IRLaserCtrl
    {
        #region Configuration

        [Serializable]
        [XmlType(TypeName = "Sidekick")]
        public class Configuration : LaserConfig
        {
            /// <summary>
            /// Defaults apply to any element missing from the configuration. Current_mA is sent
            /// with every pulse-parameter update.
            /// </summary>
            public Configuration() : base() { }

            /// <summary>Transport to the laser head.</summary>
            [XmlElement("Comm")]
            public CommParams Comm { get; set; } = CommParams.SIDEKICK_SDK_COMM_DEFAULT;

            /// <summary>USB serial number, or "host:port" for TCP.</summary>
            [XmlElement("Address")]
            public string Address { get; set; }

            /// <summary>Laser current in mA.</summary>
            [XmlElement("Current")]
            public double Current_mA { get; set; } = 500.0;
        }

        #endregion

        /// <summary>
        /// The handle is meaningful only while m_connected is true. RunConnect sets it.
        /// </summary>
        private uint m_handle;
        private bool m_connected;
        /// <summary>
        /// Kept so the mode survives SetPulseRate and SetPulseWidth and is sent again at startup.
        /// </summary>
        private EmitMode m_emitMode = EmitMode.InternalPulse;

        public IRLaserCtrlDaylightSidekick() : base()
        {
            // These defaults are held until ApplyPulseParams sends them at startup.
            PulseRate = 100.0;
            PulseWidth = 100.0;
        }

        public override ConfigFileLaser.LaserType LaserType
        {
            get { return ConfigFileLaser.LaserType.DAYLIGHT_SIDEKICK; }
        }

        /// <summary>
        /// A missing or differently typed laser configuration yields a fresh default Configuration,
        /// so its properties can always be read.
        /// </summary>
        private Configuration Config { get { return m_fileLaserConfig.Laser as Configuration ?? new Configuration(); } }

        private void Check(uint ret, string call)
        {
            if (ret != (uint)SDKConstants.SIDEKICK_SDK_RET_SUCCESS)
            {
                // Known return codes are reported by their constant name and others by number.
                var name = Enum.IsDefined(typeof(SDKConstants), ret) ? ((SDKConstants)ret).ToString() : ret.ToString();
                throw LogAndCreateException(string.Format("Sidekick {0} failed: {1}", call, name));
            }
        }

        private bool HasStatus(StatusMask flag)
        {
            uint mask = 0;
            Check(SidekickSDK.SidekickSDK_ReadStatusMask(m_handle, ref mask), "ReadStatusMask");
            // The whole status mask is read on each call and one bit is tested. A failed read
            // throws rather than returning false.
            return (mask & (uint)flag) != 0;
        }

        private void WaitForStatus(StatusMask flag, string what, WaitHandle cxEvent = null)
        {
            // The deadline is DefaultTimeout from now. Polling runs about every 10 ms, or about 20
            // ms with a cxEvent, because WaitOne(10) is followed by Sleep(10).
            DateTime timeout = DateTime.Now + DefaultTimeout;
            while (!HasStatus(flag))
            {
                if (DateTime.Now > timeout)
                    throw LogAndCreateException(string.Format("Timeout waiting for the Sidekick {0}.", what));
                // Cancellation throws OperationCanceledException, which does not go through
                // LogAndCreateException.
                if (cxEvent != null ? cxEvent.WaitOne(10) : false)
                    throw new OperationCanceledException("Sidekick operation canceled.");
                Thread.Sleep(10);
            }
        }

        #region Connection

        protected override void RunConnect()
        {
            // Initialize runs on every connect, before Comm and Address are used to open the
            // handle.
            Check(SidekickSDK.SidekickSDK_Initialize(), "Initialize");
            uint handle = 0;
            Check(SidekickSDK.SidekickSDK_Connect((uint)Config.Comm, Config.Address, ref handle), "Connect");
            m_handle = handle;
            // The object is marked connected before the head check, so a missing head still leaves
            // the handle for Disconnect to close.
            m_connected = true;
            if (!HasStatus(StatusMask.SIDEKICK_SDK_IDX_STATUS_MASK_HEAD_INSTALLED))
                throw LogAndCreateException("No Sidekick laser head is installed.");
        }

        public override void Disconnect()
        {
            if (m_connected)
            {
                // The flag is cleared before the SDK call, so after a failed disconnect the object
                // reads as disconnected and a second call does nothing.
                m_connected = false;
                Check(SidekickSDK.SidekickSDK_Disconnect(m_handle), "Disconnect");
            }
        }

        public override bool IsConnected()
        {
            return m_connected;
        }

        public override bool TestConnection()
        {
            uint mask = 0;
            // A status read serves as the probe. Any non-success gives false instead of throwing.
            return m_connected && SidekickSDK.SidekickSDK_ReadStatusMask(m_handle, ref mask) == (uint)SDKConstants.SIDEKICK_SDK_RET_SUCCESS;
        }

        #endregion

        #region Startup / emission

        protected override void RunStartup(EventWaitHandle cxEvent = null)
        {
            // Both the interlock bit and the key-switch bit must be set before arming, and each is
            // a separate status read.
            if (!HasStatus(StatusMask.SIDEKICK_SDK_IDX_STATUS_MASK_INTERLOCK_SET) || !HasStatus(StatusMask.SIDEKICK_SDK_IDX_STATUS_MASK_KEYSWITCH_SET))
                throw LogAndCreateException("Sidekick interlock or key switch is not set.");
            Check(SidekickSDK.SidekickSDK_SetLaserArmed(m_handle, true), "SetLaserArmed");
            // Blocks until the temperature bit is set, DefaultTimeout passes or cxEvent is
            // signalled.
            WaitForStatus(StatusMask.SIDEKICK_SDK_IDX_STATUS_MASK_AT_TEMPERATURE, "TECs to reach temperature", cxEvent);
            // Pulse settings chosen while disconnected are sent here, once the laser is armed and
            // at temperature.
            ApplyPulseParams(m_emitMode, PulseRate, PulseWidth);
        }

        protected override void RunShutdown()
        {
            // Emission is turned off before the laser is disarmed.
            Check(SidekickSDK.SidekickSDK_SetEmission(m_handle, false), "SetEmission");
            Check(SidekickSDK.SidekickSDK_SetLaserArmed(m_handle, false), "SetLaserArmed");
        }

        protected override void RunStartLaser()
        {
            Check(SidekickSDK.SidekickSDK_SetEmission(m_handle, true), "SetEmission");
        }

        protected override void RunStopLaser()
        {
            Check(SidekickSDK.SidekickSDK_SetEmission(m_handle, false), "SetEmission");
        }

        #endregion

        #region Tuning

        public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
        {
            // Locking on this object keeps concurrent tune requests from interleaving.
            lock (this)
            {
                if (!m_connected)
                    throw new Exception("Not connected to Sidekick.");
                // The wavenumber is converted to hardware units and sent as a float in cm-1, and
                // dgMode and m12 are not used. The event fires once the request is accepted;
                // ASyncSetWaveLengthComplete waits for the target.
                Check(SidekickSDK.SidekickSDK_TuneTo(m_handle, (float)GetHardwareWavenumber(invCm), (uint)Units.SIDEKICK_SDK_UNITS_CM1), "TuneTo");
                FireWavelengthUpdatedEvent(invCm);
            }
        }

        public override void ASyncSetWaveLengthComplete()
        {
            // No cancel event is passed, so this ends only on target, on an SDK error or after
            // DefaultTimeout.
            WaitForStatus(StatusMask.SIDEKICK_SDK_IDX_STATUS_MASK_TUNED_ON_TARGET, "to tune");
        }

        #endregion

        #region Parameters

        protected override bool SupportsPulseRate { get { return true; } }
        protected override bool SupportsPulseWidth { get { return true; } }
        public override bool SupportsEmitMode { get { return true; } }

        /// <summary>
        /// The SDK reports only maxima, so the minimum is taken as 0 and both bounds are then
        /// handed to CheckConfigPulseRateLimits.
        /// </summary>
        protected override void GetLimitsPulseRate(out double minkHz, out double maxkHz)
        {
            float rate = 0, width = 0, duty = 0;
            Check(SidekickSDK.SidekickSDK_GetPulseLimits(m_handle, ref rate, ref width, ref duty), "GetPulseLimits");
            minkHz = 0.0;
            maxkHz = rate;
            CheckConfigPulseRateLimits(ref minkHz, ref maxkHz);
        }

        protected override void GetLimitsPulseWidth(out double minNanoSec, out double maxNanoSec)
        {
            // This is the same query as for the rate limits, but the width maximum is used and the
            // duty value is ignored.
            float rate = 0, width = 0, duty = 0;
            Check(SidekickSDK.SidekickSDK_GetPulseLimits(m_handle, ref rate, ref width, ref duty), "GetPulseLimits");
            minNanoSec = 0.0;
            maxNanoSec = width;
            CheckConfigPulseWidthLimits(ref minNanoSec, ref maxNanoSec);
        }

        /// <summary>
        /// This map is also the list of supported emit modes, and ApplyPulseParams rejects any mode
        /// missing from it.
        /// </summary>
        private static readonly Dictionary<EmitMode, TriggerModes> s_emitModes = new Dictionary<EmitMode, TriggerModes>
        {
            { EmitMode.InternalPulse, TriggerModes.SIDEKICK_SDK_TRIG_INTERNAL },
            { EmitMode.ExternalTrig, TriggerModes.SIDEKICK_SDK_TRIG_EXT_TRIG },
            { EmitMode.ExternalPulse, TriggerModes.SIDEKICK_SDK_TRIG_EXT_PASSTHRU },
        };

        /// <summary>
        /// Validates the mode and, when connected, sends mode, rate, width and the configured
        /// current in one call before storing all three. A failed SDK call throws before the fields
        /// change, so they keep the last accepted values.
        /// </summary>
        private void ApplyPulseParams(EmitMode emitMode, double rate_kHz, double width_ns)
        {
            TriggerModes mode;
            if (!s_emitModes.TryGetValue(emitMode, out mode))
                throw new ArgumentOutOfRangeException(nameof(emitMode), emitMode, "Emit mode not supported by the Sidekick.");
            if (m_connected)
                Check(SidekickSDK.SidekickSDK_SetQclParams(m_handle, (uint)mode, (float)rate_kHz, (float)width_ns, (float)Config.Current_mA), "SetQclParams");
            m_emitMode = emitMode;
            PulseRate = rate_kHz;
            PulseWidth = width_ns;
        }

        protected override void SetPulseRate(double kHz)
        {
            // Only the rate changes, and the stored mode and width are sent along with it.
            ApplyPulseParams(m_emitMode, kHz, PulseWidth);
        }

        protected override void SetPulseWidth(double widthNanoSec)
        {
            ApplyPulseParams(m_emitMode, PulseRate, widthNanoSec);
        }

        public override IEnumerable<EmitMode> SupportedEmitModes
        {
            // Returns a copied array of the map's keys.
            get { return s_emitModes.Keys.ToArray(); }
        }

        public override EmitMode GetEmitMode()
        {
            return m_emitMode;
        }

        public override void SetEmitMode(EmitMode emitMode)
        {
            // Only the mode changes, and the stored rate and width are sent along with it.
            ApplyPulseParams(emitMode, PulseRate, PulseWidth);
        }

        #endregion
    }
}
