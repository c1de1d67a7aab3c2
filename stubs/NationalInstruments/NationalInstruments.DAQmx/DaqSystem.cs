// Stand-in for NationalInstruments.DAQmx.DaqSystem and the board behind it (NI-DAQmx). No NI board can be had
// here, so the stand-in is one simulated device, "Dev1", with 8 analog inputs, 2 analog outputs and 8 digital
// lines on port0. What a task writes to an output stays on the board: an analog input reads the level last
// written to the channel of the same name (the AO read-back channels "_aoN_vs_aognd" read aoN), a digital
// input line reads the level last written to that line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DAQmx
{
    public sealed class DaqSystem
    {
        internal const string DeviceName = "Dev1";
        private static readonly DaqSystem local = new DaqSystem();
        private readonly Dictionary<string, double> analog = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, bool> digital = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        private DaqSystem() { }

        public static DaqSystem Local { get { return local; } }

        public string[] GetPhysicalChannels(PhysicalChannelTypes types, PhysicalChannelAccess access)
        {
            var names = new List<string>();
            if ((access & PhysicalChannelAccess.External) != 0)
            {
                if ((types & PhysicalChannelTypes.AI) != 0) { names.AddRange(Enumerable.Range(0, 8).Select(i => $"{DeviceName}/ai{i}")); }
                if ((types & PhysicalChannelTypes.AO) != 0) { names.AddRange(Enumerable.Range(0, 2).Select(i => $"{DeviceName}/ao{i}")); }
                if ((types & (PhysicalChannelTypes.DILine | PhysicalChannelTypes.DOLine)) != 0) { names.AddRange(Enumerable.Range(0, 8).Select(i => $"{DeviceName}/port0/line{i}")); }
            }
            if ((access & PhysicalChannelAccess.Internal) != 0 && (types & PhysicalChannelTypes.AI) != 0)
            {
                names.AddRange(Enumerable.Range(0, 2).Select(i => $"{DeviceName}/_ao{i}_vs_aognd"));
            }
            return names.ToArray();
        }

        internal void CheckChannel(string physicalChannel, PhysicalChannelTypes types)
        {
            var known = GetPhysicalChannels(types, PhysicalChannelAccess.All);
            if (!known.Contains(Normalize(physicalChannel), StringComparer.OrdinalIgnoreCase))
            {
                throw new DaqException($"Physical channel '{physicalChannel}' does not exist on this device.", -200170);
            }
        }

        internal void SetAnalog(string channel, double volts) { lock(analog) { analog[Normalize(channel)] = volts; } }

        internal double GetAnalog(string channel)
        {
            var name = Normalize(channel);
            var pos = name.IndexOf("/_ao", StringComparison.OrdinalIgnoreCase);
            if (pos >= 0) { name = name.Substring(0, pos + 1) + name.Substring(pos + 2, name.IndexOf("_vs_", StringComparison.OrdinalIgnoreCase) - pos - 2); }
            lock(analog) { double v; return analog.TryGetValue(name, out v) ? v : 0.0; }
        }

        internal void SetDigital(string line, bool level) { lock(digital) { digital[Normalize(line)] = level; } }

        internal bool GetDigital(string line) { lock(digital) { bool v; return digital.TryGetValue(Normalize(line), out v) && v; } }

        private static string Normalize(string channel) { return (channel ?? string.Empty).Trim().TrimStart('/').Replace('\\', '/'); }
    }

    /// <summary> Stand-in for NationalInstruments.DAQmx.DaqException. </summary>
    public class DaqException : Exception
    {
        public DaqException(string message, int error) : base(message) { Error = error; }

        public int Error { get; private set; }
    }
}
