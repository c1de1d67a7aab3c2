/*
 * Draws one legend entry for a plot line: a short horizontal stroke in the line's brush, followed
 * by a text label. When the line is a two-colour line, the stroke is split into two differently
 * coloured halves. The constructor copies the label and brushes from the PlotLine, and each layout
 * property stores its value and calls InvalidateVisual so that OnRender runs again. OnRender
 * places the label control on the canvas and draws the stroke straight into the control's drawing
 * context. RenderToBitmap repeats the same geometry inside a rectangle supplied by the caller,
 * drawing the label as formatted text instead of using the label control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorvovia.PlotWPF
{
    /// <summary>
    /// Interaction logic for KeyItem.xaml
    /// </summary>
    public partial class KeyItem : UserControl
    {
        #region MemberVariables

        /// <summary>
        /// The plot line this entry was built from; set once in the constructor and exposed
        /// read-only.
        /// </summary>
        PlotLine m_plotLine;
        string m_sLabel = "Key Item Name";
        Brush m_lineBrush = Brushes.Aquamarine;
        /// <summary>
        /// Colour for the right half of the stroke; only drawn when m_twoColor is true.
        /// </summary>
        Brush m_lineBrush2;
        int m_iLeftLinePadding = 10;
        int m_iLineThickness = 4;
        int m_iLeftLabelPadding = 2;
        int m_iLineLength = 15;
        /// <summary>
        /// Chooses between the single-stroke and split-stroke drawing in OnRender and
        /// RenderToBitmap.
        /// </summary>
        bool m_twoColor = false;
        /// <summary>
        /// Height used for the stroke's vertical centre, so by default the stroke sits at y = 38 /
        /// 2 = 19.
        /// </summary>
        double m_fControlHeight = (38);
        #endregion

        #region Constructors

        public KeyItem(PlotLine plotLine, SolidColorBrush textColor)
        {
            InitializeComponent();
            m_plotLine = plotLine;

            m_sLabel = plotLine.Label;

            m_lblKeyItem.Content = m_sLabel;
            m_lblKeyItem.Foreground = textColor;
            m_lineBrush = plotLine.Brush;
            // Only PlotLineTwoColor instances switch the entry to split-stroke mode; for other
            // lines m_lineBrush2 stays null.
            if (plotLine is PlotLineTwoColor)
            {
                m_lineBrush2 = ((PlotLineTwoColor)plotLine).SecondBrush;
                m_twoColor = true;
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Get the instance of PlotLine this KeyItem represents in our state
        /// </summary>
        public PlotLine PlotLine
        {
            get
            {
                return m_plotLine;
            }
        }

        /// <summary>
        /// Label for this KeyItem
        /// </summary>
        public string Label
        {
            get
            {
                return m_sLabel;
            }
            set
            {
                m_sLabel = value;
                m_lblKeyItem.Content = (string)value;
                this.InvalidateVisual();
            }
        }

        /// <summary>
        /// Sets the color of the line for this KeyItem
        /// </summary>
        public Brush KeyLineBrush
        {
            get
            {
                return m_lineBrush;
            }
            set
            {
                m_lineBrush = value;
                this.InvalidateVisual();
            }
        }

        /// <summary>
        /// Sets the color of the second half of the line for this KeyItem
        /// </summary>
        public Brush SecondKeyLineBrush
        {
            get
            {
                if (m_lineBrush2 !=null)
                    return m_lineBrush2;

                return null;
            }
            // Setting this turns on split-stroke drawing even for an entry built from a
            // single-colour line; no InvalidateVisual is called here, so the change appears on the
            // next render.
            set
            {
                m_lineBrush2 = value;
                m_twoColor = true;
            }
        }



        /// <summary>
        /// Padding to the left of the label in px
        /// </summary>
        public int LeftLabelPadding
        {
            get
            {
                return m_iLeftLabelPadding;
            }
            set
            {
                m_iLeftLabelPadding = value;
                this.InvalidateVisual();
            }
        }

        /// <summary>
        /// Sets the length of the line in px
        /// </summary>
        public int KeyLineLength
        {
            get
            {
                return m_iLineLength;
            }
            set
            {
                m_iLineLength = value;
                this.InvalidateVisual();
            }
        }

        /// <summary>
        /// Sets the height of the control in px
        /// </summary>
        public double ControlHeight
        {
            get
            {
                return m_fControlHeight;
            }
            // Values of 28 or less are raised to 28, for example 20 becomes 28, and the canvas
            // height follows the stored value.
            set
            {
                //minimum height 28
                m_fControlHeight = value > 28 ? value : 28;
                m_canvasForKeyItem.Height = m_fControlHeight;
                this.InvalidateVisual();
            }
        }

        /// <summary>
        /// Sets the thickness of the line in px
        /// </summary>
        public int LineThickness
        {
            get
            {
                return m_iLineThickness;
            }
            set
            {
                m_iLineThickness = value;
                this.InvalidateVisual();
            }
        }

        public int LeftLinePadding
        {
            get
            {
                return m_iLeftLinePadding;
            }
            // Negative values are stored as their absolute value, so -5 becomes 5 and the stroke
            // never starts left of the control's edge.
            set
            {
                m_iLeftLinePadding = Math.Abs(value);
                this.InvalidateVisual();
            }
        }
        
        #endregion
        #region Methods

        /// <summary>
        /// Centres the label vertically on the canvas's actual height and places it right of the
        /// stroke; with the defaults its left edge is at 10 + 15 + 2 = 27.
        /// </summary>
        protected void SetLabelPosition()
        {
            double height = m_canvasForKeyItem.ActualHeight / 2;
            double labelHeight = m_lblKeyItem.ActualHeight/2;
            
            Canvas.SetLeft(m_lblKeyItem, m_iLeftLinePadding + m_iLineLength + m_iLeftLabelPadding);
            Canvas.SetTop(m_lblKeyItem, height - labelHeight);
        }

        /// <summary>
        /// Draws the full stroke from the left padding to padding plus length, at half of
        /// m_fControlHeight rather than half of the canvas's actual height.
        /// </summary>
        void SetLinePosition(DrawingContext drawingContext)
        {
            Pen penBlue = new Pen(m_lineBrush, m_iLineThickness);           
            
            double xStart = (double)m_iLeftLinePadding;
            double xEnd = (double)m_iLeftLinePadding + m_iLineLength;
            double height = m_fControlHeight/2;

            Point point1 = new Point(xStart, height);
            Point point2 = new Point(xEnd, height);

            drawingContext.DrawLine(penBlue, point1, point2);
        }

        void SetTwoColorLinePosition(DrawingContext drawingContext)
        {
            Pen penPrimary = new Pen(m_lineBrush, m_iLineThickness);
            Pen penSecondary = new Pen(m_lineBrush2, m_iLineThickness);

            double xStart = (double)m_iLeftLinePadding;
            // Integer division rounds down: with length 15 the middle is 10 + 7 = 17, so the first
            // colour covers 7 px and the second 8 px, ending at 25.
            double xMiddle = m_iLeftLinePadding + m_iLineLength/2;
            double xEnd = m_iLeftLinePadding + m_iLineLength;
            
            double height = m_fControlHeight/2;

            Point point1 = new Point(xStart, height);
            Point point2 = new Point(xMiddle, height);
            Point point3 = new Point(xEnd, height);

            drawingContext.DrawLine(penPrimary, point1, point2);
            drawingContext.DrawLine(penSecondary, point2, point3);
        }

        /// <summary>
        /// Special render method used for exporting KeyItem to an image on disk
        /// </summary>
        public void RenderToBitmap(DrawingContext drawingContext, Rect renderRect)
        {
            // All coordinates are offset by the rectangle's top-left corner, so the entry can be
            // drawn at any position within a larger image.
            double left = renderRect.Left;
            double top = renderRect.Top;
            double right = renderRect.Right;
            double bottom = renderRect.Bottom;

            Pen limeGreen = new Pen(m_lineBrush, m_iLineThickness);

            double xStart = left + (double)m_iLeftLinePadding;
            double xMiddle = left + m_iLeftLinePadding + m_iLineLength / 2;
            double xEnd = left + m_iLeftLinePadding + m_iLineLength;

            // Vertical centre of the rectangle; for example, top 40 and bottom 78 give 59.
            double height = top+(bottom-top)/2;

            Point point1 = new Point(xStart, height);
            Point point2 = new Point(xMiddle, height);
            Point point3 = new Point(xEnd, height);

            if (!m_twoColor)
            {
                drawingContext.DrawLine(limeGreen, point1, point3);
            }
            else
            {
                Pen magenta = new Pen(m_lineBrush2, m_iLineThickness);
                drawingContext.DrawLine(limeGreen, point1, point2);
                drawingContext.DrawLine(magenta, point2, point3);
            }

            // The label is drawn in a fixed 14-point black Calibri font, independent of the text
            // colour passed to the constructor.
            FormattedText fText = new FormattedText(m_sLabel, System.Globalization.CultureInfo.CurrentCulture, 
                FlowDirection.LeftToRight, new Typeface("Calibri"), 14, Brushes.Black);
            
            double containerHeight = (bottom - top)/2;
            double fTextHeight = fText.Height/2;
            double fTextWidth = fText.Width / 2;

            // The text starts 2 px further right than the on-screen label; with the defaults and
            // left 0 that is x = 29, and it is centred vertically on the rectangle.
            Point textPoint = new Point(left+m_iLeftLinePadding+m_iLineLength+m_iLeftLabelPadding+2, top+containerHeight-fTextHeight);

            drawingContext.DrawText(fText, textPoint);
        }

        /// <summary>
        /// Runs each time a property setter invalidates the visual. The label is repositioned
        /// first, then exactly one of the two stroke methods draws; the early return keeps the
        /// single stroke from being drawn over the split one.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);            
            
            SetLabelPosition();

            if (m_twoColor)
            {
                SetTwoColorLinePosition(drawingContext);
                return;
            }

            SetLinePosition(drawingContext);
        }

        #endregion
    }
}
