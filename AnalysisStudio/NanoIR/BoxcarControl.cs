/*
 * Holds the acquisition settings for a boxcar co-averaging capture: coaverage count, sample rate
 * and size, capture delay, trigger mode and soft trigger timing, re-arm mode, FFT options,
 * filtering and a settle time. The default constructor takes most values from
 * ConfigFile<ConfigFileIR6455>.Config, so that configuration must be readable before an instance
 * is built, and the values are fixed at construction rather than tracking later configuration
 * changes. Copy assigns every property one by one and serves both the copy constructor and Clone.
 * Equals compares all fourteen properties.
 */
using Lorvovia.Config;
using System;

namespace AnalysisStudio.NanoIR
{
    public class BoxcarControl : ICloneable, IEquatable<BoxcarControl>
    {
        public int Coaverages { get; set; }

        public double SampleRateHz { get; set; }

        public int SampleSize { get; set; }

        public double CaptureDelayUs { get; set; }

        public CoAvgTrigger Trigger { get; set; }

        public double SoftTrigDelayUs { get; set; }

        public double SoftTrigHoldUs { get; set; }

        public double SoftTrigRestUs { get; set; }

        public CoAvgReArm ReArm { get; set; }

        public bool FFTEnable { get; set; }

        public HSInput FFTInput { get; set; }

        public FFTWindow Window { get; set; }

        public bool FilterEnable { get; set; }

        public TimeSpan SettleTime { get; set; }

        public BoxcarControl()
        {
            // The coaverage count, trigger mode, re-arm mode, FFT window and filter flag are fixed
            // defaults here, while the remaining settings come from the configuration.
            Coaverages = 128;
            SampleRateHz = ConfigFile<ConfigFileIR6455>.Config.SampleRateValue();
            SampleSize = ConfigFile<ConfigFileIR6455>.Config.SampleSize;
            CaptureDelayUs = ConfigFile<ConfigFileIR6455>.Config.Delay;
            Trigger = CoAvgTrigger.External;
            SoftTrigDelayUs = ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseDelayUS;
            SoftTrigHoldUs = ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseHoldUS;
            SoftTrigRestUs = ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseRestUS;
            ReArm = CoAvgReArm.Automatic;
            FFTEnable = ConfigFile<ConfigFileIR6455>.Config.EnableRingFFT;
            // The configured ring input is converted through HardwareInterfaceNanoIR6455.Convert
            // into the HSInput type this property holds.
            FFTInput = HardwareInterfaceNanoIR6455.Convert(ConfigFile<ConfigFileIR6455>.Config.RingInput);
            Window = FFTWindow.HalfGaussian;
            FilterEnable = true;
            // The configured settle time is read as milliseconds; for example, 250 becomes a
            // TimeSpan of 0.25 seconds.
            SettleTime = TimeSpan.FromMilliseconds(ConfigFile<ConfigFileIR6455>.Config.SettleTime);
        }

        public BoxcarControl(BoxcarControl obj)
        {
            Copy(obj);
        }

        /// <summary>
        /// obj must not be null, because its first property is read without a check.
        /// </summary>
        public void Copy(BoxcarControl obj)
        {
            Coaverages = obj.Coaverages;
            SampleRateHz = obj.SampleRateHz;
            SampleSize = obj.SampleSize;
            CaptureDelayUs = obj.CaptureDelayUs;
            Trigger = obj.Trigger;
            SoftTrigDelayUs = obj.SoftTrigDelayUs;
            SoftTrigHoldUs = obj.SoftTrigHoldUs;
            SoftTrigRestUs = obj.SoftTrigRestUs;
            ReArm = obj.ReArm;
            FFTEnable = obj.FFTEnable;
            FFTInput = obj.FFTInput;
            Window = obj.Window;
            FilterEnable = obj.FilterEnable;
            SettleTime = obj.SettleTime;
        }

        public object Clone()
        {
            return new BoxcarControl(this);
        }

        public bool Equals(BoxcarControl obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Doubles are compared exactly, so sample rates or delays that differ only by rounding
            // make two controls unequal; TimeSpan.Equals compares tick counts.
            return Coaverages.Equals(obj.Coaverages) &&
                   SampleRateHz.Equals(obj.SampleRateHz) && SampleSize.Equals(obj.SampleSize) &&
                   CaptureDelayUs.Equals(obj.CaptureDelayUs) && Trigger.Equals(obj.Trigger) &&
                   SoftTrigDelayUs.Equals(obj.SoftTrigDelayUs) && SoftTrigHoldUs.Equals(obj.SoftTrigHoldUs) &&
                   SoftTrigRestUs.Equals(obj.SoftTrigRestUs) && ReArm.Equals(obj.ReArm) &&
                   FFTEnable.Equals(obj.FFTEnable) && FFTInput.Equals(obj.FFTInput) &&
                   Window.Equals(obj.Window) && FilterEnable.Equals(obj.FilterEnable) &&
                   TimeSpan.Equals(SettleTime, obj.SettleTime);
        }
    }
}
