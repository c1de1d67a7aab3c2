/*
 * Holds one detected peak as a WPF Canvas that carries its position and the drawing state of its
 * marker line and label, and describes the type to the NationalInstruments data infrastructure
 * through a nested descriptor. Most visual settings come as a current value and a "fixed" value.
 * The constructors set both alike, changeColor and SetBoldness set the fixed side, MakeBold
 * overrides the current colours, and UnBold copies the fixed colours back. DecomposeValues
 * flattens a buffer of peaks into X and Y double buffers, with every other property except IsBold
 * attached as named arrays on the X buffer. ComposeValues does not rebuild peaks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// Custom data type--Peak Point
    /// </summary>
    [DataTypeDescriptorAttribute( typeof( PeakPointDescriptor ) )]
    public sealed class PeakPoint : Canvas
    {
        // Custom data type descriptor
        public struct PeakPointDescriptor : IOpMultiDimensional<PeakPoint>, IDataTypeDescriptor<PeakPoint>
        {
            /// <summary>
            /// The two dimensions each peak decomposes into, X then Y, both double; one static
            /// read-only collection is shared by every call.
            /// </summary>
            private static readonly System.Collections.ObjectModel.ReadOnlyCollection<Type> _dimensionDataTypes =
                new System.Collections.ObjectModel.ReadOnlyCollection<Type>( 
                    new Type[] { typeof( double ), typeof( double ) });
            
            /// <summary>
            /// Returns the same shared collection whatever peak or trait is passed, so the
            /// dimension list never varies per value; it has to stay in step with the two buffers
            /// DecomposeValues returns.
            /// </summary>
            public System.Collections.ObjectModel.ReadOnlyCollection<Type> GetDimensionDataTypes(
                PeakPoint value,
                NationalInstruments.DataInfrastructure.Trait peakColorTrait )
            {
                return _dimensionDataTypes;
            }

            public PeakPoint GetDefaultValue()
            {
                // The (x, y) constructor formats the label from X, so the default peak carries the
                // label "0".
                return new PeakPoint(0.0, 0.0);
            }


            // Break the values into simiple ValuesBuffer decomposition
            public IList<NationalInstruments.DataInfrastructure.IBuffer>
            
                DecomposeValues(
                    NationalInstruments.DataInfrastructure.Buffer<PeakPoint> values,
                    NationalInstruments.DataInfrastructure.Trait peakColorTrait)
            {
                // Native types
                using (NationalInstruments.DataInfrastructure.WritableBuffer<double> xs =
                    NationalInstruments.DataInfrastructure.BufferPool.Default.GetWritableBuffer<double>(
                    values.Size,
                    NationalInstruments.DataInfrastructure.Unit.None))
                using (NationalInstruments.DataInfrastructure.WritableBuffer<double> ys =
                    NationalInstruments.DataInfrastructure.BufferPool.Default.GetWritableBuffer<double>(
                    values.Size,
                    NationalInstruments.DataInfrastructure.Unit.None))
                {
                    // Non-native types
                    Brush[] lineColorsBuf = new Brush[values.Size];
                    Brush[] fixedLineColorsBuf = new Brush[values.Size];
                    Visibility[] lineVisibilityBuf = new Visibility[values.Size];
                    Point[] lineStartPointBuf = new Point[values.Size];
                    double[] cursorToTopBuf = new double[values.Size];
                    double[] lineThicknessBuf = new double[values.Size];
                    double[] fixedThicknessBuf = new double[values.Size];
                    String[] labelContentBuf = new String[values.Size];
                    Brush[] labelColorBuf = new Brush[values.Size];
                    Brush[] fixedLabelColorBuf = new Brush[values.Size];
                    Visibility[] labelVisibilityBuf = new Visibility[values.Size];
                    Point[] draggingPoint = new Point[values.Size];
                    double[] labelFontSize = new double[values.Size];
                    FontWeight[] labelBold = new FontWeight[values.Size];
                    FontWeight[] fixedLabelBold = new FontWeight[values.Size];
                    int[] fixedLabelBoldIndex = new int[values.Size];
                    int[] labelFontWeight = new int[values.Size];
                    double[] peakAmp = new double[values.Size];
                    double[] smoothedAmp = new double[values.Size];
                    int[] uniqueId = new int[values.Size];
                    double[] xCoord = new double[values.Size];
                    double[] xShiftLabel = new double[values.Size];
                    bool[] cursorSet = new bool[values.Size];
                    bool[] selected = new bool[values.Size];

                    // Slot i of every array, and of xs and ys, describes values[i], so consumers
                    // index all of them in step; an empty input buffer gives zero-length arrays
                    // and empty buffers.
                    for( int i = 0; i < values.Size; ++i )
                    {
                        PeakPoint item = values[i];
                        
                        xs[ i ] = item.X;
                        ys[ i ] = item.Y;
                        // Brushes and strings are stored by reference, so the arrays hold the same
                        // Brush objects as the peaks, not copies.
                        lineColorsBuf[ i ] = item.LineColor;
                        fixedLineColorsBuf[ i ] = item.FixedLineColor;
                        lineVisibilityBuf[ i ] = item.LineVisibility;
                        lineStartPointBuf[ i ] = item.LineStartPoint;
                        cursorToTopBuf[ i ] = item.CursorToTop;
                        lineThicknessBuf[ i ] = item.LineThickness;
                        fixedThicknessBuf[ i ] = item.FixedThickness;
                        labelContentBuf[ i ] = item.LabelContent;
                        labelColorBuf[ i ] = item.LabelColor;
                        fixedLabelColorBuf[ i ] = item.FixedLabelColor;
                        labelVisibilityBuf[ i ] = item.LabelVisibility;
                        draggingPoint[ i ] = item.DraggingPoint;
                        labelFontSize[ i ] = item.LabelFontSize;
                        labelBold[ i ] = item.LabelBold;
                        fixedLabelBold[ i ] = item.FixedLabelBold;
                        fixedLabelBoldIndex[ i ] = item.FixedLabelBoldIndex;
                        labelFontWeight[ i ] = item.LabelFontWeight;
                        peakAmp[ i ] = item.PeakAmp;
                        smoothedAmp[ i ] = item.SmoothedAmp;
                        uniqueId[ i ] = item.UniqueId;
                        xCoord[ i ] = item.XCoord;
                        xShiftLabel[ i ] = item.XLabelShift;
                        cursorSet[ i ] = item.CursorSet;
                        selected[ i ] = item.Selected;
                    }
                    //Special purpose code (custom data type): Assembling the additional complex data into Traits
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("lineColors", lineColorsBuf));
                    // Every per-peak array is attached to xs only, each under its own name, while
                    // ys carries just the Y values; a consumer has to read these names off the X
                    // buffer and index them in step with it. IsBold is not among the exported
                    // properties.
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("fixedLineColors", fixedLineColorsBuf));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("lineVisibilities", lineVisibilityBuf));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("lineStartPoints", lineStartPointBuf));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("cursorToTops", cursorToTopBuf));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("lineThicknesses", lineThicknessBuf));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("fixedThicknesses", fixedThicknessBuf));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("labelContents", labelContentBuf));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("labelColors", labelColorBuf));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("fixedLabelColors", fixedLabelColorBuf));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("labelVisibilities", labelVisibilityBuf));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("draggingPoints", draggingPoint));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("labelFontSizes", labelFontSize));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("labelBolds", labelBold));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("fixedLabelBolds", fixedLabelBold));
                    // The name is spelled "fixedLabelboldIndexes" with a lowercase b, and a lookup
                    // has to use exactly this string.
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("fixedLabelboldIndexes", fixedLabelBoldIndex));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("labelFontWeights", labelFontWeight));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("smoothedAmps", smoothedAmp));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("peakAmps", peakAmp));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("uniqueIds", uniqueId));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("xCoords", xCoord));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("xShiftLabels", xShiftLabel));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("cursorsSet", cursorSet));
                    xs.Traits.Add(new NationalInstruments.DataInfrastructure.NamedValueTrait("selecteds", selected));

                    // X comes first and Y second, matching _dimensionDataTypes; the writable
                    // buffers are made readable inside the using blocks, before those blocks
                    // dispose them.
                    return new NationalInstruments.DataInfrastructure.IBuffer[] { xs.MakeReadable(), ys.MakeReadable(), };
                }
            }

            public NationalInstruments.DataInfrastructure.Buffer<PeakPoint> 
                ComposeValues(
                IList<NationalInstruments.DataInfrastructure.IBuffer> dimensionValues, 
                NationalInstruments.DataInfrastructure.Trait composeOption)
            {
                // Turning buffers back into peaks is not supported: any call throws
                // NotSupportedException, so decomposition works in one direction only.
                throw new NotSupportedException();
            }
        }

        public PeakPoint()
        {
            // Each fixed value starts equal to its current counterpart; FixedLineColor and
            // LineColor refer to one brush instance until MakeBold assigns a new one.
            LineColor = new SolidColorBrush(Colors.Black);
            FixedLineColor = LineColor;
            LineVisibility = Visibility.Visible;
            LineThickness = 1.0;
            FixedThickness = LineThickness;

            // Starting value for CursorToTop; Copy does not copy this property, so a peak built by
            // the copy constructor also begins with it.
            CursorToTop = -111.0;

            LabelColor = new SolidColorBrush(Colors.Black);
            FixedLabelColor = LabelColor;
            LabelVisibility = Visibility.Visible;
            // DraggingPoint starts at (-1, -1) and, like CursorToTop, keeps this value in a peak
            // built by the copy constructor.
            DraggingPoint = new Point(-1.0, -1.0);

            LabelBold = FontWeights.Bold;
            FixedLabelBold = LabelBold;
            // Index 1 selects FontWeights.Bold in m_fontWeights, matching LabelBold and
            // FixedLabelBold above; SetBoldness later keeps these three in step.
            FixedLabelBoldIndex = 1;
            LabelFontSize = 12;

            XCoord = 0.0;
            XLabelShift = 0.0;

            CursorSet = false;
            Selected = false;
            // X is still 0 here, so the label is "0"; the other constructors rebuild it after
            // setting X.
            LabelContent = FormatLabel();
        }
        public PeakPoint(double x, double y) : this()
        {
            X = x;
            Y = y;
            XCoord = 0.0;
            XLabelShift = 0.0;
            // The label has to be rebuilt because this() formatted it while X was 0; for x =
            // 1234.6 it becomes "1235".
            LabelContent = FormatLabel();
        }
        public PeakPoint(double x, double y, Color c, double smoothedAmp, double peakAmp): this()
        {
            X = x;
            Y = y;
            SmoothedAmp = smoothedAmp;
            PeakAmp = peakAmp;
            // changeColor sets only the fixed brushes, so LineColor and LabelColor stay black from
            // this(); colour c reaches them only when UnBold runs on a peak that MakeBold has
            // marked.
            changeColor(c);
            XCoord = 0.0;
            XLabelShift = 0.0;
            LabelContent = FormatLabel();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        public PeakPoint(PeakPoint other) : this()
        {
            // Copy overwrites what this() set, except CursorToTop, DraggingPoint and IsBold, which
            // keep their defaults in the new peak.
            Copy(other);
        }

        public double X { get; set; }   // peak point X
        public double Y { get; set; }   // peak point Y

        public Brush LineColor { get; set; }        // Current line color
        public Brush FixedLineColor { get; set; }   // 'Permanent' line color, changed only through changeColor()
        public Visibility LineVisibility { get; set; }  // 'Off' on peak point deletion

        public Point LineStartPoint { get; set; }   // dotted line start point

        public double CursorToTop { get; set; }   // (canvas)Distance from Cursor to top of graph

        public double LineThickness { get; set; }     // line thickness
        public double FixedThickness { get; set; }    // 'permanent' thickness

        public String LabelContent { get; set; } // peak split text
        public Brush LabelColor { get; set; } // peak split labelcolor
        public Brush FixedLabelColor { get; set; } // 'permanent' color of the label
        public Visibility LabelVisibility { get; set; } // label visibility

        public Point DraggingPoint { get; set; }

        public double LabelFontSize { get; set; } // Font size of the label
        public FontWeight LabelBold { get; set; } // Label boldness
        public FontWeight FixedLabelBold { get; set; } // 'Permanent' Label boldness
        public int FixedLabelBoldIndex { get; set; } // 'Permanent' Label Boldness index
        public int LabelFontWeight { get; set; } // Label's fontweight

        public Double SmoothedAmp { get; set; }    // Smoothed point amplitude
        public Double PeakAmp { get; set; }           // Store peak amplitude for label calculation

        /// <summary>
        /// No constructor assigns UniqueId, so it is 0 unless a caller sets it or Copy brings it
        /// over.
        /// </summary>
        public int UniqueId { get; set; }

        public Double XCoord { get; set; }  // Graph X axis-coordinate (canvas X axis-coordinate)
        public Double XLabelShift { get; set; }    // Amount to shift the label text to the left to be centered above the cursor

        public Boolean CursorSet { get; set; }  // Cursor set (e.g. by the user dragging or shift-clicking, as opposed to just hovering or the peak curor being dragged
        public Boolean Selected { get; set; }
        /// <summary>
        /// Records whether MakeBold's blue override is in effect; MakeBold and UnBold test it, so
        /// repeated calls neither replace nor restore brushes twice.
        /// </summary>
        public Boolean IsBold { get; set; }
       
        /// <summary>
        /// Lookup table for SetBoldness: indices 0, 1 and 2 give Normal, Bold and UltraBold, and
        /// any other index makes SetBoldness throw IndexOutOfRangeException.
        /// </summary>
        private FontWeight[] m_fontWeights = 
        {   
            FontWeights.Normal,      // 400
            FontWeights.Bold,        // 700
            FontWeights.UltraBold    // 800
        };

        public String FormatLabel()
        {
            // Math.Round sends exact halves to the even neighbour before the value is printed with
            // no decimals: X = 2.5 gives "2" and X = 3.5 gives "4".
            return string.Format("{0:0}", Math.Round(X));
        }

        
        public void Copy(PeakPoint other)
        {
            // Values are copied property by property. The brushes are reference types, so both
            // peaks then share the same Brush objects, and the Canvas children are left untouched.
            LineColor = other.LineColor;
            FixedLineColor = other.FixedLineColor;
            LineVisibility = other.LineVisibility;
            LineStartPoint = other.LineStartPoint;
            LineThickness = other.LineThickness;
            FixedThickness = other.FixedThickness;
            
            LabelColor = other.LabelColor;
            FixedLabelColor = other.FixedLabelColor;
            LabelVisibility = other.LabelVisibility;
            LabelContent = other.LabelContent;
            LabelFontSize = other.LabelFontSize;
            LabelBold = other.LabelBold;
            FixedLabelBold = other.FixedLabelBold;
            FixedLabelBoldIndex = other.FixedLabelBoldIndex;
            LabelFontWeight = other.LabelFontWeight;

            UniqueId = other.UniqueId;
            CursorSet = other.CursorSet;
            SmoothedAmp = other.SmoothedAmp;
            PeakAmp = other.PeakAmp;
            Selected = other.Selected;

            XCoord = other.XCoord;
            XLabelShift = other.XLabelShift;
            X = other.X;
            Y = other.Y;
        }
    
        public void changeColor( Color c)
        {
            // Two separate brushes of colour c are created, so the fixed line and label colours
            // are distinct objects; the current colours change only when UnBold restores them.
            FixedLineColor = new SolidColorBrush(c);
            FixedLabelColor = new SolidColorBrush(c);
        }

        public void MakeBold()
        {
            // Only the first call of a bold period creates the blue brush, and the line and label
            // then share it; while IsBold is set, later calls leave both colours alone.
            if (!IsBold)
            {
                LabelColor = new SolidColorBrush(Colors.Blue);
                LineColor = LabelColor;
            }
            IsBold = true;
        }

        public void UnBold()
        {
            // The current colours are restored only when MakeBold had set IsBold, so calling
            // UnBold on a peak that was never bolded keeps any colours assigned directly.
            if (IsBold)
            {
                LabelColor = FixedLabelColor;
                LineColor = FixedLineColor;
            }
            IsBold = false;
        }


        public void SetBoldness(int boldness)
        {
            // The index is stored before the array lookup, so an index outside 0–2 changes
            // FixedLabelBoldIndex and then throws, leaving both weights as they were. For example,
            // 2 sets both weights to UltraBold. LabelFontWeight is not touched.
            FixedLabelBoldIndex = boldness;
            FixedLabelBold = m_fontWeights[boldness];
            LabelBold = FixedLabelBold;
        }

        public void SetFixedThickness(double lineThickness)
        {
            // Current and fixed thickness are set together, so the two match until the current one
            // is assigned on its own.
            LineThickness = lineThickness;
            FixedThickness = lineThickness;   
        }

        public static bool operator >(PeakPoint a, PeakPoint b)
        {
            // Peaks compare by Y alone and ignore X and all drawing state: two peaks with equal Y
            // are neither greater nor less, and a null operand throws NullReferenceException.
            return ( a.Y > b.Y ) ? true : false;
        }
        public static bool operator <(PeakPoint a, PeakPoint b)
        {
            return ( a.Y < b.Y ) ? true : false;
        }

        public void Print()
        {
        }
    }
}
