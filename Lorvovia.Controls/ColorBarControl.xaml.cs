using Lorvovia.Metric;
using Lorvovia.Metric.Wpf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lorvovia.Controls
{
    /// <summary>
    /// Interaction logic for ColorBarControl.xaml
    /// </summary>
    public partial class ColorBarControl : UserControl
    {
        static ColorBarControl()
        {
            // Palettes are scanned once per process, so files added later are not listed.
            PaletteFilesByName = new Dictionary<string, string>();
            LoadPaletteOptions();
        }

        public ColorBar m_colorBar;
        public delegate void ColorBarUpdated();
        public event ColorBarUpdated OnUpdate;
        string _paletteFile;
        public static Dictionary<string, string> PaletteFilesByName;
        public byte[] m_colorTableR = new byte[256];
        public byte[] m_colorTableG = new byte[256];
        public byte[] m_colorTableB = new byte[256];
        /// <summary>
        /// This stays true until Loaded, so the handlers do not touch m_colorBar while properties
        /// are set during construction.
        /// </summary>
        private bool isLoading = true;

        public ColorBarControl()
        {
            InitializeComponent();
            foreach (string paletteName in PaletteFilesByName.Keys)
            {
                m_cbPalettes.Items.Add(paletteName);
            }
            m_cbPalettes.SelectedIndex = 0;
        }

        /// <summary>
        /// Public ZRange property so that we can set bind it to a ZRange DataValue
        /// </summary>
        public DataValue ZRange {
            get {
                return m_dtbZRange.DataValue;
            }
            set {
                m_dtbZRange.DataValue = value;
                m_dtbZRange.Metric = value.Metric;
                m_dtbZRange.Prefix = value.Prefix;

                m_dtbZRange.RangeMin = 0;
                // The ZRange box holds a non-negative width: zero up to the span of the bound
                // value's range.
                m_dtbZRange.RangeMax = Math.Abs(value.RangeMin - value.RangeMax);

                m_dtbZRange.Value = value.Value;
                m_dtbZRange.UpdateValue();
            }
        }

        /// <summary>
        /// Public Offset property so that we can set bind it to an Offset DataValue
        /// </summary>
        public DataValue Offset {
            get {
                return m_dtbOffset.DataValue;
            }
            set {
                m_dtbOffset.DataValue = value;
                // The metric and prefix come from the ZRange box, so ZRange must be set before
                // Offset. Offset is limited to ±ZRange.
                m_dtbOffset.Metric = m_dtbZRange.Metric;
                m_dtbOffset.Prefix = m_dtbZRange.Prefix;

                m_dtbOffset.RangeMin = -m_dtbZRange.Value;
                m_dtbOffset.RangeMax = m_dtbZRange.Value;

                m_dtbOffset.Value = value.Value;
                m_dtbOffset.UpdateValue();
            }
        }

        /// <summary>
        /// Get/set palette file name from a string
        /// </summary>
        public string PaletteFile {
            get {
                return m_cbPalettes.SelectedItem.ToString();
            }
            set {
                // _paletteFile is stored before the selection changes, because UpdateColorBar
                // looks the file up by this field, not by the combo box.
                _paletteFile = value;

                m_cbPalettes.SelectedItem = value;
                
                UpdateColorBar();
            }
        }

        /// <summary>
        /// Lookup a color at a given data value
        /// </summary>
        /// <param name="value">a color data value with same dimension as ZRange data value</param>
        /// <returns></returns>
        public Color GetColor(double value) {
            // This maps -ZRange/2..+ZRange/2 onto 0..1, matching the axis set in
            // m_dtbZRange_ValueChanged. With ZRange 10: -5 → 0, 0 → 0.5, +5 → 1.
            double intensity = value / ZRange.ConvertValue(ZRange.Prefix) + 0.5;
            return GetColorFromIntensity(intensity);
        }

        /// <summary>
        /// given intensity value, convert to a color
        /// 0, no intensity; 1, full intensity
        /// </summary>
        /// <param name="intensity"></param>
        /// <returns></returns>
        public Color GetColorFromIntensity(double intensity)
        {
            // Values outside the range are clamped, so out-of-range data takes the end colours.
            intensity = Math.Max(0.0, Math.Min(intensity, 1.0));
            // Example: intensity 0.5 gives 127.5, which blends entries 127 and 128 equally.
            double fidx = 255 * intensity;
            int idx = (int)fidx;
            int idx1 = Math.Min(idx + 1, 254);
            double rI = fidx - idx;

            int r0 = m_colorTableR[idx];
            int g0 = m_colorTableG[idx];
            int b0 = m_colorTableB[idx];

            int r1 = m_colorTableR[idx1];
            int g1 = m_colorTableG[idx1];
            int b1 = m_colorTableB[idx1];

            return Color.FromRgb((byte)(r0 + ((r1-r0)*rI)), (byte)(g0 + ((g1 - g0)*rI)), (byte)(b0 + ((b1-b0)*rI)));
        }

        public void SetColorBar(ColorBar colorbar)
        {
            m_colorBar = colorbar;

            if (m_cbPalettes.SelectedItem is string) 
            {
                // Re-applying the current selection rebuilds the tables and image for the newly
                // attached bar.
                PaletteFile = m_cbPalettes.SelectedItem as string;
                OnUpdateNotify();
            }
        }

        public void UpdateColorBar()
        {
            BitmapSource bitmapOutput = null;
            try
            {
                BitmapImage bitmapOriginal = new BitmapImage(new Uri(PaletteFilesByName[_paletteFile]));
                // The ratio is clamped to ±1. A zero ZRange with a nonzero offset gives ±infinity,
                // which clamps to ±1. 0/0 gives NaN, which passes both clamps and matches no
                // branch below, so newPixels stays all zero.
                double validIntensity = Offset.Value / ZRange.Value;    // a ratio between -1.0 and +1.0
                validIntensity = Math.Min(validIntensity, 1.0);
                validIntensity = Math.Max(validIntensity, -1.0);

                // Four bytes per pixel are assumed, matching the Bgr32 output created below.
                int nTotalBytes = bitmapOriginal.PixelWidth * bitmapOriginal.PixelHeight * 4;
                byte[] newPixels = new byte[nTotalBytes];
                
                if (validIntensity == 0)
                {
                    //brightness = 0: just keep the original

                    bitmapOriginal.CopyPixels( newPixels, bitmapOriginal.PixelWidth*4, 0);
                }
                else if (validIntensity == -1)
                {
                    //brightness = -1: keep only the last pixel

                    //copy the last row of pixel
                    bitmapOriginal.CopyPixels( new Int32Rect(0, bitmapOriginal.PixelHeight-1, bitmapOriginal.PixelWidth, 1), newPixels, bitmapOriginal.PixelWidth*4, 0);

                    //duplicate it for the rest of image row
                    for(int j=4; j+3<newPixels.Length; j+=4)
                    {
                        newPixels[j] = newPixels[0];
                        newPixels[j+1] = newPixels[1];
                        newPixels[j+2] = newPixels[2];
                        newPixels[j+3] = newPixels[3];
                    }
                }
                else if (validIntensity == 1)
                {
                    //brightness = +1: keep only the first pixel

                    //copy the first row of pixel
                    bitmapOriginal.CopyPixels( new Int32Rect(0, 0, bitmapOriginal.PixelWidth, 1), newPixels, bitmapOriginal.PixelWidth*4, 0);

                    //duplicate it for the rest of image row
                    for(int j=4; j+3<newPixels.Length; j+=4)
                    {
                        newPixels[j] = newPixels[0];
                        newPixels[j+1] = newPixels[1];
                        newPixels[j+2] = newPixels[2];
                        newPixels[j+3] = newPixels[3];
                    }
                }
                else if (validIntensity < 0)
                {
                    //brightness is negative:  keep the bottom few rows

                    //New Array Size = oldArray * (1 - |brightness|) adjusted for pixel boundary
                    int nNewArraySize = (int) (nTotalBytes * (1.0-Math.Abs(validIntensity)));
                    // Round up to a whole number of 4-byte pixels. Example with a 1×256 palette at
                    // -0.3: 1024 × 0.7 = 716.8 truncates to 716, already a multiple of 4.
                    if( nNewArraySize%4 != 0  )
                        nNewArraySize += 4-nNewArraySize%4;
                    byte[] pixelRemainder = new byte[nNewArraySize];

                    //number of row we can keep
                    int nRowStart = (int) (bitmapOriginal.PixelHeight * Math.Abs(validIntensity));
                    int nRowToTake = (int) (bitmapOriginal.PixelHeight * ((double)nNewArraySize/nTotalBytes));

                    //the 'newPixel' array will have two parts: the first part is derived from original pixels, the second part fills the count removed with the rows
                    //first part:  take from the original
                    bitmapOriginal.CopyPixels( new Int32Rect(0, nRowStart, bitmapOriginal.PixelWidth, nRowToTake), pixelRemainder, bitmapOriginal.PixelWidth*4, 0);

                    //second part: the extra count
                    byte[] pixelFiller = new byte[nTotalBytes-pixelRemainder.Length];
                    // Every filler pixel copies the last pixel of the kept rows, so the palette's
                    // end colour stretches over the removed part.
                    for(int j=0; j+3<pixelFiller.Length; j+=4)
                    {
                        pixelFiller[j] = pixelRemainder[pixelRemainder.Length-4];
                        pixelFiller[j+1] = pixelRemainder[pixelRemainder.Length-3];
                        pixelFiller[j+2] = pixelRemainder[pixelRemainder.Length-2];
                        pixelFiller[j+3] = pixelRemainder[pixelRemainder.Length-1];
                    }

                    //combine the two parts at together
                    pixelRemainder.CopyTo(newPixels, 0);
                    pixelFiller.CopyTo(newPixels, pixelRemainder.Length);
                }
                else if (validIntensity > 0)
                {
                    //brightness is positive:  keep the top few rows;   the rest are just same as the first row

                    //New Array Size = oldArray * (1 - brightness) adjusted for pixel boundary
                    int nNewArraySize = (int) (nTotalBytes * (1.0-validIntensity));
                    if( nNewArraySize%4 != 0 )
                        nNewArraySize += 4-nNewArraySize%4;
                    byte[] pixelRemainder = new byte[nNewArraySize];

                    //number of row we can keep
                    int nRowToTake = (int) (bitmapOriginal.PixelHeight * ((double)nNewArraySize/nTotalBytes));

                    //the 'newPixel' array will have two parts: the first part fills the count removed with the rows, the second part is derived from original pixels
                    //take from the original
                    bitmapOriginal.CopyPixels( new Int32Rect(0, 0, bitmapOriginal.PixelWidth, nRowToTake), pixelRemainder, bitmapOriginal.PixelWidth*4, 0);

                    //the extra count
                    byte[] pixelFiller = new byte[nTotalBytes-pixelRemainder.Length];
                    for(int j=0; j+3<pixelFiller.Length; j+=4)
                    {
                        pixelFiller[j] = pixelRemainder[0];
                        pixelFiller[j+1] = pixelRemainder[1];
                        pixelFiller[j+2] = pixelRemainder[2];
                        pixelFiller[j+3] = pixelRemainder[3];
                    }

                    //combine the two parts at together
                    pixelFiller.CopyTo(newPixels, 0);
                    pixelRemainder.CopyTo(newPixels, pixelFiller.Length);
                }


                // This reads the first 256 pixels in B,G,R,X order. A palette with fewer than 256
                // pixels throws here, and the catch below installs the grayscale ramp.
                for(int r=0; r<256; r++)
                {
                    m_colorTableB[r] = newPixels[4*r];
                    m_colorTableG[r] = newPixels[4*r+1];
                    m_colorTableR[r] = newPixels[4*r+2];
                }

                //used newPixels to create a new bitmapsource
                bitmapOutput = BitmapSource.Create(1, 256, 1.0, 1.0, PixelFormats.Bgr32, null, newPixels, 4);
                
                m_colorBar.m_imgColorBar.Source = bitmapOutput;
            }
            catch (Exception e)
            {
                // Any exception, even one thrown after the tables were filled (for example a null
                // m_colorBar), leaves the tables as a grayscale ramp, and the bar image is not
                // replaced.
                Console.Out.WriteLine(e.StackTrace);
                for (int r = 0; r < 256; r++)
                {
                    m_colorTableR[r] = m_colorTableG[r] = m_colorTableB[r] = (byte)r;
                }
            }
        }

        private void OnUpdateNotify()
        {
            if (OnUpdate != null)
                OnUpdate();
        }

        private static void LoadPaletteOptions()
        {
            string paletteDir = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Palette");
            PaletteFilesByName.Clear();
            if (Directory.Exists(paletteDir))
            {
                foreach (string palettePath in Directory.GetFiles(paletteDir))
                {
                    string filePath = palettePath.ToLower();
                    // The extension check is case-insensitive, and every accepted extension is
                    // four characters long, so dropping the last four characters leaves the bare
                    // name.
                    if (filePath.EndsWith(".png") || filePath.EndsWith(".jpg") || filePath.EndsWith(".bmp") || filePath.EndsWith(".gif") || filePath.EndsWith(".tif"))
                    {
                        string paletteFileName = Path.GetFileName(palettePath);

                        if (paletteFileName.Length > 4)
                        {
                            string paletteName = paletteFileName.Substring(0, paletteFileName.Length - 4);
                            // Two files differing only in extension give the same name. Add then
                            // throws, which fails the static constructor.
                            PaletteFilesByName.Add(paletteName, palettePath);
                        }
                    }
                }
            }
        }

        #region Control event handling
        private void m_dtbZRange_ValueChanged(object sender, RoutedEventArgs e)
        {
            if (isLoading)
            {
                return;
            }
            // The axis is centred on zero and spans half the range on each side. The offset limits
            // follow it.
            m_colorBar.m_axis.Max = m_dtbZRange.DataValue / 2.0;
            m_colorBar.m_axis.Min = -m_colorBar.m_axis.Max;

            m_dtbOffset.RangeMin = -m_colorBar.m_axis.Max.Value;
            m_dtbOffset.RangeMax = m_colorBar.m_axis.Max.Value;

            OnUpdateNotify();
        }

        private void m_cbPalettes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isLoading)
            {
                return;
            }
            if (m_cbPalettes.SelectedItem != null)
            {
                PaletteFile = m_cbPalettes.SelectedItem.ToString();
                OnUpdateNotify();
            }
        }

        /// <summary>
        /// Called when the control is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            isLoading = false;
            if (m_colorBar == null || m_colorBar.m_axis == null) 
            {
                return;
            }
            
            m_colorBar.m_axis.Max = m_dtbZRange.DataValue / 2.0;
            m_colorBar.m_axis.Min = -m_colorBar.m_axis.Max;
            
        }
        #endregion
    }
}
