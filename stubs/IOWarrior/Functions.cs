// Stand-in for Code Mercenaries' IO-Warrior .NET wrapper (IOWarrior.Functions over iowkit.dll) and the one
// IO-Warrior board it finds on USB. The board is a device: in I2C special mode (pipe 1) it takes the enable,
// write and read reports and passes them to the sensor on its bus, a Sensirion SHT3x at address 0x44 (see Sht3xChip).
using System;
using System.Collections.Generic;

namespace IOWarrior
{
    public static class Functions
    {
        public const int IOW_PIPE_IO_PINS = 0;
        public const int IOW_PIPE_SPECIAL_MODE = 1;
        private const int ReportSize = 8;

        private static readonly IntPtr Board = new IntPtr(0x1000);
        private static bool opened;
        private static bool i2cEnabled;
        private static readonly Queue<byte[]> replies = new Queue<byte[]>();
        private static readonly Sht3xChip sensor = new Sht3xChip();

        public static IntPtr IowKitOpenDevice()
        {
            opened = true;
            return Board;
        }

        public static void IowKitCloseDevice(IntPtr handle)
        {
            opened = false;
            i2cEnabled = false;
            lock (replies) replies.Clear();
        }

        public static bool IowKitSetTimeout(IntPtr handle, int timeout) { return Valid(handle); }

        public static bool IowKitSetWriteTimeout(IntPtr handle, int timeout) { return Valid(handle); }

        public static bool IowKitCancelIo(IntPtr handle, int numPipe)
        {
            lock (replies) replies.Clear();
            return Valid(handle);
        }

        // Write one report; returns the bytes written (0 when the board is absent).
        public static int IowKitWrite(IntPtr handle, int numPipe, byte[] buffer, int length)
        {
            if (!Valid(handle) || numPipe != IOW_PIPE_SPECIAL_MODE || length < 2) return 0;
            byte[] reply = new byte[ReportSize];
            reply[0] = buffer[0];
            switch (buffer[0])
            {
                case 0x01: // I2C enable/disable
                    i2cEnabled = buffer[1] != 0;
                    return length;
                case 0x02: // I2C write: flags (start 0x80, stop 0x40) | count, then address byte and data
                    {
                        int count = buffer[1] & 0x07;
                        bool ack = i2cEnabled && count > 0 && (buffer[2] >> 1) == Sht3xChip.Address;
                        if (ack && count > 1)
                        {
                            byte[] data = new byte[count - 1];
                            Array.Copy(buffer, 3, data, 0, data.Length);
                            sensor.Write(data);
                        }
                        reply[1] = (byte)(ack ? count : 0x80);
                        break;
                    }
                case 0x03: // I2C read: count, address byte
                    {
                        int count = Math.Min((int)buffer[1], 6);
                        bool ack = i2cEnabled && (buffer[2] >> 1) == Sht3xChip.Address;
                        byte[] data = ack ? sensor.Read(count) : null;
                        reply[1] = (byte)(data != null ? count : 0x80);
                        if (data != null) Array.Copy(data, 0, reply, 2, count);
                        break;
                    }
                default:
                    return 0;
            }
            lock (replies) replies.Enqueue(reply);
            return length;
        }

        // Read one report; returns the bytes read (0 when nothing is pending: the real call would time out).
        public static int IowKitRead(IntPtr handle, int numPipe, byte[] buffer, int length)
        {
            if (!Valid(handle)) return 0;
            byte[] reply;
            lock (replies)
            {
                if (replies.Count == 0) return 0;
                reply = replies.Dequeue();
            }
            int n = Math.Min(length, reply.Length);
            Array.Copy(reply, buffer, n);
            return n;
        }

        private static bool Valid(IntPtr handle) { return opened && handle == Board; }
    }
}
