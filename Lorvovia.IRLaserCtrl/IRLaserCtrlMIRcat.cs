/*
 * Drives a MIRcat laser through the static MIRcatSDK calls, and Check turns every non-success
 * return code into a logged exception. RunConnect initializes the SDK and confirms the laser link.
 * RunStartup arms the laser, polls until the TECs reach their set temperature, then sends the
 * cached emit mode and pulse rate and width to the hardware. Emit mode and pulse settings live in
 * a field and base properties and are sent again at startup; SetEmitMode reaches the SDK only
 * while connected. Tuning sends a wavenumber in cm-1, and ASyncSetWaveLengthComplete polls IsTuned
 * until it reports done or the timeout passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using MIRcat_Control;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Daylight Solutions MIRcat laser, driven through the Daylight MIRcat SDK.
    /// </summary>
    public class IRLaserCtrlMIRcat : IRLaserCtrl
    {
        #region Configuration

        /// <summary>
        /// Serialized under the XML type name MIRcat; it adds only the QCL current, which is sent
        /// with every SetQCLParams call and defaults to 500 mA.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "MIRcat")]
        public class Configuration : LaserConfig
        {
            public Configuration() : base() { }

            /// <summary>Laser current of the QCLs in mA.</summary>
            [XmlElement("Current")]
            public double Current_mA { get; set; } = 500.0;
        }

        #endregion

        /// <summary>
        /// Gates Disconnect's DeInitialize call, SetEmitMode's SDK call and tuning; TestConnection
        /// also asks the SDK before reporting true.
        /// </summary>
        private bool m_connected;
        /// <summary>
        /// Cached emit mode, sent to the SDK by RunStartup, and by SetEmitMode while connected.
        /// </summary>
        private EmitMode m_emitMode = EmitMode.InternalPulse;

        public IRLaserCtrlMIRcat() : base()
        {
            // Default pulse rate of 100 kHz and width of 100 ns, pushed to every QCL at startup.
            PulseRate = 100.0;
            PulseWidth = 100.0;
        }

        public override ConfigFileLaser.LaserType LaserType
        {
            get { return ConfigFileLaser.LaserType.DAYLIGHT_MIRCAT; }
        }

        private double Current_mA
        {
            // Falls back to 500 mA when the loaded laser configuration is not a MIRcat
            // Configuration.
            get { return (m_fileLaserConfig.Laser as Configuration)?.Current_mA ?? 500.0; }
        }

        /// <summary>
        /// Throws when an SDK call did not succeed.
        /// </summary>
        private void Check(uint ret, string call)
        {
            // Every SDK call is wrapped here; the message names the call and either the
            // SDKConstant name matching ret or the raw number.
            if (ret != (uint)SDKConstant.MIRcatSDK_RET_SUCCESS)
            {
                var name = Enum.IsDefined(typeof(SDKConstant), ret) ? ((SDKConstant)ret).ToString() : ret.ToString();
                throw LogAndCreateException(string.Format("MIRcat {0} failed: {1}", call, name));
            }
        }

        private byte QclCount
        {
            // Asks the SDK each time it is read, so a loop bounded by it queries the laser once
            // per pass.
            get { byte n = 0; Check(MIRcatSDK.MIRcatSDK_GetNumInstalledQcls(ref n), "GetNumInstalledQcls"); return n; }
        }

        #region Connection

        protected override void RunConnect()
        {
            // m_connected is set only after Initialize succeeds and the SDK reports a laser link;
            // an exception from either step leaves it false.
            Check(MIRcatSDK.MIRcatSDK_Initialize(), "Initialize");
            bool connected = false;
            Check(MIRcatSDK.MIRcatSDK_IsConnectedToLaser(ref connected), "IsConnectedToLaser");
            if (!connected)
                throw LogAndCreateException("MIRcat laser is not connected.");
            m_connected = true;
        }

        public override void Disconnect()
        {
            if (m_connected)
            {
                // The flag is cleared before DeInitialize, so the object counts as disconnected
                // even if DeInitialize throws.
                m_connected = false;
                Check(MIRcatSDK.MIRcatSDK_DeInitialize(), "DeInitialize");
            }
        }

        public override bool IsConnected()
        {
            return m_connected;
        }

        public override bool TestConnection()
        {
            bool connected = false;
            // Unlike Check, a failed SDK call gives false here instead of an exception.
            return m_connected && MIRcatSDK.MIRcatSDK_IsConnectedToLaser(ref connected) == (uint)SDKConstant.MIRcatSDK_RET_SUCCESS && connected;
        }

        #endregion

        #region Startup / emission

        protected override void RunStartup(EventWaitHandle cxEvent = null)
        {
            Check(MIRcatSDK.MIRcatSDK_ArmLaser(), "ArmLaser");
            // TEC polling is bounded by DefaultTimeout; with a cancel event, each pass waits up to
            // 100 ms on it, and a signal aborts startup with OperationCanceledException.
            DateTime timeout = DateTime.Now + DefaultTimeout;
            bool atTemperature = false;
            while (true)
            {
                Check(MIRcatSDK.MIRcatSDK_AreTECsAtSetTemperature(ref atTemperature), "AreTECsAtSetTemperature");
                if (atTemperature) break;
                if (DateTime.Now > timeout)
                    throw LogAndCreateException("MIRcat TECs did not reach their set temperature.");
                if (cxEvent != null && cxEvent.WaitOne(100))
                    throw new OperationCanceledException("MIRcat startup canceled.");
            }
            // Once the TECs are at temperature, the cached emit mode and pulse settings are sent,
            // so settings made while disconnected reach the hardware.
            SetEmitMode(m_emitMode);
            ApplyPulseParams(PulseRate, PulseWidth);
        }

        protected override void RunShutdown()
        {
            // Emission is turned off before the laser is disarmed.
            Check(MIRcatSDK.MIRcatSDK_TurnEmissionOff(), "TurnEmissionOff");
            Check(MIRcatSDK.MIRcatSDK_DisarmLaser(), "DisarmLaser");
        }

        protected override void RunStartLaser()
        {
            Check(MIRcatSDK.MIRcatSDK_TurnEmissionOn(), "TurnEmissionOn");
        }

        protected override void RunStopLaser()
        {
            Check(MIRcatSDK.MIRcatSDK_TurnEmissionOff(), "TurnEmissionOff");
        }

        #endregion

        #region Tuning

        public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
        {
            lock (this)
            {
                if (!m_connected)
                    throw new Exception("Not connected to MIRcat.");
                // The SDK receives the converted hardware wavenumber in cm-1 as a float, while the
                // update event carries the requested invCm.
                double hwInvCm = GetHardwareWavenumber(invCm);
                Check(MIRcatSDK.MIRcatSDK_TuneToWW((float)hwInvCm, (byte)Units.MIRcatSDK_UNITS_CM1, 0), "TuneToWW");
                FireWavelengthUpdatedEvent(invCm);
            }
        }

        public override void ASyncSetWaveLengthComplete()
        {
            // Polls IsTuned every 10 ms until it reports true or DefaultTimeout passes.
            DateTime timeout = DateTime.Now + DefaultTimeout;
            bool tuned = false;
            while (true)
            {
                Check(MIRcatSDK.MIRcatSDK_IsTuned(ref tuned), "IsTuned");
                if (tuned) return;
                if (DateTime.Now > timeout)
                    throw LogAndCreateException("Timeout waiting for the MIRcat to tune.");
                Thread.Sleep(10);
            }
        }

        #endregion

        #region Parameters

        protected override bool SupportsPulseRate { get { return true; } }
        protected override bool SupportsPulseWidth { get { return true; } }
        public override bool SupportsEmitMode { get { return true; } }

        private void GetPulseLimits(out float maxRate_kHz, out float maxWidth_ns, out float maxDuty_percent)
        {
            // Only QCL 1's limits are read, and they stand for every installed QCL.
            maxRate_kHz = maxWidth_ns = maxDuty_percent = 0f;
            Check(MIRcatSDK.MIRcatSDK_GetQCLPulseLimits(1, ref maxRate_kHz, ref maxWidth_ns, ref maxDuty_percent), "GetQCLPulseLimits");
        }

        protected override void GetLimitsPulseRate(out double minkHz, out double maxkHz)
        {
            float rate, width, duty;
            GetPulseLimits(out rate, out width, out duty);
            // The SDK gives no lower limit, so the minimum starts at 0; both bounds then go by ref
            // to the config check, which may change them.
            minkHz = 0.0;
            maxkHz = rate;
            CheckConfigPulseRateLimits(ref minkHz, ref maxkHz);
        }

        protected override void GetLimitsPulseWidth(out double minNanoSec, out double maxNanoSec)
        {
            float rate, width, duty;
            GetPulseLimits(out rate, out width, out duty);
            minNanoSec = 0.0;
            maxNanoSec = width;
            CheckConfigPulseWidthLimits(ref minNanoSec, ref maxNanoSec);
        }

        private void ApplyPulseParams(double rate_kHz, double width_ns)
        {
            // QCLs are numbered from 1, and each gets the same rate, width and current. PulseRate
            // and PulseWidth are stored only after every call succeeds, so on failure the stored
            // values keep their old settings while earlier QCLs may already hold the new ones.
            for (byte qcl = 1; qcl <= QclCount; qcl++)
            {
                Check(MIRcatSDK.MIRcatSDK_SetQCLParams(qcl, (float)rate_kHz, (float)width_ns, (float)Current_mA), "SetQCLParams");
            }
            PulseRate = rate_kHz;
            PulseWidth = width_ns;
        }

        protected override void SetPulseRate(double kHz)
        {
            // The other setting is taken from its stored property, so rate and width are always
            // sent together.
            ApplyPulseParams(kHz, PulseWidth);
        }

        protected override void SetPulseWidth(double widthNanoSec)
        {
            ApplyPulseParams(PulseRate, widthNanoSec);
        }

        /// <summary>
        /// Maps each supported EmitMode to its SDK pulse mode; the keys also serve as the list of
        /// supported modes.
        /// </summary>
        private static readonly Dictionary<EmitMode, PulseTriggerMode> s_emitModes = new Dictionary<EmitMode, PulseTriggerMode>
        {
            { EmitMode.InternalPulse, PulseTriggerMode.MIRcatSDK_PULSE_MODE_INTERNAL },
            { EmitMode.ExternalTrig, PulseTriggerMode.MIRcatSDK_PULSE_MODE_EXTERNAL_TRIGGER },
            { EmitMode.ExternalPulse, PulseTriggerMode.MIRcatSDK_PULSE_MODE_EXTERNAL_PASSTHRU },
        };

        public override IEnumerable<EmitMode> SupportedEmitModes
        {
            get { return s_emitModes.Keys.ToArray(); }
        }

        public override EmitMode GetEmitMode()
        {
            return m_emitMode;
        }

        public override void SetEmitMode(EmitMode emitMode)
        {
            PulseTriggerMode mode;
            // An unmapped mode throws before anything is stored or sent.
            if (!s_emitModes.TryGetValue(emitMode, out mode))
                throw new ArgumentOutOfRangeException(nameof(emitMode), emitMode, "Emit mode not supported by the MIRcat.");
            if (m_connected)
                Check(MIRcatSDK.MIRcatSDK_SetPulseMode((byte)mode), "SetPulseMode");
            m_emitMode = emitMode;
        }

        #endregion
    }
}
