/*
 * Draws a horizontal numeric axis as a WPF user control: ticks with value labels, optional
 * coloured stage bands, triangle markers and one draggable marker. Each element is placed by
 * turning an axis value into a pixel offset along MainLine's ActualWidth, as (value - LowValue) /
 * Range * width, mirrored to width minus that when LeftLabel exceeds RightLabel. Every generated
 * element except the draggable marker goes into AddedGraphics so it can be removed as a group,
 * while MarkerList keeps the marker values; a marker is found again by matching its integer left
 * margin to a recomputed position. Once loaded, each size change clears the axis and rebuilds it
 * from the last tick source, then redraws the markers. Clicking a triangle captures the mouse and
 * publishes its value through SelectedMarker; while captured, mouse moves drag the draggable
 * marker and publish DraggedMarker, and releasing the button ends the capture.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Lorvovia.Controls
{
    /// <summary>
    /// Interaction logic for ControlAxisWPF.xaml
    /// </summary>
    public partial class ControlAxisWPF : UserControl, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Axis values at the left and right ends; the left may be larger than the right, which
        /// makes the axis run from high to low.
        /// </summary>
        double _leftLabel;
        double _rightLabel;
        string _unitLabel = "";
        double _textRotation;
        double _unitTextRotation;

        /// <summary>
        /// Marker values are cut to int before they are stored here and in _draggedMarker, so 42.9
        /// is published as 42.
        /// </summary>
        int _selectedMarker;
        int _draggedMarker;

        bool _mouseButtonEnabled = true;

        Thickness _unitLabelMargin = new Thickness(0, 15, 0, 0);

        /// <summary>
        /// Fill colours for stage bands, used in turn by band index modulo the array length, so a
        /// sixth band reuses the first colour.
        /// </summary>
        Color[] StageColors;
        Color BlackColor;

        /// <summary>
        /// The last tick sources passed to SetTicks, kept so a resize can rebuild the same ticks;
        /// SingleTickList stays null until the value-list overload is called.
        /// </summary>
        List<LaserStageTicks> RangeTickList;
        List<double> SingleTickList;

        /// <summary>
        /// Every tick, label, stage band, stage name and fixed marker triangle added to MainGrid,
        /// so they can be removed together; the draggable marker is kept out of it.
        /// </summary>
        List<UIElement> AddedGraphics;
        /// <summary>
        /// Values of the fixed markers, in the order they were drawn; SelectedIndex and
        /// ChangeSelectedMarker index into this list.
        /// </summary>
        List<double> MarkerList;

        /// <summary>
        /// Index into MarkerList of the highlighted marker, or -1 when none is selected.
        /// </summary>
        int SelectedIndex;

        /// <summary>
        /// Mouse position and marker left margin at the moment a triangle is pressed; dragging
        /// moves the marker by the pointer's total shift from this point.
        /// </summary>
        Point LastPoint;

        /// <summary>
        /// The single orange marker the user can drag; null when there is none.
        /// </summary>
        Polygon DragableMarker;

        double OriginalLeftMargin;

        /// <summary>
        /// True only while SetTicks runs for stage ranges, which lifts AddTick's right-edge cutoff
        /// so stage ends near the right edge still get ticks.
        /// </summary>
        bool m_isLaserStage;

        #endregion // Fields

        #region Constructors

        public ControlAxisWPF()
        {
            StageColors = new Color[]
            {
                Color.FromArgb(System.Drawing.Color.LightCyan.A, System.Drawing.Color.LightCyan.R, System.Drawing.Color.LightCyan.G, System.Drawing.Color.LightCyan.B),
                Color.FromArgb(System.Drawing.Color.LightBlue.A, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B),
                Color.FromArgb(System.Drawing.Color.LightSkyBlue.A, System.Drawing.Color.LightSkyBlue.R, System.Drawing.Color.LightSkyBlue.G, System.Drawing.Color.LightSkyBlue.B),
                Color.FromArgb(System.Drawing.Color.LightSeaGreen.A, System.Drawing.Color.LightSeaGreen.R, System.Drawing.Color.LightSeaGreen.G, System.Drawing.Color.LightSeaGreen.B),
                Color.FromArgb(System.Drawing.Color.Azure.A, System.Drawing.Color.Azure.R, System.Drawing.Color.Azure.G, System.Drawing.Color.Azure.B)
            };

            BlackColor = new Color()
            {
                R = 0,
                G = 0,
                B = 0,
                A = 255,
            };

            RangeTickList = new List<LaserStageTicks>();

            AddedGraphics = new List<UIElement>();
            
            MarkerList = new List<double>();

            // -1 means no marker is selected.
            SelectedIndex = -1; 

            // Set before InitializeComponent, so bindings that use the inherited DataContext
            // resolve against this control's own properties.
            this.DataContext = this;
            InitializeComponent();

            this.Loaded += ControlAxisWPF_Loaded;
            this.MouseMove += ControlAxisWPF_MouseMove;
            this.MouseLeftButtonUp += ControlAxisWPF_MouseLeftButtonUp;
        }
        
        #endregion // Constructors

        #region Properties

        public double LeftLabel
        {
            get { return _leftLabel; }
            set { SetField(ref _leftLabel, value); }
        }

        public double RightLabel
        {
            get { return _rightLabel; }
            set { SetField(ref _rightLabel, value); }
        }

        public string UnitLabel
        {
            get { return _unitLabel; }
            set { SetField(ref _unitLabel, value); }
        }

        public double TextRotation
        {
            get { return _textRotation; }
            set { SetField(ref _textRotation, value); }
        }

        public double UnitTextRotation
        {
            get { return _unitTextRotation; }
            set { SetField(ref _unitTextRotation, value); }
        }

        public int SelectedMarker
        {
            get { return _selectedMarker; }
            set { SetField(ref _selectedMarker, value); }
        }

        public int DraggedMarker
        {
            get { return _draggedMarker; }
            set { SetField(ref _draggedMarker, value); }
        }

        /// <summary>
        /// Low and high values ignore direction: with LeftLabel 200 and RightLabel 100, LowValue is
        /// 100, HighValue is 200 and Range is 100.
        /// </summary>
        public double LowValue
        {
            get { return RightLabel > LeftLabel ? LeftLabel : RightLabel; }
        }

        public double HighValue
        {
            get { return RightLabel > LeftLabel ? RightLabel : LeftLabel; }
        }

        public double Range
        {
            get { return HighValue - LowValue; }
        }

        // Enables dragging of the dragable marker
        public bool MouseButtonEnabled
        {
            get { return _mouseButtonEnabled; }
            set { SetField(ref _mouseButtonEnabled, value); }
        }

        // Checks for null
        public bool IsDragging
        {
            get { return DragableMarker != null ? true : false; }
        }

        public Thickness UnitLabelMargin
        {
            get { return _unitLabelMargin; }
            set { SetField(ref _unitLabelMargin, value); }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Sets the Ticks and Labels for the Axis.
        /// Will Automatically remove the previous ticks and add new ones.
        /// </summary>
        /// <param name="numOfTicks">Number of ticks to be placed on the graph</param>
        public void SetTicks(int numOfTicks = -1)
        {
            // A zero Range would divide by zero in every pixel conversion, so nothing is drawn.
            if (numOfTicks == 0 || Range == 0)
                return;

            if (numOfTicks == -1)
            {
                // The default gives about one tick per 50 pixels: a 500-pixel line asks for 10.
                numOfTicks = (int)(MainLine.ActualWidth / 50);
            }

            // Two extra steps are requested, so the rounded step comes out a little smaller than
            // width / numOfTicks. Example: Low 0, High 100, width 500 gives CalcStepSize(100, 12)
            // = 10, so offset = 50 px and prettyStepSize = 50 px.
            double tickIncrement = CalcStepSize(Range, numOfTicks + 2);
            double offset = (tickIncrement - LowValue) / Range * MainLine.ActualWidth;
            double prettyStepSize = tickIncrement / Range * MainLine.ActualWidth;

            // This clears all of AddedGraphics, fixed marker triangles included, but MarkerList is
            // left as it is.
            RemoveTicks();

            if (LowValue == HighValue)
            {
                return;
            }

            // Tick i sits at pixel i * prettyStepSize + offset, which is the value (i + 1) *
            // tickIncrement. With the example above, i runs from 0 to 8 and labels 10 through 90;
            // at i = 9 the pixel reaches 500 and the loop stops.
            int beginMultiplier = (int)(LowValue / tickIncrement);
            if (LowValue > 0)
            {
                beginMultiplier = -numOfTicks;
            }
            
            // The loop may begin left of the axis; AddTick discards anything within 50 px of the
            // left edge, so only positions on the line are drawn.
            for (int i = beginMultiplier; i * prettyStepSize + offset < MainLine.ActualWidth; i++)
            {
                // The label is turned back from pixel to value and rounded to two decimals, which
                // hides floating-point drift such as 0.30000000000000004.
                AddTick(i * prettyStepSize + offset, Math.Round((i * prettyStepSize + offset) / MainLine.ActualWidth * Range + LowValue, 2));
            }
        }

        /// <summary>
        /// Sets ticks at the given values that lie within the axis range.
        /// </summary>
        /// <param name="tickList">Values at which ticks are placed</param>
        public void SetTicks(List<double> tickList)
        {
            if (Range == 0)
                return;

            // Values are added on top of whatever is already drawn, because this overload does not
            // call RemoveTicks.
            SingleTickList = tickList;

            foreach (var wn in tickList)
            {
                // Values outside the axis range get no tick; the end values pass this test but are
                // dropped later by AddTick.
                if (wn > HighValue || wn < LowValue)
                    continue;

                double location = (wn - LowValue) / Range * MainLine.ActualWidth;

                AddTick(location, wn);
            }
        }

        public void SetTicks(List<LaserStageTicks> tickList)
        {
            if (Range == 0)
                return;

            // Stored for resize rebuilds. After an empty list the end values are zero, and later
            // calls return at the Range check.
            RangeTickList = tickList;

            m_isLaserStage = true;

            // An empty list resets both ends to 0, which raises PropertyChanged for each, and
            // shows a red "None defined" text near the middle of the line instead of bands.
            if (tickList.Count == 0 || tickList == null)
            {
                LeftLabel = 0;
                RightLabel = 0;

                TextBlock noneDefined1 = new TextBlock();
                noneDefined1.Text = "None defined";
                noneDefined1.FontSize = 12;
                noneDefined1.FontWeight = FontWeights.Medium;
                noneDefined1.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 0));
                noneDefined1.Margin = new Thickness((MainLine.ActualWidth / 2) - 40, -20, 2, 0);

                AddedGraphics.Add(noneDefined1);
                MainGrid.Children.Add(noneDefined1);
            }

            double location;
            Rectangle rect;

            for (int i = 0; i < tickList.Count(); i++)
            {
                // The Min tick label is pushed 5 px left and the Max label 5 px right, and both
                // are raised 20 px by their bottom margin, so the two labels of a narrow stage
                // overlap less.
                location = (tickList[i].Min - LowValue) / Range * MainLine.ActualWidth;
                AddTick(location, tickList[i].Min, -5, 20);

                double location2 = (tickList[i].Max - LowValue) / Range * MainLine.ActualWidth;
                AddTick(location2, tickList[i].Max, 5, 20);

                // AddTick mirrors its own copy of the position, so these locals are mirrored here
                // as well for the band and the name to line up with the ticks.
                if (LeftLabel > RightLabel)
                {
                    location = MainLine.ActualWidth - location;
                    location2 = MainLine.ActualWidth - location2;
                }

                // The band starts from the smaller pixel of the two ends, because on a reversed
                // axis Max lies left of Min.
                double firstLocation = location < location2 ? location : location2;

                rect = new Rectangle();
                rect.Fill = new SolidColorBrush(StageColors[i % StageColors.Length]);
                rect.Height = 30;
                rect.Width = Math.Abs(location - location2);
                rect.HorizontalAlignment = HorizontalAlignment.Left;
                rect.VerticalAlignment = VerticalAlignment.Top;
                // The negative top margin lifts the 30 px band above the line in row 0.
                rect.Margin = new Thickness(firstLocation + 2, -28, 2, 0);

                AddedGraphics.Add(rect);

                Grid.SetRow(rect, 0);
                MainGrid.Children.Add(rect);

                TextBlock tb = new TextBlock();
                tb.Text = tickList[i].Name;
                tb.FontSize = 12;
                tb.FontWeight = FontWeights.Medium;
                tb.Foreground = new SolidColorBrush(BlackColor);
                // The name is placed at the band's midpoint, moved 20 px left to roughly centre
                // short text.
                tb.Margin = new Thickness(((location - location2) / 2) + location2 - 20, -20, 2, 0);

                AddedGraphics.Add(tb);

                MainGrid.Children.Add(tb);
            }

            // The flag is cleared so later automatic and value-list ticks keep the right-edge
            // cutoff.
            m_isLaserStage = false;
        }

        public void AddMarker(List<double> markerList, int selectedIndex = -1)
        {
            if (Range == 0)
                return;

            // Each value gets its own triangle, 8 px wide and 15 px high with the point on top,
            // drawn below the line in row 0 and wired to start a drag on click.
            for (int i = 0; i < markerList.Count; i++)
            {
                Polygon triangle = new Polygon();
                triangle.Points.Add(new Point(4, 0));
                triangle.Points.Add(new Point(8, 15));
                triangle.Points.Add(new Point(0, 15));

                // Only the triangle at selectedIndex is green; the others are black. This overload
                // does not change SelectedIndex.
                if (selectedIndex == i)
                {
                    triangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 200, 0));

                }
                else
                {
                    triangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));
                }
                
                double location = (markerList[i] - LowValue) / Range * MainLine.ActualWidth;

                if (LeftLabel > RightLabel)
                {
                    location = MainLine.ActualWidth - location;
                }

                // A value at or past the right end is pulled back 5 px so the triangle stays
                // inside the line.
                if (location >= MainLine.ActualWidth)
                {
                    location = MainLine.ActualWidth - 5;
                }

                triangle.Margin = new Thickness(location, 1, 2, 0);

                triangle.MouseLeftButtonDown += triangle_MouseLeftButtonDown;

                Grid.SetRow(triangle, 0);

                MainGrid.Children.Add(triangle);
                AddedGraphics.Add(triangle);

                // Values are appended, so calling this again without clearing MarkerList leaves
                // the earlier values in the list as well.
                MarkerList.Add(markerList[i]);
            }
        }

        public void AddMarker(double marker)
        {
            // All markers are redrawn with the new one last and green, because
            // RemoveAllMarker(true) wipes both the triangles and MarkerList.
            List<double> newList = new List<double>(MarkerList);

            newList.Add(marker);

            RemoveAllMarker(true);

            AddMarker(newList, newList.Count - 1);

            // IndexOf gives the first equal value, so with duplicates the earliest copy becomes
            // the selected index.
            ChangeSelectedMarker(MarkerList.IndexOf(marker));
        }

        public void ChangeSelectedMarker(int selectedIndex)
        {
            if (Range == 0)
                return;

            // An index outside MarkerList makes the List indexer throw
            // ArgumentOutOfRangeException.
            double location = (MarkerList[selectedIndex] - LowValue) / Range * MainLine.ActualWidth;

            if (LeftLabel > RightLabel)
            {
                location = MainLine.ActualWidth - location;
            }

            // The triangle is found by comparing int-truncated left margins with the recomputed
            // position. If two markers fall on the same pixel, the first one in AddedGraphics is
            // painted.
            UIElement newMarker = AddedGraphics.FirstOrDefault(x => x is Polygon && (int)((x as Polygon).Margin.Left) == (int)location);

            if (newMarker != null)
            {
                (newMarker as Polygon).Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 200, 0));
            }

            // The old marker is repainted black only when a different one was selected before;
            // selecting the same index again leaves it green.
            if (SelectedIndex != -1 && selectedIndex != SelectedIndex)
            {
                double locationOld = (MarkerList[SelectedIndex] - LowValue) / Range * MainLine.ActualWidth;

                if (LeftLabel > RightLabel)
                {
                    locationOld = MainLine.ActualWidth - locationOld;
                }

                UIElement oldMarker = AddedGraphics.FirstOrDefault(x => x is Polygon && (int)((x as Polygon).Margin.Left) == (int)locationOld);

                if (oldMarker != null)
                {
                    (oldMarker as Polygon).Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));
                }
            }

            SelectedIndex = selectedIndex;
        }

        public void RemoveSelectedMarker()
        {
            if (Range == 0)
                return;

            // Only the highlight is undone here: the triangle and its value stay in place, and
            // SelectedIndex returns to -1.
            if (SelectedIndex != -1)
            {
                double locationOld = (MarkerList[SelectedIndex] - LowValue) / Range * MainLine.ActualWidth;

                if (LeftLabel > RightLabel)
                {
                    locationOld = MainLine.ActualWidth - locationOld;
                }

                UIElement oldMarker = AddedGraphics.FirstOrDefault(x => x is Polygon && (int)((x as Polygon).Margin.Left) == (int)locationOld);

                if (oldMarker != null)
                {
                    (oldMarker as Polygon).Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));
                }
            }

            SelectedIndex = -1;
        }

        public void RemoveMarker(double wn)
        {
            if (Range == 0)
                return;

            double location = (wn - LowValue) / Range * MainLine.ActualWidth;

            if (LeftLabel > RightLabel)
            {
                location = MainLine.ActualWidth - location;
            }

            // A value whose pixel matches no triangle changes nothing, so MarkerList and the
            // selection stay as they were.
            UIElement toBeRemoved = AddedGraphics.FirstOrDefault(x => x is Polygon && (int)((x as Polygon).Margin.Left) == (int)location);

            if (toBeRemoved != null)
            {
                // List.Remove drops only the first equal value.
                MarkerList.Remove(wn);

                AddedGraphics.Remove(toBeRemoved);
                MainGrid.Children.Remove(toBeRemoved);

                SelectedIndex = -1;
            }
        }

        public void RemoveAllMarker(bool clearMarkerList = false)
        {
            // The loop runs backwards, so RemoveAt does not shift elements that have not been
            // visited yet. Only Polygons are removed; ticks, labels and bands stay.
            for (int i = AddedGraphics.Count - 1; i >= 0; i--)
            {
                if (AddedGraphics[i] is Polygon)
                {
                    AddedGraphics[i].MouseLeftButtonDown -= triangle_MouseLeftButtonDown;
                    MainGrid.Children.Remove(AddedGraphics[i]);
                    AddedGraphics.RemoveAt(i);
                }
            }

            if (clearMarkerList)
                MarkerList.Clear();

            SelectedIndex = -1;
        }

        public void RemoveDragableMarker()
        {
            // Its click handler is unhooked too, so a removed marker holds no reference back to
            // this control.
            if (DragableMarker != null && IsDragging)
            {
                MainGrid.Children.Remove(DragableMarker);
                DragableMarker.MouseLeftButtonDown -= triangle_MouseLeftButtonDown;
                DragableMarker = null;
            }
        }

        public void AddDragableMarker(double wn)
        {
            if (Range == 0)
                return;

            // Only one draggable marker can exist; a second call is ignored until
            // RemoveDragableMarker runs.
            if (DragableMarker != null)
                return;

            if (LeftLabel == RightLabel)
                return;
            
            Polygon triangle = new Polygon();
            triangle.Points.Add(new Point(4, 0));
            triangle.Points.Add(new Point(8, 15));
            triangle.Points.Add(new Point(0, 15));
           
            triangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 165, 0));

            double location = (wn - LowValue) / Range * MainLine.ActualWidth;

            if (LeftLabel > RightLabel)
            {
                location = MainLine.ActualWidth - location;
            }

            if (location >= MainLine.ActualWidth)
            {
                location = MainLine.ActualWidth - 5;
            }

            triangle.Margin = new Thickness(location, 1, 2, 0);

            triangle.MouseLeftButtonDown += triangle_MouseLeftButtonDown;

            Grid.SetRow(triangle, 0);

            MainGrid.Children.Add(triangle);

            // It is kept outside AddedGraphics, so clearing ticks or markers and rebuilding on
            // resize leave it where it is, without moving it.
            DragableMarker = triangle;
        }

        private void RemoveTicks()
        {
            // Every added element is removed, fixed marker triangles included, but their click
            // handlers stay attached.
            foreach (var element in AddedGraphics)
            {
                MainGrid.Children.Remove(element);
            }

            AddedGraphics.Clear();
        }

        /// <summary>
        /// Rounds range / targetSteps to 1, 2, 5 or 10 times a power of ten. Example: range 1 with
        /// 12 steps gives 0.0833, magnitude -2, magPow 0.01, a most significant digit of (int)(8.33
        /// + 0.5) = 8, promoted to 10, so the step is 0.1.
        /// </summary>
        private double CalcStepSize(double range, double targetSteps)
        {
            // Calculate an initial guess at step size
            double tempStep = range / targetSteps;

            // Get the magnitude of the step size
            double mag = (float)Math.Floor(Math.Log10(tempStep));
            // The most significant digit of tempStep / magPow falls in [1, 10); adding 0.5 and
            // cutting to int rounds it to 1 through 10, so it is never 0.
            double magPow = (float)Math.Pow(10, mag);

            // Calculate most significant digit of the new step size
            double magMsd = (int)(tempStep / magPow + 0.5);

            // Promote the MSD to either 1, 2, or 5
            if (magMsd > 5.0)
            {
                // Digits 6 to 10 all become 10, which moves the step up one order of magnitude.
                magMsd = 10.0;
            }
            else if (magMsd > 2.0)
            {
                magMsd = 5.0;
            }
            else if (magMsd > 1.0)
            {
                magMsd = 2.0;
            }

            return magMsd * magPow;
        }

        private void AddTick(double location, double label, double extraVerticalPosition = 0, double extraHorizontalPosition = 0)
        {
            // Callers pass positions measured from the low end; this mirrors them for a reversed
            // axis.
            if (LeftLabel > RightLabel)
            {
                location = MainLine.ActualWidth - location;
            }

            // Labels equal to an end value are skipped. Ticks within 50 px of the left edge are
            // always skipped, and ticks within 50 px of the right edge are skipped unless
            // m_isLaserStage is set, because && binds tighter than ||.
            if (label == LeftLabel || label == RightLabel || (location > MainLine.ActualWidth - 50 && !m_isLaserStage || location < 50))
                return;

            Rectangle r = new Rectangle();
            r.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));
            r.Height = 10;
            r.Width = 1;
            r.HorizontalAlignment = HorizontalAlignment.Left;
            r.VerticalAlignment = VerticalAlignment.Top;
            // The 1 x 10 px tick hangs just under the line in row 0, shifted 2 px right to match
            // the marker and band offsets.
            r.Margin = new Thickness(location + 2, 3, 2, 1);

            AddedGraphics.Add(r);

            Grid.SetRow(r, 0);

            MainGrid.Children.Add(r);

            Label l = new Label();
            l.Content = label.ToString();
            // extraVerticalPosition is added to the label's left margin and
            // extraHorizontalPosition to its bottom margin; the label sits about 10 px left of its
            // tick in row 1.
            l.Margin = new Thickness(location - 10 + extraVerticalPosition, -5, 10, 3 + extraHorizontalPosition);
            
            RotateTransform rt = new RotateTransform(TextRotation);
            l.LayoutTransform = rt;
            l.HorizontalAlignment = HorizontalAlignment.Left;
            // An upside-down label is pinned to the top of its row so it stays next to the tick.
            if (TextRotation == 180)
            {
                l.VerticalAlignment = VerticalAlignment.Top;
            }

            AddedGraphics.Add(l);

            Grid.SetRow(l, 1);

            MainGrid.Children.Add(l);
        }

        #endregion // Methods

        #region EventHandler

        void ControlAxisWPF_Loaded(object sender, RoutedEventArgs e)
        {
            // Resizes before the first Loaded event do not rebuild the axis, because the handler
            // is only hooked here.
            this.SizeChanged += ControlAxisWPF_SizeChanged;
        }

        void ControlAxisWPF_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Every tracked element is removed, and triangle handlers are unhooked first so the
            // removed triangles no longer start drags.
            foreach (UIElement temp in AddedGraphics)
            {
                if (temp is Polygon)
                {
                    temp.MouseLeftButtonDown -= triangle_MouseLeftButtonDown;
                }

                MainGrid.Children.Remove(temp);
            }

            AddedGraphics.Clear();

            // The marker values are copied before MarkerList is cleared, because AddMarker appends
            // to MarkerList and would otherwise list every value twice.
            List<double> newMarkerList = new List<double>();

            newMarkerList = MarkerList.ToList();

            MarkerList.Clear();

            RemoveAllMarker();

            // Tick sources are tried in order: a value list once one has been given (this class
            // never resets it to null), then a non-empty stage list, then automatic ticks.
            if (LeftLabel != RightLabel)
            {
                if (SingleTickList != null)
                {
                    SetTicks(SingleTickList);
                }
                else if (RangeTickList.Count() != 0)
                {
                    SetTicks(RangeTickList);
                }
                else
                    SetTicks();
            }
            else 
            {
                // With equal end values only the stage overload is tried, and it returns at once
                // because Range is zero.
                SetTicks(RangeTickList);
            }

            // Markers are redrawn after the ticks, since the automatic SetTicks clears
            // AddedGraphics and would remove them too.
            AddMarker(newMarkerList, SelectedIndex);
        }
        
        void triangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Polygon triangle = sender as Polygon;
            if (triangle != null)
            {
                double lowValue = RightLabel > LeftLabel ? LeftLabel : RightLabel;
                double highValue = RightLabel > LeftLabel ? RightLabel : LeftLabel;

                double rangeNew = highValue - lowValue;

                // Turns the left margin back into an axis value. Example: Low 0, High 100, width
                // 500 and margin 100 give 20; on a reversed axis 20 becomes 100 - 20 + 0 = 80.
                double wn = triangle.Margin.Left / MainLine.ActualWidth * rangeNew + lowValue;

                if (LeftLabel > RightLabel)
                {
                    wn = highValue - wn + lowValue;
                }

                SelectedMarker = (int)wn;

                // Pressing any triangle captures the mouse, but only the draggable marker moves in
                // the MouseMove handler.
                LastPoint = Mouse.GetPosition(this);
                OriginalLeftMargin = triangle.Margin.Left;

                // With the capture, the control keeps getting MouseMove and MouseLeftButtonUp
                // after the pointer leaves the triangle.
                Mouse.Capture(this);
            }
        }

        void ControlAxisWPF_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Unlock mouse
            Mouse.Capture(null);
        }

        void ControlAxisWPF_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves count only between a triangle press and the button release.
            if (Mouse.Captured != this)
                return;

            if (!MouseButtonEnabled)
                return;

            // Dragging is blocked while a fixed marker is selected.
            if (DragableMarker != null && SelectedIndex == -1)
            {
                Polygon tempMarker = DragableMarker;

                // The new margin comes from the pointer's total shift since the press, not from
                // the last move, so small errors do not add up: a 30 px move to the right gives a
                // difference of -30 and a margin of OriginalLeftMargin + 30.
                double difference = (LastPoint.X - Mouse.GetPosition(this).X);

                //Difference returns a positive value going to the left, but if left label is higher than right then we move the marker to the left
                if (LeftLabel > RightLabel)
                {
                    tempMarker.Margin = new Thickness(OriginalLeftMargin - difference, tempMarker.Margin.Top, tempMarker.Margin.Right, tempMarker.Margin.Bottom);
                }
                else
                {
                    tempMarker.Margin = new Thickness(OriginalLeftMargin - difference, tempMarker.Margin.Top, tempMarker.Margin.Right, tempMarker.Margin.Bottom);
                }

                // Same margin-to-value conversion as the click handler; the result is cut to int
                // and raises PropertyChanged only when the integer changes.
                double wn = DragableMarker.Margin.Left / MainLine.ActualWidth * Range + LowValue;

                if (LeftLabel > RightLabel)
                {
                    wn = HighValue - wn + LowValue;
                }

                DraggedMarker = (int)wn;
            }
        }

        #endregion // EventHandler

        #region INotifyPropertyChanged Members

        // Certain WPF-specific types like DepedencyObject have their own mechanisms for
        // property change notifications.  Other data types like POCOs do not.  In order
        // to respond to changes in their properties, these POCOs must implement the 
        // INotifyPropertyChanged interface.  It's just special interface with an event 
        // and this is the standard implementation of that interface.
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The handler is copied to a local first, so a listener removed between the null check
            // and the call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the value is unchanged; otherwise it stores the
        /// value and notifies under the caller's property name.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);

            return true;
        }

        #endregion // INotifyPropertyChanged Members
    }

    /// <summary>
    /// One stage range drawn as a band from Min to Max with Name written over it.
    /// </summary>
    public class LaserStageTicks
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Both bounds count as inside; when Min is greater than Max, no value is inside.
        /// </summary>
        public bool IsWithin(double value)
        {
            if (value >= Min && value <= Max)
                return true;

            return false;
        }
    }
}
