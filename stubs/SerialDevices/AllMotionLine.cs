// Stand-in for the AllMotion stepper boards (EZHR17EN, EZ4AXIS: driven by Lorvovia.Stage's StageComAllMotion, StageAxisAllMotion,
// StageAxisEZHR17ENSerial) on one multi-drop serial line: "/<board><commands>[R]" lines, each answered
// "<FF>/0" + status ('`': ready, no error) + data. A board keeps its axes' positions (microsteps) and the axis 'aM'
// selected: A moves absolute, P/D relative, z assigns the position, Z homes to 0; moves end at once, other operands
// are settings. Queries: ?0 the position, ?aA all four, Q the status, & the firmware; T stops.
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;

namespace SerialDevices
{
    public sealed class AllMotionLine : PtyDevice
    {
        readonly Dictionary<string, int> positions = new Dictionary<string, int>(); // "<board> <axis>"
        readonly Dictionary<char, int> selected = new Dictionary<char, int>();

        public AllMotionLine(string link = null) : base("\n", 9600, link) { }

        int Position(int board, int axis = 1) => positions.TryGetValue(board + " " + axis, out int p) ? p : 0;

        protected override void Answer(string line, SerialPort port)
        {
            if (line.Length < 2 || line[0] != '/') return;
            char board = line[1];
            selected.TryGetValue(board, out int axis);
            axis = System.Math.Max(1, axis);
            string cmd = line.Substring(2), data = "";
            if (cmd == "?0") data = Position(board - '0', axis).ToString();
            else if (cmd == "?aA") data = string.Join(",", Enumerable.Range(1, 4).Select(a => Position(board - '0', a)));
            else if (cmd == "&") data = "EZHR17EN V6.98";
            else foreach (Match m in Regex.Matches(cmd.TrimEnd('R'), @"(aM|[A-Za-z])([-\d,]*)"))
            {
                string op = m.Groups[1].Value;
                string[] v = m.Groups[2].Value.Split(',');
                if (op == "aM") { selected[board] = int.Parse(v[0]); continue; }
                for (int i = 0; i < v.Length; ++i)
                {
                    string key = board + " " + (v.Length == 1 ? axis : i + 1);
                    int n = v[i].Length > 0 ? int.Parse(v[i]) : 0, p = positions.TryGetValue(key, out int q) ? q : 0;
                    if (v[i].Length == 0 && op != "Z") continue;
                    switch (op)
                    {
                        case "A": case "z": positions[key] = n; break;
                        case "P": positions[key] = p + n; break;
                        case "D": positions[key] = p - n; break;
                        case "Z": positions[key] = 0; break;
                    }
                }
            }
            // Here the status is always ready and no ETX (0x03) comes before CR LF, unlike a real
            // AllMotion board, which ends its data with ETX.
            port.Write("\xFF/0`" + data + "\r\n");
        }
    }
}
