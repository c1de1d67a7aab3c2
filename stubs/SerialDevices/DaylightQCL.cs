// Stand-in for a Daylight Solutions QCL laser on its serial line (driven by Lorvovia.IRLaserCtrl's IRLaserCtrlDaylightQCL): SCPI commands
// ("<root> <value>" sets, "<root>?" reads), one reply line a query. It keeps its settings (tuned wave number, emission,
// pulse mode, rate, duty cycle, width, current) with their limits: a set outside them, or an unknown command, goes into
// its error queue (-222, -113), read by :syst:error:count? and :syst:error:code:all? (which empties it). Tuning is done
// at once (*STB? bit 0 clear). It starts in internal-pulse mode, as an AFM-IR system runs it.
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;

namespace SerialDevices
{
    public sealed class DaylightQCL : PtyDevice
    {
        readonly Dictionary<string, string> Settings = new Dictionary<string, string>
        {
            { ":laser:set", "1500" }, { ":laser:set:min", "1045" }, { ":laser:set:max", "1875" }, { ":laser:outp", "0" },
            { ":pulse:mode", "1" }, { ":pulse:freq", "20" }, { ":pulse:freq:min", "10" }, { ":pulse:freq:max", "500" },
            { ":pulse:duty", "30" }, { ":pulse:duty:min", "20" }, { ":pulse:duty:max", "80" },
            { ":pulse:width", "0.1" }, { ":pulse:width:min", "0.1" }, { ":pulse:width:max", "0.3" },
            { ":laser:curr", "0" }, { ":laser:curr:min", "0" }, { ":laser:curr:max", "1000" },
        };
        readonly List<int> errors = new List<int>();

        public DaylightQCL(string link = null) : base("\n", 19200, link) { }

        protected override void Answer(string line, SerialPort port)
        {
            string cmd = line.ToLowerInvariant();
            if (cmd.EndsWith("?"))
            {
                string root = cmd.TrimEnd('?'), reply = "";
                if (root == "*idn") reply = "Daylight Solutions,QCL,1001,2.3.4";
                else if (root == "*stb") reply = "0";
                else if (root == ":syst:error:count") reply = errors.Count.ToString();
                else if (root == ":syst:error:code:all")
                {
                    reply = errors.Count == 0 ? "0" : string.Join(",", errors);
                    errors.Clear();
                }
                else if (!Settings.TryGetValue(root, out reply)) { errors.Add(-113); reply = ""; }
                port.Write(reply + "\n");
                return;
            }
            var a = cmd.Split(' ');
            if (a.Length != 2 || !Settings.ContainsKey(a[0]) || !double.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double v)) { errors.Add(-113); return; }
            if (Settings.TryGetValue(a[0] + ":min", out string min) && (v < double.Parse(min, CultureInfo.InvariantCulture) || v > double.Parse(Settings[a[0] + ":max"], CultureInfo.InvariantCulture))) { errors.Add(-222); return; }
            Settings[a[0]] = a[1];
        }
    }
}
