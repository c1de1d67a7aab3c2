/*
 * A wavenumber range with a power level that notifies bound views through INotifyPropertyChanged.
 * Each setter raises PropertyChanged only when the stored value actually changes, with Power
 * compared after rounding both sides to six decimal places. Only StartWavenumber, EndWavenumber
 * and Power are written by XmlSerializer; SpectrumId, HasError, ToolTip and PowerMeshIndex are
 * marked XmlIgnore, so after loading they hold their initial values.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace AnalysisStudio.NanoIR
{
    [XmlInclude(typeof(SpectrumRegionControl))]
    public class SpectrumRegionControl : INotifyPropertyChanged
    {
        [XmlIgnore]
        private bool m_hasError;
        [XmlIgnore]
        private int m_powerMeshIndex;

        /// <summary>
        /// These defaults apply when the parameterless constructor is used, which is also the one
        /// XmlSerializer calls before filling in saved values.
        /// </summary>
        private double m_startWavenumber = 10.0;
        private double m_endWavenumber = 28.0;
        private double m_power = 1.0;
        [XmlIgnore]
        private string m_toolTip = "Conflicts with existing regions!";

        [XmlIgnore]
        public string SpectrumId { get; set; } = "0.";

        public SpectrumRegionControl()
        {
        }

        public SpectrumRegionControl(double start, double end, double power)
        {
            // The values go through the property setters, so change events fire, though no handler
            // can be attached yet.
            StartWavenumber = start;
            EndWavenumber = end;
            Power = power;
        }

        public double StartWavenumber
        {
            get { return m_startWavenumber; }
            set
            {
                if (value != m_startWavenumber)
                {
                    m_startWavenumber = value;
                    OnPropertyChanged("StartWavenumber");
                }
            }
        }

        public double EndWavenumber
        {
            get { return m_endWavenumber; }
            set
            {
                if (value != m_endWavenumber)
                {
                    m_endWavenumber = value;
                    OnPropertyChanged("EndWavenumber");
                }
            }
        }

        public double Power
        {
            get { return m_power; }
            set
            {
                // For example, with a stored power of 0.5, setting 0.5000004 rounds to 0.5 and is
                // discarded, keeping the old value, while 0.5000006 rounds to 0.500001 and is
                // stored unrounded.
                if (!Math.Round(value, 6).Equals(Math.Round(m_power, 6)))
                {
                    m_power = value;
                    OnPropertyChanged("Power");
                }
            }
        }

        [XmlIgnore]
        public bool HasError
        {
            get { return m_hasError; }
            set
            {
                if (value != m_hasError)
                {
                    m_hasError = value;
                    OnPropertyChanged("HasError");
                }
            }
        }

        [XmlIgnore]
        public string ToolTip
        {
            get { return m_toolTip; }
            set
            {
                if (value != m_toolTip)
                {
                    m_toolTip = value;
                    OnPropertyChanged("ToolTip");
                }
            }
        }

        [XmlIgnore]
        public int PowerMeshIndex
        {
            get { return m_powerMeshIndex; }
            set
            {
                if (value != m_powerMeshIndex)
                {
                    m_powerMeshIndex = value;
                    OnPropertyChanged("PowerMeshIndex");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Reading the event into a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
