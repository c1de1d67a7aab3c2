// Stand-in for the Pranalytica MonoLux SDK (MonoLux.SDK, the laser's USB control board library) and for the laser
// behind it. Only the calls IRLaserCtrlMonoLux makes; wavelengths are in microns, times in milliseconds, errors follow
// the codes IRLaserCtrlMonoLux.CheckForErrors reads (6000 busy sweeping, 6001/6002 mode not set, 6003 not initialized, 6005 range).
using System.Text;

namespace MonoLux
{
    public static class SDK
    {
        public struct TD1
        {
            public float StartWavelength;
            public float StopWavelength;
            public ushort NoOfSteps;
            public ushort TimePerPoint;
        }

        public struct TD2
        {
            public float StartWavelength;
            public float StopWavelength;
            public ushort NoOfSteps;
            public ushort TimePerPoint;
        }

        const float MinMicrons = 5.0f, MaxMicrons = 11.0f;

        static readonly object sync = new object();
        static bool initialized, emitting, manualSet, sweepSet;
        static float manual = 8.0f;
        static TD2 sweep = new TD2 { StartWavelength = 6.0f, StopWavelength = 10.0f, NoOfSteps = 100, TimePerPoint = 100 };

        static int Fail(int code, ref int errStatus, ref int errCode)
        {
            errStatus = 1;
            errCode = code;
            return -1;
        }

        static int Ok(ref int errStatus, ref int errCode)
        {
            errStatus = 0;
            errCode = 0;
            return 0;
        }

        static float Coerce(float microns, ref uint coerced)
        {
            if (microns < MinMicrons) { coerced = 1; return MinMicrons; }
            if (microns > MaxMicrons) { coerced = 1; return MaxMicrons; }
            return microns;
        }

        public static int Initialize(ref int errStatus, ref int errCode, StringBuilder errMsg, int errMsgLen)
        {
            lock (sync) { initialized = true; return Ok(ref errStatus, ref errCode); }
        }

        public static int StopDLL(ref int errStatus, ref int errCode, StringBuilder errMsg, int errMsgLen)
        {
            lock (sync) { initialized = emitting = manualSet = sweepSet = false; return Ok(ref errStatus, ref errCode); }
        }

        public static int GetDefaultValues(ref float manualWavelength, ref TD1 sweepParams, ref int errStatus, ref int errCode, StringBuilder errMsg, int errMsgLen)
        {
            lock (sync)
            {
                if (!initialized) return Fail(6003, ref errStatus, ref errCode);
                manualWavelength = manual;
                sweepParams = new TD1 { StartWavelength = sweep.StartWavelength, StopWavelength = sweep.StopWavelength, NoOfSteps = sweep.NoOfSteps, TimePerPoint = sweep.TimePerPoint };
                return Ok(ref errStatus, ref errCode);
            }
        }

        public static int GetEmissionStatus()
        {
            lock (sync) { return emitting ? 1 : 0; }
        }

        public static int GetErrorStatus(ref int errStatus, ref int errCode, StringBuilder errMsg, int errMsgLen)
        {
            lock (sync) { return initialized ? Ok(ref errStatus, ref errCode) : Fail(6003, ref errStatus, ref errCode); }
        }

        /// <summary>1 manual, 2 sweep, 3 both.</summary>
        public static uint GetModesSupported()
        {
            return 3;
        }

        public static int SetManualModeParams(float wavelength, ref float actual, ref uint coerced, ref int errStatus, ref int errCode, StringBuilder errMsg, int errMsgLen)
        {
            lock (sync)
            {
                if (!initialized) return Fail(6003, ref errStatus, ref errCode);
                coerced = 0;   // manual mode retunes while emitting
                manual = actual = Coerce(wavelength, ref coerced);
                manualSet = true;
                return Ok(ref errStatus, ref errCode);
            }
        }

        public static int SetSweepModeParams(ref TD2 input, ref TD2 output, ref uint coerced, ref int errStatus, ref int errCode, StringBuilder errMsg, int errMsgLen)
        {
            lock (sync)
            {
                if (!initialized) return Fail(6003, ref errStatus, ref errCode);
                if (emitting) return Fail(6000, ref errStatus, ref errCode);
                if (input.NoOfSteps == 0) return Fail(6005, ref errStatus, ref errCode);
                coerced = 0;
                output = input;
                output.StartWavelength = Coerce(input.StartWavelength, ref coerced);
                output.StopWavelength = Coerce(input.StopWavelength, ref coerced);
                sweep = output;
                sweepSet = true;
                return Ok(ref errStatus, ref errCode);
            }
        }

        public static int StartManualOperation(ref int errStatus, ref int errCode, StringBuilder errMsg, int errMsgLen)
        {
            lock (sync)
            {
                if (!initialized) return Fail(6003, ref errStatus, ref errCode);
                if (!manualSet) return Fail(6001, ref errStatus, ref errCode);
                emitting = true;
                return Ok(ref errStatus, ref errCode);
            }
        }

        public static int StartSweepOperation(ref int errStatus, ref int errCode, StringBuilder errMsg, int errMsgLen)
        {
            lock (sync)
            {
                if (!initialized) return Fail(6003, ref errStatus, ref errCode);
                if (!sweepSet) return Fail(6002, ref errStatus, ref errCode);
                emitting = true;
                return Ok(ref errStatus, ref errCode);
            }
        }

        public static int StopOperation(ref int errStatus, ref int errCode, StringBuilder errMsg, int errMsgLen)
        {
            lock (sync)
            {
                if (!initialized) return Fail(6003, ref errStatus, ref errCode);
                emitting = false;
                return Ok(ref errStatus, ref errCode);
            }
        }
    }
}
