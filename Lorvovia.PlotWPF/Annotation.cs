namespace Lorvovia.PlotWPF
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Media;
    using Lorvovia.Data;

    /// <summary>
    /// Describes the style of the annotation indicator box
    /// </summary>
    public enum AnnotationStyle
    {
        /// <summary>
        /// Rounded ends on the annotation box
        /// </summary>
        Default,
        /// <summary>
        /// Square ends on the annotation box
        /// </summary>
        NoRounding
    }
    /// <summary>
    /// Real world annotation.  Annotations are described by a control point, a string annotation and a 
    /// location for the annotation.
    /// </summary>
    public abstract class Annotation : Graphic
    {
        #region Member Attributes

        /// <summary>
        /// Control Point
        /// </summary>
        protected Point m_metricLocPoint;
        /// <summary>
        /// The location of the string annotation
        /// </summary>
        protected Point m_metricLocAnnotation;
        /// <summary>
        /// The Style of the annotation
        /// </summary>
        protected AnnotationStyle m_style;
        /// <summary>  
        /// Formatted textcontent for annotation string
        /// </summary>
        protected FormattedText m_formattedText;
        /// <summary>
        /// Represents state of the point being selected
        /// </summary>
        protected bool m_pointCaptured = false;
        /// <summary>
        /// Represents the state of the annotation string being selected
        /// </summary>
        protected bool m_annotationCaptured;
        /// <summary> 
        /// The annotation string
        /// </summary>
        protected string m_sContent = "";
        /// <summary>
        /// The visible font size
        /// </summary>
        protected int m_annotationFontSize = 13;
        /// <summary>
        /// The annotation margin
        /// </summary>
        protected int m_margin = 2;
        /// <summary>
        /// The width of the control point
        /// </summary>
        protected int m_pointWidth = 4;
        /// <summary>
        /// Annotation corner radius
        /// </summary>
        protected double m_cornerRadius = 2;
        /// <summary>
        /// Flag to determine if the label is visible
        /// </summary>
        protected bool m_isLblVisible = true;
        /// <summary>
        /// Foreground text brush
        /// </summary>
        protected Brush m_brushText = Brushes.White;
        #endregion

        #region Construction
        /// <summary>
        /// Blank constructor
        /// </summary>
        public Annotation()
        {
            // Setting Content builds the formatted text, so label measuring and drawing work right
            // after construction. Setting Thickness creates the pen.
            Content = "";
            Thickness = 2;
        }
        /// <summary>
        /// Priamry constructor - location set as an attribute of the data
        /// </summary>
        /// <param name="metricPointLoc">Metric point location for the control point metricPointLoc</param>
        /// <remarks>
        /// Description: The metric point location of the string annotation 
        /// is the same actual metric point control point.
        /// </remarks>
        public Annotation(Point metricPointLoc)
            : this(metricPointLoc, Brushes.OliveDrab)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="metricPointLoc">Metric point location</param>
        /// <param name="brush">Annotation slection color</param>
        public Annotation(Point metricPointLoc, SolidColorBrush brush)
        {
            // The Brush setter picks the text colour by luminance and rebuilds the formatted text.
            // With no pen yet, Thickness reads as 1 here, and the next assignment rebuilds the pen
            // at 2.
            Brush = brush;
            m_metricLocPoint = metricPointLoc;
            // The label starts at the control point.
            m_metricLocAnnotation = metricPointLoc;
            Content = "";
            Thickness = 2;
        }

        /// <summary>
        /// Constructor that specifies a different location for the string annotation.
        /// </summary>
        /// <param name="metricPointLoc">Metric Control Point location</param>
        /// <param name="metricAnnotationLoc">Metric string annotation location</param>
        /// <param name="brush">Annotation color</param>
        public Annotation(Point metricPointLoc, Point metricAnnotationLoc, SolidColorBrush brush)
            : this(metricPointLoc, brush)
        {
            m_metricLocAnnotation = metricAnnotationLoc;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Metric string annotation location
        /// </summary>
        public virtual Point MetricLabelLocation
        {
            get { return m_metricLocAnnotation; }

            set
            {
                // LocationChanged fires only for a real change, but the redraw is requested every
                // time.
                if (value != m_metricLocAnnotation)
                {
                    m_metricLocAnnotation = value;
                    FireLocationChanged(this);
                }
                Invalidate();
            }
        }
        /// <summary>
        /// Metric point location
        /// </summary>
        public virtual Point MetricPointLocation
        {
            get { return m_metricLocPoint; }

            set
            {
                if (value != m_metricLocPoint)
                {
                    m_metricLocPoint = value;
                    FireLocationChanged(this);
                }
                Invalidate();
            }
        }
        /// <summary>
        /// string annotation content.  As content changes, the actual formatted text also 
        /// changes.
        /// </summary>
        public virtual string Content
        {
            get { return m_sContent; }
            set
            {
                // The font size and text brush are read now. A later change to either shows only
                // after Content is set again.
                m_sContent = value;
                // generate the text from the new string
                m_formattedText = new FormattedText(m_sContent,
                    CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight,
                    new Typeface("Calibri"),
                    m_annotationFontSize,
                    m_brushText);

                Invalidate();
            }
        }
        /// <summary>
        /// Size of the control point
        /// </summary>
        public int PointRadius
        {
            get { return m_pointWidth; }
            set { m_pointWidth = value; }
        }
        /// <summary>
        /// Accesorial brush location
        /// </summary>
        public override SolidColorBrush Brush
        {
            set
            {
                // The pen keeps its current thickness. Content is reassigned so the text is
                // rebuilt with the new foreground brush.
                UpdatePen(value, Thickness);
                m_brushText = GetForegroundBrush(value);
                Content = m_sContent;
            }
            get { return base.Brush; }
        }
        /// <summary>
        /// Visiblity of the annotation string
        /// </summary>
        public bool IsLabelVisible
        {
            get
            {
                return m_isLblVisible;
            }

            set
            {
                if (value != m_isLblVisible)
                {
                    m_isLblVisible = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Annotation Style
        /// </summary>
        public AnnotationStyle Style
        {
            get { return m_style; }
            set
            {
                m_style = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Radius of the rounded corners
        /// </summary>
        public double AnnotationCornerRadius
        {
            get { return m_cornerRadius; }
            set
            {
                m_cornerRadius = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Margin of the annotation indicator box
        /// </summary>
        public int Margin
        {
            get { return m_margin; }
            set
            {
                m_margin = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Is the point or the string annotation currently captured
        /// </summary>
        public override bool Captured
        {
            get { return PointCaptured || LabelCaptured; }
        }
        /// <summary>
        /// Is the point captured?
        /// </summary>
        public bool PointCaptured
        {
            get { return m_pointCaptured; }
            set { m_pointCaptured = value; }
        }
        /// <summary>
        /// Is the annotation string captured?
        /// </summary>
        public bool LabelCaptured
        {
            get { return m_annotationCaptured; }
            set { m_annotationCaptured = value; }
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Color to use when selected
        /// </summary>
        protected SolidColorBrush SelectedBrush
        {
            get
            {
                Color baseColor = Brush.Color;
                bool lower = false;

                // check if color is lighter or darker
                float[] vals = { baseColor.R, baseColor.G, baseColor.B };

                if (Array.TrueForAll(vals, (value) => { return value < 128; }))
                    lower = true;

                // update color accordingly
                if (lower)
                {
                    Color tempColor = Color.Add(baseColor, Color.FromArgb(0, 10, 10, 150));
                    return new SolidColorBrush(tempColor);
                }
                else
                {
                    Color tempColor = Color.Subtract(baseColor, Color.FromArgb(0, 150, 150, 150));
                    return new SolidColorBrush(tempColor);
                }
            }
        }

        /// <summary>
        /// Determine rectangle in which the annotation label resides in 
        /// the coordinate system of the GUI (pixels)
        /// </summary>
        /// <param name="translator">Translator</param>
        protected virtual Rect GetLabelPixRect(CoordinatesTranslator translator)
        {
            // The label location is the top-left pixel corner. Example: text 40 x 16 with margin 2
            // gives a 44 x 20 box.
            Point labelLoc = translator.CoordinatesToPixels(MetricLabelLocation);

            // calculate width and height as pixels
            var width = m_formattedText.Width + 2 * m_margin;
            var height = m_formattedText.Height + 2 * m_margin;
            return new Rect(labelLoc.X, labelLoc.Y, width, height);
        }

        /// <summary>
        /// Determine rectangle in which the annotation label resides in 
        /// the metric coordinate system (um)
        /// </summary>
        /// <param name="translator">Translator</param>
        /// <returns>Rectangle in which the label resides in the metric coordinate system (um)</returns>
        protected virtual Rect GetLabelMetricRect(CoordinatesTranslator translator)
        {
            Point labelLoc = MetricLabelLocation;

            // calculate width and height in um's
            var widthMetric = translator.ConvertNumberOfPixelsToNumCoords(m_formattedText.Width + 2 * m_margin, true);
            var heightMetric = translator.ConvertNumberOfPixelsToNumCoords(m_formattedText.Height + 2 * m_margin, false);

            // include width and height in um's
            var labelMetricRight = new Point(labelLoc.X + widthMetric, labelLoc.Y - heightMetric);

            return new Rect(labelLoc, labelMetricRight);
        }

        /// <summary>
        /// Determine the foreground color based on the brush used for the annotation indicator color 
        /// </summary>
        /// <param name="annotationBrush">The annotation indicator color</param>
        protected virtual Brush GetForegroundBrush(SolidColorBrush annotationBrush)
        {
            // Counting the perceptive luminance - human eye favors green color...      
            byte R, G, B;
            R = annotationBrush.Color.R;
            G = annotationBrush.Color.G;
            B = annotationBrush.Color.B;

            // This is perceived brightness, sqrt(0.299 R² + 0.587 G² + 0.114 B²). Above 130 the
            // text is black. Example: (255, 255, 0) gives about 240, so black text; (0, 0, 255)
            // gives about 86, so white text.
            int brightness = (int)Math.Sqrt(R * R * .299 + G * G * .587 + B * B * .114);

            if (brightness > 130)
            {
                return Brushes.Black;
            }
            else
            {
                return Brushes.White;
            }
        }

        /// <summary>
        /// calculate the center of the string annotation indicator box
        /// </summary>
        /// <param name="translator">Coordinates translator</param>
        /// <returns>Pixel location of the annotation box center</returns>
        protected virtual Point CalculateLabelCenter(CoordinatesTranslator translator)
        {
            var labelWidth = m_formattedText.Width + 2 * Margin;
            var labelheight = m_formattedText.Height + 2 * Margin;
            var labelPt = translator.CoordinatesToPixels(MetricLabelLocation);
            double x = labelPt.X + labelWidth / 2;
            double y = labelPt.Y + labelheight / 2;
            return new Point(x, y);
        }

        /// <summary>
        /// Determine if the metric coordinates exist inside the annotation string indicator box
        /// </summary>
        /// <param name="metricMouseLoc">Metric mouse location</param>
        /// <param name="translator">Coordinates translator</param>
        /// <returns>true if the location exists in the indicator box</returns>
        protected virtual bool LabelHitTest(Point metricMouseLoc, CoordinatesTranslator translator)
        {
            if (IsLabelVisible)
            {
                // The test is done in pixels. A hidden label never counts as hit.
                Point pixLoc = translator.CoordinatesToPixels(metricMouseLoc);

                Rect rect = GetLabelPixRect(translator);

                if (rect.Contains(pixLoc))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Determine if the metric coordinates exist inside the annotation control point
        /// </summary>
        /// <param name="metricMouseLoc">Metric mouse location</param>
        /// <param name="translator">Coordinates translator</param>
        /// <returns>true if the location exists in the ineractive range of the control point.</returns>
        protected virtual bool PointHitTest(Point metricMouseLoc, CoordinatesTranslator translator)
        {
            Point pixLoc = translator.CoordinatesToPixels(metricMouseLoc);
            Point pixPt = translator.CoordinatesToPixels(m_metricLocPoint);

            double U = pixLoc.X - pixPt.X;
            double V = pixLoc.Y - pixPt.Y;
            // The hit area is a square of half-side PointRadius with strict bounds, so a point
            // exactly PointRadius away along one axis is a miss.
            if (-PointRadius < U && U < PointRadius && -PointRadius < V && V < PointRadius)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Hit test for multiselection
        /// </summary>
        /// <param name="multiselectRect">The multiselection rectangle</param>
        /// <param name="translator">Coordinates translator</param>
        /// <returns>True if the multiselection rectangle and the annotation collide,
        ///          false otherwise</returns>
        public override bool MultiselectHitTest(Rect multiselectRect, CoordinatesTranslator translator)
        {
            // A hit needs the control point inside, or at least one label corner inside. A
            // selection rectangle that crosses the label without holding a corner does not select
            // it.
            if (multiselectRect.Contains(m_metricLocPoint))
            {
                m_selected = true;
                return true;
            }

            Rect annotationRect = GetLabelMetricRect(translator);

            bool topLeft = multiselectRect.Contains(annotationRect.TopLeft);
            bool topRight = multiselectRect.Contains(annotationRect.TopRight);
            bool bottomLeft = multiselectRect.Contains(annotationRect.BottomLeft);
            bool bottomRight = multiselectRect.Contains(annotationRect.BottomRight);

            if (topLeft || topRight || bottomLeft || bottomRight)
            {
                m_selected = true;
                return true;
            }

            m_selected = false;
            return false;
        }
        /// <summary>
        /// Draw control point
        /// </summary>
        /// <param name="drawingContext">Drawing context</param>
        /// <param name="translator">Coordinates translator</param>
        protected virtual void RenderPoint(DrawingContext drawingContext, CoordinatesTranslator translator)
        {
            if (Visible)
            {
                Pen thisPen = m_pen;
                // if the annotation is selected, change the pen to the selection color
                if (Selected)
                {
                    // A new pen in the selection colour is built on every render while selected.
                    thisPen = new Pen(SelectedBrush, Thickness);
                }
                // draw the control point
                drawingContext.DrawEllipse(null, thisPen, translator.CoordinatesToPixels(MetricPointLocation), PointRadius, PointRadius);

            }
        }
        /// <summary>
        /// Draw string annotation
        /// </summary>
        /// <param name="drawingContext">Drawing context</param>
        /// <param name="translator">Coordinates translator</param>
        protected virtual void RenderLabel(DrawingContext drawingContext, CoordinatesTranslator translator)
        {
            if (IsLabelVisible)
            {
                // draw string annotation as a rectangle at a specified location
                Point labelLoc = translator.CoordinatesToPixels(MetricLabelLocation);
                // The text is inset by Margin from the box's top-left corner. The box size matches
                // GetLabelPixRect.
                Point textLoc = new Point(labelLoc.X + Margin, labelLoc.Y + Margin);
                Rect rect = new Rect(labelLoc.X, labelLoc.Y, m_formattedText.Width + 2 * Margin, m_formattedText.Height + 2 * Margin);

                // Determine the highlight color on the indicator box
                Brush labelBrush = Brush;
                if (Selected)
                {
                    labelBrush = SelectedBrush;
                }

                // if style is rounded, use a rounded rectangle
                if (Style == AnnotationStyle.Default)
                {

                    drawingContext.DrawRoundedRectangle(labelBrush, null, rect, m_cornerRadius, m_cornerRadius);
                }
                else
                {
                    drawingContext.DrawRectangle(labelBrush, null, rect);
                }

                drawingContext.DrawText(m_formattedText, textLoc);
            }
        }        
        #endregion
    }

        /// <summary>
    /// Caliper Annotation
    /// </summary>
    public class Caliper : Annotation
    {
        #region Attributes
        /// <summary>
        /// Body pen
        /// </summary>
        private Pen m_bodyPen;
        /// <summary>
        /// Left point
        /// </summary>
        private Point m_metricLeft;
        /// <summary>
        /// Right point
        /// </summary>
        private Point m_metricRight;
        /// <summary>
        /// Left jaw of the caliper
        /// </summary>
        private CaliperJaw m_caliperLeft;    // the left of the caliper
        /// <summary>
        /// Right jaw of the caliper
        /// </summary>
        private CaliperJaw m_caliperRight;   // the right of the caliper
        /// <summary>
        /// State of the left point
        /// </summary>
        private bool m_leftCaptured;
        /// <summary>
        /// State of the right point
        /// </summary>
        private bool m_rightCaptured;
        /// <summary>
        /// State of the center point
        /// </summary>
        private bool m_centerCaptured;
        /// <summary>
        /// Allow dragging Control Points only along X-Direction
        /// </summary>
        private bool m_lockXAxis;
        /// <summary>
        /// Allow dragging Control Points only along Y-Direction
        /// </summary>
        private bool m_lockYAxis;
        /// <summary>
        /// Actual number of significative diagits
        /// </summary>
        private int m_sigFigs = 2;
        #endregion

        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="metricLeft">Left location</param>
        /// <param name="metricRight">Right location</param>
        /// <param name="metricLabel">Label location</param>
        public Caliper(Point metricLeft, Point metricRight, Point metricLabel)
        {
            // The base constructor has already run: Content is empty and Thickness is 2. With no
            // brush given, the pen takes Brush's default of DodgerBlue, and the text brush stays
            // white.
            MetricLeft = metricLeft;
            MetricRight = metricRight;
            // The jaws do not exist yet. The endpoint setters skip them, and InitCalipers then
            // creates them at these points.
            MetricLabelLocation = metricLabel;
            InitCalipers();
        }

        /// <summary>
        /// Constructor that specifies brush
        /// </summary>
        /// <param name="metricLeft">Left location</param>
        /// <param name="metricRight">Right location</param>
        /// <param name="metricLabel">Label location</param>
        /// <param name="brush">Caliper color</param>
        public Caliper(Point metricLeft, Point metricRight, Point metricLabel, SolidColorBrush brush)
        {
            MetricLeft = metricLeft;
            MetricRight = metricRight;
            MetricLabelLocation = metricLabel;
            // make sure to get the brush before calling initcalipers
            Brush = brush;
            InitCalipers();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Set the brush
        /// </summary>
        public override SolidColorBrush Brush
        {
            get { return base.Brush; }
            set
            {
                base.Brush = value;
                // The body line is a 1 px dashed pen in the same brush. The jaws use the main pen.
                m_bodyPen = new Pen(Brush, 1);
                m_bodyPen.DashStyle = DashStyles.Dash;
            }
        }
        /// <summary>
        /// Location of the left point
        /// </summary>
        public Point MetricLeft
        {
            get
            {
                return m_metricLeft;
            }
            set
            {
                if (value != m_metricLeft)
                {
                    m_metricLeft = value;
                    // The jaw is null only during construction, before InitCalipers runs.
                    if (m_caliperLeft != null)
                        m_caliperLeft.MetricLocation = value;
                    // The label text follows the measurement on every endpoint change.
                    SetLabelContent();
                    FireLocationChanged(this);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Location of the right point
        /// </summary>
        public Point MetricRight
        {
            get
            {
                return m_metricRight;
            }
            set
            {
                if (value != m_metricRight)
                {
                    m_metricRight = value;
                    if (m_caliperRight != null)
                        m_caliperRight.MetricLocation = value;
                    SetLabelContent();
                    FireLocationChanged(this);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Metric Point Location
        /// </summary>
        public override Point MetricPointLocation
        {
            // The base point maps to the left end. The m_metricLocPoint field is not updated here.
            get { return MetricLeft; }
            set { MetricLeft = value; }
        }
        /// <summary>
        /// Calipers Measurement
        /// </summary>
        public double Measurement
        {
            get
            {
                return Distance(m_metricLeft, m_metricRight);
            }
        }
        /// <summary>
        /// Number of Significative number of significative digits used for rounding off the label 
        /// </summary>
        public int SignificantFigures
        {
            get { return m_sigFigs; }
            set
            {
                // A negative count is made positive. The count sets decimal places: 2 gives the
                // format "0.00", so 12.3456 shows as 12.35.
                m_sigFigs = Math.Abs(value);
                SetLabelContent();
            }
        }
        /// <summary>
        /// Information about the current caliper status
        /// </summary>
        public override bool Captured
        {
            // A drag on the line sets the center flag along with both ends and the label.
            get { return m_leftCaptured || m_rightCaptured || m_centerCaptured || m_annotationCaptured; }
        }
        /// <summary>
        /// Return the Interaction Cursor if the caliper controls get hovered
        /// </summary>
        public override System.Windows.Input.Cursor InteractionCursor
        {
            get
            {
                return System.Windows.Input.Cursors.Hand;
            }
        }

        /// <summary>
        /// If true, the left dragging of the Control Points will result in horizontal movement of Control Points only
        /// </summary>
        public bool LockXAxis
        {
            get { return m_lockXAxis; }
            set { m_lockXAxis = value; }
        }

        /// <summary>
        /// If true, the left dragging of the Control Points will result in vertical movement of Control Points only
        /// </summary>
        public bool LockYAxis
        {
            get { return m_lockYAxis; }
            set { m_lockYAxis = value; }
        }

        #endregion

        #region Helper methods
        /// <summary>
        /// Initialize the caliper and string annotation lines
        /// </summary>
        private void InitCalipers()
        {
            m_caliperLeft = new CaliperJaw(m_metricLeft, JawOrientation.Left);
            m_caliperRight = new CaliperJaw(m_metricRight, JawOrientation.Right);
            m_bodyPen = new Pen(Brush, 1);
            m_bodyPen.DashStyle = DashStyles.Dash;
            SetLabelContent();
        }

        /// <summary>
        /// Format the numerical text for updated value
        /// </summary>
        /// <remarks>
        /// Allows to format the number as string by using SignificantFigures
        /// </remarks>
        private void SetLabelContent()
        {
            var format = String.Concat("0.", new String('0', m_sigFigs) );
            Content = Distance(m_metricLeft, m_metricRight).ToString(format);
        }
        /// <summary>
        /// Determine if a pixel location intersects with a measurement location
        /// </summary>
        /// <param name="loc">Metric mouse location</param>
        /// <param name="translator">Coordinates translator</param>
        /// <returns>True if there is a match, false otherwise</returns>
        public override bool HitTest(Point loc, CoordinatesTranslator translator)
        {
            // Find out if the mouse is over the caliper...
            bool caliperLeft = m_caliperLeft.HitTest(loc, translator);
            bool caliperRight = m_caliperRight.HitTest(loc, translator);
            bool line = LineHitTest(loc, translator);
            bool label = LabelHitTest(loc, translator);

            return caliperLeft || caliperRight || line || label;
        }
        /// <summary>
        /// Determine if the mouse Metric location lies within the tolerance of the 
        /// center line of the caliper
        /// </summary>
        /// <param name="metricMouse">The metric mouse location</param>
        /// <param name="translator">The coordinate translator</param>
        /// <returns>boolean</returns>
        private bool LineHitTest(Point metricMouse, CoordinatesTranslator translator)
        {
            // based on line eqn: y = mx + b
            var p1 = m_metricLeft;
            var p2 = m_metricRight;
            var p3 = metricMouse;

            // For a vertical line this difference is 0, so m and the projection below are not
            // finite. The check further down replaces the closest point in that case.
            double denom = p2.Y - p1.Y;
            double denom2 = p2.X - p1.X;

            double m = denom / denom2;
            double b = p1.Y - (m * p1.X);

            // Closest point math via http://stackoverflow.com/questions/6987610/closest-point-on-a-line-to-another-point
            double findx;
            // This projects the mouse onto y = m x + b: x = (x3 + m (y3 - b)) / (1 + m²). For a
            // horizontal line this gives x3.
            findx = ((2 * p3.Y * m) + (2 * p3.X) - (2 * b * m)) / (2 + (2 * Math.Pow((m), 2)));

            double findy = p1.Y + m * (findx - p1.X);

            Point closestPT = new Point(findx, findy);
            // For a vertical line, the closest point has the line's X and the mouse's Y.
            if (denom2 == 0)
                closestPT = new Point(p1.X, p3.Y);

            var dX = Math.Abs(p3.X - closestPT.X);
            var dY = Math.Abs(p3.Y - closestPT.Y);
            
            // since VectorToPixel requires x to be negative, we need to create a 'negative' point
            var negPT = new Point(translator.RangeXAxis.Min + dX, translator.RangeYAxis.Min + dY);
            var toP = translator.CoordinatesToPixels(negPT);
            var final = new Point(toP.X, translator.ControlHeight - toP.Y);

            double hypot = Math.Sqrt(Math.Pow(final.X, 2) + Math.Pow(final.Y, 2));

            var minX = Math.Min(m_metricLeft.X, m_metricRight.X);
            var maxX = Math.Max(m_metricLeft.X, m_metricRight.X);

            bool InRange = false;
            // The mouse must lie strictly between the end X values, or, for a vertical line,
            // strictly between the end Y values.
            if((minX < metricMouse.X) && (metricMouse.X < maxX))
            {
                InRange = true;
            }
            else if (denom2 == 0 && (Math.Min(p1.Y, p2.Y) < p3.Y) && (p3.Y < Math.Max(p1.Y, p2.Y)))
            {
                InRange = true;
            }
            
            // A hit needs an offset under 3 px and a position within the span.
            if (hypot < 3 & InRange)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Hit test for multiselection
        /// </summary>
        /// <param name="multiselectRect">The multiselection rectangle</param>
        /// <param name="translator">Coordinates translator</param>
        /// <returns>True if the multiselection rectangle and the caliper collide,
        ///          false otherwise</returns>
        public override bool MultiselectHitTest(Rect multiselectRect, CoordinatesTranslator translator)
        {
            bool leftPtSelected = multiselectRect.Contains(m_metricLeft);
            bool rightPtSelected = multiselectRect.Contains(m_metricRight);


            if (leftPtSelected || rightPtSelected)
            {
                m_selected = true;
                return true;
            }

            // The base test reads the m_metricLocPoint field, which this class does not otherwise
            // keep in step, so the left end is copied in first.
            m_metricLocPoint = m_metricLeft;
            return base.MultiselectHitTest(multiselectRect, translator);
        }

        /// <summary>
        /// We can operate if it is selected or not for highlighting.  
        /// If the object is selected, it is no
        /// longer just picked up and moved. The object is uneffected.
        /// </summary>
        public override void Deselect()
        {
            // Unlike ControlPoint.Deselect, this requests no redraw.
            m_selected = false;
        }
        /// <summary>
        /// Calculate the rotationAngle between two points using trig functions
        /// </summary>
        /// <param name="translator">Coordinates translator</param>
        /// <remarks>
        /// returns the rotation angle of the line connecting the two points relaitve to the global 
        /// horizontal axis.  The angle is calculated using <code>atan2(x, y)</code> which gives the angle 
        /// of the point relative to the positive x axis.  The angle is corrected to take into account the 
        /// global reference axis is the x axis, not the y-axis.
        /// </remarks>
        private double RotationAngle(CoordinatesTranslator translator)
        {
            // convert to positive pixels
            Point pixLeft = translator.CoordinatesToPixels(m_metricLeft);
            Point pixRight = translator.CoordinatesToPixels(m_metricRight);

            double deltaX = pixRight.X - pixLeft.X;
            double deltaY = pixRight.Y - pixLeft.Y;

            // calculates the rotation angle of the PAIR of points relative to the global horizontal.
            double theta = Math.Atan2(deltaX, deltaY);
            double rotationAngle = Math.PI / 2 - theta;

            return rotationAngle;
        }

        /// <summary>
        /// Render the caliper and string annotation
        /// </summary>
        /// <param name="drawingContext">Drawing context</param>
        /// <param name="translator">Coordinates translator</param>
        public override void Render(DrawingContext drawingContext, CoordinatesTranslator translator)
        {
            // don't draw if we're not visible
            if (!m_bVisible)
                return;

            // convert from metric to pixels
            Point left = translator.CoordinatesToPixels(m_metricLeft);
            Point right = translator.CoordinatesToPixels(m_metricRight);

            var rotationAngle = RotationAngle(translator);

            // Determine pen based on selection
            Pen pen = null;
            Pen highlightpen = null;

            if (!m_selected)
            {
                pen = m_bodyPen;
                highlightpen = Pen;
            }
            // if caliper is selected, use the selected brush
            else
            {
                var thisBrush = SelectedBrush;
                pen = new Pen(thisBrush, 1);
                pen.DashStyle = DashStyles.Dash;
                highlightpen = new Pen(thisBrush, 2);
            }

            // draw line first...
            drawingContext.DrawLine(pen, left, right);
            // then rotate jaws by theta so we don't need to rotate the canvas
            m_caliperLeft.Render(rotationAngle, highlightpen, drawingContext, translator);
            // The right jaw is turned a half turn so that it mirrors the left jaw.
            var rightCaliperAngle = rotationAngle + Math.PI;
            m_caliperRight.Render(rightCaliperAngle, highlightpen, drawingContext, translator);

            // draw string annotation
            this.RenderLabel(drawingContext, translator);

        }

        /// <summary>
        /// Duplicate the caliper deep data
        /// </summary>
        /// <returns>Tool</returns>
        public override Tool Duplicate()
        {
            // Duplicate
            return new Caliper(MetricLeft, MetricRight, MetricLabelLocation, Brush);
        }

        /// <summary>
        /// Mouse down for the left mouse button to determine what properties need to be 
        /// updated when the object is clicked on.
        /// </summary>
        /// <param name="metricLoc">location in metric units</param>
        /// <param name="translator">Coordinates translator</param>
        public override void MouseLeftButtonDown(Point metricLoc, CoordinatesTranslator translator)
        {
            // set up state - what parameters need to be changed?
            m_centerCaptured = LineHitTest(metricLoc, translator);
            // Grabbing the line captures both ends and the label, so the whole caliper moves
            // together.
            m_leftCaptured = m_caliperLeft.HitTest(metricLoc, translator) || m_centerCaptured;
            m_rightCaptured = m_caliperRight.HitTest(metricLoc, translator) || m_centerCaptured;
            m_annotationCaptured = LabelHitTest(metricLoc, translator) || m_centerCaptured;

            // deal with the string annotation on the caliper - find out which side is closer to the pin
            if (!m_annotationCaptured)
            {
                // When only one end is grabbed, the label follows the end it is nearer to. A tie
                // goes to the right end.
                if (m_leftCaptured || m_rightCaptured)
                {
                    var onLeft = Distance(MetricLabelLocation, MetricLeft);
                    var onRight = Distance(MetricLabelLocation, MetricRight);

                    if (onLeft < onRight)
                    {
                        // then no need to update it - it is still the closest to the string annotation
                        m_annotationCaptured = m_leftCaptured;
                    }
                    else
                    {
                        m_annotationCaptured = m_rightCaptured;
                    }
                }// else no need to change what is captured
            }

            // This is the reference for the first drag step.
            m_metricMousePrev = metricLoc;
        }

        /// <summary>
        /// Mouse Move to change the caliper start or end-point
        /// </summary>
        /// <param name="metricLoc">Metric mouse location</param>
        /// <param name="translator">Coordinates translator</param>
        public override void MouseMove(Point metricLoc, CoordinatesTranslator translator)
        {
            // if the mouse is down and we are somewhere on the caliper....
            if (Captured)
            {
                // find out what the difference between the prev locaiton and this location is
                var deltaX = metricLoc.X - m_metricMousePrev.X;
                var deltaY = metricLoc.Y - m_metricMousePrev.Y;

                // if the lock operations are on, update accordingly
                if (LockXAxis)
                {
                    // The X step is zeroed unless both ends are captured or the label is captured.
                    // Dragging the line, or the end that carries the label, stays two-dimensional.
                    if(!m_leftCaptured || !m_rightCaptured)
                        {
                        if (!m_annotationCaptured)
                        {
                            deltaX = 0;
                        }
                    }// else do not lock the axis because we've picked up a caliper, in both these cases we want to move in 2-D
                }
                if (LockYAxis)
                {
                    if (!m_leftCaptured || !m_rightCaptured)
                    {
                        if (!m_annotationCaptured)
                        {
                            deltaY = 0;
                        }
                    }// else do not lock the axis because we've picked up a caliper
                }

                // this determines the mouse boundaries for setting positions below
                var minX = Math.Min(translator.RangeXAxis.Min, translator.RangeXAxis.Max);
                var maxX = Math.Max(translator.RangeXAxis.Min, translator.RangeXAxis.Max);
                var minY = Math.Min(translator.RangeYAxis.Min, translator.RangeYAxis.Max);
                var maxY = Math.Max(translator.RangeYAxis.Min, translator.RangeYAxis.Max);

                if (m_leftCaptured)
                {
                    // The end moves by the mouse step and is then clamped into the visible range
                    // on each axis.
                    m_metricLeft = new Point(m_metricLeft.X + deltaX, m_metricLeft.Y + deltaY);

                    // check x bounds
                    if ((maxX < m_metricLeft.X) || (m_metricLeft.X < minX))
                    {
                        m_metricLeft.X = Math.Min(maxX, Math.Max(minX, m_metricLeft.X));
                    }

                    // check y bounds

                    if ((maxY < m_metricLeft.Y) || (m_metricLeft.Y < minY))
                    {
                        m_metricLeft.Y = Math.Min(maxY, Math.Max(minY, m_metricLeft.Y));
                    }
                    // The jaw follows the clamped position, not the raw one.
                    m_caliperLeft.MetricLocation = m_metricLeft;
                }


                if (m_rightCaptured)
                {
                    m_metricRight = new Point(m_metricRight.X + deltaX, m_metricRight.Y + deltaY);

                    // check x bounds
                    if ((maxX < m_metricRight.X) || (m_metricRight.X < minX))
                    {
                        m_metricRight.X = Math.Min(maxX, Math.Max(minX, m_metricRight.X));
                    }
                    // check y bounds
                    if ((maxY < m_metricRight.Y) || (m_metricRight.Y < minY))
                    {
                        m_metricRight.Y = Math.Min(maxY, Math.Max(minY, m_metricRight.Y));
                    }
                    m_caliperRight.MetricLocation = m_metricRight;
                }

                // don't forget to move the string annotation...
                if (m_annotationCaptured)
                {
                    // initialize - we don't want to change deltaX and deltaY
                    double newX = deltaX;
                    double newY = deltaY;
                    // move the Metric point
                    var labelPtPix = translator.PixelsToCoordinates(CalculateLabelCenter(translator));

                    // only scale for one line
                    double mouseDiff = 0;
                    double pointDiff = 0;
                    // When exactly one end is dragged, the label step is scaled by the ratio of
                    // the label's distance to the fixed end over the mouse's distance to it.
                    // Example: label 5 away and mouse 10 away, so the label moves half the mouse
                    // step.
                    if ((m_leftCaptured && !m_rightCaptured) || (m_rightCaptured && !m_leftCaptured))
                    {
                        if (m_leftCaptured)
                        {
                            mouseDiff = Point.Subtract(metricLoc, m_metricRight).Length;
                            pointDiff = Point.Subtract(labelPtPix, m_metricRight).Length;
                        }
                        else if (m_rightCaptured)
                        {
                            mouseDiff = Point.Subtract(metricLoc, m_metricLeft).Length;
                            pointDiff = Point.Subtract(labelPtPix, m_metricLeft).Length;
                        }
                    }
                    if(mouseDiff != 0 && (pointDiff != 0))
                    {
                        // scale deltaX and DeltaY so that they move a specified amount
                        var scaleRatio = pointDiff / mouseDiff;

                        newX = newX * scaleRatio;
                        newY = newY * scaleRatio;
                    }

                    // The setter fires LocationChanged. The clamping below writes the field
                    // directly and fires nothing more.
                    MetricLabelLocation = new Point(MetricLabelLocation.X + newX, MetricLabelLocation.Y + newY);


                    var stringBoxSize = GetLabelMetricRect(translator).Size;

                    if (translator.RangeXAxis.Min < translator.RangeXAxis.Max)
                    {
                        // The whole label box is kept inside the range. With X increasing, the
                        // left edge stays between minX and maxX - width.
                        m_metricLocAnnotation.X = Math.Min(maxX- stringBoxSize.Width, 
                            Math.Max(minX, m_metricLocAnnotation.X));
                    }
                    else
                    {
                        m_metricLocAnnotation.X = Math.Min(maxX, Math.Max(minX + stringBoxSize.Width, m_metricLocAnnotation.X));
                    }

                    if (translator.RangeYAxis.Min < translator.RangeYAxis.Max)
                    {
                        // With Y increasing, the box extends toward lower Y, so its corner stays
                        // between minY + height and maxY.
                        m_metricLocAnnotation.Y = Math.Min(maxY, Math.Max(minY+ stringBoxSize.Height, m_metricLocAnnotation.Y));
                    }
                    else
                    {
                        m_metricLocAnnotation.Y = Math.Min(maxY - stringBoxSize.Height, Math.Max(minY, m_metricLocAnnotation.Y));
                    }
                }

                // The event fires only when the mouse actually moved.
                if (metricLoc != m_metricMousePrev)
                    FireLocationChanged(this);

                SetLabelContent();

                m_metricMousePrev = metricLoc;

                Invalidate();
            }
        }

        /// <summary>
        /// When the mouse is realesed, no parts of the caliper are captured.
        /// </summary>
        /// <param name="metricLoc">The location in metric terms</param>
        /// <param name="translator">Coordinates translator</param>
        public override void MouseLeftButtonUp(Point metricLoc, CoordinatesTranslator translator)
        {
            // All capture is cleared and a click is reported, even when nothing was captured.
            m_leftCaptured = false;
            m_rightCaptured = false;
            m_centerCaptured = false;
            m_annotationCaptured = false;
            FireClicked(this, metricLoc);
        }

        /// <summary>
        /// When the right mouse button is up, fire an event indicating so
        /// </summary>
        /// <param name="metricLoc">The location in metric terms</param>
        /// <param name="translator">Coordinates translator</param>
        public override void MouseRightButtonUp(Point metricLoc, CoordinatesTranslator translator)
        {
            // send an event saying the mouse is up so the GUI knows what to do with it.
            FireRightClicked(this, metricLoc);
        }
        #endregion
    }
    /// <summary>
    /// Represents a caliper jaw.  Do the caliper-specific calculations to determine hit-tests
    /// for the caliper bounding area and change it's rotation angle with time.
    /// </summary>
    public class CaliperJaw
    {
        #region Attributes
        /// <summary>
        /// Location the jaw is anchored in around the caliper line
        /// </summary>
        Point m_metricLocation;
        /// <summary>
        /// Boundaries of the caliper jaw
        /// </summary>
        Point m_bounds = new Point();
        /// <summary>
        /// Height of the calper jaw
        /// </summary>
        double m_height = 16;
        /// <summary>
        /// Width of the caliper
        /// </summary>
        double m_width = 6;
        /// <summary>
        /// Orientation of the caliper jaw (left or right)
        /// </summary>
        JawOrientation m_orientation;
        #endregion

        #region Construction
        /// <summary>
        /// Constructor - takes location as a parameter
        /// </summary>
        /// <param name="metricLocation">Metric location</param>
        public CaliperJaw(Point metricLocation)
        {
            m_metricLocation = metricLocation;
        }

        /// <summary>
        /// Constructor - allows specification of location and jaw orientation
        /// </summary>
        /// <param name="metricLocation">Metric location</param>
        /// <param name="jawOrientation">Jaw Orientation</param>
        public CaliperJaw(Point metricLocation, JawOrientation jawOrientation)
        {
            m_metricLocation = metricLocation;
            m_orientation = jawOrientation;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The location of the jaw anchor
        /// </summary>
        public Point MetricLocation
        {
            get { return m_metricLocation; }
            set
            {
                m_metricLocation = value;
            }
        }
        /// <summary>
        /// Orientation of the jaw
        /// </summary>
        public JawOrientation Orientation
        {
            get { return m_orientation; }

            set
            {
                m_orientation = value;
            }
        }
        /// <summary>
        /// Height of the jaw
        /// </summary>
        public double Height
        {
            get { return m_height; }
            set { m_height = value; }
        }
        /// <summary>
        /// Width of the jaw
        /// </summary>
        public double Width
        {
            get { return m_width; }
            set
            {
                m_width = value;
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Rotate a point about the center by the angle theta in radians
        /// </summary>
        /// <param name="p">Point that is rotated</param>
        /// <param name="center">Center of rotation</param>
        /// <param name="angle">Angle in radians</param>
        /// <returns>Rotated point</returns>
        private Point RotatePoint(Point p, Point center, double angle)
        {
            Point translated = new Point(p.X - center.X, p.Y - center.Y);

            // This is a plain rotation about center. In pixel coordinates, with Y pointing down, a
            // positive angle turns clockwise on screen: (1, 0) by π/2 becomes (0, 1).
            double newX = (translated.X * Math.Cos(angle)) - (translated.Y * Math.Sin(angle));
            double newY = (translated.X * Math.Sin(angle)) + (translated.Y * Math.Cos(angle));

            double rotatedX = newX + center.X;
            double rotatedY = newY + center.Y;

            return new Point(rotatedX, rotatedY);
        }
        /// <summary>
        /// Render the jaw with a closed tip pointing out of the screen.
        /// </summary>
        /// <remarks>
        /// The jaw is built around its anchor in pixels: a vertical bar of the jaw height and an arrow tip
        /// of the jaw width.  All points are rotated by the given angle about the anchor, then drawn, and
        /// the center of the tip is stored for later hit tests.
        /// </remarks>
        /// <param name="angle">Angle of the line.  The CaliperJaw only knows what its relative angle is.  The angle
        ///                     of the caliperLine, however, is calculated by the Caliper Class and determined at 
        ///                     runtime based on the mouse position.</param>
        /// <param name="pen">Optionally takes a pen as an argument to determine how the caliper should look</param>
        /// <param name="drawingContext">Wraps the primitive drawing methods</param>
        /// <param name="translator">Coordinates translator that converts between metric and pixel locations.</param>
        public void Render(double angle, Pen pen, DrawingContext drawingContext, CoordinatesTranslator translator)
        {
            // Convert Location of the caliper to pixels
            Point annotation_BL_pix = translator.CoordinatesToPixels(m_metricLocation);

            // fixes the mis-alignment between where the cursor touches the indicator line and where the image shows it to be
            annotation_BL_pix.X = annotation_BL_pix.X - (pen.Thickness / 3);

            // default case, for first caliper line, first point
            var dimension = new Point(annotation_BL_pix.X, annotation_BL_pix.Y - (m_height / 2));
            // Unrotated shape at the defaults, anchor (100, 50): bar from (100, 42) to (100, 58);
            // tip at (94, 50); arms from the tip to (97, 46) and (97, 54).
            var dimension_BL = new Point(annotation_BL_pix.X, annotation_BL_pix.Y + (m_height / 2));
            var annotation_BR_pix = new Point(annotation_BL_pix.X - m_width, annotation_BL_pix.Y);
            var memory = new Point(annotation_BR_pix.X + ((annotation_BL_pix.X - annotation_BR_pix.X) / 2), annotation_BR_pix.Y - ((annotation_BR_pix.Y - dimension.Y) / 2));
            var memory_BL = new Point(memory.X, annotation_BR_pix.Y + ((dimension_BL.Y - annotation_BR_pix.Y) / 2));

            //  Rotate by angle theta such that only the CENTER of the calipers needs to be rotated
            if (angle != 0)
            {
                // Every point turns about the anchor, so the anchor itself stays on the caliper
                // line.
                dimension = RotatePoint(dimension, annotation_BL_pix, angle);
                dimension_BL = RotatePoint(dimension_BL, annotation_BL_pix, angle);
                annotation_BR_pix = RotatePoint(annotation_BR_pix, annotation_BL_pix, angle);
                memory = RotatePoint(memory, annotation_BL_pix, angle);
                memory_BL = RotatePoint(memory_BL, annotation_BL_pix, angle);
            }
    
            drawingContext.DrawLine(pen, dimension, dimension_BL);
            drawingContext.DrawLine(pen, annotation_BR_pix, memory);
            drawingContext.DrawLine(pen, annotation_BR_pix, memory_BL);

            // Calculate and save bounds for later use.
            double memoryX = Math.Min(annotation_BL_pix.X, annotation_BR_pix.X);
            double memoryY = Math.Min(annotation_BL_pix.Y, annotation_BR_pix.Y);
            m_bounds = new Point(memoryX + ((Math.Abs(annotation_BL_pix.X - annotation_BR_pix.X)) / 2),
                memoryY + ((Math.Abs(annotation_BL_pix.Y - annotation_BR_pix.Y)) / 2));
        }
        /// <summary>
        /// Hit detect if the mouse is over the caliper jaw
        /// </summary>
        /// <param name="metricLoc">The metric mouse location</param>
        /// <param name="translator">The coordinate translator</param>
        /// <returns></returns>
        public bool HitTest(Point metricLoc, CoordinatesTranslator translator)
        {
           if (m_bounds != null)
            {
                Point memory = translator.CoordinatesToPixels(metricLoc);
                // A hit means within m_width / 1.5 pixels of the saved centre, which is 4 px at
                // the default width of 6.
                if (Math.Sqrt(Math.Pow((m_bounds.X - memory.X), 2) + Math.Pow((m_bounds.Y - memory.Y), 2)) < (m_width / 1.5))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
    /// <summary>
    /// Point annotation object
    /// </summary>
    public class ControlPoint : Annotation
    {
        /// <summary>
        /// Control point selection pen
        /// </summary>
        protected Pen m_selectionPen;
        /// <summary>
        /// State determining if point should be highlighted
        /// </summary>
        protected bool m_highlight;
        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="loc">Control point location</param>
        public ControlPoint(Point loc)
            : base(loc)
        {
            // The highlight pen is gold, 2 px and dashed. Both constructors set it, so the getter
            // below always has a pen.
            HighlightBrush = Brushes.Gold;
        }
        /// <summary>
        /// Constructor specifying color 
        /// </summary>
        /// <param name="loc">Control point location</param>
        /// <param name="color">Control point color</param>
        public ControlPoint(Point loc, SolidColorBrush color)
            : base(loc, color)
        {
            HighlightBrush = Brushes.Gold;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Return the Interaction Cursor if the control point hovered
        /// </summary>
        public override System.Windows.Input.Cursor InteractionCursor
        {
            get
            {
                return System.Windows.Input.Cursors.Cross;
            }
        }
        /// <summary>
        /// Selection highlight color
        /// </summary>
        public SolidColorBrush HighlightBrush
        {
            get { return m_selectionPen.Brush as SolidColorBrush; }
            set
            {
                m_selectionPen = new Pen(value, 2);
                m_selectionPen.DashStyle = DashStyles.Dash;
                // A frozen pen cannot be modified, so each assignment builds a new pen.
                m_selectionPen.Freeze();
            }
        }
        /// <summary>
        /// Is the point selected?
        /// </summary>
        public bool Highlight
        {
            get { return m_highlight; }
            set { m_highlight = value; }
        }
        /// <summary>
        /// Label location
        /// </summary>
        public override Point MetricLabelLocation
        {
            get
            {
                // The label always reads the point location. The value the setter stores is never
                // read back here.
                return MetricPointLocation;
            }
            set
            {
                base.MetricLabelLocation = value;
            }
        }
        /// <summary>
        /// State if the point is filled or not.
        /// </summary>
        public bool IsPointFilled
        {
            get; set;
        }
        #endregion
        /// <summary>
        /// Render the control point, highlight color and label
        /// </summary>
        /// <param name="drawingContext">Drawing context</param>
        /// <param name="translator">Coordinates translator</param>
        public override void Render(DrawingContext drawingContext, CoordinatesTranslator translator)
        {
            // don't draw if we're not visible
            if (!m_bVisible)
                return;

            // draw the control point itself...
            Point pix = translator.CoordinatesToPixels(m_metricLocPoint);
            // The point is filled with Brush only when IsPointFilled is set. Otherwise only the
            // outline is drawn.
            var brush = IsPointFilled ? Brush : null;
            drawingContext.DrawEllipse(brush, m_pen, pix, PointRadius, PointRadius);

            // draw highlight if selected or highlighted...
            if (Selected || Highlight)
                SelectionHighlight(drawingContext, translator);

        }
        /// <summary>
        /// Duplicate the tool
        /// </summary>
        /// <returns>New Tool</returns>
        public override Tool Duplicate()
        {
            // Duplicate
            return new ControlPoint(MetricPointLocation, Brush);
        }
        /// <summary>
        /// Hit test
        /// </summary>
        /// <param name="loc">Control point location</param>
        /// <param name="translator">Coordinates translator</param>
        /// <returns>true if hit, false otherwise</returns>
        public override bool HitTest(Point loc, CoordinatesTranslator translator)
        {
            return PointHitTest(loc, translator);
        }
        /// <summary>
        /// Multiselection hit test for the given control point
        /// </summary>
        /// <param name="multiselectRect">The multiselection rectangle</param>
        /// <param name="translator">Coordinates translator</param>
        /// <returns>True if the control point falls within the multiselection
        ///          rectangle, false otherwise</returns>
        public override bool MultiselectHitTest(Rect multiselectRect, CoordinatesTranslator translator)
        {
            // Unlike the base class, this goes through the Selected property rather than the
            // field.
            if (multiselectRect.Contains(m_metricLocPoint))
            {
                Selected = true;
                return true;
            }

            Selected = false;
            return false;
        }
        /// <summary>
        /// De-select shape
        /// </summary>
        public override void Deselect()
        {
            m_selected = false;

            Invalidate();
        }
        /// <summary>
        /// Draw a point selection
        /// </summary>
        /// <param name="drawingContext">Drawing context</param>
        /// <param name="translator">Coordinates translator</param>
        public void SelectionHighlight(DrawingContext drawingContext, CoordinatesTranslator translator)
        {
            drawingContext.DrawEllipse(null, m_selectionPen, translator.CoordinatesToPixels(m_metricLocPoint), 8, 8);
        }
        /// <summary>
        /// Mouse down event for left mouse button
        /// </summary>
        /// <param name="metricMouseLocation"></param>
        /// <param name="translator"></param>
        public override void MouseLeftButtonDown(Point metricMouseLocation, CoordinatesTranslator translator)
        {
            if (PointHitTest(metricMouseLocation, translator))
            {
                // Only a hit on the point starts a drag. The previous mouse position is recorded
                // either way.
                m_pointCaptured = true;
                Selected = true;
            }
            m_metricMousePrev = metricMouseLocation;
        }

        /// <summary>
        /// Mouse move to change point location
        /// </summary>
        /// <param name="metricLoc">Metric mouse location</param>
        /// <param name="translator">Coordinates translator</param>
        public override void MouseMove(Point metricLoc, CoordinatesTranslator translator)
        {
            if (m_pointCaptured)
            {
                // The point jumps to the mouse position itself, not by a step, and is not clamped
                // to the axis ranges.
                m_metricLocPoint = metricLoc;

                if (metricLoc != m_metricMousePrev)
                    FireLocationChanged(this);

                Invalidate();
            }
            // This is updated even when nothing is captured.
            m_metricMousePrev = metricLoc;
        }
        /// <summary>
        /// Indicate that the mouse button is up...
        /// </summary>
        /// <param name="metricLoc">Metric mouse location</param>
        /// <param name="translator">Coordinates translator</param>
        public override void MouseLeftButtonUp(Point metricLoc, CoordinatesTranslator translator)
        {
            m_pointCaptured = false;
            // Releasing the button also deselects the point.
            Selected = false;
        }
    }
    /// <summary>
    /// Graphic object description.  All drawings have a brush which desbribes the color.
    /// </summary>
    public abstract class Graphic : Tool
    {
        #region Attributes
        /// <summary>
        /// The pen used to render the tool
        /// </summary>
        protected Pen m_pen;
        #endregion
        #region Properties
        /// <summary>
        /// Drawing pen
        /// </summary>
        public virtual Pen Pen
        { get { return m_pen; } }

        /// <summary>
        /// Drawing brush.
        /// </summary>
        public virtual SolidColorBrush Brush
        {
            // The pen is replaced and keeps its thickness. Without a pen, Brush reads DodgerBlue
            // and Thickness reads 1.
            set { UpdatePen(value, Thickness); }
            get
            {
                if (m_pen != null)
                    return m_pen.Brush as SolidColorBrush;
                else
                    return Brushes.DodgerBlue;
            }
        }

        /// <summary>
        /// Pen thickness
        /// </summary>
        public virtual double Thickness
        {
            get
            {
                if (m_pen != null)
                    return m_pen.Thickness;
                else
                    return 1;
            }

            set { UpdatePen(Brush, value); }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Update the attributes of the graphic 
        /// </summary>
        protected void UpdatePen(SolidColorBrush brush, double thickness)
        {
            // Create pen..
            m_pen = new Pen(brush, thickness);
            // The pen cannot be changed once frozen. Every change goes through here and builds a
            // new pen.
            m_pen.Freeze();

            // Update connections.
            Invalidate();
        }
        #endregion

        #region Construction
        /// <summary>
        /// Blank constructor
        /// </summary>
        protected Graphic() { }
        #endregion
    }

}
