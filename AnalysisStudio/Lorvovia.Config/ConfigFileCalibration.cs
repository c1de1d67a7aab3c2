/*
 * Holds the calibration panel's settings, chiefly one cantilever tune configuration per AFM mode.
 * The XML serializer skips the coordinator itself. Instead, the PrivateFrequencySettingsConfigs
 * property converts it to and from a serializable dictionary, building a fresh container on each
 * read and replacing the coordinator on each non-null write. Validate gathers failures from the
 * base check and from every mode's config before throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using AnalysisStudio.AFM;

namespace Lorvovia.Config
{
    /// <summary>
    /// Configuration file for Calibration Panel and associated resources
    /// </summary>
    public class ConfigFileCalibration : ConfigFile<ConfigFileCalibration>
    {
        #region Attributes

        /// <summary>
        /// Cantilever tune configurations for each AFM mode
        /// </summary>
        [XmlIgnore]
        public CantileverTuneCoordinator CantileverTuneCoordinator { get; set; } = new CantileverTuneCoordinator();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructs the calibration.config file
        /// </summary>
        public ConfigFileCalibration()
        {

        }
        #endregion

        public override string GetFilename()
        {
            return "Calibration.config";
        }

        /// <summary>
        /// Validates the calibration configuration
        /// </summary>
        public override void Validate()
        {
            // Failures are collected rather than thrown at once, so one call reports every invalid
            // mode, not just the first.
            var exceptions = new List<Exception>();

            try
            {
                base.Validate();
            }
            catch (Exception e)
            {
                exceptions.Add(e);
            }

            // Cantilever tune config
            if (CantileverTuneCoordinator != null)
            {
                foreach (var afmMode in CantileverTuneCoordinator.Keys)
                {
                    // Each mode is checked in its own try so one bad entry does not stop the rest,
                    // and the wrapping message names the mode.
                    try
                    {
                        CantileverTuneCoordinator[afmMode].Validate();
                    }
                    catch(Exception e)
                    {
                        exceptions.Add(new Exception($"The cantilever tune settings configured for {afmMode} are invalid", e));
                    }
                }
            }

            // A single failure becomes the inner exception, while two or more go into an
            // AggregateException. With none, the method returns normally.
            if(exceptions.Count == 1)
            {
                throw new Exception("Cantilever tune settings are invalid", exceptions[0]);
            }
            else if(exceptions.Count > 1)
            {
                throw new AggregateException("Cantilever tune settings are invalid", (IEnumerable<Exception>)exceptions);
            }
        }

        /// <summary>
        /// To be called when XMLSerializer is done deserialization
        /// </summary>
        public override void Update()
        {
            base.Update();
        }

        #region Attributes

        /// <summary>
        /// For serialization
        /// </summary>
        [XmlElement("CantileverTuneConfigAssociations")]
        public DictionarySerializable<AFMMode, CantileverTuneConfig> PrivateFrequencySettingsConfigs
        {
            get
            {
                if (CantileverTuneCoordinator != null)
                {
                    // Builds a new dictionary on each read. It holds the same config objects as
                    // the coordinator, so edits to those objects show up in both.
                    return CantileverTuneCoordinator.GetConfig();
                }
                return null;
            }
            set
            {
                // A null value leaves the current coordinator in place, which starts out as an
                // empty one.
                if (value != null)
                {
                    CantileverTuneCoordinator = new CantileverTuneCoordinator(value);
                }
            }
        }
        #endregion
    }
}
