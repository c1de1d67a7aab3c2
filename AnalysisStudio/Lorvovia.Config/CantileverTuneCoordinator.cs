using AnalysisStudio;
using AnalysisStudio.AFM;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lorvovia.Data;

namespace Lorvovia.Config
{
    /// <summary> Used to coordinate between configurations and various AFM modes.
    /// </summary>
    public class CantileverTuneCoordinator : Dictionary<AFMMode, CantileverTuneConfig>
    {
        public CantileverTuneCoordinator() { }

        /// <summary> Populates the coordinator with configurations for each AFM mode.
        /// </summary>
        /// <param name="config">The configuration for each AFM mode.</param>
        public CantileverTuneCoordinator(DictionarySerializable<AFMMode, CantileverTuneConfig> config)
        {
            // A null config leaves the coordinator empty instead of throwing.
            if (config != null)
            {
                var modes = config.GetKeys();
                foreach (var mode in modes)
                {
                    // Dictionary.Add throws ArgumentException if the keys repeat a mode, so
                    // duplicate modes in the source fail construction.
                    Add(mode, config[mode]);
                }
            }
        }

        /// <summary> Converts the coordinator into a config for serialization.
        /// </summary>
        /// <returns>The serialized config.</returns>
        public DictionarySerializable<AFMMode, CantileverTuneConfig> GetConfig()
        {
            // Builds a new serializable copy on every call, with entries in the order Keys yields
            // them.
            var config = new DictionarySerializable<AFMMode, CantileverTuneConfig>();
            foreach (var mode in Keys)
            {
                config.Add(new KeyValuePairSerializable<AFMMode, CantileverTuneConfig>(mode, this[mode]));
            }
            return config;
        }
    }
}
