using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

using NationalInstruments.UI;

using Lorvovia.Metric;
using AnalysisStudio.NanoTA;

namespace AnalysisStudio.Sweep
{
    /// <summary>
    /// Create a class that has the plot specific configuration data and make it visible to the property view.
    /// </summary>
    public class PropertyViewSweepPlot
    {
        /// <summary>
        /// Tree node associated with the plot
        /// </summary>
        protected TreeNode m_plotNode;

        /// <summary>
        /// Source document used to get conifguration data from
        /// </summary>
        protected DocSweep m_srcDoc;

        /// <summary>
        /// National Instruments waveform plot that was created from the plot node
        /// </summary>
        protected WaveformPlot m_waveform;

        /// <summary>
        /// Sweep associated with this plot
        /// </summary>
        protected AXDSweep m_sweep;

        protected Lorvovia.AXD.Calibration m_calibration;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="plotNode"></param>
        /// <param name="srcDoc"></param>
        public PropertyViewSweepPlot(TreeNode plotNode, DocSweep srcDoc)
        {
            m_plotNode = plotNode;
            m_srcDoc = srcDoc;
            // Tag must hold a WaveformPlot. Otherwise the cast gives null and every Display
            // property throws on access.
            m_waveform = plotNode.Tag as WaveformPlot;
            // The sweep is found by the node's Name, while the Name property below shows the
            // node's Text, so the two are allowed to differ.
            m_sweep = srcDoc.GetSweep(plotNode.Name);
        }

        /// <summary>
        /// Returns the tree node for the plot
        /// </summary>
        /// <returns></returns>
        public TreeNode GetPlotNode()
        {
            return m_plotNode;
        }

        /// <summary>
        /// Plot identification - member variable is Text
        /// </summary>
        [DisplayName("Name")]
        [Category("Identification")]
        public string Name
        {
            get { return m_plotNode.Text; }
        }

        /// <summary>
        /// Plot identification - member variable is SweepTime
        /// </summary>
        [DisplayName("Date/Time")]
        [Category("Identification")]
        public string DateTime
        {
            // Both parts use the current culture's short patterns, so seconds are dropped. For
            // example, 14:05:59 shows as 14:05 (or 2:05 PM).
            get { return m_sweep.SweepTime.ToShortDateString() + " " + m_sweep.SweepTime.ToShortTimeString(); }
        }

        /// <summary>
        /// Plot identification - member variable is ID
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode"), SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters")]
        [Category("Identification")]
        public string ID
        {
            // Derived constructors call ID as the key for their settings lookups. This works only
            // because this base constructor has already assigned m_sweep.
            get { return m_sweep.ID; }
        }

        /// <summary>
        /// Sweep configuration data - member variable is SweepChannel
        /// </summary>
        [Category("Sweep Configuration")]
        public string Channel
        {
            get { return m_sweep.SweepChannel; }
        }

        /// <summary>
        /// Sweep configuration data - member variable is Start
        /// </summary>
        [Category("Sweep Configuration")]
        public string Start
        {
            // Up to four decimals with trailing zeros dropped, then the unit text. For example,
            // 1.23456 gives "1.2346" and 2.0 gives "2", each followed by the unit string.
            get { return string.Format("{0:0.####} {1}", m_sweep.Start, DataUnit.GetMetricString(DataUnit.GetMetric(m_sweep.Units))); }
        }

        /// <summary>
        /// Sweep configuration data - member variable is End
        /// </summary>
        [Category("Sweep Configuration")]
        public string End
        {
            get { return string.Format("{0:0.####} {1}", m_sweep.End, DataUnit.GetMetricString(DataUnit.GetMetric(m_sweep.Units))); }
        }

        /// <summary>
        /// Sweep configuration data - member variable is SweepRate
        /// </summary>
        [DisplayName("Sweep Rate")]
        [Category("Sweep Configuration")]
        public string RampUpRate
        {
            // The same unit text as Start and End with "/s" appended. For example, 0.5 gives "0.5
            // <unit>/s".
            get { return string.Format("{0:0.####} {1}/s", m_sweep.SweepRate, DataUnit.GetMetricString(DataUnit.GetMetric(m_sweep.Units))); }
        }

        /// <summary>
        /// Sweep configuration data - member variable is DataRate
        /// </summary>
        [DisplayName("Data Rate")]
        [Category("Sweep Configuration")]
        public string DataRate
        {
            // For example, 10.0 gives "10 pt/s" and 2.33333 gives "2.3333 pt/s".
            get { return string.Format("{0:0.####} pt/s", m_sweep.DataRate); }
        }

        /// <summary>
        /// Plot trigger data - member variable is TriggerEnabled
        /// </summary>
        [DisplayName("Enabled")]
        [Category("Trigger 1")]
        public bool TriggerEnabled
        {
            get { return m_sweep.TriggerEnabled; }
        }

        /// <summary>
        /// Plot trigger data - member variable is TriggerInput
        /// </summary>
        [DisplayName("Input")]
        [Category("Trigger 1")]
        public string TriggerInput
        {
            get
            {
                // "*" stands in for every detail of a disabled trigger. The Enabled flag itself
                // always shows its real value.
                if (!m_sweep.TriggerEnabled)
                    return "*";
                return m_sweep.TriggerInput;
            }
        }

        /// <summary>
        /// Plot trigger data - member variable is TriggerAverageTimeStr
        /// </summary>
        [DisplayName("Average Time")]
        [Category("Trigger 1")]
        public string TriggerAverageTime
        {
            get
            {
                if (!m_sweep.TriggerEnabled)
                    return "*";
                return m_sweep.TriggerAverageTimeStr;
            }
        }

        /// <summary>
        /// Plot trigger data - member variable is TriggerMinimumStr
        /// </summary>
        [DisplayName("Minimum")]
        [Category("Trigger 1")]
        public string TriggerMinimum
        {
            get
            {
                if (!m_sweep.TriggerEnabled)
                    return "*";
                return m_sweep.TriggerMinimumStr;
            }
        }

        /// <summary>
        /// Plot trigger data - member variable is TriggerPeakDeltaStr
        /// </summary>
        [DisplayName("Max (Peak - Avg.)")]
        [Category("Trigger 1")]
        public string TriggerPeakDelta
        {
            get
            {
                if (!m_sweep.TriggerEnabled)
                    return "*";
                return m_sweep.TriggerPeakDeltaStr;
            }
        }

        /// <summary>
        /// Plot trigger data - member variable is Trigger2Enabled
        /// </summary>
        [DisplayName("Enabled")]
        [Category("Trigger 2")]
        public bool Trigger2Enabled
        {
            get { return m_sweep.Trigger2Enabled; }
        }

        /// <summary>
        /// Plot trigger data - member variable is Trigger2Input
        /// </summary>
        [DisplayName("Input")]
        [Category("Trigger 2")]
        public string Trigger2Input
        {
            get
            {
                if (!m_sweep.Trigger2Enabled)
                    return "*";
                return m_sweep.Trigger2Input;
            }
        }

        /// <summary>
        /// Plot trigger data - member variable is Trigger2AverageTimeStr
        /// </summary>
        [DisplayName("Average Time")]
        [Category("Trigger 2")]
        public string Trigger2AverageTime
        {
            get
            {
                if (!m_sweep.Trigger2Enabled)
                    return "*";
                return m_sweep.Trigger2AverageTimeStr;
            }
        }

        /// <summary>
        /// Plot trigger data - member variable is Trigger2MinimumStr
        /// </summary>
        [DisplayName("Minimum")]
        [Category("Trigger 2")]
        public string Trigger2Minimum
        {
            get
            {
                if (!m_sweep.Trigger2Enabled)
                    return "*";
                return m_sweep.Trigger2MinimumStr;
            }
        }

        /// <summary>
        /// Plot trigger data - member variable is Trigger2PeakDeltaStr
        /// </summary>
        [DisplayName("Max (Peak - Avg.)")]
        [Category("Trigger 2")]
        public string Trigger2PeakDelta
        {
            get
            {
                if (!m_sweep.Trigger2Enabled)
                    return "*";
                return m_sweep.Trigger2PeakDeltaStr;
            }
        }

        #region Display

        /// <summary>
        /// Plot style - member is m_waveform.LineColor
        /// </summary>
        [DisplayName("Color")]
        [Category("Display")]
        public Color LineColor
        {
            get { return m_waveform.LineColor; }
            set
            {
                m_waveform.LineColor = value;
                // The document is flagged modified after each style change, so the edit is treated
                // as unsaved. The same step follows every Display setter below.
                m_srcDoc.Dirty = true;
            }
        }

        /// <summary>
        /// Plot style - member is m_waveform.LineStyle
        /// </summary>
        [DisplayName("Style")]
        [Category("Display")]
        public LineStyle LineStyle
        {
            get { return m_waveform.LineStyle; }
            set
            {
                m_waveform.LineStyle = value;
                m_srcDoc.Dirty = true;
            }
        }

        /// <summary>
        /// Plot style - member is m_waveform.PointColor
        /// </summary>
        [DisplayName("Point Color")]
        [Category("Display")]
        public Color PointColor
        {
            get { return m_waveform.PointColor; }
            set
            {
                m_waveform.PointColor = value;
                m_srcDoc.Dirty = true;
            }
        }

        /// <summary>
        /// Plot style - member is m_waveform.PointStyle
        /// </summary>
        [DisplayName("Point Style")]
        [Category("Display")]
        public PointStyle PointStyle
        {
            get { return m_waveform.PointStyle; }
            set
            {
                m_waveform.PointStyle = value;
                m_srcDoc.Dirty = true;
            }
        }

        /// <summary>
        /// Plot style - member is m_waveform.PointSize
        /// </summary>
        [DisplayName("Point Size")]
        [Category("Display")]
        public System.Drawing.Size PointSize
        {
            get { return m_waveform.PointSize; }
            set
            {
                m_waveform.PointSize = value;
                m_srcDoc.Dirty = true;
            }
        }

        #endregion
    }

    /// <summary>
    /// Create a class that has the plot specific configuration data and make it visible to the property view.
    /// </summary>
    public class PropertyViewSweepVestaPlot : PropertyViewSweepPlot
    {
        private AXDNanoTAAFMSettings m_afmSettings;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="plotNode"></param>
        /// <param name="srcDoc"></param>
        public PropertyViewSweepVestaPlot(TreeNode plotNode, DocSweep srcDoc) : base(plotNode, srcDoc)
        {
            // A missing AFM record is replaced by a default-constructed one, so the getters below
            // never read through a null reference. ID works here because the base constructor
            // already set m_sweep.
            m_afmSettings = srcDoc.GetAFMSettings(ID) ?? new AXDNanoTAAFMSettings();
        }

        /// <summary>
        /// AFM configuration data - member variable is ACDriveOn
        /// </summary>
        [DisplayName("Drive Enabled")]
        [Category("AFM")]
        public string ACDriveOn
        {
            // spell it out for use by non-English readers, so that this property is not dependent upon their native spoken language
            get { return m_afmSettings.ACDriveOn.ToString(); }
        }

        /// <summary>
        /// AFM configuration data - member variable is ACDriveFrequency
        /// </summary>
        [DisplayName("Drive Frequency")]
        [Category("AFM")]
        public string ACDriveFrequency
        {
            get
            {
                if (!m_afmSettings.ACDriveOn) return "*";
                // The stored value is divided by 1000 and shown with up to two decimals. For
                // example, 12345 gives "12.35 kHz".
                return string.Format("{0:0.##} kHz", (m_afmSettings.ACDriveFreqency / 1000.0));
            }
        }

        /// <summary>
        /// AFM configuration data - member variable is ACDriveAmplitude
        /// </summary>
        [DisplayName("Drive Strength")]
        [Category("AFM")]
        public string ACDriveAmplitude
        {
            get
            {
               if (!m_afmSettings.ACDriveOn) return "*";
                // The amplitude is stored as a fraction and shown as a percentage. For example,
                // 0.1234 gives "12.34 %".
                return string.Format("{0:0.##} %", (m_afmSettings.ACDriveAmplitude * 100.0));
            }
        }

        /// <summary>
        /// AFM configuration data - member variable is AuxDriveOn
        /// </summary>
        [DisplayName("Aux. Drive Enabled")]
        [Category("AFM")]
        public string AuxACDriveOn
        {
            // spell it out for use by non-English readers, so that this property is not dependent upon their native spoken language
            get{return m_afmSettings.AuxDriveOn.ToString();}
        }

        /// <summary>
        /// AFM configuration data - member variable is AuxDriveFrequency
        /// </summary>
        [DisplayName("Aux. Drive Frequency")]
        [Category("AFM")]
        public string AuxACDriveFrequency
        {
            get
            {
                if (!m_afmSettings.AuxDriveOn) return "*";
                // This follows the same Hz-to-kHz rule as ACDriveFrequency. For example, 250000
                // gives "250 kHz".
                return string.Format("{0:0.##} kHz", m_afmSettings.AuxDriveFrequency / 1000.0);
            }
        }

        /// <summary>
        /// AFM configuration data - member variable is AuxDriveAmplitude
        /// </summary>
        [DisplayName("Aux. Drive Strength")]
        [Category("AFM")]
        public string AuxACDriveAmplitude
        {
            get 
            {
                // This follows the same fraction-to-percent rule as ACDriveAmplitude. For example,
                // 0.5 gives "50 %".
                if(!m_afmSettings.AuxDriveOn) return "*";
                return string.Format("{0:0.##} %", m_afmSettings.AuxDriveAmplitude * 100.0);
            }
        }

        /// <summary>
        /// AFM configuration data - member variable is VHeat
        /// </summary>
        [DisplayName("Heating")]
        [Category("AFM")]
        public string VHeat
        {
            get {
                // calheat can be used to setup both voltage heating and PowerHeat
                if("" != m_afmSettings.calHeat) return m_afmSettings.calHeat;
                // This is reached only when calHeat did not match. A VHeat of 0 shows "*", and 1.5
                // gives "1.5 V".
                if(0 != m_afmSettings.VHeat) return string.Format("{0:0.##} V", m_afmSettings.VHeat);
                return "*";
            }
        }

        /// <summary>
        /// AFM configuration data - member variable is EngageSetpoint
        /// </summary>
        [DisplayName("Engage Setpoint")]
        [Category("AFM")]
        public string EngageSetpoint
        {
            // G6 keeps six significant digits. For example, 0.123456789 gives "0.123457 V".
            get { return string.Format("{0:G6} V", m_afmSettings.EngageSetpoint); }
        }

        /// <summary>
        /// AFM configuration data - member variable is Setpoint
        /// </summary>
        [DisplayName("Setpoint")]
        [Category("AFM")]
        public string Setpoint
        {
            get 
            {
                if(null == m_afmSettings) return "*";
                // A NaN setpoint is shown as "*" instead of "NaN V".
                if(double.IsNaN(m_afmSettings.Setpoint))
                    return "*";
                return string.Format("{0:G6} V", m_afmSettings.Setpoint);
            }
        }
    
        /// <summary>
        /// AFM configuration data - member variable is SettleTime
        /// </summary>
        [DisplayName("Settle Time")]
        [Category("AFM")]
        public string SettleTime
        {
            // This uses the same six-significant-digit G6 format as EngageSetpoint, in
            // milliseconds.
            get { return string.Format("{0:G6} ms", m_afmSettings.SettleTime); }
        }

        /// <summary>
        /// AFM configuration data - member variable is WithdrawHeight
        /// </summary>
        [DisplayName("Withdraw Height")]
        [Category("AFM")]
        public string WithdrawHeight
        {
            get { return string.Format("{0:G6} μm", m_afmSettings.WithdrawHeight); }
        }

        /// <summary>
        /// AFM configuration data - member variable is ZFeedbackOn
        /// </summary>
        [DisplayName("Z Feedback")]
        [Category("AFM")]
        public string ZFeedback
        {
            get
            {
                // This shows lowercase "enabled"/"disabled", unlike ACDriveOn, which shows
                // bool.ToString() text.
                if (m_afmSettings.ZFeedbackOn)
                    return "enabled";
                else
                    return "disabled";
            }
        }

        /// <summary>
        /// AFM configuration data - member variable is Location
        /// </summary>
        [DisplayName("Location")]
        [Category("AFM")]
        public string Location
        {
            // An alignment of 0 adds no padding. For example, X = 12.345678 and Y = 3 give
            // "12.3457 μm, 3 μm".
            get { return string.Format("{0,0:0.####} μm, {1,0:0.####} μm", m_afmSettings.Location.X, m_afmSettings.Location.Y); }
        }
    }

    /// <summary>
    /// Adds force-curve settings to the AFM view. Its record is looked up by the sweep ID in the
    /// same way as the AFM settings.
    /// </summary>
    public class PropertyViewSweepForceCurvePlot : PropertyViewSweepVestaPlot
    {
        private AXDForceCurveSettings m_fcSettings;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="plotNode"></param>
        /// <param name="srcDoc"></param>
        public PropertyViewSweepForceCurvePlot(TreeNode plotNode, DocSweep srcDoc)
            : base(plotNode, srcDoc)
        {
            // A missing force-curve record falls back to a default instance, so the getters below
            // always have an object to read.
            m_fcSettings = srcDoc.GetForceCurveSettings(ID) ?? new AXDForceCurveSettings();
        }


        /// <summary>
        /// Force Curve configuration data
        /// </summary>
        [DisplayName("Z Limit")]
        [Category("Force Curve")]
        public string zlimit
        {
            get { return m_fcSettings.zlimit; }
        }

        /// <summary>
        /// Force Curve configuration data
        /// </summary>
        [DisplayName("Z Range")]
        [Category("Force Curve")]
        public string zrange
        {
            get { return m_fcSettings.zrange; }
        }

        /// <summary>
        /// Force Curve configuration data
        /// </summary>
        [DisplayName("Rate")]
        [Category("Force Curve")]
        public string rate
        {
            get { return m_fcSettings.rate; }
        }

        /// <summary>
        /// Force Curve configuration data
        /// </summary>
        [DisplayName("Resolution")]
        [Category("Force Curve")]
        public string resolution
        {
            get { return m_fcSettings.resolution; }
        }

        /// <summary>
        /// Force Curve configuration data
        /// </summary>
        [DisplayName("Limit Mode")]
        [Category("Force Curve")]
        public string limitMode
        {
            get { return m_fcSettings.limitMode; }
        }


        /// <summary>
        /// Force Curve configuration data
        /// </summary>
        [DisplayName("Trigger Channel")]
        [Category("Force Curve")]
        public string triggerChannel
        {
            get { return m_fcSettings.triggerSignal; }
        }
        
        /// <summary>
        /// Force Curve configuration data
        /// </summary>
        [DisplayName("Trigger Value")]
        [Category("Force Curve")]
        public string triggerValue
        {
            get { return m_fcSettings.triggerValue; }
        }
    }

    /// <summary>
    /// Create a class that has the plot specific configuration data and make it visible to the property view.
    /// </summary>
    public class PropertyViewSweepNuDMAPlot : PropertyViewSweepVestaPlot
    {
        private AXDNuDMASettings m_dmaSettings;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="plotNode"></param>
        /// <param name="srcDoc"></param>
        public PropertyViewSweepNuDMAPlot(TreeNode plotNode, DocSweep srcDoc)
            : base(plotNode, srcDoc)
        {
            // A missing nuDMA record falls back to a default instance, so the getters below always
            // have an object to read.
            m_dmaSettings = srcDoc.GetNuDMASettings(ID) ?? new AXDNuDMASettings();
        }


        /// <summary>
        /// NuDMA configuration data
        /// </summary>
        [DisplayName("Mode")]
        [Category("nuDMA")]
        public string mode
        {
            get { return m_dmaSettings.mode; }
        }

        /// <summary>
        /// NuDMA configuration data
        /// </summary>
        [DisplayName("Hop Height")]
        [Category("nuDMA")]
        public string hop_height
        {
            get { return m_dmaSettings.hop_height; }
        }

        /// <summary>
        /// NuDMA configuration data
        /// </summary>
        [DisplayName("Approach Speed")]
        [Category("nuDMA")]
        public string approach_speed
        {
            get { return m_dmaSettings.approach_speed; }
        }

        /// <summary>
        /// NuDMA configuration data
        /// </summary>
        [DisplayName("Defl. Setpoint")]
        [Category("nuDMA")]
        public string defl_sp
        {
            get { return m_dmaSettings.defl_sp; }
        }

        /// <summary>
        /// NuDMA configuration data
        /// </summary>
        [DisplayName("Contact Time")]
        [Category("nuDMA")]
        public string fm_min_hold
        {
            // The grid label comes from DisplayName, so users see "Contact Time" and never the
            // member name.
            get { return m_dmaSettings.contact_time; }
        }

        /// <summary>
        /// nuDMA configuration data
        /// </summary>
        [DisplayName("Drive Frequency")]
        [Category("Force Modulation")]
        public string fm_freq
        {
            get { return m_dmaSettings.ac_drive_freq; }
        }

        /// <summary>
        /// nuDMA configuration data
        /// </summary>
        [DisplayName("Drive Strength")]
        [Category("Force Modulation")]
        public string fm_amp
        {
            get { return m_dmaSettings.ac_drive_amp; }
        }

        /// <summary>
        /// nuDMA configuration data
        /// </summary>
        [DisplayName("Start Freq.")]
        [Category("Contact Resonance")]
        public string cr_start_freq
        {
            get { return m_dmaSettings.cr_start_freq; }
        }

        /// <summary>
        /// nuDMA configuration data
        /// </summary>
        [DisplayName("End Freq.")]
        [Category("Contact Resonance")]
        public string cr_end_freq
        {
            get { return m_dmaSettings.cr_end_freq; }
        }

        /// <summary>
        /// nuDMA configuration data
        /// </summary>
        [DisplayName("Drive Strength")]
        [Category("Contact Resonance")]
        public string cr_amp
        {
            // This reads the same ac_drive_amp as fm_amp, so one value appears under both Force
            // Modulation and Contact Resonance.
            get { return m_dmaSettings.ac_drive_amp; }
        }

        /// <summary>
        /// nuDMA configuration data
        /// </summary>
        [DisplayName("Pre-Curves")]
        [Category("nuDMA")]
        public string num_pre_curves
        {
            get { return m_dmaSettings.num_pre_curves; }
        }

        /// <summary>
        /// nuDMA configuration data
        /// </summary>
        [DisplayName("IGain")]
        [Category("nuDMA")]
        public string igain
        {
            get { return m_dmaSettings.igain; }
        }

        /// <summary>
        /// nuDMA configuration data
        /// </summary>
        [DisplayName("PGain")]
        [Category("nuDMA")]
        public string pgain
        {
            get { return m_dmaSettings.pgain; }
        }

        /// <summary>
        /// nuDMA configuration data
        /// </summary>
        [DisplayName("Max. Defl.")]
        [Category("nuDMA")]
        public string max_deflection
        {
            get { return m_dmaSettings.max_deflection; }
        }

        /// <summary>
        /// nuDMA configuration data
        /// </summary>
        [DisplayName("Max. Free-air Defl.")]
        [Category("nuDMA")]
        public string max_free_air_deflection
        {
            get { return m_dmaSettings.max_free_air_deflection; }
        }

        /// <summary>
        /// nuDMA configuration data
        /// </summary>
        [DisplayName("10x Gain")]
        [Category("nuDMA")]
        public string gain_10x
        {
            get
            {
                // This shows lowercase "enabled"/"disabled", matching ZFeedback and hp_filter.
                if (m_dmaSettings.gain_10x)
                    return "enabled";
                else
                    return "disabled";
            }
        }

        /// <summary>
        /// nuDMA configuration data
        /// </summary>
        [DisplayName("High Pass")]
        [Category("nuDMA")]
        public string hp_filter
        {
            get
            {
                if (m_dmaSettings.hp_filter)
                    return "enabled";
                else
                    return "disabled";
            }
        }
    }

    /// <summary>
    /// Create a class that has the plot specific configuration data and make it visible to the property view.
    /// </summary>
    public class PropertyViewSweepSNOMPlot : PropertyViewSweepVestaPlot
    {
        private AXDSNOMSettings snomSettings;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="plotNode"></param>
        /// <param name="srcDoc"></param>
        public PropertyViewSweepSNOMPlot(TreeNode plotNode, DocSweep srcDoc)
            : base(plotNode, srcDoc)
        {
            // A missing s-SNOM record falls back to a default instance, so the getters below
            // always have an object to read.
            snomSettings = srcDoc.GetSNOMSettings(ID) ?? new AXDSNOMSettings();
        }

        /// <summary>
        /// s-SNOM configuration data - wavenumber
        /// </summary>
        [DisplayName("Wavenumber")]
        [Category("s-SNOM Configuration")]
        public string Wavenumber
        {
            get { return snomSettings.Wavenumber; }
        }

        /// <summary>
        /// s-SNOM configuration data - harmonic
        /// </summary>
        [DisplayName("Harmonic")]
        [Category("s-SNOM Configuration")]
        public string Harmonic
        {
            get{ return snomSettings.Harmonic; }
        }

        /// <summary>
        /// s-SNOM configuration data - time constant
        /// </summary>
        [DisplayName("Time Constant")]
        [Category("s-SNOM Configuration")]
        public string TimeConstant
        {
            get { return snomSettings.TimeConstant; }
        }

        /// <summary>
        /// s-SNOM configuration data - source power
        /// </summary>
        [DisplayName("Source")]
        [Category("s-SNOM Configuration")]
        public string SourcePower
        {
            get{ return snomSettings.SourcePower; }
        }

        /// <summary>
        /// s-SNOM configuration data - reference arm power 
        /// </summary>
        [DisplayName("Interferometer")]
        [Category("s-SNOM Configuration")]
        public string RefArmPower
        {
            get{ return snomSettings.RefArmPower; }
        }

        // Sweep Configuration
        public string Channel
        {
            // Channel through DataRate hide the base properties of the same names. They carry no
            // Category or DisplayName, and except for Channel they take preformatted strings from
            // snomSettings instead of formatting m_sweep values with units. Code holding a
            // base-typed reference still gets the base versions.
            get { return m_sweep.SweepChannel; }
        }

        public string Start
        {
            get{ return snomSettings.SweepStart; }
        }

        public string End
        {
            get{ return snomSettings.SweepEnd; }
        }

        public string RampUpRate
        {
            get{ return snomSettings.SweepRate; }
        }

        public string DataRate
        {
            get{ return snomSettings.SweepDataRate; }
        }
    }
}
