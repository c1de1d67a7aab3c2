using System;
using System.IO.Ports;
using SerialDevices;

namespace AnalysisStudio.Tests.Stage
{
    // Test helper: a serial device stand-in (stubs/SerialDevices) with the stage's port already open at the near end;
    // the lines the device received are in Lines.
    sealed class SerialDevice : IDisposable
    {
        readonly PtyDevice pty;
        public SerialPort Port { get; }

        public SerialDevice(PtyDevice device)
        {
            pty = device;
            Port = new SerialPort(pty.PortName, 9600) { ReadTimeout = 1000, WriteTimeout = 1000 };
            // The caller never gets an object to dispose if Open throws, so the pty is released
            // here before rethrowing.
            try { Port.Open(); } catch { pty.Dispose(); throw; }
        }

        /// <summary>
        /// Everything the device received on its side, in order; tests slice it by a count taken
        /// earlier to see only their own commands.
        /// </summary>
        public string[] Lines => pty.Received;

        public void Dispose()
        {
            // The port is closed before its pty goes away.
            Port.Close();
            pty.Dispose();
        }
    }
}
