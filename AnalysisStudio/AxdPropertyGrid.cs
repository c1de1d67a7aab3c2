/*
 * Wraps a plotted height map in read-only string properties that a property grid can show, with
 * the DisplayName attribute as the label and Category as the group. The base class reads most
 * values from the height map's named tags through GetTag and derives location, size, resolution
 * and acquisition time from the height map itself. The IR, SNOM, LCR, KPFM and CAFM subclasses
 * each add their own group of tag-backed values. Every getter reads the wrapped map when it is
 * called, so shown values follow later changes to its tags.
 */
using System;
using Lorvovia.Plot;

using System.ComponentModel;

namespace AnalysisStudio
{
    public class HeightMapPropertyView
    {
        /// <summary>
        /// Set once by the constructor and read by every getter; if it is null, each property
        /// throws.
        /// </summary>
        protected PlotObjectHeightMap m_heightMap;

        public HeightMapPropertyView(PlotObjectHeightMap heightMap)
        {
            m_heightMap = heightMap;
        }

        /// <summary>
        /// Scans the map's tags in order and compares names exactly and case-sensitively. The first
        /// match wins, so a later tag with a duplicate name is never seen.
        /// </summary>
        protected PlotTag GetTag(string name)
        {
            foreach(PlotTag tag in m_heightMap.Tags)
            {
                if (tag.Name == name)
                    return tag;
            }
            // No match returns a new tag with the requested name and an empty string rather than
            // null, and that tag is not added to the map. Callers can therefore chain
            // .Value.ToString() without a null check.
            return new PlotTag(name, "");
        }

        #region General Properties
        /// <summary>
        /// Tag-backed properties like this one show the tag's value through ToString, with no units
        /// or formatting added.
        /// </summary>
        [DisplayName("Scan Mode")]
        [Category("Scan Configuration")]
        public string ScanMode
        {
            get { return GetTag("ScanMode").Value.ToString(); }
        }

        [DisplayName("Drive Enabled")]
        [Category("Scan Configuration")]
        public string ACDriveEnabled
        {
            // Reads the tag as text, so it shows whatever form the tag holds and is not mapped to
            // Enabled/Disabled as the IR switches are.
            get { return GetTag("ACDriveEnabled").Value.ToString(); }
        }

        [DisplayName("Drive Frequency")]
        [Category("Scan Configuration")]
        public string ACDriveFrequency
        {
            get { return GetTag("ACDriveFrequency").Value.ToString(); }
        }

        [DisplayName("Drive Strength")]
        [Category("Scan Configuration")]
        public string ACDriveAmplitude
        {
            get { return GetTag("ACDriveAmplitude").Value.ToString(); }
        }

        [DisplayName("Channel")]
        [Category("Image Info")]
        public string Channel
        {
            // Not tag-based: shows the height map's own DataType string.
            get { return m_heightMap.DataType; }
        }

        [DisplayName("Offset")]
        [Category("Image Info")]
        public string CaptureOffset
        {
            // Labelled Offset but reads the PlaneFitOffset tag.
            get { return GetTag("PlaneFitOffset").Value.ToString(); }
        }

        [DisplayName("Scan Direction")]
        [Category("Image Info")]
        public string TraceRetrace
        {
            get { return GetTag("TraceRetrace").Value.ToString(); }
        }

        [DisplayName("Microscope")]
        [Category("System")]
        public string Microscope
        {
            // Labelled Microscope but reads the System tag.
            get { return GetTag("System").Value.ToString(); }
        }

        [DisplayName("X")]
        [Category("Location")]
        public string X
        {
            // Adds half the width to Location.x. For example, x = 10 with width 4 gives "12 μm".
            // The format keeps at most four decimals and drops trailing zeros, so 12.34567 shows
            // as 12.3457. The μm label is fixed text and no unit conversion is done.
            get { return String.Format("{0:0.####} μm", m_heightMap.Location.x + m_heightMap.Size.X * 0.5); }
        }

        [DisplayName("Y")]
        [Category("Location")]
        public string Y
        {
            // Same half-size offset on the Y axis, using Size.Y.
            get { return String.Format("{0:0.####} μm", m_heightMap.Location.y + m_heightMap.Size.Y * 0.5); }
        }


        [DisplayName("Width")]
        [Category("Dimensions")]
        public string Width
        {
            // Raw width with the same four-decimal format and no offset.
            get { return String.Format("{0:0.####} μm", m_heightMap.Size.X); }
        }

        [DisplayName("Height")]
        [Category("Dimensions")]
        public string Height
        {
            get { return String.Format("{0:0.####} μm", m_heightMap.Size.Y); }
        }

        [DisplayName("X")]
        [Category("Resolution")]
        public string ResolutionX
        {
            // Columns give the point count along X and Rows the count along Y, each followed by "
            // pts".
            get { return m_heightMap.Columns.ToString() + " pts"; }
        }

        [DisplayName("Y")]
        [Category("Resolution")]
        public string ResolutionY
        {
            get { return m_heightMap.Rows.ToString() + " pts"; }
        }

        [DisplayName("Scan Rate")]
        [Category("Scan Configuration")]
        public string ScanRate
        {
            // Shares the Scan Configuration category with the drive properties above, so category
            // grouping places them together regardless of their order in the source.
            get { return GetTag("ScanRate").Value.ToString(); }
        }

        [DisplayName("Scan Angle")]
        [Category("Scan Configuration")]
        public string ScanAngle
        {
            get { return GetTag("ScanAngle").Value.ToString(); }
        }

        [DisplayName("Setpoint")]
        [Category("Scan Configuration")]
        public string Setpoint
        {
            get { return GetTag("Setpoint").Value.ToString(); }
        }

        [DisplayName("I Gain")]
        [Category("Scan Configuration")]
        public string IGain
        {
            get { return GetTag("IGain").Value.ToString(); }
        }

        [DisplayName("P Gain")]
        [Category("Scan Configuration")]
        public string PGain
        {
            get { return GetTag("PGain").Value.ToString(); }
        }

        [DisplayName("Voltage")]
        [Category("Heating")]
        public string VHeat
        {
            // Property VHeat, label Voltage, tag HeatingVoltage; all three names differ.
            get { return GetTag("HeatingVoltage").Value.ToString(); }
        }

        [DisplayName("Temperature")]
        [Category("Heating")]
        public string CalHeat
        {
            // Labelled Temperature but reads the CalHeat tag.
            get { return GetTag("CalHeat").Value.ToString(); }
        }

        [DisplayName("Time")]
        [Category("Acquisition Date")]
        public string Time
        {
            // Time and Date split the same TimeStamp using the current culture's short time and
            // short date formats.
            get { return m_heightMap.TimeStamp.ToShortTimeString(); }
        }

        [DisplayName("Date")]
        [Category("Acquisition Date")]
        public string Date
        {
            get { return m_heightMap.TimeStamp.ToShortDateString(); }
        }
        #endregion
    }

    /// <summary>
    /// Adds an IR Configuration group in which every value comes from a tag with the IR prefix.
    /// Each value is shown as the tag's text, except the two switches at the end.
    /// </summary>
    public class IRHeightMapPropertyView : HeightMapPropertyView
    {
        public IRHeightMapPropertyView(PlotObjectHeightMap heightMap) : base(heightMap)
        {    
        }

        #region IR Properties
        [DisplayName("Wavenumber")]
        [Category("IR Configuration")]
        public string Wavenumber
        {
            get { return GetTag("IRWavenumber").Value.ToString(); }
        }

        [DisplayName("Power")]
        [Category("IR Configuration")]
        public string Attenuation
        {
            // Labelled Power but reads the IRAttenuation tag.
            get { return GetTag("IRAttenuation").Value.ToString(); }
        }

        [DisplayName("Polarization")]
        [Category("IR Configuration")]
        public string Polarization
        {
            get { return GetTag("IRPolarization").Value.ToString(); }
        }

        [DisplayName("Pulse Rate")]
        [Category("IR Configuration")]
        public string PulseRate
        {
            get { return GetTag("IRPulseRate").Value.ToString(); }
        }

        [DisplayName("Duty Cycle")]
        [Category("IR Configuration")]
        public string DutyCycle
        {
            get { return GetTag("IRDutyCycle").Value.ToString(); }
        }

        [DisplayName("Co-averages")]
        [Category("IR Configuration")]
        public string CoAverages
        {
            get { return GetTag("IRCoAverages").Value.ToString(); }
        }

        [DisplayName("Search location")]
        [Category("IR Configuration")]
        public string SearchLocation
        {
            get { return GetTag("IRSearchLocation").Value.ToString(); }
        }

        [DisplayName("Search width")]
        [Category("IR Configuration")]
        public string SearchWidth
        {
            get { return GetTag("IRSearchWidth").Value.ToString(); }
        }

        [DisplayName("Band pass filter")]
        [Category("IR Configuration")]
        public string BandPassEnabled
        {
            get 
            {
                try
                {
                    // bool.Parse accepts only true or false, ignoring case. Any other text,
                    // including the empty value of a missing tag, throws.
                    if (bool.Parse(GetTag("IRBandPassEnabled").Value.ToString()))
                    {
                        return "Enabled";
                    }
                    else
                    {
                        return "Disabled";
                    }
                }
                catch
                {
                    // The catch turns a missing or unreadable switch into a blank cell instead of
                    // an exception in the grid.
                    return "";
                }
            }
        }

        [DisplayName("Power maximizer")]
        [Category("IR Configuration")]
        public string PowerMaximizerEnabled
        {
            get
            {
                try
                {
                    // Same parse-and-fallback as the band-pass switch, applied to the
                    // IRPowerMaximizerEnabled tag.
                    if (bool.Parse(GetTag("IRPowerMaximizerEnabled").Value.ToString()))
                    {
                        return "Enabled";
                    }
                    else
                    {
                        return "Disabled";
                    }
                }
                catch
                {
                    return "";
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Uses the same IR Configuration category and Wavenumber label as the IR view but reads
    /// SNOM-prefixed tags, and adds a Lockin group.
    /// </summary>
    public class SNOMHeightMapPropertyView : HeightMapPropertyView
    {
        public SNOMHeightMapPropertyView(PlotObjectHeightMap heightMap) : base(heightMap)
        {
        }

        #region SNOM Properties
        [DisplayName("Wavenumber")]
        [Category("IR Configuration")]
        public string Wavenumber
        {
            get { return GetTag("SNOMWavenumber").Value.ToString(); }
        }

        [DisplayName("Source Power")]
        [Category("IR Configuration")]
        public string SourcePower
        {
            get { return GetTag("SNOMSourcePower").Value.ToString(); }
        }

        [DisplayName("Interferometer")]
        [Category("IR Configuration")]
        public string RefArmPower
        {
            // Labelled Interferometer but reads SNOMRefArmPower.
            get { return GetTag("SNOMRefArmPower").Value.ToString(); }
        }

        [DisplayName("Time Constant")]
        [Category("Lockin")]
        public string TimeConstant
        {
            get { return GetTag("SNOMTimeConstant").Value.ToString(); }
        }

        [DisplayName("Harmonic")]
        [Category("Lockin")]
        public string Harmonic
        {
            get { return GetTag("SNOMHarmonic").Value.ToString(); }
        }
        #endregion
    }

    /// <summary>
    /// Adds the LCR peak-tracking settings. Each is shown as raw tag text, so the two Enabled
    /// values appear in the tag's own wording.
    /// </summary>
    public class LCRHeightMapPropertyView : HeightMapPropertyView
    {
        public LCRHeightMapPropertyView(PlotObjectHeightMap heightMap) : base(heightMap)
        {
        }

        #region LCR Properties
        [DisplayName("Enabled")]
        [Category("LCR Peak Tracking")]
        public string LCRPeakTrackEnabledStr
        {
            get { return GetTag("LCRPeakTrackEnabled").Value.ToString(); }
        }

        [DisplayName("Freq. Width")]
        [Category("LCR Peak Tracking")]
        public string LCRPeakTrackFreqWidthStr
        {
            get { return GetTag("LCRPeakTrackFreqWidth").Value.ToString(); }
        }

        [DisplayName("Threshold")]
        [Category("LCR Peak Tracking")]
        public string LCRPeakTrackThresholdStr
        {
            get { return GetTag("LCRPeakTrackThreshold").Value.ToString(); }
        }

        [DisplayName("Max Freq.")]
        [Category("LCR Peak Tracking")]
        public string LCRPeakTrackMaxFreqStr
        {
            get { return GetTag("LCRPeakTrackMaxFreq").Value.ToString(); }
        }

        [DisplayName("Min Freq.")]
        [Category("LCR Peak Tracking")]
        public string LCRPeakTrackMinFreqStr
        {
            get { return GetTag("LCRPeakTrackMinFreq").Value.ToString(); }
        }

        [DisplayName("Points")]
        [Category("LCR Peak Tracking")]
        public string LCRPeakTrackSweepPointsStr
        {
            get { return GetTag("LCRPeakTrackSweepPoints").Value.ToString(); }
        }

        [DisplayName("Duration")]
        [Category("LCR Peak Tracking")]
        public string LCRPeakTrackSweepDurationStr
        {
            get { return GetTag("LCRPeakTrackSweepDuration").Value.ToString(); }
        }

        [DisplayName("Filter Enabled")]
        [Category("LCR Peak Tracking")]
        public string LCRPeakTrackFilterEnabledStr
        {
            get { return GetTag("LCRPeakTrackFilterEnabled").Value.ToString(); }
        }

        [DisplayName("Filter Points")]
        [Category("LCR Peak Tracking")]
        public string LCRPeakTrackFilterPointsStr
        {
            get { return GetTag("LCRPeakTrackFilterPoints").Value.ToString(); }
        }

        [DisplayName("Filter Decay")]
        [Category("LCR Peak Tracking")]
        public string LCRPeakTrackFilterDecayStr
        {
            get { return GetTag("LCRPeakTrackFilterDecay").Value.ToString(); }
        }
        #endregion
    }

    /// <summary>
    /// Adds a KPFM group of six tag values shown without formatting or units.
    /// </summary>
    public class KPFMHeightMapPropertyView : HeightMapPropertyView
    {
        public KPFMHeightMapPropertyView(PlotObjectHeightMap heightMap) : base(heightMap)
        {
        }

        #region KPFM Properties
        [DisplayName("Drive Strength")]
        [Category("KPFM")]
        public string KPFMDriveStrengthStr
        {
            get { return GetTag("KPFMDriveStrength").Value.ToString(); }
        }

        [DisplayName("Frequency")]
        [Category("KPFM")]
        public string KPFMFrequencyStr
        {
            get { return GetTag("KPFMFrequency").Value.ToString(); }
        }

        [DisplayName("iGain")]
        [Category("KPFM")]
        public string KPFMIGainStr
        {
            get { return GetTag("KPFMIGain").Value.ToString(); }
        }

        [DisplayName("pGain")]
        [Category("KPFM")]
        public string KPFMPGainStr
        {
            get { return GetTag("KPFMPGain").Value.ToString(); }
        }

        [DisplayName("Sample Bias")]
        [Category("KPFM")]
        public string KPFMSampleBiasStr
        {
            get { return GetTag("KPFMSampleBias").Value.ToString(); }
        }

        [DisplayName("Phase Offset")]
        [Category("KPFM")]
        public string KPFMPhaseOffsetStr
        {
            get { return GetTag("KPFMPhaseOffset").Value.ToString(); }
        }
        #endregion
    }

    /// <summary>
    /// Adds a CAFM group of three tag values; Enabled shows the raw tag text as in the LCR view.
    /// </summary>
    public class CAFMHeightMapPropertyView : HeightMapPropertyView
    {
        public CAFMHeightMapPropertyView(PlotObjectHeightMap heightMap) : base(heightMap)
        {
        }

        #region CAFM Properties
        [DisplayName("Enabled")]
        [Category("CAFM")]
        public string CAFMEnabledStr
        {
            get { return GetTag("CAFMEnabled").Value.ToString(); }
        }

        [DisplayName("Gain")]
        [Category("CAFM")]
        public string CAFMGainStr
        {
            get { return GetTag("CAFMGain").Value.ToString(); }
        }

        [DisplayName("Bias")]
        [Category("CAFM")]
        public string CAFMBiasStr
        {
            get { return GetTag("CAFMBias").Value.ToString(); }
        }
        #endregion
    }
}
