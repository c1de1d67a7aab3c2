/*
 * Draws a colour bar with a rotated value axis beside it as a WinForms control, rendering both
 * through a shared PlotDevice2D into an off-screen bitmap that is then copied to the screen.
 * UpdateAxis lays out the bar and axis from the control's current Width and Height, so it is rerun
 * on load, on resize and whenever a layout property changes. OnPaint and GetImage render the same
 * two objects, bar first and axis second, after pointing the device at their own Graphics.
 * GetImage briefly resizes the control so the same layout code produces the exported picture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Lorvovia.Metric;
using Lorvovia.Plot;

namespace Lorvovia.Plot2D
{
    public class PlotColorBar2D : UserControl
    {
        /// <summary>
        /// Shared by OnPaint and GetImage; each sets its G to the target Graphics before rendering,
        /// and OnSizeChanged keeps its AreaRect equal to the back buffer's size.
        /// </summary>
        private PlotDevice2D m_plotDevice = new PlotDevice2D();
        /// <summary>
        /// Starts at 1×1 and is replaced in OnSizeChanged whenever the control's size differs from
        /// it.
        /// </summary>
        private Bitmap m_backBuffer = new Bitmap(1, 1);

        /// <summary>
        /// Typed as the base axis but built as PlotObjectAxis2D, which is what lets UpdateAxis
        /// apply its rotation matrix.
        /// </summary>
        private PlotObjectAxis m_axisC = new PlotObjectAxis2D();
        private PlotObjectColorBar m_colorBar = new PlotObjectColorBar2D();
        public PlotColorBar.ColorBarOrientation m_orientation;

        private bool m_showTicks = true;

        /// <summary>
        /// Per-channel control points (intensity, value); UpdateColorTable interpolates each list
        /// into the matching 256-entry table below.
        /// </summary>
        private List<MappedColor> m_colorsRed = new List<MappedColor>();
        private List<MappedColor> m_colorsGreen = new List<MappedColor>();
        private List<MappedColor> m_colorsBlue = new List<MappedColor>();
        private List<MappedColor> m_colorsAlpha = new List<MappedColor>();

        /// <summary>
        /// Indexed by intensity × 255 truncated, so intensities from 0 to 1 map to entries 0 to
        /// 255.
        /// </summary>
        private int[] m_colorTableRed = new int[256];
        private int[] m_colorTableGreen = new int[256];
        private int[] m_colorTableBlue = new int[256];
        private int[] m_colorTableAlpha = new int[256];

        private bool m_hasBorder;

        public PlotColorBar2D()
        {
            InitializeComponent();
            // Opaque skips background erasing because OnPaint fills the whole back buffer itself;
            // with AllPaintingInWmPaint this avoids flicker.
            SetStyle(ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);

            this.Load += new System.EventHandler(this.PlotColorBar_Load);
        }

        /// <summary>
        /// Returns the same axis object as the Axis property.
        /// </summary>
        public PlotObjectAxis C
        {
            get { return m_axisC; }
        }

        /// <summary>
        /// Write-only; the palette file name goes straight to the colour bar.
        /// </summary>
        public string PaletteFile
        {
            set { m_colorBar.PaletteFile = value; }
        }

        public bool HasBorder
        {
            get { return m_hasBorder; }
            set { m_hasBorder = value; }
        }

        private void PlotColorBar_Load(object sender, EventArgs e)
        {
            // Lays out first, then gives the axis a voltage scale from 0 V to 10 V as its starting
            // range.
            Reset();
            m_axisC.Min.Units.Metric = Metric.Metric.VOLTAGE;
            m_axisC.Max.Units.Metric = Metric.Metric.VOLTAGE;
            m_axisC.Min.String = "0 V";
            m_axisC.Max.String = "10 V";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // In the designer, only a crossed placeholder rectangle is drawn and no plot
                // objects are rendered.
                if (DesignMode)
                {
                    e.Graphics.FillRectangle(SystemBrushes.GradientInactiveCaption, ClientRectangle);
                    e.Graphics.DrawLine(SystemPens.ControlDark, new Point(0, 0), new Point(ClientRectangle.Right, ClientRectangle.Bottom));
                    e.Graphics.DrawLine(SystemPens.ControlDark, new Point(0, ClientRectangle.Bottom), new Point(ClientRectangle.Right, 0));
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, ClientRectangle);
                    return;
                }

                if (Visible)
                {
                    Graphics g = Graphics.FromImage(m_backBuffer);
                    m_plotDevice.G = g;

                    SolidBrush whiteBrush = new SolidBrush(Color.White);
                    g.FillRectangle(whiteBrush, ClientRectangle);

                    // The bar is drawn before the axis, so the axis is painted on top where they
                    // overlap.
                    m_colorBar.Render(m_plotDevice);
                    m_axisC.Render(m_plotDevice);

                    // Clears any transform left on the Graphics by the renders so the border is
                    // drawn in plain pixel coordinates.
                    g.ResetTransform();

                    if (m_hasBorder)
                    {
                        Pen borderPen = new Pen(this.ForeColor, 1);
                        g.DrawRectangle(borderPen, new Rectangle(0, 0, Width - 1, Height - 1));
                    }

                    // The whole buffer is copied at the origin, which matches the Opaque style:
                    // every pixel of the control comes from the buffer.
                    e.Graphics.DrawImage(m_backBuffer, new Point(0, 0));
                }
            }
            catch (Exception) { }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Rebuilds the buffer only when its size no longer matches; Math.Max keeps both sides
            // at least 1 because a Bitmap cannot have a zero dimension.
            if ((m_backBuffer.Width != Width) || (m_backBuffer.Height != Height))
            {
                m_backBuffer = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
                // AreaRect's height is what PlotDevice2D uses to flip y, so it must follow the new
                // buffer size before the next render.
                m_plotDevice.AreaRect = new Rectangle(0, 0, m_backBuffer.Width, m_backBuffer.Height);
            }

            // Layout always depends on Width and Height, so it is redone on every size change.
            Reset();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape disposes the control itself.
                    this.Dispose();
                    break;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Stores the pointer in screen coordinates and repaints only while mousing is set.
            ptCurrentMousePosit = this.PointToScreen(new Point(e.X, e.Y));

            if (mousing)
                Invalidate();

            ptLastMousePosit = ptCurrentMousePosit;
        }

        private bool mousing = false;
        private Point ptLastMousePosit;
        private Point ptCurrentMousePosit;

        public void Reset()
        {
            // Lays out at text scale 1 and queues a repaint.
            UpdateAxis(1);
            Invalidate();
        }

        /// <summary>
        /// textScaling widens the axis strip; GetImage passes its own scale and then calls this
        /// again with 1.
        /// </summary>
        public void UpdateAxis(float textScaling = 1)
        {
            if (m_axisC != null)
            {
                // initialize the colorbar
                m_axisC.LeftToRight = true;

                if (m_showTicks)
                {
                    // The axis runs along the control's height, so its Width is its length and its
                    // Height is the strip thickness. Example: a 100×200 control with textScaling 1
                    // gives axis 198 long and 50 thick, and a bar 50 wide and 198 tall; at
                    // textScaling 2 the strip is 90 thick.
                    m_axisC.Width = Height - 2;
                    m_axisC.Height = (int)(40 * textScaling) + 10;
                    m_colorBar.Height = Height - 2;
                    m_colorBar.Width = Width - m_axisC.Height;
                }
                else
                {
                    // Without ticks the bar keeps the control's aspect ratio from its current
                    // width, less 2, and the axis is hidden.
                    m_colorBar.Height = m_colorBar.Width * (Height) / (1f * (Width))-2;
                    m_axisC.Visible = false;
                }

                m_colorBar.Location = new PlotVertex(0, 0, 0);
                // The axis strip sits at the right edge; with Width 100 and a 50-thick strip it
                // starts at x = 50.
                m_axisC.Location = new PlotVertex(Width - m_axisC.Height, 0, 0);

                if (m_axisC is PlotObjectAxis2D)
                {
                    Matrix rotationMat = new Matrix();
                    // Moves the origin to the strip's left x and the bottom of the axis length,
                    // then rotates by −90° so the axis is drawn upward along the right side of the
                    // bar.
                    rotationMat.Translate(m_axisC.Location.x, m_axisC.Width);
                    rotationMat.Rotate(-90);
                    ((PlotObjectAxis2D)m_axisC).Position = rotationMat;
                }

                // Both objects are reset against the shared device after their sizes and positions
                // change.
                m_colorBar.Reset(m_plotDevice);
                m_axisC.Reset(m_plotDevice);
            }
        }

        public PlotObjectAxis Axis
        {
            get { return m_axisC; }
        }

        public PlotColorBar.ColorBarOrientation Orientation
        {
            get { return m_orientation; }
            // Stores the new orientation, redoes the layout and repaints.
            set {
                m_orientation = value;
                UpdateAxis();
                Invalidate();
            }
        }

        public bool ShowTicks
        {
            get { return m_showTicks; }
            // Redoes the layout so the bar widens or the axis strip returns, then repaints.
            set {
                m_showTicks = value;
                UpdateAxis();
                Invalidate();
            }
        }


        public void CreateColorScalePalette(int r, int g, int b)
        {
            // Forwards the r, g, b arguments to the colour bar's own palette builder.
            m_colorBar.CreateColorScalePalette(r, g, b);
        }


        public void UpdateColors(double contrast, double offset)
        {
            try
            {
                // Both values are set before UpdateColors so the recomputed colours use the pair
                // together; any failure is rethrown wrapped, with the original as inner exception.
                m_colorBar.Contrast = contrast;
                m_colorBar.Offset = offset;
                m_colorBar.UpdateColors();
                Invalidate();
            }
            catch (Exception e)
            {
                throw new Exception("'PlotColorBar2D.UpdateColors' error.", e);
            }
        }

        public Color GetColor(double intensity)
        {
            try
            {
                // Colour lookup is delegated to the colour bar; failures are rethrown wrapped with
                // the original as inner exception.
                return m_colorBar.GetColor(intensity);
            }
            catch (Exception e)
            {
                throw new Exception("'PlotColorBar2D' error.", e);
            }
        }

        /// <summary>
        /// Appends a point to the red list; UpdateColorTable reads these lists in stored order.
        /// </summary>
        private void AddRedColor(double intensity, int value)
        {
            MappedColor newColor = new MappedColor();
            newColor.intensity = intensity;
            newColor.value = value;
            m_colorsRed.Add(newColor);
        }

        private void AddGreenColor(double intensity, int value)
        {
            MappedColor newColor = new MappedColor();
            newColor.intensity = intensity;
            newColor.value = value;
            m_colorsGreen.Add(newColor);
        }

        private void AddBlueColor(double intensity, int value)
        {
            MappedColor newColor = new MappedColor();
            newColor.intensity = intensity;
            newColor.value = value;
            m_colorsBlue.Add(newColor);
        }

        private void AddAlphaColor(double intensity, int value)
        {
            MappedColor newColor = new MappedColor();
            newColor.intensity = intensity;
            newColor.value = value;
            m_colorsAlpha.Add(newColor);
        }

        /// <summary>
        /// Empties all four lists; the tables keep their old values until UpdateColorTables runs.
        /// </summary>
        private void ClearColors()
        {
            m_colorsRed.Clear();
            m_colorsGreen.Clear();
            m_colorsBlue.Clear();
            m_colorsAlpha.Clear();
        }

        private int ARGB(double intensity)
        {
            // Packs alpha into the top byte and blue into the bottom, so an alpha of 128 or more
            // yields a negative int.
            return (Alpha(intensity) << 24) | (Red(intensity) << 16) | (Green(intensity) << 8) | (Blue(intensity));
        }

        private int Red(double intensity)
        {
            // Index is intensity × 255 truncated: 0.5 reads entry 127, 1.0 reads entry 255.
            return m_colorTableRed[(int)(intensity * 255)];
        }

        private int Green(double intensity)
        {
            return m_colorTableGreen[(int)(intensity * 255)];
        }

        private int Blue(double intensity)
        {
            return m_colorTableBlue[(int)(intensity * 255)];
        }

        private int Alpha(double intensity)
        {
            return m_colorTableAlpha[(int)(intensity * 255)];
        }

        /// <summary>
        /// Rebuilds all four tables from their lists, one channel at a time.
        /// </summary>
        private void UpdateColorTables()
        {
            UpdateColorTableRed();
            UpdateColorTableGreen();
            UpdateColorTableBlue();
            UpdateColorTableAlpha();
        }

        /// <summary>
        /// Fills a table by linear interpolation between consecutive control points; the list needs
        /// at least two entries, since the first two are read before the loop.
        /// </summary>
        private void UpdateColorTable(List<MappedColor> colors, int[] table)
        {
            int tableLength = table.Length;
            int colorCount = colors.Count;
            int index = 0;

            // prevColor and nextColor form the current segment; index points at the entry after
            // nextColor.
            MappedColor prevColor = colors[index++];
            MappedColor nextColor = colors[index++];
            for (int i = 0; i < tableLength; i++)
            {
                // Table entry i stands for intensity i / 256, so the last entry, 255, covers about
                // 0.996.
                double intensity = (double)i / tableLength;

                // Advances the pair while the entry after nextColor lies below the current
                // intensity.
                while (index < colorCount && colors[index].intensity < intensity)
                {
                    prevColor = nextColor;
                    nextColor = colors[index++];
                }

                double slope = (double)(nextColor.value - prevColor.value) / (nextColor.intensity - prevColor.intensity);
                // The result is truncated toward zero. Example: points (0, 0) and (1, 255) give
                // entry 128 at intensity 0.5 the value 127.
                table[i] = (int)(slope * (intensity - prevColor.intensity) + prevColor.value);
            }
        }

        private void UpdateColorTableRed()
        {
            UpdateColorTable(m_colorsRed, m_colorTableRed);
        }

        private void UpdateColorTableGreen()
        {
            UpdateColorTable(m_colorsGreen, m_colorTableGreen);
        }

        private void UpdateColorTableBlue()
        {
            UpdateColorTable(m_colorsBlue, m_colorTableBlue);
        }

        private void UpdateColorTableAlpha()
        {
            UpdateColorTable(m_colorsAlpha, m_colorTableAlpha);
        }

        /// <summary>
        /// Saves visibility, size, dock and auto-size, then fixes the control at the requested size
        /// so UpdateAxis lays out for the export; setting Width and Height also fires
        /// OnSizeChanged, which updates the device's AreaRect.
        /// </summary>
        public Image GetImage(int width, int height, float textScaling = 1)
        {
            bool bVis = this.Visible;
            int h = this.Height;
            int w = this.Width;
            DockStyle ds = this.Dock;
            bool ab = this.AutoSize;
            // Hidden first so the intermediate sizes are not shown; Dock and AutoSize are turned
            // off so layout cannot override the size set next.
            this.Visible = false;
            this.AutoSize = false;
            this.Dock = DockStyle.None;
            this.Width = width;
            this.Height = height;

            // The axis draws text at this scale while the export is rendered.
            m_axisC.DrawScale = textScaling;

            UpdateAxis(textScaling);
            Invalidate();

            // Rendering is synchronous into this new bitmap; the Invalidate above only queues a
            // later screen paint.
            Bitmap bmp = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bmp);
            m_plotDevice.G = g;

            SolidBrush whiteBrush = new SolidBrush(Color.White);
            g.FillRectangle(whiteBrush, ClientRectangle);

            m_colorBar.Render(m_plotDevice);
            m_axisC.Render(m_plotDevice);

            if (m_hasBorder)
            {
                Pen borderPen = new Pen(this.ForeColor, 1);
                g.DrawRectangle(borderPen, new Rectangle(0, 0, Width - 1, Height - 1));
            }
          
            // Restored before UpdateAxis(1) below so the on-screen layout is recomputed for the
            // original size.
            this.AutoSize = ab;
            this.Dock = ds;
            this.Width = w;
            this.Height = h;
            this.Visible = bVis;

            // Reset axis state
            m_axisC.DrawScale = 1f;
            UpdateAxis(1);
            Invalidate();

            return bmp;
        }

        /// <summary>
        /// Exports at the control's current size with text scale 1.
        /// </summary>
        public Image GetImage()
        {
            return GetImage(Width, Height);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components before the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(385, 353);
            this.ResumeLayout(false);

        }

        #endregion
    }  //PlotColorBar class declaration
} //namespace
