// Stand-in for the Zurich Instruments data server (ziServer, TCP port 8005) and the lock-in behind it.
// It keeps the instrument's node tree (values set are read back), and a subscribed demodulator or
// auxiliary-input sample node produces samples at the demodulator rate, handed out when the client polls.
// The signal model is the instrument's own output looped back to its input: a demodulator sees the
// signal-output amplitude, shifted by its phase shift, at its oscillator frequency times its harmonic.
// Run alone: `mono ziAPI.exe [port]` (default 8005), listening on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class ZIServer : IDisposable
{
    public const string Device = "dev1234";
    const int MaxSamplesPerEvent = 10000;
    const double AuxInRate = 1000.0;
    const double BlockSeconds = 0.05;   // samples go out in blocks, so a client that polls until nothing is due gets done
    static readonly CultureInfo IC = CultureInfo.InvariantCulture;

    readonly TcpListener listener;
    readonly SortedDictionary<string, object> nodes = new SortedDictionary<string, object>(StringComparer.Ordinal);
    readonly Stopwatch clock = Stopwatch.StartNew();
    volatile bool running = true;

    public static void Main(string[] args)
    {
        using (ZIServer server = new ZIServer(args.Length > 0 ? int.Parse(args[0]) : 8005))
        {
            Console.WriteLine("ziServer stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    public ZIServer(int port)
    {
        Seed();
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(AcceptLoop) { IsBackground = true, Name = "ziServer" }.Start();
    }

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    public void Dispose()
    {
        running = false;
        listener.Stop();
    }

    /// <summary>
    /// The node tree starts as one fixed device: an HF2LI with two oscillators, six demodulators,
    /// four aux outputs and one signal output, all at the values below. A real data server instead
    /// lists the instruments actually connected and their current settings.
    /// </summary>
    void Seed()
    {
        string d = "/" + Device;
        nodes["/zi/devices/connected"] = Encoding.UTF8.GetBytes(Device);
        nodes["/zi/about/revision"] = 1L;
        nodes[d + "/features/devtype"] = Encoding.UTF8.GetBytes("HF2LI");
        nodes[d + "/system/fwrevision"] = 40000L;
        nodes[d + "/clockbase"] = 210e6;
        nodes[d + "/sigouts/0/on"] = 1L;
        nodes[d + "/sigouts/0/range"] = 1.0;
        nodes[d + "/dios/0/output"] = 0L;
        nodes[d + "/auxins/0/sample"] = ZIValueType_enum.ZI_VALUE_TYPE_AUXIN_SAMPLE;
        for (int i = 0; i < 4; i++) nodes[d + "/auxouts/" + i + "/value"] = 0.0;
        for (int i = 0; i < 2; i++)
        {
            nodes[d + "/oscs/" + i + "/freq"] = 100e3;
            nodes[d + "/plls/" + i + "/oscselect"] = (long)i;
            nodes[d + "/plls/" + i + "/locked"] = 0L;
        }
        for (int i = 0; i < 6; i++)
        {
            string dm = d + "/demods/" + i;
            nodes[dm + "/enable"] = 1L;
            nodes[dm + "/rate"] = 1000.0;
            nodes[dm + "/timeconstant"] = 0.01;
            nodes[dm + "/order"] = 4L;
            nodes[dm + "/harmonic"] = 1L;
            nodes[dm + "/oscselect"] = 0L;
            nodes[dm + "/phaseshift"] = 0.0;
            nodes[dm + "/trigger"] = 0L;
            nodes[dm + "/sample"] = ZIValueType_enum.ZI_VALUE_TYPE_DEMOD_SAMPLE;
            nodes[d + "/sigouts/0/amplitudes/" + i] = 0.1;
        }
    }

    void AcceptLoop()
    {
        while (running)
        {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); }
            catch { return; }
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    void Serve(TcpClient client)
    {
        Dictionary<string, double> subscribed = new Dictionary<string, double>();   // path -> time of the last sample handed out
        using (client)
        using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
        using (StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" })
        {
            string line;
            try
            {
                while (running && null != (line = reader.ReadLine()))
                {
                    string reply;
                    try { reply = Handle(line, subscribed); }
                    catch (Exception) { reply = Error(ZIResult_enum.ERROR_COMMAND); }     // a malformed request
                    writer.WriteLine(reply);
                }
            }
            catch (IOException) { }
        }
    }

    string Handle(string line, Dictionary<string, double> subscribed)
    {
        string[] parts = line.Split(new char[] { ' ' }, 3);
        string path = (parts.Length > 1) ? parts[1].ToLowerInvariant() : "";
        string arg = (parts.Length > 2) ? parts[2] : "";
        lock (nodes)
        {
            switch (parts[0])
            {
                case "GETD": return Get(path, v => (v is long) ? ((long)v).ToString(IC) : (v is double) ? ((double)v).ToString("R", IC) : null);
                case "GETI": return Get(path, v => (v is long) ? ((long)v).ToString(IC) : (v is double) ? ((long)Math.Round((double)v)).ToString(IC) : null);
                case "GETB": return Get(path, v => (v is byte[]) ? Convert.ToBase64String((byte[])v) : null);
                case "SETD": return Set(path, double.Parse(arg, IC));
                case "SETI": return Set(path, long.Parse(arg, IC));
                case "SETB": return Set(path, Convert.FromBase64String(arg));
                case "LIST": return "OK " + string.Join("\t", List(path, (ZIListNodes_enum)int.Parse(arg, IC)));
                case "SUB":
                    if (!(Find(path) is ZIValueType_enum)) return Error(ZIResult_enum.ERROR_NOT_FOUND);
                    subscribed[path] = Now;
                    return "OK";
                case "UNSUB":
                    subscribed.Remove(path);
                    return "OK";
                case "DEMOD":
                    if (!Equals(Find(path), ZIValueType_enum.ZI_VALUE_TYPE_DEMOD_SAMPLE)) return Error(ZIResult_enum.ERROR_NOT_FOUND);
                    return "OK " + Format(DemodSample(path, Now));
                case "POLL": break;
                // SYNC and UPDATE only answer OK here: nothing is waited for and no device search
                // is run. In the real server, a sync makes later data reflect earlier settings and
                // an update searches for newly attached devices.
                case "SYNC":
                case "UPDATE": return "OK";
                default: return Error(ZIResult_enum.ERROR_COMMAND);
            }
        }
        return Poll(subscribed, long.Parse(path, IC));
    }

    double Now { get { return clock.Elapsed.TotalSeconds; } }

    static string Error(ZIResult_enum result) { return "ERR " + (int)result; }

    object Find(string path)
    {
        object value;
        return nodes.TryGetValue(path.TrimEnd('/'), out value) ? value : null;
    }

    string Get(string path, Func<object, string> format)
    {
        object value = Find(path);
        if (null == value) return Error(ZIResult_enum.ERROR_NOT_FOUND);
        string text = format(value);
        return (null == text) ? Error(ZIResult_enum.ERROR_TYPE) : "OK " + text;
    }

    // A path with '*' segments sets every existing node it matches; a plain path sets (or adds) that node.
    string Set(string path, object value)
    {
        List<string> targets = path.Contains("*") ? nodes.Keys.Where(k => Matches(path, k)).ToList() : new List<string> { path.TrimEnd('/') };
        if (0 == targets.Count) return Error(ZIResult_enum.ERROR_NOT_FOUND);
        foreach (string target in targets)
        {
            if (Find(target) is ZIValueType_enum) return Error(ZIResult_enum.ERROR_TYPE);
            nodes[target] = value;
        }
        return "OK";
    }

    static string[] Split(string path) { return path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries); }

    static bool Matches(string pattern, string path)
    {
        string[] p = Split(pattern), s = Split(path);
        return p.Length == s.Length && p.Zip(s, (a, b) => a == "*" || a == b).All(x => x);
    }

    // Children of the node(s) the path names ('*' segments match any name); Recursive lists every
    // node below, Absolute gives full paths, LeavesOnly drops branches, SettingsOnly drops streaming nodes.
    IEnumerable<string> List(string path, ZIListNodes_enum flags)
    {
        string[] p = Split(path);
        SortedSet<string> result = new SortedSet<string>(StringComparer.Ordinal);
        foreach (KeyValuePair<string, object> node in nodes)
        {
            string[] s = Split(node.Key);
            if (s.Length <= p.Length || !p.Zip(s, (a, b) => a == "*" || a == b).All(x => x)) continue;
            bool recursive = 0 != (flags & ZIListNodes_enum.ZI_LIST_NODES_RECURSIVE);
            int depth = recursive ? s.Length : p.Length + 1;
            if (0 != (flags & ZIListNodes_enum.ZI_LIST_NODES_SETTINGSONLY) && node.Value is ZIValueType_enum) continue;
            for (int n = recursive ? p.Length + 1 : depth; n <= depth; n++)
            {
                if (n < s.Length && 0 != (flags & ZIListNodes_enum.ZI_LIST_NODES_LEAFSONLY)) continue;
                bool absolute = 0 != (flags & ZIListNodes_enum.ZI_LIST_NODES_ABSOLUTE);
                result.Add(absolute ? "/" + string.Join("/", s, 0, n) : string.Join("/", s, p.Length, n - p.Length));
            }
        }
        return result;
    }

    double D(string path) { return Convert.ToDouble(Find(path) ?? 0.0, IC); }

    /// <summary>
    /// The sample follows node values at once. X and Y are the set amplitude rotated by the phase
    /// shift, with none of the settling through time constant and filter order that a real
    /// demodulator output has. For amplitude 0.1 and phase shift 90, theta is -pi/2, so X is about
    /// 0 and Y is -0.1. Trigger is never set, so it reads 0. AuxIn0 and AuxIn1 read aux outputs 0
    /// and 1 instead of measured inputs.
    /// </summary>
    ZIDemodSample DemodSample(string path, double t)
    {
        string dm = path.Substring(0, path.LastIndexOf('/'));
        string dev = path.Substring(0, path.IndexOf('/', 1));
        double f = D(dev + "/oscs/" + (long)D(dm + "/oscselect") + "/freq") * D(dm + "/harmonic");
        double r = (0 != D(dev + "/sigouts/0/on")) ? D(dev + "/sigouts/0/amplitudes/" + dm.Substring(dm.LastIndexOf('/') + 1)) : 0.0;
        double theta = -D(dm + "/phaseshift") * Math.PI / 180.0;
        return new ZIDemodSample
        {
            TimeStamp = (ulong)(t * D(dev + "/clockbase")),
            X = r * Math.Cos(theta),
            Y = r * Math.Sin(theta),
            Frequency = f,
            Phase = (2.0 * Math.PI * f * t) % (2.0 * Math.PI),
            DIOBits = (uint)D(dev + "/dios/0/output"),
            AuxIn0 = D(dev + "/auxouts/0/value"),
            AuxIn1 = D(dev + "/auxouts/1/value"),
        };
    }

    static string Format(ZIDemodSample s)
    {
        return string.Join(",", s.TimeStamp.ToString(IC), s.X.ToString("R", IC), s.Y.ToString("R", IC), s.Frequency.ToString("R", IC),
            s.Phase.ToString("R", IC), s.DIOBits.ToString(IC), s.Trigger.ToString(IC), s.AuxIn0.ToString("R", IC), s.AuxIn1.ToString("R", IC));
    }

    // Hands out the samples a subscribed node has made since it was last polled (one node per call),
    // waiting up to the timeout (negative: for ever) for one to be due.
    string Poll(Dictionary<string, double> subscribed, long timeoutMs)
    {
        double deadline = (timeoutMs < 0) ? double.MaxValue : Now + timeoutMs / 1000.0;
        while (running)
        {
            lock (nodes)
            {
                string path = null;     // the due node served longest ago goes first
                double rate = 0, last = 0, now = Now;
                foreach (KeyValuePair<string, double> sub in subscribed)
                {
                    bool isDemod = Equals(Find(sub.Key), ZIValueType_enum.ZI_VALUE_TYPE_DEMOD_SAMPLE);
                    string dm = sub.Key.Substring(0, sub.Key.LastIndexOf('/'));
                    if (isDemod && 0 == D(dm + "/enable")) continue;
                    double r = isDemod ? D(dm + "/rate") : AuxInRate;
                    if ((now - sub.Value) * r >= Math.Max(1, BlockSeconds * r) && (null == path || sub.Value < last))
                    {
                        path = sub.Key; rate = r; last = sub.Value;
                    }
                }
                if (null != path)
                {
                    bool demod = Equals(Find(path), ZIValueType_enum.ZI_VALUE_TYPE_DEMOD_SAMPLE);
                    last = Math.Max(last, now - MaxSamplesPerEvent / rate);
                    int count = (int)((now - last) * rate);
                    string dev = path.Substring(0, path.IndexOf('/', 1));
                    List<string> samples = new List<string>();
                    for (int i = 1; i <= count; i++)
                    {
                        double t = last + i / rate;
                        // Auxiliary-input samples likewise read back aux outputs 0 and 1 with no
                        // measurement noise, so every sample in a block is the same except for its
                        // timestamp.
                        samples.Add(demod ? Format(DemodSample(path, t)) : string.Join(",", ((ulong)(t * D(dev + "/clockbase"))).ToString(IC),
                            D(dev + "/auxouts/0/value").ToString("R", IC), D(dev + "/auxouts/1/value").ToString("R", IC)));
                    }
                    subscribed[path] = last + count / rate;
                    ZIValueType_enum type = demod ? ZIValueType_enum.ZI_VALUE_TYPE_DEMOD_SAMPLE : ZIValueType_enum.ZI_VALUE_TYPE_AUXIN_SAMPLE;
                    return string.Format(IC, "OK {0} {1} {2} {3}", (int)type, path, count, string.Join(";", samples));
                }
            }
            if (Now >= deadline) return "OK " + (int)ZIValueType_enum.ZI_VALUE_TYPE_NONE;
            Thread.Sleep(5);
        }
        return Error(ZIResult_enum.ERROR_CONNECTION);
    }
}
