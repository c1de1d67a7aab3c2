/*
 * Drives IR328Serial against an IR328Box, whose PortName the client connects to. It checks each
 * answer in turn: version, humidity and temperature, DAC voltages, waveform state kept separately
 * per DAC, and a command the box fails, which surfaces as a plain Exception with a readable
 * message. The using blocks dispose the client first, then the box.
 */
using System;
using Lorvovia.IR328;
using SerialDevices;
using Xunit;

namespace AnalysisStudio.Tests.IR328
{
    public class IR328SerialTests
    {
        [Fact]
        public void IR328Serial_ReadsSensorsAndSetsDacsOverTheSerialLine()
        {
            using (var device = new IR328Box())
            using (var box = new IR328Serial())
            {
                box.Connect(new SerialPortConfig { Port = device.PortName });
                Assert.Equal("3.1", box.GetVersion());
                box.ReadHumidityAndTemperature(out var hum, out var temp);
                Assert.Equal(45.5, hum);
                Assert.Equal(23.25, temp);
                box.SetDAC(IR328Serial.DAC.DAC2, 1.5);
                Assert.Equal(1.5f, box.GetDAC(IR328Serial.DAC.DAC2));
                // A DAC that was never set reads 0.
                Assert.Equal(0f, box.GetDAC(IR328Serial.DAC.DAC1));
                box.StartDACWaveform(IR328Serial.DAC.DAC3, 1, 2, 10);
                Assert.Equal(IR328Serial.STATUS.WAVEFORM, box.GetDACState(IR328Serial.DAC.DAC3)); // each DAC's own state
                Assert.Equal(IR328Serial.STATUS.STATIC, box.GetDACState(IR328Serial.DAC.DAC1));
                box.StopDACWaveform(IR328Serial.DAC.DAC3);
                Assert.Equal(IR328Serial.STATUS.STATIC, box.GetDACState(IR328Serial.DAC.DAC3));
                // The failure is an Exception of exactly that type, since Assert.Throws does not
                // accept subclasses.
                var ex = Assert.Throws<Exception>(() => box.GetSerialNumber()); // a command the box fails
                Assert.Equal("Controller error reading serial number.", ex.Message);
            }
        }
    }
}
