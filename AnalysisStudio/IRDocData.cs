/*
 * Defines data models for acquired spectra and the read-only views that show their settings in a
 * property grid. SNOMSpectraCommon holds the shared wavenumber axis, position, power and
 * polarization metadata, and a list of data channels that grows as channels are looked up.
 * SNOMSpectra adds interferogram settings, raw test and reference samples keyed by channel, and
 * the WaveformPlot objects drawn for each channel. Copying works the same way throughout: a copy
 * constructor calls Copy, and Clone calls the copy constructor. SpectraPropertyView and
 * MirageSpectraPropertyView wrap an IRDocSpectraCommon and turn its values into unit-suffixed
 * strings, with "*" or "not available" when a value is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Media.Media3D;

using NationalInstruments.UI;

using Lorvovia.AXD;
using Lorvovia.Metric;
using Lorvovia.Config;
using static Lorvovia.Config.ConfigFileSNOM;
using Lorvovia.Data;

using AnalysisStudio.SNOM;

using Logger = Lorvovia.Logger.Logger;

namespace AnalysisStudio
{
    #region Spectra Types, Containers, and Related Classes (Definitions)

    /// <summary>
    /// Represents common values between the <see cref="SNOMSpectra" />,  and possibly other future spectral data types doc.
    /// Used to combine values from
    /// different spectral data doc.
    /// </summary>
    public abstract class SNOMSpectraCommon : ICloneable
    {
        /// <summary>
        /// Number of samples on the wavenumber axis; WavenumberEndActual uses it to find the last
        /// point.
        /// </summary>
        public int DataPoints;
        public double WavenumberStartActual;
        public double WavenumberIncrActual;
        public double WavenumberEndActual
        {
            get
            {
                // Last axis value is start + (n − 1) × increment, so start 1000, increment 2 and 5
                // points give 1008. Zero or negative DataPoints gives back the start value.
                return WavenumberStartActual + ((DataPoints > 0 ? DataPoints - 1 : 0) * WavenumberIncrActual);
            }
        }

        /// <summary>
        /// Label and Visible are copied by value in Copy.
        /// </summary>
        public string Label = "";
        public bool Visible = true;
        /// <summary>
        /// Location gets a fresh Position here, and Copy clones it, so two spectra never share one
        /// Position object through these paths.
        /// </summary>
        public Lorvovia.AXD.Position Location = new Lorvovia.AXD.Position();
        /// <summary>
        /// Defaults to the moment the object is built; Copy overwrites it with the source's time
        /// stamp.
        /// </summary>
        public DateTime TimeStamp = DateTime.Now;
        /// <summary>
        /// A null in these nullable fields means "not recorded"; the property views show such
        /// values as "*".
        /// </summary>
        public double? LaserPower;
        public double? RefArmPower;
        public double? Polarization;
        public double? OAPFocusPos;
        // these settings will be used to compute resolution-enhanced spectra after acquisition
        public Lorvovia.Config.ConfigFileSNOM.SnomSpectrumCalculationParameters SpectrumCalculationParameters;

        /// <summary>
        /// The setter is private because AddDataChannel and Copy replace the list with a new
        /// instance. A caller that keeps the old list object will not see channels added later.
        /// </summary>
        public List<DataChannel> ComponentChannels { get; private set; }
        /// <summary>
        /// Adds a channel and then drops duplicates using DataChannel's own equality, so adding the
        /// same channel twice leaves one entry.
        /// </summary>
        public void AddDataChannel(DataChannel ch)
        {
            if (ch == null)
            {
                // A null channel is rejected here, before the list is changed.
                throw new ArgumentOutOfRangeException("DataChannel may not be null.");
            }

            ComponentChannels.Add(ch);
            // Distinct keeps the first occurrence of each channel, so earlier entries keep their
            // positions.
            ComponentChannels = ComponentChannels.Distinct().ToList();
        }

        /// <summary>
        /// Looks the signal up in ComponentChannels by DataSignal, ignoring case under the
        /// invariant culture, and falls back to the channel configuration file. A channel found in
        /// the config is cached with AddDataChannel, so the next lookup is served from the list. If
        /// neither source has it, the method returns null and logs a warning only when a logger
        /// instance exists.
        /// </summary>
        public DataChannel GetDataChannel(string dataSignal)
        {
            var channel = ComponentChannels.Find(c => String.Equals(c.DataSignal, dataSignal, StringComparison.InvariantCultureIgnoreCase));

            // if we don't find a definition from the spectra, we'll try the data channels config file
            // (note this should only apply to SNOM_Spectrum_ch# signal definitions!) 
            if (channel == null)
            {
                // Uses the same case-insensitive comparison as the list search, so a match here
                // lines up with later list lookups.
                channel = Lorvovia.Config.ConfigFile<ConfigFileDataChannels>.Config.GetChannel(dataSignal, StringComparison.InvariantCultureIgnoreCase);
                if (channel != null)
                {
                    AddDataChannel(channel);
                }
                else if (Logger.Instance != null)
                {
                    var msg = $"SNOM spectrum data channel not found";
                    Logger.Instance.LogWarning(msg, caller: "GetDataChannel");
                }
            }
            return channel;
        }

        /// <summary>
        /// Get data channel based on the properties of an existing data channel: DataChannel.DataSignal
        /// </summary>
        public DataChannel GetDataChannel(DataChannel refChannel)
        {
            var channel = ComponentChannels.Find(c => String.Equals(c.DataSignal, refChannel.DataSignal, StringComparison.InvariantCultureIgnoreCase));
            if (channel == null)
            {
                AddDataChannel(refChannel);
                channel = refChannel;
            }
            return channel;
        }

        /// <summary>
        /// Only this constructor creates the empty channel list. The copy constructor depends on
        /// Copy to assign one.
        /// </summary>
        public SNOMSpectraCommon()
        {
            ComponentChannels = new List<DataChannel>();
        }

        /// <summary>
        /// Runs Copy on the new object. Because Copy is virtual, a subclass override of the
        /// base-typed overload runs here.
        /// </summary>
        public SNOMSpectraCommon(SNOMSpectraCommon obj)
        {
            Copy(obj);
        }

        /// <summary>
        /// Everything that needs to be copied except the data to save time when copying 
        /// </summary>
        public virtual void Copy(SNOMSpectraCommon obj)
        {
            Label = obj.Label;
            Visible = obj.Visible;
            DataPoints = obj.DataPoints;
            WavenumberStartActual = obj.WavenumberStartActual;
            WavenumberIncrActual = obj.WavenumberIncrActual;
            Location = (Lorvovia.AXD.Position)obj.Location.Clone();
            TimeStamp = obj.TimeStamp;
            LaserPower = obj.LaserPower;
            RefArmPower = obj.RefArmPower;
            Polarization = obj.Polarization;
            OAPFocusPos = obj.OAPFocusPos;
            // Gives the copy its own list object, so AddDataChannel on one spectrum does not
            // change the other's list.
            ComponentChannels = DeepCopy(obj.ComponentChannels);
            if (obj.SpectrumCalculationParameters != null) SpectrumCalculationParameters = obj.SpectrumCalculationParameters.Clone() as SnomSpectrumCalculationParameters;
        }

        /// <summary>
        /// Builds a new list of the same length and order. Whether items are cloned is decided
        /// once, by testing default(T) against ICloneable, not by testing each item.
        /// </summary>
        public static List<T> DeepCopy<T>(List<T> obj)
        {
            var result = new List<T>();
            bool tIsCloneable = default(T) is ICloneable;
            foreach (T item in obj)
            {
                if (tIsCloneable)
                {
                    result.Add((T)(item as ICloneable).Clone());
                }
                else
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// This should be implemented by subclasses.
        /// </summary>
        public abstract object Clone();
    }

    /// <summary>
    /// Represents IR spectra data in the NanoIR application. The class is meant to be used as a data model 
    /// to store acquired and processed spectra, as well as related and metadata such as location on the sample 
    /// and area of the map at which it was acquired, laser/cantilever settings, and related parameters.
    /// </summary>
    public class SNOMSpectra : SNOMSpectraCommon, ICloneable
    {
        #region Fields

        #region Spectrum Measurement Metadata

        /// <summary>
        /// Copy clones this unconditionally, so it must be non-null on any SNOMSpectra being
        /// copied.
        /// </summary>
        public InterferogramParameters InterferogramParams;
        public bool InterferogramIsBiDirectional;
        /// <summary>
        /// Location of sample surface
        /// </summary>
        public TipLocation TestLocation;
        /// <summary>
        /// Location of reference surface. Currently only used in TM mode.
        /// </summary>
        public TipLocation ReferenceLocation;
        /// <summary>
        /// Raw samples per channel: each channel maps double keys to sample arrays. Copy
        /// deep-copies both levels, so arrays in a copy can be changed without touching the source.
        /// </summary>
        public Dictionary<DataChannel, Dictionary<double, double[]>> TestData = new Dictionary<DataChannel, Dictionary<double, double[]>>();
        public Dictionary<DataChannel, Dictionary<double, double[]>> ReferenceData = new Dictionary<DataChannel, Dictionary<double, double[]>>();

        #endregion

        /// <summary>
        /// ShowRawSpectra, IsBroadband and SpectrumStyle are copied by value in Copy.
        /// </summary>
        public bool ShowRawSpectra;
        public bool IsBroadband;
        public SpectrumRepresentation SpectrumStyle;
        /// <summary>
        /// Six channel-to-plot maps. GetSourceChannel, the Is*Plot checks and the dereference
        /// methods all work on these six. Copies get new dictionaries that hold the same
        /// WaveformPlot objects.
        /// </summary>
        public Dictionary<DataChannel, WaveformPlot> AmplitudePlots = new Dictionary<DataChannel, WaveformPlot>();
        public Dictionary<DataChannel, WaveformPlot> PhasePlots = new Dictionary<DataChannel, WaveformPlot>();
        public Dictionary<DataChannel, WaveformPlot> RefMagnitudePlots = new Dictionary<DataChannel, WaveformPlot>();
        public Dictionary<DataChannel, WaveformPlot> RawMagnitudePlots = new Dictionary<DataChannel, WaveformPlot>();
        public Dictionary<DataChannel, WaveformPlot> RefPhasePlots = new Dictionary<DataChannel, WaveformPlot>();
        public Dictionary<DataChannel, WaveformPlot> RawPhasePlots = new Dictionary<DataChannel, WaveformPlot>();
        /// <summary>
        /// One growing array of residuals per channel; AppendRmsResidual adds one value per call.
        /// </summary>
        public Dictionary<DataChannel, double[]> RmsResiduals = new Dictionary<DataChannel, double[]>();

        #endregion

        #region Properties

        #region Spectrum Measurement Metadata

        /// <summary>
        /// Indicates whether raw test or reference data is available for this spectrum
        /// </summary>
        public bool HasRawData
        {
            get
            {
                // True as soon as either dictionary holds any channel key, even if that channel's
                // inner dictionary is empty.
                return TestData.Count > 0 || ReferenceData.Count > 0;
            }
        }

        #endregion


        #endregion

        #region Methods

        /// <summary>
        /// Default constructor
        /// </summary>
        public SNOMSpectra()
        {

        }

        /// <summary>
        /// Copy constructor - used in cloning
        /// </summary>
        public SNOMSpectra(SNOMSpectra obj) : this()
        {
            // this() runs the base default constructor first, which creates a channel list; Copy
            // then replaces it. Because obj is typed SNOMSpectra, the SNOMSpectra overload of Copy
            // is chosen.
            Copy(obj);
        }

        /// <summary>
        /// Clears both raw dictionaries, after which HasRawData is false. Plots and residuals are
        /// left in place.
        /// </summary>
        public void PurgeRawData()
        {
            TestData.Clear();
            ReferenceData.Clear();
        }

        /// <summary>
        /// Gets the data channel whose plot is the provided plot
        /// </summary>
        public DataChannel GetSourceChannel(NationalInstruments.UI.WaveformPlot plot)
        {
            // Checks are made in a fixed order (amplitude, phase, raw magnitude, reference
            // magnitude, raw phase, reference phase), and the first dictionary that holds the plot
            // decides. Each hit costs two linear scans: ContainsValue, then First over the keys.
            // Returns null when no dictionary holds the plot.
            if (AmplitudePlots.ContainsValue(plot))
            {
                return AmplitudePlots.Keys.First(ch => plot.Equals(AmplitudePlots[ch]));
            }

            if (PhasePlots.ContainsValue(plot))
            {
                return PhasePlots.Keys.First(ch => plot.Equals(PhasePlots[ch]));
            }

            if (RawMagnitudePlots.ContainsValue(plot))
            {
                return RawMagnitudePlots.Keys.First(ch => plot.Equals(RawMagnitudePlots[ch]));
            }

            if (RefMagnitudePlots.ContainsValue(plot))
            {
                return RefMagnitudePlots.Keys.First(ch => plot.Equals(RefMagnitudePlots[ch]));
            }

            if (RawPhasePlots.ContainsValue(plot))
            {
                return RawPhasePlots.Keys.First(ch => plot.Equals(RawPhasePlots[ch]));
            }

            if (RefPhasePlots.ContainsValue(plot))
            {
                return RefPhasePlots.Keys.First(ch => plot.Equals(RefPhasePlots[ch]));
            }
            return null;
        }

        public bool IsAmplitudePlot(WaveformPlot plot)
        {
            return AmplitudePlots.ContainsValue(plot);
        }

        /// <summary>
        /// Counts raw and reference phase plots as phase plots as well as processed ones.
        /// </summary>
        public bool IsPhasePlot(WaveformPlot plot)
        {
            return PhasePlots.ContainsValue(plot) || RawPhasePlots.ContainsValue(plot) || RefPhasePlots.ContainsValue(plot);
        }

        /// <summary>
        /// Amplitude plots are not counted here; only raw and reference magnitude plots are.
        /// </summary>
        public bool IsMagnitudePlot(WaveformPlot plot)
        {
            return RawMagnitudePlots.ContainsValue(plot) || RefMagnitudePlots.ContainsValue(plot);
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException when no amplitude plot is registered for ch, so
        /// a plot must be added before any points are appended. AppendPhase has the same
        /// requirement for PhasePlots.
        /// </summary>
        public void AppendAmplitude(DataChannel ch, double amp)
        {
            AmplitudePlots[ch].PlotYAppend(amp);
        }

        public void AppendPhase(DataChannel ch, double phase)
        {
            PhasePlots[ch].PlotYAppend(phase);
        }

        /// <summary>
        /// Builds a new array one element longer on each call, so appending n values copies about
        /// n²/2 elements in total. For example, [0.1, 0.2] plus 0.3 becomes a new [0.1, 0.2, 0.3].
        /// A caller still holding the old array does not see the new value.
        /// </summary>
        public void AppendRmsResidual(DataChannel ch, double res)
        {
            if (RmsResiduals.ContainsKey(ch))
            {
                var l = RmsResiduals[ch].ToList<double>();
                l.Add(res);
                RmsResiduals[ch] = l.ToArray();
            }
            else
            {
                // The first residual for a channel creates a one-element array.
                RmsResiduals[ch] = new double[] { res };
            }
        }

        /// <summary>
        /// Dereferences the provided plot from this doc's plot-holding dictionaries
        /// </summary>
        public void DereferencePlot(WaveformPlot plot)
        {
            var plots = new Dictionary<DataChannel, WaveformPlot>[]
            {
                AmplitudePlots,
                PhasePlots,
                RefMagnitudePlots,
                RawMagnitudePlots,
                RefPhasePlots,
                RawPhasePlots,
            };

            foreach (var p in plots)
            {
                // ToList takes a snapshot of the matches first, because removing entries while
                // enumerating the Dictionary would throw InvalidOperationException.
                var toRemove = p.Where(kvp => kvp.Value == plot).ToList();
                foreach (var i in toRemove)
                {
                    p.Remove(i.Key);
                }
            }
        }

        /// <summary>
        /// Dereferences all the plots
        /// </summary>
        public void DereferenceAllPlots()
        {
            var Plots = new Dictionary<DataChannel, WaveformPlot>[]
            {
                AmplitudePlots,
                PhasePlots,
                RefMagnitudePlots,
                RawMagnitudePlots,
                RefPhasePlots,
                RawPhasePlots,
            };

            foreach (var p in Plots)
            {
                p.Clear();
            }
        }

        /// <summary>
        /// Overloads rather than overrides the base Copy, and calls base.Copy first so shared
        /// metadata and channels are set before the SNOMSpectra-specific fields. TestLocation must
        /// be non-null; ReferenceLocation may be null and stays null.
        /// </summary>
        public void Copy(SNOMSpectra obj)
        {
            base.Copy(obj);

            InterferogramParams = (InterferogramParameters)obj.InterferogramParams.Clone();
            InterferogramIsBiDirectional = obj.InterferogramIsBiDirectional;
            TestLocation = (TipLocation)obj.TestLocation.Clone();
            ReferenceLocation = obj.ReferenceLocation == null ? null : (TipLocation)obj.ReferenceLocation.Clone();
            ShowRawSpectra = obj.ShowRawSpectra;
            IsBroadband = obj.IsBroadband;
            SpectrumStyle = obj.SpectrumStyle;
            TestData = DeepCopy(obj.TestData);
            ReferenceData = DeepCopy(obj.ReferenceData);
            // Each plot dictionary is rebuilt key by key. The copy can add or remove entries on
            // its own, but the same WaveformPlot instances and DataChannel keys are shared with
            // the source.
            AmplitudePlots = new Dictionary<DataChannel, WaveformPlot>();
            foreach (var kv in obj.AmplitudePlots)
            {
                AmplitudePlots.Add(kv.Key, kv.Value);
            }

            PhasePlots = new Dictionary<DataChannel, WaveformPlot>();
            foreach (var kv in obj.PhasePlots)
            {
                PhasePlots.Add(kv.Key, kv.Value);
            }

            RawMagnitudePlots = new Dictionary<DataChannel, WaveformPlot>();
            foreach (var kv in obj.RawMagnitudePlots)
            {
                RawMagnitudePlots.Add(kv.Key, kv.Value);
            }

            RefMagnitudePlots = new Dictionary<DataChannel, WaveformPlot>();
            foreach (var kv in obj.RefMagnitudePlots)
            {
                RefMagnitudePlots.Add(kv.Key, kv.Value);
            }

            RawPhasePlots = new Dictionary<DataChannel, WaveformPlot>();
            foreach (var kv in obj.RawPhasePlots)
            {
                RawPhasePlots.Add(kv.Key, kv.Value);
            }

            RefPhasePlots = new Dictionary<DataChannel, WaveformPlot>();
            foreach (var kv in obj.RefPhasePlots)
            {
                RefPhasePlots.Add(kv.Key, kv.Value);
            }

            // Residual arrays are cloned, so later appends to either spectrum stay separate.
            RmsResiduals = DeepCopy(obj.RmsResiduals);
        }

        /// <summary>
        /// Two-level copy: the outer dictionary keeps the source comparer and the same channel
        /// keys, and each inner dictionary is rebuilt with cloned arrays.
        /// </summary>
        private static Dictionary<DataChannel, Dictionary<double, double[]>> DeepCopy(Dictionary<DataChannel, Dictionary<double, double[]>> obj)
        {
            var result = new Dictionary<DataChannel, Dictionary<double, double[]>>(obj.Count, obj.Comparer);

            foreach (var item in obj)
            {
                result.Add(item.Key, CloneDictionaryCloningValues(item.Value));
            }

            return result;
        }

        private static Dictionary<DataChannel, double[]> DeepCopy(Dictionary<DataChannel, double[]> obj)
        {
            return CloneDictionaryCloningValues(obj);
        }

        /// <summary>
        /// double[] meets the ICloneable constraint because arrays implement Clone, and cloning an
        /// array of doubles copies its values. Keeping the original comparer makes lookups in the
        /// copy behave the same as in the source. A null value would throw when Clone is called.
        /// </summary>
        private static Dictionary<TKey, TValue> CloneDictionaryCloningValues<TKey, TValue>(Dictionary<TKey, TValue> original) where TValue : ICloneable
        {
            Dictionary<TKey, TValue> ret = new Dictionary<TKey, TValue>(original.Count, original.Comparer);
            foreach (KeyValuePair<TKey, TValue> entry in original)
            {
                ret.Add(entry.Key, (TValue)entry.Value.Clone());
            }
            return ret;
        }

        /// <summary>
        /// Returns a fully copied SNOMSpectra through the copy constructor.
        /// </summary>
        public override object Clone()
        {
            return new SNOMSpectra(this);
        }

        #endregion
    }

    #endregion

    #region Property Grid Views for Various Spectra

    /// <summary>
    /// Pairs a data type string with a display label. ToString returns only Label, so controls that
    /// display objects by ToString show the label.
    /// </summary>
    public class IRDocAFMImageLabel : ICloneable
    {
        #region Properties & Fields

        public string DataType = string.Empty;
        public string Label = string.Empty;

        #endregion

        #region Methods

        public IRDocAFMImageLabel(string datatype, string label)
        {
            DataType = datatype;
            Label = label;
        }

        public IRDocAFMImageLabel(IRDocAFMImageLabel obj)
        {
            Copy(obj);
        }

        public void Copy(IRDocAFMImageLabel obj)
        {
            DataType = obj.DataType;
            Label = obj.Label;
        }

        public object Clone()
        {
            return new IRDocAFMImageLabel(this);
        }

        public override string ToString()
        {
            return Label;
        }
        #endregion
    }

    /// <summary>
    /// Read-only view shown in a property grid: DisplayName sets each row's caption and Category
    /// groups the rows. The first constructor wraps the given spectra by reference, so the view
    /// reflects later changes to it. Copy clones the wrapped spectra, so a cloned view is cut off
    /// from the original.
    /// </summary>
    public class SpectraPropertyView : ICloneable
    {
        private IRDocSpectraCommon m_spectra;

        public SpectraPropertyView(IRDocSpectraCommon spectra)
        {
            m_spectra = spectra;
        }

        public SpectraPropertyView(SpectraPropertyView obj)
        {
            Copy(obj);
        }

        public void Copy(SpectraPropertyView obj)
        {
            m_spectra = (IRDocSpectraCommon)obj.m_spectra.Clone();
        }

        public object Clone()
        {
            return new SpectraPropertyView(this);
        }

        #region Spectral Range

        [System.ComponentModel.DisplayName("Start"), System.ComponentModel.Category("Spectral Range")]
        public string Start
        {
            get
            {
                // Joins the raw value with its unit through default ToString, so no rounding or
                // fixed decimal count is applied.
                return m_spectra.StartWavenumber + " cm⁻¹";
            }
        }

        [System.ComponentModel.DisplayName("End"), System.ComponentModel.Category("Spectral Range")]
        public string End
        {
            get
            {
                return m_spectra.EndWavenumber + " cm⁻¹";
            }
        }

        #endregion

        #region Location

        [System.ComponentModel.DisplayName("X"), System.ComponentModel.Category("Location")]
        public string X
        {
            get
            {
                // The 0.### format keeps up to three decimals, so 12.34567 is shown as "12.346
                // μm".
                return string.Format("{0:0.###} μm", m_spectra.Location.X);
            }
        }

        [System.ComponentModel.DisplayName("Y"), System.ComponentModel.Category("Location")]
        public string Y
        {
            get
            {
                return string.Format("{0:0.###} μm", m_spectra.Location.Y);
            }
        }

        #endregion

        #region Laser Settings

        [System.ComponentModel.DisplayName("Start Power"), System.ComponentModel.Category("Laser Settings")]
        public string StartAttenuation
        {
            get
            {
                // Only the first attenuation entry is shown, as a percentage: 0.255 is shown as
                // "25.5%". A null or empty array shows "not available".
                if (m_spectra.Attenuation != null && m_spectra.Attenuation.Length > 0)
                {
                    return string.Format("{0:0.##}%", m_spectra.Attenuation[0] * 100);
                }
                else
                {
                    return "not available";
                }
            }
        }

        [System.ComponentModel.DisplayName("Power Maximizer"), System.ComponentModel.Category("Laser Settings")]
        public string PowerMaximizer
        {
            get
            {
                if (m_spectra.PowerMaximizerEnabled)
                {
                    return "Enabled";
                }
                else
                {
                    return "Disabled";
                }
            }
        }

        [System.ComponentModel.DisplayName("Polarization"), System.ComponentModel.Category("Laser Settings")]
        public string Polarization
        {
            get
            {
                // The nullable value is formatted to at most two decimals, so 45.678 is shown as
                // "45.68 deg"; null shows "*". PulseRate and DutyCycle below work the same way.
                if (m_spectra.Polarization != null)
                    return string.Format("{0:0.##} deg", m_spectra.Polarization);
                else
                    return "*";
            }
        }

        [System.ComponentModel.DisplayName("Pulse Rate"), System.ComponentModel.Category("Laser Settings")]
        public string PulseRate
        {
            get
            {
                if (m_spectra.PulseRate != null)
                    return string.Format("{0:0.##} kHz", m_spectra.PulseRate);
                else
                    return "*";
            }
        }

        [System.ComponentModel.DisplayName("Duty Cycle"), System.ComponentModel.Category("Laser Settings")]
        public string DutyCycle
        {
            get
            {
                if (m_spectra.DutyCycle != null)
                    return string.Format("{0:0.##} %", m_spectra.DutyCycle);
                else
                    return "*";
            }
        }


        #endregion

        #region Spectrum Data

        [System.ComponentModel.DisplayName("Spectrum Size"), System.ComponentModel.Category("Spectrum Data")]
        public string SpectraSize
        {
            get
            {
                return m_spectra.DataPoints + " pts";
            }
        }

        [System.ComponentModel.DisplayName("Sample Rate"), System.ComponentModel.Category("Spectrum Data")]
        public string SampleRate
        {
            get
            {
                // Scales the stored rate down by 10⁶ before adding the unit text.
                return (m_spectra.SampleRate / 1000000) + " Mhz";
            }
        }

        [System.ComponentModel.DisplayName("Co-averages"), System.ComponentModel.Category("Spectrum Data")]
        public string CoAverages
        {
            get
            {
                // Zero or negative co-average counts are shown as "*".
                return m_spectra.CoAverages > 0 ? m_spectra.CoAverages.ToString() : "*";
            }
        }
        #endregion

        #region Frequency Search

        [System.ComponentModel.DisplayName("Center"), System.ComponentModel.Category("Frequency Search")]
        public string FrequencySearchLocation
        {
            get
            {
                // Builds a comma-separated list with one value per FreqWindows entry, converted
                // with DataValue.Convert between the kilo and no-prefix scales and shown to two
                // decimals. The comma check means the first entry has no leading separator. A
                // single " kHz" goes at the end, so an empty FreqWindows yields just " kHz".
                string qualityFactor = "";
                foreach (var entry in m_spectra.FreqWindows)
                {
                    if (!String.IsNullOrWhiteSpace(qualityFactor))
                        qualityFactor += ", ";
                    qualityFactor += String.Format("{0:0.##}", DataValue.Convert(entry.FrequencySearchLocation, Prefix.Kilo, Prefix.None));
                }
                qualityFactor += " kHz";
                return qualityFactor;
            }
        }

        [System.ComponentModel.DisplayName("Window"), System.ComponentModel.Category("Frequency Search")]
        public string FrequencySearchWidth
        {
            get
            {
                // Same list-building as FrequencySearchLocation, but over each window's
                // FrequencySearchWidth.
                string qualityFactor = "";
                foreach (var entry in m_spectra.FreqWindows)
                {
                    if (!String.IsNullOrWhiteSpace(qualityFactor))
                        qualityFactor += ", ";
                    qualityFactor += String.Format("{0:0.##}", DataValue.Convert(entry.FrequencySearchWidth, Prefix.Kilo, Prefix.None));
                }
                qualityFactor += " kHz";
                return qualityFactor;
            }
        }

        [System.ComponentModel.DisplayName("Band Pass Filter"), System.ComponentModel.Category("Frequency Search")]
        public string BandPassFilter
        {
            get
            {
                if (m_spectra.BandPassEnabled)
                {
                    return "Enabled";
                }
                else
                {
                    return "Disabled";
                }
            }
        }

        #endregion

        #region Acquisition Date

        [System.ComponentModel.DisplayName("Time"), System.ComponentModel.Category("Acquisition Date")]
        public string Time
        {
            get
            {
                // Short time and date strings follow the current culture's formats.
                return m_spectra.TimeStamp.ToShortTimeString();
            }
        }

        [System.ComponentModel.DisplayName("Date"), System.ComponentModel.Category("Acquisition Date")]
        public string Date
        {
            get
            {
                return m_spectra.TimeStamp.ToShortDateString();
            }
        }

        #endregion

        #region Misc.

        [System.ComponentModel.DisplayName("IR Focus"), System.ComponentModel.Category("Misc.")]
        public string OAPFocus
        {
            get
            {
                // The 0 format rounds to a whole number, so 1234.6 is shown as "1235 pt".
                if (m_spectra.OAPFocusPos != null)
                    return string.Format("{0:0} pt", m_spectra.OAPFocusPos);
                else
                    return "*";
            }
        }

        [System.ComponentModel.DisplayName("Scan Mode "), System.ComponentModel.Category("Measurement")]
        public string ScanMode
        {
            get
            {
                // A null AFMMode shows "*"; otherwise the value's ToString is shown.
                return m_spectra.AFMMode != null ? m_spectra.AFMMode.ToString() : "*";
            }
        }

        #endregion
    }

    /// <summary>
    /// A second property-grid view over IRDocSpectraCommon with a different set of rows (stage Z,
    /// probe power, detector gain, resolution, background). It uses the same wrap-by-reference and
    /// clone-on-copy rules as SpectraPropertyView.
    /// </summary>
    public class MirageSpectraPropertyView : ICloneable
    {
        private IRDocSpectraCommon m_spectra;

        public MirageSpectraPropertyView(IRDocSpectraCommon spectra)
        {
            m_spectra = spectra;
        }

        public MirageSpectraPropertyView(MirageSpectraPropertyView obj)
        {
            Copy(obj);
        }

        public void Copy(MirageSpectraPropertyView obj)
        {
            m_spectra = (IRDocSpectraCommon)obj.m_spectra.Clone();
        }

        public object Clone()
        {
            return new MirageSpectraPropertyView(this);
        }

        #region Spectral Range

        [System.ComponentModel.DisplayName("Start"), System.ComponentModel.Category("Spectral Range")]
        public string Start
        {
            get
            {
                return m_spectra.StartWavenumber + " cm⁻¹";
            }
        }

        [System.ComponentModel.DisplayName("End"), System.ComponentModel.Category("Spectral Range")]
        public string End
        {
            get
            {
                return m_spectra.EndWavenumber + " cm⁻¹";
            }
        }

        #endregion

        #region Acquisition Location

        [System.ComponentModel.DisplayName("X"), System.ComponentModel.Category("Acquisition Location")]
        public string X
        {
            get
            {
                return string.Format("{0:0.###} μm", m_spectra.Location.X);
            }
        }

        [System.ComponentModel.DisplayName("Y"), System.ComponentModel.Category("Acquisition Location")]
        public string Y
        {
            get
            {
                return string.Format("{0:0.###} μm", m_spectra.Location.Y);
            }
        }

        [System.ComponentModel.DisplayName("Z"), System.ComponentModel.Category("Acquisition Location")]
        public string Z
        {
            get
            {
                // Stage Z is rounded to a whole micrometre; null shows "*".
                if (m_spectra.StageZPos != null)
                    return string.Format("{0:0} μm", m_spectra.StageZPos);
                else
                    return "*";
            }
        }
        #endregion


        #region IR Laser Settings

        [System.ComponentModel.DisplayName("IR Power"), System.ComponentModel.Category("IR Laser Settings")]
        public string StartAttenuation
        {
            get
            {
                if (m_spectra.Attenuation != null && m_spectra.Attenuation.Length > 0)
                {
                    return string.Format("{0:0.##}%", m_spectra.Attenuation[0] * 100);
                }
                else
                {
                    return "not available";
                }
            }
        }

        [System.ComponentModel.DisplayName("Pulse Rate"), System.ComponentModel.Category("IR Laser Settings")]
        public string PulseRate
        {
            get
            {
                if (m_spectra.PulseRate != null)
                    return string.Format("{0:0.##} kHz", m_spectra.PulseRate);
                else
                    return "*";
            }
        }

        [System.ComponentModel.DisplayName("Duty Cycle"), System.ComponentModel.Category("IR Laser Settings")]
        public string DutyCycle
        {
            get
            {
                if (m_spectra.DutyCycle != null)
                    return string.Format("{0:0.##} %", m_spectra.DutyCycle);
                else
                    return "*";
            }
        }
        #endregion

        #region Probe Settings

        [System.ComponentModel.DisplayName("Probe Power"), System.ComponentModel.Category("Probe Settings")]
        public string ProbePower
        {
            get
            {
                // Only an exact empty string is replaced by "*". A null ProbePower is not equal to
                // String.Empty, so it is returned as is. DetectorGain and BackgroundFilename
                // follow the same rule.
                if (m_spectra.ProbePower == String.Empty)
                {
                    return "*";
                }
                else
                {
                    return m_spectra.ProbePower;
                }
            }
        }

        [System.ComponentModel.DisplayName("Detector Gain"), System.ComponentModel.Category("Probe Settings")]
        public string DetectorGain
        {
            get
            {
                if (m_spectra.DetectorGain == String.Empty)
                {
                    return "*";
                }
                else
                {
                    return m_spectra.DetectorGain;
                }
            }
        }


        #endregion

        #region Spectrum Data

        [System.ComponentModel.DisplayName("Averages"), System.ComponentModel.Category("Spectrum Data")]
        public string CoAverages
        {
            get
            {
                return m_spectra.CoAverages > 0 ? m_spectra.CoAverages.ToString() : "*";
            }
        }

        [System.ComponentModel.DisplayName("Resolution"), System.ComponentModel.Category("Spectrum Data")]
        public string SpectraResolution
        {
            get
            {
                // Point spacing is |start − end| / (points − 1): 1800 to 800 cm⁻¹ over 501 points
                // gives 1000 / 500 = 2, shown as "2 cm⁻¹/pt". With one data point the divisor is
                // zero.
                var resolution = Math.Abs(m_spectra.StartWavenumber - m_spectra.EndWavenumber) / (m_spectra.DataPoints - 1);
                return resolution + " cm⁻¹/pt";
            }
        }

        [System.ComponentModel.DisplayName("Number of Points"), System.ComponentModel.Category("Spectrum Data")]
        public string SpectraSize
        {
            get
            {
                return m_spectra.DataPoints + " pts";
            }
        }

        [System.ComponentModel.DisplayName("Sample Rate"), System.ComponentModel.Category("Spectrum Data")]
        public string SampleRate
        {
            get
            {
                return (m_spectra.SampleRate / 1000000) + " Mhz";
            }
        }

        [System.ComponentModel.DisplayName("Background Option"), System.ComponentModel.Category("Spectrum Data")]
        public string BackgroundOption
        {
            get
            {
                // Shows the BackgroundOption value through its ToString.
                return m_spectra.BackgroundOption.ToString();
            }
        }

        [System.ComponentModel.DisplayName("Background Filename"), System.ComponentModel.Category("Spectrum Data")]
        public string BackgroundFilename
        {
            get
            {
                if (m_spectra.BackgroundFileName == String.Empty)
                {
                    return "*";
                }
                else
                {
                    return m_spectra.BackgroundFileName;
                }
            }
        }

        #endregion

        #region Acquisition Date

        [System.ComponentModel.DisplayName("Time"), System.ComponentModel.Category("Acquisition Date")]
        public string Time
        {
            get
            {
                return m_spectra.TimeStamp.ToShortTimeString();
            }
        }

        [System.ComponentModel.DisplayName("Date"), System.ComponentModel.Category("Acquisition Date")]
        public string Date
        {
            get
            {
                return m_spectra.TimeStamp.ToShortDateString();
            }
        }

        #endregion
    }
    #endregion
}
