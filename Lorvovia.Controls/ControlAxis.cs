using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Lorvovia.Metric;
using ContextMenu = System.Windows.Controls.ContextMenu;
using ListBox = System.Windows.Controls.ListBox;
using MenuItem = System.Windows.Controls.MenuItem;

namespace Lorvovia.Controls
{
    /// <summary>
    /// Control the drawing of an axis for a control image.  This includes drawing and
    /// scaling the axis on the left of a control image.
    /// </summary>
    public class ControlAxis : Canvas
    {
        /// <summary>
        /// Initialize an instance of this class
        /// </summary>
        public ControlAxis()
        {
            // Default extents come from the field initialisers (-100 nm to 100 nm), with font size
            // 12 and scale 1.
            axis = new Line();
            axis.Stroke = Brushes.Black;
        }

        /// <summary>
        /// Constructor sets up the initial conditions for the axis view
        /// </summary>
        /// <param name="min">Minimum extent of axis</param>
        /// <param name="max">Maximum extent of axis</param>
        /// <param name="scale">Current scale factor for image control</param>
        /// <param name="fontSize">Font size for labels</param>
        public ControlAxis(DataValue min, DataValue max, double scale, double fontSize)
        {
            axis = new Line();
            axis.Stroke = Brushes.Black;
            m_min = min;
            m_max = max;
            m_scale = scale;
            m_finalFontSize = fontSize;
        }

        /// <summary>
        /// Gets or sets the font size for numeric labels on the axis
        /// </summary>
        public double FontSize
        {
            get { return m_finalFontSize; }
            set
            {
                // Redraws only on a real change. Min and Max below redraw on every set, even with
                // an equal value.
                if (m_finalFontSize != value)
                {
                    m_finalFontSize = value;
                    Update();
                }
            }
        }

        /// <summary>
        /// Gets or sets the current scale factor of the image control
        /// </summary>
        public double Scale
        {
            get { return m_scale; }
            set
            {
                if (m_scale != value)
                {
                    m_scale = value;
                    Update();
                }
            }
        }

        /// <summary>
        /// Get or set the beginning extent of the axis.
        /// </summary>
        public DataValue Min
        {
            get { return m_min; }
            set 
            { 
                m_min = value;
                Update();
            }
        }

        /// <summary>
        /// Get or set the ending extent of the axis.
        /// </summary>
        public DataValue Max
        {
            get { return m_max; }
            set 
            { 
                m_max = value;
                Update();
            }
        }
        
        /// <summary>
        /// Determine whether a floating point number is OK, i.e. finite and greater
        /// than zero.
        /// </summary>
        /// <param name="x">Floating point value</param>
        /// <returns></returns>
        private static bool IsSane(double x)
        {
            // WPF leaves Width and Height as NaN until they are set, so this also tells whether an
            // explicit size exists yet. Zero and negative sizes are rejected as well.
            if (double.IsNaN(x) || double.IsInfinity(x) || x <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resize the axis.
        /// </summary>
        /// <param name="sizeInfo">Width and Height of the rectangle to be occupied by the axis.</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            if (IsSane(sizeInfo.NewSize.Width))
            {
                if (IsSane(sizeInfo.NewSize.Height))
                {
                    // The layout size is adopted only while no usable explicit size exists. After
                    // that, later render-size changes keep the first size and just redraw.
                    if (!IsSane(Width) || !IsSane(Height))
                    {
                        Width = sizeInfo.NewSize.Width;
                        Height = sizeInfo.NewSize.Height;
                    }
                    Update();
                }
            }
        }

        #region Attributes
        /// <summary>
        /// Line at very left side of the axis
        /// </summary>
        private Line axis;

        /// <summary>
        /// Tick lines along the axis
        /// </summary>
        private Line[] ticks;

        /// <summary>
        /// Numbers to the right of every tick line eg 0, 20, 40, 60
        /// </summary>
        private Label[] tickLabels;

        /// <summary>
        /// Label for the units of the axis eg "(nm)"
        /// </summary>
        private Label unitLabel;


        /// <summary>
        /// Chosen minimum axis value eg: 0
        /// </summary>
        private DataValue m_min = new DataValue("-100 nm");

        /// <summary>
        /// Finally-found fixed max eg: 50
        /// </summary>
        private DataValue m_max = new DataValue("100 nm");

        /// <summary>
        /// Font size fixed for axis numbers and unit label
        /// </summary>
        private double m_finalFontSize = 12;

        /// <summary>
        /// Scale factor for axis
        /// </summary>
        private double m_scale = 1.0;
        
        #endregion

        #region Member functions

        /// <summary>
        /// Update is the all-purpose that updates the axis display to whatever it needs to be
        /// based on changes to min, max, fontSize, or scale.
        /// </summary>
        public void Update()
        {
            // Nothing is drawn until Width and Height are both set and positive.
            if (!IsSane(Width) || !IsSane(Height))
            {
                return;
            }

            // Labels grow with the image scale. For example, font 12 at scale 1.5 draws 18-point
            // text.
            double realFontSize = m_finalFontSize * m_scale;
            
            // Spacing is relative to a 12-point baseline. Font 18 gives a multiple of 1.5, so
            // lineX is 1 (truncated), bottomSpace is 90, and the tick length is 12 times the
            // scale.
            double scaleMultiple = m_finalFontSize / 12.0;
            int lineX = (int)scaleMultiple;
            int spaceOnTop = 0;
            int bottomSpace = (int)(60.0 * scaleMultiple);
            double shortVerticalLine = 8.0 * scaleMultiple * m_scale;

            // Both ends are converted into Min's prefix so that range is in one unit. Max minus
            // Min, as 100 nm minus -100 nm, gives 200.
            double valueAtTop = m_min.ConvertValue(m_min.Prefix);
            double range = m_max.ConvertValue(m_min.Prefix) - valueAtTop;

            Size size = new Size(Width, Height);

            if (size.Width == 0 || size.Height == 0)
            {
                return;
            }

            // The axis runs the full height at x = lineX.
            axis.X1 = axis.X2 = lineX;
            axis.Y1 = spaceOnTop;
            axis.Y2 = (size.Height) - spaceOnTop;
            axis.StrokeThickness = scaleMultiple * 2.0 * m_scale;

            // Calculate number of ticks
            int numTicks = ((int)(size.Height / m_scale)) / bottomSpace;

            // One tick per bottomSpace of unscaled height. A height of 300 with bottomSpace 60
            // gives 5 ticks. Below one band this returns before Children.Clear, so the previous
            // drawing stays on screen.
            if (numTicks <= 0)
            {
                return;
            }
            // A single tick is raised to two, so top and bottom are both labelled and numTicks - 1
            // below is never zero.
            if (numTicks == 1)
            {
                numTicks = 2;
            }

            // The arrays are rebuilt on every Update and hold only the current ticks.
            ticks = new Line[numTicks];
            tickLabels = new Label[numTicks];

            // Calculate the distance between ticks
            double dy = ((size.Height - 2 * spaceOnTop)) / (numTicks - 1);

            // Draw axis
            Children.Clear();
            // Clearing then re-adding the axis keeps repeated Updates from stacking old ticks and
            // labels.
            Children.Add(axis);

            // Make a DataValue of convenience to do our formatting for us
            DataValue temp = new DataValue();
            // Tick numbers are formatted to two significant digits.
            temp.SignificantDigits = 2;

            // Draw each tick and tick label
            for (int i = 0; i < numTicks; i++)
            {
                Line line = new Line();
                line.Stroke = Brushes.Black;
                
                // Top is TF_LINE from Aslook
                if (i == 0)
                {
                    // End ticks use the full stroke and are moved inward by half of it so the line
                    // stays inside the canvas. Middle ticks are half as thick and centred on their
                    // position.
                    line.StrokeThickness = scaleMultiple * m_scale;
                    line.Y1 = line.Y2 = spaceOnTop + line.StrokeThickness / 2;
                }
                // Bottom is BF_LINE from Aslook
                else if (i == (numTicks - 1))
                {
                    line.StrokeThickness = scaleMultiple * m_scale;
                    line.Y1 = line.Y2 = spaceOnTop + i * dy - line.StrokeThickness / 2;
                }
                else
                {
                    line.StrokeThickness = (scaleMultiple / 2.0) * m_scale;
                    line.Y1 = line.Y2 = spaceOnTop + i * dy;
                }
                line.X1 = lineX;
                line.X2 = lineX + shortVerticalLine;
                Children.Add(line);
                // Measuring fills DesiredSize before layout.
                line.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                ticks[i] = line;

                // Do the next tick label
                Label lbl = new Label();
                
                // Get next number - note the reversed order
                double value = (((double)numTicks - (double)i - 1.0) / (numTicks - 1)) * range + valueAtTop;
                // The order is reversed, so i = 0 (top) shows Max and the last tick shows Min.
                // With 5 ticks from -100 to 100 the labels run 100, 50, 0, -50, -100.
                temp.Value = value;
                lbl.Content = temp.String;

                lbl.FontSize = realFontSize;
                Children.Add(lbl);

                // Rotate label to go sideways
                lbl.LayoutTransform = new RotateTransform(-90);

                // DesiredSize is needed below for placement and is empty until measured.
                lbl.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));

                // Note:  separate vertical alignments depending on the position of the number

                // Half the height of the label
                double tLabelBoxAdjust = lbl.DesiredSize.Height / 2;

                // The labels are placed to the right of the tick lines, and skewed
                // differently depending on whether they are at top, bottom, or are a middle label
                Canvas.SetLeft(lbl, lineX + shortVerticalLine);

                // Tick labels for top and bottom should be slightly within the box
                if (i == 0)
                {
                    // The 0 set level is with respect to the top of the label
                    Canvas.SetTop(lbl, 0);
                }
                else if (i == (numTicks - 1))
                {
                    // The last label ends at the bottom of the box
                    Canvas.SetTop(lbl, (size.Height) - 2 * tLabelBoxAdjust);
                }
                else if (realFontSize > 12)
                {
                    // After the -90 rotation, DesiredSize.Height is the on-screen length of the
                    // text along the axis. The label is centred on its tick, nudged 2 px up for
                    // fonts above 12 and 1 px otherwise.
                    Canvas.SetTop(lbl, (line.Y1) - 2 - tLabelBoxAdjust);
                }
                else
                {
                    Canvas.SetTop(lbl, (line.Y1) - 1 - tLabelBoxAdjust);
                }

                tickLabels[i] = lbl;
            }

            // Unit label, centered vertically beside the tick labels
            unitLabel = new Label();
            // The unit text always comes from Min, matching the conversion above, which uses Min's
            // prefix.
            unitLabel.Content = "(" + Min.Units.String + ")";
            unitLabel.FontSize = realFontSize;
            Children.Add(unitLabel);
            unitLabel.LayoutTransform = new RotateTransform(-90);
            unitLabel.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));

            // The unit label sits past twice the tick length plus 10 scaled pixels, clear of the
            // tick numbers.
            Canvas.SetLeft(unitLabel, lineX + (shortVerticalLine * 2.0) + 10.0 * m_scale);
            Canvas.SetTop(unitLabel, (size.Height / 2.0) - unitLabel.DesiredSize.Height / 2);
        }

        #endregion
    }
}
