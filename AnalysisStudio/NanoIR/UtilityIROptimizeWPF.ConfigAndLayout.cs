/*
 * Holds the saved settings for the IR optimize window and builds that window's controls in code.
 * OptimizeConfig and FocusCaptureConfig are XML-serialized and keep several values as text. Typed
 * properties parse that text on read through DataValue or int parsing, and Equals compares the
 * fields by value. The window part raises property-change notifications on the UI dispatcher and
 * keeps the four channel combo boxes from sharing a channel. It also copies laser-stage and
 * map-cursor changes into bound properties. InitializeComponent runs once: it builds a two-column
 * grid with CreateRow and PlaceInGrid, binds controls to window properties by name and wires the
 * event handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;

using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Logger;
using Lorvovia.Metric;

using Lorvovia.Metric.Wpf;

using Lorvovia.Plot;
using Lorvovia.Plot2D.WPF;

using AnalysisStudio;
using AnalysisStudio.Controls;
using AnalysisStudio.NanoIR;

using Microsoft.Win32;

using NationalInstruments.Analysis.Math;
using DataTextBox = Lorvovia.Metric.Wpf.DataTextBox;

using WinForms = System.Windows.Forms;


namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Interaction logic for UtilityIROptimizeWPF
    /// </summary>
    public partial class UtilityIROptimizeWPF : Window, INotifyPropertyChanged
    {
        #region IR Optimize Wizard
        /// <summary>
        /// Static, so one brush of each colour is created per process and shared by every window
        /// instance.
        /// </summary>
        private static Brush m_greenBackgroundColor = new SolidColorBrush(Color.FromRgb(180, 230, 173));
        private static Brush m_redBackgroundColor = new SolidColorBrush(Color.FromRgb(245, 160, 158));

        /// <summary> Contains all user selectable configurable parameters. </summary>

    }
        /// <summary>
        /// Serializable settings for one optimize session. Field initializers give the defaults for
        /// a freshly constructed or partially deserialized object, and the Set…Defaults methods
        /// overwrite most fields at once. Equals compares every persisted field so two
        /// configurations can be checked for differences.
        /// </summary>
        public class OptimizeConfig : IEquatable<OptimizeConfig>
        {
            /// <summary>
            /// Zoom starts at 0 and is reset to 0 by each defaults method.
            /// </summary>
            [System.Xml.Serialization.XmlElement("Zoom")]
            public double Zoom = 0;
            [System.Xml.Serialization.XmlElement("SteeringSet")]
            public string SteeringSet = "M20/M30";
            [System.Xml.Serialization.XmlElement("PointsPerLine")]
            public int PointsPerLine = 11;
            [System.Xml.Serialization.XmlElement("Interpolation")]
            public bool Interpolation = true;
            [System.Xml.Serialization.XmlElement("KeepLaserOn")]
            public bool KeepLaserOn;
            [System.Xml.Serialization.XmlElement("Palette")]
            public string Palette = "Rainbow";
            [System.Xml.Serialization.XmlElement("Pattern")]
            public string Pattern = NanoIR.Pattern.Serpentine.ToString();
            /// <summary>
            /// Null until a defaults method or the XML deserializer fills it; ArraysEqual treats
            /// two null arrays as equal and a null and non-null array as different.
            /// </summary>
            [System.Xml.Serialization.XmlArray("Channels")]
            [System.Xml.Serialization.XmlArrayItem(typeof(string), ElementName = "Channel")]
            public string[] channels;
            /// <summary>
            /// Defaults to the disabled channel's signal name; the defaults methods replace it with
            /// the first entry of channels.
            /// </summary>
            [System.Xml.Serialization.XmlElement("SelectedChannel")]
            public string SelectedChannel = DataChannel.DisabledChannel.DataSignal;
            /// <summary>
            /// Null by default; the defaults methods do not touch it, so it keeps whatever was
            /// loaded or set before.
            /// </summary>
            [System.Xml.Serialization.XmlArray("Thresholds")]
            [System.Xml.Serialization.XmlArrayItem(typeof(ChannelValuePair), ElementName = "Threshold")]
            public ChannelValuePair[] thresholdValues;
            /// <summary>
            /// Also serves as the fallback for TimeConstant when no time-constant text is stored.
            /// </summary>
            [System.Xml.Serialization.XmlElement("SettleTime")]
            public double SettleTime;
            /// <summary>
            /// The time constant is saved as text; the TimeConstant property below is ignored by
            /// XML and converts to and from this string.
            /// </summary>
            [System.Xml.Serialization.XmlElement("TimeConstant")]
            public string strTimeConstant;
            [System.Xml.Serialization.XmlIgnore]
            public double TimeConstant
            {
                // A blank or null string makes the getter return SettleTime, so older files
                // without a TimeConstant element still yield a usable value. For example,
                // SettleTime 0.04 with strTimeConstant null gives 0.04.
                get
                {
                    if (string.IsNullOrWhiteSpace(strTimeConstant))
                    {
                        return SettleTime;
                    }

                    else
                    {
                        // The DataValue is limited to 0 through positive infinity and parses the
                        // stored text into a plain number.
                        DataValue dataValue = new DataValue("0 s", 0, double.PositiveInfinity);
                        dataValue.String = strTimeConstant;
                        return dataValue.Value;
                    }
                }
                // The setter formats the number through a DataValue built from a "0 ms" template
                // and stores the resulting text. The getter can read that text back because it
                // parses with DataValue too.
                set
                {
                    DataValue dataValue = new DataValue("0 ms", 0, double.PositiveInfinity);
                    dataValue.Value = value;
                    strTimeConstant = dataValue.String;
                }
            }
            [System.Xml.Serialization.XmlElement("FocusCapture")]
            public FocusCaptureConfig focusCaptureConfig;

            /// <summary>
            /// Serialized threshold entry that pairs a channel name with its threshold kept as raw
            /// text.
            /// </summary>
            public class ChannelValuePair : IEquatable<ChannelValuePair>
            {
                public string Channel;

                public string Value;

                /// <summary>
                /// Only the typed IEquatable overload is defined.
                /// EqualityComparer&lt;ChannelValuePair&gt;.Default picks it up, so SequenceEqual
                /// in ArraysEqual compares thresholds by content rather than by reference.
                /// </summary>
                public bool Equals(ChannelValuePair obj)
                {
                    if (obj == null)
                    {
                        return false;
                    }

                    if (ReferenceEquals(this, obj))
                    {
                        return true;
                    }

                    // Uses the static string.Equals, so two null channels or two null values count
                    // as equal, and the comparison is ordinal and case-sensitive.
                    return string.Equals(Channel, obj.Channel) && string.Equals(Value, obj.Value);
                }
            }

            /// <summary>
            /// Reference check first, so the same array or two nulls return true. A single null
            /// returns false. Otherwise the arrays must match element by element in the same order,
            /// so {"a","b"} and {"b","a"} differ.
            /// </summary>
            private static bool ArraysEqual<T>(T[] first, T[] second)
            {
                if (ReferenceEquals(first, second))
                {
                    return true;
                }

                if (first == null || second == null)
                {
                    return false;
                }

                return first.SequenceEqual(second);
            }

            /// <summary>
            /// Value comparison of every persisted field. A null argument returns false, and the
            /// same instance returns true without comparing fields.
            /// </summary>
            public bool Equals(OptimizeConfig obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (ReferenceEquals(this, obj))
                {
                    return true;
                }

                // Time constants are compared as raw text, not as parsed numbers, so different
                // strings for the same duration count as a difference. The focus-capture settings
                // go through the null-tolerant static helper.
                return this.Zoom.Equals(obj.Zoom) &&
                    this.SteeringSet.Equals(obj.SteeringSet) &&
                    this.PointsPerLine.Equals(obj.PointsPerLine) &&
                    this.Interpolation.Equals(obj.Interpolation) &&
                    this.KeepLaserOn.Equals(obj.KeepLaserOn) &&
                    this.Palette.Equals(obj.Palette) &&
                    this.Pattern.Equals(obj.Pattern) &&
                    this.SelectedChannel.Equals(obj.SelectedChannel) &&
                    ArraysEqual(this.channels, obj.channels) &&
                    ArraysEqual(this.thresholdValues, obj.thresholdValues) &&
                    this.SettleTime.Equals(obj.SettleTime) &&
                    string.Equals(this.strTimeConstant, obj.strTimeConstant) &&
                    FocusCaptureConfig.Equals(this.focusCaptureConfig, obj.focusCaptureConfig);
            }

            /// <summary>
            /// Fills the fields for SNOM use. thresholdValues, strTimeConstant and
            /// focusCaptureConfig are not assigned and keep their current values.
            /// </summary>
            public void SetSNOMDefaults()
            {
                //
                // Reset the settings to the defaults
                //
                this.Zoom = 0;
                // Unlike the AFM-IR defaults, the SNOM profile uses this steering set and keeps
                // the laser on.
                this.SteeringSet = "OAPX/Y";
                this.PointsPerLine = 11;
                this.Interpolation = true;
                this.KeepLaserOn = true;
                this.Palette = "HotYellow";
                this.Pattern = NanoIR.Pattern.Serpentine.ToString();
                this.channels = new string[]{"//ZI/*/DEMODS/1/R", "//ZI/*/DEMODS/0/AUXIN1" };
                // SelectedChannel is taken from the array just assigned, so it always names one of
                // the configured channels.
                this.SelectedChannel = channels[0];
                this.SettleTime = 0.04;
            }

            /// <summary>
            /// First writes a common AFM-IR profile, including a fresh focus-capture configuration,
            /// then lets the hardware system type in the global hardware config override some of
            /// those fields.
            /// </summary>
            public void SetAFMIRDefaults()
            {
                //
                // Reset the settings to the defaults
                //
                this.Zoom = 0;
                this.SteeringSet = "M20/M30";
                this.PointsPerLine = 11;
                this.Interpolation = true;
                this.KeepLaserOn = false;
                this.Palette = "HotYellow";
                this.Pattern = NanoIR.Pattern.Serpentine.ToString();
                this.channels = new string[] { nameof(UtilityIROptimizeWPF.OptimizeChannel.FFT_Magnitude), "amplitude2" };
                this.SelectedChannel = channels[0];
                this.SettleTime = 0.04;
                // Focus settings are stored as text, which FocusCaptureConfig parses on read:
                // Count becomes 15, the range runs 0 pt to 100 pt and auto-center is off.
                this.focusCaptureConfig = new FocusCaptureConfig()
                {
                    strCount = "15",
                    strFocusStart = "0 pt",
                    strFocusEnd = "100 pt",
                    strUseAutoCenter = "false",
                };

                // System types not listed below keep the common profile written above unchanged.
                switch (Lorvovia.Config.ConfigFile<ConfigFileHardware>.Config.System)
                {
                    // NANOIR example: steering set M13/M14, Raster pattern, only the FFT magnitude
                    // channel, settle time 0.01, and SelectedChannel reset to that single channel.
                    case SystemConfig.NANOIR:
                        {
                            this.SteeringSet = "M13/M14";
                            this.Pattern = NanoIR.Pattern.Raster.ToString();
                            this.channels = new string[] { nameof(UtilityIROptimizeWPF.OptimizeChannel.FFT_Magnitude) };
                            this.SelectedChannel = channels[0];
                            this.SettleTime = 0.01;
                            break;
                        }
                    // These three systems share one override that keeps the common channels and
                    // steering set but sets the settle time to zero.
                    case SystemConfig.VISTA_AFMIR:
                    case SystemConfig.FILLMORE:
                    case SystemConfig.DATAPORT_FTIR:
                        {
                            this.SteeringSet = "M20/M30";
                            this.channels = new string[] { nameof(UtilityIROptimizeWPF.OptimizeChannel.FFT_Magnitude), "amplitude2" };
                            this.SelectedChannel = channels[0];
                            this.SettleTime = 0.0;
                            break;
                        }
                }
            }

            /// <summary>
            /// Delegates wholly to SetAFMIRDefaults, so any change there also changes the broadband
            /// FTIR defaults.
            /// </summary>
            public void SetBroadbandFTIRDefaults()
            {
                //
                // Same as AFM-IR settings
                //
                SetAFMIRDefaults();
            }
        }

        // Optimize Utility
        public class FocusCaptureConfig : IEquatable<FocusCaptureConfig>
        {
            /// <summary>
            /// Every focus-capture setting is saved as a string so the XML keeps the text exactly
            /// as entered. The typed, XML-ignored properties below parse it each time they are
            /// read.
            /// </summary>
            [System.Xml.Serialization.XmlElement("Count")]
            public string strCount;

            [System.Xml.Serialization.XmlElement("Start")]
            public string strFocusStart;

            [System.Xml.Serialization.XmlElement("End")]
            public string strFocusEnd;

            [System.Xml.Serialization.XmlElement("AutoCenter")]
            public string strUseAutoCenter;

            [System.Xml.Serialization.XmlIgnore]
            public int Count
            {
                // Reads return a fresh parse of strCount on every access.
                get
                {
                    try
                    {
                        int val = 0;

                        // int.TryParse accepts surrounding whitespace, so " 15" gives 15.
                        if (int.TryParse(strCount, out val))
                        {
                            return val;
                        }
                        else
                        {
                            // Unparsable, empty or null text falls back to 5 instead of failing.
                            // For example, "abc" gives 5.
                            return 5;
                        }
                    }

                    catch (Exception ex)
                    {
                        throw new Exception("Unable to parse focus \'Count\' value.", ex);
                    }
                }
            }

            [System.Xml.Serialization.XmlIgnore]
            public double Start
            {
                get
                {
                    try
                    {
                        // A blank string keeps the DataValue's "0 pt" default. The range is
                        // unbounded in both directions, so negative focus positions are accepted.
                        DataValue dv = new DataValue("0 pt", double.NegativeInfinity, double.PositiveInfinity);

                        if (!string.IsNullOrWhiteSpace(strFocusStart))
                        {
                            dv.String = strFocusStart;
                        }

                        return dv.Value;
                    }

                    catch (Exception ex)
                    {
                        throw new Exception("Unable to parse \'FocusStart\' value.", ex);
                    }
                }
            }

            [System.Xml.Serialization.XmlIgnore]
            public double End
            {
                get
                {
                    try
                    {
                        // Same pattern as Start, but a blank string yields the "100 pt" default
                        // value.
                        DataValue dv = new DataValue("100 pt", double.NegativeInfinity, double.PositiveInfinity);

                        if (!string.IsNullOrWhiteSpace(strFocusEnd))
                        {
                            dv.String = strFocusEnd;
                        }

                        return dv.Value;
                    }

                    catch (Exception ex)
                    {
                        throw new Exception("Unable to parse \'FocusEnd\' value.", ex);
                    }
                }
            }

            [System.Xml.Serialization.XmlIgnore]
            public bool UseAutoCenter
            {
                get
                {
                    try
                    {
                        // A missing or blank entry means auto-center is off.
                        if (string.IsNullOrWhiteSpace(strUseAutoCenter))
                        {
                            return false;
                        }
                        else
                        {
                            // Non-blank text is interpreted by the hardware config's enable
                            // parser; any exception it throws is wrapped in one that names the
                            // setting.
                            return ConfigFileHardware.ParseEnable(strUseAutoCenter);
                        }
                    }

                    catch (Exception ex)
                    {
                        throw new Exception("Unable to parse \'UseAutoCenter\' value.", ex);
                    }
                }
            }

            /// <summary>
            /// Compares parsed values, not the stored strings. A blank strCount and "5" are equal
            /// because both read as 5, and text that fails to parse makes Equals throw.
            /// </summary>
            public bool Equals(FocusCaptureConfig obj)
            {
                if (obj == null) { return false; }
                if (ReferenceEquals(this, obj)) { return true; }

                // Each property is parsed only if the previous one matched, so a Count mismatch
                // returns false before the focus strings are parsed.
                if (this.Count.Equals(obj.Count))
                {
                    if (this.Start.Equals(obj.Start))
                    {
                        if (this.End.Equals(obj.End))
                        {
                            return this.UseAutoCenter.Equals(obj.UseAutoCenter);
                        }
                    }
                }

                return false;
            }

            /// <summary>
            /// Null-tolerant entry point used by OptimizeConfig.Equals. Two nulls are equal, a
            /// single null is not, and otherwise the instance Equals decides.
            /// </summary>
            public static bool Equals(FocusCaptureConfig objA, FocusCaptureConfig objB)
            {
                if (ReferenceEquals(objA, objB)) { return true; }

                if (ReferenceEquals(objA, null) || ReferenceEquals(objB, null))
                { return false; }

                return objA.Equals(objB);
            }
        }
    public partial class UtilityIROptimizeWPF : Window, INotifyPropertyChanged {


        /// <summary> List of colors for the ListView selection window. </summary>
        public class PaletteListView
        {
            /// <summary>
            /// Display name of a palette and the file it is loaded from.
            /// </summary>
            public string Name { get; set; }
            public string FileName { get; set; }
        }

        // Optimize display and data definitions.
        // Includes Name, Index and Channel

        public class OptimizeChannelDefinition
        {
            /// <summary>
            /// Describes one optimize channel: its display name, its enum value and the units used
            /// to show its data.
            /// </summary>
            public OptimizeChannelDefinition(string name, OptimizeChannel channel, Metric metric, Prefix prefix)
            {
                this.Name = name;
                this.Channel = channel;
                this.Metric = metric;
                this.Prefix = prefix;
            }

            /// <summary>
            /// A blank name falls back to the default object text, so a list showing these items
            /// never shows an empty entry.
            /// </summary>
            public override string ToString() => string.IsNullOrWhiteSpace(Name) ? base.ToString() : Name;

            /// <summary> Display-name of the <see cref="DataChannel"/> used in optimization. </summary>
            /// Example "Max", where the value is the max value over the optimize scan range.
            public string Name { get; private set; }

            /// <summary> Selected <see cref="DataChannel"/> for optimization.</summary>
            public OptimizeChannel Channel { get; private set; }

            /// <summary>
            /// The enum's underlying integer, which gives the channel's position in whatever index
            /// space OptimizeChannel uses.
            /// </summary>
            public int Index { get { return (int)Channel; } }

            /// <summary> DataChannel units. </summary>
            public Metric Metric { get; private set; }

            /// <summary> DataChannel units multiplier. </summary>
            public Prefix Prefix { get; private set; }

            /// <summary> DataChannel units and multiplier </summary>
            public DataUnit DataUnits { get { return new DataUnit(Metric, Prefix); } }

            /// <summary> DataChannel units and multiplier. </summary>
            public string Units { get { return DataUnits.ToString(); } }
        }

        /// <summary> List of data channels for the ListView selection window. </summary>
        /// This is used for assinging data channels.
        public partial class ChannelListView
        {
        }
        /// <summary>
        /// Raised for the window's bound properties; the layout below binds controls to those
        /// properties by name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copies the delegate to a local first, so a handler removed between the null check
            // and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                // CheckAccess is true only on the thread that owns the window, where handlers can
                // be called synchronously.
                if (Dispatcher.CheckAccess())
                {
                    // we're on main thread and can call directly
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
                else
                {
                    // From any other thread the notification is queued with BeginInvoke and runs
                    // later on the UI thread, after the caller has already moved on.
                    Dispatcher.BeginInvoke(new Action(() => { handler(this, new PropertyChangedEventArgs(propertyName)); }));
                }
            }
        }

        /// <summary>
        /// Usual backing-field setter for bound properties. CallerMemberName fills in the calling
        /// property's name, so callers pass only the field and the new value.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Uses the default equality comparer, so assigning an equal value changes nothing and
            // raises no notification; the return value tells the caller whether a change happened.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }


        /// <summary>
        /// Stops channel box 1 from selecting a channel already held by box 2, 3 or 4 by resetting
        /// it to the first available entry. That first entry is exempt, so several boxes may hold
        /// it at once.
        /// </summary>
        private void Channel1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (sender is ComboBox)
                {
                    ComboBox comboBox = sender as ComboBox;

                    // Items are compared by reference against the bound selection properties.
                    // Resetting SelectedItem raises this handler again, and the second pass sees
                    // the first entry, which the checks skip, so the reset does not repeat.
                    if (comboBox.SelectedItem == this.Channel2Selection && comboBox.SelectedItem != this.AvailableChannels[0])
                    {
                        comboBox.SelectedItem = this.AvailableChannels[0];
                    }

                    else if (comboBox.SelectedItem == this.Channel3Selection && comboBox.SelectedItem != this.AvailableChannels[0])
                    {
                        comboBox.SelectedItem = this.AvailableChannels[0];
                    }

                    else if (comboBox.SelectedItem == this.Channel4Selection && comboBox.SelectedItem != this.AvailableChannels[0])
                    {
                        comboBox.SelectedItem = this.AvailableChannels[0];
                    }

                    // Called whether or not a reset happened, so whatever depends on the main
                    // channel sees the final selection.
                    MainChannelSelectUpdate();
                }
            }

            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Window");
            }
        }

        /// <summary>
        /// Same duplicate guard as Channel1_SelectionChanged, checked against boxes 1, 3 and 4.
        /// </summary>
        private void Channel2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (sender is ComboBox)
                {
                    ComboBox comboBox = sender as ComboBox;

                    if (comboBox.SelectedItem == this.Channel1Selection && comboBox.SelectedItem != this.AvailableChannels[0])
                    {
                        comboBox.SelectedItem = this.AvailableChannels[0];
                    }

                    else if (comboBox.SelectedItem == this.Channel3Selection && comboBox.SelectedItem != this.AvailableChannels[0])
                    {
                        comboBox.SelectedItem = this.AvailableChannels[0];
                    }

                    else if (comboBox.SelectedItem == this.Channel4Selection && comboBox.SelectedItem != this.AvailableChannels[0])
                    {
                        comboBox.SelectedItem = this.AvailableChannels[0];
                    }

                    MainChannelSelectUpdate();
                }
            }

            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Window");
            }
        }

        /// <summary>
        /// Same duplicate guard, checked against boxes 1, 2 and 4.
        /// </summary>
        private void Channel3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (sender is ComboBox)
                {
                    ComboBox comboBox = sender as ComboBox;

                    if (comboBox.SelectedItem == this.Channel1Selection && comboBox.SelectedItem != this.AvailableChannels[0])
                    {
                        comboBox.SelectedItem = this.AvailableChannels[0];
                    }

                    else if (comboBox.SelectedItem == this.Channel2Selection && comboBox.SelectedItem != this.AvailableChannels[0])
                    {
                        comboBox.SelectedItem = this.AvailableChannels[0];
                    }

                    else if (comboBox.SelectedItem == this.Channel4Selection && comboBox.SelectedItem != this.AvailableChannels[0])
                    {
                        comboBox.SelectedItem = this.AvailableChannels[0];
                    }

                    MainChannelSelectUpdate();
                }
            }

            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Window");
            }
        }

        /// <summary>
        /// Same duplicate guard, checked against boxes 1, 2 and 3.
        /// </summary>
        private void Channel4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (sender is ComboBox)
                {
                    ComboBox comboBox = sender as ComboBox;

                    if (comboBox.SelectedItem == this.Channel1Selection && comboBox.SelectedItem != this.AvailableChannels[0])
                    {
                        comboBox.SelectedItem = this.AvailableChannels[0];
                    }

                    else if (comboBox.SelectedItem == this.Channel2Selection && comboBox.SelectedItem != this.AvailableChannels[0])
                    {
                        comboBox.SelectedItem = this.AvailableChannels[0];
                    }

                    else if (comboBox.SelectedItem == this.Channel3Selection && comboBox.SelectedItem != this.AvailableChannels[0])
                    {
                        comboBox.SelectedItem = this.AvailableChannels[0];
                    }

                    MainChannelSelectUpdate();
                }
            }

            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Window");
            }
        }

        private void RefArmComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Hardware without a reference-arm attenuator ignores the selection.
                if (m_rtDirector.SNOM.HardwareInterface.HasRefArmAttenuator)
                {
                    // Sends the selected item with a 10-second timeout. The request's errors
                    // arrive through the callback, which shows them only when the exception is
                    // non-null, and synchronous errors reach the catch below.
                    m_rtDirector.SNOM.HardwareInterface.SetRefArmAtten(RefArmComboBox.SelectedItem, TimeSpan.FromSeconds(10), (ex) =>
                    {
                        if (ex != null)
                        {
                            Program.ShowErrorMessage(ex, "Ref-Arm Error");
                        }
                    });
                }
            }

            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Ref-Arm Error");
            }
        }

        /// <summary>
        /// Keeps the positions list and the wavenumber box in step with the laser-stage control.
        /// </summary>
        private void LaserStage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                /// When switching the selected waavenumber, find and highlight it the grid.
                if (e.PropertyName == "SelectedMarker")
                {
                    // If it doesn't find one, it sets it to null.
                    IRLaserOffset selectedCoordinate =
                          OptimizedIRPosCollection.FirstOrDefault(item => AreWavenumbersEqual(item.Wavenumber, SelectedWaveNumber));

                    // Add the if condition, so it only sets it when not making changes in the grid.
                    if (selectedCoordinate != null && !LaserStage.IsDragging)
                    {
                        // Skipped while a marker is dragged, so the grid selection does not jump
                        // as the marker moves; a wavenumber with no match also leaves the
                        // selection unchanged.
                        SelectedOptimizedIRPos = selectedCoordinate;
                    }
                }

                /// When dragging the marker, update the waavenmber text box.
                if (e.PropertyName == "DraggedMarker")
                {
                    // While dragging, the marker position is pushed into SelectedWaveNumber, which
                    // the wavenumber text box is bound to.
                    SelectedWaveNumber = LaserStage.DraggedMarker;
                }
            }

            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Window");
            }
        }

        /// <summary>
        /// Copies the map's cursor X and Y into the label properties bound by the layout; other map
        /// property changes are ignored.
        /// </summary>
        private void Map2D_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "XLocation")
                {
                    SelectedXCoordinateLabel = Map2D.XLocation;
                }
                else if (e.PropertyName == "YLocation")
                {
                    SelectedYCoordinateLabel = Map2D.YLocation;
                }
            }

            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Window");
            }
        }
        #endregion

        #region Layout
        /// <summary>
        /// Controls used by the window's handlers. Each is assigned in InitializeComponent and
        /// stays null until that method has run.
        /// </summary>
        internal ColumnDefinition FocusCaptureImgColumn;
        internal ControlAxisWPF LaserStage;
        internal Button RemoveBtn;
        internal Button ClearAllBtn;
        internal MenuItem menuItemFocusCapture;
        internal ListView OptimizedIRPosList;
        internal DataTextBox SelectedWnLabel;
        internal Label SelectedXLabel;
        internal Label SelectedYLabel;
        internal Button AddUpdateBtn;
        internal Label PowerLabel;
        internal DataTextBox PowerDataTextBox;
        internal ComboBox PowerComboBox;
        internal ComboBox ProbePowerComboBox;
        internal Label PolarizationLabel;
        internal DataTextBox PolarizationTextBox;
        internal ComboBox PolarizationComboBox;
        internal Expander AdvancedExpander;
        internal Label PowerLabel2;
        internal DataTextBox PowerDataTextBox2;
        internal ComboBox PowerComboBox2;
        internal ComboBox DetectorGainComboBox;
        internal Image buttonIRFocusUp;
        internal Image buttonIRFocusDown;
        internal Popup FocusGotoPopup;
        internal Button ChannelSelectionButton;
        internal Popup ChannelSelectPopup;
        internal DataTextBox ThresholdTextBox;
        internal Label PatternLabel;
        internal ComboBox PatternTextbox;
        internal Label SteeringSetLabel;
        internal ComboBox SteeringSetTextbox;
        internal Label RefArmLabel;
        internal ComboBox RefArmComboBox;
        internal Label SettleTimeLabel;
        internal DataTextBox SettleTimeTextbox;
        internal Label TimeConstantLabel;
        internal DataTextBox TimeConstantTextbox;
        internal Grid GraphGrid;
        internal RowDefinition GraphRow;
        internal Slider ZoomSlider;
        internal PlotImageMap2DWPF Map2D;
        internal ControlTAGraphWPF Chart;
        internal ProgressBar ProgressBar;
        internal Button OKBtn;
        internal Button CancelBtn;
        internal Button RemoveImgBtn;
        internal Button ClearAllImgBtn;
        internal ListView FocusCaptureList;
        internal ControlTAGraphWPF FocusCaptureChart;
        internal Image buttonClose;
        internal DataTextBox FocusCaptureNumber;
        internal DataTextBox FocusCaptureStartTexbox;
        internal DataTextBox FocusCaptureEndTexbox;

        /// <summary>
        /// Set at the start of InitializeComponent, so a second call returns at once instead of
        /// building a second control tree and adding every event handler twice.
        /// </summary>
        private bool m_layoutLoaded;

        /// <summary> Builds the window layout and connects the control events. </summary>
        public void InitializeComponent()
        {
            if (m_layoutLoaded)
            {
                return;
            }

            m_layoutLoaded = true;

            Grid rootGrid = new Grid { DataContext = this };
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            FocusCaptureImgColumn = new ColumnDefinition { Width = GridLength.Auto };
            rootGrid.ColumnDefinitions.Add(FocusCaptureImgColumn);

            //
            // Main area
            //
            Grid mainGrid = new Grid { Margin = new Thickness(4) };
            for (int row = 0; row < 7; row++)
            {
                mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            mainGrid.RowDefinitions[5].Height = new GridLength(1, GridUnitType.Star);
            PlaceInGrid(rootGrid, mainGrid, 0, 0);

            // Laser stage with the wavenumber markers
            LaserStage = new ControlAxisWPF();
            PlaceInGrid(mainGrid, LaserStage, 0, 0);

            // Point list commands
            RemoveBtn = new Button { Content = "Remove", Margin = new Thickness(2) };
            RemoveBtn.Click += RemoveButton_Click;
            ClearAllBtn = new Button { Content = "Clear All", Margin = new Thickness(2) };
            ClearAllBtn.Click += ClearAllButton_Click;

            MenuItem savePointsMenuItem = new MenuItem { Header = "Save Points..." };
            savePointsMenuItem.Click += SavePointsMenuItem_Click;
            MenuItem loadPointsMenuItem = new MenuItem { Header = "Load Points..." };
            loadPointsMenuItem.Click += LoadPointsMenuItem_Click;
            MenuItem moveTipToFocusMenuItem = new MenuItem { Header = "Move Tip to Focus" };
            moveTipToFocusMenuItem.Click += MoveTipToFocusMenuItem_Click;
            MenuItem beamProfileMenuItem = new MenuItem { Header = "Beam Profile" };
            beamProfileMenuItem.Click += BeamProfileMenuItem_Click;
            menuItemFocusCapture = new MenuItem { Header = "Focus Capture" };
            menuItemFocusCapture.Click += FocusCaptureMenuItem_Click;

            ContextMenu pointsMenu = new ContextMenu();
            pointsMenu.Items.Add(savePointsMenuItem);
            pointsMenu.Items.Add(loadPointsMenuItem);
            pointsMenu.Items.Add(moveTipToFocusMenuItem);
            pointsMenu.Items.Add(beamProfileMenuItem);
            pointsMenu.Items.Add(menuItemFocusCapture);

            Image pointsMenuImage = new Image { Width = 16, Height = 16, Margin = new Thickness(2), Cursor = Cursors.Hand, ContextMenu = pointsMenu };
            pointsMenuImage.MouseLeftButtonDown += Image_MouseLeftButtonDown;

            PlaceInGrid(mainGrid, CreateRow(RemoveBtn, ClearAllBtn, pointsMenuImage), 1, 0);

            // Optimized positions
            MenuItem goToMenuItem = new MenuItem { Header = "Go To" };
            goToMenuItem.Click += GoToMenuItem_Click;
            ContextMenu positionsMenu = new ContextMenu();
            positionsMenu.Items.Add(goToMenuItem);

            OptimizedIRPosList = new ListView { MinHeight = 80, MaxHeight = 160, ContextMenu = positionsMenu };
            OptimizedIRPosList.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("OptimizedIRPosCollection"));
            OptimizedIRPosList.SetBinding(Selector.SelectedItemProperty, new Binding("SelectedOptimizedIRPos") { Mode = BindingMode.TwoWay });
            OptimizedIRPosList.SelectionChanged += OptimizedIRPosList_SelectionChanged;
            PlaceInGrid(mainGrid, OptimizedIRPosList, 2, 0);

            // Selected position
            SelectedWnLabel = new DataTextBox { Width = 100, Margin = new Thickness(2) };
            SelectedWnLabel.SetBinding(DataTextBox.ValueProperty, new Binding("SelectedWaveNumber") { Mode = BindingMode.TwoWay });
            SelectedXLabel = new Label { MinWidth = 80 };
            SelectedXLabel.SetBinding(ContentControl.ContentProperty, new Binding("SelectedXCoordinateLabel"));
            SelectedYLabel = new Label { MinWidth = 80 };
            SelectedYLabel.SetBinding(ContentControl.ContentProperty, new Binding("SelectedYCoordinateLabel"));

            Button scanStopButton = new Button { Content = "Scan", Margin = new Thickness(2) };
            scanStopButton.Click += ScanStopButton_Click;
            AddUpdateBtn = new Button { Content = "Add", Margin = new Thickness(2) };
            AddUpdateBtn.Click += AddUpdateButton_Click;

            PlaceInGrid(mainGrid, CreateRow(new Label { Content = "Wavenumber" }, SelectedWnLabel, new Label { Content = "X" }, SelectedXLabel, new Label { Content = "Y" }, SelectedYLabel, scanStopButton, AddUpdateBtn), 3, 0);

            // Settings
            StackPanel settingsPanel = new StackPanel();

            PowerLabel = new Label { Content = "Power" };
            PowerDataTextBox = new DataTextBox { Width = 80, Margin = new Thickness(2) };
            PowerComboBox = new ComboBox { MinWidth = 80, Margin = new Thickness(2) };
            ProbePowerComboBox = new ComboBox { MinWidth = 80, Margin = new Thickness(2) };
            settingsPanel.Children.Add(CreateRow(PowerLabel, PowerDataTextBox, PowerComboBox, ProbePowerComboBox));

            PolarizationLabel = new Label { Content = "Polarization" };
            PolarizationTextBox = new DataTextBox { Width = 80, Margin = new Thickness(2) };
            PolarizationComboBox = new ComboBox { MinWidth = 80, Margin = new Thickness(2) };
            settingsPanel.Children.Add(CreateRow(PolarizationLabel, PolarizationTextBox, PolarizationComboBox));

            // Focus
            buttonIRFocusUp = new Image { Width = 16, Height = 16, Margin = new Thickness(2), Cursor = Cursors.Hand };
            buttonIRFocusUp.MouseLeftButtonDown += buttonIRFocusUp_Click;
            buttonIRFocusDown = new Image { Width = 16, Height = 16, Margin = new Thickness(2), Cursor = Cursors.Hand };
            buttonIRFocusDown.MouseLeftButtonDown += buttonIRFocusDown_Click;

            Button focusOffsetUpButton = new Button { Content = "Offset +", Margin = new Thickness(2) };
            focusOffsetUpButton.Click += FocusOffsetUpButton_Click;
            Button focusOffsetDownButton = new Button { Content = "Offset -", Margin = new Thickness(2) };
            focusOffsetDownButton.Click += FocusOffsetDownButton_Click;
            Button goToFocusButton = new Button { Content = "Go To...", Margin = new Thickness(2) };
            goToFocusButton.Click += GoToFocusButton_Click;

            Button moveFocusButton = new Button { Content = "Move", Margin = new Thickness(4) };
            moveFocusButton.Click += MoveFocusButton_Click;
            FocusGotoPopup = new Popup
            {
                PlacementTarget = goToFocusButton,
                Placement = PlacementMode.Bottom,
                StaysOpen = false,
                Child = new Border { Background = Brushes.White, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Child = moveFocusButton },
            };

            settingsPanel.Children.Add(CreateRow(new Label { Content = "Focus" }, buttonIRFocusUp, buttonIRFocusDown, focusOffsetUpButton, focusOffsetDownButton, goToFocusButton, FocusGotoPopup));

            // Channels
            ChannelSelectionButton = new Button { Content = "Channels...", Margin = new Thickness(2) };
            ChannelSelectionButton.Click += ChannelSelectButton_Click;

            StackPanel channelPanel = new StackPanel { Margin = new Thickness(4) };
            channelPanel.Children.Add(CreateChannelComboBox("Channel1Selection", Channel1_SelectionChanged));
            channelPanel.Children.Add(CreateChannelComboBox("Channel2Selection", Channel2_SelectionChanged));
            channelPanel.Children.Add(CreateChannelComboBox("Channel3Selection", Channel3_SelectionChanged));
            channelPanel.Children.Add(CreateChannelComboBox("Channel4Selection", Channel4_SelectionChanged));

            ChannelSelectPopup = new Popup
            {
                PlacementTarget = ChannelSelectionButton,
                Placement = PlacementMode.Bottom,
                StaysOpen = false,
                Child = new Border { Background = Brushes.White, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Child = channelPanel },
            };

            ThresholdTextBox = new DataTextBox { Width = 80, Margin = new Thickness(2) };
            settingsPanel.Children.Add(CreateRow(ChannelSelectionButton, ChannelSelectPopup, new Label { Content = "Threshold" }, ThresholdTextBox));

            // Advanced settings
            StackPanel advancedPanel = new StackPanel();

            PowerLabel2 = new Label { Content = "Power 2" };
            PowerDataTextBox2 = new DataTextBox { Width = 80, Margin = new Thickness(2) };
            PowerComboBox2 = new ComboBox { MinWidth = 80, Margin = new Thickness(2) };
            advancedPanel.Children.Add(CreateRow(PowerLabel2, PowerDataTextBox2, PowerComboBox2));

            DetectorGainComboBox = new ComboBox { MinWidth = 80, Margin = new Thickness(2) };
            advancedPanel.Children.Add(CreateRow(new Label { Content = "Detector Gain" }, DetectorGainComboBox));

            PatternLabel = new Label { Content = "Pattern" };
            PatternTextbox = new ComboBox { MinWidth = 100, Margin = new Thickness(2) };
            advancedPanel.Children.Add(CreateRow(PatternLabel, PatternTextbox));

            SteeringSetLabel = new Label { Content = "Steering Set" };
            SteeringSetTextbox = new ComboBox { MinWidth = 100, Margin = new Thickness(2) };
            SteeringSetTextbox.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("SteeringSetCollection"));
            SteeringSetTextbox.SetBinding(Selector.SelectedItemProperty, new Binding("SelectedSteeringSet") { Mode = BindingMode.TwoWay });
            advancedPanel.Children.Add(CreateRow(SteeringSetLabel, SteeringSetTextbox));

            RefArmLabel = new Label { Content = "Ref-Arm" };
            RefArmComboBox = new ComboBox { MinWidth = 100, Margin = new Thickness(2) };
            RefArmComboBox.SelectionChanged += RefArmComboBox_SelectionChanged;
            advancedPanel.Children.Add(CreateRow(RefArmLabel, RefArmComboBox));

            SettleTimeLabel = new Label { Content = "Settle Time" };
            SettleTimeTextbox = new DataTextBox { Width = 80, Margin = new Thickness(2) };
            advancedPanel.Children.Add(CreateRow(SettleTimeLabel, SettleTimeTextbox));

            TimeConstantLabel = new Label { Content = "Time Constant" };
            TimeConstantTextbox = new DataTextBox { Width = 80, Margin = new Thickness(2) };
            advancedPanel.Children.Add(CreateRow(TimeConstantLabel, TimeConstantTextbox));

            AdvancedExpander = new Expander { Header = "Advanced", Content = advancedPanel };
            settingsPanel.Children.Add(AdvancedExpander);

            PlaceInGrid(mainGrid, settingsPanel, 4, 0);

            // Graphs
            GraphGrid = new Grid();
            GraphGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            GraphGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            GraphGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            GraphRow = new RowDefinition { Height = new GridLength(1, GridUnitType.Star) };
            GraphGrid.RowDefinitions.Add(GraphRow);

            ZoomSlider = new Slider { Orientation = Orientation.Vertical, Margin = new Thickness(2), IsSnapToTickEnabled = true, TickFrequency = 1 };
            ZoomSlider.SetBinding(RangeBase.ValueProperty, new Binding("SliderValue") { Mode = BindingMode.TwoWay });
            PlaceInGrid(GraphGrid, ZoomSlider, 0, 0);

            Map2D = new PlotImageMap2DWPF();
            PlaceInGrid(GraphGrid, Map2D, 0, 1);

            Chart = new ControlTAGraphWPF();
            PlaceInGrid(GraphGrid, Chart, 1, 0);
            Grid.SetColumnSpan(Chart, 2);

            PlaceInGrid(mainGrid, GraphGrid, 5, 0);

            // Progress and dialog buttons
            Grid bottomGrid = new Grid();
            bottomGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            bottomGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            ProgressBar = new ProgressBar { Height = 16, Margin = new Thickness(2) };
            ProgressBar.SetBinding(RangeBase.ValueProperty, new Binding("ProgressBarValue"));
            PlaceInGrid(bottomGrid, ProgressBar, 0, 0);

            OKBtn = new Button { Content = "OK", MinWidth = 75, Margin = new Thickness(2) };
            OKBtn.Click += OKBtn_Click;
            CancelBtn = new Button { Content = "Cancel", MinWidth = 75, Margin = new Thickness(2) };
            CancelBtn.Click += CancelBtn_Click;
            PlaceInGrid(bottomGrid, CreateRow(OKBtn, CancelBtn), 0, 1);

            PlaceInGrid(mainGrid, bottomGrid, 6, 0);

            //
            // Focus capture area
            //
            DockPanel focusCapturePanel = new DockPanel { Margin = new Thickness(4), MinWidth = 250 };

            buttonClose = new Image { Width = 16, Height = 16, Margin = new Thickness(2), Cursor = Cursors.Hand, HorizontalAlignment = HorizontalAlignment.Right };
            buttonClose.MouseLeftButtonDown += buttonClose_MouseLeftButtonDown;
            DockPanel.SetDock(buttonClose, Dock.Top);
            focusCapturePanel.Children.Add(buttonClose);

            FocusCaptureNumber = new DataTextBox { Width = 60, Margin = new Thickness(2) };
            FocusCaptureStartTexbox = new DataTextBox { Width = 60, Margin = new Thickness(2) };
            FocusCaptureEndTexbox = new DataTextBox { Width = 60, Margin = new Thickness(2) };
            StackPanel focusSettingsRow = CreateRow(new Label { Content = "Count" }, FocusCaptureNumber, new Label { Content = "Start" }, FocusCaptureStartTexbox, new Label { Content = "End" }, FocusCaptureEndTexbox);
            DockPanel.SetDock(focusSettingsRow, Dock.Top);
            focusCapturePanel.Children.Add(focusSettingsRow);

            RemoveImgBtn = new Button { Content = "Remove", Margin = new Thickness(2) };
            RemoveImgBtn.Click += RemoveImgBtn_Click;
            ClearAllImgBtn = new Button { Content = "Clear All", Margin = new Thickness(2) };
            ClearAllImgBtn.Click += ClearAllImgBtn_Click;
            StackPanel focusButtonsRow = CreateRow(RemoveImgBtn, ClearAllImgBtn);
            DockPanel.SetDock(focusButtonsRow, Dock.Top);
            focusCapturePanel.Children.Add(focusButtonsRow);

            FocusCaptureList = new ListView { MinHeight = 80, MaxHeight = 200 };
            DockPanel.SetDock(FocusCaptureList, Dock.Top);
            focusCapturePanel.Children.Add(FocusCaptureList);

            FocusCaptureChart = new ControlTAGraphWPF();
            focusCapturePanel.Children.Add(FocusCaptureChart);

            PlaceInGrid(rootGrid, focusCapturePanel, 0, 1);

            this.Content = rootGrid;
        }

        /// <summary>
        /// Builds one of the four channel boxes. All of them share AvailableChannels as their
        /// items, and each binds its selection two-way to the property named by selectionPath.
        /// </summary>
        private ComboBox CreateChannelComboBox(string selectionPath, SelectionChangedEventHandler handler)
        {
            ComboBox comboBox = new ComboBox { MinWidth = 150, Margin = new Thickness(2) };
            comboBox.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("AvailableChannels"));
            // The two-way binding writes each choice back to the window property that the
            // duplicate checks read.
            comboBox.SetBinding(Selector.SelectedItemProperty, new Binding(selectionPath) { Mode = BindingMode.TwoWay });
            comboBox.SelectionChanged += handler;
            return comboBox;
        }

        /// <summary>
        /// Adds the elements to a horizontal panel in argument order. A WPF element can have only
        /// one parent, so an element already placed elsewhere cannot be passed again.
        /// </summary>
        private static StackPanel CreateRow(params UIElement[] children)
        {
            // Two units of space above and below each row separate stacked rows.
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 2, 0, 2) };

            foreach (UIElement child in children)
            {
                panel.Children.Add(child);
            }

            return panel;
        }

        /// <summary>
        /// Sets the attached row and column before adding the child. WPF clamps an index past the
        /// last definition to the last row or column; for example, row 9 in the 7-row main grid
        /// lands in row 6.
        /// </summary>
        private static void PlaceInGrid(Grid grid, UIElement element, int row, int column)
        {
            Grid.SetRow(element, row);
            Grid.SetColumn(element, column);
            grid.Children.Add(element);
        }
        #endregion
    }
}
