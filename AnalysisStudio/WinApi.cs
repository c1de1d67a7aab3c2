// The multimedia timer resolution calls MainForm makes around hardware initialisation (no copy was found).
using System;
using System.Runtime.InteropServices;

namespace AnalysisStudio
{
    /// <summary>
    /// Thin wrappers over the winmm timer-resolution calls. A missing library or entry point
    /// returns 0, which is also the value winmm returns on success, so callers cannot tell the two
    /// apart.
    /// </summary>
    internal static class WinApi
    {
        [DllImport("winmm.dll", EntryPoint = "timeBeginPeriod")]
        private static extern uint timeBeginPeriod(uint uMilliseconds);

        [DllImport("winmm.dll", EntryPoint = "timeEndPeriod")]
        private static extern uint timeEndPeriod(uint uMilliseconds);

        /// <summary>Sets the system timer resolution (where there is no winmm, as under Mono, it stays as it is).</summary>
        public static uint TimeBeginPeriod(uint uMilliseconds)
        {
            try { return timeBeginPeriod(uMilliseconds); }
            catch (DllNotFoundException) { return 0; }
            catch (EntryPointNotFoundException) { return 0; }
        }

        /// <summary>
        /// Each TimeBeginPeriod should be matched by a TimeEndPeriod with the same value.
        /// </summary>
        public static uint TimeEndPeriod(uint uMilliseconds)
        {
            try { return timeEndPeriod(uMilliseconds); }
            catch (DllNotFoundException) { return 0; }
            catch (EntryPointNotFoundException) { return 0; }
        }
    }
}
