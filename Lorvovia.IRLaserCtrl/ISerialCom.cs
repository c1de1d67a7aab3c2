using System.IO.Ports;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// A laser (or meter) reached over a serial port; the hardware configuration sets the port settings through it.
    /// </summary>
    public interface ISerialCom
    {
        string Port { get; set; }
        int Baud { get; set; }
        int DataBits { get; set; }
        Parity Parity { get; set; }
        StopBits StopBits { get; set; }
        Handshake Handshake { get; set; }

        string ReadLine();
        /// <summary>
        /// Reads until the given terminator string rather than a line ending.
        /// </summary>
        string ReadString(string terminator);
        void WriteLine(string line);
        void WriteString(string str);
        void WriteBuffer(byte[] buf, int size);
        /// <summary>
        /// Same as the two-argument overload, but sending starts at offset in buf.
        /// </summary>
        void WriteBuffer(byte[] buf, int offset, int size);
        byte[] ReadBuffer(int size);
    }
}
