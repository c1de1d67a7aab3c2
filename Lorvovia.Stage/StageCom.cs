/*
 * Holds the connection objects that stage axes use. An abstract base declares connect, disconnect
 * and state calls and keeps the last error and message text. One connection creates a required
 * automation object and an optional second one, and reads or writes X and Y offsets on them
 * through late-bound reflection. A serial connection wraps a SerialPort that is assigned and
 * opened elsewhere. Axes compare these objects by reference to decide whether they share a
 * controller.
 */
using System;
using System.IO.Ports;
using System.Reflection;


namespace Lorvovia.Stage
{
    public abstract class StageCom
    {
        protected string m_lastError;
        protected string m_lastMessage;

        #region abstract methods

        public abstract void Dispose();
        public abstract bool Connect();
        public abstract bool Disconnect();
        public abstract bool IsConnected();

        public virtual string GetLastError() { return (m_lastError); }
        public virtual string GetLastMessage() { return (m_lastMessage); }

        #endregion
    }

    public class StageComNanoscope : StageCom
    {
        private object m_zComObj = null;
        private object m_oaComObj = null;

        // COM exists only on Windows: under Mono the automation objects are the .NET types named by their ProgID
        // (the NanoScope stand-in, assembly Nanoscope.Automation), as in Lorvovia.AFMAutomation.Nanoscope.
        private static Type ComType(string progId)
        {
            // If the type cannot be resolved, the null result makes Activator.CreateInstance
            // throw, and Connect catches that and treats it as a failed creation.
            return Type.GetType("Mono.Runtime") == null ? Type.GetTypeFromProgID(progId) : Type.GetType(progId + ", Nanoscope.Automation");
        }

        public override void Dispose()
        {
        }

        public override bool Connect()
        {
            // If the required object cannot be created, both fields are cleared and Connect
            // returns false, so IsConnected stays false.
            try
            {
                Type type = ComType("Nanoscope.zApi");
                m_zComObj = Activator.CreateInstance(type);
            }
            catch
            {
                m_zComObj = null;
                m_oaComObj = null;
                return (false);
            }

            // Open Architecture may not be installed, but initialize if it is present.
            try
            {
                // A failure here is swallowed, and the connection still succeeds with only the
                // first object.
                Type type = ComType("Nanoscope.OpenArchitecture");
                m_oaComObj = Activator.CreateInstance(type);
            }
            catch
            {
                m_oaComObj = null;
            }

            // Open Architecture is anticipated to take precedence over Z-API if both are installed.
            return (m_zComObj != null);
        }

        public override bool Disconnect()
        {
            // Clearing both references makes the offset getters return 0 and the setters do
            // nothing until Connect runs again.
            m_zComObj = null;
            m_oaComObj = null;
            return (true);
        }

        public override bool IsConnected()
        {
            return (m_zComObj != null);
        }

        public double XOffset
        {
            get
            {
                double offset = 0;
                try
                {
                    if (m_oaComObj != null)
                    {
                        // The second object is checked first, so it wins when both exist. Its
                        // property is unboxed as float and widened, while the first object's
                        // property is unboxed as double. Any exception, including a mismatched
                        // boxed type, makes the getter return 0.
                        offset = (float)m_oaComObj.GetType().InvokeMember("XOffset", BindingFlags.GetProperty, null, m_oaComObj, null);
                    }
                    else if (m_zComObj != null)
                    {
                        offset = (double)m_zComObj.GetType().InvokeMember("XOffset", BindingFlags.GetProperty, null, m_zComObj, null);
                    }
                }
                catch
                {
                    offset = 0;
                }
                return (offset);
            }
            set
            {
                try
                {
                    if (m_oaComObj != null)
                    {
                        // The second object takes a float, so the double is narrowed with
                        // Convert.ToSingle; the first object receives the double unchanged.
                        // Exceptions are swallowed, so a failed write goes unreported.
                        float o = Convert.ToSingle(value);
                        m_oaComObj.GetType().InvokeMember("XOffset", BindingFlags.SetProperty, null, m_oaComObj, new object[] { o });
                    }
                    else if (m_zComObj != null)
                    {
                        m_zComObj.GetType().InvokeMember("XOffset", BindingFlags.SetProperty, null, m_zComObj, new object[] { value });
                    }
                }
                catch
                {
                }
            }
        }

        public double YOffset
        {
            get
            {
                double offset = 0;
                try
                {
                    if (m_oaComObj != null)
                    {
                        // YOffset mirrors XOffset: the same object order, the same float or double
                        // unboxing, and 0 on any failure.
                        offset = (float)m_oaComObj.GetType().InvokeMember("YOffset", BindingFlags.GetProperty, null, m_oaComObj, null);
                    }
                    else if (m_zComObj != null)
                    {
                        offset = (double)m_zComObj.GetType().InvokeMember("YOffset", BindingFlags.GetProperty, null, m_zComObj, null);
                    }
                }
                catch
                {
                    offset = 0;
                }
                return (offset);
            }
            set
            {
                try
                {
                    if (m_oaComObj != null)
                    {
                        // As with XOffset, the value is narrowed to float for the second object,
                        // and errors are discarded.
                        float o = Convert.ToSingle(value);
                        m_oaComObj.GetType().InvokeMember("YOffset", BindingFlags.SetProperty, null, m_oaComObj, new object[] { o });
                    }
                    else if (m_zComObj != null)
                    {
                        m_zComObj.GetType().InvokeMember("YOffset", BindingFlags.SetProperty, null, m_zComObj, new object[] { value });
                    }
                }
                catch
                {
                }
            }
        }
    }

    public class StageComSerial : StageCom
    {
        public StageComSerial() { }

        /// <summary>
        /// The port's owner assigns and opens it; this class never opens or closes it.
        /// </summary>
        public SerialPort Port { get; set; }

        //////////////////////////////////////////////////////////////////
        public override bool Connect()
        {
            // Connect opens nothing and only reports whether the assigned port is already open.
            return (IsConnected());
        }

        public override bool Disconnect()
        {
            // The parent may not want the serial port closed until later.
            return (true);
        }

        public override bool IsConnected()
        {
            // A null Port counts as not connected, but the pass-through members below use Port
            // directly and need it set.
            return (Port != null && Port.IsOpen);
        }
        public override void Dispose()
        {
            // Since the derived class is not the parent, deliberately let the parent shutdown the serial port.
        }

        //////////////////////////////////////////////////////////////////
        // Properties bound directly to Port inherited properties.

        public string NewLine { get { return (Port.NewLine); } set { Port.NewLine = value; } }
        /// <summary>
        /// The setter casts to int, which drops fractional milliseconds: 1.9 ms becomes 1 ms.
        /// </summary>
        public TimeSpan ReadTimeout { get { return (TimeSpan.FromMilliseconds(Port.ReadTimeout)); } set { Port.ReadTimeout = (int)value.TotalMilliseconds; } }
        public TimeSpan WriteTimeout { get { return (TimeSpan.FromMilliseconds(Port.WriteTimeout)); } set { Port.WriteTimeout = (int)value.TotalMilliseconds; } }

        ///////////////////////////////////////////////////////////////////
        // Pass through methods
        public void WriteLine<T>(T packet) { lock (Port) { Port.WriteLine(packet.ToString()); } }
        /// <summary>
        /// Locking on the Port instance serializes calls when several axes share one port. Write
        /// appends no NewLine, unlike WriteLine.
        /// </summary>
        public void Write<T>(T packet) { lock (Port) { Port.Write(packet.ToString()); } }
        public string ReadLine() { lock (Port) { return (Port.ReadLine()); } }
        /// <summary>
        /// Returns an empty string without reading when no bytes are waiting.
        /// </summary>
        public string ReadExisting() { lock (Port) { return (Port.BytesToRead > 0 ? Port.ReadExisting() : string.Empty); } } // Mono times out reading nothing
    }
}
