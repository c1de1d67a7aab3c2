// The digital relay outputs that the hardware configuration assigns to functions (no copy was found):
// switched on and off by function, through the drive each relay names.
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvovia.Config;

namespace AnalysisStudio
{
    public static class DigitalRelay
    {
        private static IEnumerable<DigitalRelayConfig> Relays
        {
            get
            {
                List<DigitalRelayConfig> relays = ConfigFile<ConfigFileHardware>.Config.DigitalRelay;
                if (relays == null)
                    return Enumerable.Empty<DigitalRelayConfig>();
                return relays.Where(r => r != null && r.drive != DigitalRelayDrive.Disabled && !string.IsNullOrWhiteSpace(r.identifier));
            }
        }

        public static bool HasFunction(DigitalRelayFunction function)
        {
            return Relays.Any(r => r.function == function);
        }

        /// <summary>
        /// Switches the relays of a function. With a callback, an error goes to it; else it is thrown.
        /// </summary>
        public static void SetState(DigitalRelayFunction function, DigitalRelayState state, Action<Exception> callback = null)
        {
            Set(Relays.Where(r => r.function == function), state, callback);
        }

        /// <summary>
        /// Switches every relay off.
        /// </summary>
        public static void SetAllToDefaultState(Action<Exception> callback = null)
        {
            Set(Relays, DigitalRelayState.Off, callback);
        }

        private static void Set(IEnumerable<DigitalRelayConfig> relays, DigitalRelayState state, Action<Exception> callback)
        {
            Exception error = null;
            try
            {
                foreach (DigitalRelayConfig relay in relays.ToList())
                {
                    bool on = (state == DigitalRelayState.On) != relay.invert;
                    switch (relay.drive)
                    {
                        case DigitalRelayDrive.DAQmx:
                            Lorvovia.DAQmx.DigitalLineOut.SetOutput(relay.identifier, on);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (callback == null) throw;
                error = ex;
            }
            callback?.Invoke(error);
        }
    }
}
