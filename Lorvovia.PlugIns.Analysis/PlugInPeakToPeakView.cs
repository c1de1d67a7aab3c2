/*
 * Reports the peak-to-peak span, max − min, of each one-dimensional input as one value per input,
 * and copies the input's name, data type and reference onto each value. No dialog is shown and the
 * parameter control holds no settings, so Do works from Input alone.
 */
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using NationalInstruments.Analysis.Math;
using NationalInstruments.UI.WindowsForms;
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace Lorvovia.PlugIns.Analysis
{
	[XmlRoot(ElementName = "PlugInPeakToPeak", Namespace = "www.anasysinstruments.com", IsNullable = false)]
	public class PlugInPeakToPeak : PlugInView1D
	{
		public PlugInPeakToPeak()
		{
		}

		public override string Name
		{
			get
			{
				return "Peak to Peak";
			}
		}

		public override string Description
		{
			get
			{
				return "Calculates the peak to peak value of the input signal";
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

		/// <summary>
		/// Always returns Abort without showing any form, and Show does nothing.
		/// </summary>
		public override DialogResult ShowDialog(IWin32Window owner)
		{
			return DialogResult.Abort;
		}

		public override void Show(IWin32Window owner)
		{
		}

		/// <summary>
		/// Example: samples [−1, 3, 2] give min −1 and max 3, so the value is 4. An empty input
		/// leaves min at +∞ and max at −∞, which gives +∞.
		/// </summary>
		public override void Do()
		{
			base.Output.Clear();
			try
			{
				foreach (PlugInData data in base.Input)
				{
					PlugInData1D input = (PlugInData1D)data;
					double min = double.PositiveInfinity;
					double max = double.NegativeInfinity;
					for (int i = 0; i < input.Length; i++)
					{
						min = Math.Min(min, input[i]);
						max = Math.Max(max, input[i]);
					}
					PlugInDataValue value = new PlugInDataValue();
					value.Value = Math.Abs(max - min);
					((PlugInData)value).Name = ((PlugInData)input).Name;
					((PlugInData)value).DataType = ((PlugInData)input).DataType;
					((PlugInData)value).SrcReference = ((PlugInData)input).Reference;
					base.Output.Add(value);
				}
			}
			catch
			{
				// An exception on any input discards every value already added, so Output is left
				// empty.
				base.Output.Clear();
			}
		}

		public void LoadOutput()
		{
		}

		/// <summary>
		/// Sample standard deviation, dividing by n − 1. A null array or one with fewer than two
		/// values gives 0.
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
		/// Arithmetic mean. A null array gives 0. An empty array gives NaN.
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
		/// Returned as View so the host has a control to show, though the plug-in reads no values
		/// from it.
		/// </summary>
		private ControlDummy m_paramControl = new ControlDummy();
	}
}
