/*
 * Holds the LCR peak-tracking settings for the lcr.config file and announces changes through a
 * static event. Assigning PeakTrack compares the new parameters field by field with the current
 * ones. It raises ConfigChanged only when they differ, so every subscriber hears of a change made
 * through any instance.
 */
using System;
using System.Xml.Serialization;

namespace Lorvovia.Config
{
    public class ConfigFileLCR : ConfigFile<ConfigFileLCR>
    {
        public ConfigFileLCR()
        {
            // The PeakTrack setter calls Equals on this field, so it must hold an object before
            // the first assignment.
            peakTrackParams = new PeakTrackParams();
        }

        public override string GetFilename() { return "lcr.config"; }

        #region events

        /// <summary>
        /// Event raised when the LCR configuration changes
        /// </summary>
        public static event Action ConfigChanged;

        /// <summary>
        /// Broadcast an event that the config file was modified
        /// </summary>
        private void ConfigChangedNotify()
        {
            try
            {
                // broadcast the update
                Action act = ConfigChanged;
                if (act != null)
                    act();
            }
            catch (Exception ex)
            {
                // A handler's exception is wrapped here, so the caller of the PeakTrack setter
                // receives it after the new value has already been stored.
                throw new Exception("Trouble notifying system of LCR config changes.", ex);
            }
        }
        #endregion

        #region Peak Tracking

        private PeakTrackParams peakTrackParams;

        [XmlElement("PeakTracking")]
        public PeakTrackParams PeakTrack
        {
            get { return peakTrackParams; }

            set
            {
                // Setting an equal object, even a different instance, does nothing: no assignment
                // and no event.
                if (peakTrackParams.Equals(value))
                    return;

                peakTrackParams = value;
                ConfigChangedNotify();
            }
        }

        /// <summary>
        /// Parameters to manage peak tracking
        /// </summary>
        public class PeakTrackParams : IEquatable<PeakTrackParams>
        {
            public bool Equals(PeakTrackParams obj)
            {
                if (obj == null)
                    return false;

                // The same instance skips the nine field comparisons below.
                if (ReferenceEquals(this, obj))
                    return true;

                return FreqWidthHz.Equals(obj.FreqWidthHz) &&
                    Threshold.Equals(obj.Threshold) &&
                    MaxFreqHz.Equals(obj.MaxFreqHz) &&
                    MinFreqHz.Equals(obj.MinFreqHz) &&
                    SweepPoints.Equals(obj.SweepPoints) &&
                    SweepDurationSec.Equals(obj.SweepDurationSec) &&
                    FilterEnabled.Equals(obj.FilterEnabled) &&
                    FilterPoints.Equals(obj.FilterPoints) &&
                    FilterDecay.Equals(obj.FilterDecay);
            }

            /// <summary>
            /// These public fields are serialized under the element names given, and their initial
            /// values are the defaults a new config starts with.
            /// </summary>
            [XmlElement("FreqWidth")]
            public double FreqWidthHz = 10e3;
            [XmlElement("Threshold")]
            public double Threshold = 1.0;
            [XmlElement("MaxFreq")]
            public double MaxFreqHz = 300e3;
            [XmlElement("MinFreq")]
            public double MinFreqHz = 90e3;
            [XmlElement("Points")]
            public int SweepPoints = 50;
            [XmlElement("Duration")]
            public double SweepDurationSec = 0.1;
            [XmlElement("FilterEnabled")]
            public bool FilterEnabled = true;
            [XmlElement("FilterPoints")]
            public int FilterPoints = 3;
            [XmlElement("FilterDecay")]
            public double FilterDecay = 0.5;
        }
        #endregion
    }
}
