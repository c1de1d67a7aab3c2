// Stand-in for the Daylight Solutions Sidekick SDK (the vendor's native SidekickSDK library) as
// IRLaserCtrlDaylightSidekick calls it: devices are opened by transport (Sidekick_Control.CommParams) and address and
// reached through a handle; calls return Sidekick_Control.SDKConstants codes; the system state is read as a
// Sidekick_Control.StatusMask word. The laser is the QclHead stand-in with one chip.
using System.Collections.Generic;
using Daylight;

namespace Sidekick_Control
{
    public static class SidekickSDK
    {
        public const uint RET_SUCCESS = 0x00, RET_UNSUPPORTED_TRANSPORT = 0x0a, RET_CONNECT_ERROR = 0x0d, RET_COMM_ERROR = 0x0e,
            RET_INVALID_DEVICE_HANDLE = 0x11, RET_INIT_FAILURE = 0x14, RET_LASER_NOT_ARMED = 0x1e;
        private const uint COMM_USB = 1, COMM_TCP = 2, UNITS_MICRONS = 1, UNITS_CM1 = 2;
        private const uint MASK_INTERLOCK = 0x1, MASK_KEYSWITCH = 0x2, MASK_AT_TEMPERATURE = 0x4, MASK_MOTION = 0x40,
            MASK_TUNED = 0x80, MASK_ARMED = 0x400, MASK_FIRING = 0x1000, MASK_HEAD_INSTALLED = 0x80000;

        private static readonly object sync = new object();
        private static bool initialized;
        private static uint nextHandle = 1;
        private static readonly Dictionary<uint, QclHead> devices = new Dictionary<uint, QclHead>();

        private static uint WithDevice(uint handle, System.Func<QclHead, uint> action)
        {
            lock (sync)
            {
                if (!initialized) return RET_INIT_FAILURE;
                QclHead head;
                return devices.TryGetValue(handle, out head) ? action(head) : RET_INVALID_DEVICE_HANDLE;
            }
        }

        public static uint SidekickSDK_Initialize()
        {
            lock (sync) { initialized = true; return RET_SUCCESS; }
        }

        public static uint SidekickSDK_DeInitialize()
        {
            lock (sync) { initialized = false; devices.Clear(); return RET_SUCCESS; }
        }

        /// <summary>Opens the head at a USB serial number or a TCP "host:port" address.</summary>
        public static uint SidekickSDK_Connect(uint commType, string address, ref uint handle)
        {
            lock (sync)
            {
                if (!initialized) return RET_INIT_FAILURE;
                if (commType != COMM_USB && commType != COMM_TCP) return RET_UNSUPPORTED_TRANSPORT;
                if (commType == COMM_TCP && (address == null || !address.Contains(":"))) return RET_CONNECT_ERROR;
                handle = nextHandle++;
                devices[handle] = new QclHead(new[] { 1000f, 1800f });
                return RET_SUCCESS;
            }
        }

        public static uint SidekickSDK_Disconnect(uint handle)
        {
            return WithDevice(handle, head => { devices.Remove(handle); return RET_SUCCESS; });
        }

        public static uint SidekickSDK_ReadStatusMask(uint handle, ref uint mask)
        {
            uint m = 0;
            var ret = WithDevice(handle, head =>
            {
                m = MASK_HEAD_INSTALLED
                    | (head.Interlock ? MASK_INTERLOCK : 0) | (head.KeySwitch ? MASK_KEYSWITCH : 0)
                    | (head.Armed ? MASK_ARMED | MASK_AT_TEMPERATURE : 0) | (head.Emitting ? MASK_FIRING : 0)
                    | (head.OnTarget ? MASK_TUNED : (head.Tuned ? MASK_MOTION : 0));
                return RET_SUCCESS;
            });
            mask = m;
            return ret;
        }

        public static uint SidekickSDK_GetTuningRange(uint handle, ref float min, ref float max, ref uint units)
        {
            float lo = 0, hi = 0;
            var ret = WithDevice(handle, head => { lo = head.Min; hi = head.Max; return RET_SUCCESS; });
            min = lo; max = hi; units = UNITS_CM1;
            return ret;
        }

        public static uint SidekickSDK_SetLaserArmed(uint handle, bool armed)
        {
            return WithDevice(handle, head =>
            {
                if (armed && (!head.Interlock || !head.KeySwitch)) return RET_LASER_NOT_ARMED;
                head.Armed = armed;
                if (!armed) head.Emitting = false;
                return RET_SUCCESS;
            });
        }

        public static uint SidekickSDK_TuneTo(uint handle, float ww, uint units)
        {
            return WithDevice(handle, head =>
            {
                if (!head.Armed) return RET_LASER_NOT_ARMED;
                double cm1 = units == UNITS_MICRONS ? 1e4 / ww : ww;
                return head.Tune(cm1, 1) ? RET_SUCCESS : RET_COMM_ERROR;
            });
        }

        public static uint SidekickSDK_ReadActualWavelength(uint handle, ref float ww, ref uint units)
        {
            float w = 0;
            var ret = WithDevice(handle, head => { w = (float)head.Position; return RET_SUCCESS; });
            ww = w; units = UNITS_CM1;
            return ret;
        }

        /// <summary>Trigger mode as Sidekick_Control.TriggerModes, rate in kHz, width in ns, current in mA.</summary>
        public static uint SidekickSDK_SetQclParams(uint handle, uint triggerMode, float pulseRate_kHz, float pulseWidth_ns, float current_mA)
        {
            return WithDevice(handle, head =>
            {
                if (triggerMode < 1 || triggerMode > 3 || !head.PulseParamsValid(pulseRate_kHz, pulseWidth_ns, current_mA))
                    return RET_COMM_ERROR;
                head.TriggerMode = triggerMode;
                head.PulseRate_kHz = pulseRate_kHz;
                head.PulseWidth_ns = pulseWidth_ns;
                head.Current_mA = current_mA;
                return RET_SUCCESS;
            });
        }

        public static uint SidekickSDK_GetPulseLimits(uint handle, ref float maxPulseRate_kHz, ref float maxPulseWidth_ns, ref float maxDuty_percent)
        {
            var ret = WithDevice(handle, head => RET_SUCCESS);
            maxPulseRate_kHz = QclHead.MaxPulseRate_kHz;
            maxPulseWidth_ns = QclHead.MaxPulseWidth_ns;
            maxDuty_percent = QclHead.MaxDuty_percent;
            return ret;
        }

        public static uint SidekickSDK_SetEmission(uint handle, bool on)
        {
            return WithDevice(handle, head =>
            {
                if (on && !head.Armed) return RET_LASER_NOT_ARMED;
                head.Emitting = on;
                return RET_SUCCESS;
            });
        }
    }
}
