/*
 * Describes a spectral scan as an ordered list of wavenumber segments, each with a start, an end
 * that may lie below the start, and a power, sampled on a grid PointResolution apart. The scan's
 * overall Start and End come from the first segment's direction and the extremes of all segments.
 * NumPoints, GetWavenumbers, GetWavenumberByIndex and GetContiguousSegments all build on them.
 * Copy and the copy constructors rebuild the segment lists from new segment objects. The broadband
 * variant keeps a second list of SegmentBroadband objects beside the inherited one. Each of those
 * segments lays its own positions across its range from a step width and an overlap, and
 * recomputes them when any of these changes.
 */
using Lorvovia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Serialization;
using Logger = Lorvovia.Logger.Logger;

namespace AnalysisStudio.NanoIR
{
	[XmlInclude(typeof(SpectraSweepConfig))]
	public class SpectraConfiguration : ICloneable
	{
		/// <summary>
		/// Grid spacing; Increment, NumPoints, GetWavenumbers, GetWavenumberByIndex and SegmentSize
		/// all step by or divide by it, e.g. 1000 to 2800 at 100 gives 19 points.
		/// </summary>
		public double PointResolution = 100;
		public bool? PreferSizePrimacy;
		public int Oversample;
		public double? Polarization;
		public double? PulseRate;
		public bool? DutyCyclePrimacy;
		public double? DutyCycle;
		public double? PulseWidth;
		/// <summary>
		/// Order matters: the first segment sets the scan direction, and where segments overlap the
		/// earlier one wins in GetSegment, Power and GetPowerByIndex.
		/// </summary>
		public List<Segment> Segments = new List<Segment>();
		public bool useSpectraCoaveraging;
		public int spectraCount = 1;
		/// <summary>
		/// One range with its power; Start may exceed End for a descending range, so range tests go
		/// through Min and Max.
		/// </summary>
		public class Segment : ICloneable
		{
			public virtual double Start { get; set; } = 1000;
			public virtual double End { get; set; } = 2800;
			public double Power { get; set; } = 0.2;

			public Segment()
			{
			}

			public Segment(double start, double end, double power)
			{
				this.Start = start;
				this.End = end;
				this.Power = power;
			}

			public Segment(Segment obj)
			{
				Copy(obj);
			}

			public double Min
			{
				get { return Math.Min(this.Start, this.End); }
			}

			public double Max
			{
				get { return Math.Max(this.Start, this.End); }
			}

			public double Mean
			{
				get { return 0.5 * (this.Start + this.End); }
			}

			/// <summary>
			/// Inclusive at both ends and independent of direction, so 1500 lies in both 1000–1500
			/// and 1500–2000.
			/// </summary>
			public bool Contains(double value)
			{
				return Min <= value && Max >= value;
			}

			/// <summary>
			/// Produces "start - end, power"; both bounds go through one DataValue's FriendlyString
			/// and the power through a second DataValue.
			/// </summary>
			public override string ToString()
			{
				var count = new Lorvovia.Metric.DataValue("1000 cm-1", 0, 100000);
				StringBuilder b = new StringBuilder();
				count.Value = Lorvovia.Metric.DataValue.Convert(this.Start, Lorvovia.Metric.Prefix.None, Lorvovia.Metric.Prefix.Tera);
				b.Append(count.FriendlyString);
				count.Value = Lorvovia.Metric.DataValue.Convert(this.End, Lorvovia.Metric.Prefix.None, Lorvovia.Metric.Prefix.Tera);
				b.Append(" - ");
				b.Append(count.FriendlyString);
				count = new Lorvovia.Metric.DataValue("100 %", 0, 100);
				count.Value = Lorvovia.Metric.DataValue.Convert(this.Power, Lorvovia.Metric.Prefix.None, Lorvovia.Metric.Prefix.Pico);
				b.Append(", ");
				b.Append(count.FriendlyString);
				return b.ToString();
			}

			/// <summary>
			/// Assigns through the virtual Start and End setters, so a subclass's validation and
			/// side effects run for each copied bound.
			/// </summary>
			public virtual void Copy(Segment obj)
			{
				Start = obj.Start;
				End = obj.End;
				Power = obj.Power;
			}

			public virtual object Clone()
			{
				return new Segment(this);
			}
		}

		/// <summary>
		/// Holds a run of grid points covered by no segment, as produced by GetContiguousSegments;
		/// its power is zero.
		/// </summary>
		public class NullSegment : Segment
		{
			public NullSegment()
			{
				Power = 0;
			}

			public override string ToString()
			{
				var count = new Lorvovia.Metric.DataValue("1000 cm-1", 0, 100000);
				count.Value = Lorvovia.Metric.DataValue.Convert(this.Start, Lorvovia.Metric.Prefix.None, Lorvovia.Metric.Prefix.Tera);
				string b = count.FriendlyString;
				count.Value = Lorvovia.Metric.DataValue.Convert(this.End, Lorvovia.Metric.Prefix.None, Lorvovia.Metric.Prefix.Tera);
				b = b + " - " + count.FriendlyString + ", " + "Null Segment";
				return b;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SpectraConfiguration()
		{

		}

		public SpectraConfiguration(SpectraConfiguration obj)
		{
			Copy(obj);
		}

		/// <summary>
		/// Enumerable Min and Max throw InvalidOperationException on an empty Segments list; Start
		/// and End check for that first.
		/// </summary>
		public double Min
		{
			get { return this.Segments.Min(v => v.Min); }
		}

		public double Max
		{
			get { return this.Segments.Max(v => v.Max); }
		}

		/// <summary>
		/// With several segments, an ascending first segment makes Start the overall minimum and a
		/// descending one the maximum; e.g. 1500–1000 and 2000–1600 give Start 2000 and End 1000.
		/// An empty list gives 0.
		/// </summary>
		public double Start
		{
			get
			{
				if (Segments.Count <= 0) return 0;
				if (IsMulti)
				{
					return Segments.First().End > Segments.First().Start ? this.Min : this.Max;
				}
				else
				{
					return Segments.First().Start;
				}
			}
		}

		public double End
		{
			get
			{
				if (Segments.Count <= 0) return 0;
				if (IsMulti)
				{
					return Segments.First().End > Segments.First().Start ? this.Max : this.Min;
				}
				else
				{
					return Segments.Last().End;
				}
			}
		}

		/// <summary>
		/// Positive for ascending scans and negative for descending ones, so stepping always moves
		/// from Start toward End.
		/// </summary>
		public double Increment
		{
			get { return (End >= Start ? 1 : -1) * PointResolution; }
		}

		/// <summary>
		/// Throws on an empty Segments list; Power falls back to it outside all segments.
		/// </summary>
		public double StartPower
		{
			get { return this.Segments[0].Power; }
		}

		/// <summary>
		/// Calculates the number of points in the spectral range.
		/// </summary>
		public int NumPoints
		{
			get
			{
				// Rounding the span to four decimals keeps float noise from flooring away a point;
				// e.g. 1000 to 2800 at 100 gives 18 + 1 = 19. A zero PointResolution gives an
				// infinite or NaN quotient, which Convert.ToInt32 rejects.
				return Convert.ToInt32(Math.Floor(Math.Abs(Math.Round(this.End - this.Start, 4) / this.Increment))) + 1;
			}
		}

		public int Size
		{
			get { return  this.NumPoints; }
		}

		public bool IsMulti
		{
			get { return Segments.Count > 1; }
		}

		public SpectraConfiguration Duplicate()
		{
			return this.Clone() as SpectraConfiguration;
		}

		/// <summary>
		/// Rounds span over resolution to the nearest integer and adds one, e.g. 1000–1550 at 100
		/// gives 1 + floor(6.0) = 7; a null seg throws inside the try and yields 1.
		/// </summary>
		public int SegmentSize(Segment seg)
		{
			int size = 1;
			try
			{
				double dif = Math.Abs(seg.End - seg.Start);
				double percision = Math.Abs(PointResolution);
				size = 1 + (int)Math.Floor(0.5 + dif / percision);
			}
			catch { }
			return size;
		}

		public virtual void SingleSegment(double start, double end, double power)
		{
			this.Segments = new List<Segment>(new Segment[] { new Segment(start, end, power) });
		}
		
		/// <summary>
		/// Splits the spectral range into contiguous segments. Gaps between segments are returned as null segments.
		/// </summary>
		public IEnumerable<Segment> GetContiguousSegments()
		{
			// Groups consecutive grid points by the segment GetSegment assigns them, each run
			// becoming a new Segment with that power, and gathers uncovered points into a
			// NullSegment; e.g. 1000–1200 and 1500–1600 at 100 yield 1000–1200, null 1300–1400,
			// 1500–1600.
			Segment currentSegment = null;
			// Reset to null after a gap, so the next covered point always starts a new run.
			Segment lastSegment = null;
			foreach(var val in GetWavenumbers())
			{
				var seg = GetSegment(val);
				if(seg == null)
				{
					if(currentSegment is NullSegment)
					{
						currentSegment.End = val;
					}
					else
					{
						if(currentSegment != null)																yield return currentSegment;
						currentSegment = new NullSegment() { Start = val, End = val };
					}
					lastSegment = null;
					continue;
				}

				if(currentSegment == null)
				{
					lastSegment = seg;
					currentSegment = new Segment(val, val, seg.Power);
				}
				if(lastSegment == seg)
				{
					currentSegment.End = val;
				}
				else
				{
					yield return currentSegment;
					lastSegment = seg;
					currentSegment = new Segment(val, val, seg.Power);
				}
			}
			// Emits the last open run, which is null if the grid yielded nothing.
			yield return currentSegment;
		}

		/// <summary>
		/// Gets the laser power in percent according to the tanslation segment assoicate with the wavenumber
		/// </summary>
		public double Power(double wavenumber)
		{
			// Outside all segments this falls back to the first segment's power, whereas
			// GetPowerByIndex returns 0.
			foreach (Segment segment in Segments)
			{
				if (segment.Contains(wavenumber))
					return segment.Power;
			}

			return this.StartPower;
		}

		public double GetPowerByIndex(int index)
		{
			double v = this.GetWavenumberByIndex(index);

			foreach (Segment segment in this.Segments)
			{
				double min = Math.Min(segment.Start, segment.End);
				double max = Math.Max(segment.Start, segment.End);
				if (min <= v && v <= max)
				{
					return segment.Power;
				}
			}
			return 0;
		}

		public double GetWavenumberByIndex(int index)
		{
			// Computed directly from the index; e.g. Start 2800, End 1000, resolution 100, index 3
			// gives 2500. The index is not checked against NumPoints.
			int sign = this.End >= this.Start ? 1 : -1;
			return Start + sign * index * this.PointResolution;
		}

		public IEnumerable<double> GetWavenumbers()
		{
			// Each value is the previous plus Increment; with no segments and a positive
			// PointResolution this yields just 0.
			double wn = Start;
			double incr = Increment;
			double end = End;
			while (incr > 0 ? wn <= end : wn >= end)
			{
				yield return wn;
				wn += incr;
			}
		}

		public bool IsWavenumberIncluded(double wavenumber)
		{
			return this.Contains(wavenumber);
		}

		public bool Contains(double wn)
		{
			return Segments.Where(x => x.Contains(wn)).Count() > 0;
		}

		/// <summary>
		/// Returns the first matching segment in list order, or null for a gap;
		/// GetContiguousSegments compares the result by reference.
		/// </summary>
		Segment GetSegment(double wn)
		{
			var v = Segments.Where(x => x.Contains(wn));
			if(v.Count() > 0)
			{
				return v.First();
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Field values are copied and Segments is rebuilt as new plain Segment objects, so a
		/// subclass segment in src loses its extra fields here.
		/// </summary>
		public virtual void Copy(SpectraConfiguration src)
		{
			// Analysis Data
			
			this.PreferSizePrimacy = src.PreferSizePrimacy;
			this.PointResolution	= src.PointResolution;

			// Setup Data
			this.Oversample			= src.Oversample;
			this.Polarization		= src.Polarization;

			// Laser Setup Data
			this.PulseRate = src.PulseRate;
			this.DutyCyclePrimacy = src.DutyCyclePrimacy;
			this.DutyCycle = src.DutyCycle;
			this.PulseWidth = src.PulseWidth;
			
			//Spectra Preferences
			this.Segments = src.Segments.Select(seg => new Segment(seg)).ToList();

			this.spectraCount = src.spectraCount;
			this.useSpectraCoaveraging = src.useSpectraCoaveraging;
		}

		public virtual object Clone()
		{
			return new SpectraConfiguration(this);
		}
	}

	/// <summary>
	/// Base settings plus sweepRate and timeConstant.
	/// </summary>
	public class SpectraSweepConfig : SpectraConfiguration
	{
		public double sweepRate;
		public double timeConstant;

	}


	public class SpectraConfigurationBroadband : SpectraConfiguration
	{
		/// <summary>
		/// Hides the inherited Segments field; inherited members such as Start, End, Power and
		/// GetWavenumbers still read the base list.
		/// </summary>
		public List<SegmentBroadband> Segments = new List<SegmentBroadband>();

		public SpectraConfigurationBroadband()
		{

		}

		/// <summary>
		/// Copy builds one SegmentBroadband per source segment, then each gets the same step and
		/// overlap, each assignment recalculating; since StepWidth is set first, an overlap at or
		/// above it throws on the Overlap assignment.
		/// </summary>
		public SpectraConfigurationBroadband(SpectraConfiguration obj, double? stepWidth = null, double? overlap = null)
		{
			this.Copy(obj);
			foreach(var segment in this.Segments)
			{
				segment.StepWidth = stepWidth;
				segment.Overlap = overlap;
			}
		}

		public SpectraConfigurationBroadband(SpectraConfigurationBroadband obj)
		{
			Copy(obj);
		}

		public new SpectraConfigurationBroadband Duplicate()
		{
			return this.Clone() as SpectraConfigurationBroadband;
		}

		public virtual void SingleSegment(double start, double end, double power, double? stepWidth, double? overlap)
		{
			this.Segments = new List<SegmentBroadband>(new[] { new SegmentBroadband(start, end, power, stepWidth, overlap) });
			// The inherited list holds the same SegmentBroadband objects, so both views describe
			// one segment set.
			base.Segments = new List<Segment>(this.Segments);
		}
		
		/// <summary>
		/// base.Copy fills the inherited list with plain Segments; this list uses
		/// SegmentBroadband(Segment), which clears step width, overlap and wavenumbers.
		/// </summary>
		public override void Copy(SpectraConfiguration src)
		{
			base.Copy(src);
			this.Segments = src.Segments.Select(seg => new SegmentBroadband(seg)).ToList();
		}
		
		/// <summary>
		/// With src typed as the broadband class, src.Segments is its SegmentBroadband list, so
		/// each copy keeps step width, overlap and wavenumbers.
		/// </summary>
		public void Copy(SpectraConfigurationBroadband src)
		{
			base.Copy(src);
			this.Segments = src.Segments.Select(seg => new SegmentBroadband(seg)).ToList();
		}

		public override object Clone()
		{
			return new SpectraConfigurationBroadband(this);
		}






		/// <summary>
		/// Sampled at positions from Start to End spaced no wider than StepWidth minus Overlap;
		/// setters reject invalid values by throwing and recalculate positions.
		/// </summary>
		public class SegmentBroadband : SpectraConfiguration.Segment
		{
			private double? m_step;
			private double? m_overlap;
			private double[] m_wavenumbers;
			/// <summary>
			/// False until a value constructor or Copy finishes; while false CalculateWavenumbers
			/// does nothing, so setters running during construction skip calculation.
			/// </summary>
			private bool m_initialized;

			public override double Start
			{
				get { return base.Start; }
				set
				{
					if (value <= 0)
					{
						throw new Exception("Start of spectral range must be positive");
					}
					else
					{
						base.Start = value;
						Logger.Instance.LogInfo(string.Format("Setting Start value in BroadbandSegment to {0} and recalculating wavenumbers", value));
						this.CalculateWavenumbers();
					}
				}
			}

			public override double End
			{
				get { return base.End; }
				set
				{
					if (value <= 0)
					{
						throw new Exception("End of spectral range must be positive");
					}
					else
					{
						base.End = value;
						Logger.Instance.LogInfo(string.Format("Setting End value in BroadbandSegment to {0} and recalculating wavenumbers", value));
						this.CalculateWavenumbers();
					}
				}
			}
			public double? StepWidth
			{
				get { return m_step; }
				set
				{
					// Null compares false and is accepted; the value is stored before
					// recalculation, so if that throws the new step stays set.
					if (value <= 0)
					{
						throw new Exception("Spectral range step has to be positive");
					}
					else
					{
						m_step = value;
						Logger.Instance.LogInfo(string.Format("Setting StepWidth value in BroadbandSegment to {0} and recalculating wavenumbers", value));
						this.CalculateWavenumbers();
					}
				}
			}
			public double? Overlap
			{
				get { return m_overlap; }
				set
				{
					if (value < 0)
					{
						throw new Exception("Spectral Step Overlap cannot be negative");
					}
					else
					{
						m_overlap = value;
						Logger.Instance.LogInfo(string.Format("Setting Overlap value in BroadbandSegment to {0} and recalculating wavenumbers", value));
						this.CalculateWavenumbers();
					}
				}
			}
			public double[] Wavenumbers
			{
				get
				{
					// Before initialization CalculateWavenumbers sets nothing, so this returns
					// null.
					if (m_wavenumbers == null) { CalculateWavenumbers(); }
					return m_wavenumbers;
				}
				set
				{
					// Null clears the positions so the next read recalculates them; an empty array
					// throws.
					if (value != null && value.Count() == 0)
					{
						throw new Exception("Spectral Wavenumbers must contain at least one wavenumber");
					}
					else
					{
						this.m_wavenumbers = value;
						if (value == null) 
						{
							Logger.Instance.LogInfo("Nullifying Wavenumbers in BroadbandSegment");
						}
						else 
						{
							Logger.Instance.LogInfo(string.Format("Setting Wavenumbers in BroadbandSegment to [{0}]", string.Join(",", value)));
						}
					}
				}
			}
			public void CalculateWavenumbers()
			{
				if(!m_initialized) { return; }
				if (this.Overlap != null && this.StepWidth != null)
				{
					// Checked only when both are set; a null overlap counts as zero below.
					if (this.Overlap >= this.StepWidth)
					{
						throw new Exception("Failed to calculate Spectral Steps: \nSpectral overlap must be smaller than spectral step.");
					}
				}

				Logger.Instance.LogInfo("Calculating Wavenumbers for Broadband Segment: \n" + string.Format("Start {0}, End {1}, Step {2}, Overlap {3}",this.Start, this.End, this.StepWidth, this.Overlap));
				var sign		= Math.Sign(this.End - Start);
				var range		= Math.Abs(this.End - Start);

				// No step width, or one at least as wide as the range, gives one midpoint, e.g.
				// 1000–1500 with step 600 gives 1250; a zero-length range always lands here.
				if (this.StepWidth == null || Math.Abs((double)this.StepWidth) >= Math.Abs(range))
				{
					var sb = new StringBuilder();

					if (this.StepWidth == null)
					{
						sb.Append("StepWidth is undefined");
					}
					else if (Math.Abs((double)this.StepWidth) >= Math.Abs(range))
					{
						sb.Append("StepWidth is larger than the range");
					}

					var val = Start + sign*range/2;
					sb.Append(string.Format(", Setting a single wavenumber in the middle of the range at {0}", val));
					Logger.Instance.LogInfo(sb.ToString());
					this.m_wavenumbers = new[] { val };
					return;
				}

				//now we know that neither stepwidth or range is zero (or possibly negative)
				List<double> wavenumbers	= new List<double>();
				double step					= (double)StepWidth;

				if (this.Overlap == null)
				{
					Logger.Instance.LogInfo("Overlap undefined, setting to 0");
				}

				double overlap				= this.Overlap ?? 0;

				double effectiveStepWithoutOverlap	= Math.Abs(step - overlap);
				// Fewest equal steps not wider than step minus overlap, then the step shrinks to
				// divide the range exactly; e.g. 1000–1500, step 200, overlap 50: ceil(500/150) =
				// 4 steps of 125, positions 1000 to 1500, final overlap 75.
				int numSteps						= (int)Math.Ceiling(range / effectiveStepWithoutOverlap);
				double effectiveSignedStep				= sign*(range / numSteps);

				double effectiveAbsOverlap = step - Math.Abs(effectiveSignedStep);
				Logger.Instance.LogInfo(string.Format("Calculating {0} steps of width {1} to fit in the segment. Final overlap is {2}",
					numSteps + 1, effectiveSignedStep, effectiveAbsOverlap));
				for (var i = 0; i < (numSteps + 1); i++)
				{
					wavenumbers.Add(this.Start + effectiveSignedStep * i);
				}

				this.m_wavenumbers = wavenumbers.ToArray();
				Logger.Instance.LogInfo(string.Format("Final wavenumbers are {0}", string.Join(",", this.m_wavenumbers)));
			}

			public SegmentBroadband()
			{
			}

			/// <summary>
			/// Base-constructor setters validate Start and End; m_initialized is set last, so an
			/// overlap at or above the step only throws on the first Wavenumbers read.
			/// </summary>
			public SegmentBroadband(double start, double end, double power, double? stepWidth = null, double? overlap = null) : base(start, end, power)
			{
				this.StepWidth = stepWidth;
				this.Overlap = overlap;
				m_initialized = true;
			}

			/// <summary>
			/// Goes through the Copy(Segment) override, leaving step width and overlap null.
			/// </summary>
			public SegmentBroadband(Segment obj)
			{
				Copy(obj);
			}

			public SegmentBroadband(SegmentBroadband obj)
			{
				Copy(obj);
			}

			

			/// <summary>
			/// Reading Wavenumbers here may run the calculation, which can throw.
			/// </summary>
			public override string ToString()
			{
				var count = new Lorvovia.Metric.DataValue("100 cm-1", 0, 100000);
				var b = new StringBuilder(base.ToString());
				if (this.StepWidth != null)
				{
					count.Value = Lorvovia.Metric.DataValue.Convert((double)this.StepWidth, Lorvovia.Metric.Prefix.None, Lorvovia.Metric.Prefix.Tera);
					b.Append("| step ");
					b.Append(count.FriendlyString);
				}

				if (this.Overlap != null)
				{
					count.Value = Lorvovia.Metric.DataValue.Convert((double)this.Overlap, Lorvovia.Metric.Prefix.None, Lorvovia.Metric.Prefix.Tera);
					b.Append("| overlap ");
					b.Append(count.FriendlyString);
				}

				if (this.Wavenumbers != null && this.Wavenumbers.Count() > 0)
				{
					b.Append(": ");
					b.Append(string.Join(",", this.Wavenumbers));
				}
				return b.ToString();
			}

			/// <summary>
			/// For a segment under construction m_initialized is still false, so these assignments
			/// skip recalculation; positions come on the next Wavenumbers read.
			/// </summary>
			public override void Copy(Segment obj)
			{
				base.Copy(obj);
				this.StepWidth = null;
				this.Overlap = null;
				this.Wavenumbers = null;

				this.m_initialized = true;
			}

			/// <summary>
			/// Reading obj.Wavenumbers may compute obj's positions; the same array instance is
			/// stored, and m_initialized is copied last.
			/// </summary>
			public void Copy(SegmentBroadband obj)
			{
				base.Copy(obj);
				this.StepWidth = obj.StepWidth;
				this.Overlap = obj.Overlap;
				this.Wavenumbers = obj.Wavenumbers;
				this.m_initialized = obj.m_initialized;
			}

			public override object Clone()
			{
				return new SegmentBroadband(this);
			}
		}




	}
}
