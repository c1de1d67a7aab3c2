// Stand-in for Bruker's NanoScope program, reached through its COM automation objects "Nanoscope.zApi" and
// "Nanoscope.OpenArchitecture". The AFM is a host program: this only keeps the values it is given and returns a
// plain tilted-plane image for the channels it reports, so that the project's late-bound calls run.
using System;

namespace Nanoscope
{
    // The microscope state shared by both automation objects, as the one NanoScope program behind them.
    internal static class Instrument
    {
        public static double IntegralGain = 1, ProportionalGain = 1, Setpoint, Amplitude, Deflection, ScanSize = 10;
        public static float XOffset, YOffset, ScanAngle, AspectRatio = 1;
        public static readonly string[] Channels = { "Height", "Amplitude", "Off", "Off", "Off", "Off", "Off", "Off" };
        public static readonly string[] Units = { "nm", "mV", "", "", "", "", "", "" };
        public const int Columns = 64, Rows = 64;
    }

    public class zApi
    {
        public double GetIntegralGain() { return Instrument.IntegralGain; }
        public void SetIntegralGain(double value) { Instrument.IntegralGain = value; }
        public double GetProportionalGain() { return Instrument.ProportionalGain; }
        public void SetProportionalGain(double value) { Instrument.ProportionalGain = value; }
        public double GetSetpoint() { return Instrument.Setpoint; }
        public void SetSetpoint(double value) { Instrument.Setpoint = value; }
        public double GetAmplitude() { return Instrument.Amplitude; }
        public void SetAmplitude(double value) { Instrument.Amplitude = value; }
        public double GetDeflection() { return Instrument.Deflection; }
        public void SetDeflection(double value) { Instrument.Deflection = value; }
        public double GetScanSize() { return Instrument.ScanSize; }
        public void SetScanSize(double value) { Instrument.ScanSize = value; }
        public double XOffset { get { return Instrument.XOffset; } set { Instrument.XOffset = (float)value; } }
        public double YOffset { get { return Instrument.YOffset; } set { Instrument.YOffset = (float)value; } }
    }

    public class OpenArchitecture
    {
        public float AspectRatio { get { return Instrument.AspectRatio; } }
        public float ScanAngle { get { return Instrument.ScanAngle; } }
        // VARIANT properties: callers set them with double or float and read a float back.
        public object XOffset { get { return Instrument.XOffset; } set { Instrument.XOffset = Convert.ToSingle(value); } }
        public object YOffset { get { return Instrument.YOffset; } set { Instrument.YOffset = Convert.ToSingle(value); } }

        public void GetImageChannelInfo(int channel, ref int dataType, ref float zScale, ref string label, ref string units)
        {
            if (channel < 1 || channel > Instrument.Channels.Length) throw new ArgumentOutOfRangeException(nameof(channel));
            dataType = 32;
            zScale = 1f / 0x10000;
            label = Instrument.Channels[channel - 1];
            units = Instrument.Units[channel - 1];
        }

        public void GetImageChannelData(int channel, bool reverse, ref int[] data, ref int columns, ref int rows, ref float scale)
        {
            columns = Instrument.Columns;
            rows = Instrument.Rows;
            scale = (float)(Instrument.ScanSize / columns);
            data = new int[columns * rows];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                    data[r * columns + c] = channel * 1000 + (reverse ? columns - 1 - c : c) * 10 + r;
        }
    }
}
