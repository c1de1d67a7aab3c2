// Stand-in for the native Zurich Instruments ziAPI (the C library the ZurichAPI module imported): the
// connection handle, result codes, value types and the ziAPI* calls Lorvovia.Zurich.ZurichAPI makes.
// Each call is one request line to the data server at the host/port given (ZIServer.cs here), one reply line back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

public struct ZIConnectionProxy
{
    public int Id;
}

public enum ZIResult_enum
{
    SUCCESS = 0,
    ERROR_GENERAL = 1,
    ERROR_CONNECTION = 2,
    ERROR_TIMEOUT = 3,
    ERROR_COMMAND = 4,
    ERROR_NOT_FOUND = 5,
    ERROR_TYPE = 6,
}

public enum ZIValueType_enum
{
    ZI_VALUE_TYPE_NONE = 0,
    ZI_VALUE_TYPE_DOUBLE_DATA = 1,
    ZI_VALUE_TYPE_INTEGER_DATA = 2,
    ZI_VALUE_TYPE_DEMOD_SAMPLE = 3,
    ZI_VALUE_TYPE_AUXIN_SAMPLE = 5,
    ZI_VALUE_TYPE_DIO_SAMPLE = 6,
    ZI_VALUE_TYPE_BYTE_ARRAY = 7,
}

[Flags]
public enum ZIListNodes_enum
{
    ZI_LIST_NODES_NONE = 0,
    ZI_LIST_NODES_RECURSIVE = 1,
    ZI_LIST_NODES_ABSOLUTE = 2,
    ZI_LIST_NODES_LEAFSONLY = 4,
    ZI_LIST_NODES_SETTINGSONLY = 8,
}

public struct ZIDemodSample
{
    public ulong TimeStamp;
    public double X, Y, Frequency, Phase;
    public uint DIOBits, Trigger;
    public double AuxIn0, AuxIn1;
}

public struct ZIAuxInSample
{
    public ulong TimeStamp;
    public double Ch0, Ch1;
}

public class ZIEvent
{
    public ZIValueType_enum ValueType;
    public uint Count;
    public string Path;
    public Array Values;    // ZIDemodSample[] or ZIAuxInSample[]
}

public class ziAPI
{
    static readonly CultureInfo IC = CultureInfo.InvariantCulture;
    static readonly Dictionary<int, Link> links = new Dictionary<int, Link>();
    static int nextId;

    class Link
    {
        public TcpClient Tcp;
        public StreamReader Reader;
        public StreamWriter Writer;
    }

    static readonly Dictionary<ZIResult_enum, string> messages = new Dictionary<ZIResult_enum, string>
    {
        { ZIResult_enum.SUCCESS, "Success (no error)." },
        { ZIResult_enum.ERROR_GENERAL, "Generic error." },
        { ZIResult_enum.ERROR_CONNECTION, "Unable to connect to the data server, or the connection was lost." },
        { ZIResult_enum.ERROR_TIMEOUT, "Timeout during communication with the data server." },
        { ZIResult_enum.ERROR_COMMAND, "The data server did not understand the command." },
        { ZIResult_enum.ERROR_NOT_FOUND, "The requested node path was not found." },
        { ZIResult_enum.ERROR_TYPE, "The node holds a value of another type." },
    };

    public static unsafe ZIResult_enum ziAPIInit(ZIConnectionProxy** conn)
    {
        lock (links)
        {
            *conn = (ZIConnectionProxy*)Marshal.AllocHGlobal(sizeof(ZIConnectionProxy));
            (*conn)->Id = ++nextId;
        }
        return ZIResult_enum.SUCCESS;
    }

    public static unsafe ZIResult_enum ziAPIDestroy(ZIConnectionProxy* conn)
    {
        ziAPIDisconnect(conn);
        Marshal.FreeHGlobal((IntPtr)conn);
        return ZIResult_enum.SUCCESS;
    }

    public static unsafe ZIResult_enum ziAPIConnect(ZIConnectionProxy* conn, string hostname, ushort port)
    {
        try
        {
            TcpClient tcp = new TcpClient();
            if (!tcp.ConnectAsync(hostname, port).Wait(5000)) { tcp.Close(); return ZIResult_enum.ERROR_TIMEOUT; }
            Link link = new Link { Tcp = tcp, Reader = new StreamReader(tcp.GetStream(), Encoding.UTF8) };
            link.Writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
            lock (links) links[conn->Id] = link;
            return ZIResult_enum.SUCCESS;
        }
        catch (Exception) { return ZIResult_enum.ERROR_CONNECTION; }
    }

    public static unsafe ZIResult_enum ziAPIDisconnect(ZIConnectionProxy* conn)
    {
        Link link;
        lock (links)
        {
            if (!links.TryGetValue(conn->Id, out link)) return ZIResult_enum.SUCCESS;
            links.Remove(conn->Id);
        }
        link.Tcp.Close();
        return ZIResult_enum.SUCCESS;
    }

    public static ZIResult_enum ziAPIGetError(ZIResult_enum result, out string message)
    {
        return messages.TryGetValue(result, out message) ? ZIResult_enum.SUCCESS : ZIResult_enum.ERROR_GENERAL;
    }

    static unsafe ZIResult_enum Call(ZIConnectionProxy* conn, string request, out string reply, int timeoutMs = 10000)
    {
        reply = null;
        Link link;
        lock (links)
        {
            if (!links.TryGetValue(conn->Id, out link)) return ZIResult_enum.ERROR_CONNECTION;
        }
        try
        {
            link.Tcp.ReceiveTimeout = timeoutMs;
            link.Writer.WriteLine(request);
            string line = link.Reader.ReadLine();
            if (null == line) return ZIResult_enum.ERROR_CONNECTION;
            if (line.StartsWith("ERR ")) return (ZIResult_enum)int.Parse(line.Substring(4), IC);
            reply = (line.Length > 3) ? line.Substring(3) : string.Empty;
            return ZIResult_enum.SUCCESS;
        }
        catch (Exception ex)
        {
            ziAPIDisconnect(conn);     // a reply left unread would answer the next request: the link is dropped
            SocketException se = ex.InnerException as SocketException;
            return (null != se && SocketError.TimedOut == se.SocketErrorCode) ? ZIResult_enum.ERROR_TIMEOUT : ZIResult_enum.ERROR_CONNECTION;
        }
    }

    public static unsafe ZIResult_enum ziAPIGetValueD(ZIConnectionProxy* conn, string path, double* value)
    {
        string reply;
        ZIResult_enum result = Call(conn, "GETD " + path, out reply);
        if (ZIResult_enum.SUCCESS == result) *value = double.Parse(reply, IC);
        return result;
    }

    public static unsafe ZIResult_enum ziAPIGetValueI(ZIConnectionProxy* conn, string path, long* value)
    {
        string reply;
        ZIResult_enum result = Call(conn, "GETI " + path, out reply);
        if (ZIResult_enum.SUCCESS == result) *value = long.Parse(reply, IC);
        return result;
    }

    public static unsafe ZIResult_enum ziAPIGetValueB(ZIConnectionProxy* conn, string path, out byte[] value)
    {
        string reply;
        ZIResult_enum result = Call(conn, "GETB " + path, out reply);
        value = (ZIResult_enum.SUCCESS == result) ? Convert.FromBase64String(reply) : null;
        return result;
    }

    public static unsafe ZIResult_enum ziAPISetValueD(ZIConnectionProxy* conn, string path, double value)
    {
        string reply;
        return Call(conn, "SETD " + path + " " + value.ToString("R", IC), out reply);
    }

    public static unsafe ZIResult_enum ziAPISetValueI(ZIConnectionProxy* conn, string path, long value)
    {
        string reply;
        return Call(conn, "SETI " + path + " " + value.ToString(IC), out reply);
    }

    public static unsafe ZIResult_enum ziAPISetValueB(ZIConnectionProxy* conn, string path, byte[] value)
    {
        string reply;
        return Call(conn, "SETB " + path + " " + Convert.ToBase64String(value), out reply);
    }

    /// <summary>
    /// Here the sync is a round trip only, and pending samples are kept. Polled samples are
    /// computed from node values at poll time, so samples stamped before a setting already show it.
    /// With the real library, a sync makes later data reflect the settings made before it.
    /// </summary>
    public static unsafe ZIResult_enum ziAPISync(ZIConnectionProxy* conn)
    {
        string reply;
        return Call(conn, "SYNC", out reply);
    }

    public static unsafe ZIResult_enum ziAPIUpdateDevices(ZIConnectionProxy* conn)
    {
        string reply;
        return Call(conn, "UPDATE", out reply);
    }

    public static unsafe ZIResult_enum ziAPIListNodes(ZIConnectionProxy* conn, string path, out string[] nodes, ZIListNodes_enum flags)
    {
        string reply;
        ZIResult_enum result = Call(conn, "LIST " + path + " " + ((int)flags).ToString(IC), out reply);
        nodes = (ZIResult_enum.SUCCESS == result) ? reply.Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
        return result;
    }

    public static unsafe ZIResult_enum ziAPISubscribe(ZIConnectionProxy* conn, string path)
    {
        string reply;
        return Call(conn, "SUB " + path, out reply);
    }

    public static unsafe ZIResult_enum ziAPIUnSubscribe(ZIConnectionProxy* conn, string path)
    {
        string reply;
        return Call(conn, "UNSUB " + path, out reply);
    }

    /// <summary>
    /// The sample is computed for the moment of the request from the current node values, so it
    /// needs no subscription, and a disabled demodulator still gives one. The real call reads a
    /// sample the instrument measured.
    /// </summary>
    public static unsafe ZIResult_enum ziAPIGetDemodSample(ZIConnectionProxy* conn, string path, ZIDemodSample* sample)
    {
        string reply;
        ZIResult_enum result = Call(conn, "DEMOD " + path, out reply);
        if (ZIResult_enum.SUCCESS == result) *sample = ParseDemod(reply);
        return result;
    }

    // Waits up to timeoutMs (negative: for ever) for data of a subscribed node; ValueType NONE when none came.
    public static unsafe ZIResult_enum ziAPIPollDataEx(ZIConnectionProxy* conn, out ZIEvent ev, int timeoutMs)
    {
        string reply;
        ev = new ZIEvent();
        ZIResult_enum result = Call(conn, "POLL " + timeoutMs.ToString(IC), out reply, (timeoutMs < 0) ? 0 : timeoutMs + 10000);
        if (ZIResult_enum.SUCCESS != result) return result;
        string[] parts = reply.Split(' ');
        ev.ValueType = (ZIValueType_enum)int.Parse(parts[0], IC);
        if (ZIValueType_enum.ZI_VALUE_TYPE_NONE == ev.ValueType) return result;
        ev.Path = parts[1];
        ev.Count = uint.Parse(parts[2], IC);
        string[] items = parts[3].Split(';');
        if (ZIValueType_enum.ZI_VALUE_TYPE_DEMOD_SAMPLE == ev.ValueType)
        {
            ev.Values = items.Select(ParseDemod).ToArray();
        }
        else
        {
            ev.Values = items.Select(s => s.Split(',')).Select(f => new ZIAuxInSample
            {
                TimeStamp = ulong.Parse(f[0], IC), Ch0 = double.Parse(f[1], IC), Ch1 = double.Parse(f[2], IC)
            }).ToArray();
        }
        return result;
    }

    static ZIDemodSample ParseDemod(string text)
    {
        string[] f = text.Split(',');
        return new ZIDemodSample
        {
            TimeStamp = ulong.Parse(f[0], IC), X = double.Parse(f[1], IC), Y = double.Parse(f[2], IC),
            Frequency = double.Parse(f[3], IC), Phase = double.Parse(f[4], IC), DIOBits = uint.Parse(f[5], IC),
            Trigger = uint.Parse(f[6], IC), AuxIn0 = double.Parse(f[7], IC), AuxIn1 = double.Parse(f[8], IC),
        };
    }
}
