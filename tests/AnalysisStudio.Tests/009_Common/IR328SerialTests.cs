using System;
using System.IO.Ports;
using Lorvovia.IR328;
using Xunit;

namespace AnalysisStudio.Tests.IR328
{
    public class IR328SerialTests
    {
        static string Hex(float v) => BitConverter.ToUInt32(BitConverter.GetBytes(v), 0).ToString("X");
        static float FromHex(string h) => BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(h, 16)), 0);

        // Stand-in IR328 box: "/cmd args" lines, answered "cmd PASS values..." (floats as hex of their bits).
        readonly float[] dacs = new float[4];
        void Answer(string line, SerialPort port)
        {
            var a = line.TrimStart('/').Split(' ');
            string reply;
            switch (a[0])
            {
                case "nop": case "ini": reply = a[0] + " PASS"; break;
                case "ver": reply = "ver PASS 2.1 build 7"; break;
                case "rht": reply = $"rht PASS {Hex(45.5f)} {Hex(23.25f)}"; break;
                case "dac": dacs[int.Parse(a[1])] = FromHex(a[2]); reply = "dac PASS"; break;
                case "vgt": reply = "vgt PASS " + Hex(dacs[int.Parse(a[1])]); break;
                default: reply = a[0] + " FAIL"; break;
            }
            port.Write(reply + "\r\n");
        }

        [Fact]
        public void IR328Serial_ReadsSensorsAndSetsDacsOverTheSerialLine()
        {
            using (var device = new PtyDevice(Answer))
            using (var box = new IR328Serial())
            {
                box.Connect(new SerialPortConfig { Port = device.PortName });
                Assert.Equal("2.1 build 7", box.GetVersion());
                box.ReadHumidityAndTemperature(out var hum, out var temp);
                Assert.Equal(45.5, hum);
                Assert.Equal(23.25, temp);
                box.SetDAC(IR328Serial.DAC.DAC2, 1.5);
                Assert.Equal(1.5f, box.GetDAC(IR328Serial.DAC.DAC2));
                Assert.Equal(0f, box.GetDAC(IR328Serial.DAC.DAC1));
                var ex = Assert.Throws<Exception>(() => box.ReadO2Percent());
                Assert.Equal("Controller error reading O2%.", ex.Message);
            }
        }
    }
}
