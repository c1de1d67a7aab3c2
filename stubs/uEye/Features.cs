// Stand-in for the IDS uEye .NET interface: the feature objects a Camera hands out (Display, Memory, Size, Timing,
// Gain, ...), each reading and changing the settings of the camera it belongs to.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using uEye.Defines;
using uEye.Types;

namespace uEye
{
    public class DisplayFeature
    {
        private readonly Camera camera;

        internal DisplayFeature(Camera camera)
        {
            this.camera = camera;
            Mode = new DisplayModeFeature(camera);
            AutoRender = new AutoRenderFeature(camera);
        }

        public DisplayModeFeature Mode { get; }
        public AutoRenderFeature AutoRender { get; }

        /// <summary>Draws the frame held in an image memory into a window, scaled to its client area or 1:1.</summary>
        public Status Render(int memoryId, IntPtr windowHandle, DisplayRenderMode mode)
        {
            Bitmap frame;
            lock (camera.Sync)
            {
                FrameBuffer memory;
                if (!camera.memories.TryGetValue(memoryId, out memory))
                    return Status.InvalidMemoryPointer;
                frame = memory.ToBitmap();
            }
            using (frame)
            using (Graphics graphics = Graphics.FromHwnd(windowHandle))
            {
                if (mode == DisplayRenderMode.FitToWindow)
                {
                    Control window = Control.FromHandle(windowHandle);
                    graphics.DrawImage(frame, window != null ? (RectangleF)window.ClientRectangle : graphics.VisibleClipBounds);
                }
                else
                    graphics.DrawImage(frame, 0, 0, frame.Width, frame.Height);
            }
            return Status.Success;
        }
    }

    public class DisplayModeFeature
    {
        private readonly Camera camera;
        internal DisplayModeFeature(Camera camera) { this.camera = camera; }

        /// <summary>Only device-independent bitmaps are shown here; there is no direct renderer.</summary>
        public Status Set(DisplayMode mode)
        {
            // Direct3D and OpenGL give NotSupported in this stub, though the uEye driver accepts
            // them on systems that offer those renderers.
            if (mode != DisplayMode.DiB)
                return Status.NotSupported;
            lock (camera.Sync)
                camera.displayMode = mode;
            return Status.Success;
        }
    }

    public class AutoRenderFeature
    {
        private readonly Camera camera;
        internal AutoRenderFeature(Camera camera) { this.camera = camera; }

        public Status SetMode(DisplayRenderMode mode)
        {
            lock (camera.Sync)
                camera.autoRenderMode = mode;
            return Status.Success;
        }
    }

    public class DirectRendererFeature
    {
        private readonly Camera camera;
        internal DirectRendererFeature(Camera camera) { this.camera = camera; }

        public Status GetSupported(out DisplayMode modes)
        {
            // This is a fixed value: the stub reports DiB alone whatever the machine offers,
            // whereas the uEye call reports the renderers the system supports.
            modes = DisplayMode.DiB;
            return Status.Success;
        }

        public Status EnableImageScaling()
        {
            lock (camera.Sync)
                return (camera.displayMode & (DisplayMode.Direct3D | DisplayMode.OpenGL)) != 0 ? Status.Success : Status.NotSupported;
        }
    }

    public class MemoryFeature
    {
        private readonly Camera camera;
        internal MemoryFeature(Camera camera) { this.camera = camera; }

        /// <summary>Allocates an image memory the size of the current AOI and makes it the active one.</summary>
        public Status Allocate()
        {
            lock (camera.Sync)
            {
                if (!camera.IsOpened)
                    return Status.NoSuccess;
                int id = ++camera.lastMemoryId;
                camera.memories[id] = new FrameBuffer(camera.aoi.Width, camera.aoi.Height);
                camera.activeMemory = id;
            }
            return Status.Success;
        }

        public Status Free(int[] memoryIds)
        {
            lock (camera.Sync)
            {
                foreach (int id in memoryIds ?? new int[0])
                {
                    if (!camera.memories.Remove(id))
                        return Status.InvalidMemoryPointer;
                    if (camera.activeMemory == id)
                        camera.activeMemory = 0;
                }
            }
            return Status.Success;
        }

        public Status GetList(out int[] memoryIds)
        {
            lock (camera.Sync)
                memoryIds = camera.memories.Keys.OrderBy(id => id).ToArray();
            return Status.Success;
        }

        public Status GetActive(out int memoryId)
        {
            lock (camera.Sync)
                memoryId = camera.activeMemory;
            return memoryId == 0 ? Status.NoActiveImgMem : Status.Success;
        }

        /// <summary>While locked, the camera writes no frame into this memory.</summary>
        public Status Lock(int memoryId)
        {
            return SetLocked(memoryId, true);
        }

        public Status Unlock(int memoryId)
        {
            return SetLocked(memoryId, false);
        }

        private Status SetLocked(int memoryId, bool locked)
        {
            lock (camera.Sync)
            {
                FrameBuffer memory;
                if (!camera.memories.TryGetValue(memoryId, out memory))
                    return Status.InvalidMemoryPointer;
                memory.Locked = locked;
            }
            return Status.Success;
        }
    }

    public class SizeFeature
    {
        internal SizeFeature(Camera camera)
        {
            AOI = new AoiFeature(camera);
            Subsampling = new SubsamplingFeature(camera);
            Binning = new BinningFeature();
        }

        public AoiFeature AOI { get; }
        public SubsamplingFeature Subsampling { get; }
        public BinningFeature Binning { get; }
    }

    /// <summary>The area of interest, in pixels of the subsampled image.</summary>
    public class AoiFeature
    {
        private readonly Camera camera;
        internal AoiFeature(Camera camera) { this.camera = camera; }

        public Status Get(out Rectangle aoi)
        {
            lock (camera.Sync)
                aoi = camera.aoi;
            return Status.Success;
        }

        public Status Get(out int x, out int y, out int width, out int height)
        {
            Rectangle aoi;
            Status status = Get(out aoi);
            x = aoi.X;
            y = aoi.Y;
            width = aoi.Width;
            height = aoi.Height;
            return status;
        }

        /// <summary>Sets the AOI; sizes are taken down to the sensor's increment, and it must lie on the sensor.</summary>
        public Status Set(int x, int y, int width, int height)
        {
            lock (camera.Sync)
            {
                int maxWidth = Camera.SensorWidth / camera.SubsampleX, maxHeight = Camera.SensorHeight / camera.SubsampleY;
                width -= width % Camera.AoiIncrement;
                height -= height % Camera.AoiIncrement;
                x -= x % Camera.AoiIncrement;
                y -= y % Camera.AoiIncrement;
                if (width < Camera.MinAoiSize || height < Camera.MinAoiSize || x < 0 || y < 0 || x + width > maxWidth || y + height > maxHeight)
                    return Status.InvalidParameter;
                camera.aoi = new Rectangle(x, y, width, height);
                camera.ClampTiming();
            }
            return Status.Success;
        }

        public Status GetSizeRange(out int minWidth, out int minHeight, out int maxWidth, out int maxHeight, out int incrementWidth, out int incrementHeight)
        {
            lock (camera.Sync)
            {
                minWidth = minHeight = Camera.MinAoiSize;
                maxWidth = Camera.SensorWidth / camera.SubsampleX;
                maxHeight = Camera.SensorHeight / camera.SubsampleY;
                incrementWidth = incrementHeight = Camera.AoiIncrement;
            }
            return Status.Success;
        }
    }

    public class SubsamplingFeature
    {
        private readonly Camera camera;
        internal SubsamplingFeature(Camera camera) { this.camera = camera; }

        public Status Get(out SubsamplingMode mode)
        {
            lock (camera.Sync)
                mode = camera.subsampling;
            return Status.Success;
        }

        /// <summary>Sets at most one vertical and one horizontal factor; an AOI that no longer fits becomes the whole image.</summary>
        public Status Set(SubsamplingMode mode)
        {
            const int vertical = 0x1555, horizontal = 0x2AAA;
            int bits = (int)mode;
            if ((bits & ~(vertical | horizontal)) != 0 || CountBits(bits & vertical) > 1 || CountBits(bits & horizontal) > 1)
                return Status.InvalidParameter;
            lock (camera.Sync)
            {
                camera.subsampling = mode;
                int maxWidth = Camera.SensorWidth / camera.SubsampleX, maxHeight = Camera.SensorHeight / camera.SubsampleY;
                if (camera.aoi.Right > maxWidth || camera.aoi.Bottom > maxHeight)
                    camera.aoi = new Rectangle(0, 0, maxWidth - maxWidth % Camera.AoiIncrement, maxHeight - maxHeight % Camera.AoiIncrement);
                camera.ClampTiming();
            }
            return Status.Success;
        }

        private static int CountBits(int value)
        {
            int count = 0;
            for (; value != 0; value &= value - 1)
                count++;
            return count;
        }
    }

    /// <summary>This sensor has no binning.</summary>
    public class BinningFeature
    {
        public Status Get(out BinningMode mode)
        {
            mode = BinningMode.Disable;
            return Status.Success;
        }
    }

    public class TimingFeature
    {
        internal const int MinPixelClockMHz = 5, MaxPixelClockMHz = 43, DefaultPixelClockMHz = 30;
        internal const double MinFramesPerSecond = 0.5, DefaultFramesPerSecond = 20.0, FrameRateIncrement = 0.01;
        internal const double MinExposureMs = 0.05, ExposureIncrementMs = 0.01;

        internal TimingFeature(Camera camera)
        {
            Exposure = new ExposureFeature(camera);
            Framerate = new FramerateFeature(camera);
            PixelClock = new PixelClockFeature(camera);
        }

        public ExposureFeature Exposure { get; }
        public FramerateFeature Framerate { get; }
        public PixelClockFeature PixelClock { get; }
    }

    /// <summary>Exposure time in milliseconds, at most one frame period.</summary>
    public class ExposureFeature
    {
        private readonly Camera camera;
        internal ExposureFeature(Camera camera) { this.camera = camera; }

        public Status Get(out double milliseconds)
        {
            lock (camera.Sync)
                milliseconds = camera.exposureMs;
            return Status.Success;
        }

        /// <summary>Sets the exposure, taken into the range and onto its increments.</summary>
        public Status Set(double milliseconds)
        {
            if (double.IsNaN(milliseconds))
                return Status.InvalidParameter;
            lock (camera.Sync)
            {
                double steps = Math.Round((milliseconds - TimingFeature.MinExposureMs) / TimingFeature.ExposureIncrementMs);
                camera.exposureMs = TimingFeature.MinExposureMs + steps * TimingFeature.ExposureIncrementMs;
                camera.ClampTiming();
            }
            return Status.Success;
        }

        public Status GetRange(out Range<double> range)
        {
            lock (camera.Sync)
                range = new Range<double>(TimingFeature.MinExposureMs, camera.MaxExposureMs, TimingFeature.ExposureIncrementMs);
            return Status.Success;
        }
    }

    /// <summary>Frames per second, up to what the pixel clock allows for the AOI.</summary>
    public class FramerateFeature
    {
        private readonly Camera camera;
        internal FramerateFeature(Camera camera) { this.camera = camera; }

        public Status Get(out double framesPerSecond)
        {
            lock (camera.Sync)
                framesPerSecond = camera.framesPerSecond;
            return Status.Success;
        }

        public Status Set(double framesPerSecond)
        {
            Range<double> range;
            GetFrameRateRange(out range);
            if (double.IsNaN(framesPerSecond) || framesPerSecond < range.Minimum || framesPerSecond > range.Maximum)
                return Status.InvalidParameter;
            lock (camera.Sync)
            {
                camera.framesPerSecond = framesPerSecond;
                camera.ClampTiming();
            }
            return Status.Success;
        }

        public Status GetFrameRateRange(out Range<double> range)
        {
            lock (camera.Sync)
                range = new Range<double>(TimingFeature.MinFramesPerSecond, camera.MaxFramesPerSecond, TimingFeature.FrameRateIncrement);
            return Status.Success;
        }

        public Status GetDefault(out double framesPerSecond)
        {
            lock (camera.Sync)
                framesPerSecond = Math.Min(TimingFeature.DefaultFramesPerSecond, camera.MaxFramesPerSecond);
            return Status.Success;
        }

        /// <summary>The rate at which frames were last delivered.</summary>
        public Status GetCurrentFps(out double framesPerSecond)
        {
            lock (camera.Sync)
                framesPerSecond = camera.currentFps;
            return Status.Success;
        }
    }

    /// <summary>Sensor pixel clock in MHz.</summary>
    public class PixelClockFeature
    {
        private readonly Camera camera;
        internal PixelClockFeature(Camera camera) { this.camera = camera; }

        public Status Get(out int megahertz)
        {
            lock (camera.Sync)
                megahertz = camera.pixelClockMHz;
            return Status.Success;
        }

        public Status Set(int megahertz)
        {
            Range<int> range;
            GetRange(out range);
            if (!range.ContainsValue(megahertz))
                return Status.InvalidPixelClock;
            lock (camera.Sync)
            {
                camera.pixelClockMHz = megahertz;
                camera.ClampTiming();
            }
            return Status.Success;
        }

        public Status GetRange(out Range<int> range)
        {
            // This is a fixed range of 5 to 43 MHz in steps of 1, the same for every camera,
            // whereas the uEye call reads the range of the connected model.
            range = new Range<int>(TimingFeature.MinPixelClockMHz, TimingFeature.MaxPixelClockMHz, 1);
            return Status.Success;
        }

        public Status GetDefault(out int megahertz)
        {
            // This is a fixed default of 30 MHz, whereas the uEye call gives the connected model's
            // own default.
            megahertz = TimingFeature.DefaultPixelClockMHz;
            return Status.Success;
        }
    }

    public class GainFeature
    {
        internal GainFeature(Camera camera) { Hardware = new HardwareGainFeature(camera); }

        public HardwareGainFeature Hardware { get; }
    }

    public class HardwareGainFeature
    {
        internal HardwareGainFeature(Camera camera)
        {
            Boost = new GainBoostFeature(camera);
            Scaled = new ScaledGainFeature(camera);
        }

        public GainBoostFeature Boost { get; }
        public ScaledGainFeature Scaled { get; }
    }

    /// <summary>Analog gain boost: doubles the signal.</summary>
    public class GainBoostFeature
    {
        private readonly Camera camera;
        internal GainBoostFeature(Camera camera) { this.camera = camera; }

        public bool Enabled
        {
            get { lock (camera.Sync) return camera.gainBoost; }
            set { lock (camera.Sync) camera.gainBoost = value; }
        }
    }

    /// <summary>Gains on a 0-100 scale: master 0-100 is 1x-4x; each colour channel 0-100 adds 0-100 %.</summary>
    public class ScaledGainFeature
    {
        private readonly Camera camera;
        internal ScaledGainFeature(Camera camera) { this.camera = camera; }

        public Status SetMaster(int gain) { return Set(ref camera.masterGain, gain); }
        public Status SetRed(int gain) { return Set(ref camera.redGain, gain); }
        public Status SetGreen(int gain) { return Set(ref camera.greenGain, gain); }
        public Status SetBlue(int gain) { return Set(ref camera.blueGain, gain); }

        public Status GetMaster(out int gain)
        {
            lock (camera.Sync)
                gain = camera.masterGain;
            return Status.Success;
        }

        private Status Set(ref int setting, int gain)
        {
            if (gain < 0 || gain > 100)
                return Status.InvalidParameter;
            lock (camera.Sync)
                setting = gain;
            return Status.Success;
        }
    }

    public class AutoFeaturesFeature
    {
        internal AutoFeaturesFeature(Camera camera) { Software = new SoftwareAutoFeature(camera); }

        public SoftwareAutoFeature Software { get; }
    }

    /// <summary>Software auto gain and auto shutter, run by the camera on every frame it delivers.</summary>
    public class SoftwareAutoFeature
    {
        internal SoftwareAutoFeature(Camera camera)
        {
            Gain = new AutoSwitch(camera, false);
            Shutter = new AutoSwitch(camera, true);
        }

        public AutoSwitch Gain { get; }
        public AutoSwitch Shutter { get; }
    }

    public class AutoSwitch
    {
        private readonly Camera camera;
        private readonly bool shutter;

        internal AutoSwitch(Camera camera, bool shutter)
        {
            this.camera = camera;
            this.shutter = shutter;
        }

        public bool Enabled
        {
            get { lock (camera.Sync) return shutter ? camera.autoShutter : camera.autoGain; }
            set
            {
                lock (camera.Sync)
                {
                    if (shutter)
                        camera.autoShutter = value;
                    else
                        camera.autoGain = value;
                }
            }
        }
    }

    public class RopEffectFeature
    {
        private readonly Camera camera;
        internal RopEffectFeature(Camera camera) { this.camera = camera; }

        public Status Get(out RopEffectMode mode)
        {
            lock (camera.Sync)
                mode = camera.ropEffect;
            return Status.Success;
        }

        /// <summary>enable: the mirroring becomes exactly the given mode; otherwise the given effects are switched off.</summary>
        public Status Set(RopEffectMode mode, bool enable)
        {
            lock (camera.Sync)
                camera.ropEffect = enable ? mode : camera.ropEffect & ~mode;
            return Status.Success;
        }
    }

    public class AcquisitionFeature
    {
        private readonly Camera camera;
        internal AcquisitionFeature(Camera camera) { this.camera = camera; }

        /// <summary>Starts live capture at the set frame rate.</summary>
        public Status Capture()
        {
            return camera.StartCapture();
        }

        public Status Stop(DeviceParameter parameter)
        {
            // The argument is ignored, and capture stops the same way whatever is passed, whereas
            // uEye uses it to choose between forcing the stop and waiting for the current frame.
            camera.StopCapture();
            return Status.Success;
        }
    }

    public class ImageFeature
    {
        private readonly Camera camera;
        internal ImageFeature(Camera camera) { this.camera = camera; }

        /// <summary>Saves the frame in the active image memory; the format follows the file's extension (BMP otherwise).</summary>
        public Status Save(string fileName)
        {
            string extension = (Path.GetExtension(fileName) ?? string.Empty).ToLowerInvariant();
            return Save(fileName, extension == ".png" ? ImageFormat.Png : extension == ".jpg" || extension == ".jpeg" ? ImageFormat.Jpeg : ImageFormat.Bmp);
        }

        public Status Save(string fileName, ImageFormat format)
        {
            Bitmap frame;
            lock (camera.Sync)
            {
                FrameBuffer memory;
                if (!camera.memories.TryGetValue(camera.activeMemory, out memory))
                    return Status.NoActiveImgMem;
                frame = memory.ToBitmap();
            }
            try
            {
                using (frame)
                    frame.Save(fileName, format);
            }
            catch (Exception)
            {
                return Status.FileWriteOpenError;
            }
            return Status.Success;
        }
    }

    public class InformationFeature
    {
        private readonly Camera camera;
        internal InformationFeature(Camera camera) { this.camera = camera; }

        public Status GetCaptureStatus(out CaptureStatus status)
        {
            lock (camera.Sync)
                status = camera.captureStatus;
            return Status.Success;
        }
    }

    /// <summary>Frames are 32-bit ARGB (the colour mode is System.Drawing.Imaging's, which VideoCtrl names).</summary>
    public class PixelFormatFeature
    {
        internal PixelFormatFeature(Camera camera) { }

        public Status Get(out ColorMode mode)
        {
            // This is a fixed value: it reports Argb32Mode whatever the camera is set to, while
            // the uEye call reports the camera's current colour mode as a uEye.Defines.ColorMode.
            mode = ColorMode.Argb32Mode;
            return Status.Success;
        }
    }
}
