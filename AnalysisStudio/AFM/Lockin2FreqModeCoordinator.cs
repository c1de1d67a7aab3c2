/*
 * Holds a mutable mapping from each AFM scanning mode to a lock-in frequency mode, and converts it
 * to and from an XML-serializable list of pairs. A new instance first maps every AFM mode to
 * FrequencyMode.Contact, and any pairs from a Configuration then overwrite those defaults. The
 * dictionary interface passes almost straight through to a private Dictionary. UpdateConfig writes
 * the current pairs back into the Configuration it was built from, or into a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using System.Xml.Serialization;

using Lorvovia.Ir6455Usb;

namespace AnalysisStudio.AFM
{
    public class Lockin2FreqModeCoordinator : IDictionary<AFMMode, FrequencyMode>
    {
        /// <summary>
        /// Filled by Init with a key for every AFMMode. Because of this, Add with a defined mode
        /// throws ArgumentException unless that key was removed first.
        /// </summary>
        private Dictionary<AFMMode, FrequencyMode> Coordinator { get; set; } = new Dictionary<AFMMode, FrequencyMode>();

        public Lockin2FreqModeCoordinator()
        {
            Init();
        }

        /// <summary>
        /// Defaults are set by the chained constructor before Unpack overlays the saved pairs, so
        /// modes missing from the saved list stay at Contact.
        /// </summary>
        public Lockin2FreqModeCoordinator(Configuration config) : this()
        {
            Unpack(config);
        }

        public Configuration Config { get; set; }

        private void Init()
        {
            foreach (AFMMode mode in Enum.GetValues(typeof(AFMMode)).Cast<AFMMode>())
            {
                this[mode] = FrequencyMode.Contact;
            }
        }

        private void Unpack(Configuration config)
        {
            if (config != null && config.Associations != null)
            {
                // Uses the indexer rather than Add, so saved keys replace defaults, and when a key
                // repeats the last pair wins.
                foreach (Configuration.ScanModeToFreqModeKVP kvp in config.Associations)
                {
                    this[kvp.Key] = kvp.Value;
                }
            }

            // The same Configuration object is kept, not copied, so a later UpdateConfig rewrites
            // the caller's instance.
            Config = config;
        }

        /// <summary>
        /// Update clears and rebuilds Associations from the current contents, so entries removed
        /// from the coordinator also vanish from the saved list.
        /// </summary>
        public Configuration UpdateConfig()
        {
            if (Config == null)
            {
                Config = new Configuration();
            }

            Config.Update(this);
            return Config;
        }

        public FrequencyMode this[AFMMode key]
        {
            get
            {
                // Throws KeyNotFoundException for a key that was removed or cleared. Init adds
                // every key, so until then each defined mode is present.
                return Coordinator[key];
            }
            set
            {
                Coordinator[key] = value;
            }
        }

        public ICollection<AFMMode> Keys
        {
            get
            {
                return Coordinator.Keys;
            }
        }

        public ICollection<FrequencyMode> Values
        {
            get
            {
                return Coordinator.Values;
            }
        }

        public int Count
        {
            get
            {
                return Coordinator.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public void Add(AFMMode key, FrequencyMode value)
        {
            Coordinator.Add(key, value);
        }

        public void Add(KeyValuePair<AFMMode, FrequencyMode> item)
        {
            Coordinator.Add(item.Key, item.Value);
        }

        /// <summary>
        /// Also removes the default entries, so reading any mode through the indexer afterwards
        /// throws until it is set again.
        /// </summary>
        public void Clear()
        {
            Coordinator.Clear();
        }

        public bool Contains(KeyValuePair<AFMMode, FrequencyMode> item)
        {
            return Coordinator.Contains(item);
        }

        public bool ContainsKey(AFMMode key)
        {
            return Coordinator.ContainsKey(key);
        }

        public void CopyTo(KeyValuePair<AFMMode, FrequencyMode>[] array, int arrayIndex)
        {
            throw new NotImplementedException("CopyTo method has not been implemented for Lockin2FreqModeCoordinator class");
        }

        public IEnumerator<KeyValuePair<AFMMode, FrequencyMode>> GetEnumerator()
        {
            return Coordinator.GetEnumerator();
        }

        public bool Remove(AFMMode key)
        {
            return Coordinator.Remove(key);
        }

        public bool Remove(KeyValuePair<AFMMode, FrequencyMode> item)
        {
            // Removes the pair only when both the key and the frequency mode match.
            if (Coordinator.ContainsKey(item.Key) && Coordinator[item.Key] == item.Value)
            {
                Coordinator.Remove(item.Key);
                return true;
            }
            return false;
        }

        public bool TryGetValue(AFMMode key, out FrequencyMode value)
        {
            return Coordinator.TryGetValue(key, out value);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Stores the mapping as a list of key and value elements because XmlSerializer cannot
        /// serialize a Dictionary directly.
        /// </summary>
        [XmlType(TypeName = "Lockin2FreqModeAssociations"), Serializable]
        public class Configuration
        {
            public Configuration()
            {
                Associations = new List<ScanModeToFreqModeKVP>();
            }

            public List<ScanModeToFreqModeKVP> Associations { get; set; }

            public void Update(Lockin2FreqModeCoordinator coordinator)
            {
                Associations.Clear();

                if (coordinator != null)
                {
                    foreach (AFMMode scanMode in coordinator.Keys)
                    {
                        Associations.Add(new ScanModeToFreqModeKVP()
                        {
                            Key = scanMode,
                            Value = coordinator[scanMode],
                        });
                    }
                }
            }

            /// <summary>
            /// The new coordinator keeps this object as its Config, so calling UpdateConfig on it
            /// updates this instance in place.
            /// </summary>
            public Lockin2FreqModeCoordinator Create()
            {
                return new Lockin2FreqModeCoordinator(this);
            }

            [XmlType(TypeName = "Association"), Serializable]
            public class ScanModeToFreqModeKVP
            {
                [XmlElement("AFMMode")]
                public AFMMode Key { get; set; }

                [XmlElement("FrequencyMode")]
                public FrequencyMode Value { get; set; }
            }
        }
    }
}
