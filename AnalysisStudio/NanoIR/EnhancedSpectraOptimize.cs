/*
 * Turns a laser ringdown signal into frequency search windows. AcquireData fills the raw signal,
 * and CalculateAll then runs CalculateFFT followed by CalculatePeaks. CalculateFFT stores a scaled
 * spectrum. CalculatePeaks keeps the spectral peaks at or above MinFreq and, in fixed mode, stores
 * windows built from them. All tuning values live in one EnhancedSpectraParameters instance, which
 * the wrapper properties read and write, and which can round-trip through XML. FrequencyWindows
 * returns the stored fixed windows when fixed mode has any, and otherwise builds windows from the
 * current peaks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;

namespace AnalysisStudio.NanoIR
{
    public class EnhancedSpectraOptimize
    {
        DirectorOfRealtimeManagement rtDirector;
        ManagerRealTimeNanoIR rtManagerNanoIR;
        double[] peakAmplitudes;
        double[] peakLocations;
        double[] fftData;
        double[] data;
        /// <summary>
        /// Created once and never replaced: the Parameters setter copies into it, so callers
        /// holding this reference see later changes.
        /// </summary>
        EnhancedSpectraParameters parameters = new EnhancedSpectraParameters();

        public EnhancedSpectraOptimize(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
            // A null director leaves the manager null, so AcquireData then does nothing.
            rtManagerNanoIR = rtDirector == null ? null : rtDirector.NanoIR;
        }

        public EnhancedSpectraOptimize(ManagerRealTimeNanoIR rtManager)
        {
            rtManagerNanoIR = rtManager;
        }

        public EnhancedSpectraParameters Parameters
        {
            get { return parameters; }
            // Copies values rather than swapping the instance. The FixedWindows list is new, but
            // its window objects are shared with value.
            set { parameters.Copy(value); }
        }

        public double Wavenumber
        {
            get { return parameters.Wavenumber; }
            set { parameters.Wavenumber = value; }
        }

        public double MinFreq
        {
            get { return parameters.MinFreq; }
            set { parameters.MinFreq = value; }
        }

        public double WindowWidth
        {
            get { return parameters.WindowWidth; }
            set { parameters.WindowWidth = value; }
        }

        public double MinWindow
        {
            get { return parameters.MinWindow; }
            set { parameters.MinWindow = value; }
        }

        public double MinAmplitude
        {
            get { return parameters.MinAmplitude; }
            set { parameters.MinAmplitude = value; }
        }

        public int Averages
        {
            get { return parameters.Averages; }
            set { parameters.Averages = value; }
        }

        public bool IsFixed
        {
            get { return parameters.IsFixed; }
            set { parameters.IsFixed = value; }
        }

        public double[] FFTData
        {
            get { return fftData ?? new double[0]; }
        }

        public double[] PeakAmplitudes
        {
            get { return peakAmplitudes ?? new double[0]; }
        }

        public double[] PeakLocations
        {
            get
            {
                // With no peaks found, MinFreq stands in as the single location, so PeakWindows
                // and similar consumers always get at least one entry.
                if (peakLocations == null || peakLocations.Length == 0)
                    return new double[] { MinFreq };
                return peakLocations;
            }
        }

        public double[] PeakWindows
        {
            get
            {
                // Each width is the location times WindowWidth, floored at MinWindow. With the
                // defaults, 500 gives max(20, 50) = 50 and 150 gives max(20, 15) = 20.
                double[] locations = PeakLocations;
                List<double> windows = new List<double>();
                foreach (double loc in locations)
                    windows.Add(Math.Max(MinWindow, loc * WindowWidth));
                return windows.ToArray();
            }
        }

        public List<FrequencySearchWindow> FrequencyWindows
        {
            get
            {
                // Fixed mode with an empty or null stored list falls through to windows computed
                // from the current peaks.
                if (parameters.IsFixed && parameters.FixedWindows != null && parameters.FixedWindows.Count > 0)
                    return parameters.FixedWindows;
                return CalculateFreqWindows();
            }
        }

        public void CalculateAll()
        {
            // Order matters, because CalculatePeaks reads the fftData that CalculateFFT has just
            // produced.
            CalculateFFT();
            CalculatePeaks();
        }

        public void CalculateFFT()
        {
            // The static overload subtracts the mean from the data array itself, so the stored raw
            // signal is left mean-free after this call.
            fftData = CalculateFFT(data);
        }

        public void CalculatePeaks()
        {
            // An empty or missing spectrum clears both peak arrays, so PeakLocations falls back to
            // MinFreq.
            if (fftData == null || fftData.Length == 0)
            {
                peakLocations = null;
                peakAmplitudes = null;
                return;
            }
            PlugInMultiPeakFind peakFind = new PlugInMultiPeakFind();
            // The axis values passed here come from the instrument configuration, read at call
            // time.
            peakFind.Input.Add(new PlugInData1D(fftData, 0.0, SampleSize / SampleRateKHz));
            peakFind.Averages = Averages;
            peakFind.MinAmplitude = MinAmplitude;
            peakFind.Do();

            List<double> locations = new List<double>();
            List<double> amplitudes = new List<double>();
            // Only indices present in both result arrays are used, which keeps locations and
            // amplitudes paired.
            int count = Math.Min(peakFind.PeakAmplitudes.Length, peakFind.PeakLocations.Length);
            for (int i = 0; i < count; i++)
            {
                double loc = peakFind.PeakLocations[i];
                // Peaks below MinFreq are dropped. With the default of 100, a peak at 80 is
                // discarded and one at 100 is kept.
                if (loc >= MinFreq)
                {
                    locations.Add(loc);
                    amplitudes.Add(peakFind.PeakAmplitudes[i]);
                }
            }
            peakLocations = locations.ToArray();
            peakAmplitudes = amplitudes.ToArray();
            // In fixed mode the new peaks are frozen into FixedWindows, so FrequencyWindows keeps
            // returning them until the next peak calculation.
            if (parameters.IsFixed)
                parameters.FixedWindows = CalculateFreqWindows();
        }

        public void AcquireData(WaitHandle cxEvent, int coaveragesLog2)
        {
            // The returned array replaces data, which the next CalculateFFT call transforms.
            if (rtManagerNanoIR != null)
                data = rtManagerNanoIR.LaserRingdownAcq(cxEvent, Wavenumber, coaveragesLog2, TimeSpan.FromSeconds(1.0));
        }

        static double[] CalculateFFT(double[] data)
        {
            if (data == null || data.Length == 0)
                return new double[0];

            PlugInFFT fft = new PlugInFFT();

            // remove the DC offset before transforming
            double mean = 0.0;
            // The mean is the plain average, so for data {1, 3} it is 2 and the values become {-1,
            // 1}.
            foreach (double value in data)
                mean += value;
            mean /= data.Length;
            for (int i = 0; i < data.Length; i++)
                data[i] -= mean;

            PlugInData1D input = new PlugInData1D(data);
            double[] result = null;
            fft.Input.Clear();
            fft.Input.Add(input);
            // Zero padding is off, so the transform runs on exactly data.Length samples, matching
            // the scale below.
            fft.ZeroPad = false;
            fft.Do();
            if (fft.Output.Count > 0 && fft.Output[0] is PlugInData1D)
                result = ((PlugInData1D)fft.Output[0]).Data;

            // The spectrum is scaled by sqrt(2)/N. For 1024 samples each bin is multiplied by
            // about 0.00138.
            double scale = Math.Sqrt(2.0) / data.Length;
            for (int i = 0; i < result.Length; i++)
                result[i] *= scale;
            return result;
        }

        static double SampleRateHz
        {
            // Read from the configuration on every access, so changes to the configuration take
            // effect at the next peak calculation.
            get { return ConfigFile<ConfigFileIR6455>.Config.SampleRateValue(); }
        }

        static double SampleRateKHz
        {
            get { return SampleRateHz / 1000.0; }
        }

        static int SampleSize
        {
            get { return ConfigFile<ConfigFileIR6455>.Config.SampleSize; }
        }

        FrequencySearchWindow Window(double freq)
        {
            // Center and width pass through DataValue.Convert from Prefix.None to Prefix.Kilo. The
            // width before conversion is freq times WindowWidth, floored at MinWindow, so 1000
            // with the defaults gives 100.
            double center = DataValue.Convert(freq, Prefix.None, Prefix.Kilo);
            double width = DataValue.Convert(Math.Max(MinWindow, freq * WindowWidth), Prefix.None, Prefix.Kilo);
            return new FrequencySearchWindow(center, width);
        }

        List<FrequencySearchWindow> CalculateFreqWindows()
        {
            List<FrequencySearchWindow> windows = new List<FrequencySearchWindow>();
            if (peakLocations != null)
            {
                foreach (double loc in peakLocations)
                    windows.Add(Window(loc));
            }
            // No peaks still yields one window, centred on MinFreq.
            if (windows.Count == 0)
                windows.Add(Window(MinFreq));
            return windows;
        }
    }

    public class FrequencySearchWindow
    {
        public FrequencySearchWindow()
        {
            Center = 0.0;
            Width = 0.0;
        }

        public FrequencySearchWindow(double center, double width)
        {
            Center = center;
            Width = width;
        }

        public double Center { get; set; }

        public double Width { get; set; }
    }

    public class EnhancedSpectraParameters
    {
        public double Wavenumber { get; set; }
        public double MinFreq { get; set; }
        public double WindowWidth { get; set; }
        public double MinWindow { get; set; }
        public double MinAmplitude { get; set; }
        public int Averages { get; set; }
        public bool IsFixed { get; set; }
        public List<FrequencySearchWindow> FixedWindows { get; set; }

        /// <summary>
        /// Defaults used whenever a fresh instance is created, including inside XmlSerializer
        /// before the read values are applied.
        /// </summary>
        public EnhancedSpectraParameters()
        {
            Wavenumber = 1400.0;
            MinFreq = 100.0;
            WindowWidth = 0.1;
            MinWindow = 20.0;
            MinAmplitude = 0.5;
            Averages = 1;
            IsFixed = false;
            FixedWindows = null;
        }

        public EnhancedSpectraParameters(EnhancedSpectraParameters outer)
        {
            Copy(outer);
        }

        public EnhancedSpectraParameters Clone()
        {
            return new EnhancedSpectraParameters(this);
        }

        public void Copy(EnhancedSpectraParameters outer)
        {
            Wavenumber = outer.Wavenumber;
            MinFreq = outer.MinFreq;
            WindowWidth = outer.WindowWidth;
            MinWindow = outer.MinWindow;
            MinAmplitude = outer.MinAmplitude;
            Averages = outer.Averages;
            IsFixed = outer.IsFixed;
            // The list is rebuilt, so adding or removing windows on one instance does not affect
            // the other, though the window objects themselves are shared.
            FixedWindows = null;
            if (outer.FixedWindows != null)
                FixedWindows = new List<FrequencySearchWindow>(outer.FixedWindows);
        }

        public string ToXml()
        {
            // Any exception during serialization is discarded inside XMLSerialize, so the returned
            // string holds only what was written before it.
            StringWriter writer = new StringWriter(new StringBuilder());
            XMLSerialize(writer);
            return writer.ToString();
        }

        public void FromXml(string xml)
        {
            XMLDeserialize(new StringReader(xml));
        }

        public void XMLSerialize(TextWriter xmlOut)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(GetType());
                serializer.Serialize(xmlOut, this);
            }
            catch
            {
            }
        }

        public void XMLDeserialize(TextReader xmlIn)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(GetType());
                // DTDs are rejected and no external resolver is used. If reading fails, the
                // exception is discarded and Copy is never reached, so the current values stay as
                // they were.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                Copy((EnhancedSpectraParameters)serializer.Deserialize(XmlReader.Create(xmlIn, settings)));
            }
            catch
            {
            }
        }
    }
}
