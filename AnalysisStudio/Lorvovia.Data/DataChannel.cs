/*
 * Describes one data signal: a DataSignal name whose prefix marks its source (a plain name for
 * Lorvovia, or "//ZI/", "//DAQmx/" or "//Func/"), its display settings, a linear scale and offset,
 * and optional correction flags stored as strings. Read-only properties classify the signal by
 * source and by kind (amplitude, phase, frequency, lock-in) from that name, and CreateChannel
 * turns it into the matching runtime object. Static helpers pick distinct, compound and root
 * channels out of a collection and parse or derive colors. Copy and Equals both cover every
 * serialized field, so a new field must be added to them and to GetHashCode.
 */
using Lorvovia.Config.Legacy;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Drawing;
using Lorvovia.Plot2D;
using System;
using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.Zurich;
using AnalysisStudio;
using System.Linq;

namespace Lorvovia.Data
{
    public class DataChannel : ICloneable, IEquatable<DataChannel>
    {
        /// <summary>
        /// Any DataSignal starting with this prefix is external; every other name counts as a
        /// Lorvovia signal.
        /// </summary>
        public static readonly string ExternalSourcePrefix = "//";
        public static readonly string DAQmxPrefix = "//DAQmx/";
        public static readonly string ZIPrefix = "//ZI/";
        public static readonly string CompoundPrefix = "//Func/";

        /// <summary>
        /// Shared instance returned by ConfigFileDataChannels.GetChannel for blank or disabled
        /// names; its fields are public and mutable, so changing them changes it for every holder.
        /// </summary>
        public static readonly DataChannel DisabledChannel = new DataChannel("Disabled", "Disabled", string.Empty, 1, 0, 1, 0);

        public enum SourceType
        {
            None,
            Lorvovia,
            DAQmx,
            ZI,
            Compound
        }

        public const string UnknownDataSignal = "Unknown data signal";
        public const string DisabledDataSignal = "Disabled";

        public const string UnitsNotAvailable = "N/A";

        /// <summary>
        /// Defaulting to "Disabled" makes a channel built with the parameterless constructor report
        /// IsDisabled until a signal is assigned.
        /// </summary>
        public string DataSignal = DisabledDataSignal;

        public string Label = UnknownDataSignal;

        public string Units = UnitsNotAvailable;

        public double Scale = 1;

        public double Offset;

        public double Sensitivity = 1;

        public double SensitivityOffset;

        public int DisplaySigDigits = 2;

        public string Color = "Black";

        public LineType LineType;

        public bool DoScaleByBackground = true;
        
        public bool HighPower4X;

        /// <summary>
        /// The four correction fields are serialized as strings and read through the nullable
        /// Correct* properties; a blank string means unset, not false.
        /// </summary>
        [XmlElement("correctBackground")]
        public string strCorrectBackground;

        [XmlElement("correctBaseline")]
        public string strCorrectBaseline;

        [XmlElement("correctPower")]
        public string strCorrectPower;

        [XmlElement("correctGain")]
        public string strCorrectGain;

        [XmlIgnore]
        public bool Enabled { get { return !IsDisabled; } }

        /// <summary>
        /// Exact, case-sensitive match, unlike GetChannel, so a lower-case "disabled" is not
        /// IsDisabled here.
        /// </summary>
        [XmlIgnore]
        public bool IsDisabled { get { return DisabledDataSignal == DataSignal; } }
        
        [XmlIgnore]
        public bool IsAmplitudeChannel
        {
            get
            {
                // Lorvovia names match by substring, so any name containing "amp", such as
                // "ampinst1", counts; ZI names need a demodulator path ending in "/r", e.g.
                // "//ZI/a/demods/0/r"; compound channels defer to CompoundChannel.
                string name = DataSignal.ToLowerInvariant();
                if (IsLorvovia && name.Contains("amp"))
                    return true;
                if (IsZI && name.Contains("/demods/") && name.EndsWith("/r"))
                    return true;
                if (IsCompound)
                    return new CompoundChannel(this).IsAmplitudeChannel;
                return false;
            }
        }

        [XmlIgnore]
        public bool IsPhaseChannel
        {
            get
            {
                // Same scheme as IsAmplitudeChannel with "phase" and "/theta", but compound
                // channels are never reported as phase channels.
                string name = DataSignal.ToLowerInvariant();
                if (IsLorvovia && name.Contains("phase"))
                    return true;
                if (IsZI && name.Contains("/demods/") && name.EndsWith("/theta"))
                    return true;
                return false;
            }
        }

        [XmlIgnore]
        public bool IsLorvoviaLockin1Channel
        {
            get
            {
                // Exact match against the fixed first lock-in names after lower-casing, so "X1"
                // matches but "x1_16" does not.
                string name = DataSignal.ToLower();
                return !string.IsNullOrWhiteSpace(name) && (name.Equals("amplitude1") || name.Equals("ampinst1") || name.Equals("phase1") || name.Equals("x1") || name.Equals("y1") || name.Equals("x1_32") || name.Equals("y1_32"));
            }
        }

        [XmlIgnore]
        public bool IsLorvoviaLockin2Channel
        {
            get
            {
                string name = DataSignal.ToLower();
                return !string.IsNullOrWhiteSpace(name) && (name.Equals("amplitude2") || name.Equals("ampinst2") || name.Equals("phase2") || name.Equals("x2") || name.Equals("y2") || name.Equals("x2_32") || name.Equals("y2_32"));
            }
        }

        [XmlIgnore]
        public bool IsLorvoviaLockinChannel { get { return IsLorvoviaLockin1Channel || IsLorvoviaLockin2Channel; } }

        /// <summary>
        /// Every ZI signal counts as a lock-in channel, whatever its path.
        /// </summary>
        [XmlIgnore]
        public bool IsLockinChannel { get { return IsZI || IsLorvoviaLockinChannel; } }

        [XmlIgnore]
        public bool IsFrequencyChannel
        {
            get
            {
                // Any name containing "freq" in any case is a frequency channel, e.g. "RingFreq";
                // the two ring amplitude names are excluded even though they contain it.
                if (DataSignal.ToLower().Contains("freq"))
                {
                    if (string.Equals(DataSignal, "RingFreqAmp", StringComparison.InvariantCultureIgnoreCase))
                        return false;
                    if (string.Equals(DataSignal, "RingFreqRMSAmp", StringComparison.InvariantCultureIgnoreCase))
                        return false;
                    return true;
                }
                return false;
            }
        }
        
        [XmlIgnore]
        public bool IsZI { get { return DataSignal.StartsWith(ZIPrefix, true, System.Globalization.CultureInfo.InvariantCulture); } }
        
        [XmlIgnore]
        public bool IsDAQmx { get { return DataSignal.StartsWith(DAQmxPrefix, true, System.Globalization.CultureInfo.InvariantCulture); } }
        
        /// <summary>
        /// Defined by the absence of "//", so a name with an unrecognised external prefix is not
        /// Lorvovia and matches no other source either.
        /// </summary>
        [XmlIgnore]
        public bool IsLorvovia { get { return !DataSignal.StartsWith(ExternalSourcePrefix); } }
        
        [XmlIgnore]
        public bool IsCompound { get { return DataSignal.StartsWith(CompoundPrefix, true, System.Globalization.CultureInfo.InvariantCulture); } }

        [XmlIgnore]
        public SourceType Source
        {
            get
            {
                // IsLorvovia is tested first because the other three sources all share the "//"
                // prefix; a "//" name matching none of the known prefixes throws, and None is
                // never returned.
                if (IsLorvovia)
                    return SourceType.Lorvovia;
                if (IsZI)
                    return SourceType.ZI;
                if (IsDAQmx)
                    return SourceType.DAQmx;
                if (IsCompound)
                    return SourceType.Compound;
                throw new Exception("Invalid data channel.");
            }
        }

        /// <summary>
        /// Metric, Prefix and DataUnits reparse Units on every call, so they follow later edits to
        /// Units.
        /// </summary>
        [XmlIgnore]
        public Lorvovia.Metric.Metric Metric { get { return DataUnit.GetMetric(Units); } }

        [XmlIgnore]
        public Prefix Prefix { get { return DataUnit.GetPrefix(Units); } }

        [XmlIgnore]
        public DataUnit DataUnits { get { return new DataUnit(Units); } }

        [XmlIgnore]
        public Color LineColor { get { return ColorFromString(Color); } }

        [XmlIgnore]
        public bool? CorrectBackground { get { return string.IsNullOrWhiteSpace(strCorrectBackground) ? null : (bool?)ConfigFileDataChannels.ParseEnable(strCorrectBackground); } }

        [XmlIgnore]
        public bool? CorrectPower { get { return string.IsNullOrWhiteSpace(strCorrectPower) ? null : (bool?)ConfigFileDataChannels.ParseEnable(strCorrectPower); } }

        [XmlIgnore]
        public bool? CorrectBaseline { get { return string.IsNullOrWhiteSpace(strCorrectBaseline) ? null : (bool?)ConfigFileDataChannels.ParseEnable(strCorrectBaseline); } }

        [XmlIgnore]
        public bool? CorrectGain { get { return string.IsNullOrWhiteSpace(strCorrectGain) ? null : (bool?)ConfigFileDataChannels.ParseEnable(strCorrectGain); } }

        public DataChannel() { }

        public DataChannel(string DataSignal) : this()
        {
            this.DataSignal = DataSignal;
        }

        public DataChannel(string DataSignal, string Label) : this()
        {
            this.DataSignal = DataSignal;
            this.Label = Label;
        }

        public DataChannel(DataChannel src) : this() { Copy(src); }

        public DataChannel(AFMChannel src) : this()
        {
            this.DataSignal = src.DataSignal;
            this.Label = src.Label;
            // Units are built by concatenation, e.g. "n" and "m" give "nm"; the AFM sensitivity
            // and its offset become Scale and Offset, while Sensitivity and the remaining fields
            // keep their defaults.
            this.Units = src.UnitPrefix + src.Units;
            this.Scale = src.Sensitivity;
            this.Offset = src.SensitivityOffset;
            this.DisplaySigDigits = src.DisplaySigDigits;
            this.Color = src.Color;
        }

        public DataChannel(Channel src) : this()
        {
            this.DataSignal = src.DataSignal;
            this.Label = src.Label;
            this.Units = src.Units;
            this.Scale = src.Scale;
            this.Offset = src.Offset;
            this.Sensitivity = src.Sensitivity;
            this.SensitivityOffset = src.SensitivityOffset;
            this.HighPower4X = src.HighPower4X;
            // DisplaySigDigits is not taken from the source; converted channels always get 3.
            this.DisplaySigDigits = 3;
            this.Color = src.Color;
            this.LineType = (LineType)src.LineType;
            this.DoScaleByBackground = src.DoScaleByBackground;
        }

        //for make ref channels from color line json
        public DataChannel(string DataSignal, string Label, string Units, double Scale = 1, double Offset = 0, double Sensitivity = 1, double SensitivityOffset = 0,
            int DisplaySigDigits = 2, string Color = "Black", LineType LineType = LineType.LINE, bool HighPower4X = false, bool DoScaleByBackground = true) : this()
        {
            this.DataSignal = DataSignal;
            this.Label = Label;
            this.Units = Units;
            this.Scale = Scale;
            this.Offset = Offset;
            this.Sensitivity = Sensitivity;
            this.SensitivityOffset = SensitivityOffset;
            this.DisplaySigDigits = DisplaySigDigits;
            this.Color = Color;
            this.LineType = LineType;
            this.HighPower4X = HighPower4X;
            this.DoScaleByBackground = DoScaleByBackground;
        }

        /// <summary>
        /// Forward and inverse undo each other: with Scale 2 and Offset 1, 3 maps to 7 and 7 maps
        /// back to (7 - 1) / 2 = 3. A Scale of 0 makes the inverse divide by zero, giving an
        /// infinity or NaN rather than an exception.
        /// </summary>
        public double ScaleAndOffset(double value) { return value * Scale + Offset; }
        /// <summary>
        /// Applies scale and offset first, then hands the result to DataValue.Convert with
        /// outPrefix and the channel's own Prefix.
        /// </summary>
        public double ScaleAndOffset(double value, Prefix outPrefix) { return DataValue.Convert(value * Scale + Offset, outPrefix, Prefix); }

        public double InverseScaleAndOffset(double value) { return (value - Offset) / Scale; }
        /// <summary>
        /// Converts before removing offset and scale, passing the two prefixes to DataValue.Convert
        /// in the opposite order from the forward overload.
        /// </summary>
        public double InverseScaleAndOffset(double value, Prefix inPrefix) { return (DataValue.Convert(value, Prefix, inPrefix) - Offset) / Scale; }

        public object CreateChannel()
        {
            // A Lorvovia channel is its own runtime object, so the same instance comes back, not a
            // copy; DAQmx sources reach the default branch and throw, and an unrecognised prefix
            // already throws inside Source.
            switch (Source)
            {
                case SourceType.Lorvovia: return this;
                case SourceType.Compound: return new CompoundChannel(this);
                case SourceType.None: return null;
                case SourceType.ZI: return new ZIChannel(this);
                default: throw new Exception("Invalid channel source.");

            }
        }

        public DataValue CreateDataValue()
        {
            // With Units "nm" the string is "0 nm"; the value has no lower or upper bound.
            string strValue = string.Format("0 {0}", Units);
            return new DataValue(strValue, double.NegativeInfinity, double.PositiveInfinity) { SignificantDigits = this.DisplaySigDigits };
        }

        public static Color ColorFromString(string strColor)
        {
            try
            {
                // Color.FromName returns a color even for unknown names, so only IsKnownColor
                // shows the name was recognised; otherwise the string is tried as hex, and
                // anything else, null included, ends as Black.
                Color c = System.Drawing.Color.FromName(strColor);
                if (c.IsKnownColor)
                    return c;
            }
            catch { }
            try
            {
                if (IsValidHexColor(strColor))
                    return HexStringToColor(strColor);
            }
            catch { }
            return System.Drawing.Color.Black;
        }

        public static bool IsValidHexColor(string hex)
        {
            // Every '#' is removed, not only a leading one, and case is ignored; only 6 or 8 hex
            // digits pass, so "#abc" is rejected. A null argument throws.
            hex = hex.Trim().Replace("#", string.Empty).ToLowerInvariant();
            switch (hex.Length)
            {
                //RGB or RGBA
                case 6: case 8:
                    string allowedChars = "0123456789abcdef";
                    foreach (char c in hex)
                        if (allowedChars.IndexOf(c) < 0)
                            return false;
                    return true;
                default:
                    return false;
            }
        }

        public static Color HexStringToColor(string hex)
        {
            if (!IsValidHexColor(hex))
                throw new ArgumentException(string.Format("'{0}' is not a valid hexadecimal color code.", hex));

            hex = hex.Trim().Replace("#", string.Empty).ToLowerInvariant();

            switch (hex.Length)
            {
                //RGB
                case 6:
                    // Six digits get an opaque alpha of ff prepended: "#336699" becomes
                    // "ff336699", giving alpha 255, red 51, green 102, blue 153.
                    hex = "ff" + hex;
                    break;
                // RGBA
                case 8:
                    break;
                //unrecognized format
                default:
                    throw new ArgumentException(string.Format("'{0}' is not a valid hexadecimal color code.", hex));
            }

            // Both lengths are read as AARRGGBB, so 8-digit input takes its first two digits as
            // alpha.
            int alpha = Convert.ToInt32(hex.Substring(0, 2), 16);
            int red = Convert.ToInt32(hex.Substring(2, 2), 16);
            int green = Convert.ToInt32(hex.Substring(4, 2), 16);
            int blue = Convert.ToInt32(hex.Substring(6, 2), 16);
            return System.Drawing.Color.FromArgb(alpha, red, green , blue);
        }

        public string GetLabel(bool bUnits = true)
        {
            try
            {
                string label = Label;
                // With Label "Height" and Units "nm" the result is "Height (nm)".
                if (bUnits)
                    label += " (" + Units + ")";
                return label;
            }
            catch { }
            return DataSignal;
        }

        public static IEnumerable<DataChannel> CompoundChannels(IEnumerable<DataChannel> srcChannels)
        {
            // Keeps only "//Func/" channels, one per signal name.
            return Distinct(srcChannels.Where(ch => ch.IsCompound));
        }

        private static IEnumerable<DataChannel> RootChannels(IEnumerable<CompoundChannel> compChans)
        {
            // Flattens the root components of every compound channel and removes repeated names.
            return Distinct(compChans.SelectMany(ch => ch.RootComponentDataChannels));
        }

        /// <summary>
        /// Returns only the root data channels from the <paramref name="srcChannels"/> collection.
        /// </summary>
        /// <param name="srcChannels">IEnumerable<DataChannel> - collection that is queried for root channels</param>
        /// <returns>IEnumerable<DataChannel> - collection of root channels to <paramref name="srcChannels"/></returns>
        public static IEnumerable<DataChannel> RootChannels(IEnumerable<DataChannel> srcChannels)
        {
            // Non-compound channels come first, then the roots of each distinct compound channel;
            // the outer Distinct keeps the first of any repeated name, so a directly listed
            // channel wins over an equal-named root. The Cast relies on CreateChannel returning a
            // CompoundChannel for compound sources, and evaluation is deferred, so CompoundChannel
            // objects are rebuilt each time the result is enumerated.
            return Distinct(srcChannels.Where(ch => !ch.IsCompound).Concat(RootChannels(Distinct(srcChannels.Where(ch => ch.IsCompound)).Select(ch => ch.CreateChannel()).Cast<CompoundChannel>())));
        }

        public static IEnumerable<DataChannel> LorvoviaSourceChannels(IEnumerable<DataChannel> srcChannels)
        {
            // Filters the flattened roots, so signals reached only through compound channels are
            // included.
            return RootChannels(srcChannels).Where(ch => ch.IsLorvovia);
        }

        public static IEnumerable<DataChannel> ZISourceChannels(IEnumerable<DataChannel> srcChannels)
        {
            return RootChannels(srcChannels).Where(ch => ch.IsZI);
        }

        /// <summary>
        /// Returns a collection of <see cref="Lorvovia.Data.DataChannel"/> with no duplicate channel names from <paramref name="srcChannels"/>. 
        /// If there are duplicate channel names in <paramref name="srcChannels"/> only the first occurence of each channed name is used in the output collection.
        /// </summary>
        /// <param name="srcChannels"></param>
        /// <returns></returns>
        public static IEnumerable<DataChannel> Distinct(IEnumerable<DataChannel> srcChannels)
        {
            // GroupBy keeps groups in order of first appearance and items in source order, so
            // First returns the earliest channel for each name compared after invariant
            // lower-casing; a null DataSignal throws.
            return srcChannels.GroupBy(ch => ch.DataSignal.ToLowerInvariant()).Select(i => i.First());
        }

        public static Color GetAltColor(Color inColor)
        {
            // Inverts red, green and blue and keeps alpha; a result above 225 in all three
            // channels is capped at grey 225, so black (0,0,0) gives (225,225,225) while (0,0,128)
            // gives (255,255,127).
            Color outColor = System.Drawing.Color.FromArgb(inColor.A, (255 - inColor.R), (255 - inColor.G), (255 - inColor.B));
            if ((outColor.R > 225) && (outColor.G > 225) && (outColor.B > 225))
                return System.Drawing.Color.FromArgb(inColor.A, 225, 225, 225);
            return outColor;
        }

        public static Color Lighten(Color inColor, double factor)
        {
            double maxChannel = 220.999;
            // Each channel is floored at 10 before scaling so black can still lighten: factor 2
            // turns (0,0,0) into (20,20,20).
            double R = factor * Math.Max(10, (int)inColor.R);
            double G = factor * Math.Max(10, (int)inColor.G);
            double B = factor * Math.Max(10, (int)inColor.B);
            double I = Math.Max(R, Math.Max(G, B));
            // If the brightest scaled channel stays within the cap, the scaled values are used as
            // they are, truncated to integers.
            if (I <= maxChannel)
                return System.Drawing.Color.FromArgb(inColor.A, (int)R, (int)G, (int)B);
            double T = R + G + B;
            // A total at or above three times the cap cannot fit under it, so the result is flat
            // grey 220.
            if (T >= 3 * maxChannel)
                return System.Drawing.Color.FromArgb(inColor.A, (int)maxChannel, (int)maxChannel, (int)maxChannel);
            // Otherwise the color is blended toward grey, with Q and C chosen so the brightest
            // channel lands on the cap while R + G + B is kept. Example: (200,100,50) with factor
            // 1.5 scales to (300,150,75), T = 525, Q ≈ 0.368, C ≈ 110.6, giving (220,165,138)
            // after truncation.
            double Q = (3 * maxChannel - T) / (3 * I - T);
            double C = maxChannel - Q * I;
            return System.Drawing.Color.FromArgb(inColor.A, (int)(C + Q * R), (int)(C + Q * G), (int)(C + Q * B));
        }

        #region ICloneable, IEquatable

        /// <summary>
        /// Provides deep copy ICloneable for the class.
        /// </summary>
        /// <returns>A reference to a clone/copy of the object on which the method is called.</returns>
        public object Clone() { return new DataChannel(this); }

        /// <summary>
        /// Copies the contents of one instance to another. 
        /// </summary>
        /// <param name="src">The source to be copied.</param>
        public void Copy(DataChannel src)
        {
            // Every field is a string, number, bool or enum, so the copy shares nothing mutable
            // with src.
            DataSignal = src.DataSignal;
            Label = src.Label;
            Units = src.Units;
            Scale = src.Scale;
            Offset = src.Offset;
            Sensitivity = src.Sensitivity;
            SensitivityOffset = src.SensitivityOffset;
            DisplaySigDigits = src.DisplaySigDigits;
            Color = src.Color;
            LineType = src.LineType;
            HighPower4X = src.HighPower4X;
            DoScaleByBackground = src.DoScaleByBackground;
            strCorrectBackground = src.strCorrectBackground;
            strCorrectBaseline = src.strCorrectBaseline;
            strCorrectPower = src.strCorrectPower;
            strCorrectGain = src.strCorrectGain;
        }

        public bool Equals(DataChannel obj)
        {
            if (obj == null) return false;
            else if (ReferenceEquals(this, obj)) return true;
            else
            {
                // DataSignal is compared ignoring case, as GetChannel does by default, while every
                // other string must match exactly; doubles use Equals, so two NaN values compare
                // equal.
                return
                        string.Equals(DataSignal, obj.DataSignal, StringComparison.InvariantCultureIgnoreCase)
                    && string.Equals(Label, obj.Label)
                    && string.Equals(Units, obj.Units)
                    && Scale.Equals(obj.Scale)
                    && Offset.Equals(obj.Offset)
                    && Sensitivity.Equals(obj.Sensitivity)
                    && SensitivityOffset.Equals(obj.SensitivityOffset)
                    && DisplaySigDigits.Equals(obj.DisplaySigDigits)
                    && string.Equals(Color, obj.Color)
                    && LineType.Equals(obj.LineType)
                    && HighPower4X.Equals(obj.HighPower4X)
                    && DoScaleByBackground.Equals(obj.DoScaleByBackground)
                    && string.Equals(strCorrectBackground, obj.strCorrectBackground)
                    && string.Equals(strCorrectBaseline, obj.strCorrectBaseline)
                    && string.Equals(strCorrectPower, obj.strCorrectPower)
                    && string.Equals(strCorrectGain, obj.strCorrectGain);
            }
        }

        public override string ToString()
        {
            // A blank label falls back to the signal name.
            if (!string.IsNullOrWhiteSpace(Label))
                return Label;
            return DataSignal;
        }

        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Each field is XOR-ed in and the result multiplied by the same constant; overflow
                // wraps inside unchecked.
                int hash = (int)0x811C9DC5 * 16777619;
                // DataSignal uses the same case-insensitive comparer as Equals, so channels
                // differing only in signal casing hash alike; the other strings use the
                // case-sensitive hash to match their exact comparison.
                hash = (hash ^ StringComparer.InvariantCultureIgnoreCase.GetHashCode(DataSignal ?? string.Empty)) * 16777619;
                hash = (hash ^ (Label ?? string.Empty).GetHashCode()) * 16777619;
                hash = (hash ^ (Units ?? string.Empty).GetHashCode()) * 16777619;
                hash = (hash ^ Scale.GetHashCode()) * 16777619;
                hash = (hash ^ Offset.GetHashCode()) * 16777619;
                hash = (hash ^ Sensitivity.GetHashCode()) * 16777619;
                hash = (hash ^ SensitivityOffset.GetHashCode()) * 16777619;
                hash = (hash ^ DisplaySigDigits.GetHashCode()) * 16777619;
                hash = (hash ^ (Color ?? string.Empty).GetHashCode()) * 16777619;
                hash = (hash ^ LineType.GetHashCode()) * 16777619;
                hash = (hash ^ HighPower4X.GetHashCode()) * 16777619;
                hash = (hash ^ (strCorrectBackground ?? string.Empty).GetHashCode()) * 16777619;
                hash = (hash ^ (strCorrectBaseline ?? string.Empty).GetHashCode()) * 16777619;
                hash = (hash ^ (strCorrectPower ?? string.Empty).GetHashCode()) * 16777619;
                hash = hash ^ (strCorrectGain ?? string.Empty).GetHashCode();
                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            // A non-DataChannel argument becomes null through as and so compares unequal.
            return Equals(obj as DataChannel);
        }
#endregion ICloneable, IEquatable
    }
}
