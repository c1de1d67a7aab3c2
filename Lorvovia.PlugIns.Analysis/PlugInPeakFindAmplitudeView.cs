/*
 * Keeps per-input peak-search settings and the preview form state for a peak amplitude plug-in
 * that works on one-dimensional inputs. It also gathers summary statistics over the found peak
 * locations. ShowDialog gives each input its own limit, fit width and range mode in parallel
 * arrays indexed like Input. It places a draggable limit cursor, wires control and preview events,
 * runs Do and shows the form modally. m_selection selects which array entry the control and cursor
 * show. The handlers write edits back into that entry, or into every entry when
 * SameSettingsForAllInputs is set, and then run Do again. m_loading silences the handlers while
 * the arrays are being built.
 */
using Lorvovia.Controls;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using NationalInstruments.Analysis.Math;
using NationalInstruments.UI.WindowsForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Lorvovia.PlugIns.Analysis
{
	public partial class PlugInPeakFindAmplitude : PlugInView1D
	{
		public PlugInPeakFindAmplitude()
		{
		}

		public override string Name
		{
			get
			{
				return "Peak find amplitude";
			}
		}

		public override string Description
		{
			get
			{
				return "Find the amplitude of the peak of a specified range within a data set";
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

		public override DialogResult ShowDialog(IWin32Window owner)
		{
			// Each call makes a new form. Every handler attached here is removed once the modal
			// dialog returns.
			this.m_plugInForm = new FormPlugInView1D(this, this.m_paramControl);
			this.m_plugInForm.Preview.Input = base.Input;
			this.m_plugInForm.Preview.LoadInputPlots();
			this.m_plugInForm.Preview.SingleReferenceVisible = true;
			if (base.Input.Count > 0)
			{
				this.m_plugInForm.Preview.SingleReference = (PlugInData1D)base.Input[0];
			}
			this.m_plugInForm.Preview.SetInputColumnWidth(1, 90);
			this.m_plugInForm.Preview.SetOutputColumnWidth(1, 90);
			this.m_plugInForm.Preview.SetInputColumnWidth(2, 50);
			this.m_plugInForm.Preview.SetOutputColumnWidth(2, 50);
			this.m_paramControl.UpdateParameters += this.paramControl_UpdateParameters;
			this.m_plugInForm.Preview.CursorMoved += this.Preview_CursorMoved;
			this.m_plugInForm.Preview.SelectInput += this.Preview_SelectInput;
			if (base.Input.Count > 0)
			{
				// m_loading stays true while the arrays are filled and the cursor is added, so
				// events raised by these steps do not call Do or index arrays that are only partly
				// filled.
				this.m_loading = true;
				this.m_limits = new double[base.Input.Count];
				this.m_fitWidths = new double[base.Input.Count];
				this.m_rangeModes = new PlugInPeakFind.RangeMode[base.Input.Count];
				for (int i = 0; i < base.Input.Count; i++)
				{
					PlugInData1D input = (PlugInData1D)base.Input[i];
					// Initial limit = Start + Length / (2 × Resolution). Example: Start 0, Length
					// 100, Resolution 0.5 gives 100. The fit width starts at 4% of that, here 4.
					this.m_limits[i] = input.Start + (double)input.Length / (input.Resolution * 2.0);
					this.m_fitWidths[i] = this.m_limits[i] * 0.04;
					this.m_rangeModes[i] = PlugInPeakFind.RangeMode.FullRange;
				}
				this.m_paramControl.XUnits = ((PlugInData1D)base.Input[0]).XUnits;
				this.m_limitCursor.X = this.m_limits[0];
				this.m_plugInForm.Preview.AddSelectCursor(this.m_limitCursor, Color.CadetBlue, true);
				this.m_loading = false;
				// This is called only after m_loading is cleared, and it loads the first input's
				// settings into the control and cursor.
				this.Preview_SelectInput((PlugInData1D)base.Input[0]);
			}
			this.m_plugInForm.Preview.AddOutputColumn("Peak");
			this.Do();
			this.LoadOutput();
			DialogResult result = this.m_plugInForm.ShowDialog(owner);
			this.m_paramControl.UpdateParameters -= this.paramControl_UpdateParameters;
			this.m_plugInForm.Preview.CursorMoved -= this.Preview_CursorMoved;
			this.m_plugInForm.Preview.SelectInput -= this.Preview_SelectInput;
			return result;
		}

		public override void Show(IWin32Window owner)
		{
		}

		/// <summary>
		/// Returns the index of the first largest amplitude. Example: [3, 7, 7] gives 1. An empty
		/// array, or one with no value above −∞, gives 0.
		/// </summary>
		private int SelectPeakIndex(double[] amplitudes)
		{
			int result = 0;
			double maxAmplitude = double.NegativeInfinity;
			for (int i = 0; i < amplitudes.Length; i++)
			{
				if (amplitudes[i] > maxAmplitude)
				{
					maxAmplitude = amplitudes[i];
					result = i;
				}
			}
			return result;
		}

		public override bool MapMode
		{
			get
			{
				return this.m_paramControl.MapMode;
			}
			set
			{
				this.m_paramControl.MapMode = value;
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

		/// <summary>
		/// Returns the first output whose SrcReference equals the input's Reference, or null when
		/// there is none.
		/// </summary>
		private PlugInData1D FirstOutput(PlugInData1D input)
		{
			PlugInData1D result;
			foreach (PlugInData1D output in base.Output)
			{
				if (((PlugInData)output).SrcReference == ((PlugInData)input).Reference)
				{
					result = output;
					return result;
				}
			}
			result = null;
			return result;
		}

		/// <summary>
		/// Makes new arrays sized to the current Input count, copies the control's single range
		/// mode, limit and fit width into every entry, and then lets the control update its limit
		/// access.
		/// </summary>
		public void SyncAllInputParamsToControls()
		{
			this.m_limits = new double[base.Input.Count];
			this.m_fitWidths = new double[base.Input.Count];
			this.m_rangeModes = new PlugInPeakFind.RangeMode[base.Input.Count];
			for (int i = 0; i < base.Input.Count; i++)
			{
				this.m_rangeModes[i] = this.m_paramControl.RangeMode;
				this.m_limits[i] = this.m_paramControl.Limit;
				this.m_fitWidths[i] = this.m_paramControl.FitWidth;
			}
			this.m_paramControl.UpdateLimitAccess();
		}

		/// <summary>
		/// Scans m_peakLocations for its min and max and writes the mean and sample standard
		/// deviation both to fields and to the control.
		/// </summary>
		private void CalculateOutputValues()
		{
			this.m_min = double.PositiveInfinity;
			this.m_max = double.NegativeInfinity;
			for (int i = 0; i < this.m_peakLocations.Length; i++)
			{
				this.m_min = Math.Min(this.m_peakLocations[i], this.m_min);
				this.m_max = Math.Max(this.m_peakLocations[i], this.m_max);
			}
			this.m_average = (this.m_paramControl.Average = this.Mean(this.m_peakLocations));
			this.m_stdDeviation = (this.m_paramControl.StandardDeviation = this.StandDeviation(this.m_peakLocations));
		}

		public double[] PeakLocations
		{
			get
			{
				return this.m_peakLocations;
			}
		}

		public double[] PeakAmplitudes
		{
			get
			{
				return this.m_peakAmplitudes;
			}
		}

		/// <summary>
		/// When settings are shared, all entries are rebuilt from the control. Otherwise only the
		/// entry at m_selection changes. The single reference marker is then hidden until an input
		/// is selected again.
		/// </summary>
		private void paramControl_UpdateParameters(ControlParameters sender)
		{
			if (!this.m_loading)
			{
				if (this.m_paramControl.SameSettingsForAllInputs)
				{
					this.SyncAllInputParamsToControls();
				}
				else
				{
					this.m_rangeModes[this.m_selection] = this.m_paramControl.RangeMode;
					this.m_limits[this.m_selection] = this.m_paramControl.Limit;
					this.m_fitWidths[this.m_selection] = this.m_paramControl.FitWidth;
				}
				this.m_plugInForm.Preview.SingleReferenceVisible = false;
				this.UpdateLimitCursorVisibility();
				this.Do();
				this.LoadOutput();
			}
		}

		private void Preview_CursorMoved()
		{
			if (!this.m_loading)
			{
				// The dragged cursor's X becomes the selected input's limit and the control's
				// limit in one assignment, and Do runs again.
				this.m_paramControl.Limit = (this.m_limits[this.m_selection] = this.m_limitCursor.X);
				this.Do();
				this.LoadOutput();
			}
		}

		private void Preview_SelectInput(PlugInData1D data)
		{
			// An input that is not found falls back to index 0, so the arrays are never read at
			// −1.
			this.m_selection = this.InputIndex(data);
			if (this.m_selection < 0)
			{
				this.m_selection = 0;
			}
			this.m_paramControl.Limit = this.m_limits[this.m_selection];
			this.m_paramControl.RangeMode = this.m_rangeModes[this.m_selection];
			this.m_paramControl.FitWidth = this.m_fitWidths[this.m_selection];
			this.m_limitCursor.X = this.m_limits[this.m_selection];
			this.m_plugInForm.Preview.UpdateSelectCursor(this.m_limitCursor, data);
			this.UpdateLimitCursorVisibility();
			this.m_paramControl.XUnits = data.XUnits;
			this.m_plugInForm.Preview.SingleReference = data;
			PlugInData1D output = this.FirstOutput(data);
			// A reference marker is drawn at the first value of the matching output, but only when
			// such an output exists and the peak mode is not AllPeaks.
			if (output != null && this.m_paramControl.PeakSelect != PlugInPeakFind.PeakSelect.AllPeaks)
			{
				this.m_plugInForm.Preview.SingleReferenceVisible = true;
				this.m_plugInForm.Preview.SingleReferenceX = output[0];
			}
			else
			{
				this.m_plugInForm.Preview.SingleReferenceVisible = false;
			}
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

		private void UpdateLimitCursorVisibility()
		{
			// The cursor is shown only for range modes other than FullRange. Before it is shown,
			// it is moved to the selected input's limit.
			if (this.m_paramControl.RangeMode == PlugInPeakFind.RangeMode.FullRange)
			{
				this.m_plugInForm.Preview.HideSelectCursor(this.m_limitCursor);
			}
			else
			{
				this.m_limitCursor.X = this.m_limits[this.m_selection];
				this.m_plugInForm.Preview.UpdateSelectCursor(this.m_limitCursor, true);
				this.m_plugInForm.Preview.ShowSelectCursor(this.m_limitCursor);
			}
		}

		private void LoadConfigurationFromControls()
		{
			// Allocates only the arrays that are still null, so existing per-input values are kept
			// unless shared settings overwrite them through SyncAllInputParamsToControls.
			if (base.Input.Count > 0)
			{
				if (this.m_limits == null)
				{
					this.m_limits = new double[base.Input.Count];
				}
				if (this.m_fitWidths == null)
				{
					this.m_fitWidths = new double[base.Input.Count];
				}
				if (this.m_rangeModes == null)
				{
					this.m_rangeModes = new PlugInPeakFind.RangeMode[base.Input.Count];
				}
				if (this.m_paramControl.SameSettingsForAllInputs)
				{
					this.SyncAllInputParamsToControls();
				}
			}
		}

		public ControlPeakFind Controls
		{
			get
			{
				return this.m_paramControl;
			}
		}

		private FormPlugInView1D m_plugInForm;

		private double[] m_limits;

		private PlugInPeakFind.RangeMode[] m_rangeModes;

		private double[] m_fitWidths;

		/// <summary>
		/// Index into m_limits, m_fitWidths and m_rangeModes for the input currently selected in
		/// the preview.
		/// </summary>
		private int m_selection;

		private bool m_loading;

		private ControlPeakFind m_paramControl = new ControlPeakFind();

		private SelectCursor m_limitCursor = new SelectCursor();

		/// <summary>
		/// Read by CalculateOutputValues and PeakLocations, and must be set before either is used.
		/// </summary>
		private double[] m_peakLocations;

		private double[] m_peakAmplitudes;
	}
}
