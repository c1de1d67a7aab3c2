// Stand-in for the nanoTA 6711 controller (driven by nanoTA6711Serial's nanoTA6711SerialPort). Built on the serial format, not on
// nanoTA6711Serial's own CmdParser emulator: that one answers only inside the driver (ramp state and channel data come from its
// memory, "grs" by name), knows no gcd/gcds/sd/fe/loadNewFirmware and says no "Firmware Version:" in its ver reply.
// Each command line is echoed, answered, and ended with "OK" ("fe" answers "<line> enabled"). It keeps the data signals
// set (sd), the channels' signals, the 512-point heating waveform, the ramp time and resolution; a started ramp runs
// for its ramp time in real time, making 'resolution' points a second: Vheat and the channels' data follow the heating
// waveform. "loadNewFirmware <bytes>" takes the image, asks 1 s to write its flash ("WAIT 1000"), then answers OK.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;

namespace SerialDevices
{
    public sealed class TA6711 : PtyDevice
    {
        const int RUNNING = 1, STOPPED = 3, COMPLETE = 4; // nanoTA6711Serial.RampState
        readonly ushort[] wave = new ushort[512];
        readonly Dictionary<string, int> signals = new Dictionary<string, int>();
        readonly Dictionary<int, string> channels = new Dictionary<int, string>();
        readonly Stopwatch ramp = new Stopwatch();
        int rampTime = 10, resolution = 512, state = STOPPED;
        public byte[] Firmware { get; private set; }

        public TA6711(string link = null) : base("\n", 921600, link) { }

        int Total => Math.Max(1, (int)((long)resolution * rampTime / 1000));
        int Made => state == RUNNING ? Math.Min(Total, (int)(ramp.Elapsed.TotalSeconds * resolution)) : Total;
        int Point(int n) => wave[Math.Min(511, n * 512 / Total)];
        int Signal(string name)
        {
            if (name == "Vheat" && state == RUNNING) return Point(Math.Max(0, Made - 1));
            return signals.TryGetValue(name, out int v) ? v : 0;
        }

        protected override void Answer(string line, SerialPort port)
        {
            var a = line.Split(' ');
            if (a[0] == "fe") { port.Write(line + " enabled\r\nOK\r\n"); return; }
            port.Write(line + "\r\n");
            if (state == RUNNING && Made == Total) { state = COMPLETE; signals["Vheat"] = Point(Total - 1); }
            switch (a[0])
            {
                case "ver": port.Write("nanoTA6711 controller\r\nFirmware Version:1.2.5 Jun 1 2012\r\n"); break;
                case "waveform": Buffer.BlockCopy(Read(port, 1024), 0, wave, 0, 1024); break;
                case "rampTime": rampTime = int.Parse(a[1]); break;
                case "rampResolution": resolution = int.Parse(a[1]); break;
                case "rampStart": ramp.Restart(); state = RUNNING; break;
                case "rampStop": if (state == RUNNING) signals["Vheat"] = Signal("Vheat"); state = STOPPED; break;
                case "grs": port.Write(state + "\r\n"); break;
                case "gcds": port.Write(Made + "\r\n"); break;
                case "gcd":
                    int start = int.Parse(a[2]), size = int.Parse(a[3]);
                    var data = new byte[size * 2];
                    for (int i = 0; i < size; i++) { int v = Point(start + i); data[2 * i] = (byte)v; data[2 * i + 1] = (byte)(v >> 8); }
                    port.Write(data, 0, data.Length);
                    break;
                case "sd": signals[a[1]] = int.Parse(a[2]); break;
                case "channel1": channels[1] = a[1]; break;
                case "channel2": channels[2] = a[1]; break;
                case "setChannel": channels[int.Parse(a[1])] = a[2]; break;
                case "readDataSignal": case "rds": port.Write(Signal(a[1]) + "\r\n"); break;
                case "readChannel": port.Write(Signal(channels.TryGetValue(int.Parse(a[1]), out string s) ? s : "") + "\r\n"); break;
                case "loadNewFirmware":
                    Firmware = Read(port, int.Parse(a[1]));
                    port.Write("WAIT 1000\r\n");
                    break;
            }
            port.Write("OK\r\n");
        }

        // A binary block after its command: the driver's WriteLine adds a LF after the command's CRLF, then the block.
        static byte[] Read(SerialPort port, int size)
        {
            var buf = new byte[1 + size];
            for (int n = 0; n < buf.Length; ) n += port.Read(buf, n, buf.Length - n);
            var block = new byte[size];
            Buffer.BlockCopy(buf, 1, block, 0, size);
            return block;
        }
    }
}
