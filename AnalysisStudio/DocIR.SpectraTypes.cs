/*
 * Defines the data types that hold IR spectra for the DocIR document. Two private nested helpers
 * describe a one-dimensional spectrum and its x axis. An abstract common base carries acquisition
 * settings and per-channel zero offsets, and two concrete spectrum kinds build on it: one holds
 * plug-in data chains and maps, the other holds plotted channels. Copying follows one pattern:
 * constructors that take another instance call Copy, and Clone builds a new instance through such
 * a constructor. Zero offsets are resolved first from a frequency window keyed by a tree node,
 * then from fixed fields, then from a list of per-channel zeros matched by data signal.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using NationalInstruments.UI;
using Lorvovia.AXD;
using Lorvovia.Plot;
using Lorvovia.PlugIns;
using Lorvovia.Metric;
using Lorvovia.Data;
using Lorvovia.Config;

using Lorvovia.IRLaserCtrl;

using AnalysisStudio.AFM;
using AnalysisStudio.Document;
using AnalysisStudio.SNOM;
using AnalysisStudio.Document.Calibration;

namespace AnalysisStudio
{
	using DataChannelAXD = AXDDataChannel;
	using DataChannel = Lorvovia.Data.DataChannel;
	using LaserCalibFuncPtr = Func<ILaserStage, double>;
	using LaserPowerFuncPtr = Func<ILaserStage, Tuple<double, double>>;

	/// <summary>
	/// interaction logic Document that creates IR Spectra and Images
	/// </summary>
	public partial class DocIR : DocAXD, NanoIR.INanoIRConsumer, IPointSpectraConsumer, ISNOMConsumer, BroadbandFTIR.IOpusDataConsumer, 
		ISNOMBroadbandConsumer
	{
		/// <summary>
		/// Holds one evenly spaced spectrum: x values are not stored but computed from xstart and
		/// xincr, while y values live in ydata.
		/// </summary>
		private class SpectrumDataItem 
		{
			public string name = string.Empty;
			public string xunits = string.Empty;
			public string channel = string.Empty;
			public string yunits = string.Empty;

			public double xstart = 0.0;
			public double xincr = 0.0;

			/// <summary>
			/// A new SpectrumResolution is built on every call, with null units replaced by an
			/// empty string, so items with the same start, increment and units compare equal
			/// through SpectrumResolution.Equals.
			/// </summary>
			public SpectrumResolution XResolution
			{
				get
				{
					return new SpectrumResolution(xstart, xincr, this.xunits ?? String.Empty);
				}
			}
			
			public double[] ydata = new double[0];

			/// <summary>
			/// A null ydata counts as length zero, so the accessors below stay usable if the array
			/// is set to null after construction.
			/// </summary>
			public int YLength
			{
				get
				{
					if (this.ydata != null)
						return ydata.Length;

					return 0;
				}
			}
			
			public double[] YArray
			{
				get
				{
					return this.ydata ?? new double[0];
				}
			}

			/// <summary>
			/// No bounds check is made, so an index past the y data still yields an extrapolated x;
			/// e.g. xstart 1000, xincr 2, i 5 gives 1010.
			/// </summary>
			public double GetXData(int i)
			{
				return this.xstart + (i * this.xincr);
			}

			/// <summary>
			/// An out-of-range index returns null instead of throwing; GetYString turns that null
			/// into an empty string.
			/// </summary>
			public double? GetYData(int i)
			{
				if (i >= 0 && i < this.YLength)
					return this.ydata[i];

				return null;
			}

			public string GetYString(int i) 
			{
				var value = this.GetYData(i);

				if (value != null) 
					return value.ToString();

				return String.Empty;
			}
		}

		/// <summary>
		/// Describes an x axis by value. Equals and GetHashCode use the same three fields, so
		/// instances can serve as dictionary or set keys.
		/// </summary>
		private class SpectrumResolution : IEquatable<SpectrumResolution>, ICloneable
		{
			public double xstart = 0.0;
			public double xincr = 0.0;
			public string xunits = string.Empty;

			public SpectrumResolution()
			{

			}

			public SpectrumResolution(double xstart, double xincr, string xunits) : this()
			{
				this.xstart		= xstart;
				this.xincr		= xincr;
				this.xunits		= xunits;
			}

			public SpectrumResolution(SpectrumResolution other) : this()
			{
				this.xstart		= other.xstart;
				this.xincr		= other.xincr;
				this.xunits		= other.xunits;
			}

			/// <summary>
			/// Doubles are compared with Double.Equals, so an exact match is required and NaN
			/// matches NaN; units are compared ordinally and case-sensitively.
			/// </summary>
			public bool Equals(SpectrumResolution other) 
			{
				if (other == null)
					return false;

				if (object.ReferenceEquals(this, other))
					return true;

				return	this.xstart.Equals(other.xstart) && 
						this.xincr.Equals(other.xincr) && 
						string.Equals(this.xunits, other.xunits);
			}

			public object Clone() 
			{
				return new SpectrumResolution(this);
			}

			public override bool Equals(object obj)
			{
				return this.Equals(obj as SpectrumResolution);
			}

			/// <summary>
			/// These are the offset basis and prime of the FNV hash, reused here to mix the field
			/// hash codes.
			/// </summary>
			const int BasisHash		= unchecked((int)2166136261);
			const int MultiplyHash	= 16777619;

			/// <summary>
			/// Each field's hash is folded in by multiplying the running value by the prime and
			/// XOR-ing the field hash. Null units are hashed as an empty string, so a null value
			/// does not throw.
			/// </summary>
			public override int GetHashCode()
			{
				return ((unchecked(DocIR.SpectrumResolution.BasisHash * DocIR.SpectrumResolution.MultiplyHash) ^ 
						this.xstart.GetHashCode()) * DocIR.SpectrumResolution.MultiplyHash ^ 
						this.xincr.GetHashCode()) * DocIR.SpectrumResolution.MultiplyHash ^ 
						(this.xunits ?? string.Empty).GetHashCode();
			}
		}

		private enum DerivedWaveformType
		{
			Unknown,
			SnomMagnitude,
			SnomPhase,
			RawSampleMagnitude,
			RawSamplePhase,
			RawReferenceMagnitude,
			RawReferencePhase,
			/// <summary>
			/// Raw has the same underlying value (0) as Unknown, so the two compare equal.
			/// </summary>
			Raw = Unknown,
		}
	}

	/// <summary>
	/// IR Spectra that are common between the rendered ans unrendered spectrum types.
	/// </summary>
	public abstract class IRDocSpectraCommon : ICloneable
	{
		/// <summary>
		/// Label backs the read-only Name property.
		/// </summary>
		public string Label = "";
		public string Name { get { return Label; } }
		public string WvInc1Units { get { return "cm-1"; } }
		/// <summary>
		/// The point spacing is (End - Start) / (DataPoints - 1); e.g. 1000 to 2000 with 501 points
		/// gives 2.0. With 0 or 1 points it returns 0 rather than dividing by zero.
		/// OffsetWavenumber plays no part here.
		/// </summary>
		public double WvIncrement1 { get { return DataPoints > 1 ? (EndWavenumber - StartWavenumber) / (DataPoints - 1) : 0.0; } }
 
		public int DataPoints = 0;
		public int coavgSpectraCount = 1;	//added for SNOM this represents a counter to count the amount of spectra co added
		public int SampleSize = 4096;
		public double SampleRate = 12.5e6;
		public int CoAverages = 1;
		
		public double StartWavenumber = 0.0;
		public double EndWavenumber = 0.0;
		public double OffsetWavenumber = 0.0;

		public Position Location = new Position();
		
		public ConfigFileNanoIR.BackgroundOption BackgroundOption = ConfigFileNanoIR.BackgroundOption.None;
		public string BackgroundID = "";
		public string BackgroundFileName = "";
		
		/// <summary>
		/// Defaults to the construction time; Copy overwrites it with the source's stamp.
		/// </summary>
		public DateTime TimeStamp = DateTime.Now;
		public bool Visible = true; 

		public AFMMode? AFMMode = null;
		
		public double PeakZero = 0.0;
		public double PeakIZero = 0.0;
		public List<SpectrumChannelZero> GenericZero = new List<SpectrumChannelZero>();

		public double[] Attenuation = null;
		public double[] BeamShapeFactor = null;
		public double[] RotaryPolarizerMotorPosition = null;
		public double DigitalGain = 1.0;
		/// <summary>
		/// Returns 1.0 for every wavenumber by default. Copy does not transfer this delegate, nor
		/// coavgSpectraCount, so a copy keeps these defaults.
		/// </summary>
		public Func<double, double> laserDigitalGainScalar = (wn) => 1.0;

		public bool BandPassEnabled = false;
		public bool PowerMaximizerEnabled = false;

		public double? Polarization = null;
		public double? DutyCycle = null;
		public double? PulseRate = null;
		public double? PulseWidth = null;
		public double? OAPFocusPos = null;
		public double? StageZPos = null;

		// New optics info.
		public string ProbePower = "";
		public string DetectorGain = "";

		public List<SpectrumFrequencyWindowData> FreqWindows = new List<SpectrumFrequencyWindowData>();
		/// <summary>
		/// Keyed by TreeNode reference. GetZeroOffset and SetZeroOffset consult it before the
		/// spectrum-wide zero fields.
		/// </summary>
		public Dictionary<TreeNode, SpectrumFrequencyWindowData> FreqWindowDictionary = new Dictionary<TreeNode, SpectrumFrequencyWindowData>();
		
		public abstract object Clone();
		
		public IRDocSpectraCommon()
		{
			
		}
		
		public IRDocSpectraCommon(IRDocSpectraCommon obj)
		{
			this.Copy(obj);
		}
		
		/// <summary>
		/// Arrays, Location, zeros and windows are cloned, so the copy can be edited without
		/// touching the source. TreeNode keys are shared, but each dictionary value is copied
		/// separately from the FreqWindows list, so a window shared between list and dictionary in
		/// the source becomes two objects in the copy.
		/// </summary>
		public void Copy(IRDocSpectraCommon obj)
		{
			this.Label					= obj.Label;

			this.DataPoints				= obj.DataPoints;
			this.SampleSize				= obj.SampleSize;
			this.SampleRate				= obj.SampleRate;
			this.CoAverages				= obj.CoAverages;

			this.StartWavenumber		= obj.StartWavenumber;
			this.EndWavenumber			= obj.EndWavenumber;
			this.OffsetWavenumber		= obj.OffsetWavenumber;

			this.Location				= (Position)obj.Location.Clone();
			
			this.BackgroundID			= obj.BackgroundID;
			this.BackgroundOption		= obj.BackgroundOption;
			this.BackgroundFileName		= obj.BackgroundFileName;
			
			this.TimeStamp				= obj.TimeStamp;
			this.Visible				= obj.Visible;

			this.AFMMode				= obj.AFMMode;
			
			this.PeakZero				= obj.PeakZero;
			this.PeakIZero				= obj.PeakIZero;
			this.GenericZero			= obj.GenericZero.ConvertAll(z => (SpectrumChannelZero)z.Clone());

			this.Attenuation			= obj.Attenuation == null ? null : (double[])obj.Attenuation.Clone();
			this.BeamShapeFactor		= obj.BeamShapeFactor == null ? null : (double[])obj.BeamShapeFactor.Clone();
			this.RotaryPolarizerMotorPosition	= 
										  obj.RotaryPolarizerMotorPosition == null ? null : (double[])obj.RotaryPolarizerMotorPosition.Clone();

			this.DigitalGain			= obj.DigitalGain;
			this.BandPassEnabled		= obj.BandPassEnabled;
			this.PowerMaximizerEnabled	= obj.PowerMaximizerEnabled;

			this.Polarization			= obj.Polarization;
			this.DutyCycle				= obj.DutyCycle;
			this.PulseRate				= obj.PulseRate;
			this.PulseWidth				= obj.PulseWidth;
			this.OAPFocusPos			= obj.OAPFocusPos;
			this.StageZPos				= obj.StageZPos;

			this.ProbePower				= obj.ProbePower;
			this.DetectorGain			= obj.DetectorGain;

			this.FreqWindows			= obj.FreqWindows.ConvertAll(w => (SpectrumFrequencyWindowData)w.Clone());
			this.FreqWindowDictionary	= new Dictionary<TreeNode, SpectrumFrequencyWindowData>();
			foreach (var kvp in obj.FreqWindowDictionary)
			{
				this.FreqWindowDictionary.Add(kvp.Key, new SpectrumFrequencyWindowData(kvp.Value));
			}
		}

		/// <summary>
		/// Returns one value per data point. Each index is mapped to a wavenumber, the reciprocal
		/// of bg.Scale there is taken, and the result is converted through RawToUnits. A null
		/// background yields an array of zeros of length DataPoints.
		/// </summary>
		public double[] BackgroundToArray(IRBackground bg)
		{
			double[] rval = new double[this.DataPoints];
			
			if (bg != null)
			{
				for (int i = 0; i < rval.Length; i++)
				{
					rval[i] = bg.RawToUnits(1/bg.Scale(this.IndexToWavenum(i)));
				} // END: for each index value
			}

			return rval;
		}

		/// <summary>
		/// Computes start minus offset plus index times the step, rounded to 6 decimals. E.g. start
		/// 1000, end 2000, offset 5, 501 points, index 10 gives 1000 - 5 + 10 * 2 = 1015.
		/// </summary>
		public double IndexToWavenum(int iIndex)  
		{
			double sWN	= this.StartWavenumber;
			double eWN	= this.EndWavenumber;
			double oWN	= this.OffsetWavenumber;
			int points	= this.DataPoints;

			return Math.Round(sWN - oWN + iIndex*(eWN-sWN)/(points - 1), 6);
		}

		/// <summary>
		/// Channel names are matched exactly and case-sensitively. Window-specific names are looked
		/// up in the node's window only when the node is a key in FreqWindowDictionary.
		/// </summary>
		public double GetZeroOffset(string channel, TreeNode node)
		{
			if(this.FreqWindowDictionary.ContainsKey(node))
			{
				SpectrumFrequencyWindowData wnData = this.FreqWindowDictionary[node];
				switch(channel)
				{
						case "ringfreqamplitude":
							return wnData.AmpZero;
						case "rms":
							return wnData.RMSZero;
						case "ringfreqrms": 
							return wnData.FreqRMSZero;
							default: 
							break;
					}
			}

			// Reached when the node has no window or the channel is not a window channel. Two
			// names map to fixed fields, others are searched in GenericZero, and if nothing
			// matches the offset is 0.0.
			switch (channel)
			{
				case "ringpeaktopeak":
					return this.PeakZero;
				case "peakofintegral":
					return this.PeakIZero;
				default:
					// An ordinal comparison against the signal of the resolved channel, even
					// though the DataSignal setter resolves names case-insensitively.
					SpectrumChannelZero zero = this.GenericZero.Find(z => channel == z.DataSignal);
					if (zero != null)
						return zero.Zero;
					break;
			}

			return 0.0;
		}

		/// <summary>
		/// Follows the same lookup order as GetZeroOffset. An unknown channel throws instead of
		/// being added, so a GenericZero entry must already exist before its zero can be set.
		/// </summary>
		public void SetZeroOffset(string channel, double zero, TreeNode node)
		{
			if(this.FreqWindowDictionary.ContainsKey(node))
			{
				SpectrumFrequencyWindowData wnData = this.FreqWindowDictionary[node];
				switch(channel)
				{
						case "ringfreqamplitude":
							wnData.AmpZero = zero;
							return;
						case "rms": 
							wnData.RMSZero = zero;
							return;
						case "ringfreqrms": 
							wnData.FreqRMSZero = zero;
							return;
						default:
							break;
				}
			}
			
			switch (channel)
			{
				case "ringpeaktopeak":
					this.PeakZero = zero;
					return;
				case "peakofintegral":
					this.PeakIZero = zero;
					return;
				default:
					SpectrumChannelZero dZero = this.GenericZero.Find(z => channel == z.DataSignal);
					if (dZero != null)
					{
						dZero.Zero = zero;
						return;
					}
					break;
			}

			throw new Exception(string.Format("Channel, '{0}' was not found among the known zero-offset values.", channel));
		}
	}

	/// <summary>
	/// Represents a single zero offset value for a specific spectra channel.
	/// </summary>
	public class SpectrumChannelZero : ICloneable
	{
		/// <summary>
		/// Zero is serialized; accumZero is excluded from XML.
		/// </summary>
		public double Zero = 0.0;

		[System.Xml.Serialization.XmlIgnore]
		public double accumZero = 0.0;

		DataChannel dataChannel = DataChannel.DisabledChannel;

		/// <summary>
		/// DataSignal is the serialized form of the channel. Setting it looks the name up
		/// case-insensitively in the channel configuration and assigns DataChannel, which also
		/// refreshes Channel.
		/// </summary>
		public string DataSignal
		{
			get { return this.DataChannel.DataSignal; }
			set { this.DataChannel = ConfigFileDataChannels.Config.GetChannel(value, StringComparison.InvariantCultureIgnoreCase); } 
		}

		[System.Xml.Serialization.XmlIgnore]
		public DataChannel DataChannel
		{
			get { return this.dataChannel; }
			// Keeps Channel in step with the data channel: null when the channel is disabled,
			// otherwise a new object from CreateChannel.
			set 
			{
				this.dataChannel	= value;
				this.Channel		= this.dataChannel.IsDisabled ? null : this.dataChannel.CreateChannel();
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public object Channel { get; private set; }

		public SpectrumChannelZero()
		{

		}

		public SpectrumChannelZero(DataChannel dataChannel) : this()
		{
			this.DataChannel		= dataChannel;
		}

		public SpectrumChannelZero(string dataSignal)
		{
			this.DataSignal			= dataSignal;
		}

		/// <summary>
		/// Assigns the field directly, bypassing the DataChannel setter, so Channel stays unset
		/// here.
		/// </summary>
		public SpectrumChannelZero(DataChannel dataChannel, double zero)
		{
			this.dataChannel		= dataChannel;
			this.Zero				= zero;
		}

		public SpectrumChannelZero(SpectrumChannelZero obj)
		{
			this.Copy(obj);
		}

		/// <summary>
		/// Goes through the DataSignal setter, so the copy resolves its channel again from
		/// configuration by name and gets a fresh Channel object. accumZero is not copied.
		/// </summary>
		public void Copy(SpectrumChannelZero obj)
		{
			this.Zero				= obj.Zero;
			this.DataSignal			= obj.DataSignal;
		}

		public object Clone()
		{
			return new SpectrumChannelZero(this);
		}
	}

	/// <summary>
	/// Describes various windows over the spectral flattening scan which are useful to apply for AFM / controller channels like Resonant Frequency
	/// which are reliant on calculated frequency. This lets us specify what portion of the spectrum we will search for the "Resonant Frequency" calculation
	/// based on the values of peak location (FrequencySearchLocation) and the width to search around that location (FrequencySearchWidth).
	/// </summary>
	public class SpectrumFrequencyWindowData : ICloneable
	{
		public double AmpZero = 0.0;
		public double RMSZero = 0.0;
		public double FreqRMSZero = 0.0;
		
		public double FrequencySearchLocation = 0.0;
		public double FrequencySearchWidth = 0.0;

		[System.Xml.Serialization.XmlIgnore]
		public double accumAmpZero = 0.0;
		[System.Xml.Serialization.XmlIgnore]
		public double accumRMSZero = 0.0;
		[System.Xml.Serialization.XmlIgnore]
		public double accumFreqRMSZero = 0.0;

		public SpectrumFrequencyWindowData() {}

		public SpectrumFrequencyWindowData(double frequencySearchLocation, double frequencySearchWidth) : this() 
		{
			this.FrequencySearchLocation = frequencySearchLocation;
			this.FrequencySearchWidth = frequencySearchWidth;
		}

		public SpectrumFrequencyWindowData(SpectrumFrequencyWindowData obj) : this()
		{
			Copy(obj);
		}
		
		/// <summary>
		/// Also copies the accumulator fields, even though they are not serialized, so a clone
		/// carries any running sums with it.
		/// </summary>
		void Copy(SpectrumFrequencyWindowData obj)
		{
			this.AmpZero = obj.AmpZero;
			this.RMSZero = obj.RMSZero;
			this.FreqRMSZero = obj.FreqRMSZero;
			
			this.FrequencySearchLocation = obj.FrequencySearchLocation;
			this.FrequencySearchWidth = obj.FrequencySearchWidth;

			this.accumAmpZero = obj.accumAmpZero;
			this.accumRMSZero = obj.accumRMSZero;
			this.accumFreqRMSZero = obj.accumFreqRMSZero;
		}
		
		public object Clone()
		{
			return new SpectrumFrequencyWindowData(this);
		}

		public override string ToString()
		{
			return string.Format("@{0} Hz; {1} Hz wide", FrequencySearchLocation, FrequencySearchWidth);
		}

	}
	
	/// <summary>
	/// IR Spectra representing data that is not associated with a map.
	/// </summary>
	public class IRDocSpectra : IRDocSpectraCommon
	{
		public AXDCollection<PlugInDataChain> Channels = new AXDCollection<PlugInDataChain>();

		public MapData DeflectionMap = null;
		public MapData FFTMap = null;

		/// <summary>
		/// A new spectrum starts out marked dirty.
		/// </summary>
		public bool Dirty = true;

		public IRDocSpectra()
		{
			
		}

		public IRDocSpectra(IRDocSpectra obj)
		{
			this.Copy(obj);
		}

		/// <summary>
		/// Runs the common copy first, then clones both maps when present and builds a new Channels
		/// collection from the source's.
		/// </summary>
		public void Copy(IRDocSpectra obj)
		{
			base.Copy(obj);

			this.Dirty					= obj.Dirty;

			this.DeflectionMap			= obj.DeflectionMap == null ? null : (MapData)obj.DeflectionMap.Clone();
			this.FFTMap					= obj.FFTMap == null ? null : (MapData)obj.FFTMap.Clone();

			this.Channels				= new AXDCollection<PlugInDataChain>(obj.Channels);
		}

		public override object Clone()
		{
			return new IRDocSpectra(this);
		}
	}

	/// <summary>
	/// IR Spectra that are considered 'rendered' meaning they have been shown on a plot.
	/// </summary>
	public class IRDocRenderedSpectra : IRDocSpectraCommon
	{
		public List<IRDocRenderedSpectraChannel> Channels = new List<IRDocRenderedSpectraChannel>();
		
		public IRDocRenderedSpectra()
		{
		}

		/// <summary>
		/// The base constructor already copies the common fields; Copy then repeats that copy and
		/// sets Channels.
		/// </summary>
		public IRDocRenderedSpectra(IRDocSpectraCommon obj) : base(obj)
		{
			this.Copy(obj);
		}

		public IRDocRenderedSpectra(IRDocRenderedSpectra obj)
		{
			this.Copy(obj);
		}

		/// <summary>
		/// Hides the base Copy and accepts any common spectrum. A rendered source yields a new list
		/// holding the same channel objects, so channels are shared rather than cloned. Any other
		/// source leaves this spectrum with no channels.
		/// </summary>
		public new void Copy(IRDocSpectraCommon obj)
		{
			base.Copy(obj);

			var objRendered = obj as IRDocRenderedSpectra;
			if(objRendered != null)
				this.Channels = new List<IRDocRenderedSpectraChannel>(objRendered.Channels);
			else
				this.Channels.Clear();
		}

		public override object Clone()
		{
			return new IRDocRenderedSpectra(this);
		}
	}

	/// <summary>
	/// A single channel within a rendered IR spectrum.
	/// </summary>
	public class IRDocRenderedSpectraChannel : ICloneable
	{
		/// <summary>
		/// Plot, label, visibility and window describe how this channel is drawn.
		/// </summary>
		public WaveformPlot Plot = null;
		public string Label = string.Empty;
		public bool Visible = true;

		public SpectrumFrequencyWindowData FreqWindow = null;

		/// <summary>
		/// The associate data channel if the plotted data maps to one.
		/// </summary>
		public DataChannel Channel = null;

		public IRDocRenderedSpectraChannel(IRDocRenderedSpectraChannel obj)
		{
			this.Copy(obj);
		}

		public IRDocRenderedSpectraChannel(WaveformPlot plot, string label, bool visible, SpectrumFrequencyWindowData freqWindow = null)
		{
			this.Plot = plot;
			this.Label = label;
			this.Visible = visible;
			this.FreqWindow = freqWindow;
		}

		public void Copy(IRDocRenderedSpectraChannel obj)
		{
			// Plot and window are cloned, but Channel is not copied, so it keeps its null default
			// in the copy.
			this.Plot = obj.Plot == null ? null : (WaveformPlot)obj.Plot.Clone();
			this.Label = obj.Label;
			this.Visible = obj.Visible;

			this.FreqWindow = obj.FreqWindow == null ? null : (SpectrumFrequencyWindowData)obj.FreqWindow.Clone();
		}

		public virtual object Clone()
		{
			return new IRDocRenderedSpectraChannel(this);
		}
	}

	/// <summary>
	/// A rendered channel that also records which SNOM-derived quantity is plotted and the data
	/// signal it was derived from.
	/// </summary>
	public class SNOMDocSpectraChannel : IRDocRenderedSpectraChannel, ICloneable
	{
		public SNOMSpectraWaveform.DerivedType PlotType;
		public string SourceDataSignal;

		/// <summary>
		/// The base constructor already copied the common fields. For a SNOM source, Copy repeats
		/// them and adds PlotType and SourceDataSignal; for any other source, only the base Copy
		/// runs and the SNOM fields stay at their defaults.
		/// </summary>
		public SNOMDocSpectraChannel(IRDocRenderedSpectraChannel obj) : base(obj)
		{
			var snomObj = obj as SNOMDocSpectraChannel;
			if (snomObj != null)
				this.Copy(snomObj);
			else
				this.Copy(obj);
		}

		public SNOMDocSpectraChannel(WaveformPlot plot, string label, bool visible, SpectrumFrequencyWindowData freqWindow = null) 
			: base(plot, label, visible, freqWindow)
		{

		}

		public void Copy(SNOMDocSpectraChannel obj)
		{
			base.Copy(obj);

			PlotType = obj.PlotType;
			SourceDataSignal = obj.SourceDataSignal;
		}

		/// <summary>
		/// Overrides the virtual base Clone, so cloning through a base reference keeps the SNOM
		/// type and fields.
		/// </summary>
		public override object Clone()
		{
			return new SNOMDocSpectraChannel(this);
		}
	}
}
