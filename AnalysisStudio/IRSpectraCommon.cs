/*
 * Declares the XML file layout for IR and SNOM spectra: IRSpectraCommon holds acquisition
 * settings, zero values and per-point arrays shared by the IR spectrum groups, while the SNOM,
 * FTIR and waveform classes describe other spectrum records and their traces. Per-point arrays are
 * written only as base64 text, yet older plain-list or CSV elements are still read through
 * setter-only surrogates whose Specified companions return false, so those are never written back.
 * Channel views store colors as text through a converting Color property. IRSpectra wraps its
 * channel lists in array elements, whereas IRRenderedSpectra writes DataChannels as repeated flat
 * elements.
 */
using System;

using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using NationalInstruments.UI;
using Lorvovia.AXD;

namespace AnalysisStudio
{
    //===============================================================================
    /// <summary>
    /// IR Spectra Common contains the common data between Rendered, Recorded, and Recorded traces.
    /// </summary>
    [XmlRoot(ElementName = "IRSpectraCommon", Namespace = "www.vendor.example", IsNullable = false)]
    public class IRSpectraCommon : Lorvovia.AXD.Data
    {
        [XmlElement]
        public int DataPoints;
        [XmlElement]
        public double StartWavenumber;
        [XmlElement]
        public double EndWavenumber;
        [XmlElement]
        public double OffsetWavenumber;
        [XmlElement]
        public AFM.AFMMode? AFMMode;

        [XmlElement]
        public DateTime TimeStamp;

        /// <summary>
        /// Obsolete. Use Attenuation instead. Lingering around in order to continue to deserialize old AXD files.
        /// </summary>
        [XmlElement("Attenuation")]
        public double[] AttenuationLegacy { get { return null; } set { if (value != null) Attenuation = value; } }
        /// <summary>
        /// Obsolete. Lingering around in order to continue to deserialize old AXD files.
        /// </summary>
        [XmlIgnore]
        public bool AttenuationLegacySpecified { get { return false; } }

        /// <summary>
        /// Attenuation round-trips only through this base64 element. Old files that hold an
        /// Attenuation element with a plain double list are read by AttenuationLegacy, which
        /// forwards a non-null array here; its Specified companion returns false, so that element
        /// is never written. Blank text leaves Attenuation as it was, null by default, and since
        /// both setters write the same field, a file carrying both forms keeps whichever the
        /// serializer reads last.
        /// </summary>
        [XmlElement("AttenuationBase64")]
        public string AttenuationBase64 { get { return Data.SamplesToBase64(Attenuation); } set { if (!string.IsNullOrWhiteSpace(value)) Attenuation = Data.Base64ToSamples(value); } }
        /// <summary>
        /// The working array; the XML layer reaches it only through the surrogate properties around
        /// it.
        /// </summary>
        [XmlIgnore]
        public double[] Attenuation;

        /// <summary>
        /// Obsolete. Use BeamShapeFactor instead. Lingering around in order to continue to deserialize old AXD files.
        /// </summary>
        [XmlElement("BeamShapeFactor")]
        public double[] BeamShapeFactorLegacy { get { return null; } set { if (value != null) BeamShapeFactor = value; } }
        /// <summary>
        /// Obsolete. Lingering around in order to continue to deserialize old AXD files.
        /// </summary>
        [XmlIgnore]
        public bool BeamShapeFactorLegacySpecified { get { return false; } }

        /// <summary>
        /// Same legacy-and-base64 arrangement as Attenuation, for BeamShapeFactor.
        /// </summary>
        [XmlElement("BeamShapeFactorBase64")]
        public string BeamShapeFactorBase64 { get { return Data.SamplesToBase64(BeamShapeFactor); } set { if (!string.IsNullOrWhiteSpace(value)) BeamShapeFactor = Data.Base64ToSamples(value); } }
        [XmlIgnore]
        public double[] BeamShapeFactor;

        /// <summary>
        /// Obsolete. Use RotaryPolarizerMotorPosition instead. Lingering around in order to continue to deserialize old AXD files.
        /// </summary>
        [XmlElement("RotaryPolarizerMotorPosition")]
        public double[] RotaryPolarizerMotorPositionLegacy { get { return null; } set { if (value != null) RotaryPolarizerMotorPosition = value; } }
        /// <summary>
        /// Obsolete. Lingering around in order to continue to deserialize old AXD files.
        /// </summary>
        [XmlIgnore]
        public bool RotaryPolarizerMotorPositionLegacySpecified { get { return false; } }

        /// <summary>
        /// Same arrangement again, for RotaryPolarizerMotorPosition.
        /// </summary>
        [XmlElement("RotaryPolarizerMotorPositionBase64")]
        public string RotaryPolarizerMotorPositionBase64 { get { return Data.SamplesToBase64(RotaryPolarizerMotorPosition); } set { if (!string.IsNullOrWhiteSpace(value)) RotaryPolarizerMotorPosition = Data.Base64ToSamples(value); } }
        [XmlIgnore]
        public double[] RotaryPolarizerMotorPosition;

        


        [XmlElement]
        public double FrequencySearchLocation;
        [XmlElement]
        public double FrequencySearchWidth;
        [XmlElement]
        public bool BandPassEnabled;
        [XmlElement]
        public bool PowerMaximizerEnabled;
        [XmlElement]
        public string Label = "";
        /// <summary>
        /// Field initializers run before XmlSerializer fills fields, so files lacking these
        /// elements keep 4096 samples and a 12.5E6 rate.
        /// </summary>
        [XmlElement]
        public int SampleSize = 4096;
        [XmlElement]
        public double SampleRate = 12.5E6;
        /// <summary>
        /// Starts at -1; a file without a CoAverages element leaves that value in place.
        /// </summary>
        [XmlElement("CoAverages")]
        public int CoAverages = -1;
        /// <summary>
        /// Starts as a fresh Position, so it is non-null after construction unless a caller assigns
        /// null.
        /// </summary>
        [XmlElement]
        public Position Location = new Position();
        [XmlElement]
        public string BackgroundID = "";
        [XmlElement]
        public string BackgroundFileName = "";
        [XmlElement]
        public string BackgroundOption = "";
        [XmlElement]
        public bool Visible = true;
        /// <summary>
        /// These nullable settings start as null, unlike the plain numeric fields, so a missing
        /// value stays distinguishable from zero.
        /// </summary>
        [XmlElement]
        public double? Polarization = null;
        [XmlElement]
        public double? DutyCycle = null;
        [XmlElement]
        public double? PulseRate = null;
        [XmlElement]
        public double? OAPFocusPos;
        [XmlElement]
        public double? StageZPos;
        [XmlElement]
        public double DigitalGain = 1.0;
        [XmlElement]
        public string ProbePower = "";
        [XmlElement]
        public string DetectorGain = "";


        /// <summary>
        /// This is the serialzation object for a spectrum channel Zero value.
        /// </summary>
        public class SpectrumChannelZero
        {
            /// <summary>
            /// One zero value tied to the DataSignal it belongs to; instances are collected in
            /// GenericZero.
            /// </summary>
            public double Zero;
            public string DataSignal = string.Empty;
        }

        /// <summary>
        /// This is the serialzation object for a spectrum frequecy window data
        /// </summary>
        public class SpectrumFrequencyWindowData
        {
            /// <summary>
            /// Three zero values recorded for one frequency window, together with that window's
            /// search location and width; used as items of FreqWindowData and FreqWindowMap.
            /// </summary>
            public double AmpZero;
            public double RMSZero;
            public double FreqRMSZero;

            public double FrequencySearchLocation;
            public double FrequencySearchWidth;
        }

        [XmlElement]
        public double PeakZero = 0;
        [XmlElement]
        public double AmpZero = 0;
        [XmlElement]
        public double RMSZero = 0;
        [XmlElement]
        public double PeakIZero = 0;
        [XmlElement]
        public double FreqRMSZero = 0;
        /// <summary>
        /// The XML element names differ from the field names for the first lock-in, LockinAmpZero
        /// here and LockinRTAmpZero below, so renaming a field is harmless, but changing these
        /// element names leaves these values at zero when existing files load.
        /// </summary>
        [XmlElement("LockinAmpZero")]
        public double Lockin1AmpZero = 0;
        [XmlElement("Lockin2AmpZero")]
        public double Lockin2AmpZero = 0;
        [XmlElement("LockinRTAmpZero")]
        public double Lockin1RTAmpZero = 0;
        [XmlElement("Lockin2RTAmpZero")]
        public double Lockin2RTAmpZero = 0;
        /// <summary>
        /// XmlElement on a collection writes each item as its own ChannelZero element directly
        /// inside the parent, with no wrapper. The field starts null and stays null when a file has
        /// no such elements.
        /// </summary>
        [XmlElement("ChannelZero")]
        public AXDCollection< SpectrumChannelZero> GenericZero;


        /// <summary>
        /// Written flat the same way as GenericZero and also null until assigned or read;
        /// FreqWindowMap below has the same item type and layout under its own element name.
        /// </summary>
        [XmlElement]
        public AXDCollection<SpectrumFrequencyWindowData> FreqWindowData;

        [XmlElement]
        public AXDCollection<SpectrumFrequencyWindowData> FreqWindowMap;
        


    } // eof public class IRSpectraCommon



    //===============================================================================
    /// <summary>
    /// IR Spectra is the container for the axd file format for a Spectrum group.
    /// Inherits from the IRSpectraCommon type.
    /// </summary>
    [XmlRoot(ElementName = "IRSpectra", Namespace = "www.vendor.example", IsNullable = false)]
    public class IRSpectra : IRSpectraCommon
    {
        //Data waveforms with the information that contruct a rendered image.
        [XmlArray("DataChannels")]
        public AXDCollection<HeightMap> DataChannels = new AXDCollection<HeightMap>();

        //Spectrum waveform that contains information about frequency vs intensity
        [XmlArray("SpectraChannels")]
        public AXDCollection<Lorvovia.PlugIns.PlugInDataChain> SpectraChannels = new AXDCollection<Lorvovia.PlugIns.PlugInDataChain>();
    } // eof public class IRSpectra



    //===============================================================================
    /// <summary>
    /// IR Rendered Spectra file format
    /// </summary>
    [XmlRoot(ElementName = "IRRenderedSpectra", Namespace = "www.vendor.example", IsNullable = false)]
    public class IRRenderedSpectra : IRSpectraCommon
    {
        //Data waveforms with the information that contruct a rendered image.
        [XmlElement("DataChannels")]
        public AXDCollection<IRSpectraWaveform> DataChannels = new AXDCollection<IRSpectraWaveform>();
    } // eof public class IRRenderedSpectra



    //===============================================================================
    /// <summary>
    /// Defines the Spectrum file format
    /// NOTE: image segment of the file can be one or the other.
    /// </summary>
    [XmlRoot(ElementName = "SNOMSpectraCommon", Namespace = "www.vendor.example", IsNullable = false)]
    public class AXDSNOMSpectrumCommon
    {
        /// <summary>
        /// These fields carry no XML attributes, so each is written as an element named after the
        /// field.
        /// </summary>
        public string Label = "";
        public int DataPoints;
        public bool Visible = true;
        public double WavenumberStart;
        public double WavenumberIncr;
        public Position Location = new Position();
        public DateTime TimeStamp;
        /// <summary>
        /// Nullable readings stay null unless set or present in the file.
        /// </summary>
        public double? LaserPower;
        public double? RefArmPower;
        public double? Polarization;
        public double? OAPFocusPos;
    }

    [XmlRoot(ElementName = "SNOMSpectra", Namespace = "www.vendor.example", IsNullable = false)]
    public class AXDSNOMSpectrum : AXDSNOMSpectrumCommon
    {
        /// <summary>
        /// As a member this object is written under InterferogramParameters; the
        /// InterferogramAcquisition name from its XmlRoot applies only when the type is serialized
        /// on its own.
        /// </summary>
        [XmlElement("InterferogramParameters")]
        public AXDInterferogramAcqParams InterferogramParams;

        [XmlElement("ReferenceLocation")]
        public Position ReferenceLocation;

        /// <summary>
        /// Test and reference interferograms share one type and are told apart only by their
        /// wrapper element, Interferograms or References.
        /// </summary>
        [XmlArray("Interferograms")]
        public AXDCollection<AXDSNOMInterferogram> TestInterferograms = new AXDCollection<AXDSNOMInterferogram>();

        [XmlArray("References")]
        public AXDCollection<AXDSNOMInterferogram> RefInterferograms = new AXDCollection<AXDSNOMInterferogram>();

        [XmlElement("SpectrumCalculationParameters")]
        public AXDSNOMSpectrumCalculationParameters SpectrumCalculationParameters;

        /// <summary>
        /// Unlike the XmlArray lists here, DataChannels and RmsResiduals are written as repeated
        /// elements straight inside the parent, without a wrapper.
        /// </summary>
        [XmlElement("DataChannels")]
        public AXDCollection<SNOMSpectraWaveform> DataChannels = new AXDCollection<SNOMSpectraWaveform>();

        [XmlElement("RmsResiduals")]
        public AXDCollection<AXDChannelData> RmsResiduals = new AXDCollection<AXDChannelData>();

        [XmlArray("DataSources")]
        public AXDCollection<AXDDataChannel> DataSources = new AXDCollection<AXDDataChannel>();

        /// <summary>
        /// Starts with default view parameters, style 0 and raw spectra hidden, so a file without
        /// ViewParameters still yields a non-null object.
        /// </summary>
        [XmlElement("ViewParameters")]
        public AXDSNOMSpectraViewParams ViewParams = new AXDSNOMSpectraViewParams();
    }

    [XmlRoot(ElementName = "SNOMSpectrumCalculationParameters", Namespace = "www.vendor.example", IsNullable = false)]
    public class AXDSNOMSpectrumCalculationParameters
    {
        [XmlElement("DropSamplesNum")]
        public int DropSamplesNum { get; set; }

        [XmlElement("ZeroPaddingRatio")]
        public int ZeroPaddingRatio { get; set; }

        /// <summary>
        /// XmlSerializer writes enum values by member name, so renaming an ApodizationFunctionType
        /// member breaks reading files that use the old name.
        /// </summary>
        [XmlElement("ApodizationFunction")]
        public Lorvovia.PlugIns.Analysis.ApodizationFunctionType ApodizationFunction { get; set; }

        /// <summary>
        /// Stored under the element name CircularShiftInSamples even though the property is named
        /// for the center-burst location.
        /// </summary>
        [XmlElement("CircularShiftInSamples")]
        public int CenterBurstLocationInSamples { get; set; }

        [XmlElement("PhaseOffsetInDeg")]
        public double PhaseOffsetInDeg { get; set; }

        [XmlElement("WavenumberStart")]
        public double WavenumberStart { get; set; }

        [XmlElement("WavenumberEnd")]
        public double WavenumberEnd { get; set; }
    }

    [XmlRoot(ElementName = "BroadbandFtirExperimentSettings", Namespace = "www.vendor.example", IsNullable = false)]
    public class AXDBroadbandFtirExperimentSettings
    {
        [XmlElement("LaserPower")]
        public double? LaserPower_Percent { get; set; }

        [XmlElement("LaserPulseRate")]
        public double LaserPulseRate_kHz { get; set; }

        /// <summary>
        /// Defaults to 1; with no attribute it serializes as CoAveragesNum.
        /// </summary>
        public int CoAveragesNum { get; set; } = 1;

        /// <summary>
        /// Parameterless constructor needed by XmlSerializer; the other one copies from the live
        /// settings object and throws NullReferenceException if given null.
        /// </summary>
        public AXDBroadbandFtirExperimentSettings() { }

        public AXDBroadbandFtirExperimentSettings(NanoIR.BroadbandFtirExperimentSettings obj)
        {
            LaserPower_Percent = obj.LaserPower_Percent;
            LaserPulseRate_kHz = obj.LaserPulseRate_kHz;
            CoAveragesNum = obj.CoAveragesNum;
        }
    }

    [XmlRoot(ElementName = "OpusFTIRSpectrum", Namespace = "www.vendor.example", IsNullable = false)]
    public class AXDOpusFtirSpectrum
    {
        [XmlElement("WavenumberStart")]
        public double WnStart { get; set; }
        [XmlElement("WavenumberEnd")]
        public double WnEnd { get; set; }
        [XmlElement("DataPointResolution_Wn")]
        public double SpectralResolution_Wn { get; set; }
        /// <summary>
        /// Starts empty rather than null; XmlElement on the array writes one Data element per
        /// value.
        /// </summary>
        [XmlElement("Data")]
        public double[] Data { get; set; } = new double[0];
        [XmlElement("Tip Location")]
        public SNOM.TipLocation TipLocation { get; set; }
        [XmlElement("Absolute Location")]
        public Position AbsoluteLocation { get; set; }
        [XmlElement("Timestamp")]
        public DateTime TimeStamp { get; set; }
        [XmlElement("Label")]
        public string Label { get; set; } = "Spectrum";
        [XmlElement("Visible")]
        public bool IsVisible { get; set; } = true;
        public AXDBroadbandFtirExperimentSettings ExperimentSettings { get; set; }
        public AXDOpusFtirSpectrum() { }

        /// <summary>
        /// Copies the live spectrum field by field; a null ExperimentSettings on obj makes the
        /// nested constructor throw.
        /// </summary>
        public AXDOpusFtirSpectrum(NanoIR.OpusFtirSpectrum obj)
        {
            Label = obj.Label;
            IsVisible = obj.IsVisible;
            WnStart = obj.WnStart;
            WnEnd = obj.WnEnd;
            SpectralResolution_Wn = obj.SpectralResolution_Wn;
            Data = obj.Data;
            TipLocation = obj.TipLocation;
            AbsoluteLocation = obj.AbsoluteLocation;
            TimeStamp = obj.TimeStamp;
            ExperimentSettings = new AXDBroadbandFtirExperimentSettings(obj.ExperimentSettings);
        }
    }

    //===============================================================================
    /// <summary>
    /// IR Spectra Waveform axd file format
    /// </summary>
    [XmlRoot(ElementName = "IRSpectraWaveform", Namespace = "www.vendor.example", IsNullable = false)]
    public class IRSpectraWaveform
    {
        [XmlAttribute]
        public string Name;
        [XmlAttribute]
        public string DataChannel;
        /// <summary>
        /// Backing store for Cursors; the setter below replaces it outright, so it can become null.
        /// </summary>
        protected AXDCollection<Cursor> m_cursors = new AXDCollection<Cursor>();

        [XmlElement("WaveformView")]
        public WaveformView View { get; set; }

        [XmlIgnore]
        public double[] Samples { get; set; }

        /// <summary>
        /// Obsolete. Use Samples (capital S) instead. Lingering around in order to continue to deserialize old AXD files.
        /// </summary>
        [XmlElement("Samples")]
        public double[] SampleLegacy { get { return null; } set { if (value != null) Samples = value; } }
        /// <summary>
        /// Obsolete. Lingering around in order to continue to deserialize old files.
        /// </summary>
        [XmlIgnore]
        public bool SampleLegacySpecified { get { return false; } }

        /// <summary>
        /// Read-only legacy input: CSV text from older files is parsed into Samples, while the null
        /// getter and false Specified flag keep it from being written. The plain double list under
        /// Samples is handled the same way by SampleLegacy.
        /// </summary>
        [XmlElement("SampleCSV")]
        public string SampleCSV { get { return null; } set { if (!string.IsNullOrWhiteSpace(value)) Samples = Data.CSVToDouble(value); } }
        /// <summary>
        /// Obsolete. Lingering around in order to continue to deserialize old files.
        /// </summary>
        [XmlIgnore]
        public bool SampleCSVSpecified { get { return false; } }

        /// <summary>
        /// Current storage form of Samples; blank text leaves Samples untouched.
        /// </summary>
        [XmlElement("SampleBase64")]
        public string SampleBase64 { get { return Data.SamplesToBase64(Samples); } set { if (!string.IsNullOrWhiteSpace(value)) Samples = Data.Base64ToSamples(value); } }

        [XmlElement("Start")]
        public double Start { get; set; }
        /// <summary>
        /// When built from a plot, this holds the reciprocal of the plot's sample increment, not
        /// the increment itself.
        /// </summary>
        [XmlElement("Resolution")]
        public double Resolution { get; set; }
        [XmlAttribute]
        public bool Visible = true;
        [XmlAttribute]
        public string ID = "";

        [XmlElement("Cursors")]
        public AXDCollection<Cursor> Cursors
        {
            get { return m_cursors; }
            set { m_cursors = value; }
        }

        public IRSpectraWaveform() { }

        public IRSpectraWaveform(WaveformPlot waveform, string name, bool visible)
        {
            Name = name;
            Visible = visible;
            // Only a string Tag names the data channel; any other Tag gives an empty name.
            DataChannel = (waveform.Tag is string) ? (string)waveform.Tag : "";
            Samples = waveform.GetYData();
            Start = waveform.DefaultStart;
            // An increment of 0.5 gives a Resolution of 2; an increment of 0 gives positive
            // infinity under floating-point division rather than an exception.
            Resolution = 1.0 / waveform.DefaultIncrement;

            WaveformView view = new WaveformView();
            // Style values are copied one by one; if any read throws, the ones already copied stay
            // set, the rest stay as the fresh WaveformView left them, and the view is still
            // attached.
            try
            {
                view.Color = waveform.LineColor.Name;
                view.Style = waveform.LineStyle.Name;
                view.Width = waveform.LineWidth;
                view.PointColor = waveform.PointColor.Name;
                view.PointStyle = waveform.PointStyle.Name;
                view.PointWidth = waveform.PointSize.Width;
                view.PointHeight = waveform.PointSize.Height;
            }
            catch { }
            View = view;
        }
    }

    //===============================================================================
    /// <summary>
    /// Derived class to contain information about the derivation of resulting data from the source channel
    /// </summary>
    [XmlRoot(ElementName = "SNOMSpectraWaveform", Namespace = "www.vendor.example", IsNullable = false)]
    public class SNOMSpectraWaveform : IRSpectraWaveform
    {
        [XmlElement("SourceChannel")]
        public string SourceDataSignal;

        public enum DerivedType { Unknown, Amplitude, Phase, Magnitude };

        /// <summary>
        /// Serialized under DerivedType as the member name, such as Amplitude.
        /// </summary>
        [XmlElement("DerivedType")]
        public DerivedType PlotType;

        public SNOMSpectraWaveform() { }
        /// <summary>
        /// Leaves SourceDataSignal null and PlotType at Unknown, the enum's first and default
        /// value.
        /// </summary>
        public SNOMSpectraWaveform(WaveformPlot waveform, string name, bool visible)
            : base(waveform, name, visible)
        {
        }
    }

    //===============================================================================
    /// <summary>
    /// Defines the Spectrum view params to be stored
    /// </summary>
    [XmlRoot("SpectraView")]
    public class AXDSNOMSpectraViewParams
    {
        /// <summary>
        /// Both values survive reading a file that lacks them, since the initializers run first.
        /// </summary>
        [XmlElement("Style")]
        public int SpectrumStyle = 0;

        [XmlElement("ShowRaw")]
        public bool ShowRawSpectra = false;
    }

    //===============================================================================
    /// <summary>
    /// Spectra channel view XML serialization container.
    /// </summary>
    [XmlRoot(ElementName = "IRSpectraChannelView", Namespace = "www.vendor.example", IsNullable = true)]
    public class IRSpectraChannelView
    {
        public bool Visible;
        public string DataType = string.Empty;
        public string Label = string.Empty;
        /// <summary>
        /// The serialized form of Color. The default is Color.Black.ToString(), the text "Color
        /// [Black]", which differs from the plain names and hex codes the Color setter writes.
        /// </summary>
        [XmlElement("Color")]
        public string ColorAsString = Color.Black.ToString();

        public IRSpectraChannelView() { }

        public IRSpectraChannelView(string dataType)
        {
            DataType = dataType;
        }

        public IRSpectraChannelView(string dataType, string label, Color color, bool visible)
        {
            DataType = dataType;
            Label = label;
            Color = color;
            Visible = visible;
        }

        /// <summary>
        ///To XML Color property
        /// </summary>
        [XmlIgnore]
        public Color Color
        {
            get
            {
                // Parsing of the stored text is left entirely to DataChannel.ColorFromString.
                return Lorvovia.Data.DataChannel.ColorFromString(ColorAsString);
            }
            set
            {
                try
                {
                    // Known colors keep their name, so Color.Red is stored as "Red"; other colors
                    // become HTML hex, so Color.FromArgb(16, 32, 48) becomes "#102030" and any
                    // alpha is dropped.
                    if (value.IsKnownColor)
                    {
                        ColorAsString = value.Name;
                    }
                    else
                    {
                        ColorAsString = ColorTranslator.ToHtml(value);
                    }
                }
                catch
                {
                    // Any failure during conversion stores Black instead of leaving the previous
                    // value.
                    ColorAsString = "Black";
                }
            }
        }
    }
}
