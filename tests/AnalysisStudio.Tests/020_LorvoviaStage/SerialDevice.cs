using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace AnalysisStudio.Tests.Stage
{
    // Test helper: the shared socat pseudo-terminal pair (PtyDevice) with the stage's port already open at the near
    // end; the plain stand-in device at the far end answers each line it receives and keeps the lines in Received.
    sealed class SerialDevice : IDisposable
    {
        readonly PtyDevice pty;
        public readonly List<string> Received = new List<string>();
        public SerialPort Port { get; }

        public SerialDevice(string newLine, Func<string, string> reply)
        {
            pty = new PtyDevice((line, far) =>
            {
                lock (Received) Received.Add(line);
                far.Write(reply(line));
            }, newLine, 9600);
            Port = new SerialPort(pty.PortName, 9600) { ReadTimeout = 1000, WriteTimeout = 1000 };
            try { Port.Open(); } catch { pty.Dispose(); throw; }
        }

        public string[] Lines { get { lock (Received) return Received.ToArray(); } }

        public void Dispose()
        {
            Port.Close();
            pty.Dispose();
        }
    }
}
