// {{{ usings

using System;

using Microsoft.Win32;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging
;
using Lorvovia.Controls;
using Lorvovia.Metric;
using Lorvovia.AXD;
// }}}

namespace Lorvovia.Plot2D.WPF
{
    public partial class PlotImageMap2DWPF : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The drawing surface: the constructor hosts it inside m_canvasContent, SetColorMap fills
        /// its colour tables, and its PropertyChanged events drive the axis labels in
        /// Canvas_PropertyChanged.
        /// </summary>
        private Control3DCanvas m_canvas = new Control3DCanvas(Dimensions.TWOD);
        // the starting X and Y coordinates, this will change when doing panning of the 3D camera
        private double? m_orgXCoordinate = null;
        /// <summary>
        /// Set only together with m_orgXCoordinate; both null means no drag origin is held. The
        /// first camera-offset event captures them, and pan button up or down, SetAxes and
        /// ResetLocation clear them.
        /// </summary>
        private double? m_orgYCoordinate = null;

        #region Public Properties

        /// <summary>
        /// Centre of the visible X range. SetData writes this field directly, so no PropertyChanged
        /// is raised there, unlike the XLocation setter.
        /// </summary>
        private double _xLocation;
        private double _yLocation;

        private string _graphTitle = string.Empty;

        private bool _enableControls = true;

        public Lorvovia.Controls.Control3DCanvas Canvas
        {
            get { return m_canvas; }
        }

        /// <summary>
        /// Adds the colour bar image's width to the colour axis's ActualHeight, not its
        /// ActualWidth.
        /// </summary>
        public double ColorAxesWidth
        {
	        get
	        {
                return m_imgColorBar.ActualWidth + ColorAxes.ActualHeight;
	        }
        }

        public double XLocation
        {
	        get
	        {
                return _xLocation;
	        }
	        set
	        {
                SetField(ref _xLocation, value, "XLocation");
	        }
        }
	    public double YLocation
        {
	        get
	        {
                return _yLocation;
	        }
    	
	        set
	        {
                SetField(ref _yLocation, value, "YLocation");
	        }
        }

        /// <summary>
        /// Data range of the X axis, as opposed to GetXAxesWidth, which is the on-screen
        /// ActualWidth.
        /// </summary>
        public double GetXAxesWidthUm
        {
            get { return XAxes.Range; }
        }

        public double GetYAxesWidthUm
        {
            get { return YAxes.Range; }
        }

        public double GetXAxesWidth
        {
            get { return XAxes.ActualWidth; }
        }

        public string GraphTitle
        {
	        get
	        {
		        return _graphTitle;
	        }
	        set
	        {
                    SetField(ref _graphTitle, value, "GraphTitle");
	        }
        }

        public bool EnableControls
        {
	        get
	        {
		        return _enableControls;
	        }

	        // The cursor and the canvas mouse buttons are assigned on every set, even when the
	        // value is unchanged. SetField only suppresses the notification: ScrollAll when
	        // enabled, Wait when disabled.
	        set
	        {
                    try
                    {
                        if (value)
                        {
                            this.m_canvasContent.Cursor = Cursors.ScrollAll;
                        }
                        else
                        {
                            this.m_canvasContent.Cursor = Cursors.Wait;
                        }

                        this.Canvas.MouseButtonEnabled = value;
                        SetField(ref _enableControls, value, "EnableControls");

                    }
                    catch (Exception e) { throw e; }
	        }
        }
        #endregion

        public PlotImageMap2DWPF()
        {
            // Set before InitializeComponent so that bindings created while loading the XAML
            // resolve against this control's own properties.
            DataContext = this;

            this.InitializeComponent();


            // Subscribed before the canvas is hosted, so camera and zoom changes made from then on
            // reach the axis labels.
            this.Canvas.PropertyChanged += new PropertyChangedEventHandler(Canvas_PropertyChanged);

            m_canvasContent.Content = m_canvas;

            // Both the tick text and the unit text of the Y axis are turned by 180 degrees.
            YAxes.TextRotation = 180;

            YAxes.UnitTextRotation = 180;
        }

        /// <summary>
        /// X and Y share the map unit, and the colour axis takes the range unit. SetTicks(-1)
        /// redraws each axis so the new label shows.
        /// </summary>
        public void SetUnits(string mapUnits, string zRangeUnit)
        {
            this.XAxes.UnitLabel = mapUnits;
            this.YAxes.UnitLabel = mapUnits;
            this.ColorAxes.UnitLabel = zRangeUnit;
            XAxes.SetTicks(-1);
            YAxes.SetTicks(-1);
            ColorAxes.SetTicks(-1);
        }

        public void SetColorMap(string fileName)
        {
            BitmapSource cmap = null;
            try
            {
                // read in the image, copy the data and then pass over our set of 256 RGB colors
                var bmI = new BitmapImage(new Uri(fileName));
                // Four bytes per pixel, with a stride of PixelWidth * 4. An image with fewer than
                // 256 pixels makes the loop below index past the buffer, so control falls to the
                // grey ramp in the catch.
                byte[] data = new byte[bmI.PixelWidth * bmI.PixelHeight * 4];
                bmI.CopyPixels(data, bmI.PixelWidth * 4, 0);

                // Only the first 256 pixels are read, in B, G, R order. Entry 10 takes bytes 40,
                // 41 and 42, and byte 43 is skipped.
                for (var index = 0; index < 256; index++)
                {
                    m_canvas.m_colorTableB[index] = data[index * 4 + 0];
                    m_canvas.m_colorTableG[index] = data[index * 4 + 1];
                    m_canvas.m_colorTableR[index] = data[index * 4 + 2];
                }

                // set colorbar image
                cmap = BitmapSource.Create(1, 256, 1, 1, PixelFormats.Bgr32, null, data, 4);
                // The colour bar is built from the same buffer as a 1-pixel-wide, 256-high Bgr32
                // strip, so it shows the table in the same order.
                m_imgColorBar.Source = cmap;
            }
            catch (Exception e)
            {
                Console.Out.WriteLine(e.StackTrace);

                // Fallback grey ramp: entry i gets R = G = B = i, so entry 128 is mid grey.
                for (int index = 0; index < 256; index++)
                {
                    m_canvas.m_colorTableR[index] = m_canvas.m_colorTableG[index] = m_canvas.m_colorTableB[index] = (byte)index;
                }
            }

            // Runs on both the success and the fallback path, so the canvas always applies
            // whichever table was just filled.
            m_canvas.ChangeColor();
        }
        public void SetData(HeightMap hmap, HeightMap colormap, DataValue colorconfig, double xOffset = 0.0, double yOffset = 0.0)
        {
            // X runs from 0 to Size.X, while Y is reversed, with its left label at Size.Y and its
            // right label at 0. The colour axis is fixed at -25 to 25.
            XAxes.LeftLabel = 0;
            XAxes.RightLabel = hmap.Size.X;
            XAxes.UnitLabel = hmap.Units;

            YAxes.RightLabel = 0;
            YAxes.LeftLabel = hmap.Size.Y;
            YAxes.UnitLabel = hmap.Units;

            ColorAxes.LeftLabel = -25;
            ColorAxes.RightLabel = 25;
            ColorAxes.UnitLabel = hmap.Units;

            // The centre is the low value plus half the range. A low value of 0 and a range of 100
            // give 50.
            _xLocation = XAxes.LowValue + XAxes.Range / 2;
            _yLocation = YAxes.LowValue + YAxes.Range / 2;

            Canvas.SetData(hmap, colormap, 0.0, 0.0);
            YAxes.SetTicks(-1);
            XAxes.SetTicks(-1);
            ColorAxes.SetTicks(-1);
        }
        public void SetData(float[] hmap, float[] colormap, double sizeX, double sizeY, int numOfRows, int numOfCols, string units, DataUnit colorUnits, double xOffset = 0.0, double yOffset = 0.0)
        {
            this.XAxes.UnitLabel = units;
            this.YAxes.UnitLabel = units;

            // Max is passed as minVal and Min as maxVal. SetZRange sorts the two, so the order
            // does not matter. An empty colormap makes Max() throw.
            SetZRange(colormap.Max(), colormap.Min(), colorUnits);

            Canvas.SetData(hmap, colormap, sizeX, sizeY, numOfRows, numOfCols, xOffset, yOffset);
        }
        public void SetAxes(double x, double y, double xRange, double yRange)
        {
            // Clearing the drag origin makes the next camera-offset event capture the labels set
            // here.
            this.m_orgYCoordinate = null;
            this.m_orgXCoordinate = null;
            m_canvas.OrthoCamWidth = xRange;
            XLocation = x;
            YLocation = y;
            m_canvas.ReloadView(x, y, false);

            // With x = 50 and xRange = 20, X becomes 40 to 60. With y = 30 and yRange = 10, Y's
            // right label becomes 25 and its left label 35, keeping the reversed Y direction.
            // Values are rounded to two decimals.
            XAxes.LeftLabel = Math.Round(XLocation - xRange / 2.0, 2);
            XAxes.RightLabel = Math.Round(XLocation + xRange / 2.0, 2);
            XAxes.SetTicks(-1);

            YAxes.RightLabel = Math.Round(YLocation - yRange / 2.0, 2);
            YAxes.LeftLabel = Math.Round(YLocation + yRange / 2.0, 2);
            YAxes.SetTicks(-1);
        }

        /// <summary>
        /// Like SetAxes, but it leaves the camera width and the drag origin unchanged, and it
        /// passes includeZeroes through to ReloadView.
        /// </summary>
        public void Pan(double x, double y, double xRange, double yRange, bool includeZeroes = false)
        {
            XLocation = x;
            YLocation = y;
            m_canvas.ReloadView(x, y, includeZeroes);

            XAxes.LeftLabel = Math.Round(XLocation - xRange / 2.0, 2);
            XAxes.RightLabel = Math.Round(XLocation + xRange / 2.0, 2);
            XAxes.SetTicks(-1);

            YAxes.RightLabel = Math.Round(YLocation - yRange / 2.0, 2);
            YAxes.LeftLabel = Math.Round(YLocation + yRange / 2.0, 2);
            YAxes.SetTicks(-1);
        }

        public void SetZRange(double minVal, double maxVal, DataUnit unit)
        {
            // The inputs are sorted and the raw span kept. minVal 5 and maxVal -3 give min -3, max
            // 5 and range 8.
            double min = maxVal > minVal ? minVal : maxVal;
            double max = maxVal > minVal ? maxVal : minVal;
            double range = maxVal > minVal ? maxVal - minVal : minVal - maxVal;

            // Scans from the last popular prefix downward and stops at the first one under which
            // |max| exceeds 1. If none does, index 0 is used.
            var idx = DataUnit.PopularPrefixes.Length - 1;
            for (; idx > 0; idx--)
            {
                if (Math.Abs(DataValue.Convert(max, DataUnit.PopularPrefixes[idx])) > 1.0)
                {
                    break;
                }
            }
            var prefix = DataUnit.PopularPrefixes[idx];
            // A zero max always uses the unity prefix.
            if (max == 0) prefix = Prefix.UNITY;

            min = Math.Round(DataValue.Convert(min, prefix), 2);
            max = Math.Round(DataValue.Convert(max, prefix), 2);

            // Compared after conversion and rounding. Identical labels return early, which also
            // leaves Canvas.ColorZRange at its previous value.
            if (min == ColorAxes.LeftLabel && max == ColorAxes.RightLabel) { return; };

            // The canvas receives the raw, unprefixed span, while the labels show prefixed values.
            Canvas.ColorZRange = range;
            ColorAxes.LeftLabel = min;
            ColorAxes.RightLabel = max;
            ColorAxes.UnitLabel = string.Format("{0}{1}", DataUnit.GetPrefixString(prefix), unit.MetricString);
            ColorAxes.SetTicks(-1);
        }

        #region Event Methods

        void Canvas_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "CameraXOffset":
                    // The first offset event of a drag records the current X left and Y right
                    // labels. Later offsets are added to that fixed origin, not to the moving
                    // labels.
                    if (m_orgXCoordinate == null || m_orgYCoordinate == null)
                    {
                        m_orgXCoordinate = XAxes.LeftLabel;
                        m_orgYCoordinate = YAxes.RightLabel;
                    }

                    // With an origin of 40, CameraXOffset 5 and OrthoCamWidth 20, X becomes 45 to
                    // 65 and XLocation its midpoint.
                    this.XAxes.LeftLabel = Math.Round((double)m_orgXCoordinate + Canvas.CameraXOffset, 2);
                    this.XAxes.RightLabel = Math.Round(Canvas.OrthoCamWidth + XAxes.LeftLabel, 2);
                    XAxes.SetTicks(-1);

                    this.XLocation = XAxes.LowValue + XAxes.Range / 2.0;
                    break;

                case "CameraYOffset":
                    if (m_orgXCoordinate == null || m_orgYCoordinate == null)
                    {
                        m_orgXCoordinate = XAxes.LeftLabel;
                        m_orgYCoordinate = YAxes.RightLabel;
                    }

                    YAxes.RightLabel = Math.Round((double)m_orgYCoordinate + Canvas.CameraYOffset, 2);
                    // The Y span also uses OrthoCamWidth, added upward from the right label.
                    YAxes.LeftLabel = Math.Round(YAxes.RightLabel + Canvas.OrthoCamWidth, 2);
                    YAxes.SetTicks(-1);

                    this.YLocation = YAxes.LowValue + YAxes.Range / 2;
                    break;

                case "Zoom":
                    var x = this.XAxes.LowValue + this.XAxes.Range / 2;
                    var y = this.YAxes.LowValue + this.YAxes.Range / 2;

                    // Recentres on the current midpoint with a span of OrthoCamWidth and keeps the
                    // axis direction. For X from 40 to 60 with width 10, left becomes 45; since 45
                    // < 60, right becomes 55. For Y from 35 to 25, left becomes 35 and right 25.
                    this.XAxes.LeftLabel = Math.Round(this.XAxes.LeftLabel > this.XAxes.RightLabel ? x + Canvas.OrthoCamWidth / 2.0 : x - Canvas.OrthoCamWidth / 2.0, 2);
                    this.XAxes.RightLabel = Math.Round(this.XAxes.LeftLabel > this.XAxes.RightLabel ? x - Canvas.OrthoCamWidth / 2.0 : x + Canvas.OrthoCamWidth / 2.0, 2);
                    this.XAxes.SetTicks(-1);

                    this.YAxes.LeftLabel = Math.Round(this.YAxes.LeftLabel > this.YAxes.RightLabel ? y + Canvas.OrthoCamWidth / 2.0 : y - Canvas.OrthoCamWidth / 2.0, 2);
                    this.YAxes.RightLabel = Math.Round(this.YAxes.LeftLabel > this.YAxes.RightLabel ? y - Canvas.OrthoCamWidth / 2.0 : y + Canvas.OrthoCamWidth / 2.0, 2);
                    this.YAxes.SetTicks(-1);
                    break;

                case "MousePanButtonUp":
                case "MousePanButtonDown":
                    // Each press or release forgets the origin, so the next drag measures its
                    // offsets from the labels current at that time.
                    m_orgXCoordinate = null;
                    m_orgYCoordinate = null;
                    break;

                default:
                    break;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so that an unsubscribe between the null check and the call cannot
            // leave a null delegate.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            // Values that are equal under the default comparer change nothing and raise nothing.
            // Otherwise the field is written before the event, so handlers read the new value.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion

        #region Context Menus Event Methods
        private void ResetLocation_Click(object sender, RoutedEventArgs e)
        {
            double x = 0;
            double y = 0;

            // The current spans are kept, with Y measured left minus right because that axis is
            // reversed. X from 40 to 60 gives a span of 20 and becomes -10 to 10 after the pan to
            // the origin.
            double xRange = this.XAxes.RightLabel - this.XAxes.LeftLabel;
            double yRange = this.YAxes.LeftLabel - this.YAxes.RightLabel;

            m_orgXCoordinate = null;
            m_orgYCoordinate = null;

            Pan(x, y, xRange, yRange, true);
        }
        #endregion
    }

}
