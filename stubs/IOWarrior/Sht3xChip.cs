// Stand-in for the Sensirion SHT3x humidity/temperature sensor on the IO-Warrior's I2C bus. The sensor is a
// device: it answers the fetch and status commands with readings of a steady room (23 C, 45 %RH) in the chip's
// frame format (two 16-bit words, each followed by its CRC-8).
namespace IOWarrior
{
    internal class Sht3xChip
    {
        public const int Address = 0x44;
        private const double TemperatureC = 23.0, HumidityPercent = 45.0;

        private ushort status;
        private bool measuring;
        private byte[] pending = new byte[0];

        public void Write(byte[] data)
        {
            if (data.Length < 2) return;
            ushort command = (ushort)((data[0] << 8) | data[1]);
            status &= unchecked((ushort)~0x0002);
            switch (command)
            {
                case 0x2130: measuring = true; break;                    // periodic measurement, 1 mps
                case 0xE000:                                             // fetch data
                    pending = measuring
                        ? Frame((ushort)((TemperatureC + 45) / 175 * 65535), (ushort)(HumidityPercent / 100 * 65535))
                        : new byte[0];
                    break;
                case 0xF32D: pending = Frame(status); break;             // read status
                case 0x3041: status = 0; break;                          // clear status
                case 0x30A2: measuring = false; status = 0; break;       // soft reset
                default: status |= 0x0002; break;                        // command not processed
            }
        }

        public byte[] Read(int count)
        {
            if (pending.Length < count) return null;                     // NACK: no data ready
            byte[] data = new byte[count];
            System.Array.Copy(pending, data, count);
            pending = new byte[0];
            return data;
        }

        private static byte[] Frame(params ushort[] words)
        {
            byte[] frame = new byte[words.Length * 3];
            for (int i = 0; i < words.Length; i++)
            {
                frame[3 * i] = (byte)(words[i] >> 8);
                frame[3 * i + 1] = (byte)words[i];
                frame[3 * i + 2] = Crc8(frame[3 * i], frame[3 * i + 1]);
            }
            return frame;
        }

        internal static byte Crc8(byte msb, byte lsb)
        {
            byte crc = 0xFF;
            foreach (byte b in new[] { msb, lsb })
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                    crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x31 : crc << 1);
            }
            return crc;
        }
    }
}
