#pragma warning disable 1591

namespace Lorvovia.Zurich
{
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// One demodulator reading: X and Y plus frequency, phase, digital I/O bits, trigger and two
/// auxiliary inputs, stamped with an unsigned 64-bit TimeStamp.
/// </summary>
public class DemodSample {    
    public ulong TimeStamp;
    public double  X;
    public double  Y;
    public double  Frequency;
    public double  Phase;
    public uint  DIOBits;
    public uint  Trigger;
    public double  AuxIn0;
    public double  AuxIn1;
}

public class DIOSample {
    public ulong TimeStamp;
    public uint  Bits;
}

public class AuxInSample {
    public ulong TimeStamp;
    public double  Ch0;
    public double  Ch1;
}

public class ScopeWave {
    public double dt;
    public uint ScopeChannel = 0;
    public uint TriggerChannel = 0;
    public uint BWLimit = 0;
    public short[] Data = null;

    /// <summary>
    /// Returns 0 instead of throwing while Data is still null, so callers can loop up to Length
    /// without a null check.
    /// </summary>
    public int Length {
        get { return (null != Data) ? Data.Length : 0; }
    }
}

/// <summary>
/// Action tells whether the node named by Name was removed, added or changed.
/// </summary>
public class TreeChange {
    public enum ActionType {
        Remove,
        Add,
        Change
    }

    public ActionType Action;
    public String Name;
}

public partial class DataEvent
{
    /// <summary>
    /// Values 8 to 15 are unassigned, and the last line only adds aliases: Unknown and NONE equal
    /// None, Demod equals DemodSample, AuxIn equals AuxInSample and DIO equals DIOSample, so
    /// Enum.ToString on a shared value may yield either name.
    /// </summary>
    public enum DataType {
        None = 0,
        Double = 1,
        Integer = 2,
        DemodSample = 3,
        ScopeWave_v1 = 4,
        AuxInSample = 5,
        DIOSample = 6,
        ByteArray = 7,
        TreeChange_v1 = 16,
        Unknown = None, NONE = None, Demod = DemodSample, AuxIn = AuxInSample, DIO = DIOSample
    }

    /// <summary>
    /// data holds a single array whose element type should match type; count is kept apart from the
    /// array and is what ToString tests.
    /// </summary>
    DataType type;
    uint count;
    String path;
    object data;

    public DataType Type { get { return this.type; } }
    public uint Count { get { return this.count; } }
    public String Path { get { return this.path; } }

    /// <summary>
    /// Each accessor casts data with "as" and returns a new empty array when data is null or of
    /// another type, so asking for the wrong type gives length 0 instead of an exception.
    /// </summary>
    public double[] Double { get { double[] d = data as double[]; if (null == d) d = new double[0]; return d; } }
    public long[] Integer { get { long[] d = data as long[]; if (null == d) d = new long[0]; return d; } }
    public DemodSample[] DemodSample { get { DemodSample[] d = data as DemodSample[]; if (null == d) d = new DemodSample[0]; return d; } }
    public ScopeWave[] ScopeWave { get { ScopeWave[] d = data as ScopeWave[]; if (null == d) d = new ScopeWave[0]; return d; } }
    public AuxInSample[] AuxInSample { get { AuxInSample[] d = data as AuxInSample[]; if (null == d) d = new AuxInSample[0]; return d; } }
    public DIOSample[] DIOSample { get { DIOSample[] d = data as DIOSample[]; if (null == d) d = new DIOSample[0]; return d; } }
    /// <summary>
    /// Jagged: every element is one complete byte array.
    /// </summary>
    public byte[][] ByteArray { get { byte[][] d = data as byte[][]; if (null == d) d = new byte[0][]; return d; } }
    public TreeChange[] TreeChange { get { TreeChange[] d = data as TreeChange[]; if (null == d) d = new TreeChange[0]; return d; } }

    /// <summary>
    /// A count of exactly 1 prints the path with the value, or only the type name for composite
    /// samples; any other count, including 0, goes to the Array branch.
    /// </summary>
    public override String ToString()
    {
        if (1 == count)
        {
            switch (type) {
                case DataType.None:
                    return DataType.None.ToString();
                case DataType.Double:
                    double d = this.Double[0];
                    return String.Format("{0}: {1}", this.path, d.ToString());
                case DataType.Integer:
                    long i = this.Integer[0];
                    return String.Format("{0}: {1}", this.path, i.ToString());
                case DataType.DemodSample:
                case DataType.ScopeWave_v1:
                case DataType.AuxInSample:
                case DataType.DIOSample:
                case DataType.TreeChange_v1:
                    DataType dt = type;
                    return String.Format("{0}: {1} Value", this.path, dt);
                case DataType.ByteArray:
                    return String.Format("{0}: {1}", this.path, Convert.ToString(this.ByteArray[0]));
                default:
                    // Reached only for values outside the named members, for example a DataType
                    // cast from 8.
                    return base.ToString();
            }
        }
        else
        {
            uint c = this.count;
            DataType dt = this.type;
            String path = this.path;
            // For example path "/a/b" with type Double and count 5 prints "/a/b: Double Array,
            // Count = 5".
            return String.Format("{0}: {1} Array, Count = {2}", path, dt, c);
        }
    }
}

public partial class ZurichAPI : ICloneable, IDisposable {
    /// <summary>
    /// Bit flags meant to be combined with |; for example Recursive | LeavesOnly has the value 5.
    /// </summary>
    public enum ListFlags {
        None = 0, none = None,
        Recursive = 0x00000001,
        Absolute = 0x00000002,
        LeavesOnly = 0x00000004,
        SettingsOnly = 0x00000008
    }

    public delegate void DisconnectingHandler ();
    public delegate void ConnectedHandler ();
    public delegate void DisconnectedHandler ();

    /// <summary>
    /// Backing chains for the Connected, Disconnecting and Disconnected events, replaced as a whole
    /// by Delegate.Combine and Delegate.Remove in the event accessors.
    /// </summary>
    private ConnectedHandler connectedHandlers;

    private DisconnectingHandler disconnectingHandlers;

    private DisconnectedHandler disconnectedHandlers;

    /// <summary>
    /// Starts as a null native pointer and is only read inside unsafe methods.
    /// </summary>
    private unsafe ZIConnectionProxy* connection = (ZIConnectionProxy*) 0L;

    /// <summary>
    /// Clone copies hostname and port straight across when the source is not connected.
    /// </summary>
    private String hostname = "localhost";

    private UInt16 port = 8005;

    private Boolean isConnected = false;

    private Dictionary<String, int> subscribedNodes;

    /// <summary>
    /// Keyed by lowercase path, as the GetLast methods look them up under a Monitor lock on this
    /// instance.
    /// </summary>
    private Dictionary<String, DemodSample> lastDemodSample;

    private Dictionary<String, AuxInSample> lastAuxInSample;

    /// <summary>
    /// Static, so every instance shares one object; the first constructor to run creates it and
    /// later ones reuse it.
    /// </summary>
    private static Object SyncRoot = null;

    public ZurichAPI ()
    {
        if (null == ZurichAPI.SyncRoot) {
            ZurichAPI.SyncRoot = new Object();
        }
        subscribedNodes = new Dictionary<String, int>();
        lastDemodSample = new Dictionary<String, DemodSample>();
        lastAuxInSample = new Dictionary<String, AuxInSample>();
    }

    private void Release()
    {
        this.Disconnect();
    }

    /// <summary>
    /// Chooses a parser by file extension, ignoring case, closes the file, then calls Synchronize
    /// only when asked. Every failure, including a missing file or an unknown extension, comes out
    /// as one "Error loading Lockin settings file." exception with the cause as InnerException.
    /// </summary>
    public void LoadSettingsFile (String filePath, bool bSynchronous)
    {
        String extension;
        FileStream fileStream = null;

        try
        {
            if (!System.IO.File.Exists(filePath)) {
                throw new System.Exception("File does not exist.");
            }
            extension = Path.GetExtension(filePath);

            fileStream = System.IO.File.OpenRead(filePath);
            try
            {
                if (String.Equals(extension, ".zicfg", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.LoadZicfgSettings(fileStream);
                }
                else if (String.Equals(extension, ".xml", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.LoadXmlSettings(fileStream);
                }
                else {
                    throw new System.Exception("Unsupported file type.");
                }
            }
            finally {
                // Runs even when a parser throws, so the file is closed before Synchronize and
                // before the outer wrap.
                if (null != fileStream) fileStream.Dispose();
            }

            if (bSynchronous) {
                this.Synchronize();
            }

        }
        catch (System.Exception inner) {
            throw new System.Exception("Error loading Lockin settings file.", inner);
        }
    }

    /// <summary>
    /// A connected source makes the clone open its own connection to the same host and port; an
    /// unconnected one only copies host and port. Subscriptions and cached samples start empty in
    /// the clone.
    /// </summary>
    public virtual Object Clone()
    {
        Lorvovia.Zurich.ZurichAPI zi = new Lorvovia.Zurich.ZurichAPI();

        if (this.isConnected) {
            zi.Connect(this.hostname, this.port);
        }
        else {
            zi.hostname = this.hostname;
            zi.port = this.port;
        }
        return zi;
    }

    /// <summary>
    /// Any status other than SUCCESS becomes an exception carrying the text from GetError.
    /// </summary>
    private static void TryCmd(ZIResult_enum status)
    {
        if (ZIResult_enum.SUCCESS != status) {
            throw new System.Exception(ZurichAPI.GetError(status));
        }
    }

    private void TryPath(String path)
    {
        // A path of 255 characters passes and one of 256 throws.
        if (path.Length > 255) {
            throw new System.Exception("ziServer 'Path' is too long.");
        }
    }

    private void LoadZicfgSettings(System.IO.FileStream fileStream)
    {
        String s;
        System.IO.TextReader sr = new System.IO.StreamReader(fileStream);
        try
        {
            while (null != (s = sr.ReadLine()))
            {
                // Trim also strips leading and trailing tabs, so a stray tab at a line end does
                // not add a third token; two tabs inside a line still do and throw.
                s = s.Trim();
                if (String.IsNullOrEmpty(s) || '#' == s[0])    // ignore comments
                {
                    continue;
                }

                String[] tokens = s.Split(new char[] { '\t' });
                if (2 != tokens.Length)
                {
                    throw new System.Exception("Invalid data format encountered.");
                }
                // Invariant culture makes "." the decimal separator whatever the machine locale
                // is.
                this.SetValueD("/*/" + tokens[0], Double.Parse(tokens[1], System.Globalization.CultureInfo.InvariantCulture), false);
            }
        }
        finally {
            if (null != sr) sr.Dispose();

        }
    }

    /// <summary>
    /// Uses only the first deviceSettings element and the first nodes element inside it, and
    /// flattens each direct child of that nodes element through ParseNode. An empty level at any of
    /// the three steps throws the same "no device data" message.
    /// </summary>
    private void LoadXmlSettings(System.IO.FileStream fileStream)
    {
        // Getting back the xml data
        System.Xml.Linq.XElement deviceSettingsElement = System.Xml.Linq.XElement.Load(fileStream);
        List<System.Xml.Linq.XElement> deviceSettingsList = new List<System.Xml.Linq.XElement>(deviceSettingsElement.Descendants("deviceSettings"));

        if (deviceSettingsList.Count < 1)
        {
            throw new System.Exception("File contains no device data.");
        }

        List<System.Xml.Linq.XElement> nodeList = new List<System.Xml.Linq.XElement>(deviceSettingsList[0].Descendants("nodes"));

        if (nodeList.Count < 1)
        {
            throw new System.Exception("File contains no device data.");
        }

        List<System.Xml.Linq.XElement> individualNodeList = new List<System.Xml.Linq.XElement>(nodeList[0].Elements());
        if (individualNodeList.Count < 1)
        {
            throw new System.Exception("File contains no device data.");
        }

        foreach (System.Xml.Linq.XElement node in individualNodeList)
        {
            Dictionary<String, double> dict = ParseNode(node);
            foreach (KeyValuePair<String, double> point in dict){
                System.Console.WriteLine(point.Key + " " + point.Value);
                this.SetValueD("/*/" + point.Key, point.Value, false);
            }
        }
    }

    /// <summary>
    /// Recurses: an element without children yields its own name with its text parsed as a double,
    /// and a parent prefixes "name/" to every key of its children. For example, sigins holding ch0
    /// holding range with text 1.5 gives "sigins/0/range" = 1.5. Two sibling elements that produce
    /// the same key make Dictionary.Add throw.
    /// </summary>
    private Dictionary<String, double> ParseNode(System.Xml.Linq.XElement node)
    {
        string nodeName = ParseNodeName(node.Name.ToString());

        List<System.Xml.Linq.XElement> subNodeList = new List<System.Xml.Linq.XElement>(node.Elements());
        Dictionary<String, double> dictionary = new Dictionary<String, double>();

        if (subNodeList.Count < 1)
        {
            dictionary.Add(nodeName, Double.Parse(node.Value, System.Globalization.CultureInfo.InvariantCulture));
        }
        else
        {
            foreach (System.Xml.Linq.XElement individualSubNode in subNodeList)
            {


                foreach (KeyValuePair<String, double> point in ParseNode(individualSubNode))
                {                    
                    dictionary.Add(nodeName + "/" + point.Key, point.Value);
                }

            }
        }

        return dictionary;
    }
    
    /// <summary>
    /// Maps only the exact names ch0 to ch9, in any case, to their digit; "CH3" becomes "3", while
    /// "ch10" or "chan0" come back unchanged. TrimStart runs only after a match, so it removes just
    /// the leading c and h letters.
    /// </summary>
    private String ParseNodeName(string name)
    {
        String[] mNames = new String[10];
        mNames[0] = "ch0";
        mNames[1] = "ch1";
        mNames[2] = "ch2";
        mNames[3] = "ch3";
        mNames[4] = "ch4";
        mNames[5] = "ch5";
        mNames[6] = "ch6";
        mNames[7] = "ch7";
        mNames[8] = "ch8";
        mNames[9] = "ch9";
        if (0 < mNames.Length) {
            int index = 0;
            do {
                if (String.Equals(mNames[index], name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return name.TrimStart('c', 'C', 'h', 'H');
                }
                index++;
            } while (index < mNames.Length);
        }

        return name;
    }

    private void ConnectedNotify() {
        // Copying the field to a local first means a handler removed on another thread between the
        // null test and the call cannot leave a null to invoke.
        ConnectedHandler cs = this.connectedHandlers;
        if (null != cs  ) { 
            cs(); 
        }
    }

    private void DisconnectingNotify() {
        DisconnectingHandler ds = this.disconnectingHandlers;
        if ( null !=ds  ) { 
            ds(); 
        }
    }

    private void DisconnectedNotify() {
        DisconnectedHandler ds = this.disconnectedHandlers;
        if ( null != ds  ) { 
            ds(); 
        }
    }

    public Boolean IsConnected 
    { 
        get { return isConnected; } 
    } 

    unsafe public void UpdateDevices()
    {
        // Locks on this, the same monitor used by Synchronize, the GetLast methods and the
        // synchronized event accessors, so those wait while the native call runs.
        Monitor.Enter(this);
        try
        {
            TryConnection();
            ZurichAPI.TryCmd(Module1.ziAPIUpdateDevices(this.connection));
        }
        catch (System.Exception inner) {
            throw new System.Exception("Zurich API 'UpdateDevices' error.", inner);
        }
        finally {
            Monitor.Exit(this);
        }
    }

    public String GetString(String path)
    {
        byte[] value = GetBytes(path);
        return Module1.ToManagedString(value);
    }

    public void SetString (String path, String value, bool bSynchronous)
    {
        // UTF8Encoding.GetBytes writes no byte-order mark, and a null value throws
        // ArgumentNullException, which is not wrapped here.
        UTF8Encoding encoder = new UTF8Encoding();
        byte[] value2 = encoder.GetBytes(value);
        SetBytes(path, value2, bSynchronous);
    }

    unsafe public void Synchronize()
    {
        Monitor.Enter(this);
        try
        {
            TryConnection();
            ZurichAPI.TryCmd(Module1.ziAPISync(this.connection));
        }
        catch (System.Exception inner) {
            throw new System.Exception("Zurich API 'Synchronize' error.", inner);
        }
        finally {
            Monitor.Exit(this);
        }
    }

    public DataEvent PollData(TimeSpan timeout)
    {
        // The cast drops fractions of a millisecond; 1.9 ms becomes 1.
        return this.PollData((int) timeout.TotalMilliseconds);
    }

    public DataEvent PollData() 
    {
        return this.PollData(-1);
    }

    Thread drainThread;
    Boolean bRunDrain = false;
    /// <summary>
    /// bRunDrain is set before Start so it is already true when DataDrainProc begins, and the loop
    /// then checks every 100 ms until the thread is running.
    /// </summary>
    public void StartMeterThread() {
        drainThread = new Thread(DataDrainProc);
        bRunDrain = true;
        drainThread.Start();
        while (!drainThread.IsAlive) Thread.Sleep(100);
    }

    /// <summary>
    /// Clears the flag, waits up to one second for the thread to end, and only if it has not ended
    /// calls Abort and pauses 500 ms.
    /// </summary>
    public void StopMeterThread() {
        bRunDrain = false;
        Thread thread = drainThread;
        if ((null != thread) && thread.IsAlive) {
            TimeSpan timeout = new TimeSpan(0, 0, 1);
            if (!drainThread.Join(timeout))
            {
                drainThread.Abort();
                Thread.Sleep(500);
            }
        }
    }

    /// <summary>
    /// Lowercases the path so the lookup ignores case, and returns null when no sample has been
    /// stored for that path. A null path throws inside the try, goes to Module1.HandleException,
    /// and is rethrown wrapped.
    /// </summary>
    public DemodSample GetLastDemodSample(String path)
    {        
        Monitor.Enter(this);
        try
        {
            if (lastDemodSample.ContainsKey(path.ToLowerInvariant()))
            {
                return lastDemodSample[path.ToLowerInvariant()];
            }
            return null;
        }
        catch (System.Exception inner)
        {
            Module1.HandleException(inner);
            throw new System.Exception("Zurich API 'GetLastDemodSample' error.", inner);
        }
        finally
        {
            Monitor.Exit(this);
        }
    }

    public AuxInSample GetLastAuxInSample(String path)
    {
        Monitor.Enter(this);
        try
        {
            if (lastAuxInSample.ContainsKey(path.ToLowerInvariant()))
            {
                return lastAuxInSample[path.ToLowerInvariant()];
            }
            return null;
        }
        catch (System.Exception inner)
        {
            Module1.HandleException(inner);
            throw new System.Exception("Zurich API 'GetLastAuxInSample' error.", inner);
        }
        finally
        {
            Monitor.Exit(this);
        }
    }

    public event ConnectedHandler Connected {
        // Synchronized on an instance accessor locks this, the same monitor UpdateDevices and
        // Synchronize hold, so subscribing blocks while they run.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { this.connectedHandlers = (ZurichAPI.ConnectedHandler) Delegate.Combine(this.connectedHandlers, value); }        
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { this.connectedHandlers = (ZurichAPI.ConnectedHandler) Delegate.Remove(this.connectedHandlers, value); }        
    }

    [SpecialName]
    protected void raise_Connected () {
        ConnectedHandler cs = this.connectedHandlers;
        if ( null != cs ) {
            cs ();
        }
    }

    public event DisconnectingHandler Disconnecting {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { this.disconnectingHandlers = (ZurichAPI.DisconnectingHandler) Delegate.Combine(this.disconnectingHandlers, value); }        
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { this.disconnectingHandlers = (ZurichAPI.DisconnectingHandler) Delegate.Remove(this.disconnectingHandlers, value); }        
    }

    [SpecialName]
    protected void raise_Disconnecting () {
        DisconnectingHandler ds = this.disconnectingHandlers;
        if ( null != ds ) {
            ds ();
        }
    }

    public event DisconnectedHandler Disconnected {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { this.disconnectedHandlers = (ZurichAPI.DisconnectedHandler) Delegate.Combine(this.disconnectedHandlers, value); }        
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { this.disconnectedHandlers = (ZurichAPI.DisconnectedHandler) Delegate.Remove(this.disconnectedHandlers, value); }        
    }

    [SpecialName]
    protected void raise_Disconnected () {
        DisconnectedHandler ds = this.disconnectedHandlers;
        if ( null != ds ) {
            ds ();
        }
    }

    /// <summary>
    /// With true the connection is closed through Disconnect; with false nothing happens.
    /// </summary>
    protected virtual void Dispose(bool disposeManagedResources) 
    {
        if (disposeManagedResources)
        {
            this.Disconnect();
        }
    }

    public void Dispose() 
    { 
        this.Dispose(true);
        // Tells the runtime no finalizer call is needed once this has run.
        GC.SuppressFinalize(this);
    }
}


} // namespace Lorvovia.Zurich

#pragma warning restore 1591
