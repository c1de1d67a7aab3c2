// Stand-in for a Galil DMC-30010 servo controller, axis A (driven by AnalysisStudio's GalilDMC30010Servo): "CMD\r" commands (echo
// off), answered "data\r\n:" or ":" alone. The axis moves at SP counts/s between two hard stops (-5000, 125000); TE is
// the commanded minus the actual position, DP defines the position there.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO.Ports;

namespace SerialDevices
{
    public sealed class GalilDMC30010 : PtyDevice
    {
        readonly Stopwatch clock = Stopwatch.StartNew();
        double from = 0, t0 = 0, to = 0, v = 0, sp = 20000, offset = 0, next = 0, jog = 0;
        int sc = 1;

        public GalilDMC30010(string link = null) : base("\r", 115200, link) { }

        double Cmd() => from + Math.Sign(to - from) * Math.Min(Math.Abs(to - from), v * (clock.Elapsed.TotalSeconds - t0));
        double Act() => Math.Max(-5000, Math.Min(125000, Cmd()));
        void Begin(double target, double speed) { from = Cmd(); t0 = clock.Elapsed.TotalSeconds; to = target; v = speed; sc = 0; }

        protected override void Answer(string line, SerialPort port)
        {
            string c = line.Length < 2 ? line : line.Substring(0, 2), arg = line.Substring(c.Length).TrimStart('*', '=');
            double n = arg.Length > 0 && arg != "?" && arg != "A" ? double.Parse(arg, CultureInfo.InvariantCulture) : 0;
            Func<double, string> f = x => Math.Round(x).ToString(CultureInfo.InvariantCulture) + "\r\n";
            string answer = "";
            switch (c)
            {
                case "TP": answer = f(Act() + offset); break;
                case "TE": answer = f(Cmd() - Act()); break;
                case "TB": answer = f(1); break; // bit 7 clear: no program runs
                case "SC": if (sc == 0 && Cmd() == to) sc = 1; answer = f(sc); break;
                case "SP": if (arg == "?") answer = f(sp); else sp = n; break;
                case "PA": next = n - offset; jog = 0; break;
                case "JG": jog = n; break;
                case "BG": if (jog != 0) Begin(Math.Sign(jog) * 1e9, Math.Abs(jog)); else Begin(next, sp); break;
                case "IP": Begin(Cmd() + n, sp); break;
                case "ST": from = to = Cmd(); sc = 4; break;
                case "SH": from = to = Act(); break;
                case "DP": offset = n - Act(); break;
                case "TC": answer = "1 Unrecognized command\r\n"; break;
            }
            // Unknown commands are answered ':' too; a real Galil answers '?' to a command it
            // rejects.
            port.Write(answer + ":");
        }
    }
}
