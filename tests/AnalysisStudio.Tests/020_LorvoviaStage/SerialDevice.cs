using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;

namespace AnalysisStudio.Tests.Stage
{
    // Test helper: a socat pseudo-terminal pair with a plain stand-in device at the far end, which answers each
    // line it receives through the reply callback and keeps the lines in Received.
    sealed class SerialDevice : IDisposable
    {
        readonly Process socat;
        readonly SerialPort far;
        readonly Thread thread;
        volatile bool running = true;
        public readonly List<string> Received = new List<string>();
        public SerialPort Port { get; }

        // Debian's Mono 6.8 fails SerialPort.Open on a pseudo-terminal (ENOTTY when it sets the modem lines);
        // point that one native call at isatty(fd) before any port opens.
        [DllImport("__Internal")]
        static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string tdll, string tfunc);
        static SerialDevice()
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_signal", "libc.so.6", "isatty");
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", null, "libMonoPosixHelper.so", null);
        }

        public SerialDevice(string newLine, Func<string, string> reply)
        {
            var id = "/tmp/stage-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={id}-a pty,raw,echo=0,link={id}-b") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(id + "-a") && File.Exists(id + "-b")); i++) Thread.Sleep(100);
            far = new SerialPort(id + "-b", 9600) { NewLine = newLine, ReadTimeout = 200, Encoding = System.Text.Encoding.GetEncoding(28591) };
            Port = new SerialPort(id + "-a", 9600) { ReadTimeout = 1000, WriteTimeout = 1000 };
            try { far.Open(); Port.Open(); } catch { socat.Kill(); throw; }
            thread = new Thread(() =>
            {
                while (running)
                {
                    try
                    {
                        var line = far.ReadLine().Trim();
                        if (line.Length == 0) continue;
                        lock (Received) Received.Add(line);
                        far.Write(reply(line));
                    }
                    catch (TimeoutException) { }
                    catch (Exception) { return; }
                }
            }) { IsBackground = true };
            thread.Start();
        }

        public string[] Lines { get { lock (Received) return Received.ToArray(); } }

        public void Dispose()
        {
            running = false;
            thread.Join(1000);
            Port.Close();
            far.Close();
            socat.Kill();
            socat.WaitForExit(2000);
            File.Delete(Port.PortName);
            File.Delete(far.PortName);
        }
    }
}
