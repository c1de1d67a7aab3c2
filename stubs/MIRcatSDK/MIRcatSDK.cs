// Stand-in for the Daylight Solutions MIRcat SDK (the vendor's native MIRcatSDK library) as IRLaserCtrlMIRcat calls
// it: each call returns an SDK return code (MIRcat_Control.SDKConstant values); units 2 = cm-1 (MIRcat_Control.Units);
// pulse modes are MIRcat_Control.PulseTriggerMode values. The laser is the QclHead stand-in with four chips.
using Daylight;

namespace MIRcat_Control
{
    public static class MIRcatSDK
    {
        public const uint RET_SUCCESS = 0, RET_INITIALIZATION_FAILURE = 32, RET_ARMDISARM_FAILURE = 64,
            RET_INTERLOCKS_KEYSWITCH_NOTSET = 66, RET_WW_OUTOFTUNINGRANGE = 80, RET_EMISSION_ON_FAILURE = 82,
            RET_PULSERATE_OUTOFRANGE = 86, RET_QCL_NUM_OUTOFRANGE = 90, RET_LASER_NOT_ARMED = 93, RET_LASER_NOT_TUNED = 94,
            RET_INVALID_LASER_MODE = 97, RET_NOT_INITIALIZED = 101;
        private const byte UNITS_MICRONS = 1, UNITS_CM1 = 2;

        private static readonly object sync = new object();
        private static QclHead head;

        private static float ToUnits(double cm1, byte units) { return units == UNITS_MICRONS ? (float)(1e4 / cm1) : (float)cm1; }
        private static double FromUnits(float value, byte units) { return units == UNITS_MICRONS ? 1e4 / value : value; }

        public static uint MIRcatSDK_Initialize()
        {
            lock (sync)
            {
                head = head ?? new QclHead(new[] { 900f, 1200f }, new[] { 1200f, 1500f }, new[] { 1500f, 1800f }, new[] { 1800f, 2300f });
                return RET_SUCCESS;
            }
        }

        public static uint MIRcatSDK_DeInitialize()
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                head.Emitting = head.Armed = false;
                head = null;
                return RET_SUCCESS;
            }
        }

        public static uint MIRcatSDK_IsConnectedToLaser(ref bool connected)
        {
            lock (sync) { connected = head != null; return RET_SUCCESS; }
        }

        public static uint MIRcatSDK_GetNumInstalledQcls(ref byte count)
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                count = (byte)head.Qcls.Length;
                return RET_SUCCESS;
            }
        }

        public static uint MIRcatSDK_GetQclTuningRange(byte qcl, ref float min, ref float max, ref byte units)
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                if (qcl < 1 || qcl > head.Qcls.Length) return RET_QCL_NUM_OUTOFRANGE;
                units = UNITS_CM1;
                min = head.Qcls[qcl - 1][0];
                max = head.Qcls[qcl - 1][1];
                return RET_SUCCESS;
            }
        }

        public static uint MIRcatSDK_ArmLaser()
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                if (!head.Interlock || !head.KeySwitch) return RET_INTERLOCKS_KEYSWITCH_NOTSET;
                head.Armed = true;
                return RET_SUCCESS;
            }
        }

        public static uint MIRcatSDK_DisarmLaser()
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                head.Emitting = head.Armed = false;
                return RET_SUCCESS;
            }
        }

        /// <summary>
        /// The TECs count as at set temperature as soon as the head is armed, with no settling time
        /// as on a real head; after disarming, this reports false again.
        /// </summary>
        public static uint MIRcatSDK_AreTECsAtSetTemperature(ref bool atTemperature)
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                atTemperature = head.Armed;
                return RET_SUCCESS;
            }
        }

        public static uint MIRcatSDK_TuneToWW(float ww, byte units, byte preferredQcl)
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                if (!head.Armed) return RET_LASER_NOT_ARMED;
                return head.Tune(FromUnits(ww, units), preferredQcl) ? RET_SUCCESS : RET_WW_OUTOFTUNINGRANGE;
            }
        }

        public static uint MIRcatSDK_IsTuned(ref bool tuned)
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                tuned = head.OnTarget;
                return RET_SUCCESS;
            }
        }

        public static uint MIRcatSDK_GetActualWW(ref float ww, ref byte units)
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                units = UNITS_CM1;
                ww = ToUnits(head.Position, units);
                return RET_SUCCESS;
            }
        }

        public static uint MIRcatSDK_SetPulseMode(byte mode)
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                if (mode < 1 || mode > 4) return RET_INVALID_LASER_MODE;
                head.TriggerMode = mode;
                return RET_SUCCESS;
            }
        }

        public static uint MIRcatSDK_SetQCLParams(byte qcl, float pulseRate_kHz, float pulseWidth_ns, float current_mA)
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                if (qcl < 1 || qcl > head.Qcls.Length) return RET_QCL_NUM_OUTOFRANGE;
                if (!head.PulseParamsValid(pulseRate_kHz, pulseWidth_ns, current_mA)) return RET_PULSERATE_OUTOFRANGE;
                head.PulseRate_kHz = pulseRate_kHz;
                head.PulseWidth_ns = pulseWidth_ns;
                head.Current_mA = current_mA;
                return RET_SUCCESS;
            }
        }

        public static uint MIRcatSDK_GetQCLPulseLimits(byte qcl, ref float maxPulseRate_kHz, ref float maxPulseWidth_ns, ref float maxDuty_percent)
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                if (qcl < 1 || qcl > head.Qcls.Length) return RET_QCL_NUM_OUTOFRANGE;
                maxPulseRate_kHz = QclHead.MaxPulseRate_kHz;
                maxPulseWidth_ns = QclHead.MaxPulseWidth_ns;
                maxDuty_percent = QclHead.MaxDuty_percent;
                return RET_SUCCESS;
            }
        }

        public static uint MIRcatSDK_TurnEmissionOn()
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                if (!head.Armed) return RET_LASER_NOT_ARMED;
                if (!head.Tuned) return RET_LASER_NOT_TUNED;
                head.Emitting = true;
                return RET_SUCCESS;
            }
        }

        public static uint MIRcatSDK_TurnEmissionOff()
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                head.Emitting = false;
                return RET_SUCCESS;
            }
        }

        public static uint MIRcatSDK_IsEmissionOn(ref bool on)
        {
            lock (sync)
            {
                if (head == null) return RET_NOT_INITIALIZED;
                on = head.Emitting;
                return RET_SUCCESS;
            }
        }
    }
}
