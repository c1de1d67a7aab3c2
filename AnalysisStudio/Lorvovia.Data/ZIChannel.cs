/*
 * Binds one configured data channel to a node path on the shared Zurich Instruments connection and
 * reads values from it. The constructor checks the channel and the connection. Parse then turns
 * the channel's signal text into a node path, a data type and, for demodulator and aux-input
 * channels, a field selector, and it replaces a wildcard device segment with the first connected
 * device's name. Sample reads one value on demand, Subscribe and Unsubscribe toggle streaming for
 * that path, and the Value overloads pull the selected field out of streamed events.
 */
using System;
using System.Globalization;
using System.Linq;
using Lorvovia.Exceptions;
using Lorvovia.Zurich;

namespace Lorvovia.Data
{
    /// <summary>
    /// Wrapper class to provide easier access to Zurich Instruments devices.
    /// </summary>
    public class ZIChannel : IDisposable
    {
        /// <summary>
        /// Possible 'auxins' types for Lorvovia data channels.
        /// </summary>
        public enum AUXINSType : int
        {
            Ch0 = 0,
            Ch1 = 1
        }

        /// <summary>
        /// Possible 'demods' types for Lorvovia data channels.
        /// </summary>
        public enum DEMODSType : int
        {
            X = 0,
            Y = 1,
            R = 2,
            Theta = 3,
            Frequency = 4,
            Phase = 5,
            AuxIn0 = 6,
            AuxIn1 = 7
        }

        /// <summary>
        /// The fields below are set by the constructor and Parse; demodsType is meaningful only
        /// when dataType is Demod, and auxinsType only when it is AuxIn.
        /// </summary>
        private DataChannel channel;
        private string path;
        private Zurich.DataEvent.DataType dataType;
        private DEMODSType demodsType;
        private AUXINSType auxinsType;
        /// <summary>
        /// This is the shared connection taken from ConfigFileDataChannels and is not created here;
        /// Dispose only clears this reference, and it also serves as the lock object for
        /// subscription changes.
        /// </summary>
        private ZurichAPI zi;
        private bool disposed = false;

        /// <summary>
        /// Data channel wrapper.
        /// </summary>
        /// <param name="channel"></param>
        public ZIChannel(DataChannel channel)
        {
            try
            {
                if (!IsZIChannel(channel))
                {
                    throw new ArgumentException("Channel is not valid for a Zurich Instruments device.");
                }

                // The connection must already be open, because this class never connects, so a
                // missing or disconnected device makes construction fail.
                zi = ConfigFileDataChannels.ZI;
                if ((null == zi) || (!zi.IsConnected))
                {
                    throw new HardwareException("Zurich device is not available.");
                }

                this.channel = channel;

                Parse(this.channel.DataSignal);
            }
            catch (Exception e)
            {
                // On any failure zi is cleared before the exception is rethrown, so the abandoned
                // instance keeps no reference to the shared connection.
                zi = null;
                throw e;
            }
        }

        /// <summary>
        /// Wrapped data channel.
        /// </summary>
        public DataChannel DataChannel { get => channel; }

        /// <summary>
        /// Parsed data channel path.
        /// </summary>
        public string Path { get => path; }

        /// <summary>
        /// Parsed data type.
        /// </summary>
        public Zurich.DataEvent.DataType DataType { get => dataType; }

        /// <summary>
        /// Incoming data signal must start with "Zurich Instruments", for example,
        /// "Zurich Instruments, DEMODS, X" & "Zurich Instruments, AUXINS, Ch0".
        /// </summary>
        /// <param name="dataSignal"></param>
        private void Parse(string dataSignal)
        {
            if ((null == zi) || (!zi.IsConnected))
            {
                throw new HardwareException("Zurich device is not available.");
            }

            // Upper-casing once lets every later comparison use literal upper-case tokens such as
            // "DEMODS" and "THETA", so the signal text is matched without regard to case.
            string refined = dataSignal.ToUpperInvariant();

            if (!refined.StartsWith(DataChannel.ZIPrefix, true, CultureInfo.InvariantCulture))
            {
                throw new ArgumentException("Channel is not valid for a Zurich Instruments device.");
            }

            // Cutting at the prefix length minus one keeps the prefix's last character at the
            // front of the remainder.
            refined = refined.Substring(DataChannel.ZIPrefix.Length - 1); // leave the trailing space

            // dev1234/demods/0/sample.x
            // dev1234/demods/0/sample.y
            // dev1234/demods/0/sample.r
            // dev1234/demods/0/sample.theta
            // dev1234/demods/0/sample.frequency
            // dev1234/demods/0/sample.phase
            // dev1234/demods/0/sample.auxin0
            // dev1234/demods/0/sample.auxin1
            if (refined.Contains("DEMODS"))
            {
                // Demodulator channels read the node's SAMPLE leaf, and Value(DemodSample) later
                // selects one field from each sample.
                dataType = Zurich.DataEvent.DataType.Demod;

                // Everything after the last slash is the field name and is replaced with /SAMPLE;
                // for a remainder ending in "/DEMODS/0/THETA", the path ends in "/DEMODS/0/SAMPLE"
                // and the field is THETA.
                int index = refined.LastIndexOf('/');
                path = refined.Substring(0, index) + "/SAMPLE";

                string type = refined.Substring(index + 1);
                if ("X" == type)
                {
                    demodsType = DEMODSType.X;
                }
                else if ("Y" == type)
                {
                    demodsType = DEMODSType.Y;
                }
                else if ("R" == type)
                {
                    demodsType = DEMODSType.R;
                }
                else if ("THETA" == type)
                {
                    demodsType = DEMODSType.Theta;
                }
                else if ("FREQUENCY" == type)
                {
                    demodsType = DEMODSType.Frequency;
                }
                else if ("PHASE" == type)
                {
                    demodsType = DEMODSType.Phase;
                }
                else if ("AUXIN0" == type)
                {
                    demodsType = DEMODSType.AuxIn0;
                }
                else if ("AUXIN1" == type)
                {
                    demodsType = DEMODSType.AuxIn1;
                }
                else
                {
                    // Fallback to the current demodulator value.
                    dataType = Zurich.DataEvent.DataType.Double;
                    // An unrecognized field is not an error here: the whole remainder becomes the
                    // path, and it is read as a plain double node.
                    path = refined;
                }
            }
            // dev1234/auxins/0/sample.ch0
            // dev1234/auxins/0/sample.ch1
            else if (refined.Contains("AUXINS"))
            {
                dataType = Zurich.DataEvent.DataType.AuxIn;

                int index = refined.LastIndexOf('/');
                path = refined.Substring(0, index) + "/SAMPLE";

                string type = refined.Substring(index + 1);
                if ("CH0" == type)
                {
                    auxinsType = AUXINSType.Ch0;
                }
                else if ("CH1" == type)
                {
                    auxinsType = AUXINSType.Ch1;
                }
                else
                {
                    // Unlike demodulators, aux inputs have no fallback, so any field other than
                    // CH0 or CH1 rejects the channel.
                    throw new ArgumentException("Final data type for Zurich Instruments 'AUXINS' source not recognized.");
                }
            }
            // dev1234/auxouts/0/offset
            // dev1234/auxouts/0/scale
            // dev1234/auxouts/0/value
            else if (refined.Contains("AUXOUTS"))
            {
                // Aux outputs have no sample structure, so /VALUE is appended to the configured
                // path and the node is read as a double.
                dataType = Zurich.DataEvent.DataType.Double;

                path = refined + "/VALUE";
            }
            // dev1234/dios/0/input
            // dev1234/dios/0/drive
            // dev1234/dios/0/extclk
            // dev1234/dios/0/mode
            else if (refined.Contains("DIOS"))
            {
                dataType = Zurich.DataEvent.DataType.DIO;
                path = refined + "/INPUT";

                // The path and type are assigned first, but this throw makes construction of a
                // DIOS channel always fail.
                throw new NotSupportedException("Zurich channel type 'DIOS' is not supported at this time.");
            }
            else
            {
                // Text with none of the four tokens is rejected; because the tests run in order,
                // text with several tokens takes the first matching branch, with DEMODS tested
                // first.
                throw new ArgumentException("Zurich channel path is not recognized.");
            }

            try
            {
                string devName = GetDeviceName().ToUpperInvariant();
                string filter = path.ToUpperInvariant();

                if (filter.StartsWith("/*/"))
                {
                    path = String.Format(@"/{0}{1}", devName, filter.Remove(0, 2)); // remove first two characters
                }
                else if (filter.StartsWith("/DEV*/"))
                {
                    path = String.Format(@"/{0}{1}", devName, filter.Remove(0, 5)); // remove first five characters
                }
            }
            catch (Exception e)
            {
                // Any failure here, including having no connected device, comes out as a general
                // Exception rather than a HardwareException.
                throw new Exception(String.Format("Error resolving Zurich channel name using Zurich device name.", e));
            }
        }

        /// <summary>
        /// Helper method to identify a Zurich channel type.
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public static bool IsZIChannel(DataChannel channel)
        {
            return channel.IsZI;
        }

        private string GetDeviceName()
        {
            // Top-level node names starting with dev, in any case, are taken as devices; when
            // several are connected, the first in listing order is used for every wildcard.
            string[] list = zi.ListNodes("/", ZurichAPI.ListFlags.None)
                              .Where(x => x.StartsWith("dev", StringComparison.InvariantCultureIgnoreCase))
                              .ToArray();

            if (0 != list.Length)
            {
                return list[0];
            }

            throw new HardwareException("No Zurich devices are connected.");
        }

        private double SampleDemod()
        {
            // This uses the most recent demodulator sample on the path; a null sample becomes NaN
            // instead of an exception.
            DemodSample sample = zi.GetLastDemodSample(Path);

            if (sample != null)
            {
                return Value(sample);
            }

            return Double.NaN;
        }

        private double SampleAuxIn()
        {
            AuxInSample sample = zi.GetLastAuxInSample(Path);

            if (sample != null)
            {
                return Value(sample);
            }

            return Double.NaN;
        }

        /// <summary>
        /// Samples a fixed path.
        /// </summary>
        /// <returns></returns>
        public double Sample()
        {
            // Double and Integer nodes are read directly, while AuxIn and Demod read the last
            // sample and extract the selected field. Parse throws whenever it sets DIO, so the
            // default branch only guards against unexpected types.
            switch (dataType)
            {
                case Zurich.DataEvent.DataType.Double:
                    return zi.GetValueD(Path);

                case Zurich.DataEvent.DataType.Integer:
                    return zi.GetValueI(Path);

                case Zurich.DataEvent.DataType.AuxIn:
                    return SampleAuxIn();

                case Zurich.DataEvent.DataType.Demod:
                    return SampleDemod();

                default:
                    throw new ArgumentException("Unsupported data type.");
            }
        }

        /// <summary>
        /// Helper method for automatic data type conversion.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public double Value(DataEvent obj, int index)
        {
            // The event must carry the type this channel parsed; index picks one entry from the
            // event's array of that type, and an out-of-range index throws from the array access.
            if (dataType != obj.Type)
            {
                throw new ArgumentException("Mismatched Zurich data types.");
            }

            switch (dataType)
            {
                case Zurich.DataEvent.DataType.Double:
                    // Double and Integer events hold raw numbers, so the entry is returned as it
                    // is.
                    return obj.Double[index];

                case Zurich.DataEvent.DataType.Integer:
                    return obj.Integer[index];

                case Zurich.DataEvent.DataType.AuxIn:
                    return Value(obj.AuxInSample[index]);

                case Zurich.DataEvent.DataType.Demod:
                    return Value(obj.DemodSample[index]);

                default:
                    throw new ArgumentException("Unsupported data type.");
            }
        }

        /// <summary>
        /// Values, AUXINS.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public double Value(AuxInSample obj)
        {
            // Calling this on a channel parsed as another type throws, even if the sample itself
            // is valid.
            if (Zurich.DataEvent.DataType.AuxIn != dataType)
            {
                throw new ArgumentException("Incorrect data type.");
            }

            switch (auxinsType)
            {
                case AUXINSType.Ch0:
                    return obj.Ch0;

                case AUXINSType.Ch1:
                    return obj.Ch1;

                default:
                    throw new ArgumentException("Unrecognized Zurich 'auxins' data type");
            }
        }

        /// <summary>
        /// Values, DEMODS.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public double Value(DemodSample obj)
        {
            if (Zurich.DataEvent.DataType.Demod != dataType)
            {
                throw new ArgumentException("Incorrect data type.");
            }

            switch (demodsType)
            {
                case DEMODSType.X:
                    return obj.X;

                case DEMODSType.Y:
                    return obj.Y;

                case DEMODSType.R:
                    // R and Theta are computed from X and Y rather than read: X=3 and Y=4 give
                    // R=5.
                    return Math.Sqrt((obj.X * obj.X) + (obj.Y * obj.Y));

                case DEMODSType.Theta:
                    // Atan2 gives radians in the range -pi to pi, which are converted to degrees,
                    // so X=0, Y=1 gives 90 and X=-1, Y=0 gives 180.
                    return Math.Atan2(obj.Y, obj.X) * 180 / Math.PI;

                case DEMODSType.Frequency:
                    return obj.Frequency;

                case DEMODSType.Phase:
                    return obj.Phase;

                case DEMODSType.AuxIn0:
                    return obj.AuxIn0;

                case DEMODSType.AuxIn1:
                    return obj.AuxIn1;

                default:
                    throw new ArgumentException("Unrecognized Zurich 'demods' data type");
            }
        }

        /// <summary>
        /// Values, DIOS.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public uint Value(DIOSample obj)
        {
            // The DIO and timestamp accessors below do no data-type check and simply return the
            // sample's own field.
            return obj.Bits;
        }

        /// <summary>
        /// Timestamps, AUXINS.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public ulong Timestamp(AuxInSample obj)
        {
            return obj.TimeStamp;
        }

        /// <summary>
        /// Timestamps, DEMODS.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public ulong Timestamp(DemodSample obj)
        {
            return obj.TimeStamp;
        }

        /// <summary>
        /// Timestamps, DIOS.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public ulong Timestamp(DIOSample obj)
        {
            return obj.TimeStamp;
        }

        /// <summary>
        /// Subscribes (streams) from a Zurich device.
        /// </summary>
        public void Subscribe()
        {
            if ((null == zi) || (!zi.IsConnected))
            {
                throw new HardwareException("No Zurich device is connected.");
            }

            // Double and Integer channels return without subscribing and leave IsSubscribed false,
            // so a later Unsubscribe has nothing to do for them.
            switch (dataType)
            {
                case Zurich.DataEvent.DataType.Double:
                case Zurich.DataEvent.DataType.Integer:
                    // Does not support subscription/streaming. These can only be sampled.
                    return;

                default:
                    break; // fall through and subscribe
            }

            // Locking on the shared connection makes the subscribe call and the flag update one
            // step with respect to other code that locks the same instance.
            lock (zi)
            {
                zi.Subscribe(Path);
                IsSubscribed = true;
            }
        }

        /// <summary>
        /// Unsubscribes (stop streaming) from a Zurich device.
        /// </summary>
        public void Unsubscribe()
        {
            if ((null == zi) || (!zi.IsConnected))
            {
                throw new HardwareException("No Zurich device is connected.");
            }

            lock (zi)
            {
                if (IsSubscribed)
                {
                    try
                    {
                        zi.Unsubscribe(Path);
                    }
                    finally
                    {
                        // The flag is cleared even when the device call throws, so a later
                        // Unsubscribe or Dispose does not retry it.
                        IsSubscribed = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if streaming is active.
        /// </summary>
        public bool IsSubscribed { get; private set; }

        /// <summary>
        /// IDisposable interface.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// IDisposable pattern.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Unsubscribe throws when the device is disconnected, so it is called only on
                    // a live connection; if the device is already gone, zi is kept and only the
                    // disposed flag changes.
                    if ((null != zi) && (zi.IsConnected))
                    {
                        Unsubscribe();
                        zi = null;
                    }
                }

                // Setting this flag makes any further Dispose calls do nothing.
                disposed = true;
            }
        }
    }
}
