// Stand-in for the Coherent power meter on its serial line (driven by Lorvovia.IRLaserCtrl's IRPowerMeterCtrl): "<CMD>[value]\r\n"
// commands, no echo. A command alone reads its setting (digits first), with a value sets it ("OK"); the settings are
// STR (the stream), RNG (energy range), TRG (trigger level), AUT (auto-ranging), ZRO (baseline offset: a set answers
// the offset, then "OK"). STR1 is not answered (as the meter's shutter commands); VER gives the firmware; anything
// else, an empty line too, is answered "ERR".
using System.Collections.Generic;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace SerialDevices
{
    public sealed class CoherentPowerMeter : PtyDevice
    {
        readonly Dictionary<string, string> Settings = new Dictionary<string, string>
        {
            { "STR", "0" }, { "RNG", "10" }, { "TRG", "4" }, { "AUT", "0" }, { "ZRO", "0" },
        };

        public CoherentPowerMeter(string link = null) : base("\n", 921600, link, emptyLines: true) { }

        protected override void Answer(string line, SerialPort port)
        {
            var m = Regex.Match(line.ToUpperInvariant(), @"^([A-Z]{3})(\d*)$");
            string cmd = m.Groups[1].Value, value = m.Groups[2].Value;
            if (cmd == "VER") { port.Write("Coherent power meter V2.05\r\n"); return; }
            if (!m.Success || !Settings.ContainsKey(cmd)) { port.Write("ERR\r\n"); return; }
            if (value.Length == 0) { port.Write(Settings[cmd] + "\r\n"); return; }
            Settings[cmd] = value;
            if (cmd == "STR" && value == "1") return;
            port.Write((cmd == "ZRO" ? value + "\r\n" : "") + "OK\r\n");
        }
    }
}
