using Lorvovia.Metric;
using Lorvovia.PlugIns;
using NationalInstruments.Analysis.Math;
using NationalInstruments.UI.WindowsForms;
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace Lorvovia.PlugIns.Analysis
{
	/// <summary>
	/// Serialized under this root element. SearchLocation and SearchWidth pass straight through to
	/// m_paramControl, so the XML stores whatever window the control currently holds.
	/// </summary>
	[XmlRoot(ElementName = "PlugInGaussianPeakFind", Namespace = "www.anasysinstruments.com", IsNullable = false)]
	public class PlugInGaussianPeakFind : PlugInView1D
	{
		public PlugInGaussianPeakFind()
		{
		}

		public override string Name
		{
			get
			{
				return "Gaussian Peak Find";
			}
		}

		public override string Description
		{
			get
			{
				return "Find the peak within a data set using a gaussian fit function";
			}
		}

		public override Version Version
		{
			get
			{
				return new Version
				{
					major = 1L,
					minor = 0L,
					build = 0L
				};
			}
		}

		public override PlugInControl View
		{
			get
			{
				return this.m_paramControl;
			}
		}

		[XmlElement]
		public double SearchLocation
		{
			get
			{
				return this.m_paramControl.SearchLocation;
			}
			set
			{
				this.m_paramControl.SearchLocation = value;
			}
		}

		[XmlElement]
		public double SearchWidth
		{
			get
			{
				return this.m_paramControl.SearchWidth;
			}
			set
			{
				this.m_paramControl.SearchWidth = value;
			}
		}

		/// <summary>
		/// Always returns Abort without showing any form, and Show does nothing, so this plug-in
		/// produces results only when Do is called.
		/// </summary>
		public override DialogResult ShowDialog(IWin32Window owner)
		{
			return DialogResult.Abort;
		}

		public override void Show(IWin32Window owner)
		{
		}

		/// <summary>
		/// Builds one PlugInDataValue per input, holding the fitted x location of the peak. Each
		/// value takes the input's Name and DataType, and its SrcReference points back to that
		/// input's Reference.
		/// </summary>
		public override void Do()
		{
			base.Output.Clear();
			try
			{
				foreach (PlugInData data in base.Input)
				{
					PlugInData1D input = (PlugInData1D)data;
					double width = this.m_paramControl.SearchWidth;
					double searchLocation = this.m_paramControl.SearchLocation;
					// The window is centred on SearchLocation with half-width |SearchWidth|/2, so
					// a negative width gives the same window. Example: location 10, width 4, Start
					// 0, Resolution 0.1 gives lower 8, upper 12, and indices 80 to 120.
					double lower = searchLocation - Math.Abs(width * 0.5);
					double upper = searchLocation + Math.Abs(width * 0.5);
					int startIndex = (int)((lower - input.Start) / input.Resolution);
					int endIndex = (int)((upper - input.Start) / input.Resolution);
					// The search never starts below index 10. The end index is capped at the last
					// sample.
					startIndex = Math.Max(startIndex, 10);
					endIndex = Math.Min(endIndex, input.Length - 1);
					double peakValue = double.NegativeInfinity;
					// If the index range is empty, the loop does not run and peakIndex stays at
					// startIndex.
					int peakIndex = startIndex;
					for (int i = startIndex; i <= endIndex; i++)
					{
						if (input[i] > peakValue)
						{
							peakValue = input[i];
							peakIndex = i;
						}
					}
					double delta = 0.0;
					// A peak on either end sample has no two neighbours, so it keeps a zero shift.
					if (peakIndex > 0 && peakIndex < input.Length - 1)
					{
						delta = this.GaussianPeakIndexDelta(input[peakIndex - 1], input[peakIndex], input[peakIndex + 1]);
					}
					// x = Start + (peakIndex + delta) × Resolution. Example: Start 0, Resolution
					// 0.5, peakIndex 40, delta 0.1667 gives 20.083.
					double location = input.Start + (double)peakIndex * input.Resolution + delta * input.Resolution;
					// Clamping keeps the result inside [lower, upper] even when the shift or the
					// index-10 floor would place it outside the window.
					location = Math.Min(upper, Math.Max(lower, location));
					PlugInDataValue value = new PlugInDataValue();
					value.Value = location;
					((PlugInData)value).Name = ((PlugInData)input).Name;
					((PlugInData)value).DataType = ((PlugInData)input).DataType;
					((PlugInData)value).SrcReference = ((PlugInData)input).Reference;
					base.Output.Add(value);
				}
			}
			catch
			{
				// An exception on any input also throws away the values already added for earlier
				// inputs, so Output is left empty.
				base.Output.Clear();
			}
		}

		/// <summary>
		/// Returns the offset, in samples and limited to [-1, 1], of the vertex of a parabola
		/// through the natural logs of three neighbouring samples. This is where a Gaussian through
		/// those three points would peak.
		/// </summary>
		private double GaussianPeakIndexDelta(double peakMinus, double peakZero, double peakPlus)
		{
			double result;
			// If a neighbour is larger than the centre, the peak is not bracketed, so the result
			// is a full step of ±1 toward the larger neighbour.
			if (peakMinus > peakZero || peakPlus > peakZero)
			{
				result = ((peakPlus > peakMinus) ? 1.0 : -1.0);
			}
			else
			{
				// A zero sample uses -20 as its log instead of the negative infinity that Math.Log
				// returns.
				double logMinus = (0.0 == peakMinus) ? -20.0 : Math.Log(peakMinus);
				double logZero = (0.0 == peakZero) ? -20.0 : Math.Log(peakZero);
				double logPlus = (0.0 == peakPlus) ? -20.0 : Math.Log(peakPlus);
				// Vertex = (lnA − lnC) / (2(lnA − 2lnB + lnC)). Example: samples 1, 4, 2 give logs
				// 0, 1.386, 0.693. The numerator is −0.693 and the denominator is −4.159, so the
				// result is 0.1667.
				double denominator = 2.0 * (logMinus - 2.0 * logZero + logPlus);
				double numerator = logMinus - logPlus;
				// Equal logs make the denominator zero. In that flat case the shift is 0.
				if (0.0 != denominator)
				{
					result = Math.Min(1.0, Math.Max(-1.0, numerator / denominator));
				}
				else
				{
					result = 0.0;
				}
			}
			return result;
		}

		public void LoadOutput()
		{
		}

		/// <summary>
		/// Sample standard deviation, dividing by n − 1. Example: [1, 3] has mean 2 and a sum of
		/// squares of 2, giving √2 ≈ 1.414. A null array or one with fewer than two values gives 0.
		/// </summary>
		private double StandDeviation(double[] values)
		{
			double result;
			if (values != null && values.Length > 1)
			{
				double mean = this.Mean(values);
				double sumOfSquares = 0.0;
				for (int i = 0; i < values.Length; i++)
				{
					double deviation = values[i] - mean;
					sumOfSquares += deviation * deviation;
				}
				result = Math.Sqrt(sumOfSquares / (double)(values.Length - 1));
			}
			else
			{
				result = 0.0;
			}
			return result;
		}

		/// <summary>
		/// Arithmetic mean. A null array gives 0. An empty array gives 0/0, which is NaN.
		/// </summary>
		private double Mean(double[] values)
		{
			double result;
			if (values != null)
			{
				double sum = 0.0;
				for (int i = 0; i < values.Length; i++)
				{
					sum += values[i];
				}
				result = sum / (double)values.Length;
			}
			else
			{
				result = 0.0;
			}
			return result;
		}

		private void paramControl_UpdateParameters(ControlParameters sender)
		{
		}

		private void Preview_CursorMoved()
		{
		}

		private void Preview_SelectInput(PlugInData1D data)
		{
		}

		/// <summary>
		/// Returns the first position i where Input[i] == data, or −1 when there is no match.
		/// </summary>
		private int InputIndex(PlugInData1D data)
		{
			for (int i = 0; i < base.Input.Count; i++)
			{
				if (base.Input[i] == data)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The shared parameter control. It is both the View and the only store of the search
		/// window.
		/// </summary>
		private ControlGaussianPeakFind m_paramControl = new ControlGaussianPeakFind();
	}
}
