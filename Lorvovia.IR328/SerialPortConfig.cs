/*
 * Holds serial line settings as XML-serializable public fields, with defaults of COM1 at 115200
 * baud, 8 data bits, one stop bit, and no parity or handshake. ConfigureSerialPort writes each
 * field onto a SerialPort. Copy, the copy constructor and Clone share one field-by-field copy, and
 * Equals and GetHashCode both cover the same six fields.
 */
using System;
using System.IO.Ports;
using System.Xml.Serialization;

namespace Lorvovia.IR328 {
    [XmlType(TypeName = "IR328.SerialPortConfig")]
    public class SerialPortConfig : ICloneable, IEquatable<SerialPortConfig>
    {
        public SerialPortConfig() { }

        public SerialPortConfig(SerialPortConfig obj)
        {
            Copy(obj);
        }

        public string Port = "COM1";
        public int Baud = 115200;
        public int DataBits = 8;
        public Parity Parity;
        public StopBits StopBits = StopBits.One;
        public Handshake Handshake;

        public void ConfigureSerialPort(SerialPort port)
        {
            try
            {
                port.PortName = Port;
                port.BaudRate = Baud;
                port.DataBits = DataBits;
                port.Parity = Parity;
                port.StopBits = StopBits;
                port.Handshake = Handshake;
            }
            catch (Exception ex)
            {
                // The setters run in order, so if one throws, the earlier ones remain applied to
                // the port; the original error is kept as the inner exception.
                throw new Exception("Unable to set serial port parameters.", ex);
            }
        }

        /// <summary>
        /// A null argument throws on the first field read.
        /// </summary>
        public void Copy(SerialPortConfig obj)
        {
            Port = obj.Port;
            Baud = obj.Baud;
            DataBits = obj.DataBits;
            Parity = obj.Parity;
            StopBits = obj.StopBits;
            Handshake = obj.Handshake;
        }
        public object Clone()
        {
            return new SerialPortConfig(this);
        }

        public bool Equals(SerialPortConfig obj)
        {
            // Casting to object forces reference comparison, so a null argument returns false.
            if (((object)obj) == null)
            {
                return false;
            }

            if (((object)this) == ((object)obj))
            {
                return true;
            }

            return (Port.Equals(obj.Port) &&
                Baud.Equals(obj.Baud) &&
                DataBits.Equals(obj.DataBits) &&
                Parity.Equals(obj.Parity) &&
                StopBits.Equals(obj.StopBits) &&
                Handshake.Equals(obj.Handshake));
        }

        public override bool Equals(object obj)
        {
            // Arguments of any other type become null through "as" and compare unequal.
            return Equals(obj as SerialPortConfig);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // This uses FNV constants in multiply-then-xor steps. The unchecked block lets the
                // products wrap, and the cast keeps the low 32 bits. A null Port hashes like an
                // empty string.
                return (int)(((((((2166136261 * 16777619) ^
                              (Port ?? String.Empty).GetHashCode()) * 16777619 ^
                              Baud.GetHashCode()) * 16777619 ^
                              DataBits.GetHashCode()) * 16777619 ^
                              Parity.GetHashCode()) * 16777619 ^
                              StopBits.GetHashCode()) * 16777619 ^
                              Handshake.GetHashCode());
            }
        }

        public override string ToString()
        {
            // The defaults print as "COM1, 115200, 8, None, One, None".
            return String.Join(", ", Port ?? "<null>", Baud, DataBits, Parity, StopBits, Handshake);
        }
    }
}
