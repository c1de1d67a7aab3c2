/*
 * Keeps the add-on hook settings and launches the external programs they name at three points:
 * before heating, before cooling and after cooling. Deserialize loads the XML file, or defaults if
 * it is missing, and rewrites it at once. Each Run method passes one AddOnConfig's program path to
 * RunProcess, along with its timeout converted from seconds to milliseconds. RunProcess reports
 * success as a bool instead of throwing.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Lorvovia.Config
{
    public class ConfigFileAddOns
    {
        public ConfigFileAddOns()
        {
        }

        public void Serialize(string filename)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
            using (var serfile = new StreamWriter(stream, Encoding.Unicode))
            {
                var serializer = new XmlSerializer(GetType());
                serializer.Serialize(serfile, this);
            }
        }

        /// <summary>
        /// A missing file gives a default object; a file that exists but cannot be parsed lets the
        /// XmlSerializer exception escape to the caller.
        /// </summary>
        public static ConfigFileAddOns Deserialize(string filename)
        {
            ConfigFileAddOns config = null;

            if (File.Exists(filename))
            {
                using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    var serializer = new XmlSerializer(typeof(ConfigFileAddOns));
                    config = (ConfigFileAddOns)serializer.Deserialize(stream);
                }
            }
            else
            {
                config = new ConfigFileAddOns();
            }
            
            if(config != null)
                config.Serialize(filename);

            return config;
        }

        [XmlElement("FileName")]
        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        } string m_fileName = "AddOns.config";

        [XmlElement("Enabled")]
        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        } bool m_enabled;

        [XmlElement("BeforeHeating")]
        public AddOnConfig BeforeHeating
        {
            get { return m_beforeHeating; }
            set { m_beforeHeating = value; }
        } AddOnConfig m_beforeHeating = new AddOnConfig();

        [XmlElement("BeforeCooling")]
        public AddOnConfig BeforeCooling
        {
            get { return m_beforeCooling; }
            set { m_beforeCooling = value; }
        } AddOnConfig m_beforeCooling = new AddOnConfig();

        [XmlElement("AfterCooling")]
        public AddOnConfig AfterCooling
        {
            get { return m_afterCooling; }
            set { m_afterCooling = value; }
        } AddOnConfig m_afterCooling = new AddOnConfig();

        /// <summary>
        /// Neither this method nor its two siblings read the Enabled flags, so the caller decides
        /// whether a hook runs; with the default Timeout of 100 the wait is 100 * 1000 = 100000 ms.
        /// </summary>
        public bool RunBeforeHeating()
        {
            return RunProcess(BeforeHeating.FileName, (int)(BeforeHeating.Timeout*1000));
        }

        public bool RunBeforeCooling()
        {
            return RunProcess(BeforeCooling.FileName, (int)(BeforeCooling.Timeout * 1000));
        }

        public bool RunAfterCooling()
        {
            return RunProcess(AfterCooling.FileName, (int)(AfterCooling.Timeout * 1000));
        }

        /// <summary>
        /// Returns true only when the program exits within timeout milliseconds with exit code 0; a
        /// program still running at the deadline is killed and counts as a failure.
        /// </summary>
        bool RunProcess(string filename, int timeout)
        {
            // Any exception is swallowed and yields false, such as Start throwing for an empty
            // FileName (the AddOnConfig default) or for a program that cannot be found.
            try
            {
                Process addOnProcess = new Process();
                addOnProcess.EnableRaisingEvents = false;
                addOnProcess.StartInfo.FileName = filename;
                addOnProcess.Start();
                addOnProcess.WaitForExit(timeout);
                if (!addOnProcess.HasExited)
                {
                    addOnProcess.Kill();
                    return false;
                }
                if (addOnProcess.ExitCode == 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
    }

    public class AddOnConfig
    {
        public string FileName = "";
        /// <summary>
        /// In seconds; the Run methods multiply it by 1000 and cast the result to int to get
        /// milliseconds.
        /// </summary>
        public double Timeout = 100;
        public bool Enabled = true;

        public AddOnConfig()
        {
        }
    }
}
