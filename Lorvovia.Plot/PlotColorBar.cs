using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;
using Lorvovia.Metric;

namespace Lorvovia.Plot
{
    // As a general rule the X coordinate in
    // plot space is the horizontal coordinate.
    //
    // The Y coordinate in plot space is the vertical coordinate.
    public abstract class PlotColorBar : System.Windows.Forms.UserControl
    {
        private bool m_hasBorder = false;
        /// <summary>
        /// The mixed-case names are aliases with the same values, so either spelling compares
        /// equal.
        /// </summary>
        public enum ColorBarOrientation { VERTICAL, HORIZONTAL, Vertical = VERTICAL, Horizontal = HORIZONTAL };
        #region member variables

        private PlotObjectAxis m_axisC;
        bool m_showTicks = true;

        PlotObjectColorBar m_colorBar;

        public ColorBarOrientation m_orientation = ColorBarOrientation.VERTICAL;

        // Color mapping variables

        // The position of each of these colors indicates its
        // intensity in the map.  If the only red values used
        // are in the middle of the scale, then having red at
        // 128 in the red color map would be a waste.
        //
        // Thus each value will have an associated intensity
        // that defines its position in the map.
        //
        // The intensity values are always in increasing
        // order in these lists.
        //
        List<MappedColor> m_colorsRed = new List<MappedColor>();
        List<MappedColor> m_colorsGreen = new List<MappedColor>();
        List<MappedColor> m_colorsBlue = new List<MappedColor>();
        List<MappedColor> m_colorsAlpha = new List<MappedColor>();

        // implementation variables
        bool mousing = false;
        Point ptLastMousePosit;
        Point ptCurrentMousePosit;
        int spinX;
        int spinY;

        // Tells where the center of the display is in screen coordinates.
        float m_panX;
        float m_panY;

        // Holds data for quick color lookups

        // For example, to convert 255 into a color for display
        // you would use:
        //
        //     System.Drawing.Color c = 
        //        System.Drawing.Color.FromArgb(
        //             m_colorTableRed[255],
        //             m_colorTableGreen[255],
        //             m_colorTableBlue[255]);
        int[] m_colorTableRed = new int[256];
        int[] m_colorTableGreen = new int[256];
        int[] m_colorTableBlue = new int[256];
        int[] m_colorTableAlpha = new int[256];

        #endregion

        public PlotColorBar()
        {
            InitializeComponent();
            // With Opaque set, the background is not erased first, so OnPaint owns every pixel of
            // the control.
            SetStyle(ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
            Load += new EventHandler(PlotColorBar_Load);
        }
        public PlotObjectAxis C
        {
            get
            {
                return m_axisC;
            }
        }

        public string PaletteFile
        {
            set
            {
                m_colorBar.PaletteFile = value;
            }
        }
        public bool HasBorder
        {
            get
            {
                return m_hasBorder;
            }
            set
            {
                m_hasBorder = value;
            }
        }
        void PlotColorBar_Load(object sender, EventArgs e)
        {
            Init();
            m_axisC.Min.Units.Metric = Metric.Metric.VOLTAGE;
            m_axisC.Max.Units.Metric = Metric.Metric.VOLTAGE;
            m_axisC.Min.String = "0 V";
            m_axisC.Max.String = "10 V";

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if(m_hasBorder)
            {
                Graphics g = e.Graphics;
                Pen p = new Pen(this.ForeColor,1);
                // Width-1 and Height-1 keep the right and bottom edges of the 1-pixel rectangle
                // inside the client area.
                g.DrawRectangle(p,new Rectangle(0,0,Width-1,Height-1));
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape disposes this control itself, not just a dialog.
                    this.Dispose();
                    break;
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            ptCurrentMousePosit = new Point(e.X, e.Y);
            // Working in screen coordinates keeps the deltas right even if the control itself
            // moves while dragging.
            ptCurrentMousePosit = this.PointToScreen(ptCurrentMousePosit);

            if (mousing)
            {
                // Moving the mouse right or down lowers spinX and spinY.
                spinX -= ptCurrentMousePosit.X - ptLastMousePosit.X;
                spinY -= ptCurrentMousePosit.Y - ptLastMousePosit.Y;

                this.Invalidate();
            }
            ptLastMousePosit = ptCurrentMousePosit;
        }
        private void Init()
        {
        }
        public void Reset()
        {
            UpdateAxis();
            Invalidate();
        }
        //
        //	The update axis function determines how big to draw the axis based on the 
        //  size of the panel 
        //
        public void UpdateAxis()
        {
            if (m_axisC != null)
            {
                m_axisC.LeftToRight = true;
                float width = Width;
                float height = Height;

                PlotObjectAxis axis = this.m_axisC;

                if (m_showTicks)
                {
                    // The axis is two bar widths tall, so bar and axis together span three bar
                    // widths. Dividing by a third of the control width keeps the plot's aspect
                    // equal to the screen's. Example: bar width 1 in a 100x300 control gives
                    // height 9, and 3/9 matches 100/300.
                    m_colorBar.Height = m_colorBar.Width * this.Height / (0.3333f * this.Width);
                    axis.Width = m_colorBar.Height;
                    axis.Height = m_colorBar.Width * 2.0f;
                }
                else
                {
                    // Without ticks only the bar spans the width, so the factor is 1.
                    m_colorBar.Height = m_colorBar.Width * this.Height / (1.00f * this.Width);
                    axis.Visible = false;
                }

                m_colorBar.Location = new PlotVertex(0, 0, 0);
                axis.Location = new PlotVertex(0, 0, 0);


                // Want to compute the appropriate panX and panY
                // to place the origin of the plot space at the center
                // of the screen.

                // The width of the control, in plot units,
                // is the sum of the widths of the color bar
                // and the axis.
                float plotWidth = (float)(m_colorBar.Width + axis.Height);

                // The height of the control, in plot units,
                // is the height of the color bar.
                float plotHeight = m_colorBar.Height;

                // Aspect ratio of the control on the screen...
                float screenAspectRatio = (float)(Width) / (float)(Height);

                // Aspect ratio of the control in plot space...
                float plotAspectRatio = plotWidth / plotHeight;

                float clipY = plotHeight * 0.5f;
                if (screenAspectRatio < plotAspectRatio)
                {
                    // If the screen's aspect ratio is narrower than the plot's aspect ratio...
                    float scale = plotAspectRatio / screenAspectRatio;
                    clipY *= scale;
                }

                // The pan values are the centre of the combined bar-and-axis area in plot units.
                m_panX = ((float)m_colorBar.Width + axis.Height) * 0.5f;
                m_panY = m_colorBar.Height * 0.5f;

            }
        }
        public PlotObjectAxis Axis
        {
            get
            {
                return m_axisC;
            }
        }
        public ColorBarOrientation Orientation
        {
            get
            {
                return m_orientation;
            }
            set
            {
                m_orientation = value;
                // The layout is recomputed before the repaint is requested, so the new orientation
                // is drawn with current sizes.
                UpdateAxis();
                Invalidate();
            }
        }
        public bool ShowTicks
        {
            get
            {
                return m_showTicks;
            }
            set
            {
                m_showTicks = value;
                // Hiding the ticks changes the bar's height formula, so the axis must be
                // recomputed before repainting.
                UpdateAxis();
                Invalidate();
            }
        }
        public void CreateColorScalePalette(int r, int g, int b)
        {
            m_colorBar.CreateColorScalePalette(r, g, b);
        }
        public void UpdateColors(double contrast, double offset)
        {
            // Contrast and offset are assigned before UpdateColors, so the recomputed colours use
            // the new values.
            m_colorBar.Contrast = contrast;
            m_colorBar.Offset = offset;
            m_colorBar.UpdateColors();
            Invalidate();
        }
        public Color GetColor(double intensity)
        {
            return m_colorBar.GetColor(intensity);
        }

        #region GetColorFromIntensity

        // Match colors to intensities...
        void AddRedColor(double intensity, int value)
        {
            MappedColor mappedColor = new MappedColor();
            mappedColor.intensity = intensity;
            mappedColor.value = value;

            m_colorsRed.Add(mappedColor);
        }
        void AddGreenColor(double intensity, int value)
        {
            MappedColor mappedColor = new MappedColor();
            mappedColor.intensity = intensity;
            mappedColor.value = value;

            m_colorsGreen.Add(mappedColor);
        }
        void AddBlueColor(double intensity, int value)
        {
            MappedColor mappedColor = new MappedColor();
            mappedColor.intensity = intensity;
            mappedColor.value = value;

            m_colorsBlue.Add(mappedColor);
        }
        void AddAlphaColor(double intensity, int value)
        {
            MappedColor mappedColor = new MappedColor();
            mappedColor.intensity = intensity;
            mappedColor.value = value;

            m_colorsAlpha.Add(mappedColor);
        }
        // Clear all colors...
        void ClearColors()
        {
            m_colorsRed.Clear();
            m_colorsGreen.Clear();
            m_colorsBlue.Clear();
            m_colorsAlpha.Clear();
        }
        int ARGB(double intensity)
        {
            int a = Alpha(intensity);
            int r = Red(intensity);
            int g = Green(intensity);
            int b = Blue(intensity);

            // Packs the channels as alpha, red, green, blue from the top byte down. Each table
            // value must stay in 0–255, or the bytes overlap. An alpha of 128 or more makes the
            // result negative.
            return (a << 24) | (r << 16) | (g << 8) | b;
        }
        // Look up from the color tables...
        int Red(double intensity)
        {
            // The intensity must lie in [0, 1]. The value 1.0 maps to index 255, and anything
            // above it or below zero throws. Example: 0.5 * 255 = 127.5, which truncates to index
            // 127.
            return m_colorTableRed[(int)(intensity * 255)];
        }
        int Green(double intensity)
        {
            return m_colorTableGreen[(int)(intensity * 255)];
        }
        int Blue(double intensity)
        {
            return m_colorTableBlue[(int)(intensity * 255)];
        }
        int Alpha(double intensity)
        {
            return m_colorTableAlpha[(int)(intensity * 255)];
        }

        // Update the color tables from the intensities...
        void UpdateColorTables()
        {
            UpdateColorTableRed();
            UpdateColorTableGreen();
            UpdateColorTableBlue();
            UpdateColorTableAlpha();
        }

        /// <summary>
        /// Needs at least two entries in colors, or the first two reads throw. The intensities must
        /// rise strictly from entry to entry so no divisor below is zero. Example with (0, 0) and
        /// (1, 255): u = 128 gives intensity 0.5 and table value 127.
        /// </summary>
        void UpdateColorTable(List<MappedColor> colors, int[] table)
        {
            int tableLength = table.Length;
            int count = colors.Count;
            int i = 0;

            // d and e bracket the current intensity: d is the lower end of the segment and e the
            // upper end.
            MappedColor d = colors[i++];
            MappedColor e = colors[i++];

            for (int u = 0; u < tableLength; u++)
            {
                // The table index corresponds to a float
                // intensity in the range [0,1].
                double intensity = (double)u / (double)tableLength;

                // Advance to the next intensity range...
                while (i < count && colors[i].intensity < intensity)
                {
                    // The loop stops at the last entry, so intensities past the last one are
                    // extrapolated along the final segment.
                    d = e;
                    e = colors[i++];
                }

                // e.value - d.value is an int, but dividing by a double gives a fractional slope,
                // so small steps are not lost.
                double delta = (e.value - d.value) / (e.intensity - d.intensity);

                // Compute the value for this index...
                table[u] = (int)(delta * (intensity - d.intensity) + d.value);
            }
        }

        void UpdateColorTableRed()
        {
            UpdateColorTable(m_colorsRed, m_colorTableRed);
        }
        void UpdateColorTableGreen()
        {
            UpdateColorTable(m_colorsGreen, m_colorTableGreen);
        }
        void UpdateColorTableBlue()
        {
            UpdateColorTable(m_colorsBlue, m_colorTableBlue);
        }
        void UpdateColorTableAlpha()
        {
            UpdateColorTable(m_colorsAlpha, m_colorTableAlpha);
        }

        #endregion GetColorFromIntensity

        public Image GetImage(int width, int height)
        {
            bool vis = this.Visible;
            // Save state information...
            int oldHeight = this.Height;
            int oldWidth = this.Width;
            DockStyle dock = this.Dock;
            bool autoSize = this.AutoSize;

            // Set state information for rendering...
            Visible = false;
            AutoSize = false;
            Dock = DockStyle.None;
            Width = width;
            Height = height;

            // Create a bitmap...
            Bitmap bitmap = new Bitmap(width, height);
            // Render on the bitmap...
            Graphics g = Graphics.FromImage(bitmap);

            g.Save();

            // Restore state information...
            AutoSize = autoSize;
            Dock = dock;
            Width = oldWidth;
            Height = oldHeight;
            Visible = vis;

            return bitmap;
        }
        public Image GetImage()
        {
            return GetImage(Width, Height);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PlotColorBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(385, 353);
            this.ResumeLayout(false);

        }
    }
    // Use this class to render PlotObjects on different
    // platforms...
    //
    // Will add to this class as needed...
    public abstract class PlotDevice
    {

        protected PlotDevice() { }
    }
}
