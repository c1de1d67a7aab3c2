/*
 * Reports, for each one-dimensional input, the location and height of one peak as a two-element
 * series. It reuses PlugInPeakFind.FindPeaks, keeps the single peak SelectPeakIndex chooses, and
 * stores the collected locations and amplitudes before CalculateOutputValues runs on them.
 */
using System;
using System.Collections.Generic;

namespace Lorvovia.PlugIns.Analysis
{
	public partial class PlugInPeakFindAmplitude
	{
		/// <summary>
		/// Finds the largest peak of each input in its range: one output per input holding
		/// { peak location, peak amplitude }.
		/// </summary>
		public override void Do()
		{
			base.Output.Clear();
			this.LoadConfigurationFromControls();

			List<double> locations = new List<double>();
			List<double> amplitudes = new List<double>();
			for (int i = 0; i < base.Input.Count; i++)
			{
				PlugInData1D data = base.Input[i] as PlugInData1D;
				if (data == null || data.Length == 0)
				{
					continue;
				}
				// Missing settings arrays fall back to the full range, a limit of 0 and a fit
				// width of 0; with that width the parabola goes through only the peak and its
				// direct neighbours.
				PlugInPeakFind.RangeMode mode = this.m_rangeModes != null ? this.m_rangeModes[i] : PlugInPeakFind.RangeMode.FullRange;
				double limit = this.m_limits != null ? this.m_limits[i] : 0.0;
				double fitWidth = this.m_fitWidths != null ? this.m_fitWidths[i] : 0.0;

				double[] x, y;
				PlugInPeakFind.FindPeaks(data, mode, limit, fitWidth, out x, out y);
				if (x.Length == 0)
				{
					continue;
				}
				int index = this.SelectPeakIndex(y);

				// Element 0 is the location and element 1 the amplitude, both possibly refined by
				// the fit.
				PlugInData1D output = new PlugInData1D(new double[] { x[index], y[index] });
				output.Name = data.Name;
				output.DataType = data.DataType;
				output.GroupLabel = data.GroupLabel;
				output.XUnits = data.XUnits;
				output.YUnits = data.YUnits;
				output.SrcReference = data.Reference;
				base.Output.Add(output);
				locations.Add(x[index]);
				amplitudes.Add(y[index]);
			}

			this.m_peakLocations = locations.ToArray();
			this.m_peakAmplitudes = amplitudes.ToArray();
			this.CalculateOutputValues();
		}
	}
}
