/*
 * Wraps one native ziAPI connection to a Zurich Instruments data server in a lockable object.
 * Connect creates and opens the connection. Each later call on a node then runs under this
 * object's monitor: it checks the connection, passes the path to TryPath, calls the ziAPI function
 * and hands its status to TryCmd. Failures inside those calls are rethrown as a new exception that
 * names the operation and the path (host and port for Connect), with the original kept as the
 * inner exception. Subscriptions are counted per lower-cased path, and PollData stores the newest
 * demodulator and aux-input sample of each node. DataDrainProc polls in a loop until Disconnect
 * clears bRunDrain or the connection drops.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace Lorvovia.Zurich
{

public partial class DataEvent
{
    /// <summary>
    /// Internal, so events are built only by the wrapper; as PollData builds them, data is a
    /// DemodSample[] or AuxInSample[] for those two types and null for any other.
    /// </summary>
    internal DataEvent(DataType type, uint count, String path, object data)
    {
        this.type = type;
        this.count = count;
        this.path = path;
        this.data = data;
    }
}

// The core half of the ZurichAPI wrapper: connection, node access, subscriptions and polling,
// each a call into the ziAPI (Module1) on this object's connection.
public partial class ZurichAPI
{
    /// <summary>
    /// Runs the parameterless constructor first, then connects at once, so a failed Connect throws
    /// out of the constructor.
    /// </summary>
    public ZurichAPI (String hostname, UInt16 port) : this()
    {
        this.Connect(hostname, port);
    }

    unsafe public void Connect (String hostname, UInt16 port)
    {
        // Monitor is re-entrant, so the Disconnect call below can take this same lock again.
        // Holding it from teardown to the new pointer being stored keeps other calls from running
        // in between.
        Monitor.Enter(this);
        try
        {
            if (this.isConnected) {
                this.Disconnect();
            }
            ZIConnectionProxy* conn;
            // ziAPIInit allocates the proxy. If connecting then fails, the proxy is destroyed
            // before the error status goes to TryCmd, so a failed attempt does not leave it
            // allocated.
            ZurichAPI.TryCmd(Module1.ziAPIInit(&conn));
            ZIResult_enum status = Module1.ziAPIConnect(conn, hostname, port);
            if (ZIResult_enum.SUCCESS != status) {
                Module1.ziAPIDestroy(conn);
                ZurichAPI.TryCmd(status);
            }
            this.connection = conn;
            this.hostname = hostname;
            this.port = port;
            // A fresh connection has no server subscriptions, so all counts start again from zero.
            this.subscribedNodes.Clear();
            this.isConnected = true;
        }
        catch (System.Exception inner) {
            throw new System.Exception(String.Format("Zurich API 'Connect' error ({0}:{1}).", hostname, port), inner);
        }
        finally {
            Monitor.Exit(this);
        }
        // ConnectedNotify is raised outside the lock and is reached only when no exception was
        // thrown.
        this.ConnectedNotify();
    }

    unsafe public void Disconnect ()
    {
        // bRunDrain is cleared even when already disconnected, so a running DataDrainProc stops at
        // its next check either way.
        this.bRunDrain = false;
        if (!this.isConnected) {
            return;
        }
        // Raised before the lock is taken and while isConnected is still true, so handlers can
        // still use the connection.
        this.DisconnectingNotify();
        Monitor.Enter(this);
        try
        {
            this.isConnected = false;
            Module1.ziAPIDestroy(this.connection);
            // The pointer is zeroed right after ziAPIDestroy, so no later call gets the destroyed
            // proxy.
            this.connection = (ZIConnectionProxy*) 0L;
            this.subscribedNodes.Clear();
            this.lastDemodSample.Clear();
            this.lastAuxInSample.Clear();
        }
        finally {
            Monitor.Exit(this);
        }
        this.DisconnectedNotify();
    }

    /// <summary>
    /// Throws a plain exception, which each public caller then wraps with its own operation name.
    /// </summary>
    private void TryConnection ()
    {
        if (!this.isConnected) {
            throw new System.Exception("Not connected to the ziServer.");
        }
    }

    /// <summary>
    /// If ziAPI cannot give a text for the status, a generic message carrying the numeric status is
    /// returned instead.
    /// </summary>
    public static String GetError (ZIResult_enum status)
    {
        String message;
        if (ZIResult_enum.SUCCESS != Module1.ziAPIGetError(status, out message)) {
            message = String.Format("Unknown ziAPI error ({0}).", status);
        }
        return message;
    }

    unsafe public double GetValueD (String path)
    {
        Monitor.Enter(this);
        try
        {
            TryConnection();
            TryPath(path);
            double value;
            // ziAPI writes into the local value through its address; the value is returned only
            // once TryCmd has accepted the status.
            ZurichAPI.TryCmd(Module1.ziAPIGetValueD(this.connection, path, &value));
            return value;
        }
        catch (System.Exception inner) {
            throw new System.Exception(String.Format("Zurich API 'GetValueD' error ({0}).", path), inner);
        }
        finally {
            Monitor.Exit(this);
        }
    }

    unsafe public long GetValueI (String path)
    {
        Monitor.Enter(this);
        try
        {
            TryConnection();
            TryPath(path);
            long value;
            ZurichAPI.TryCmd(Module1.ziAPIGetValueI(this.connection, path, &value));
            return value;
        }
        catch (System.Exception inner) {
            throw new System.Exception(String.Format("Zurich API 'GetValueI' error ({0}).", path), inner);
        }
        finally {
            Monitor.Exit(this);
        }
    }

    unsafe public byte[] GetBytes (String path)
    {
        Monitor.Enter(this);
        try
        {
            TryConnection();
            TryPath(path);
            byte[] value;
            ZurichAPI.TryCmd(Module1.ziAPIGetValueB(this.connection, path, out value));
            return value;
        }
        catch (System.Exception inner) {
            throw new System.Exception(String.Format("Zurich API 'GetBytes' error ({0}).", path), inner);
        }
        finally {
            Monitor.Exit(this);
        }
    }

    unsafe public void SetValueD (String path, double value, bool bSynchronous = false)
    {
        Monitor.Enter(this);
        try
        {
            TryConnection();
            TryPath(path);
            ZurichAPI.TryCmd(Module1.ziAPISetValueD(this.connection, path, value));
            // With bSynchronous, ziAPISync follows the set, so the method returns only after that
            // sync; a failed sync is wrapped like a failed set.
            if (bSynchronous) {
                ZurichAPI.TryCmd(Module1.ziAPISync(this.connection));
            }
        }
        catch (System.Exception inner) {
            throw new System.Exception(String.Format("Zurich API 'SetValueD' error ({0}).", path), inner);
        }
        finally {
            Monitor.Exit(this);
        }
    }

    unsafe public void SetValueI (String path, long value, bool bSynchronous = false)
    {
        Monitor.Enter(this);
        try
        {
            TryConnection();
            TryPath(path);
            ZurichAPI.TryCmd(Module1.ziAPISetValueI(this.connection, path, value));
            if (bSynchronous) {
                ZurichAPI.TryCmd(Module1.ziAPISync(this.connection));
            }
        }
        catch (System.Exception inner) {
            throw new System.Exception(String.Format("Zurich API 'SetValueI' error ({0}).", path), inner);
        }
        finally {
            Monitor.Exit(this);
        }
    }

    unsafe public void SetBytes (String path, byte[] value, bool bSynchronous = false)
    {
        Monitor.Enter(this);
        try
        {
            TryConnection();
            TryPath(path);
            ZurichAPI.TryCmd(Module1.ziAPISetValueB(this.connection, path, value));
            if (bSynchronous) {
                ZurichAPI.TryCmd(Module1.ziAPISync(this.connection));
            }
        }
        catch (System.Exception inner) {
            throw new System.Exception(String.Format("Zurich API 'SetBytes' error ({0}).", path), inner);
        }
        finally {
            Monitor.Exit(this);
        }
    }

    unsafe public List<String> ListNodes (String path, ListFlags flags)
    {
        Monitor.Enter(this);
        try
        {
            TryConnection();
            TryPath(path);
            String[] nodes;
            // flags is cast straight to ZIListNodes_enum, so ListFlags members must carry the same
            // numeric values as the ziAPI flags.
            ZurichAPI.TryCmd(Module1.ziAPIListNodes(this.connection, path, out nodes, (ZIListNodes_enum) flags));
            return new List<String>(nodes);
        }
        catch (System.Exception inner) {
            throw new System.Exception(String.Format("Zurich API 'ListNodes' error ({0}).", path), inner);
        }
        finally {
            Monitor.Exit(this);
        }
    }

    // A node subscribed several times streams until the last of them unsubscribes.
    unsafe public void Subscribe (String path)
    {
        Monitor.Enter(this);
        try
        {
            TryConnection();
            TryPath(path);
            // Keys are lower-cased, so paths that differ only in case share one count and one
            // server subscription; the server receives the path as given. Example:
            // Subscribe("/x/y") then Subscribe("/X/Y") calls ziAPISubscribe once and leaves a
            // count of 2.
            String key = path.ToLowerInvariant();
            if (!this.subscribedNodes.ContainsKey(key)) {
                ZurichAPI.TryCmd(Module1.ziAPISubscribe(this.connection, path));
                // The entry is created only after the subscribe status has passed TryCmd, so a
                // refused subscription leaves no count behind.
                this.subscribedNodes[key] = 0;
            }
            this.subscribedNodes[key]++;
        }
        catch (System.Exception inner) {
            throw new System.Exception(String.Format("Zurich API 'Subscribe' error ({0}).", path), inner);
        }
        finally {
            Monitor.Exit(this);
        }
    }

    unsafe public void Unsubscribe (String path)
    {
        Monitor.Enter(this);
        try
        {
            TryConnection();
            TryPath(path);
            String key = path.ToLowerInvariant();
            // A path that was never subscribed is skipped, so nothing is decremented for it. With
            // the count of 2 from the example above, the first Unsubscribe leaves 1 and makes no
            // server call; the second drops the stored samples and ends the server subscription.
            if (this.subscribedNodes.ContainsKey(key) && (0 == --this.subscribedNodes[key])) {
                this.subscribedNodes.Remove(key);
                this.lastDemodSample.Remove(key);
                this.lastAuxInSample.Remove(key);
                ZurichAPI.TryCmd(Module1.ziAPIUnSubscribe(this.connection, path));
            }
        }
        catch (System.Exception inner) {
            throw new System.Exception(String.Format("Zurich API 'Unsubscribe' error ({0}).", path), inner);
        }
        finally {
            Monitor.Exit(this);
        }
    }

    // Waits up to timeoutMsec (negative: for ever) for data of a subscribed node; an event of type None when none came.
    // The newest demodulator/aux-input sample of each node is kept for GetLastDemodSample/GetLastAuxInSample.
    unsafe public DataEvent PollData (int timeoutMsec)
    {
        Monitor.Enter(this);
        try
        {
            TryConnection();
            ZIEvent ev;
            // The event's ValueType is cast directly to DataEvent.DataType, so the two
            // enumerations must share their numeric values.
            ZurichAPI.TryCmd(Module1.ziAPIPollDataEx(this.connection, out ev, timeoutMsec));
            DataEvent.DataType type = (DataEvent.DataType) ev.ValueType;
            // data stays null for every type other than the two sample kinds handled below.
            object data = null;
            if (DataEvent.DataType.DemodSample == type)
            {
                // The last sample of the batch becomes the node's newest, keyed by the lower-cased
                // path so Unsubscribe can remove it. An empty batch makes the index -1 throw, and
                // that is wrapped like any other error.
                DemodSample[] samples = Array.ConvertAll((ZIDemodSample[]) ev.Values, Module1.ToManaged);
                this.lastDemodSample[ev.Path.ToLowerInvariant()] = samples[samples.Length - 1];
                data = samples;
            }
            else if (DataEvent.DataType.AuxInSample == type)
            {
                // Aux-input samples are copied field by field here, while demodulator samples go
                // through Module1.ToManaged.
                AuxInSample[] samples = Array.ConvertAll((ZIAuxInSample[]) ev.Values,
                    s => new AuxInSample { TimeStamp = s.TimeStamp, Ch0 = s.Ch0, Ch1 = s.Ch1 });
                this.lastAuxInSample[ev.Path.ToLowerInvariant()] = samples[samples.Length - 1];
                data = samples;
            }
            return new DataEvent(type, ev.Count, ev.Path, data);
        }
        catch (System.Exception inner) {
            throw new System.Exception("Zurich API 'PollData' error.", inner);
        }
        finally {
            Monitor.Exit(this);
        }
    }

    // Discards pending data: polls until a poll comes back empty, at most maxCalls times.
    public void DrainDataQueue (int maxCalls, TimeSpan timeout)
    {
        // Each PollData takes and releases the lock, so other calls can run between polls. A
        // maxCalls of zero or less polls nothing. Example: with maxCalls 10 and a 50 ms timeout,
        // an empty queue costs one 50 ms poll, and a full one costs at most ten polls.
        for (int i = 0; i < maxCalls; i++)
        {
            DataEvent ev = this.PollData((int) timeout.TotalMilliseconds);
            if ((null == ev) || (DataEvent.DataType.None == ev.Type)) {
                break;
            }
        }
    }

    // The meter thread: keeps the last samples of the subscribed nodes current while connected.
    private void DataDrainProc ()
    {
        // Both flags are read without the lock; once Disconnect clears them, the loop ends after
        // at most the poll in progress.
        while (this.bRunDrain && this.isConnected)
        {
            try
            {
                // The returned event is discarded; the call is made only for the newest samples
                // that PollData stores.
                this.PollData(100);
            }
            catch (System.Exception ex) {
                Module1.HandleException(ex);
                // Errors are logged and followed by a 100 ms pause, so a failing connection is not
                // polled in a tight loop.
                Thread.Sleep(100);
            }
        }
    }

    /// <summary>
    /// Reads the current sample straight from the server, whether or not the node is subscribed,
    /// and leaves the samples stored by PollData untouched.
    /// </summary>
    unsafe public DemodSample GetDemodSample (String path)
    {
        Monitor.Enter(this);
        try
        {
            TryConnection();
            TryPath(path);
            ZIDemodSample sample;
            ZurichAPI.TryCmd(Module1.ziAPIGetDemodSample(this.connection, path, &sample));
            return Module1.ToManaged(sample);
        }
        catch (System.Exception inner) {
            throw new System.Exception(String.Format("Zurich API 'GetDemodSample' error ({0}).", path), inner);
        }
        finally {
            Monitor.Exit(this);
        }
    }
}

} // namespace Lorvovia.Zurich

// The module's global helpers; the ziAPI functions it imported from the native library come from the
// ziAPI stand-in (stubs/ziAPI) it derives from.
internal class Module1 : ziAPI
{
    internal static String ToManagedString (byte[] value)
    {
        // A null array gives an empty string, and trailing NUL characters are trimmed. Example:
        // the bytes of "abc" followed by two zero bytes give "abc".
        return (null == value) ? String.Empty : Encoding.UTF8.GetString(value).TrimEnd('\0');
    }

    internal static void HandleException (Exception ex)
    {
        // Writes the full exception text to the trace listeners under the category
        // "Lorvovia.Zurich" and does not rethrow.
        Trace.WriteLine(ex.ToString(), "Lorvovia.Zurich");
    }

    /// <summary>
    /// Copies each field into the managed DemodSample; used both for polled batches and for
    /// GetDemodSample.
    /// </summary>
    internal static Lorvovia.Zurich.DemodSample ToManaged (ZIDemodSample s)
    {
        return new Lorvovia.Zurich.DemodSample {
            TimeStamp = s.TimeStamp, X = s.X, Y = s.Y, Frequency = s.Frequency, Phase = s.Phase,
            DIOBits = s.DIOBits, Trigger = s.Trigger, AuxIn0 = s.AuxIn0, AuxIn1 = s.AuxIn1
        };
    }
}

#pragma warning restore 1591
