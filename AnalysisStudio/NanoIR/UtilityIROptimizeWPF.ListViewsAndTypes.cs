/*
 * Nested helper types for the IR optimize window. ChannelListView wraps either a DataChannel or an
 * OptimizeChannelDefinition and derives its name, signal text and units from whichever one is set.
 * PatternListView, FocusCaptureListView and FCChannelListView wrap patterns, focus captures and
 * focus-capture channels as list items. IROptimizeSerialization holds three doubles for XML
 * serialization. Coord is a mutable 2D point with in-place rotation and translation.
 */
using System;
using System.Windows;
using Lorvovia;
using System.Windows.Controls;
using AnalysisStudio;
using AnalysisStudio.NanoIR;
using AnalysisStudio.Actuators;
using Lorvovia.Metric;
using System.ComponentModel;
using System.Windows.Threading;
using Lorvovia.Data;
using AnalysisStudio.Controls;
using System.Windows.Media.Imaging;
using Lorvovia.Plot2D;
using Lorvovia.Stage;
using System.Diagnostics.Contracts;
using System.Xml.Linq;
using System.Xml.Serialization;
using Lorvovia.Utilities;
using System.Reflection;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityIROptimizeWPF : Window, INotifyPropertyChanged
    {
        public partial class ChannelListView
        {
            /// <summary>
            /// Chains to the parameterless constructor first, so that setup runs before the channel
            /// is stored.
            /// </summary>
            public ChannelListView(DataChannel channel) : this()
            {
                Channel = channel;
            }
            public ChannelListView(OptimizeChannelDefinition optChannel) : this()
            {
                OptChannel = optChannel;
            }
            /// <summary>
            /// Name field
            /// </summary>
            public string Name
            {
                // Channel takes precedence over OptChannel. If neither is set, the name is an
                // empty string.
                get
                {
                    if (Channel != null)
                    {
                        return Channel.ToString();
                    }
                    if (OptChannel != null)
                    {
                        return OptChannel.Name;
                    }
                    return "";
                }
            }
            /// <summary>
            /// Use this to determine availability of OptChannel
            /// </summary>
            public bool IsOptimizeChannel
            {
                // True whenever OptChannel is non-null, even if Channel is also set.
                get
                {
                    if (OptChannel != null)
                    {
                        return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// Refrerence the channel datasignal
            /// </summary>
            public string DataSignal
            {
                // A plain channel reports its own DataSignal string. An optimize channel reports
                // the text of its Channel value instead.
                get 
                {
                    if (Channel != null)
                    {
                        return Channel.DataSignal;
                    }
                    if (OptChannel != null)
                    {
                        return OptChannel.Channel.ToString();
                    }
                    return "";
                }
            }
            public DataChannel Channel { get; set; }
            public OptimizeChannelDefinition OptChannel { get; set; }
            /// <summary>
            /// Metric and Prefix are both read through DataUnits, so they follow the same channel
            /// choice.
            /// </summary>
            public Metric Metric
            {
                get 
                {
                    return DataUnits.Metric;
                }
            }
            public Prefix Prefix
            {
                get 
                {
                    return DataUnits.Prefix;
                }
            }

            public DataUnit DataUnits
            {
                // The precedence here is the reverse of Name: OptChannel's units win whenever it
                // is set. When OptChannel is null, Channel must be set, or the read dereferences
                // null.
                get
                {
                    if (!IsOptimizeChannel)
                    {
                        return this.Channel.DataUnits;
                    }
                    else
                    {
                        return this.OptChannel.DataUnits;
                    }
                }
            }

            /// <summary>
            /// Unit text comes from DataUnits, so it uses the same OptChannel-first choice.
            /// </summary>
            public string Units
            {
                get
                {
                    return DataUnits.ToString();
                }
            }
        }
        public class PatternListView
        {  
            public string Name
            {
                get
                {
                    // Pattern must be assigned before Name is read, because Name is its
                    // ToString().
                    return this.Pattern.ToString();
                }
            }
            public Pattern Pattern { get; set; }
        }

        [XmlInclude(typeof(IROptimizeSerialization))]
        public class IROptimizeSerialization
        {            
            /// <summary>
            /// These public read-write properties are what XmlSerializer writes, as elements by
            /// default.
            /// </summary>
            public double Wavenumber { get; set; }

            public double X { get; set; }

            public double Y { get; set; }
        }

        /// <summary>
        /// Track manual focus items
        /// </summary>
        public class FocusCaptureListView
        {
            public double FocusPoint { get; set; }
            public DataUnit FocusUnits { get; set; }
            public string FocusPointString
            {
                get
                {
                    // Joins the value and the unit text with one space, using current-culture
                    // number formatting. For example, 12.5 with a unit whose text is U gives "12.5
                    // U". A null FocusUnits falls back to a DataUnit built from Metric value 11.
                    return string.Format("{0} {1}", 
                        FocusPoint, 
                        (FocusUnits != null ? FocusUnits : new DataUnit((Metric)11)).ToString());
                }
            }
            public PlotObjectHeightMap2DInterpolated Map { get; set; }
            public BitmapImage Image { get; set; }
        }

        public class FCChannelListView
        {
            public string Name
            {
                get
                {
                    // Shows the Description attribute text, so OmegaX displays as "Spot Width".
                    // Disabled has no attribute and displays as "Disabled".
                    return GetEnumDescription(Channel);
                }
            }
            public FocusCaptureChannel Channel { get; set; }

            private string GetEnumDescription(Enum value)
            {
                // Looks up the enum field whose name equals the value's text and reads its
                // DescriptionAttribute, ignoring inherited attributes.
                System.ComponentModel.DescriptionAttribute[] attributes
                     = (System.ComponentModel.DescriptionAttribute[])value.GetType().GetField(value.ToString()).
                       GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

                // Falls back to the member name when no description is attached.
                if (attributes != null && attributes.Length > 0)
                    return attributes[0].Description;
                else
                    return value.ToString();
            }
        }

        public enum OptimizeChannel { FFT_Magnitude, Peak_To_Peak, RMS_Amplitude, Rise_Time };

        public enum OptimizeCaller { IR, SNOM };
        public enum GridHeight { Star, Star2, Auto, Collapsed };
        /// <summary>
        /// The explicit values run from 0 to 4, and only Disabled lacks a display description.
        /// </summary>
        public enum FocusCaptureChannel : int
        {
            Disabled = 0,
            [System.ComponentModel.Description("Spot Width")]
            OmegaX = 1,
            [System.ComponentModel.Description("Spot Height")]
            OmegaY = 2,
            [System.ComponentModel.Description("Peak Value")]
            Peak = 3,
            [System.ComponentModel.Description("Diameter")]
            OneOverE = 4,
        }
        /// <summary>
        /// A mutable point: every operation changes x and y in place rather than returning a new
        /// Coord.
        /// </summary>
        private class Coord
        {
            public double x { get; set; }
            public double y { get; set; }
            public Coord()
            {
            }
            public Coord(Coord obj)
            {
                Copy(obj);
            }
            public Coord(double x, double y)
            {
                this.x = x;
                this.y = y;
            }
            /// <summary>
            /// Copies both coordinates by value; obj must be non-null.
            /// </summary>
            public void Copy(Coord obj)
            {
                x = obj.x;
                y = obj.y;
            }
            public override string ToString()
            {
                // Prints at most two decimals, so (1.234, 5) prints as "(1.23, 5)".
                return string.Format("({0:0.##}, {1:0.##})", x, y);
            }
            /// <summary>
            /// Rotates counterclockwise about the origin with the standard rotation matrix. The
            /// temporaries are needed because writing x first would corrupt the yo calculation. For
            /// example, (1, 0) rotated by π/2 gives about (0, 1).
            /// </summary>
            public void RotateRad(double theta)
            {
                double c = System.Math.Cos(theta);
                double s = System.Math.Sin(theta);
                double xo = x * c - y * s;
                double yo = x * s + y * c;
                x = xo;
                y = yo;
            }
            public void RotateDeg(double deg)
            {
                // Converts degrees to radians, so 90 becomes π/2.
                RotateRad(deg * System.Math.PI / 180.0);
            }
            public void Translate(double x, double y)
            {
                // Adds the offsets to the current position. The parameters shadow the properties,
                // hence the this qualifiers.
                this.x += x;
                this.y += y;
            }
        }
    }
}
