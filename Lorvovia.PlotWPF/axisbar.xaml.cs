/*
 * A WPF control that draws a numeric axis and holds a separate title label and an optional colour
 * box. The axis is either one horizontal line or one vertical line on the left or right, with
 * alternating long and short ticks, and each tick carries a formatted value. Three ranges are
 * shared state: Range sets the current and unscaled ranges, Zoom changes only the current one, and
 * the display range follows both unless it is locked. OnRender and RenderToBmp call
 * HorizontalRender or VerticalRender. Each of those first computes a step size, which can rebuild
 * the tick format string, then turns that step into pixel spacing before drawing. Most property
 * setters only store a value and post a redraw.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvovia.Data;

namespace Lorvovia.PlotWPF
{
    /// <summary>
    /// Interaction logic for AxisBar.xaml
    /// </summary>
    public partial class AxisBar : UserControl, IAxis
    {
        /// <summary>
        /// The orientation of the axis
        /// </summary>
        public enum Orientation
        {
            /// <summary>
            /// Horizontal Axix
            /// </summary>
            Horizontal,
            /// <summary>
            /// Vertical axis on the left
            /// </summary>
            VerticalLeft,
            /// <summary>
            /// Vertical axis on the right
            /// </summary>
            VerticalRight
        };
        /// <summary>
        /// The render loops alternate the two lengths, starting with the long one on the first
        /// tick, so ticks 1, 3, 5 and so on are long.
        /// </summary>
        private static int TICK_LENGTH_LONG = 8; // ticklength for numbered ticks
        private static int TICK_LENGTH_SHORT = 4; // ticklength for not numbered ticks
        private object m_ref;
        /// <summary>
        /// Current, possibly zoomed, range. The render code uses its span for pixels-per-unit and
        /// for tick spacing.
        /// </summary>
        private RangeD m_range = new RangeD { Min = 0, Max = 100.0 }; // range of the axis
        /// <summary>
        /// Range last assigned through the Range setter. Zoom leaves it untouched so that ResetZoom
        /// can return to it.
        /// </summary>
        private RangeD m_unscaledRange = new RangeD { Min = 0, Max = 100.0 };
        /// <summary>
        /// Tick values start at this range's Min on a horizontal axis and at its Max on a vertical
        /// one. The axis line is trimmed to this span inside the current range.
        /// </summary>
        private RangeD m_displayRange = new RangeD { Min = 0, Max = 100.0 }; // displayed range, can differ from axis range for zoom
        /// <summary>
        /// Target pixel distance between ticks, at least 5. UpdateStepSize divides the render
        /// length by it, so 400 px at 40 px gives 10 ticks.
        /// </summary>
        private int m_iPixelsPerTick = 40;
        private bool m_allowFractionalIntervals = true;
        /// <summary>
        /// Number of optional '#' decimal places that SetSignificantDigits writes into
        /// m_formatString.
        /// </summary>
        private int m_significantDigits;
        private Orientation m_eOrientation = Orientation.Horizontal;
        private string m_sLabelText = "Axis Title";
        private string m_sLabelUnits = "(Units)";
        private int m_ilblFontSize = 10;
        private int m_ilblPosition = 20;
        private SolidColorBrush m_lblFontColor = Brushes.Black;
        private SolidColorBrush m_lblBoxColor = Brushes.Black;
        private double m_dAxisWeight = 1.0;
        private double m_dTickWeight = 1.0;
        private int m_iNumeralWeight = 10;
        private SolidColorBrush m_BrushColor = Brushes.Black;
        private double m_fontScale = 1.0;
        private bool m_bLockDisplayRange;
        private bool m_significantDigitsAuto = true;
        /// <summary>
        /// Composite format applied to every tick value. The initial "{0:0}" shows whole numbers
        /// until SetSignificantDigits rebuilds it.
        /// </summary>
        private string m_formatString = "{0:0}";
        /// <summary>
        /// Tick values are multiplied by this before formatting, and CalculateSignificantDigits
        /// scales the range span by it. A value of 1000 shows a 0..2 range as 0..2000.
        /// </summary>
        private double m_unitScale = 1.0;
        private bool m_axisSelected;
        /// <summary>
        /// Fraction, from 0 to 1, of the control's length that OnRender gives to the axis, centred
        /// in the control.
        /// </summary>
        private double m_fRenderScale = 1.0;
        private bool m_axisActive = true;
        /// <summary>
        /// Create a new axis bar
        /// </summary>
        public AxisBar()
        {
            // InitializeComponent creates m_lblAxis and m_colorBox, which many setters touch, so
            // it must run first. The label is positioned on Loaded because ActualWidth and
            // ActualHeight are still zero before the first layout pass.
            InitializeComponent();
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Hides UIElement.InvalidateVisual for calls made from this class. The request is posted
        /// through Dispatcher.BeginInvoke, so it returns at once and the real invalidation runs
        /// later on the UI thread. Several setters called in a row each post one request.
        /// </summary>
        private void InvalidateVisual()
        {
            Dispatcher.BeginInvoke(new Action(() => base.InvalidateVisual()));
        }

        #region Properties
        /// <summary>
        /// Keep a referecne
        /// </summary>
        public object Reference { get => m_ref; set => m_ref = value; }

        /// <summary>
        /// The size of each tick mark
        /// </summary>
        public int PixelsPerTick
        {
            get => m_iPixelsPerTick;
            set
            {
                // Clamps the spacing to at least 5 px, so 2 becomes 5. This keeps the tick count
                // in UpdateStepSize from growing very large.
                if (value < 5)
                    m_iPixelsPerTick = 5;
                else
                    m_iPixelsPerTick = value;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Whether the axis can tick on a fractional interval
        /// </summary>
        public bool AllowFractionalIntervals { get => m_allowFractionalIntervals; set => m_allowFractionalIntervals = value; }

        /// <summary>
        /// Set the range of the axis
        /// </summary>
        public RangeD Range
        {
            get => m_range;
                set
            {
                // Setting a range replaces both the current and the unscaled range, so an earlier
                // Zoom is discarded and ResetZoom afterwards returns here.
                m_range = value;
                m_unscaledRange = value;

                //keep display range in sync
                if (!m_bLockDisplayRange)
                    m_displayRange = value;

                InvalidateVisual();
            }
        }

        /// <summary>
        /// Get the range unscaled
        /// </summary>
        public RangeD UnscaledRange
        {
            get => m_unscaledRange;
        }

        /// <summary>
        /// The range displayed by the axis
        /// </summary>
        public RangeD DisplayRange
        {
            get => m_displayRange;
                set
            {
                m_displayRange = value;

                // The lock is derived from the value. With Range 0..100, a display range of 10..50
                // locks it, so later Range and Zoom calls keep 10..50. Assigning exactly 0..100
                // unlocks it.
                if ((m_displayRange.Min != m_range.Min) || (m_displayRange.Max != m_range.Max))
                    m_bLockDisplayRange = true;
                else
                    m_bLockDisplayRange = false;

                InvalidateVisual();
            }
        }

        /// <summary>
        /// The unit scaling factor (also effects labelling and tickborders)
        /// </summary>
        public double DisplayUnitScale { get => m_unitScale; set
            {
                m_unitScale = value;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// How many significant digits to use in tickmark labelling
        /// </summary>
        public int SignificantDigits
        {
            get => m_significantDigits;
                set
            {
                // Math.Abs turns -2 into 2. While SignificantDigitsAuto is true, the next render
                // recomputes the digits and overwrites this value, so a manual count only lasts
                // when auto is off.
                m_significantDigits = Math.Abs(value);
                SetSignificantDigits();
            }
        }

        /// <summary>
        /// Tells whether the axis should automatically calculate significant digits
        /// </summary>
        public bool SignificantDigitsAuto
        {
            get => m_significantDigitsAuto;
            set
            {
                // Only rebuilds the format from the current digit count and posts no redraw. When
                // this is true, the recalculation happens inside the next UpdateStepSize.
                m_significantDigitsAuto = value;
                SetSignificantDigits();
            }
        }

        /// <summary>
        /// Whether the zoom amount should be locked to the current state or allow itself to track axis zooms
        /// </summary>
        public bool LockDisplayRange
        {
            get => m_bLockDisplayRange;
            set
            {
                m_bLockDisplayRange = value;
                // Unlocking snaps the display range back to the current range, though no redraw is
                // posted here.
                if (!value)
                    m_displayRange = m_range;
            }
        }

        /// <summary>
        /// The axis label
        /// </summary>
        public string AxisLabel
        {
            get => m_sLabelText;
            set
            {
                m_sLabelText = value;
                // The label shows "title units" joined by a space. InvalidateMeasure and
                // UpdateLayout then run a layout pass synchronously so the label's size is
                // refreshed.
                m_lblAxis.Content = m_sLabelText + " " + m_sLabelUnits;
                PositionLabel();
                InvalidateMeasure();
                UpdateLayout();
            }
        }

        /// <summary>
        /// Set the axis unit label
        /// </summary>
        public string AxisUnits
        {
            get => m_sLabelUnits;
            set
            {
                m_sLabelUnits = value;
                m_lblAxis.Content = m_sLabelText + " " + m_sLabelUnits;
                PositionLabel();
                InvalidateMeasure();
                UpdateLayout();
            }
        }
        /// <summary>
        /// Tells whether the axis label is visible
        /// </summary>
        public bool IsAxisLabelVisible
        {
            // Collapsed rather than Hidden, so a hidden label takes no layout space. RenderToBmp
            // checks this before drawing its own copy of the title.
            get => m_lblAxis.Visibility == Visibility.Visible;
            set => m_lblAxis.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }
        //-----------------------------------------------------------------------------
        //  Axis Display properties
        //  The Colour, Weight, FontSize, and NumberWeight of the lines and tickborders
        //-----------------------------------------------------------------------------

        // Colour of the axisline
        public SolidColorBrush AxisColor { get => m_BrushColor; 
            set
            {
                m_BrushColor = value;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Axis line weight
        /// </summary>
        public double AxisWeight
        {
            get => m_dAxisWeight;
            set
            {
                // Rounds to a whole pixel width. Math.Round uses banker's rounding, so 1.6 gives
                // 2, 0.4 gives 0 and 2.5 gives 2.
                m_dAxisWeight = Math.Round(value);
                InvalidateVisual();
            }
        }

        /// <summary>
        /// How thick to make the tickmarks
        /// </summary>
        public double TickWeight { get => m_dTickWeight;
                set
            {
                m_dTickWeight = Math.Round(value);
                InvalidateVisual();
            }
        }

        /// <summary>
        /// How thick to make the tick text
        /// </summary>
        public int NumeralWeight
        {
            get => m_iNumeralWeight;
            set
            {
                // Clamps to 9..15. The value is used as the em size of the tick numerals, so 20
                // becomes 15 and 4 becomes 9.
                if (value < 9)
                    m_iNumeralWeight = 9;
                else if (value > 15)
                    m_iNumeralWeight = 15;
                else
                    m_iNumeralWeight = value;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// The position of the label
        /// </summary>
        public int LabelPosition
        {
            get => m_ilblPosition;
            set
            {
                // Only RenderToBmp reads this. It is the vertical gap, in pixels, between the axis
                // line and the title it draws for a horizontal axis.
                m_ilblPosition = value;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// The font size of the axix label
        /// </summary>
        public int LabelFontSize
        {
            get => m_ilblFontSize;
            set
            {
                m_ilblFontSize = value;
                // Updates the live label as well, because RenderToBmp sizes its own title from
                // m_lblAxis.FontSize.
                m_lblAxis.FontSize = value;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// The color of the label text
        /// </summary>
        public SolidColorBrush LabelFontColor
        {
            get => m_lblFontColor;
                set
            {
                m_lblFontColor = value;
                m_lblAxis.Foreground = value;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// The label box colour
        /// </summary>
        public SolidColorBrush LabelBoxColor
        {
            get => m_lblBoxColor;
            set
            {
                m_lblBoxColor = value;
                // Assigning a colour also shows the box. PositionLabel only places the box while
                // it is visible, and it is called after this.
                m_colorBox.Background = value;
                m_colorBox.Visibility = Visibility.Visible;
                InvalidateVisual();
                PositionLabel();
            }
        }

        /// <summary>
        /// The amount to scale the font size
        /// </summary>
        public double FontScale
        {
            get => m_fontScale;
            set
            {
                m_fontScale = value;
                // Every scaled value is rebuilt from fixed bases of 1 and 10, so earlier
                // AxisWeight, TickWeight and NumeralWeight settings are replaced. The setters'
                // rounding and clamping are bypassed. A scale of 2 gives weights of 2.0 and sizes
                // of 20, and 1.25 gives 12.5, which rounds to 12.
                m_dAxisWeight = 1.0 * m_fontScale;
                m_dTickWeight = 1.0 * m_fontScale;
                m_ilblFontSize = (int)Math.Round(10.0 * m_fontScale);
                m_iNumeralWeight = (int)Math.Round(10.0 * m_fontScale);
                InvalidateVisual();
            }
        }

        /// <summary>
        /// The orientation of the axis
        /// </summary>
        public Orientation AxisOrientation
        {
            get => m_eOrientation;
                set
            {
                // The label is repositioned as well as redrawn, because rotation and placement
                // depend on the orientation.
                m_eOrientation = value;
                InvalidateVisual();
                PositionLabel();
            }
        }

        /// <summary>
        /// Whether the axis is selected
        /// </summary>
        public bool AxisSelected
        {
            get => m_axisSelected;
                set
            {
                m_axisSelected = value;
                // Goes through the AxisWeight setter, so the value is rounded and a redraw is
                // posted. A selected axis draws a 2 px line.
                if (m_axisSelected)
                    AxisWeight = 2;
                else
                    AxisWeight = 1;
            }
        }

        /// <summary>
        /// Set the render scaling factor (used for rendering the files horizontally on their own plots)
        /// </summary>
        public double RenderScale
        {
            set
            {
                // Write-only and clamped to 0..1, so 1.5 becomes 1 and -0.2 becomes 0.
                m_fRenderScale = Math.Max(0.0, Math.Min(value, 1.0));
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Whether the axis is active or not (used to determine whether zoom operations should zoom with J)
        /// </summary>
        public bool Active { get => m_axisActive; set => m_axisActive = value; }
        #endregion
        #region functions
        #region Zoomfunctions
        /// <summary>
        /// Zoom the display range of the axis
        /// </summary>
        /// <param name="range">The new display range</param>
        public void Zoom(RangeD range)
        {
            // Only the current range changes, which keeps m_unscaledRange available to ResetZoom.
            m_range = range;

            if (!m_bLockDisplayRange)
                m_displayRange = range;

            InvalidateVisual();
        }

        /// <summary>
        /// Reset the zoom caused by the above Zoom() call (a manual range readjustment is unaffected)
        /// </summary>
        public void ResetZoom()
        {
            // Returns to the range last given through Range, undoing any number of Zoom calls in
            // one step.
            m_range = m_unscaledRange;

            if (!m_bLockDisplayRange)
                m_displayRange = m_unscaledRange;

            InvalidateVisual();
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// ticks is the tick count from UpdateStepSize. If the scaled span exceeds it, each tick
        /// covers more than one unit and no decimals are shown. Otherwise the digits are
        /// floor(log10(ticks / span)) + 1. With a span of 0.5 and 10 ticks, the ratio is 20, the
        /// log is 1.30, and 1 + 1 gives 2 digits. A span of 10 over 10 ticks gives ratio 1 and 1
        /// digit.
        /// </summary>
        private void CalculateSignificantDigits(int ticks)
        {
            var dataDifference = Math.Abs(m_range.Max - m_range.Min);

            dataDifference *= m_unitScale;

            double pixelsPerUnit;

            if (dataDifference > ticks)
            {
                m_significantDigits = 0;
            }
            else
            {
                pixelsPerUnit = ticks / dataDifference;
                m_significantDigits = (int)(Math.Log(pixelsPerUnit, 10)) + 1;
            }

            SetSignificantDigits();
        }

        /// <summary>
        /// Builds "{0:0." followed by one '#' per digit and "}". For 2 digits this is "{0:0.##}",
        /// which shows 3.14159 as 3.14 and 3 as 3, because '#' places are optional.
        /// </summary>
        private void SetSignificantDigits()
        {
            m_formatString = "{0:0.";

            for (var count = 0; count < m_significantDigits; count++)
            {
                m_formatString += "#";
            }

            m_formatString += "}";
        }

        /// <summary>
        /// Converts a step in value units into pixels: |step| / |current span| × usable length. The
        /// length is the rect extent less the tick weight and 0.2. With step 10, range 0..100 and
        /// 401.2 px at weight 1, the length is 400 and the spacing is 40 px.
        /// </summary>
        private double UpdatePixelsPerTick(double stepSize, Rect renderRect)
        {
            var left = renderRect.Left;
            var top = renderRect.Top;
            var right = renderRect.Right;
            var bottom = renderRect.Bottom;
            var deltaX = right - left;
            var deltaY = bottom - top;

            double renderWidth;
            if (m_eOrientation == Orientation.Horizontal)
            {
                renderWidth = deltaX - m_dTickWeight - 0.2;
            }
            else
            {
                renderWidth = deltaY - m_dTickWeight - 0.2;
            }

            var difference = Math.Abs(m_range.Max - m_range.Min);

            return (Math.Abs(stepSize) / difference) * renderWidth;
        }

        /// <summary>
        /// The tick count is the length less the tick weight, divided by PixelsPerTick, and at
        /// least 1. The step is the display span divided by that count, so it is negative when Max
        /// &lt; Min. A width of 401 at weight 1 gives 400/40 = 10 ticks, and 0..100 gives a step of
        /// 10.
        /// </summary>
        private double UpdateStepSize(Rect renderRect)
        {
            var left = renderRect.Left;
            var top = renderRect.Top;
            var right = renderRect.Right;
            var bottom = renderRect.Bottom;
            var deltaX = right - left;
            var deltaY = bottom - top;

            double renderWidth;
            if (m_eOrientation == Orientation.Horizontal)
            {
                renderWidth = (deltaX - m_dTickWeight);
            }
            else
            {
                renderWidth = (deltaY - m_dTickWeight);
            }
            //pixels per tick should be set in setter
            var desiredTicks = (int)(renderWidth / m_iPixelsPerTick);
            if (desiredTicks < 1)
                desiredTicks = 1;
            var stepSize = (m_displayRange.Max - m_displayRange.Min) / desiredTicks;

            if (!m_allowFractionalIntervals)
            {
                // Without fractional intervals the step is cut down to a multiple of 25. The %
                // operator keeps the sign, so 60 gives 50, -60 gives -50, and 10 gives 0, which
                // then becomes 25 or -25 following the direction of the range.
                var remainder = stepSize % 25;
                stepSize -= remainder;

                if (stepSize == 0)
                    stepSize = (m_displayRange.Max - m_displayRange.Min) > 0 ? 25 : -25;
            }

            // The callers format their first label after this returns, so a newly computed digit
            // count is already in m_formatString.
            if (SignificantDigitsAuto)
                CalculateSignificantDigits(desiredTicks);

            return stepSize;
        }

        /// <summary>
        /// Places the WPF label inside its Canvas using measured Actual sizes. A horizontal axis
        /// centres the label at the bottom. The vertical axes rotate the label -90° and set its top
        /// half its length below the middle so it reads upward centred. They differ only in left
        /// offset (half versus twice the label height). The colour box follows two box widths
        /// further down.
        /// </summary>
        private void PositionLabel()
        {
            if (m_eOrientation == Orientation.Horizontal)
            {
                Canvas.SetBottom(m_lblAxis, -2);
                Canvas.SetLeft(m_lblAxis, ActualWidth / 2 - m_lblAxis.ActualWidth / 2);
            }
            if (m_eOrientation == Orientation.VerticalRight)
            {
                m_lblAxis.RenderTransform = new RotateTransform(-90, 0, m_lblAxis.ActualHeight / 2);
                Canvas.SetTop(m_lblAxis, ActualHeight / 2 + m_lblAxis.ActualWidth / 2);
                Canvas.SetLeft(m_lblAxis, m_lblAxis.ActualHeight / 2);
                if (m_colorBox.Visibility == Visibility.Visible)
                {
                    m_colorBox.RenderTransform = new RotateTransform(-90, 0, m_colorBox.ActualHeight / 2);
                    Canvas.SetTop(m_colorBox, ActualHeight / 2 + m_lblAxis.ActualWidth / 2 + m_colorBox.Width * 2);
                    Canvas.SetLeft(m_colorBox, m_lblAxis.ActualHeight / 2);
                }
            }
            else if (m_eOrientation == Orientation.VerticalLeft)
            {
                m_lblAxis.RenderTransform = new RotateTransform(-90, 0, m_lblAxis.ActualHeight / 2);
                Canvas.SetTop(m_lblAxis, ActualHeight / 2 + m_lblAxis.ActualWidth / 2);
                Canvas.SetLeft(m_lblAxis, m_lblAxis.ActualHeight * 2);
                if (m_colorBox.Visibility == Visibility.Visible)
                {
                    m_colorBox.RenderTransform = new RotateTransform(-90, 0, m_colorBox.ActualHeight / 2);
                    Canvas.SetTop(m_colorBox, ActualHeight / 2 + m_lblAxis.ActualWidth / 2 + m_colorBox.Width * 2);
                    Canvas.SetLeft(m_colorBox, m_lblAxis.ActualHeight * 2);
                }
            }
        }

        /// <summary>
        /// Pixels per value unit come from the whole rect over the current range. When the display
        /// range is inside it, the line ends are trimmed. For example, 400 px over 0..100 gives 4
        /// px/unit, and a display Min of 10 moves the left end 40 px right. With a reversed range,
        /// the scale is negative and the opposite end is trimmed.
        /// </summary>
        private void HorizontalRender(DrawingContext drawingContext, Rect renderRect)
        {
            var left = renderRect.Left;
            var top = renderRect.Top;
            var right = renderRect.Right;
            var bottom = renderRect.Bottom;
            var scaleFactor = renderRect.Width / (m_range.Max - m_range.Min);
            double startX, endX;

            if (m_range.Min != m_displayRange.Min)
            {
                var offset = scaleFactor * (m_displayRange.Min - m_range.Min);

                if (m_range.Min < m_range.Max)
                    left += offset;
                else
                    right -= offset;
            }

            if (m_range.Max != m_displayRange.Max)
            {
                var offset = scaleFactor * (m_range.Max - m_displayRange.Max);

                if (m_range.Min < m_range.Max)
                    right -= offset;
                else
                    left += offset;
            }

            startX = left;
            endX = right;

            // The line sits on the top edge, moved down half its weight so the whole stroke stays
            // inside the rect. Ticks then hang downward from it.
            var axisStartY = top + m_dAxisWeight / 2;
            var axisEndY = axisStartY;
            var axisPen = new Pen(m_BrushColor, m_dAxisWeight);
            var axisStartPoint = new Point(startX, axisStartY);
            var axisEndPoint = new Point(endX, axisEndY);
            drawingContext.DrawLine(axisPen, axisStartPoint, axisEndPoint);
            //draw tickborders
            var stepSize = UpdateStepSize(renderRect);
            var width = UpdatePixelsPerTick(stepSize, renderRect);
            // Tick values start at the display Min and rise by the step at each tick. The first
            // tick is inset half a tick weight so its stroke is not clipped at the line's end.
            var currentValue = m_displayRange.Min;
            var offSet = 0.0;
            var formattedText = string.Format(m_formatString, (currentValue * m_unitScale) + offSet);
            var tickLength = true;
            var tickPen = new Pen(m_BrushColor, m_dTickWeight);

            for (var x = startX + m_dTickWeight / 2; x <= endX - m_dTickWeight / 2; x += width)
            {
                int lineLength;
                if (tickLength)
                {
                    lineLength = TICK_LENGTH_LONG;
                    tickLength = !tickLength;
                }
                else
                {
                    lineLength = TICK_LENGTH_SHORT;
                    tickLength = !tickLength;
                }
                //draw vertical bar
                var tickStart = new Point(x, axisStartY);
                var tickEnd = new Point(x, axisStartY + lineLength);
                var text = new FormattedText(formattedText,
                    System.Globalization.CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight,
                    new Typeface("Calibri"),
                    m_iNumeralWeight,
                    m_BrushColor);
                Point textPoint;

                // Labels sit 10 px below the line, 2 px past a long tick. One is left-aligned when
                // x is less than the spacing and right-aligned within one spacing of the end, so
                // edge labels do not run past the line. The rest are centred on their tick.
                if (x < width)
                    textPoint = new Point(x, axisStartY + 10);
                else if (x > endX - width)
                    textPoint = new Point(x - text.Width, axisStartY + 10);
                else
                    textPoint = new Point(x - text.Width / 2, axisStartY + 10);

                drawingContext.DrawLine(tickPen, tickStart, tickEnd);
                drawingContext.DrawText(text, textPoint);
                currentValue += stepSize;
                formattedText = string.Format(m_formatString, (currentValue * m_unitScale) + offSet);
            }
        }

        /// <summary>
        /// Mirrors HorizontalRender with y growing downward. For an ascending range, a higher
        /// display Min raises the bottom end and a lower display Max lowers the top end. The line
        /// is inset half its weight from the right edge for VerticalRight or from the left edge
        /// otherwise.
        /// </summary>
        private void VerticalRender(DrawingContext drawingContext, Rect renderRect)
        {
            var left = renderRect.Left;
            var top = renderRect.Top;
            var right = renderRect.Right;
            var bottom = renderRect.Bottom;
            var scaleFactor = renderRect.Height / (m_range.Max - m_range.Min);
            double vertical;

            if (m_range.Min != m_displayRange.Min)
            {
                var offset = scaleFactor * (m_displayRange.Min - m_range.Min);

                if (m_range.Min < m_range.Max)
                    bottom -= offset;
                else
                    top += offset;
            }

            if (m_range.Max != m_displayRange.Max)
            {
                var offset = scaleFactor * (m_range.Max - m_displayRange.Max);

                if (m_range.Min < m_range.Max)
                    top += offset;
                else
                    bottom -= offset;
            }

            if (m_eOrientation == Orientation.VerticalRight)
                vertical = right - m_dAxisWeight / 2;
            else
                vertical = left + m_dAxisWeight / 2;

            var axisStartX = vertical;
            var axisEndX = axisStartX;
            var axisStartY = top;
            var axisEndY = bottom;
            var axisPen = new Pen(m_BrushColor, m_dAxisWeight);
            var axisStartPoint = new Point(vertical, axisStartY);
            var axisEndPoint = new Point(axisEndX, axisEndY);
            drawingContext.DrawLine(axisPen, axisStartPoint, axisEndPoint);
            //draw tickborders
            var stepSize = UpdateStepSize(renderRect);
            var width = UpdatePixelsPerTick(stepSize, renderRect);
            // Values run from the display Max at the top and fall by the step at each tick moving
            // down, so larger values appear higher.
            var currentValue = m_displayRange.Max;
            var offSet = 0.0;
            var formattedText = string.Format(m_formatString, (currentValue * m_unitScale) + offSet);
            var tickLength = true;
            var tickPen = new Pen(m_BrushColor, m_dTickWeight);

            for (var y = axisStartY + m_dTickWeight / 2; y <= axisEndY - m_dTickWeight / 2; y += width)
            {
                int lineLength;
                if (tickLength)
                {
                    lineLength = TICK_LENGTH_LONG;
                    tickLength = !tickLength;
                }
                else
                {
                    lineLength = TICK_LENGTH_SHORT;
                    tickLength = !tickLength;
                }
                //draw vertical bar
                var tickStart = new Point(vertical, y);
                Point tickEnd;
                // Ticks point away from the outer edge: leftward on a right-hand axis and
                // rightward on a left-hand one. Labels go on the same side, 10 px from the line,
                // and are right-aligned on a right-hand axis.
                if (m_eOrientation == Orientation.VerticalRight)
                    tickEnd = new Point(vertical - lineLength, y);
                else
                    tickEnd = new Point(vertical + lineLength, y);
                var text = new FormattedText(formattedText,
                    System.Globalization.CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight,
                    new Typeface("Calibri"),
                    m_iNumeralWeight,
                    m_BrushColor);
                Point textPoint;

                // A label's top is at its tick near the top end and its bottom is at the tick near
                // the bottom end. Elsewhere it is centred vertically on the tick, which keeps end
                // labels inside the line's span.
                if (y < width)
                {
                    if (m_eOrientation == Orientation.VerticalRight)
                        textPoint = new Point(vertical - 10 - text.Width, y);
                    else
                        textPoint = new Point(vertical + 10, y);
                }
                else if (y > axisEndY - width)
                {
                    if (m_eOrientation == Orientation.VerticalRight)
                        textPoint = new Point(vertical - 10 - text.Width, y - text.Height);
                    else
                        textPoint = new Point(vertical + 10, y - text.Height);
                }
                else
                {
                    if (m_eOrientation == Orientation.VerticalRight)
                        textPoint = new Point(vertical - 10 - text.Width, y - text.Height / 2);
                    else
                        textPoint = new Point(vertical + 10, y - text.Height / 2);
                }

                drawingContext.DrawLine(tickPen, tickEnd, tickStart);
                drawingContext.DrawText(text, textPoint);
                currentValue -= stepSize;
                formattedText = string.Format(m_formatString, (currentValue * m_unitScale) + offSet);
            }
        }
        #endregion
        /// <summary>
        /// Render the axis to a bitmap (used by the plot widget to render scaled image)
        /// </summary>
        /// <param name="drawingContext">The drawing context</param>
        /// <param name="renderRect">The rendering rect</param>
        /// <param name="textScale">Font scaling</param>
        public void RenderToBmp(DrawingContext drawingContext, Rect renderRect, float textScale = 1.0f)
        {
            //save current drawing settings
            var savedBrushColor = m_BrushColor;
            // Brush and font scale are saved so the on-screen look can be restored after drawing
            // black, scaled output.
            var savedFontScale = m_fontScale;
            //set the font scaling
            m_BrushColor = Brushes.Black;
            // The FontScale setter resets both weights to textScale and both font sizes to 10 ×
            // textScale before anything is drawn.
            FontScale = textScale;
            var left = renderRect.Left;
            var top = renderRect.Top;
            var right = renderRect.Right;
            var bottom = renderRect.Bottom;
            // The title is sized from the live label's FontSize times the new scale and uses
            // Display text formatting.
            var text = new FormattedText(m_sLabelText + " " + m_sLabelUnits,
                System.Globalization.CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface("Calibri"),
                m_lblAxis.FontSize * FontScale,
                Brushes.Black,
                null,
                TextFormattingMode.Display);

            // The weights were already set to textScale by FontScale, so with textScale 2 these
            // lines make them 4.
            m_dAxisWeight *= textScale;
            m_dTickWeight *= textScale;

            if (m_eOrientation == Orientation.Horizontal)
            {
                HorizontalRender(drawingContext, renderRect);

                //draw text
                if (IsAxisLabelVisible)
                {
                    // Centres the title horizontally and places it LabelPosition pixels below the
                    // axis line, plus 5 px per unit of extra font scale.
                    var x = left + (right - left) / 2 - text.Width / 2;
                    //+5 ensures no gap
                    var y = top + m_dAxisWeight / 2 + m_ilblPosition + (FontScale - 1) * 5;
                    var textPoint = new Point(x, y);
                    drawingContext.DrawText(text, textPoint);
                }
            }
            else
            {
                VerticalRender(drawingContext, renderRect);
                //draw text
                if (IsAxisLabelVisible)
                {
                    if (m_eOrientation == Orientation.VerticalRight)
                    {
                        // Under a -90° rotation a point (x, y) lands at page (y, -x). The text
                        // starts at (left - 15·(scale-1), top + H/2 + W/2) and runs upward, which
                        // centres it on the rect's height. Pop must pair with PushTransform so the
                        // rotation does not reach later drawing.
                        var rr = new RotateTransform(-90);
                        drawingContext.PushTransform(rr);
                        var x = -top - renderRect.Height / 2 - text.Width / 2;
                        var y = left - (FontScale - 1) * 15;
                        drawingContext.DrawText(text, new Point(x, y));
                        drawingContext.Pop();
                    }
                    else
                    {
                        // Under +90° a point (x, y) lands at page (-y, x). The text starts at
                        // (right - 15·(scale-1), top + H/2 - W/2) and runs downward, centred on
                        // the rect's height.
                        var rr = new RotateTransform(90);
                        drawingContext.PushTransform(rr);
                        var x = top + renderRect.Height / 2 - text.Width / 2;
                        var y = -right + (FontScale - 1) * 15;
                        drawingContext.DrawText(text, new Point(x, y));
                        drawingContext.Pop();
                    }
                }
            }

            //revert to previous drawing settings
            m_BrushColor = savedBrushColor;
            // Restoring through the FontScale setter rebuilds weights and font sizes from the
            // saved scale. A weight set earlier, such as 2 from AxisSelected, comes back as 1 ×
            // scale. The posted redraw then repaints the on-screen control.
            FontScale = savedFontScale;
            InvalidateVisual();
        }

        #endregion
        #region Windows Functions
        /// <summary>
        /// Shrinks the axis rect along its length by RenderScale and centres it. A width of 400 at
        /// scale 0.5 gives a 200 px rect starting at x = 100.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            var width = ActualWidth;
            var height = ActualHeight;

            if (m_eOrientation == Orientation.Horizontal)
            {
                var adjustedWidth = width * m_fRenderScale;
                HorizontalRender(drawingContext, new Rect((width - adjustedWidth) * 0.5, 0, adjustedWidth, height));
            }
            else
            {
                var adjustedHeight = height * m_fRenderScale;
                VerticalRender(drawingContext, new Rect(0, (height - adjustedHeight) * 0.5, width, adjustedHeight));
            }
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // This is the first point where ActualWidth and ActualHeight are real, so label
            // centring can work.
            PositionLabel();
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Re-centres the label and colour box with the control's new size.
            PositionLabel();
        }
        #endregion
    }
}
