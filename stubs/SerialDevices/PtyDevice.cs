// The cable to a serial device: a socat pseudo-terminal pair. The program's driver opens PortName; the device stand-in
// deriving from this class serves the far end (Answer, called once per line received; the lines are kept in Received).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;

namespace SerialDevices
{
    public abstract class PtyDevice : IDisposable
    {
        readonly Process socat;
        readonly SerialPort far;
        readonly Thread thread;
        readonly List<string> received = new List<string>();
        volatile bool running = true;
        public string PortName { get; }

        // Debian's Mono 6.8 cannot open a pseudo-terminal: SerialPort.Open sets DTR/RTS, the kernel answers ENOTTY
        // for modem lines on a pty, and this Mono forgives only EINVAL (later Monos forgive both). Point that one
        // native call at isatty(fd) (1 on a terminal) before any port opens in this process (the program itself gets
        // the same through mono.config).
        [DllImport("__Internal")]
        static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string tdll, string tfunc);
        static PtyDevice()
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_signal", "libc.so.6", "isatty");
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", null, "libMonoPosixHelper.so", null); // the rest as before
        }

        /// <summary> 'link': the name the program opens (default: a fresh name in /tmp); 'emptyLines': empty lines are answered too. </summary>
        protected PtyDevice(string newLine, int baudRate, string link, bool emptyLines = false)
        {
            var id = link ?? "/tmp/as-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            PortName = id + (link == null ? "-a" : "");
            // wait-slave: socat ends (and takes its links) once this end closes, also when this process dies (pty-interval:
            // it sees this end open at once)
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={PortName} pty,raw,echo=0,wait-slave,pty-interval=0.01,link={id}-b") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(PortName) && File.Exists(id + "-b")); i++) Thread.Sleep(100);
            far = new SerialPort(id + "-b", baudRate) { NewLine = newLine, ReadTimeout = 200, Encoding = System.Text.Encoding.GetEncoding(28591) };
            try { far.Open(); } catch { socat.Kill(); throw; }
            thread = new Thread(() =>
            {
                while (running)
                {
                    string line;
                    try { line = far.ReadLine().Trim(); }
                    catch (TimeoutException) { continue; }
                    catch (Exception) { return; } // port closed
                    if (line.Length == 0 && !emptyLines) continue;
                    lock (received) received.Add(line);
                    try { Answer(line, far); }
                    catch (Exception e) { Console.Error.WriteLine($"{GetType().Name}: '{line}': {e.Message}"); } // the driver then times out
                }
            }) { IsBackground = true };
            thread.Start();
        }

        /// <summary> Answers one line the program sent. </summary>
        protected abstract void Answer(string line, SerialPort port);

        /// <summary> The lines received so far. </summary>
        public string[] Received { get { lock (received) return received.ToArray(); } }

        public void Dispose()
        {
            running = false;
            thread.Join(1000);
            far.Close();
            if (!socat.WaitForExit(2000)) socat.Kill();
            File.Delete(PortName);
            File.Delete(far.PortName);
        }
    }
}
