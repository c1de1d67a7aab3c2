// Stand-in for the OPUS program (Bruker OPUS), the host Garvodor.OpusToolkitNet drives through DDE service
// "OPUS", topic "System". It serves the NDde stand-in's conversations (loopback TCP, registered under the
// service/topic name) and answers each command through OpusSession, in OPUS's reply layout.
// Run: mono opus.exe (Windows: opus.exe); it serves until it is ended.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using NDde.Client;

namespace OpusStandIn
{
    internal static class Program
    {
        // The frame kinds the NDde stand-in sends.
        private const byte Request = 1, AdviseStart = 2;

        private static readonly OpusSession Session = new OpusSession();

        private static void Main(string[] args)
        {
            RunUnderOpusName(args);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string nameFile = DdeNameService.FileOf("OPUS", "System");
            Directory.CreateDirectory(Path.GetDirectoryName(nameFile));
            File.WriteAllText(nameFile, "127.0.0.1 " + ((IPEndPoint)listener.LocalEndpoint).Port);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(nameFile);
            Console.WriteLine("OPUS stand-in serving DDE service OPUS, topic System.");
            while (true)
            {
                TcpClient conversation = listener.AcceptTcpClient();
                new Thread(() => Serve(conversation)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Answers the transactions of one conversation until the client ends it.</summary>
        private static void Serve(TcpClient conversation)
        {
            using (conversation)
            {
                var reader = new BinaryReader(conversation.GetStream());
                var writer = new BinaryWriter(conversation.GetStream());
                try
                {
                    while (true)
                    {
                        byte kind = reader.ReadByte();
                        reader.ReadInt32(); // clipboard format: CF_TEXT only
                        string item = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
                        byte[] data = new byte[0];
                        if (kind == Request)
                            data = Encoding.Default.GetBytes(Session.Execute(item) + "\0"); // CF_TEXT ends with NUL
                        else if (kind == AdviseStart)
                            Session.Advise(item);
                        writer.Write((byte)0);
                        writer.Write(data.Length);
                        writer.Write(data);
                        writer.Flush();
                    }
                }
                catch (IOException)
                {
                    // the client ended the conversation
                }
            }
        }

        /// <summary>
        /// Under Mono, other processes see this one by its runtime's file name (mono-sgen), while the toolkit
        /// looks for a process named "opus": re-run this program (same process) under a copy of the runtime named so.
        /// </summary>
        private static void RunUnderOpusName(string[] args)
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            var link = new byte[4096];
            long length = readlink("/proc/self/exe", link, (IntPtr)link.Length);
            if (length <= 0) return;
            string runtime = Encoding.UTF8.GetString(link, 0, (int)length);
            if (Path.GetFileName(runtime) == "opus") return;
            string named = Path.Combine(Path.GetTempPath(), "opus-runtime", "opus");
            if (!File.Exists(named) || new FileInfo(named).Length != new FileInfo(runtime).Length)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(named));
                File.Copy(runtime, named, true);
                chmod(named, Convert.ToUInt32("755", 8));
            }
            var argv = new string[args.Length + 3];
            argv[0] = "opus";
            argv[1] = typeof(Program).Assembly.Location;
            args.CopyTo(argv, 2);
            execv(named, argv); // returns only on failure: then serve under the runtime's own name
        }

        [DllImport("libc", SetLastError = true)]
        private static extern long readlink(string path, byte[] buffer, IntPtr size);

        [DllImport("libc", SetLastError = true)]
        private static extern int chmod(string path, uint mode);

        [DllImport("libc", SetLastError = true)]
        private static extern int execv(string path, string[] argv);
    }
}
