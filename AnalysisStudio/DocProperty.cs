/*
 * Wraps measurement and channel objects from the HDF5 model in view classes whose public
 * properties turn stored values into display strings. Each property carries a DisplayName and a
 * Category so that a component reading these attributes, such as a property grid, can label and
 * group it. Each class keeps the object passed to its constructor and formats on every property
 * read, so a read shows the model as it is at that moment. Missing optional values become "*",
 * "not available" or an empty string, depending on the class. Only the plot-line class writes
 * back: its color setter replaces the brush and updates the stored color string.
 */
using System.ComponentModel;
using Lorvovia.HDF5;

using System.Collections.Generic;
using WPFMedia = System.Windows.Media;
using System;


namespace AnalysisStudio
{
    /// <summary>
    /// Read-only view of a MeasurementSpectra. The constructor does not check its argument, so a
    /// null spectra shows up as an exception on the first property read, not at construction.
    /// </summary>
    public class DocPropertyMeasurementSpectra
    {
        MeasurementSpectra  m_spectra;
        
        public DocPropertyMeasurementSpectra(MeasurementSpectra spectra)
        {
            m_spectra = spectra;
        }

        [DisplayName("Start")]
        [Category("Spectral Range")]
        public string Start
        {
            get
            {
                // The value's default ToString is used with no rounding, e.g. 1800 gives "1800
                // cm⁻¹". The SNOM class below rounds its range to whole numbers instead.
                return m_spectra.StartWaveNumber.Value + " cm⁻¹";
            }
        }
       
        [DisplayName("End")]
        [Category("Spectral Range")]
        public string End
        {
            get
            {
                return m_spectra.EndWaveNumber.Value + " cm⁻¹"; ;
            }
        }

        [DisplayName("X")]
        [Category("Location")]
        public string X
        {
            get
            {
                // "0.###" keeps at most three decimals and drops trailing zeros, so 12.34567 gives
                // "12.346 μm" and 5.0 gives "5 μm". The decimal separator follows the current
                // culture.
                return string.Format("{0:0.###} μm",m_spectra.Location.xPos);
            }
        }
       
        [DisplayName("Y")]
        [Category("Location")]
        public string Y
        {
            get
            {
                return string.Format("{0:0.###} μm",m_spectra.Location.yPos);
            }
        }

        [DisplayName("Start Power")]
        [Category("Laser Settings")]
        public string StartAttenuation
        {
            get
            {
                // Only the first attenuation sample is shown, as a fraction scaled to percent:
                // 0.125 gives "12.5%". The null and length checks come first, so Data[0] is never
                // read from an empty or absent array.
                if (m_spectra.Attenuation != null && m_spectra.Attenuation.Data.Length > 0)
                    return string.Format("{0:0.##}%",m_spectra.Attenuation.Data[0] * 100.0f);
                else
                    return "not available";
            }
        }

        
        [DisplayName("Power Maximizer")]
        [Category("Laser Settings")]
        public string PowerMaximizer
        {
            get
            {
                // Only an explicit false shows "Disabled". Every other value is reported as
                // "Enabled".
                if (m_spectra.PowerMaximizerEnabled.Value == false)
                    return "Disabled";
                else
                    return "Enabled";
            }
        }

        [DisplayName("Polarization")]
        [Category("Laser Settings")]
        public string Polarization
        {
            get
            {
                // An absent Polarization object shows "*" instead of throwing. PulseRate,
                // DutyCycle and OAPFocusPos follow the same pattern.
                if (m_spectra.Polarization == null)
                    return "*";
                else
                    return string.Format("{0:0.##} deg",m_spectra.Polarization.Value);
            }
        }

        [DisplayName("Pulse Rate")]
        [Category("Laser Settings")]
        public string PulseRate
        {
            get
            {
                if (m_spectra.PulseRate == null)
                    return "*";
                else
                    return string.Format("{0:0.##} kHz", m_spectra.PulseRate.Value);
            }
        }

        [DisplayName("Duty Cycle")]
        [Category("Laser Settings")]
        public string DutyCycle
        {
            get
            {
                // Unlike attenuation, the duty cycle is shown as stored, without scaling: 25 gives
                // "25 %".
                if (m_spectra.DutyCycle == null)
                    return "*";
                else
                    return string.Format("{0:0.##} %", m_spectra.DutyCycle.Value);
            }
        }
        
        [DisplayName("Spectrum Size")]
        [Category("Spectrum Data")]
        public string SpectraSize
        {
            get
            {
                return m_spectra.DataPoints.Value + " pts";
            }
        }
        
        [DisplayName("Sample Rate")]
        [Category("Spectrum Data")]
        public string SampleRate
        {
            get
            {
                // The sample rate is divided by one million to express it in MHz. For example,
                // 50,000,000 gives "50 Mhz".
                return (m_spectra.SampleRate.Value/1000000) + " Mhz";           
            }
        }
        [DisplayName("Co-averages")]
        [Category("Spectrum Data")]
        public string CoAverages
        {
            get
            {
                
                // A count of zero or below is shown as "*", not as a number.
                if (m_spectra.CoAverages <=0)
                    return "*";
                else
                    return m_spectra.CoAverages.Value.ToString();
            }
        }
        [DisplayName("Band Pass Filter")]
        [Category("Frequency Search")]
        public string BandPassFilter
        {
            get
            {
                if (m_spectra.BandPassEnabled.Value == false)
                    return "Disabled";
                else
                    return "Enabled";
            }
        }
        
        [DisplayName("Time")]
        [Category("Acquisition Date")]
        public string Time
        {
            get
            {
                // DateTime.Parse reads the stored text using the current culture and throws
                // FormatException if it cannot parse it. Time and Date each parse the string
                // separately, and each formats the result in the current culture's short pattern.
                return System.DateTime.Parse(m_spectra.TimeStamp.Value).ToShortTimeString(); 
            }
        }
        [DisplayName("Date")]
        [Category("Acquisition Date")]
        public string Date
        {
            get
            {
                return System.DateTime.Parse(m_spectra.TimeStamp.Value).ToShortDateString(); 
            }
        }
        [DisplayName("IR Focus")]
        [Category("Misc.")]
        public string OAPFocus
        {
            get
            { 
                if( m_spectra.OAPFocusPos == null )
                    return "*";
                // "{0:0}" rounds to a whole number, so 123.6 gives "124 pt".
                return string.Format("{0:0} pt", m_spectra.OAPFocusPos.Value);
            }
        }
    }

    /// <summary>
    /// Read-only view of a MeasurementSnomSpectra. It has no stored end wavenumber, so End is
    /// derived, and laser power comes from fractional power values instead of an attenuation array.
    /// </summary>
    public class DocPropertyMeasurementSnomSpectra
    {
        MeasurementSnomSpectra m_spectra;

        public DocPropertyMeasurementSnomSpectra(MeasurementSnomSpectra spectra)
        {
            m_spectra = spectra;
        }

        [DisplayName("Start")]
        [Category("Spectral Range")]
        public string Start
        {
            get
            {
                // "{0:0}" rounds the start to a whole wavenumber, e.g. 699.7 gives "700 cm⁻¹".
                return string.Format("{0:0} cm⁻¹", m_spectra.WavenumberStart.Value);
            }
        }

        [DisplayName("End")]
        [Category("Spectral Range")]
        public string End
        {
            get
            {
                // End is start plus increment times point count. With start 700, increment 2 and
                // 500 points this gives 700 + 2 × 500 = 1700, shown as "1700 cm⁻¹". A negative
                // increment gives an end below the start.
                return string.Format("{0:0} cm⁻¹", m_spectra.WavenumberStart.Value + m_spectra.WavenumberIncr.Value * m_spectra.DataPoints.Value );
            }
        }

        [DisplayName("X")]
        [Category("Location")]
        public string X
        {
            get
            {
                return string.Format("{0:0.###} μm", m_spectra.Location.xPos);
            }
        }

        [DisplayName("Y")]
        [Category("Location")]
        public string Y
        {
            get
            {
                return string.Format("{0:0.###} μm", m_spectra.Location.yPos);
            }
        }
     
        [DisplayName("Source Power")]
        [Category("Laser Settings")]
        public string StartAttenuation
        {
            get
            {
                // LaserPower is a fraction scaled to percent: 0.5 gives "50 %". A null object
                // shows "*".
                if (m_spectra.LaserPower == null)
                    return "*";
                else
                    return string.Format("{0:0.##} %", m_spectra.LaserPower.Value * 100.0);
            }
        }

        [DisplayName("Interferometer")]
        [Category("Laser Settings")]
        public string RefArmAttenuation
        {
            get
            {
                // Same scaling as source power, applied to RefArmPower and shown under the
                // "Interferometer" label.
                if (m_spectra.RefArmPower == null)
                    return "*";
                else
                    return string.Format("{0:0.##} %", m_spectra.RefArmPower.Value * 100.0);
            }
        }

        [DisplayName("Polarization")]
        [Category("Laser Settings")]
        public string Polarization
        {
            get
            {
                if (m_spectra.Polarization == null)
                    return "*";
                else
                    return string.Format("{0:0.##} deg", m_spectra.Polarization.Value);
            }
        }

        [DisplayName("Spectrum Size")]
        [Category("Spectrum Data")]
        public string SpectraSize
        {
            get
            {
                // The point count goes through the composite format with no format specifier, so
                // it is not rounded.
                return string.Format("{0} pts", m_spectra.DataPoints.Value);
            }
        }

        [DisplayName("Time")]
        [Category("Acquisition Date")]
        public string Time
        {
            get
            {
                return System.DateTime.Parse(m_spectra.TimeStamp.Value).ToShortTimeString();
            }
        }
        [DisplayName("Date")]
        [Category("Acquisition Date")]
        public string Date
        {
            get
            {
                return System.DateTime.Parse(m_spectra.TimeStamp.Value).ToShortDateString();
            }
        }
        [DisplayName("IR Focus")]
        [Category("Misc.")]
        public string OAPFocus
        {
            get
            {
                if (m_spectra.OAPFocusPos == null)
                    return "*";
                return string.Format("{0:0} pt", m_spectra.OAPFocusPos.Value);
            }
        }
    }

    /// <summary>
    /// Read-only view of a MeasurementAfmImage. Most properties are looked up by key in the
    /// measurement's tag dictionary through GetPlotTagValue and shown verbatim, without units.
    /// Position, size, resolution and timestamp come from typed members.
    /// </summary>
    public class DocPropertyMeasurementAfmImage
    {
        MeasurementAfmImage m_map;

        public DocPropertyMeasurementAfmImage(MeasurementAfmImage map)
        {
            m_map = map;
        }

        [DisplayName("Scan Mode")]
        [Category("Scan Configuration")]
        public string ScanMode
        {
            get
            {
                // A key that is absent from the tags gives an empty string, so the row shows blank
                // instead of raising an error.
                return GetPlotTagValue(m_map, "ScanMode");
            }
        }
        [DisplayName("Drive Enabled")]
        [Category("Scan Configuration")]
        public string ACDriveEnabled
        {
            get
            {
                return GetPlotTagValue(m_map, "ACDriveEnabled");
            }
        }
        [DisplayName("Drive Frequency")]
        [Category("Scan Configuration")]
        public string ACDriveFrequency
        {
            get
            {
                return GetPlotTagValue(m_map, "ACDriveFrequency");
            }
        }
        [DisplayName("Drive Strength")]
        [Category("Scan Configuration")]
        public string ACDriveAmplitude
        {
            get
            {
                return GetPlotTagValue(m_map, "ACDriveAmplitude");
            }
        }
        [DisplayName("Offset")]
        [Category("Image Info")]
        public string CaptureOffset
        {
            get
            {
                // The "Offset" row reads the "PlaneFitOffset" tag. The display name and the tag
                // key differ, so keep the key if the label is renamed.
                return GetPlotTagValue(m_map, "PlaneFitOffset");
            }
        }

        [DisplayName("Scan Direction")]
        [Category("Image Info")]
        public string TraceRetrace
        {
            get
            {
                return GetPlotTagValue(m_map, "TraceRetrace");
            }
        }

        [DisplayName("Microscope")]
        [Category("System")]
        public string Microscope
        {
            get
            {
                // The "Microscope" row reads the tag stored under "System".
                return GetPlotTagValue(m_map, "System");
            }
        }

        [DisplayName("X")]
        [Category("Location")]
        public string X
        {
            get
            {
                // X reports the image centre: Position.xPos plus half of SizeX. With xPos 10 and
                // SizeX 20 this gives "20 μm". This uses SizeX, while Width below shows
                // ImageSizeX.
                return string.Format("{0:0.####} μm", m_map.Position.xPos + 0.5 * m_map.SizeX);
            }
        }

        [DisplayName("Y")]
        [Category("Location")]
        public string Y
        {
            get
            {
                return string.Format("{0:0.####} μm", m_map.Position.yPos + 0.5 * m_map.SizeY);
            }
        }

        [DisplayName("Width")]
        [Category("Dimensions")]
        public string Width
        {
            get
            {
                // "0.####" keeps up to four decimals, e.g. 2.5 gives "2.5 μm".
                return string.Format("{0:0.####} μm", m_map.ImageSizeX.Value);
            }
        }

        [DisplayName("Height")]
        [Category("Dimensions")]
        public string Height
        {
            get
            {
                return string.Format("{0:0.####} μm", m_map.ImageSizeY.Value);
            }
        }

        [DisplayName("X")]
        [Category("Resolution")]
        public string ResolutionX
        {
            get
            {
                // The resolution is a point count printed with its default ToString plus " pts".
                return m_map.ResolutionX.Value.ToString() + " pts";
            }
        }

        [DisplayName("Y")]
        [Category("Resolution")]
        public string ResolutionY
        {
            get
            {
                return m_map.ResolutionY.Value.ToString() + " pts";
            }
        }

        [DisplayName("Scan Rate")]
        [Category("Scan Configuration")]
        public string ScanRate
        {
            get{return GetPlotTagValue( m_map,"ScanRate" );}
        }

        [DisplayName("Scan Angle")]
        [Category("Scan Configuration")]
        public string ScanAngle
        {
            get{return GetPlotTagValue( m_map,"ScanAngle" );}
        }

        [DisplayName("Setpoint")]
        [Category("Scan Configuration")]
        public string Setpoint
        {
            get{return GetPlotTagValue( m_map,"Setpoint" );}
        }

        [DisplayName("I Gain")]
        [Category("Scan Configuration")]
        public string IGain
        {
            get{return GetPlotTagValue( m_map,"IGain" );}
        }

        [DisplayName("P Gain")]
        [Category("Scan Configuration")]
        public string PGain
        {
            get{return GetPlotTagValue( m_map,"PGain" );}
        }


        [DisplayName("Voltage")]
        [Category("Heating")]
        public string VHeat
        {
            // The "Voltage" row reads the "HeatingVoltage" tag.
            get { return GetPlotTagValue(m_map, "HeatingVoltage"); }
        }

        [DisplayName("Temperature")]
        [Category("Heating")]
        public string CalHeat
        {
            get { return GetPlotTagValue(m_map, "CalHeat"); }
        }
        
        [DisplayName("Wavenumber")]
        [Category("IR Configuration")]
        public string Wavenumber
        {
            // These IR values are read from the measurement's Tags. The lock-in values in
            // DocPropertyChannelAfmImage are read from the channel's SnomTags instead.
            get { return GetPlotTagValue(m_map, "SNOMWavenumber"); }
        }
        
        [DisplayName("Source Power")]
        [Category("IR Configuration")]
        public string SourcePower
        {
            get { return GetPlotTagValue(m_map, "SNOMSourcePower"); }
        }

        [DisplayName("Interferometer")]
        [Category("IR Configuration")]
        public string RefArmPower
        {
            get { return GetPlotTagValue(m_map, "SNOMRefArmPower"); }
        }

        [DisplayName("Time")]
        [Category("Acquisition Date")]
        public string Time
        {
            get
            {
                return System.DateTime.Parse(m_map.TimeStamp.Value).ToShortTimeString();
            }
        }
        [DisplayName("Date")]
        [Category("Acquisition Date")]
        public string Date
        {
            get
            {
                return System.DateTime.Parse(m_map.TimeStamp.Value).ToShortDateString();
            }
        }

        /// <summary>
        /// Checks ContainsKey before indexing, so a missing key returns "" instead of throwing
        /// KeyNotFoundException. It takes the map as a parameter instead of using m_map, so it
        /// works for any MeasurementAfmImage. A null afmMap or null Tags throws
        /// NullReferenceException.
        /// </summary>
        public string GetPlotTagValue(MeasurementAfmImage afmMap, string key)
        {
            string value = "";
            if (afmMap.Tags.List.ContainsKey(key))
            {
                value = afmMap.Tags.List[key];
            }
            return value;
        }
    }

    /// <summary>
    /// Editable view of a plotted spectrum's line color. It converts between the
    /// System.Drawing.Color that a property editor works with and the WPF media color held by the
    /// plot line's brush.
    /// </summary>
    public class DocPropertyChannelPlotLine
    {    
        private AnalysisStudio.NanoIR.PlotLineHDFSpectra m_spectra;
        private ChannelSpectra m_hdfSpectra;
        private ChannelSnomSpectra m_hdfSnomSpectra;
        
        public DocPropertyChannelPlotLine(AnalysisStudio.NanoIR.PlotLineHDFSpectra spectra)
        {
            m_spectra = spectra;
            // Both channel references are read once, here, so later changes to the spectra's
            // channels are not seen by the setter. Passing a null spectra throws at this point.
            m_hdfSpectra = spectra.ChannelSpectra;
            m_hdfSnomSpectra = spectra.ChannelSnomSpectra;
        }

        [DisplayName("Color")]
        [Category("Display")]
        public System.Drawing.Color LineColor
        {
            get
            {
                // Alpha, red, green and blue are copied byte for byte, so a translucent line keeps
                // its transparency in the editor.
                WPFMedia.Color spColor = m_spectra.Brush.Color;
                return System.Drawing.Color.FromArgb(spColor.A, spColor.R, spColor.G, spColor.B);
            }
            set
            {
                System.Drawing.Color UIColor = (System.Drawing.Color)value;
                WPFMedia.Color mediaColor = WPFMedia.Color.FromArgb(UIColor.A, UIColor.R, UIColor.G, UIColor.B);
                // A new SolidColorBrush is created on each set and assigned to Brush, not changed
                // in place, so the plot line receives a new Brush value.
                WPFMedia.SolidColorBrush brush = new WPFMedia.SolidColorBrush(mediaColor);

                m_spectra.Brush = brush;

                // The color is stored as the WPF Color string, for example "#FFFF0000" for opaque
                // red. The plain-spectra channel is checked first, so only it is updated when both
                // are set. If both channels are null, only the on-screen brush changes.
                if (m_hdfSpectra != null)
                    m_hdfSpectra.LineColor.Value = mediaColor.ToString();
                else if (m_hdfSnomSpectra != null)
                    m_hdfSnomSpectra.LineColor.Value = mediaColor.ToString();
            }
        }
    }

    /// <summary>
    /// Read-only view of a ChannelAfmImage. It shows the channel's signal name and units, plus
    /// lock-in settings read from the channel's SNOM tags.
    /// </summary>
    public class DocPropertyChannelAfmImage
    {
        ChannelAfmImage m_map;

        public DocPropertyChannelAfmImage(ChannelAfmImage map)
        {
            m_map = map;
        }

        [DisplayName("Channel")]
        [Category("Image Info")]
        public string Channel
        {
            get
            {
                return m_map.DataSignal.Value;
            }
        }

        [DisplayName("Units")]
        [Category("Image Info")]
        public string Units
        {
            get
            {
                // Prefix and unit are joined with no separator, so "n" and "m" give "nm".
                return m_map.UnitPrefix.Value + m_map.Units.Value;
            }
        }

        [DisplayName("Time Constant")]
        [Category("Lockin")]
        public string TimeConstant
        {
            get
            {
                string value = "";
                // Uses the same guarded lookup as GetPlotTagValue, but against the channel's
                // SnomTags. A missing key gives an empty string.
                if (m_map.SnomTags.List.ContainsKey("SNOMTimeConstant"))
                {
                    value = m_map.SnomTags.List[ "SNOMTimeConstant" ];
                }
                return value;
            }
        }
        [DisplayName("Harmonic")]
        [Category("Lockin")]
        public string Harmonic
        {
            get
            {
                string value = "";
                // The harmonic is shown exactly as stored in SnomTags, and an empty string is
                // shown when the key is missing.
                if (m_map.SnomTags.List.ContainsKey("SNOMHarmonic"))
                {
                    value = m_map.SnomTags.List[ "SNOMHarmonic" ];
                }
                return value;
            }
        }
    }
}
