// Stand-in for a Prior ProScan III stage controller (driven by Lorvovia.Stage's StageAxisPrior/StageXYPrior): "\r"-terminated
// commands, "\r"-terminated replies. Positions in microsteps (1 um each), never moving; acceleration 1000 um/s^2,
// 10 trigger counts per um; 'R' acknowledges moves, '0' other commands; STAGE lists the stage size.
using System.IO.Ports;

namespace SerialDevices
{
    public sealed class PriorProScan : PtyDevice
    {
        readonly double[] XY = new double[2];

        public PriorProScan(string link = null) : base("\r", 9600, link) { }

        protected override void Answer(string line, SerialPort port) => port.Write(Reply(line));

        string Reply(string line)
        {
            var f = line.Split(',');
            switch (f[0])
            {
                case "STAGE": return "SIZE_X = 100 MM\rSIZE_Y = 100 MM\rEND\r";
                case "RES": return "1\r";
                case "SAS": return "1000\r";
                case "TRIGGERRES": return "10\r";
                case "PX": return XY[0] + "\r";
                case "PY": return XY[1] + "\r";
                case "S": return f[1] == "?" ? "7\r" : "R\r";
                case "G": XY[0] = double.Parse(f[1]); XY[1] = double.Parse(f[2]); return "R\r";
                case "I": case "GR": case "X": case "Y": return "R\r";
                default: return "0\r";
            }
        }
    }
}
