/*
 * Keeps the compound channels registered per input object, sharing one CompoundChannel per data
 * signal among all inputs that ask for it. After every registration change,
 * ProcessRegisteredChannels rebuilds two snapshot lists: the distinct root data channels the
 * registered channels depend on, and the compound channels themselves. Every mutating method and
 * ClearData lock on the input map, so the two maps and both snapshots change together. The
 * constructor runs the rebuild once, so both lists start empty rather than null.
 */
using System.Collections.Generic;
using System.Linq;
namespace Lorvovia.Data
{
    internal class CompoundChannelDescrambler
    {
        /// <summary>
        /// Maps each registering input object to its compound channel; several inputs may point at
        /// the same instance.
        /// </summary>
        private Dictionary<object, CompoundChannel> inputChannels = new Dictionary<object, CompoundChannel>();
        /// <summary>
        /// Keyed by the data signal text with the default case-sensitive comparer, while removal
        /// looks the key up case-insensitively.
        /// </summary>
        private Dictionary<string, CompoundChannel> imagingChannels = new Dictionary<string, CompoundChannel>();

        public CompoundChannelDescrambler()
        {
            ProcessRegisteredChannels();
        }

        public List<DataChannel> RootComponents { get; private set; }
        public List<CompoundChannel> CompoundChannels { get; private set; }


        public void RegisterImageChannel(object input, DataChannel channel)
        {
            lock (inputChannels)
            {
                // Reusing an existing instance keeps one CompoundChannel per signal; constructing
                // a new one throws if the channel is not compound.
                if (!imagingChannels.ContainsKey(channel.DataSignal))
                {
                    imagingChannels[channel.DataSignal] = new CompoundChannel(channel);
                }
                // Registering the same input again replaces its earlier mapping.
                inputChannels[input] = imagingChannels[channel.DataSignal];
                ProcessRegisteredChannels();
            }
        }
        public void UnregisterImageChannel(object input)
        {
            lock (inputChannels)
            {
                if (inputChannels.ContainsKey(input))
                {
                    var previous = inputChannels.ContainsKey(input) ? inputChannels[input] : null;
                    inputChannels.Remove(input);
                    if (previous != null)
                    {
                        // The shared compound channel is dropped only when no remaining input maps
                        // to the same data signal, compared case-insensitively.
                        if (inputChannels.Values.ToList().Find(ch => string.Equals(ch.DataChannel.DataSignal, previous.DataChannel.DataSignal, System.StringComparison.InvariantCultureIgnoreCase)) == null)
                        {
                            // no more input registered to compile data of the previous CompoundChannel
                            // unregister it from imaging channels
                            imagingChannels.Remove(imagingChannels.Keys.ToList().Find(key => string.Equals(key, previous.DataChannel.DataSignal, System.StringComparison.InvariantCultureIgnoreCase)));
                        }
                    }
                    ProcessRegisteredChannels();
                }
            }
        }
        public void UnregisterAllImageChannels()
        {
            lock (inputChannels)
            {
                inputChannels.Clear();
                imagingChannels.Clear();
                ProcessRegisteredChannels();
            }
        }

        public void ClearData()
        {
            lock (inputChannels)
            {
                foreach (var item in imagingChannels.Values)
                {
                    item.ClearPendingData();
                }
                // These are the same instances listed at the last rebuild; clearing them again
                // only empties their caches a second time.
                foreach(var item in this.CompoundChannels)
                {
                    item.ClearPendingData();
                }
            }
        }

        private void ProcessRegisteredChannels()
        {
            List<DataChannel> channels = new List<DataChannel>();
            // collect root components
            foreach (var item in inputChannels.Values)
            {
                foreach (var root in item.RootComponentDataChannels)
                {
                    // Deduplicates roots shared across channels, so Amplitude(x,y) and Phase(x,y)
                    // together yield x and y once, in first-seen order.
                    if (channels.Find(ch => string.Equals(ch.DataSignal, root.DataSignal, System.StringComparison.InvariantCultureIgnoreCase)) == null)
                    {
                        channels.Add(root);
                    }
                }
            }
            // New lists are assigned rather than edited in place, so a caller holding an earlier
            // list keeps an unchanged copy.
            this.RootComponents = channels;
            this.CompoundChannels = imagingChannels.Values.ToList();
        }
    }
}
