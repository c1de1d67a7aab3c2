// Stand-in for the IDS uEye .NET interface's Camera and for the uEye camera behind it (a 1600x1200 colour
// sensor). Init opens the camera with its settings at their defaults; while capturing, a frame thread fills the
// active image memory at the set frame rate with a test pattern (colour bars, a grid and a moving marker, seen
// through the AOI, subsampling and mirroring, brightness from exposure and gain) and raises EventFrame; a frame
// with no memory to go to, or whose memory is locked, is counted in the capture status and EventCaptureStatus
// is raised instead.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using uEye.Defines;
using uEye.Types;

namespace uEye
{
    public class Camera
    {
        internal const int DeviceCameraId = 1;
        internal const int SensorWidth = 1600, SensorHeight = 1200;
        internal const int MinAoiSize = 32, AoiIncrement = 2;
        internal const int HorizontalBlanking = 300, VerticalBlanking = 30;
        internal const double FullScaleExposureMs = 20.0;   // exposure that brings a white scene to full scale at unity gain

        internal readonly object Sync = new object();

        // Settings of the open camera.
        internal SubsamplingMode subsampling;
        internal Rectangle aoi;
        internal int pixelClockMHz;
        internal double framesPerSecond, exposureMs;
        internal int masterGain, redGain, greenGain, blueGain;
        internal bool gainBoost, autoGain, autoShutter;
        internal RopEffectMode ropEffect;
        internal DisplayMode displayMode;
        internal DisplayRenderMode autoRenderMode;

        // Image memories and capture state.
        internal readonly Dictionary<int, FrameBuffer> memories = new Dictionary<int, FrameBuffer>();
        internal int activeMemory, lastMemoryId;
        internal CaptureStatus captureStatus = new CaptureStatus();
        internal double currentFps;
        private Thread frameThread;
        private volatile bool capturing;
        private volatile int captureRun;   // a frame thread runs only while the run it was started for is current
        private readonly ManualResetEvent stopRequested = new ManualResetEvent(false);

        public Camera()
        {
            Display = new DisplayFeature(this);
            DirectRenderer = new DirectRendererFeature(this);
            Memory = new MemoryFeature(this);
            Size = new SizeFeature(this);
            Timing = new TimingFeature(this);
            Gain = new GainFeature(this);
            AutoFeatures = new AutoFeaturesFeature(this);
            RopEffect = new RopEffectFeature(this);
            Acquisition = new AcquisitionFeature(this);
            Image = new ImageFeature(this);
            Information = new InformationFeature(this);
            PixelFormat = new PixelFormatFeature(this);
        }

        public bool IsOpened { get; private set; }

        /// <summary>Raised on the camera's thread when a frame has been written to the active image memory.</summary>
        public event EventHandler EventFrame;

        /// <summary>Raised on the camera's thread when a frame could not be delivered (see Information.GetCaptureStatus).</summary>
        public event EventHandler EventCaptureStatus;

        public DisplayFeature Display { get; }
        public DirectRendererFeature DirectRenderer { get; }
        public MemoryFeature Memory { get; }
        public SizeFeature Size { get; }
        public TimingFeature Timing { get; }
        public GainFeature Gain { get; }
        public AutoFeaturesFeature AutoFeatures { get; }
        public RopEffectFeature RopEffect { get; }
        public AcquisitionFeature Acquisition { get; }
        public ImageFeature Image { get; }
        public InformationFeature Information { get; }
        public PixelFormatFeature PixelFormat { get; }

        /// <summary>Opens the camera with the given ID (0: the first one found); the window is where it is shown.</summary>
        public Status Init(int cameraId, int windowHandle)
        {
            if (cameraId != 0 && cameraId != DeviceCameraId)
                return Status.InvalidDeviceId;
            StopCapture();
            lock (Sync)
            {
                subsampling = SubsamplingMode.Disable;
                aoi = new Rectangle(0, 0, SensorWidth, SensorHeight);
                pixelClockMHz = TimingFeature.DefaultPixelClockMHz;
                framesPerSecond = Math.Min(TimingFeature.DefaultFramesPerSecond, MaxFramesPerSecond);
                exposureMs = 10.0;
                masterGain = redGain = greenGain = blueGain = 0;
                gainBoost = autoGain = autoShutter = false;
                ropEffect = RopEffectMode.None;
                displayMode = DisplayMode.DiB;
                autoRenderMode = DisplayRenderMode.Normal;
                memories.Clear();
                activeMemory = 0;
                captureStatus = new CaptureStatus();
                currentFps = 0;
                IsOpened = true;
            }
            return Status.Success;
        }

        /// <summary>Stops capturing, frees the image memories and closes the camera.</summary>
        public Status Exit()
        {
            StopCapture();
            lock (Sync)
            {
                memories.Clear();
                activeMemory = 0;
                IsOpened = false;
            }
            return Status.Success;
        }

        internal int SubsampleX
        {
            get { return Factor(subsampling, SubsamplingMode.Horizontal2X, SubsamplingMode.Horizontal3X, SubsamplingMode.Horizontal4X, SubsamplingMode.Horizontal5X, SubsamplingMode.Horizontal6X, SubsamplingMode.Horizontal8X, SubsamplingMode.Horizontal16X); }
        }

        internal int SubsampleY
        {
            get { return Factor(subsampling, SubsamplingMode.Vertical2X, SubsamplingMode.Vertical3X, SubsamplingMode.Vertical4X, SubsamplingMode.Vertical5X, SubsamplingMode.Vertical6X, SubsamplingMode.Vertical8X, SubsamplingMode.Vertical16X); }
        }

        private static int Factor(SubsamplingMode mode, params SubsamplingMode[] flags)
        {
            int[] factors = { 2, 3, 4, 5, 6, 8, 16 };
            for (int i = 0; i < flags.Length; i++)
                if ((mode & flags[i]) != 0)
                    return factors[i];
            return 1;
        }

        /// <summary>The highest frame rate the pixel clock allows for the current AOI (blanking included).</summary>
        internal double MaxFramesPerSecond
        {
            get { return pixelClockMHz * 1e6 / ((double)(aoi.Width + HorizontalBlanking) * (aoi.Height + VerticalBlanking)); }
        }

        internal double MaxExposureMs
        {
            get { return 1000.0 / framesPerSecond; }
        }

        /// <summary>Brings frame rate and exposure back into their ranges after a timing or AOI change.</summary>
        internal void ClampTiming()
        {
            framesPerSecond = Math.Max(TimingFeature.MinFramesPerSecond, Math.Min(MaxFramesPerSecond, framesPerSecond));
            exposureMs = Math.Max(TimingFeature.MinExposureMs, Math.Min(MaxExposureMs, exposureMs));
        }

        internal double GainFactor
        {
            get { return (1.0 + 3.0 * masterGain / 100.0) * (gainBoost ? 2.0 : 1.0); }
        }

        internal Status StartCapture()
        {
            if (!IsOpened)
                return Status.NoSuccess;
            if (capturing)
                return Status.Success;
            capturing = true;
            stopRequested.Reset();
            int run = ++captureRun;
            frameThread = new Thread(() => FrameLoop(run)) { IsBackground = true, Name = "uEye frames" };
            frameThread.Start();
            return Status.Success;
        }

        internal void StopCapture()
        {
            Thread thread = frameThread;
            capturing = false;
            stopRequested.Set();
            frameThread = null;
            if (thread != null && thread != Thread.CurrentThread)
                thread.Join();
        }

        private void FrameLoop(int run)
        {
            Stopwatch clock = Stopwatch.StartNew();
            double nextFrameMs = 0, lastFrameMs = double.NaN;
            long frameNumber = 0;
            while (capturing && run == captureRun)
            {
                double periodMs;
                lock (Sync)
                    periodMs = 1000.0 / framesPerSecond;
                nextFrameMs += periodMs;
                int waitMs = (int)(nextFrameMs - clock.Elapsed.TotalMilliseconds);
                if (waitMs > 0)
                    stopRequested.WaitOne(waitMs);
                else
                    nextFrameMs = clock.Elapsed.TotalMilliseconds;   // running late: don't try to catch up
                if (!capturing || run != captureRun)
                    break;

                bool delivered = false;
                lock (Sync)
                {
                    FrameBuffer memory;
                    if (!memories.TryGetValue(activeMemory, out memory))
                        captureStatus.Api.NoDestMem++;
                    else if (memory.Locked)
                        captureStatus.Api.ImageLocked++;
                    else
                    {
                        RunAutoFeatures();
                        DrawTestPattern(memory, frameNumber++);
                        double nowMs = clock.Elapsed.TotalMilliseconds;
                        currentFps = double.IsNaN(lastFrameMs) ? framesPerSecond : 1000.0 / (nowMs - lastFrameMs);
                        lastFrameMs = nowMs;
                        delivered = true;
                    }
                    if (!delivered)
                        captureStatus.Total++;
                }
                EventHandler handler = delivered ? EventFrame : EventCaptureStatus;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }

        /// <summary>Software auto shutter, then auto gain, aiming at half of full scale for a white scene.</summary>
        private void RunAutoFeatures()
        {
            const double target = 0.5;
            if (autoShutter)
                exposureMs = Math.Max(TimingFeature.MinExposureMs, Math.Min(MaxExposureMs, target * FullScaleExposureMs / GainFactor));
            if (autoGain)
            {
                double needed = target * FullScaleExposureMs / exposureMs / (gainBoost ? 2.0 : 1.0);
                masterGain = Math.Max(0, Math.Min(100, (int)Math.Round((needed - 1.0) / 3.0 * 100.0)));
            }
        }

        private void DrawTestPattern(FrameBuffer memory, long frameNumber)
        {
            double level = exposureMs / FullScaleExposureMs * GainFactor;
            double red = level * (1.0 + redGain / 100.0), green = level * (1.0 + greenGain / 100.0), blue = level * (1.0 + blueGain / 100.0);
            bool mirrorX = (ropEffect & RopEffectMode.LeftRight) != 0, mirrorY = (ropEffect & RopEffectMode.UpDown) != 0;
            int subX = SubsampleX, subY = SubsampleY;
            int markerX = (int)(frameNumber * 8 % SensorWidth);
            for (int y = 0; y < memory.Height; y++)
            {
                int sensorY = (aoi.Y + (mirrorY ? memory.Height - 1 - y : y)) * subY;
                double shade = 1.0 - 0.75 * sensorY / SensorHeight;
                for (int x = 0; x < memory.Width; x++)
                {
                    int sensorX = (aoi.X + (mirrorX ? memory.Width - 1 - x : x)) * subX;
                    int bar = Math.Min(7, sensorX * 8 / SensorWidth);   // white, yellow, cyan, green, magenta, red, blue, black
                    double r = (bar == 0 || bar == 1 || bar == 4 || bar == 5) ? shade : 0.0;
                    double g = bar < 4 ? shade : 0.0;
                    double b = (bar % 2 == 0 && bar < 7) ? shade : 0.0;
                    if (sensorX % 100 < subX || sensorY % 100 < subY)
                        r = g = b = 0.5;
                    if (Math.Abs(sensorX - markerX) < 4)
                        r = g = b = 1.0;
                    memory.Pixels[y * memory.Width + x] = unchecked((int)0xFF000000) | (Scale(r * red) << 16) | (Scale(g * green) << 8) | Scale(b * blue);
                }
            }
        }

        private static int Scale(double value)
        {
            return (int)Math.Max(0.0, Math.Min(255.0, value * 255.0));
        }
    }

    /// <summary>An image memory: 32-bit ARGB pixels of one frame.</summary>
    internal class FrameBuffer
    {
        public FrameBuffer(int width, int height)
        {
            Width = width;
            Height = height;
            Pixels = new int[width * height];
        }

        public int Width { get; }
        public int Height { get; }
        public int[] Pixels { get; }
        public bool Locked { get; set; }

        public Bitmap ToBitmap()
        {
            Bitmap bitmap = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, bitmap.PixelFormat);
            try
            {
                for (int y = 0; y < Height; y++)
                    System.Runtime.InteropServices.Marshal.Copy(Pixels, y * Width, data.Scan0 + y * data.Stride, Width);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }
    }
}
