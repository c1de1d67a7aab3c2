using AnalysisStudio.AFM;
using Lorvovia.Config;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvovia.Data
{
    // The below class is used when processing compound channels.
    // A compound channel is defined as a data channel whose entity is scrambled from an expression, as oppose to being data-collected.
    // To differentiate a compound channel from a data collected channel, the dataSignal needs to have a prefix value defined at 
    // DataChannel.CompoundPrefix, followed by an expression of the form func(arg1, arg2).
    // func() ::=
    //      Amplitude        // Amplitude(x,y) := sqrt(x^2 + y^2)
    //      Phase            // Phase(x,y)     := arctan(y/x) * 180/pi
    //      Ratio            // divides two channels
    //      Multiply         // multiplies two channels
    //      Add              // adds two channels
    //      Subtract         // subtracts two channels
    //      Abs              // absolute value of one channel

    /// <summary>
    /// Defines a compound (scrambled) data channel
    /// </summary>
    internal class CompoundChannel : IDisposable
    {
        /// <summary>
        /// Computational function
        /// </summary>
        private enum Function { Amplitude, Phase, Ratio, Multiply, Add, Subtract, Abs};
        /// <summary>
        /// Computational function
        /// </summary>
        private Function Func { get; set; }
        /// <summary>
        /// Indicates if the passed DataChannel is a scrambled channel
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public static bool IsCompoundChannel(DataChannel channel)
        {
            // Only the IsCompound flag is checked here; Parse separately requires the DataSignal
            // to start with DataChannel.CompoundPrefix.
            return channel.IsCompound;
        }
        private bool disposed;
        /// <summary>
        /// Scan-line cache: line index, then component DataSignal, to the line received. An index
        /// is dropped only once every component has arrived for it.
        /// </summary>
        private Dictionary<int, Dictionary<string, ScanLine>> m_scannerData = new Dictionary<int, Dictionary<string, ScanLine>>();
        /// <summary>
        /// Stream cache: line index, then component DataSignal, to samples received but not yet
        /// consumed; chunks of one line accumulate across calls.
        /// </summary>
        private Dictionary<uint, Dictionary<string, List<double>>> m_streamData = new Dictionary<uint, Dictionary<string, List<double>>>();

        /// <summary>
        /// Abs takes exactly one argument and every other function exactly two, in
        /// ComponentDataChannels order. Ratio with a zero divisor yields infinity or NaN rather
        /// than throwing.
        /// </summary>
        public double Calculate(List<double> args)
        {
            if (args.Count < 1 || (args.Count < 2 && Func != Function.Abs))
            {
                throw new ArgumentException(string.Format("Not enough arguments for function {0}", Func.ToString()));
            }
            else if (args.Count > 2 || (args.Count > 1 && Func == Function.Abs))
            {
                throw new ArgumentException(string.Format("Too many input parameters for function {0}({1})", Func.ToString(), string.Join(",", args)));
            }
            switch (Func)
            {
                // Example: Amplitude(3, 4) = 5.
                case Function.Amplitude: return Math.Sqrt(args[0] * args[0] + args[1] * args[1]);
                // Atan2 uses both signs, so the result spans -180 to 180 degrees and x = 0 needs
                // no special case; Phase(-1, 0) = 180 and Phase(0, 1) = 90.
                case Function.Phase: return Math.Atan2(args[1], args[0]) * 180.0 / Math.PI;
                case Function.Ratio: return args[0] / args[1];
                case Function.Multiply: return args[0] * args[1];
                case Function.Add: return args[0] + args[1];
                case Function.Subtract: return args[0] - args[1];
                case Function.Abs: return Math.Abs(args[0]);
                default: throw new Exception("Invalid compound-data-channel function.");
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="channel">the scrambled data channel from which this CompoundChannel object will be constructed</param>
        public CompoundChannel(DataChannel channel)
        {
            // Checked before Parse so a non-compound channel never reaches the expression parser.
            if (!IsCompoundChannel(channel))
            {
                throw new ArgumentException("Specified channel is not a valid compound data channel");
            }
            this.DataChannel = channel;
            // Parse sets Func and all three component lists; everything below relies on them being
            // filled.
            Parse(this.DataChannel.DataSignal);
        }
        /// <summary>
        /// Gets the DataChannel record from which this CompoundChannel was constructed from
        /// </summary>
        public DataChannel DataChannel { get; private set; }

        /// <summary>
        /// Gets the component (upstream) data channels
        /// </summary>
        public List<DataChannel> ComponentDataChannels { get; private set; }
        /// <summary>
        /// Gets the component (upstream) channels
        /// </summary>
        public List<object> ComponentChannels { get; private set; }
        /// <summary>
        /// Gets the root component (upstream) data channels
        /// </summary>
        public List<DataChannel> RootComponentDataChannels { get; private set; }

        /// <summary>
        /// Gets a flag indicating if this CompoundChannel is an magnitude channel, including upstream channels
        /// </summary>
        public bool IsAmplitudeChannel
        {
            get
            {
                // Root channels are leaves only, so Func is tested for this level alone.
                return RootComponentDataChannels.Any(ch => ch.IsAmplitudeChannel)
                    || this.Func == Function.Amplitude;
            }
        }

        public static List<string> AvailableFunctions
        {
            get
            {
                // Names come in declaration order and are the exact spellings Parse accepts, since
                // Enum.Parse there is case-sensitive.
                return Enum.GetNames(typeof(Function)).ToList();
            }
        }

        /// <summary>
        /// Returns the computed line for the first cached index at which every component has a
        /// line, otherwise null. A line for a signal that is not a component is still passed on to
        /// nested compound channels.
        /// </summary>
        public ScanLine AddData(DataChannel dataChannel, ScanLine line)
        {
            // Matched ignoring case, but cached under the incoming DataSignal as given.
            if (ComponentDataChannels.Find(ch => string.Equals(ch.DataSignal, dataChannel.DataSignal, StringComparison.InvariantCultureIgnoreCase)) != null)
            {
                // dataChannel is a component of this instance
                // store the incoming data in the local cache
                if (!m_scannerData.ContainsKey(line.index))
                {
                    m_scannerData[line.index] = new Dictionary<string, ScanLine>();
                }
                m_scannerData[line.index][dataChannel.DataSignal] = line;
            }

            // propagate the call to its components
            foreach (var child in ComponentChannels)
            {
                CompoundChannel compound = child as CompoundChannel;
                if (compound != null)
                {
                    // A nested compound channel sees every line; its result is cached under its
                    // own DataSignal, so it counts as a single component here.
                    var derived = compound.AddData(dataChannel, line);
                    if (derived != null)
                    {
                        if (!m_scannerData.ContainsKey(derived.index))
                        {
                            m_scannerData[derived.index] = new Dictionary<string, ScanLine>();
                        }
                        m_scannerData[derived.index][compound.DataChannel.DataSignal] = derived;
                    }
                }
            }

            // process data
            foreach (var scramble_index in m_scannerData.Keys)
            {
                var item = m_scannerData[scramble_index];
                var scanlines = new List<ScanLine>();
                // A repeated argument such as Multiply(x,x) picks up the same cached line once per
                // occurrence, so the counts still match.
                foreach (var component in this.ComponentDataChannels)
                {
                    if (item.ContainsKey(component.DataSignal))
                    {
                        scanlines.Add(item[component.DataSignal]);
                    }
                }
                if (scanlines.Count > this.ComponentDataChannels.Count)
                {
                    throw new Exception("Compound channel data overflow.");
                }
                else if (scanlines.Count == this.ComponentDataChannels.Count)
                {
                    // enough number of data channels are collected to process this CompoundChannel now
                    // get ready for output
                    var output = new ScanLine();
                    // Index, interleave flag and length come from the first component; every other
                    // component line must be at least as long or indexing throws.
                    output.index = scanlines[0].index;
                    output.interleaved = scanlines[0].interleaved;
                    output.data = new float[scanlines[0].data.Length];
                    // Pre-sized so its Count equals the component count that Calculate checks.
                    var arguments = new List<double>(new double[scanlines.Count]);
                    // Each point goes through Calculate, then ScaleAndOffset with Prefix.NONE,
                    // then is narrowed to float.
                    for(int i = 0; i<output.data.Length; i++)
                    {
                        // apply scrambling function on each point in the scan line
                        for (int ch=0; ch<scanlines.Count; ch++)
                        {
                            arguments[ch] = scanlines[ch].data[i];
                        }
                        // get result
                        output.data[i] = Convert.ToSingle(this.DataChannel.ScaleAndOffset(this.Calculate(arguments), Lorvovia.Metric.Prefix.NONE));
                    }
                    // remove cache
                    m_scannerData.Remove(scramble_index);
                    // Returning right after the Remove is required: going on to enumerate
                    // m_scannerData.Keys after changing the dictionary throws
                    // InvalidOperationException. At most one index is completed per call.
                    return output;
                }
            }
            return null;
        }
        /// <summary>
        /// Stream variant: samples for lineIndex are appended per signal, and output runs as far as
        /// the shortest pending list. Example: x has 5 pending samples and y has 3, so 3 results
        /// are returned and x keeps 2 for the next call.
        /// </summary>
        public double[] AddData(uint lineIndex, DataChannel dataChannel, double[] data)
        {
            if (ComponentDataChannels.Find(ch => string.Equals(ch.DataSignal, dataChannel.DataSignal, StringComparison.InvariantCultureIgnoreCase)) != null)
            {
                // dataChannel is a component of this instance
                // store the incoming data in the local cache
                if (!m_streamData.ContainsKey(lineIndex))
                {
                    m_streamData[lineIndex] = new Dictionary<string, List<double>>();
                }
                if (!m_streamData[lineIndex].ContainsKey(dataChannel.DataSignal))
                {
                    m_streamData[lineIndex][dataChannel.DataSignal] = new List<double>();
                }
                // Appends rather than replaces, so chunks of one line may arrive over several
                // calls.
                m_streamData[lineIndex][dataChannel.DataSignal].AddRange(data);
            }

            // propagate the call to its components
            foreach (var child in ComponentChannels)
            {
                CompoundChannel compound = child as CompoundChannel;
                if (compound != null)
                {
                    // Results of a nested compound channel are appended under its own DataSignal,
                    // like raw component data.
                    double[] res = compound.AddData(lineIndex, dataChannel, data);
                    if (res != null)
                    {
                        if (!m_streamData.ContainsKey(lineIndex))
                        {
                            m_streamData[lineIndex] = new Dictionary<string, List<double>>();
                        }
                        if (!m_streamData[lineIndex].ContainsKey(compound.DataChannel.DataSignal))
                        {
                            m_streamData[lineIndex][compound.DataChannel.DataSignal] = new List<double>();
                        }
                        m_streamData[lineIndex][compound.DataChannel.DataSignal].AddRange(res);
                    }
                }
            }

            // process data
            if (m_streamData.ContainsKey(lineIndex))
            {
                var item = m_streamData[lineIndex];
                var componentDataLists = new List<List<double>>();
                foreach (var component in this.ComponentDataChannels)
                {
                    if (item.ContainsKey(component.DataSignal))
                    {
                        componentDataLists.Add(item[component.DataSignal]);
                    }
                }
                if (componentDataLists.Count > this.ComponentDataChannels.Count)
                {
                    throw new Exception("Compound channel data overflow.");
                }
                else if (componentDataLists.Count == this.ComponentDataChannels.Count)
                {
                    // enough number of data channels are collected to process this CompoundChannel now
                    // get ready for output
                    int len = Int32.MaxValue;
                    foreach(var list in componentDataLists)
                    {
                        len = Math.Min(len, list.Count);
                    }
                    // Zero means some component has nothing pending; null is returned and the
                    // other components' samples stay cached.
                    if (len > 0)
                    {
                        // Values are narrowed to float before being stored, so results carry
                        // single precision despite the double array.
                        var output = new double[len];
                        var scare = new List<double>(new double[componentDataLists.Count]);
                        // apply scrambling function on each point in the scan line
                        for (int i = 0; i < len; i++)
                        {
                            // get the arguments
                            for (int ch = 0; ch < componentDataLists.Count; ch++)
                            {
                                scare[ch] = componentDataLists[ch][i];
                            }
                            // get result
                            output[i] = Convert.ToSingle(this.DataChannel.ScaleAndOffset(this.Calculate(scare), Lorvovia.Metric.Prefix.NONE));
                        }
                        // remove used data from cache
                        foreach (var list in componentDataLists.Distinct())
                        {
                            // Distinct matters: with a repeated argument such as Multiply(x,x) the
                            // same list appears twice, and a second RemoveRange would discard
                            // unprocessed samples or throw.
                            list.RemoveRange(0, len);
                        }
                        // The lineIndex entry stays in m_streamData even when its lists are empty;
                        // only ClearPendingData removes it.
                        return output;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Clears this instance's caches only; nested compound channels keep their pending data.
        /// </summary>
        public void ClearPendingData()
        {
            m_scannerData.Clear();
            m_streamData.Clear();
        }

        /// <summary>
        /// Walks ComponentChannels recursively and subscribes every ZIChannel found at any depth.
        /// </summary>
        public void Subscribe()
        {
            Subscribe(this);
        }

        /// <summary>
        /// Parses a scrambled data channel spec
        /// </summary>
        /// <param name="dataSignal"></param>
        private void Parse(string dataSignal)
        {
            try
            {
                // The prefix match ignores case and uses the invariant culture.
                if (!dataSignal.StartsWith(DataChannel.CompoundPrefix, true, System.Globalization.CultureInfo.InvariantCulture))
                {
                    throw new ArgumentException("Channel is not a valid compound channel definition.");
                }
                // strip the prefix
                string channelDefinition = dataSignal.Substring(DataChannel.CompoundPrefix.Length);
                // interpret the channel definition
                string funcSpec;
                List<string> funcArgs;
                try
                {
                    // Example: "Ratio(Amplitude(x,y), z)" gives "Ratio" and the arguments
                    // "Amplitude(x,y)" and "z".
                    Split(channelDefinition, out funcSpec, out funcArgs);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Failed splitting expresstion {0}", channelDefinition), ex);
                }
                try
                {
                    // Case-sensitive: "ratio" fails and "Ratio" parses. Enum.Parse also accepts a
                    // numeric string, such as "2" for Ratio.
                    Func = (Function)Enum.Parse(typeof(Function), funcSpec);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("failed to recognize function {0}", funcSpec), ex);
                }
                try
                {
                    ComponentDataChannels = new List<DataChannel>();
                    // find data channels matching the parsed arguments
                    foreach (var arg in funcArgs)
                    {
                        // Arguments are looked up among configured channels ignoring case; an
                        // unknown name becomes a new DataChannel built from the argument text.
                        DataChannel dc = ConfigFile<ConfigFileDataChannels>.Config.Channels.Find(ch => string.Equals(ch.DataSignal, arg, StringComparison.InvariantCultureIgnoreCase));
                        ComponentDataChannels.Add(dc != null ? dc : new DataChannel(arg));
                    }
                    // One channel object per component, in the same order as
                    // ComponentDataChannels.
                    ComponentChannels = ComponentDataChannels.ConvertAll(ch => ch.CreateChannel());
                    // Must follow the filling of ComponentDataChannels, which it reads.
                    RootComponentDataChannels = GetRootComponentDataChannels();
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("failed to parse arguments [{0}] to function {1}", string.Join(",", funcArgs), funcSpec), ex);
                }
            }
            catch (Exception ex)
            {
                // Each stage failure is wrapped again, so the inner exception chain records which
                // stage failed.
                throw new Exception(string.Format("Unable to interpret data channel, '{0}'.", dataSignal), ex);
            }
        }
        /// <summary>
        /// Gets the root component (upstream) data channels
        /// </summary>
        private List<DataChannel> GetRootComponentDataChannels()
        {
            // union the root channels from any CompoundChannel components
            HashSet<DataChannel> roots = new HashSet<DataChannel>();
            foreach(var component in this.ComponentDataChannels)
            {
                if (component.IsCompound)
                {
                    // Builds a nested CompoundChannel only to parse its definition and read its
                    // roots, so the recursion goes as deep as the nesting.
                    roots.UnionWith(new CompoundChannel(component).RootComponentDataChannels);
                }
                else
                {
                    roots.Add(component);
                }
            }
            return roots.ToList();
        }

        /// <summary>
        /// Helper function that splits a spec such as 'f(x,a)' into 'f' and the arguments 'x' and 'a'
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private void Split(string spec, out string func, out List<string> args)
        {
            func = string.Empty;
            args = new List<string>();

            string arg = string.Empty;
            // Bracket depth: text before the first top-level '(' is the function name, and only
            // commas at depth 1 separate arguments, so a nested call stays whole inside one
            // argument.
            int open = 0;

            try
            {
                foreach (var ch in spec)
                {
                    switch (ch)
                    {
                        case '(':
                            // Inner brackets are kept in the argument text.
                            if (open++ == 0)
                            {
                                func = arg.Trim();
                                arg = string.Empty;
                            }
                            else
                            {
                                arg += '(';
                            }
                            break;
                        case ')':
                            // Closing the outer bracket ends the last argument. An empty list
                            // still yields one argument: "f()" gives [""], and "f(x,)" gives ["x",
                            // ""].
                            if (--open == 0)
                            {
                                args.Add(arg.Trim());
                                arg = string.Empty;
                            }
                            else
                            {
                                arg += ')';
                            }
                            break;
                        case ',':
                            if (open == 1)
                            {
                                args.Add(arg.Trim());
                                arg = string.Empty;
                            }
                            else
                            {
                                arg += ',';
                            }
                            break;
                        default:
                            arg += ch;
                            break;
                    }
                }
                // Rejects unbalanced brackets, text after the closing bracket as in "f(x)g", and a
                // missing name as in "(x)".
                if (open != 0)
                {
                    throw new Exception("Misaligned Brackets");
                }
                else if (!string.IsNullOrWhiteSpace(arg))
                {
                    throw new Exception("Text present after last bracket");
                }
                else if (string.IsNullOrWhiteSpace(func))
                {
                    throw new Exception("function undefined");
                }
            }
            catch(Exception ex)
            {
                // Every format error is wrapped, and the specific reason becomes the inner
                // exception.
                throw new Exception("Compound channel definition format error", ex);
            }
            return;
        }

        /// <summary>
        /// Searches through the object and subscribes to any ZIChannels that it finds
        /// </summary>
        /// <param name="node"></param>
        private void Subscribe(object node)
        {
            if (this.ComponentChannels != null)
            {
                foreach (var child in this.ComponentChannels)
                {
                    if (child is ZIChannel)
                    {
                        (child as ZIChannel).Subscribe();
                    }
                    if (child is CompoundChannel)
                    {
                        (child as CompoundChannel).Subscribe(child);
                    }
                }
            }
        }

        /// <summary>
        /// Searches through the object and unsubscribes from any ZIChannels that it finds
        /// </summary>
        /// <param name="node"></param>
        private void Unsubscribe(object node)
        {
            if (this.ComponentChannels != null)
            {
                foreach (var child in this.ComponentChannels)
                {
                    if (child is ZIChannel)
                    {
                        (child as ZIChannel).Unsubscribe();
                    }
                    if (child is CompoundChannel)
                    {
                        (child as CompoundChannel).Unsubscribe(child);
                    }
                }
            }
        }

        //Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose does nothing. Afterwards the lists and caches are null, so AddData
            // throws NullReferenceException.
            if (!disposed)
            {
                if (disposing)
                {
                    if (this.ComponentChannels != null)
                    {
                        foreach (var child in this.ComponentChannels)
                        {
                            // Disposing children cascades through nested compound channels.
                            if (child is IDisposable)
                            {
                                (child as IDisposable).Dispose();
                            }
                        }
                        ComponentChannels.Clear();
                        ComponentChannels = null;
                    }

                    if (RootComponentDataChannels != null)
                    {
                        RootComponentDataChannels.Clear();
                        RootComponentDataChannels = null;
                    }

                    if (ComponentDataChannels != null)
                    {
                        ComponentDataChannels.Clear();
                        ComponentDataChannels = null;
                    }

                    if (m_scannerData != null)
                    {
                        m_scannerData.Clear();
                        m_scannerData = null;
                    }

                    if (m_streamData != null)
                    {
                        m_streamData.Clear();
                        m_streamData = null;
                    }

                    this.DataChannel = null;
                }
                // Indicate that the instance has been disposed.
                disposed = true;
            }
        }
    }
}
