/*
 * Plots the spectra of a rectangle of image pixels as overlaid polylines on a plot, drawn off the
 * UI thread. A background STA thread waits for a redraw request, copies the cached coordinate
 * translator, rasterises every spectrum into a shared uint buffer with DrawLine2, and copies the
 * buffer into a frozen WriteableBitmap. Render runs on the plot's draw path: it stores the current
 * axis ranges and size in the cached translator, requests a redraw when they differ, and paints
 * the last finished bitmap. RenderToBitmap instead draws synchronously into a separate export
 * bitmap scaled to the line's own ranges.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Lorvovia.Data;
using Lorvovia.PlotWPF;
using Lorvovia.HDF5;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Threading;

namespace AnalysisStudio.Hyperspectral
{
    /// <summary>
    /// A plot tool that takes no interaction: Captured and HitTest are always false and Duplicate
    /// returns null.
    /// </summary>
    public class HyperSpectralPlotLine : Lorvovia.PlotWPF.Tool
    {
        // member variables
        private WriteableBitmap m_wbmp;
        /// <summary>
        /// Target of RenderToBitmap; it shares m_buffer with m_wbmp, so both draw paths hold
        /// m_lockBuffer while drawing.
        /// </summary>
        private WriteableBitmap m_exportBmp;

        /// <summary>
        /// Guards replacing a bitmap against the plot drawing it at the same moment.
        /// </summary>
        private Object m_lockBmp;
        /// <summary>
        /// Serialises DrawBitmap calls, because m_buffer, m_bufWidth and m_bufHeight are shared by
        /// the render thread and RenderToBitmap.
        /// </summary>
        private Object m_lockBuffer = new Object();

        private uint[] m_buffer;
        private int m_bufWidth;
        private int m_bufHeight;
        private int m_thickness;

        // client options
        Int32Rect m_rectSpectraBounds;
        /// <summary>
        /// X spacing between consecutive spectrum samples, in the same units as RangeX.
        /// </summary>
        double m_fResolution;
        /// <summary>
        /// X value of sample 0, taken from RangeX.Min whenever RangeX is set.
        /// </summary>
        double m_fXStart;

        Color m_color;
        ChannelHyperSpectral m_hdfHyperChannel;

        /// <summary>
        /// Latest plot geometry written by Render and copied by the render thread; both lock on
        /// this object, which is never replaced, only mutated.
        /// </summary>
        CoordinatesTranslator m_transCached;
        RangeD m_rangeX, m_rangeY;

        /// <summary>
        /// Redraw request flag, set by Invalidate or by a geometry change in Render and cleared by
        /// the render thread.
        /// </summary>
        bool m_redraw;

        /// <summary>
        /// Keeps the render thread looping; Dispose clears it.
        /// </summary>
        bool m_keepMonitoring;

        /// <summary>
        /// Fields are given 1x1 and unit-range defaults before the thread starts, so Render and the
        /// first draw pass never see null bitmaps or translators.
        /// </summary>
        public HyperSpectralPlotLine(ChannelHyperSpectral hdfHyperChannel)
            : base()
        {
            m_wbmp = new WriteableBitmap(1, 1, 96, 96, PixelFormats.Bgra32, null);
            m_exportBmp = new WriteableBitmap(1, 1, 96, 96, PixelFormats.Bgra32, null);

            m_lockBmp = new Object();

            m_buffer = new uint[0];

            m_thickness = 1;

            m_rectSpectraBounds = new Int32Rect(0, 0, 1, 1);
            m_fResolution = 1.0;

            m_color = Colors.DodgerBlue;

            m_transCached = new CoordinatesTranslator(new RangeD { Min = 0, Max = 1 }, new RangeD { Min = 0, Max = 1 }, new Rect(0, 0, 1, 1));
            m_rangeX = new RangeD() { Min = 0, Max = 1 };
            m_rangeY = new RangeD() { Min = 0, Max = 1 };

            // Set before the thread starts so the first loop pass draws immediately.
            m_redraw = true;

            this.Channel = hdfHyperChannel;

            StartRenderTask();
        }

        /// <summary>
        /// Pixel rectangle whose spectra are drawn; every pixel in [X, X+Width) by [Y, Y+Height)
        /// contributes one polyline, so the default 0,0,1,1 draws only pixel (0,0).
        /// </summary>
        public Int32Rect SpectraBounds
        {
            get
            {
                return m_rectSpectraBounds;
            }
            set
            {
                m_rectSpectraBounds = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Setting this does not request a redraw; the new spacing is used on the next pass.
        /// </summary>
        public double Resolution
        {
            get
            {
                return m_fResolution;
            }
            set
            {
                m_fResolution = value;
            }
        }

        public Color Color
        {
            get
            {
                return m_color;
            }
            set
            {
                m_color = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Assigning a channel also takes its colour, so a Color set earlier is overwritten.
        /// </summary>
        public ChannelHyperSpectral Channel
        {
            get
            {
                return m_hdfHyperChannel;
            }
            set
            {
                m_hdfHyperChannel = value;
                try
                {
                    // The channel's colour string is parsed with ColorConverter; if parsing
                    // throws, the error is logged and the previous colour stays.
                    m_color = (Color)ColorConverter.ConvertFromString((string)m_hdfHyperChannel.Color);
                }
                catch(Exception ex)
                {
                    Program.WriteToErrorLog(ex);
                }
                Invalidate();
            }
        }

        public Lorvovia.Data.RangeD RangeX
        {
            get
            {
                return m_rangeX;
            }
            set
            {
                m_rangeX = value;
                // Sample x positions start at this minimum; like Resolution, it does not trigger a
                // redraw.
                m_fXStart = value.Min;
            }
        }

        public Lorvovia.Data.RangeD RangeY
        {
            get
            {
                return m_rangeY;
            }
            set
            {
                m_rangeY = value;
            }
        }

        private void DrawLine(uint color, int x1, int x2, int y1, int y2)
        {
            if (x2 < x1)
            {
                int t = x2;
                x2 = x1;
                x1 = t;
            }

            if (x1 == x2 && x1 < m_bufWidth)
            {
                y1 = Math.Max(Math.Min(y1, m_bufHeight - 1), 0);
                y2 = Math.Max(Math.Min(y2, m_bufHeight - 1), 0);
                for (int y = y1; y <= y2; y++)
                {
                    int i = y * m_bufWidth + x1;
                    m_buffer[i] = color;
                }
                return;
            }

            float gm = (float)(y2 - y1) / (float)(x2 - x1);
            float dy = y1 - gm * x1;

            float fDenom = (float)Math.Max(Math.Abs(gm), 1.0f);
            int iDenom = ((int)fDenom);
            float fResidue = fDenom - iDenom;
            float fResidueAccum = 0.0f;
            for (int x = Math.Max(x1, 0), x_end = Math.Min(x2, m_bufWidth - 1); x <= x_end && x < m_bufWidth; x++)
            {
                int yCurrent = (int)(gm * x + dy + 0.5);
                int yNext = (int)(gm * (x + 1) + dy + 0.5);

                int thickness = ((int)Math.Abs(yNext - yCurrent)) + m_thickness;
                if (thickness < 1) thickness = 1;

                fResidueAccum += fResidue;

                if (yCurrent == yNext)
                {
                    for (int dyTh = 0; dyTh < thickness; dyTh++)
                    {
                        int yCurrent2 = yCurrent - dyTh;
                        if (yCurrent2 >= 0 && yCurrent2 < m_bufHeight)
                        {
                            int i = yCurrent2 * m_bufWidth + x;
                            m_buffer[i] = color;
                        }
                    }
                }
                else
                {
                    for (int dyTh = thickness - 1; dyTh >= 0; dyTh--)
                    {
                        int yCurrent2 = yCurrent + dyTh;
                        if (yCurrent2 >= 0 && yCurrent2 < m_bufHeight)
                        {
                            int i = yCurrent2 * m_bufWidth + x;
                            m_buffer[i] = color;
                        }
                    }
                }

                fResidueAccum = fResidueAccum - (int)fResidueAccum;
            }
        }

        /// <summary>
        /// Rasterises one segment into m_buffer, writing one pixel per step along the longer axis,
        /// with no thickness.
        /// </summary>
        private void DrawLine2(uint color, int x1, int x2, int y1, int y2)
        {
            int bufLimit = m_bufWidth * m_bufHeight;
            // Returns early when both endpoints lie left of, or above, the buffer.
            if ((x1 < 0 && x2 < 0) || (y1 < 0 && y2 < 0))
                return;

            if ((x1 >= m_bufWidth && x2 >= m_bufWidth) || (x1 >= m_bufWidth && x2 >= m_bufWidth))
                return;

            int dx = x2 - x1;
            int dy = y2 - y1;
            // Vertical segment: when dy is also zero a single pixel is set if its index is below
            // the buffer size; otherwise rows are filled from the smaller y up to, but not
            // including, the larger y.
            if (dx == 0)
            {
                // special cases
                if (dy == 0)
                {
                    // it's a point or they are in a line -> there are no line
                    int k = (int) y1 * m_bufWidth + x1;
                    if (k < bufLimit)
                    {
                        m_buffer[k] = color;
                        return;
                    }
                }
                else
                {
                    if(y2 < y1)
                    {
                        int temp = y2;
                        y2 = y1;
                        y1 = temp;
                    }
                    for (int y = y1; y < y2; ++y)
                    {
                        int k = (int) y * m_bufWidth + x1;
                        if (k < bufLimit && k >= 0)
                        {
                            m_buffer[k] = color;
                        }
                    }
                    return;
                }
            }
            else
            {
                float m = (float)dy / (float)dx;
                // Steep segments are stepped along y so every row gets a pixel. Example: (0,0) to
                // (2,10) gives m = 0.2 per row and 11 rows, where stepping along x would set only
                // 3 pixels.
                if (m < -1 || m > 1)
                {
                    // Since slope cannot be more than 1, what if we loop on the Y component instead and find the X?
                    m = (float)dx / (float) dy;
                    float b = (float)x1 - m * y1;

                    if (y2 < y1)
                    {
                        int temp = y2;
                        y2 = y1;
                        y1 = temp;
                    }

                    // Rows are clamped to the buffer, and x is truncated from m*y+b and checked
                    // against the width.
                    for (int y = Math.Max(y1, 0), y_end = Math.Min(y2, m_bufHeight - 1); y <= y_end && y < m_bufHeight; ++y)
                    {
                        int x = (int)(m * y + b);
                        int k = (int)y * m_bufWidth + x;
                        if (x >= 0 && x < m_bufWidth && k < bufLimit && k >= 0)
                        {
                            m_buffer[k] = color;
                        }
                    }
                }
                else
                {
                    // hypothetical always drawing left to right
                    m = (float)dy / (float)dx;
                    // Shallow case: x is stepped from the smaller to the larger end, clamped to
                    // the buffer, and y is truncated from m*x+b.
                    float b = (float)y1 - m * x1;

                    if (x2 < x1)
                    {
                        int temp = x2;
                        x2 = x1;
                        x1 = temp;
                    }
                    
                    for (int x = Math.Max(x1, 0), x_end = Math.Min(x2, m_bufWidth - 1); x <= x_end && x < m_bufWidth; ++x)
                    {
                        int y = (int)(m * x + b);
                        int k = y * m_bufWidth + x;
                        if (k < bufLimit && k >= 0)
                        {
                            m_buffer[k] = color;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Redraws every spectrum into m_buffer using the given translator, then replaces bmp with
        /// a frozen bitmap holding the result. Callers hold m_lockBuffer.
        /// </summary>
        private void DrawBitmap(ref WriteableBitmap bmp, CoordinatesTranslator translator)
        {
            if (translator.ControlWidth <= 0 || translator.ControlHeight <= 0)
                return;

            bool newSize = false;

            // clear the buffer
            if (m_bufWidth != translator.ControlWidth || m_bufHeight != translator.ControlHeight || bmp == null
                || bmp.PixelWidth != (int)translator.ControlWidth || bmp.PixelHeight != (int)translator.ControlHeight)
            {
                // The buffer is reallocated when the size changes, and a new bitmap is flagged
                // when bmp's own size differs, since m_wbmp and m_exportBmp may alternate sizes on
                // the same buffer.
                m_bufWidth = (int)translator.ControlWidth;
                m_bufHeight = (int)translator.ControlHeight;
                m_buffer = new uint[m_bufWidth * m_bufHeight];
                newSize = true;
            }

            int bufWidth = m_bufWidth;
            int bufHeight = m_bufHeight;

            int bufSize = bufWidth * bufHeight;
            // Zeroing gives a fully transparent background, so only line pixels cover the plot.
            for (int i = 0; i < bufSize; i++)
                m_buffer[i] = 0;

            // Packs the colour as ARGB in one uint, which lands in memory as the B, G, R, A bytes
            // Bgra32 expects. Example: DodgerBlue (255, 30, 144, 255) becomes 0xFF1E90FF.
            uint clr = (uint)(m_color.A << 24 | m_color.R << 16 | m_color.G << 8 | m_color.B);

            int yBegin = m_rectSpectraBounds.Y;
            int yEnd = yBegin + m_rectSpectraBounds.Height;
            int xBegin = m_rectSpectraBounds.X;
            int xEnd = xBegin + m_rectSpectraBounds.Width;

            for (int y = yBegin; y < yEnd; y++)
            {
                for (int x = xBegin; x < xEnd; x++)
                {
                    float[] spectra = null;

                    // Each spectrum read is done under the shared spectra lock, one pixel at a
                    // time, so other holders of that lock can interleave between reads.
                    lock (HyperSpectralDataLock.SpectraLock)
                    {
                        spectra = m_hdfHyperChannel.ReadSpectra( (ulong)x, (ulong)y);
                    }

                    // Spectra that are null or hold a single sample draw nothing.
                    if (spectra != null && spectra.Length > 1)
                    {
                        Point prev = translator.CoordinatesToPixels(new Point(m_fXStart, spectra[0]));

                        for (int i = 1; i < spectra.Length - 1; i++)
                        {
                            // Sample i sits at m_fXStart + i * m_fResolution; with a start of 400
                            // and resolution 2, sample 3 is at x = 406.
                            Point cur = translator.CoordinatesToPixels(new Point(m_fXStart + i * m_fResolution, spectra[i]));

                            // Adding 0.5 before the int cast rounds positive pixel positions to
                            // the nearest pixel, e.g. 12.6 becomes 13.
                            DrawLine2(clr, (int)(prev.X + 0.5), (int)(cur.X + 0.5), (int)(prev.Y + 0.5), (int)(cur.Y + 0.5));

                            prev = cur;
                        }
                    }
                }
            }

            // lock and blit to an actual bitmap that is rendered in a realtime
            lock (m_lockBmp)
            {
                if (newSize && m_bufWidth > 0 && m_bufHeight > 0)
                {
                    // A fresh bitmap matching the buffer is made after a size change.
                    bmp = new WriteableBitmap(m_bufWidth, m_bufHeight, 96, 96, PixelFormats.Bgra32, null);
                }
                else
                {
                    // The previous bitmap is frozen and so cannot be written; a clone gives a
                    // writable copy of the same size.
                    bmp = bmp.Clone();
                }
                
                // Stride is width times 4 bytes, one Bgra32 pixel per uint.
                bmp.WritePixels( new Int32Rect(0, 0, m_bufWidth, m_bufHeight), m_buffer, m_bufWidth * 4, 0);
                // Freezing lets the UI thread draw a bitmap built on the render thread.
                bmp.Freeze();
            }
        }

        private void StartRenderTask()
        {
            m_keepMonitoring = true;

            Thread render = new Thread(() => { RenderMonitor(); });
            render.SetApartmentState(ApartmentState.STA);
            render.Name = "Hyper Spectral Plot Line Render Monitor";
            // As a background thread it does not keep the process alive.
            render.IsBackground = true;
            render.Start();
        }

        /// <summary>
        /// Polls every 50 ms for a redraw request and, when one is pending, draws a bitmap and asks
        /// the plot to repaint.
        /// </summary>
        private void RenderMonitor()
        {
            while (m_keepMonitoring)
            {
                if (m_redraw)
                {
                    // The flag is cleared before drawing, so an Invalidate arriving during the
                    // draw schedules another pass instead of being lost.
                    m_redraw = false;

                    CoordinatesTranslator trans = null;

                    // A private copy of the translator is taken so Render can update the cached
                    // one while this pass draws.
                    lock(m_transCached)
                    {
                        trans = new CoordinatesTranslator(m_transCached.RangeXAxis, m_transCached.RangeYAxis, m_transCached.RenderRect);
                    }

                    // render line to a bitmap
                    lock (m_lockBuffer)
                    {
                        // Uses the base Invalidate afterwards because the overridden Invalidate
                        // only sets m_redraw.
                        DrawBitmap(ref m_wbmp, trans);
                    }

                    // render in the plot window
                    base.Invalidate();
                }
                else
                {
                    // Idle wait between polls; this bounds how quickly a request is picked up.
                    Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Only stops the loop; the thread exits after its current pass or sleep.
        /// </summary>
        public override void Dispose()
        {
            m_keepMonitoring = false;
        }

        public override bool Captured
        {
            get { return false; }
        }

        public override System.Windows.Input.Cursor InteractionCursor
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Only marks a redraw as pending; the render thread does the work.
        /// </summary>
        public override void Invalidate()
        {
            m_redraw = true;
        }

        /// <summary>
        /// Records the plot's current geometry for the render thread and paints the most recent
        /// finished bitmap, stretched over the render rectangle.
        /// </summary>
        public override void Render(DrawingContext drawingContext, CoordinatesTranslator translator)
        {
            if (translator.ControlWidth == 0 || translator.ControlHeight == 0)
            {
                return;
            }

            // A change in either axis range or in control size counts as a change and forces a
            // redraw; a change only in RenderRect is stored but does not by itself request one.
            lock (m_transCached)
            {
                bool sizeChanged = false;
                if( translator.RangeXAxis != m_transCached.RangeXAxis || translator.RangeYAxis != m_transCached.RangeYAxis
                    || translator.ControlWidth != m_transCached.ControlWidth || translator.ControlHeight != m_transCached.ControlHeight )
                {
                    sizeChanged = true;
                }

                m_transCached.RangeXAxis = translator.RangeXAxis;
                m_transCached.RangeYAxis = translator.RangeYAxis;
                m_transCached.RenderRect = translator.RenderRect;

                // An already pending request is kept.
                m_redraw = m_redraw || sizeChanged;
            }

            if (m_wbmp != null && drawingContext != null)
            {
                // Locked so the bitmap is not replaced while it is being handed to the drawing
                // context.
                lock (m_lockBmp)
                {
                    drawingContext.DrawImage(m_wbmp, translator.RenderRect);
                }
            }
        }

        // Strategy used here is to create new scene to render things to bitmap and scale it to plot's range
        public override void RenderToBitmap(DrawingContext drawingContext, CoordinatesTranslator translator)
        {
            if(translator.ControlWidth == 0 || translator.ControlHeight == 0)
            {
                return;
            }

            // create new rect to be used as bounding rect for the translator that will be used to render to bitmap
            double fRatioWidth = (m_rangeX.Max - m_rangeX.Min) / (translator.RangeXAxis.Min - translator.RangeXAxis.Max);
            // The ratios scale the plot's pixel size by how the line's ranges compare with the
            // plot's visible ranges. Example: a line Y range of 0 to 10 against a plot showing 0
            // to 5 at 200 pixels high gives ratio 2 and a 400-pixel-tall export bitmap.
            double fRatioHeight = (m_rangeY.Max - m_rangeY.Min) / (translator.RangeYAxis.Max - translator.RangeYAxis.Min);

            Rect rectHyperCoord = new Rect(0, 0, (translator.ControlWidth) * fRatioWidth, (translator.ControlHeight) * fRatioHeight);
            // The export translator maps the line's own ranges onto that rectangle, with the X
            // range given Max first and Min second.
            CoordinatesTranslator hyperTranslator = new CoordinatesTranslator(new RangeD() { Min = m_rangeX.Max, Max = m_rangeX.Min }, m_rangeY, rectHyperCoord);

            // Drawn synchronously on the caller's thread, sharing the buffer with the render
            // thread under the same lock.
            lock (m_lockBuffer)
            {
                DrawBitmap(ref m_exportBmp, hyperTranslator);
            }

            if (m_exportBmp != null)
            {
                    lock (m_lockBmp)
                    {
                        // The bitmap is placed where the line's range corners fall in plot pixels,
                        // then clipped to the plot's render rectangle.
                        Rect rectPixel = new Rect( translator.CoordinatesToPixels( new Point(m_rangeX.Min, m_rangeY.Max)),
                                                   translator.CoordinatesToPixels( new Point(m_rangeX.Max, m_rangeY.Min)));

                        drawingContext.PushClip( new RectangleGeometry(translator.RenderRect));
                        drawingContext.DrawImage(m_exportBmp, rectPixel);
                        drawingContext.Pop();
                }
            }
        }

        public override Tool Duplicate()
        {
            return null;
        }

        public override bool HitTest(Point metricLoc, CoordinatesTranslator translator)
        {
            return false;
        }
    }
}
