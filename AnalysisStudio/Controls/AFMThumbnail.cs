/*
 * Renders AFM scan data held in an AFMImageData as a shrunken 24-bit color thumbnail inside a
 * PictureBox. Settings changes and ClearData call UpdateBitmap, which resizes and redraws the
 * whole bitmap, while PushLine stores one scan line and redraws only the bitmap rows that map to
 * it. Each height is mapped through dataMin and dataMax to an index into a 256-entry palette. All
 * drawing goes into a private bitmap under bitmapLock, and a clone of it is assigned to Image,
 * posted to the UI thread with BeginInvoke when the caller is on another thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AnalysisStudio.AFM;
using Lorvovia.Data;

namespace AnalysisStudio.Controls
{
    /// <summary>
    /// Marked unsafe because the drawing methods write pixel bytes through raw pointers into memory
    /// locked with LockBits.
    /// </summary>
    public unsafe class AFMThumbnail : PictureBox
    {
        /// <summary>
        /// Working bitmap that the drawing code writes into; Image only ever receives clones of it,
        /// so the PictureBox never holds the buffer being written.
        /// </summary>
        private Bitmap bitmap;
        /// <summary>
        /// Guards bitmap and palette, so a clone or palette swap never happens in the middle of a
        /// redraw.
        /// </summary>
        private object bitmapLock = new object();
        private Lorvovia.Data.LineFitType lineFitType;
        private Lorvovia.Data.ScanLineDir scanLineDir;
        /// <summary>
        /// Height range mapped onto the palette: dataMin gives index 0 and dataMax gives index 255.
        /// </summary>
        private float dataMin;
        private float dataMax;
        /// <summary>
        /// Always holds exactly 256 entries, because both constructors and SetPalette allocate it
        /// at that size.
        /// </summary>
        private Color[] palette;
        private AFMImageData data = new AFMImageData();
        /// <summary>
        /// When set, the next UpdateBitmap allocates a fresh bitmap even if the size has not
        /// changed.
        /// </summary>
        bool needsReload;
        bool suspended;
        /// <summary>
        /// Result of the last update posted to the UI thread, kept so that no second update is
        /// queued while one is still pending.
        /// </summary>
        IAsyncResult imageAsyncResult;
        private IContainer components;

        public AFMImageData AFMImageData { get { return data; } }

        /// <summary>
        /// Only the change from true to false does anything: it forces a new bitmap and a full
        /// redraw, so changes made while suspended appear at once.
        /// </summary>
        public bool SuspendUpdates
        {
            get { return suspended; }
            set
            {
                bool oldValue = suspended;
                suspended = value;
                if (!value && oldValue != value)
                {
                    needsReload = true;
                    UpdateBitmap();
                }
            }
        }

        public Lorvovia.Data.LineFitType LineFitMethod
        {
            get { return this.lineFitType; }
            set
            {
                this.lineFitType = value;
                this.UpdateBitmap();
            }
        }

        public Lorvovia.Data.ScanLineDir ScanLineDir
        {
            get { return this.scanLineDir; }
            set
            {
                this.scanLineDir = value;
                this.UpdateBitmap();
            }
        }

        public int PixelWidth { get { return data.PixelWidth; } }
        public int PixelHeight { get { return data.PixelHeight; } }
        public double PhysicalWidth { get { return data.PhysicalWidth; } }
        public double PhysicalHeight { get { return data.PhysicalHeight; } }
        public string PhysicalUnits { get { return data.PhysicalUnits; } }

        /// <summary>
        /// Starts with a 50 x 50 pixel, 50 x 50 um data size, offset line fit, primary trace, range
        /// -1 to 1 and a grayscale palette.
        /// </summary>
        public AFMThumbnail()
        {
            this.InitializeComponent();
            
            // Default settings
            this.data.SetDataSize(50, 50, 50.0, 50.0, "um");
            this.lineFitType = LineFitType.Offset;
            this.scanLineDir = ScanLineDir.PrimaryTrace;
            this.dataMin = -1.0f;
            this.dataMax = 1.0f;
            // Grayscale ramp: entry i is (i, i, i), so index 0 is black and 255 is white.
            var newPalette = new Color[256];
            for (int i = 0; i < newPalette.Length; i++)
                newPalette[i] = Color.FromArgb(i, i, i);
            lock (this.bitmapLock)
            {
                this.palette = newPalette;
                this.bitmap = new Bitmap(data.PixelWidth, data.PixelHeight, PixelFormat.Format24bppRgb);
                this.Image = this.bitmap.Clone() as Image;
            }
            // The field is already false here, so this line sets nothing off; the explicit
            // UpdateBitmap call that follows does the first redraw.
            this.SuspendUpdates = false;
            this.UpdateBitmap();
        }

        /// <summary>
        /// Same setup as the parameterless constructor, but it first adds the control to the given
        /// container.
        /// </summary>
        public AFMThumbnail(IContainer container)
        {
            container.Add(this);

            this.InitializeComponent();

            // Default settings
            this.data.SetDataSize(50, 50, 50.0, 50.0, "um");
            this.lineFitType = LineFitType.Offset;
            this.scanLineDir = ScanLineDir.PrimaryTrace;
            this.dataMin = -1.0f;
            this.dataMax = 1.0f;
            Color[] newPalette = new Color[256];
            for (int i = 0; i < newPalette.Length; i++)
                newPalette[i] = Color.FromArgb(i, i, i);
            lock (this.bitmapLock)
            {
                this.palette = newPalette;
                this.bitmap = new Bitmap(data.PixelWidth, data.PixelHeight, PixelFormat.Format24bppRgb);
                this.Image = this.bitmap.Clone() as Image;
            }
            this.SuspendUpdates = false;
            this.UpdateBitmap();
        }

        /// <summary>
        /// Stored as float, and the whole image is redrawn because every pixel's palette index
        /// depends on this range.
        /// </summary>
        public void SetDataRange(double dataMin, double dataMax)
        {
            this.dataMin = (float)dataMin;
            this.dataMax = (float)dataMax;
            this.UpdateBitmap();
        }

        /// <summary>
        /// Copies at most 256 colors; a shorter palette leaves the remaining entries at default
        /// Color, whose RGB is zero, so those indices draw black.
        /// </summary>
        public void SetPalette(Color[] palette)
        {
            var newPalette = new Color[256];
            var max = Math.Min(palette.Length, newPalette.Length);
            for (int i = 0; i < max; i++)
                newPalette[i] = palette[i];
            lock (this.bitmapLock)
            {
                this.palette = newPalette;
            }
            this.UpdateBitmap();
        }

        public void SetDataSize(int pixelWidth, int pixelHeight, double physicalWidth, double physicalHeight, string physicalUnits)
        {
            this.data.SetDataSize(pixelWidth, pixelHeight, physicalWidth, physicalHeight, physicalUnits);
            this.UpdateBitmap();
        }

        public void SetPixelSize(int pixelWidth, int pixelHeight)
        {
            this.data.SetPixelSize(pixelWidth, pixelHeight);
            this.UpdateBitmap();
        }

        /// <summary>
        /// Stores the line first and then redraws only its rows, wrapping each failure in its own
        /// message so the failing stage can be told apart.
        /// </summary>
        public void PushLine(float[] line, int lineNum, bool interleaved, float zScale, float zOffset)
        {
            try
            {
                this.data.PushLine(line, lineNum, interleaved, zScale, zOffset);
            }
            catch (Exception ex)
            {
                throw new System.Exception("Error storing line data.", ex);
            }

            try
            {
                this.UpdateBitmapLine(lineNum);
            }
            catch (Exception ex)
            {
                throw new System.Exception("Error updating bitmap line data.", ex);
            }
        }

        public void ClearData()
        {
            this.data.ClearData();
            this.UpdateBitmap();
        }

        /// <summary>
        /// Chooses a thumbnail size from the data's aspect ratio, recreates the bitmap if needed,
        /// fills every row from the data and then publishes a clone.
        /// </summary>
        private void UpdateBitmap()
        {
            if(this.SuspendUpdates) return;

            Size bitmapSize = default(Size);
            {
                // Physical width over height, so the thumbnail keeps the physical aspect ratio
                // even when the pixel grid is not square.
                var pwh = this.PhysicalWidth / (double)this.PhysicalHeight;
                var height = this.PixelHeight;
                int logDec = 0;
                // Halves the height until it is 128 or less; for PixelHeight 512 this gives 256
                // and then 128.
                while (height > 128)
                    height = this.PixelHeight >> ++logDec;
                // Undoes one halving if it went too far; for PixelHeight 300 the loop reaches 75,
                // which is below 82, so the height steps back to 150.
                if (logDec > 0 && height < 82) // want it lower than (more than) 1728x1728
                    height = this.PixelHeight >> --logDec;
                // Tall images: the height is doubled until the width is at least 16 pixels.
                if (pwh < 1.0)
                {
                    if (PixelHeight > 0)
                    {
                        var width = (int)Math.Round(height * pwh); // 0.5 points are always rounded to the nearest even number...
                        // Example: height 128 with ratio 0.1 gives width 13, so the height doubles
                        // to 256 and the width becomes 26.
                        while (width < 16)
                        {
                            height *= 2;
                            width = (int)Math.Round(height * pwh);
                        }
                    }
                    bitmapSize.Width = (int)Math.Round(height * pwh);
                    bitmapSize.Height = height;
                }
                else
                {
                    // Wide or square images take the width directly from the height and the ratio.
                    bitmapSize.Width = (int)Math.Round(height * pwh);
                    bitmapSize.Height = height;
                }
                // prevent gigantic images...
                if (bitmapSize.Width * bitmapSize.Height > 100000)
                {
                    // Halves both sides until the area is at most 100000; ratio 10 with height 128
                    // gives 1280 x 128, which becomes 640 x 64.
                    var width = bitmapSize.Width;
                    height = bitmapSize.Height;
                    while (width > 1 && height > 1 && width * height > 100000)
                    {
                        width >>= 1;
                        height >>= 1;
                    }
                    if (width > 0 && height > 0)
                    {
                        bitmapSize.Width = width;
                        bitmapSize.Height = height;
                    }
                }
                // Falls back to 16 x 16 when the computed size is not positive.
                if (bitmapSize.Width <= 0 || bitmapSize.Height <= 0)
                    bitmapSize.Width = bitmapSize.Height = 16;
            }

            lock (this.bitmapLock)
            {
                // A new bitmap is allocated only on a forced reload or a size change; otherwise
                // the existing one is overwritten in place.
                if (needsReload || this.bitmap.Width != bitmapSize.Width || this.bitmap.Height != bitmapSize.Height)
                {
                    this.bitmap = new Bitmap(bitmapSize.Width, bitmapSize.Height, PixelFormat.Format24bppRgb);
                    needsReload = false;
                }

                BitmapData bmpData;
                try
                {
                    // Locks the whole bitmap write-only in 24bpp format so the loops below can
                    // write BGR bytes straight into its memory.
                    bmpData = this.bitmap.LockBits(
                        new Rectangle(0, 0, this.bitmap.Width, this.bitmap.Height),
                        ImageLockMode.WriteOnly,
                        PixelFormat.Format24bppRgb);
                }
                catch (Exception ex)
                {
                    throw new System.Exception("'LockBits' failure.", ex);
                }

                try
                {
                    for (int i = 0; i < this.bitmap.Height; i++)
                    {
                        var lineNum = Math.Min(this.PixelHeight - 1, (int)Math.Round((double)(i * (this.PixelHeight - 1)) / (double)(this.bitmap.Height - 1)));
                        lineNum = Math.Max(0, Math.Min(this.PixelHeight - 1, lineNum));
                        // Each row starts at Scan0 plus Stride times the row index, because Stride
                        // includes any padding at the end of each row.
                        byte* row = (byte*)bmpData.Scan0 + (bmpData.Stride * i);
                        if (this.data.HasLine(lineNum, this.ScanLineDir))
                        {
                            var lineData = this.data.GetLine(lineNum, this.ScanLineDir, this.LineFitMethod);
                            // Limits the columns to the shorter of the line and PixelWidth so
                            // lineData is never read past its end.
                            var pixelWidth = Math.Min(lineData.Length, this.PixelWidth);
                            var range = this.dataMax - this.dataMin;
                            for (int j = 0; j < this.bitmap.Width; j++)
                            {
                                var pixel = Math.Min(pixelWidth - 1, (int)Math.Round((double)(j * (pixelWidth - 1)) / (double)(this.bitmap.Width - 1)));
                                pixel = Math.Max(0, Math.Min(pixelWidth, pixel));
                                // Scales the value into 0 to 255 and clamps it; with range -1 to 1
                                // a value of 0 gives 127, and values outside the range land on 0
                                // or 255.
                                var index = Math.Max(0, Math.Min(0xFF, (int)(((float)0xFF * (lineData[pixel] - this.dataMin)) / range)));
                                // Format24bppRgb stores each pixel as blue, green, red, so R goes
                                // to offset 2 and B to offset 0.
                                row[2] = this.palette[index].R;
                                row[1] = this.palette[index].G;
                                row[0] = this.palette[index].B;
                                row += 3;
                            }
                        }
                        else
                        {
                            for (int j = 0; j < this.bitmap.Width; j++)
                            {
                                // Rows with no data yet get the RGB part of Color.Transparent; the
                                // format has no alpha, so they show as white.
                                row[2] = Color.Transparent.R;
                                row[1] = Color.Transparent.G;
                                row[0] = Color.Transparent.B;
                                row += 3;
                            }
                        }
                    }
                }
                finally
                {
                    this.bitmap.UnlockBits(bmpData);
                }

                try
                {
                    // Image must be set on the UI thread, so calls made from other threads post
                    // the clone through BeginInvoke.
                    if(this.InvokeRequired)
                    {
                        // If an earlier posted update is still pending, nothing more is posted;
                        // the pending delegate clones the bitmap under the lock when it runs, so
                        // it still shows the newest drawing.
                        if(this.imageAsyncResult == null || this.imageAsyncResult.IsCompleted)
                            this.imageAsyncResult = this.BeginInvoke(new Action(() =>
                            {
                                try { lock (this.bitmapLock)
                                        this.Image = this.bitmap.Clone() as Image; }
                                catch (Exception ex) { Program.ShowErrorMessage(new Exception("AFM Thumbnail: Bitmap clone failure.", ex)); }
                            }));
                    }
                    else
                    {
                        lock (this.bitmapLock)
                            this.Image = this.bitmap.Clone() as Image;
                    }
                }
                catch (Exception ex)
                {
                    throw new System.Exception("Bitmap clone failure.", ex);
                }
            }
        }
        /// <summary>
        /// Redraws only the rows that map to one data line; it neither checks SuspendUpdates nor
        /// resizes, so it relies on UpdateBitmap having sized the bitmap.
        /// </summary>
        private void UpdateBitmapLine(int lineNum)
        {
            lock (this.bitmapLock)
            {
                BitmapData bmpData;
                try
                {
                    bmpData = this.bitmap.LockBits(
                        new Rectangle(0, 0, this.bitmap.Width, this.bitmap.Height),
                        ImageLockMode.WriteOnly,
                        PixelFormat.Format24bppRgb);
                }
                catch (Exception ex)
                {
                    throw new System.Exception("'LockBits' failure.", ex);
                }

                try
                {
                    for (int i = 0; i < this.bitmap.Height; i++)
                    {
                        if (Math.Min(this.PixelHeight - 1, (int)Math.Round((double)(i * (this.PixelHeight - 1)) / (double)(this.bitmap.Height - 1))) == lineNum)
                        {
                            byte* row = (byte*)bmpData.Scan0 + (bmpData.Stride * i);
                            if (this.data.HasLine(lineNum, this.ScanLineDir))
                            {
                                var lineData = this.data.GetLine(lineNum, this.ScanLineDir, this.LineFitMethod);
                                var pixelWidth = Math.Min(lineData.Length, this.PixelWidth);
                                var range = this.dataMax - this.dataMin;
                                for (int j = 0; j < this.bitmap.Width; j++)
                                {
                                    var pixel = Math.Max(0, Math.Min(pixelWidth - 1, (int)Math.Round((double)(j * (pixelWidth - 1)) / (double)(this.bitmap.Width - 1))));
                                    var index = Math.Max(0, Math.Min(0xFF, (int)(((float)0xFF * (lineData[pixel] - this.dataMin)) / range)));
                                    row[2] = this.palette[index].R;
                                    row[1] = this.palette[index].G;
                                    row[0] = this.palette[index].B;
                                    row += 3;
                                }
                            }
                            else
                            {
                                for (int j = 0; j < this.bitmap.Width; j++)
                                {
                                    row[2] = Color.Transparent.R;
                                    row[1] = Color.Transparent.G;
                                    row[0] = Color.Transparent.B;
                                    row += 3;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    this.bitmap.UnlockBits(bmpData);
                }
            }
            // Publishes the result the same way as UpdateBitmap, but after the bitmap lock has
            // been released.
            try
            {
                if(this.InvokeRequired)
                {
                    if(this.imageAsyncResult == null || this.imageAsyncResult.IsCompleted)
                        this.imageAsyncResult = this.BeginInvoke(new Action(() =>
                        {
                            try { 
                                lock(this.bitmapLock)
                                    this.Image = this.bitmap.Clone() as Image; 
                            }
                            catch(Exception ex) { Program.ShowErrorMessage(new Exception("AFM Thumbnail: Bitmap clone failure.", ex)); }
                        }));
                }
                else
                {
                    this.Image = this.bitmap.Clone() as Image;
                }
            }
            catch (Exception ex)
            {
                throw new System.Exception("Bitmap clone failure.", ex);
            }
        }

        /// <summary>
        /// Disposes the components container created by InitializeComponent before the base
        /// PictureBox cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
