/*
 * Holds the IR measurement channels, each an ID and label with an ordered chain of processing
 * plug-ins, and stores them as UTF-16 XML. Deserialize either reads the file or builds three
 * default chains when the file is missing, and in both cases writes the result back to the same
 * path. The XML serializer comes from SerializerCache and is given extra types found by reflection
 * in two plug-in assemblies, so the concrete plug-in objects inside the chains can be written and
 * read. GetChannelLabel turns a channel ID into its display label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lorvovia.PlugIns;
using System.Xml.Serialization;
using System.Reflection;
using Lorvovia.PlugIns.Analysis;
using System.Xml;
using System.IO;
using Lorvovia.AXD;

namespace Lorvovia.Config
{
    public class ConfigFileIRChannels
    {
        public ConfigFileIRChannels()
        {
        }

        private string m_fileName = "ChannelsIR.config";
        /// <summary>
        /// Serialized through the Channels property; LoadDefaultChannels clears and refills it.
        /// </summary>
        private AXDCollection<PlugInDataChain> m_channels = new AXDCollection<PlugInDataChain>();

        public void Serialize(string filename)
        {
            // FileMode.Create truncates any existing file, so each call rewrites the whole config.
            using (FileStream fileStream = new FileStream(filename, FileMode.Create, FileAccess.Write))
            using (var streamWriter = new StreamWriter(fileStream, Encoding.Unicode))
            {
                // The same extra types are passed in Deserialize, so plug-in subtypes inside the
                // chains read back as the types that were written.
                var xser = SerializerCache.GetXmlSerializer(GetType(), GetExtraXMLTypes());
                xser.Serialize(streamWriter, this);
            }
        }

        public static ConfigFileIRChannels Deserialize(string filename)
        {
            ConfigFileIRChannels channelsIR = null;
            
            // When the file is missing, the defaults below are used and no read is attempted.
            if (File.Exists(filename))
            {
                using (FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    var xs = SerializerCache.GetXmlSerializer(typeof(ConfigFileIRChannels), GetExtraXMLTypes());
                    channelsIR = (ConfigFileIRChannels)xs.Deserialize(fileStream);
                }
            }
            else
            {
                channelsIR = new ConfigFileIRChannels();
                channelsIR.LoadDefaultChannels();
            }
            
            if (channelsIR != null)
            {
                // Writing straight back creates the file with defaults on first run and rewrites
                // an existing file in the current layout.
                channelsIR.Serialize(filename);
            }

            return channelsIR;
        }

        public void LoadDefaultChannels()
        {            
            // Clearing first means a call on a loaded config replaces its channels instead of
            // appending to them.
            m_channels.Clear();

            // Plug-ins are added in this order: Gaussian window, FFT, segment cut, RMS amplitude.
            PlugInDataChain amplitude = new PlugInDataChain();
            amplitude.ID = "ringfreqamplitude";
            amplitude.Label = "Amplitude";
            amplitude.AddPlugIn(new PlugInGaussianWindow());
            amplitude.AddPlugIn(new PlugInFFT());
            amplitude.AddPlugIn(new PlugInCutSegment());
            amplitude.AddPlugIn(new PlugInRMSAmplitude());            
            m_channels.Add(amplitude);

            PlugInDataChain freq = new PlugInDataChain();
            freq.ID = "ringfreq";
            freq.Label = "Frequency";            
            freq.AddPlugIn(new PlugInGaussianWindow());
            freq.AddPlugIn(new PlugInFFT());
            freq.AddPlugIn(new PlugInGaussianPeakFind());
            m_channels.Add(freq);


            // Resonance Peak
            PlugInDataChain peaktopeak = new PlugInDataChain();
            // These ID strings are the keys that GetChannelLabel compares against.
            peaktopeak.ID = "ringpeaktopeak";
            peaktopeak.Label = "Peak";
            peaktopeak.AddPlugIn(new PlugInPeakToPeak());
            m_channels.Add(peaktopeak);

        }

        /// <summary>
        /// Collects public, concrete, non-interface types from the assembly of PlugInFFT and from
        /// the assembly of PlugIn. Windows Forms controls and delegate types are left out.
        /// </summary>
        protected static Type[] GetExtraXMLTypes()
        {
            Assembly assembly = typeof(PlugInFFT).Assembly;
            List<Type> extraTypes = new List<Type>();
            foreach (Type t in assembly.GetTypes())
            {
                if (t.IsPublic
                    && (t.IsInterface == false)
                    && (t.IsAbstract == false)
                    && !t.IsSubclassOf(typeof(System.Windows.Forms.Control))
                    && !t.IsSubclassOf(typeof(MulticastDelegate))
                    )
                {
                    extraTypes.Add(t);
                }
            }

            foreach (Type t in typeof(PlugIn).Assembly.GetTypes())
            {
                if (t.IsPublic
                    && (t.IsInterface == false)
                    && (t.IsAbstract == false)
                    && !t.IsSubclassOf(typeof(System.Windows.Forms.Control))
                    && !t.IsSubclassOf(typeof(MulticastDelegate))
                    )
                {
                    extraTypes.Add(t);
                }
            }

            return extraTypes.ToArray();
        }

        public string GetChannelLabel(string dataType)
        {
            // Linear scan: with duplicate IDs the first matching channel wins.
            foreach (PlugInDataChain channel in m_channels)
            {
                if (channel.ID == dataType)
                    return channel.Label;
            }
            // An unknown ID falls back to itself. For example, "ringfreq" gives "Frequency" with
            // the defaults, while "xyz" gives "xyz".
            return dataType;
        }


        #region properties
        [XmlElement("FileName")]
        public string FileName
        {
            get
            {
                return m_fileName;
            }

            set
            {
                m_fileName = value;
            }
        }

        [XmlElement("Channels")]
        public AXDCollection<PlugInDataChain> Channels
        {
            get
            {
                return m_channels;
            }

            set
            {
                m_channels = value;
            }
        }
        #endregion
    }

}
