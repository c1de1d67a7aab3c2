/*
 * Drives one SHT3x over I2C by writing 8-byte reports to pipe 1 of an IO-Warrior board and reading
 * 8-byte replies. WriteCommand sends a sensor command and checks the acknowledge. Read then
 * fetches data words, each two bytes plus a CRC byte that Word verifies. Short transfers, missing
 * acknowledges and bad checksums all throw.
 */
using System;

namespace Lorvovia.IIC
{
    /// <summary>
    /// Sensirion SHT3x humidity/temperature sensor on the I2C bus of an IO-Warrior board (special-mode pipe 1).
    /// </summary>
    public class SHT3x
    {
        public enum Commands : ushort
        {
            I2CStartMeas = 0x2130,      // periodic measurement, 1 per second, high repeatability
            I2CPartialCmd = 0xE000,     // fetch data: sets the pointer for the next read
            ReadStatus = 0xF32D,
            ClearStatus = 0x3041,
            SoftReset = 0x30A2,
        }

        public struct Status
        {
            public ushort Value;
            public bool IsCommandStatusFailed { get { return (Value & 0x0002) != 0; } }
            public bool IsWriteChecksumFailed { get { return (Value & 0x0001) != 0; } }
        }

        private const int Pipe = 1;
        private const int ReportSize = 8;
        /// <summary>
        /// address is the 7-bit sensor address; the reports carry it shifted left, with the
        /// read/write flag in bit 0.
        /// </summary>
        private readonly IntPtr handle;
        private readonly byte address;

        public SHT3x(IntPtr handle, byte address)
        {
            this.handle = handle;
            this.address = address;
        }

        public void SetTimeout(TimeSpan timeout)
        {
            // The cast drops fractions of a millisecond; this timeout bounds how long Receive
            // waits.
            IOWarrior.Functions.IowKitSetTimeout(handle, (int)timeout.TotalMilliseconds);
        }

        public void SetWriteTimeout(TimeSpan timeout)
        {
            IOWarrior.Functions.IowKitSetWriteTimeout(handle, (int)timeout.TotalMilliseconds);
        }

        public void InitI2C()
        {
            Send(new byte[] { 0x01, 0x01 });
        }

        public void WriteCommand(Commands command)
        {
            ushort cmd = (ushort)command;
            // start + stop, 3 bytes: address (write), command MSB, command LSB
            Send(new byte[] { 0x02, 0xC3, (byte)(address << 1), (byte)(cmd >> 8), (byte)cmd });
            byte[] reply = Receive();
            // A set top bit in the second reply byte is taken as a missing acknowledge.
            if ((reply[1] & 0x80) != 0)
            {
                throw new Exception(string.Format("SHT3x at 0x{0:X2} did not acknowledge command 0x{1:X4}.", address, cmd));
            }
        }

        public void ReadTempAndHumidity(out double temperature, out double humidity)
        {
            WriteCommand(Commands.I2CPartialCmd);
            // Six bytes: the temperature word and its CRC, then the humidity word and its CRC,
            // hence offsets 0 and 3.
            byte[] data = Read(6);
            // For example, a raw temperature of 0x6666 (26214) gives -45 + 175 * 0.4 = 25.0 °C,
            // and a raw humidity of 32768 gives about 50.0 %.
            temperature = -45.0 + 175.0 * Word(data, 0) / 65535.0;
            humidity = 100.0 * Word(data, 3) / 65535.0;
        }

        public Status ReadStatus()
        {
            WriteCommand(Commands.ReadStatus);
            return new Status { Value = Word(Read(3), 0) };
        }

        private byte[] Read(int count)
        {
            // count must be at most 6, because the reply report has 8 bytes and the data start at
            // index 2; a larger count makes Array.Copy throw.
            Send(new byte[] { 0x03, (byte)count, (byte)((address << 1) | 1) });
            byte[] reply = Receive();
            if ((reply[1] & 0x80) != 0)
            {
                throw new Exception(string.Format("SHT3x at 0x{0:X2} returned no data.", address));
            }
            byte[] data = new byte[count];
            Array.Copy(reply, 2, data, 0, count);
            return data;
        }

        private static ushort Word(byte[] data, int offset)
        {
            // Compares the CRC of the two data bytes with the byte after them; a mismatch throws
            // instead of returning a corrupt word.
            if (Crc8(data[offset], data[offset + 1]) != data[offset + 2])
            {
                throw new Exception("SHT3x checksum error.");
            }
            return (ushort)((data[offset] << 8) | data[offset + 1]);
        }

        private static byte Crc8(byte msb, byte lsb)
        {
            // Starts at 0xFF and shifts each byte in, MSB first, XOR-ing in polynomial 0x31
            // whenever the top bit falls out.
            byte crc = 0xFF;
            foreach (byte b in new[] { msb, lsb })
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x31 : crc << 1);
                }
            }
            return crc;
        }

        private void Send(byte[] report)
        {
            // Shorter reports are padded with zeros to the full 8 bytes the write needs; a report
            // longer than 8 bytes makes Array.Copy throw.
            byte[] buffer = new byte[ReportSize];
            Array.Copy(report, buffer, report.Length);
            if (IOWarrior.Functions.IowKitWrite(handle, Pipe, buffer, ReportSize) != ReportSize)
            {
                throw new Exception("IO-Warrior write failed.");
            }
        }

        private byte[] Receive()
        {
            byte[] buffer = new byte[ReportSize];
            if (IOWarrior.Functions.IowKitRead(handle, Pipe, buffer, ReportSize) != ReportSize)
            {
                throw new Exception("IO-Warrior read timed out.");
            }
            return buffer;
        }
    }
}
