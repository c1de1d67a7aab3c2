/*
 * Owns the handle to one IO-Warrior board. The handle is opened on construction when asked and
 * closed by Dispose, and a zero handle marks the board as not connected.
 */
using System;

namespace Lorvovia.IIC
{
    /// <summary>
    /// An IO-Warrior USB board, opened through the iowkit library; its I2C bus carries the Sensirion sensor.
    /// </summary>
    public class IOWKitDevice : IDisposable
    {
        public IOWKitDevice(bool connect)
        {
            if (connect)
            {
                Connect();
            }
        }

        public IntPtr IOHandle { get; private set; }

        public bool IsConnected
        {
            get { return IOHandle != IntPtr.Zero; }
        }

        /// <summary>
        /// Does nothing when the board is already open; a zero handle from the open call means no
        /// board was found, and this throws.
        /// </summary>
        public void Connect()
        {
            if (IsConnected)
            {
                return;
            }
            IOHandle = IOWarrior.Functions.IowKitOpenDevice();
            if (!IsConnected)
            {
                throw new Exception("IO-Warrior USB device not found.");
            }
        }

        public void Disconnect()
        {
            if (IsConnected)
            {
                IOWarrior.Functions.IowKitCloseDevice(IOHandle);
                // Zeroing the handle makes a second Disconnect or Dispose do nothing.
                IOHandle = IntPtr.Zero;
            }
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
