// Stand-in for the IR328 box (firmware 3.1, driven by Lorvovia.IR328's IR328Serial): "/cmd args" lines, answered "cmd PASS values..."
// (floats as the hex of their bits) or "cmd FAIL". It reads its humidity/temperature (45.5 %, 23.25 C) and O2 (20.75 %)
// sensors and keeps its four DAC outputs and their states ("sgt <dac>"; a bare "sgt" fails): a waveform runs until
// stopped ("wav 1|0 <dac> ..."), a ramp ends at once at its end value.
using System;
using System.IO.Ports;

namespace SerialDevices
{
    public sealed class IR328Box : PtyDevice
    {
        readonly float[] Dacs = new float[4];
        readonly byte[] States = new byte[4]; // IR328Serial.STATUS: 0 static, 2 waveform

        public IR328Box(string link = null) : base("\n", 115200, link) { }

        static string Hex(float v) => BitConverter.ToUInt32(BitConverter.GetBytes(v), 0).ToString("X");
        static float FromHex(string h) => BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(h, 16)), 0);

        protected override void Answer(string line, SerialPort port)
        {
            var a = line.TrimStart('/').Split(' ');
            string reply = a[0] + " PASS";
            switch (a[0])
            {
                case "nop": case "ini": break;
                case "wav": States[int.Parse(a[2])] = (byte)(a[1] == "1" ? 2 : 0); break;
                case "ver": reply += " 3.1"; break;
                case "rht": reply += $" {Hex(45.5f)} {Hex(23.25f)}"; break;
                case "o2p": reply += " " + Hex(20.75f); break;
                case "dac": Dacs[int.Parse(a[1])] = FromHex(a[2]); break;
                case "rmp": Dacs[int.Parse(a[1])] = FromHex(a[3]); break; // the DAC is static again at once
                case "sgt" when a.Length > 1: reply += " " + States[int.Parse(a[1])]; break;
                case "vgt": reply += " " + Hex(Dacs[int.Parse(a[1])]); break;
                default: reply = a[0] + " FAIL"; break;
            }
            port.Write(reply + "\r\n");
        }
    }
}
