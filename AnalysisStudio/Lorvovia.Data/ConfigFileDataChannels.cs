/*
 * Keeps the master list of DataChannel definitions saved in its own config file, and announces
 * each replacement of that list through the static DataChannelsChanged event. ProcessLegacy folds
 * channels from two older config files into the list, saves once if anything was added, then moves
 * those files aside as ".old" copies. Validate seeds the built-in default channels only on a first
 * run, when the list is empty and no saved file exists. GetChannel resolves a signal name against
 * the saved list, then the defaults, and finally builds a bare channel, so callers always get a
 * non-null result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using Lorvovia.Config;
using Lorvovia.Config.Legacy;
using Lorvovia.Zurich;
using AnalysisStudio;
using Lorvovia.Data;
using Subs = Lorvovia.AXD.AXDCollection<Lorvovia.Data.DataChannel>;
using Lorvovia.AXD;

namespace Lorvovia.Data
{
    public class ConfigFileDataChannels : ConfigFile<ConfigFileDataChannels>
    {
        /// <summary>
        /// Static, so changes on any instance reach the same subscribers; it is raised only through
        /// DataChannelsChangedNotify.
        /// </summary>
        public static event Action DataChannelsChanged;

        public void ProcessLegacy()
        {
            // Set when either legacy file adds at least one channel, so the config is rewritten
            // and listeners notified at most once per call.
            bool bSerialize = false;

            //AFM and User channels legacy loop
            ConfigFileChannels cfLegacy = new ConfigFileChannels();
            string filePath = Program.FilePath(cfLegacy.GetFilename());
            if (File.Exists(filePath))
            {
                // Any read or parse failure is swallowed, leaving the list as it was, and
                // processing moves on to the AFM file.
                try
                {
                    using (FileStream s = new FileStream(filePath, FileMode.Open))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ConfigFileChannels));

                        cfLegacy = (ConfigFileChannels)serializer.Deserialize(s);

                        if (cfLegacy != null)
                        {
                            //Convert legacy user channel to DataChannel and add to master Channels collection
                            foreach (Channel ch in cfLegacy.Channels)
                            {
                                var newCh = new DataChannel(ch);
                                // Deduplication is by exact, case-sensitive DataSignal match; a
                                // legacy channel whose signal is already present is dropped, so
                                // existing settings win over legacy ones.
                                var existing = Channels.Find(i => i.DataSignal == newCh.DataSignal);
                                if (existing == null)
                                {
                                    Channels.Add(newCh);
                                    bSerialize = true;
                                }
                            }
                        }
                    }
                }
                catch { }
            }

            var cfLegacyAFM = new ConfigFileAFMChannels();
            string filePath2 = Program.FilePath(cfLegacyAFM.GetFilename());
            if (File.Exists(filePath2))
            {
                try
                {
                    using (FileStream s = new FileStream(filePath2, FileMode.Open))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ConfigFileAFMChannels));

                        cfLegacyAFM = (ConfigFileAFMChannels)serializer.Deserialize(s);

                        if (cfLegacyAFM != null)
                        {
                            //Convert legacy AFM channel to DataChannel and add to master Channels collection
                            foreach (AFMChannel ch in cfLegacyAFM.Channels)
                            {
                                var newCh = new DataChannel(ch);
                                var existing = Channels.Find(i => i.DataSignal == newCh.DataSignal);
                                if (existing == null)
                                {
                                    Channels.Add(newCh);
                                    bSerialize = true;
                                }
                            }
                        }
                    }
                }
                catch { }
            }

            if (bSerialize)
            {
                Serialize();
                DataChannelsChangedNotify();
            }

            // Runs whether or not parsing succeeded, so an unreadable legacy file is still
            // retired. File.Copy does not overwrite, so if a ".old" copy already exists the copy
            // throws, the catch skips the delete and the legacy file remains to be read again on
            // the next call.
            if (File.Exists(filePath))
            {
                try
                {
                    File.Copy(filePath, filePath + ".old");
                    File.Delete(filePath);
                }
                catch {}
            }

            if (File.Exists(filePath2))
            {
                try
                {
                    File.Copy(filePath2, filePath2 + ".old");
                    File.Delete(filePath2);
                }
                catch {}
            }
        }

        public DataChannel GetChannel(string dataSignal, StringComparison comparisonType = StringComparison.InvariantCultureIgnoreCase)
        {
            // Blank names and "Disabled" in any casing return the shared DisabledChannel instance;
            // this check always ignores case, whatever comparisonType is passed.
            if (string.IsNullOrWhiteSpace(dataSignal) || dataSignal.Equals(DataChannel.DisabledChannel.DataSignal, StringComparison.CurrentCultureIgnoreCase))
                return DataChannel.DisabledChannel;

            // Lookup order is saved channels, then DefaultChannels, then a new channel holding
            // only the signal name with default settings; that new channel is not added to
            // Channels.
            DataChannel chRet = Channels.Find(i => string.Equals(dataSignal, i.DataSignal, comparisonType));
            if (chRet == null)
                chRet = DefaultChannels.FromDataSignal(dataSignal, comparisonType);
            if (chRet == null)
                chRet = new DataChannel(dataSignal);

            return chRet;
        }

        [XmlIgnore]
        public List<DataChannel> ChannelsList
        {
            // Write-only: builds a fresh collection from value and swaps it in only after the loop
            // finishes, so if enumeration throws the old collection stays and no event is raised.
            set
            {
                try
                {
                    var tmpC = new Subs();
                    foreach (var ch in value)
                    {
                        tmpC.Add(ch);
                    }
                    m_channels = tmpC;
                    DataChannelsChangedNotify();
                }
                catch { }
            }
        }

        public static ZurichAPI ZI { get; set; }

        private void DataChannelsChangedNotify()
        {
            try
            {
                // Copies the delegate so a handler unsubscribing between the null check and the
                // call cannot cause a null invocation; exceptions from handlers are swallowed, and
                // handlers after a throwing one in the invocation list do not run.
                var chChanged = DataChannelsChanged;
                if (chChanged != null)
                    chChanged();
            }
            catch { }
        }

        public override string GetFilename()
        {
            return m_fileName;
        }

        public override void Validate()
        {
            // Defaults are applied only on a first run; an existing file that holds zero channels
            // is left empty.
            if (Channels.Count == 0 && !File.Exists(Program.FilePath(GetFilename()))) // a new file: the pre-defined channels
                ChannelsList = DefaultChannels.Items;
        }
        
        private string m_fileName = "DataChannels.config";
        [XmlElement("FileName")]
        public string FileName { get { return m_fileName; } set { m_fileName = value; } }
        
        private Subs m_channels = new Subs();
        /// <summary>
        /// Collection of pre-defined DataChannel configurations
        /// </summary>
        [XmlElement("Channels")]
        public Subs Channels
        {
            get { return m_channels; }
            set
            {
                // Assigning the collection raises DataChannelsChanged, but adding to or removing
                // from it does not, which is why ProcessLegacy notifies explicitly after its adds.
                m_channels = value;
                DataChannelsChangedNotify();
            }
        }
    }
}
