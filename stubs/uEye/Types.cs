// Stand-in for the IDS uEye .NET interface: the uEye.Types value types that VideoCtrl uses.
using System;

namespace uEye.Types
{
    /// <summary>A setting's allowed values: Minimum to Maximum in steps of Increment.</summary>
    public struct Range<T> where T : struct, IComparable<T>
    {
        public Range(T minimum, T maximum, T increment)
        {
            Minimum = minimum;
            Maximum = maximum;
            Increment = increment;
        }

        public T Minimum { get; }
        public T Maximum { get; }
        public T Increment { get; }

        /// <summary>True when the value lies in the range and on its grid of increments.</summary>
        public bool ContainsValue(T value)
        {
            if (value.CompareTo(Minimum) < 0 || value.CompareTo(Maximum) > 0)
                return false;
            double increment = Convert.ToDouble(Increment);
            if (increment <= 0)
                return true;
            double steps = (Convert.ToDouble(value) - Convert.ToDouble(Minimum)) / increment;
            return Math.Abs(steps - Math.Round(steps)) < 1e-6;
        }
    }

    /// <summary>One entry of the camera list.</summary>
    public struct CameraInformation
    {
        public int CameraID { get; set; }
    }

    /// <summary>Counters of frames the camera could not deliver, by cause.</summary>
    public class CaptureStatus
    {
        public class ApiCounters { public uint ConversionFailed, ImageLocked, NoDestMem; }
        public class DriverCounters { public uint DeviceNotReady, OutOfBuffer; }
        public class EthCounters { public uint BufferOverrun, MissedImages; }
        public class UsbCounters { public uint TransferFailed; }

        public ApiCounters Api = new ApiCounters();
        public DriverCounters Driver = new DriverCounters();
        public EthCounters Eth = new EthCounters();
        public UsbCounters Usb = new UsbCounters();
        public uint DevTimeout;
        public uint Total;
    }
}
