/*
 * Holds serial line settings as public fields, with defaults of COM1, 9600 baud, 8 data bits, no
 * parity, one stop bit and no handshake, and applies them to a SerialPort. Copy, the copy
 * constructor and Clone duplicate the six fields. Equals and GetHashCode compare and mix the same
 * six, so any field added later has to be added to each of them.
 */
using System;
using System.IO.Ports;
using System.Xml.Serialization;

namespace Lorvovia.Stage
{
    /// <summary>
    /// Stage class.  This class encapsulates the serial port
    /// </summary>
    [XmlType(TypeName = "Stage.SerialPortConfig")]
    public class SerialPortConfig : ICloneable, IEquatable<SerialPortConfig>
    {
        public string Port = "COM1";
        public int Baud = 9600;
        public int DataBits = 8;
        public Parity Parity = Parity.None;
        public StopBits StopBits = StopBits.One;
        public Handshake Handshake = Handshake.None;

        public SerialPortConfig()
        {
        }

        public SerialPortConfig(SerialPortConfig obj)
        {
            this.Copy(obj);
        }

        /// <summary>
        /// Assigns each field to the port in turn. A failure from any setter, such as a rejected
        /// baud rate, is rethrown as one exception that keeps the original as its inner exception.
        /// </summary>
        public void ConfigureSerialPort(SerialPort port)
        {
            try
            {
                port.PortName = this.Port;
                port.BaudRate = this.Baud;
                port.DataBits = this.DataBits;
                port.Parity = this.Parity;
                port.StopBits = this.StopBits;
                port.Handshake = this.Handshake;
            }
            catch (Exception ae)
            {
                throw new Exception("Unable to set serial port parameters.", ae);
            }
        }

        public void Copy(SerialPortConfig obj)
        {
            this.Port = obj.Port;
            this.Baud = obj.Baud;
            this.DataBits = obj.DataBits;
            this.Parity = obj.Parity;
            this.StopBits = obj.StopBits;
            this.Handshake = obj.Handshake;
        }

        public object Clone()
        {
            return new SerialPortConfig(this);
        }

        public bool Equals(SerialPortConfig obj)
        {
            if (null == obj)
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            return
                (this.Port.Equals(obj.Port)) &&
                (this.Baud.Equals(obj.Baud)) &&
                (this.DataBits.Equals(obj.DataBits)) &&
                (this.Parity.Equals(obj.Parity)) &&
                (this.StopBits.Equals(obj.StopBits)) &&
                (this.Handshake.Equals(obj.Handshake));
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as SerialPortConfig);
        }

        public override int GetHashCode()
        {
            // FNV-1 style mixing: start from the offset basis, then for each field multiply by the
            // prime and XOR in that field's hash. A null Port hashes as the empty string.
            int hash = unchecked((int)2166136261);
            hash = (hash * 16777619) ^ (this.Port ?? string.Empty).GetHashCode();
            hash = (hash * 16777619) ^ this.Baud.GetHashCode();
            hash = (hash * 16777619) ^ this.DataBits.GetHashCode();
            hash = (hash * 16777619) ^ this.Parity.GetHashCode();
            hash = (hash * 16777619) ^ this.StopBits.GetHashCode();
            hash = (hash * 16777619) ^ this.Handshake.GetHashCode();

            return hash;
        }

        /// <summary>
        /// Converts this object to a string.
        /// </summary>
        /// <returns>A string representation of this object.</returns>
        public override string ToString()
        {
            // Produces the six fields as a comma-separated list, showing a null port as <null>.
            // The EZ4AXIS serial configuration appends this text to its connection token, so a
            // format change alters that token.
            return string.Join(", ", new object[] { this.Port ?? "<null>", this.Baud, this.DataBits, this.Parity, this.StopBits, this.Handshake });
        }
    }
}
