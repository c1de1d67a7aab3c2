/*
 * Drives a Nanoscope AFM through a nanoTA heating cycle using settings loaded from AFM.config. The
 * three Run methods are meant to be called in order: before heating, after heating, after cooling.
 * Each one connects afresh, changes scan size, setpoint or feedback gains, then disconnects, so
 * everything carried between calls lives in the saved fields. The before-heating step records the
 * original values and whether the AFM is tapping; the later steps use them to pick a branch and
 * restore settings. Failures are shown to the user and reported as false.
 */
using Lorvovia.AFMAutomation.Nanoscope;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Metric;
using System;
using System.Threading;
using System.Windows.Forms;

namespace AnalysisStudio
{
    public class ManagerAFMAutomation
    {
        #region Class Variables

        ConfigFileAFMAutomation m_config;
        private Lorvovia.AFMAutomation.Nanoscope.Nanoscope m_nanoscope;

        /// <summary>Initial setpoint before manager started contact mode nanoTA</summary>
        private double m_savedSetpoint;

        /// <summary>Initial integral gain before manager started nanoTA</summary>
        private double m_savedIGain;

        /// <summary>Initial proportional gain before manager started nanoTA</summary>
        private double m_savedPGain;

        private double m_savedDriveAmpl;

        /// <summary>
        /// Set only by RunNanoTABeforeHeating; RunNanoTAAfterHeating branches on it, so before that
        /// call it is false and the contact branch runs.
        /// </summary>
        private bool m_isTapping;

        /// <summary>
        /// Starts at 1.0, which is what RunNanoTAAfterCooling restores if RunNanoTABeforeHeating
        /// never read the real size.
        /// </summary>
        private double m_savedScanSize = 1.0;

        #endregion

        #region Constructors
        public ManagerAFMAutomation()
        {
            LoadConfiguration();
        }
        #endregion

        /// <summary>
        /// Load the file that stores settings for AFM Automation
        /// </summary>
        public void LoadConfiguration()
        {
            try
            {
                // Any exception while reading the file, such as a missing or malformed file, falls
                // back to a default config without telling the user.
                m_config = ConfigFileAFMAutomation.Deserialize(Program.FilePath("AFM.config"));
            }
            catch
            {
                m_config = new ConfigFileAFMAutomation();
            }
        }
        /// <summary>
        /// Creates a new Nanoscope object on every call; on failure the message is shown and false
        /// returned.
        /// </summary>
        public bool Connect()
        {
            try 
            {
                m_nanoscope = new Nanoscope();
                m_nanoscope.CreateInterface();
                return true;
            }
            catch (Exception exp)
            {
                Program.ShowErrorMessage(exp, "Unable to connect to AFM Software");
            }
            return false;
        }
        /// <summary>
        /// Disconnecting only drops the reference; no method on the Nanoscope object is called.
        /// </summary>
        public bool Disconnect()
        {
            try
            {
                m_nanoscope = null;
                return true;
            }
            catch (Exception exp)
            {
                Program.ShowErrorMessage(exp, "Unable to disconnect from AFM Software");
            }
            return false;
        }
        /// <summary>
        /// Is the automation enabled
        /// </summary>
        public bool Enabled
        {
            get 
            { 
                return m_config.AutomationEnabled; 
            }
        }
        /// <summary>
        /// Object containing settings for nanoTA Automation
        /// </summary>
        public AFMAutomationNanoTA NanoTA
        {
            get
            {
                return m_config.NanoTA;
            }
        }
        public AFMAutomationImageMapping ImageMapping
        {
            get
            {
                return m_config.ImageMapping;
            }
        }
        public bool RunNanoTABeforeHeating()
        {
            Connect();
            try
            {
                
                // Original values are read before anything is changed so the later steps can put
                // them back.
                m_savedScanSize = m_nanoscope.ScanSize;

                m_savedSetpoint = m_nanoscope.Setpoint;
                m_savedIGain = m_nanoscope.IGain;
                m_savedPGain = m_nanoscope.PGain;
                m_isTapping = m_nanoscope.IsTapping;
                if (m_isTapping)
                {
                    // Scan size is shrunk to 0.001 in both modes.
                    m_nanoscope.ScanSize = 0.001;
                    if (m_config.NanoTA.TappingSetpointUseMetric)
                    {
                        // The metric setpoint is treated as nano-prefixed and converted to an
                        // unprefixed value.
                        m_nanoscope.Setpoint = DataValue.Convert(m_config.NanoTA.TappingMetricSetpoint, Prefix.nano, Prefix.none);
                    }
                    else
                    {
                        // Input format 0 (Millivolts) maps to milli and any other index to no
                        // prefix, so 100 with index 0 is sent as 0.1.
                        Prefix sourcePrefix = m_config.NanoTA.TappingSetpointInputFormat == 0 ? Prefix.milli : Prefix.none;
                        m_nanoscope.Setpoint = DataValue.Convert(m_config.NanoTA.TappingSetpoint, sourcePrefix, Prefix.none);
                    }
                    
                    // The new setpoint is held for 200 ms before both gains are zeroed.
                    Thread.Sleep(200);
                    m_nanoscope.IGain = 0;
                    m_nanoscope.PGain = 0;
                    m_savedDriveAmpl = m_nanoscope.DriveAmplitude;                    
                }
                else
                {
                    m_nanoscope.ScanSize = 0.001;
                    // In contact mode the gains are zeroed only when feedback is not to be kept
                    // on.
                    if (m_config.NanoTA.KeepFeedbackOn == false)
                    {
                        m_nanoscope.IGain = 0;
                        m_nanoscope.PGain = 0;
                    }
                }
                // Disconnect runs on both the success path and the catch path, so no call leaves
                // the reference held.
                Disconnect();
                return true;
            }
            catch (Exception exp)
            {
                Program.ShowErrorMessage(exp, "AFM Automation error");
                Disconnect();
            }
            return false;
        }

        public bool RunNanoTAAfterHeating()
        {
            Connect();
            try
            {
                if (m_isTapping)
                {
                    // The prefix is built by adding the input format index to milli, so index 0
                    // gives milli and index 1 the Prefix member that follows it.
                    Prefix sourcePrefix = (Prefix)((int)Prefix.milli + m_config.NanoTA.TappingSetpointInputFormat);
                    m_nanoscope.Setpoint = DataValue.Convert(9, sourcePrefix, Prefix.none);
                    // Gains return to the values read in RunNanoTABeforeHeating.
                    m_nanoscope.IGain = m_savedIGain;
                    m_nanoscope.PGain = m_savedPGain;
                }
                else
                {
                    Prefix sourcePrefix = (Prefix)((int)Prefix.milli + m_config.NanoTA.TappingSetpointInputFormat);
                    m_nanoscope.Setpoint = DataValue.Convert(-9, sourcePrefix, Prefix.none);
                    // Gains are restored only in the case where the before-heating step zeroed
                    // them.
                    if (m_config.NanoTA.KeepFeedbackOn == false)
                    {
                        m_nanoscope.IGain = m_savedIGain;
                        m_nanoscope.PGain = m_savedPGain;
                    }
                }
                Disconnect();
                return true;
            }
            catch (Exception exp)
            {
                Program.ShowErrorMessage(exp, "AFM Automation error");
                Disconnect();
            }
            return false;
        }

        public bool RunNanoTAAfterCooling()
        {
            Connect();
            try
            {
                
                // Scan size and setpoint go back to their pre-heating values; the gains were
                // already restored after heating.
                m_nanoscope.ScanSize = m_savedScanSize;
                m_nanoscope.Setpoint = m_savedSetpoint;
                Disconnect();
                return true;
            }
            catch (Exception exp)
            {
                Program.ShowErrorMessage(exp, "AFM Automation error");
                Disconnect();
            }
            return false;
        }
    }
}
