using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;

namespace AnalysisStudio.Tests
{
    // Test helper: a socat pseudo-terminal pair. The program's driver opens PortName; a plain stand-in device
    // (the answer callback, called once per received line) serves the far end.
    sealed class PtyDevice : IDisposable
    {
        readonly Process socat;
        readonly SerialPort far;
        readonly Thread thread;
        volatile bool running = true;
        public string PortName { get; }

        // Debian's Mono 6.8 cannot open a pseudo-terminal: SerialPort.Open sets DTR/RTS, the kernel answers ENOTTY
        // for modem lines on a pty, and this Mono forgives only EINVAL (later Monos forgive both). Point that one
        // native call at isatty(fd) (1 on a terminal) before any port opens in the test process.
        [DllImport("__Internal")]
        static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string tdll, string tfunc);
        static PtyDevice()
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_signal", "libc.so.6", "isatty");
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", null, "libMonoPosixHelper.so", null); // the rest as before
        }

        public PtyDevice(Action<string, SerialPort> answer, string newLine = "\n", int baudRate = 115200)
        {
            var id = "/tmp/as-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            PortName = id + "-a";
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={PortName} pty,raw,echo=0,link={id}-b") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(PortName) && File.Exists(id + "-b")); i++) Thread.Sleep(100);
            far = new SerialPort(id + "-b", baudRate) { NewLine = newLine, ReadTimeout = 200, Encoding = System.Text.Encoding.GetEncoding(28591) };
            try { far.Open(); } catch { socat.Kill(); throw; }
            thread = new Thread(() =>
            {
                while (running)
                {
                    try
                    {
                        var line = far.ReadLine().Trim();
                        if (line.Length > 0) answer(line, far);
                    }
                    catch (TimeoutException) { }
                    catch (Exception) { return; } // port closed or a stand-in fault: the driver then times out
                }
            }) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            running = false;
            thread.Join(1000);
            far.Close();
            socat.Kill();
            socat.WaitForExit(2000);
            File.Delete(PortName);
            File.Delete(far.PortName);
        }
    }
}
