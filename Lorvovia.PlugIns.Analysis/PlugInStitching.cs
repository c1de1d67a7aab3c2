/*
 * Stitches several 1D spectra into one output signal. InitPlugin runs once per instance and must
 * come first: it checks the inputs, sorts them by Start, records where each signal overlaps its
 * neighbours and the mean values in those overlaps, and can derive cumulative automatic offsets
 * from those means. StitchAllSignals then passes each signal through slope correction, offset and
 * a linear cross-fade window, and accumulates the results into one quilt, summing where signals
 * overlap and filling gaps with NaN. For every input it also keeps four intermediate stage plots
 * in IntermediateData, stored in enum order, which the selection and visibility handlers find by
 * index arithmetic. ShowDialog connects the preview and control events for as long as the dialog
 * is open, and each accepted parameter change runs the stitch again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.PlugIns;

namespace Lorvovia.PlugIns.Analysis
{
	/// <summary>
	/// Holds per-signal slope and offset settings, keyed by the index of each input after sorting,
	/// and rebuilds Output and IntermediateData from scratch on every Do.
	/// </summary>
	public class PlugInStitching : PlugInModify1D
	{
		public delegate void EventNotifier();
		/// <summary>
		/// Raised by Do after every stitch; ShowDialog attaches RefreshPlots to it while the dialog
		/// is open.
		/// </summary>
		public event EventNotifier NotifyCalculationComplete;

		public PlugInDataCollection IntermediateData { get; set; }
		/// <summary>
		/// Visibility flags for each stage plot, keyed by the input signal object, so that
		/// visibility survives the rebuild of IntermediateData on each stitch.
		/// </summary>
		private Dictionary<PlugInData1D, Dictionary<IntermediatePlotType, bool>> m_IntermediatePlotsVisible = new Dictionary<PlugInData1D, Dictionary<IntermediatePlotType, bool>>();
		private bool m_outputVisible = true;
		/// <summary>
		/// The member order must match the order in which StitchSignal adds the stages, because
		/// IntermediateData is indexed as signalIndex * Count + stage; Count is the number of
		/// stages, not a stage itself.
		/// </summary>
		public enum IntermediatePlotType
		{
			SlopeCorrected,
			Offset,
			ScaledWindowFunction,
			Blended,
			Count
		}
		private Dictionary<Enum,string> m_IntermediatePlotsColor = new Dictionary<Enum, string>() {{IntermediatePlotType.SlopeCorrected, "Coral" }, 
																								    {IntermediatePlotType.Offset, "Crimson" }, 
																								    {IntermediatePlotType.ScaledWindowFunction, "DodgerBlue" }, 
																								    {IntermediatePlotType.Blended, "DarkGreen" }};

		public enum WindowFunctionType
		{
			Linear
		}

		/// <summary>
		/// Gives a weight for any x: 0 outside the window, rising across the start ramp, 1 in the
		/// middle, and falling across the end ramp; a null ramp bound means that side has no ramp.
		/// </summary>
		public abstract class WindowCalculator
		{
			protected double m_windowStart;
			protected double? m_endRampStart;
			protected double? m_startRampEnd;
			protected double m_windowEnd;

			public WindowCalculator(double windowStart, double? startRampEnd, double? endRampStart, double windowEnd)
			{
				m_windowStart = windowStart;
				m_windowEnd = windowEnd;
				m_startRampEnd = startRampEnd;
				m_endRampStart = endRampStart;
			}


			public abstract double at(double x);
		}

		public class LinearWindowCalculator : WindowCalculator
		{
			public LinearWindowCalculator(double windowStart, double? prevOverlapEnd, double? nextOverlapStart, double windowEnd) : base(windowStart, prevOverlapEnd, nextOverlapStart, windowEnd) { }

			/// <summary>
			/// A null bound makes the matching lifted comparison false, so that ramp is skipped.
			/// Example: start 100, startRampEnd 110, x = 105 gives 0.5. Because the next signal's
			/// start ramp covers exactly the span of this signal's end ramp, the two weights add up
			/// to 1 at every x in the overlap.
			/// </summary>
			public override double at(double x)
			{
				if (x < (double)m_windowStart)
					return 0;
				else if (x < m_startRampEnd)
					return (x - m_windowStart) / ((double)m_startRampEnd - m_windowStart);
				else if (x < m_endRampStart)
					return 1;
				else if (x <= m_windowEnd)
					if(m_endRampStart != null)
						return 1 - (x - (double)m_endRampStart) / (m_windowEnd - (double)m_endRampStart);
					else
						return 1;
				else
					return 0;
			}
		}

		/// <summary>
		/// Per sorted index: Item1 is the previous signal's End (the end of the overlap with it),
		/// Item2 is the next signal's Start; either is null when there is no overlap.
		/// </summary>
		private Dictionary<int, System.Tuple<double?, double?>> m_overlaps = new Dictionary<int, System.Tuple<double?, double?>>();
		/// <summary>
		/// Per sorted index: the mean of this signal over its overlap with the previous (Item1) and
		/// with the next (Item2) signal; StitchSignal replaces these with the corrected values.
		/// </summary>
		private Dictionary<int, System.Tuple<double?, double?>> m_overlapMeans = new Dictionary<int, System.Tuple<double?, double?>>();
		private Dictionary<int, string> m_sampleSignals = new Dictionary<int, string>();

		public PlugInStitching() : base()
		{
			m_control = new ControlStitching(this);
		}

		public override string Name
		{
			get
			{
				return "Spectral Stitching";
			}
		}

		public override string Description
		{
			get
			{
				return "Calculate IR s-SNOM Spectra";
			}
		}

		public override Version Version
		{
			get
			{
				Version version;
				version.major = 1;
				version.minor = 0;
				version.build = 0;
				return version;
			}
		}

		public override bool Overwrite
		{
			get
			{
				return m_overwrite;
			}
			set
			{
				m_overwrite = value;
			}
		}

		public override bool CanUndo
		{
			get
			{
				return false;
			}
		}

		public override bool CanRedo
		{
			get
			{
				return false;
			}
		}

		public override void Undo()
		{
			return;
		}

		public override PlugInControl View
		{
			get
			{
				return null;
			}
		}

		private FormPlugInModify1D m_plugInForm;
		private ControlStitching m_control;
		private bool m_overwrite;
		private bool m_isInitialized;
		/// <summary>
		/// Index of the single selected input, or null; the slope and offset from the control are
		/// applied only to this signal.
		/// </summary>
		private int? m_selectedInputSignalId;
		private Dictionary<int, double> m_signalSlopesInDeg;
		private Dictionary<int, double> m_signalOffsets;
		private WindowFunctionType m_windowFunction;



		public bool IsSignalSelected
		{
			get
			{
				return m_selectedInputSignalId != null;
			}
		}

		/// <summary>
		/// The area of interest is saved before the plots are reloaded and written back afterwards,
		/// so the user's zoom is kept across a recalculation.
		/// </summary>
		public void RefreshPlots()
		{
			var aoi = m_plugInForm.Preview.GetAOI(0);
			m_plugInForm.LoadInputPlots();
			m_plugInForm.Preview.Output = (PlugInDataCollection)Output;
			m_plugInForm.LoadOutputPlots();

			if (m_control.DoShowIntermediateSignals)
			{
				foreach (PlugInData1D signal in IntermediateData)
				{
					m_plugInForm.Preview.AddOutputPlot(signal);
				}
			}
			if (m_plugInForm.Preview.GraphInteractionMode != NationalInstruments.UI.GraphDefaultInteractionMode.None)
				m_plugInForm.Preview.SetAOI(0, aoi);
			m_plugInForm.Preview.XAxisInverted = m_control.DoInvertFreqAxis;
		}


		/// <summary>
		/// Any selection other than exactly one input index counts as no selection and disables the
		/// stitching controls.
		/// </summary>
		private void InputSelectionChanged(ListView.SelectedIndexCollection selectedItemIds)
		{
			if (selectedItemIds.Count == 1 && selectedItemIds[0] < ((PlugInDataCollection)Input).Count)
			{
				m_control.StitchingControlsEnabled = true;
				m_selectedInputSignalId = selectedItemIds[0];
				m_control.PauseUpdates();
				// The offset range is worked out from the offset-stage data of the neighbouring
				// signals, read from IntermediateData at (index ± 1) * 4 + Offset.
				double max = double.NegativeInfinity, min = double.PositiveInfinity;
				double[] curSignalData, prevSignalData, nextSignalData;
				int curOffsetInSamples;

				if(m_selectedInputSignalId > 0)
				{
					prevSignalData = ((IntermediateData[(m_selectedInputSignalId.Value - 1) * 4 + (int)IntermediatePlotType.Offset] as PlugInData1D).Data);
					max = Math.Max(max, prevSignalData.Max());
					min = Math.Min(min, prevSignalData.Min());
				}

				if (m_selectedInputSignalId < Input.Count() - 1)
				{
					nextSignalData = ((IntermediateData[(m_selectedInputSignalId.Value + 1) * 4 + (int)IntermediatePlotType.Offset] as PlugInData1D).Data);
					max = Math.Max(max, nextSignalData.Max());
					min = Math.Min(min, nextSignalData.Min());
				}
				
				curSignalData = (((PlugInDataCollection)Input)[m_selectedInputSignalId.Value] as PlugInData1D).Data;
				curOffsetInSamples = (int)Math.Round(m_signalOffsets[m_selectedInputSignalId.Value]);
				// Example: if the neighbours reach a maximum of 10 and the raw current signal has
				// a minimum of 2, the maximum offset is 8; if they reach a minimum of -1 and the
				// current maximum is 5, the minimum is -6. Both limits are widened to include 0
				// and the current offset.
				m_control.SignalOffsetMax = Math.Max((int)Math.Max(max - curSignalData.Min(), 0), curOffsetInSamples);
				m_control.SignalOffsetMin = Math.Min((int)Math.Min(min - curSignalData.Max(), 0), curOffsetInSamples);
				m_control.SignalSlopeInDeg = (int)Math.Round(m_signalSlopesInDeg[m_selectedInputSignalId.Value]);
				m_control.SignalOffset = curOffsetInSamples;
				m_control.ResumeUpdates();
				return;
			}

			m_control.StitchingControlsEnabled = false;
			m_selectedInputSignalId = null;
		}

		/// <summary>
		/// Copies the user's check states from the current stage plots and the output plot into the
		/// stored flags, so the next rebuild creates them with the same visibility.
		/// </summary>
		private void UpdateSignalsVisibility()
		{
			for (int i = 0; i < ((PlugInDataCollection)Input).Count; i++)
			{
				for (int j = 0; j < (int)IntermediatePlotType.Count; j++)
				{
					m_IntermediatePlotsVisible[((PlugInDataCollection)Input)[i] as PlugInData1D][(IntermediatePlotType)j] = ((((PlugInDataCollection)IntermediateData)[i * (int)IntermediatePlotType.Count + j]) as PlugInData1D).IsVisible;
				}
			}
			m_outputVisible = ((((PlugInDataCollection)Output)[0]) as PlugInData1D).IsVisible;
		}

		/// <summary>
		/// RefreshPlots is subscribed before the first Do so that the initial result gets drawn;
		/// the handlers are removed when the dialog closes so repeated calls do not stack them.
		/// </summary>
		public override DialogResult ShowDialog(IWin32Window owner)
		{
			if (!m_isInitialized)
			{
				InitPlugin();
			}

			NotifyCalculationComplete += RefreshPlots; 
			m_plugInForm.Preview.NotifyOutputItemChecked += UpdateSignalsVisibility;
			m_plugInForm.Preview.NotifyInputSelectionChanged += InputSelectionChanged;
			Do();
			m_control.UpdateParameters += ParamControl_UpdateParameters;
			m_control.UpdateIntermediateSignalsViewChanged += RefreshPlots;
			DialogResult result = m_plugInForm.ShowDialog(owner);

			m_control.UpdateIntermediateSignalsViewChanged -= RefreshPlots;
			m_control.UpdateParameters -= ParamControl_UpdateParameters;
			m_plugInForm.Preview.NotifyOutputItemChecked -= UpdateSignalsVisibility;
			m_plugInForm.Preview.NotifyInputSelectionChanged -= InputSelectionChanged;
			NotifyCalculationComplete -= RefreshPlots; 
			return result;
		}

		public override void Show(IWin32Window owner)
		{

		}
		
		/// <summary>
		/// The stored offset is rounded before the comparison because the control holds whole
		/// numbers while automatic offsets can be fractional, so only a real change replaces the
		/// stored value and stitches again.
		/// </summary>
		private void ParamControl_UpdateParameters(ControlParameters sender)
		{
			try
			{
				bool wasParamChange = false;
				if (m_selectedInputSignalId != null)
				{
					if (m_signalSlopesInDeg[m_selectedInputSignalId.Value] != m_control.SignalSlopeInDeg)
					{
						m_signalSlopesInDeg[m_selectedInputSignalId.Value] = m_control.SignalSlopeInDeg;
						wasParamChange = true;
					}

					if (Math.Round(m_signalOffsets[m_selectedInputSignalId.Value]) != m_control.SignalOffset)
					{
						m_signalOffsets[m_selectedInputSignalId.Value] = m_control.SignalOffset;
						wasParamChange = true;
					}
				}

				if(wasParamChange)
					Do();
			}
			catch (Exception e)
			{
				string sCaption;
				try
				{
					sCaption = string.Format("{0} Error", Name);
				}
				catch
				{
					sCaption = "General Error";
				}

				string note = e.Message;
				// Collects the messages of the whole inner-exception chain, separated by blank
				// lines, so the stage-specific wrappers from StitchSignal appear together with
				// their cause.
				while (e.InnerException != null)
				{
					note += "\n\n" + e.InnerException.Message;
					e = e.InnerException;
				}

				ShowErrorMessage(note, sCaption);
			}
		}

		public override void Do()
		{
			StitchAllSignals();
			NotifyCalculationComplete?.Invoke();
		}

		/// <summary>
		/// Returns the previous signal's corrected end-overlap mean minus the selected signal's
		/// corrected start-overlap mean from the last stitch; the result is null for the first
		/// signal or when either overlap is missing.
		/// </summary>
		public double? GetSignalAutoOffsetValue()
		{
			if (!m_selectedInputSignalId.HasValue)
				throw new Exception("Cannot calculate auto offset without a preselected signal");
			if (m_selectedInputSignalId == 0)
				return null;
			double? autoOffset = m_overlapMeans[m_selectedInputSignalId.Value - 1].Item2 - m_overlapMeans[m_selectedInputSignalId.Value].Item1;
			return autoOffset;
		}

		/// <summary>
		/// Throws if there are fewer than two inputs, if their resolutions differ, or if their
		/// starts are not a whole number of samples apart.
		/// </summary>
		public void InitPlugin(bool doAutoOffset = true)
		{
			if (((PlugInDataCollection)Input).Count() < 2)
				throw new Exception("Cannot stitch less than 2 signals");

			var start = (((PlugInDataCollection)Input)[0] as PlugInData1D).Start;
			var res = (((PlugInDataCollection)Input)[0] as PlugInData1D).Resolution;
			foreach (PlugInData1D inputSignal in Input)
			{
				if (inputSignal.Resolution != res)
					throw new Exception("Cannot stitch signals with different resolution");

				// Resolution is multiplied by an x distance here to give a count of samples.
				// Example: with res 2, a start difference of 1.5 gives 3 samples and passes; 1.3
				// gives 2.6, which is 0.4 off and more than 1 / 20, so it throws.
				var fOffsetInSamples = (inputSignal.Start - start) * res;
				if (Math.Abs(Math.Round(fOffsetInSamples) - fOffsetInSamples) > 1 / (res * 10))
					throw new Exception("Cannot stitch signals with uneven offset");
			}

			m_plugInForm = new FormPlugInModify1D(this, m_control);
			
			((PlugInDataCollection)Input).Sort(new Comparison<PlugInData>((data1, data2) =>
			{
				// The later index-based overlap logic and the building of the quilt both rely on
				// the inputs being in ascending Start order.
				return ((PlugInData1D)data1).Start.CompareTo(((PlugInData1D)data2).Start);
			}));

			m_signalOffsets = new Dictionary<int, double>();
			m_signalSlopesInDeg = new Dictionary<int, double>();
			// Automatic offsets build up along a chain of overlapping signals, so each one is
			// matched against its already-shifted predecessor; a gap resets the total to 0.
			double prevSignalAccumulatedOffset = 0;
			for (int i = 0; i < ((PlugInDataCollection)Input).Count; i++)
			{
				m_signalOffsets[i] = m_control.SignalOffset;
				m_signalSlopesInDeg[i] = m_control.SignalSlopeInDeg;
				m_IntermediatePlotsVisible.Add((((PlugInDataCollection)Input)[i]) as PlugInData1D, new Dictionary<IntermediatePlotType, bool>() {{ IntermediatePlotType.SlopeCorrected, false},
																																				   {IntermediatePlotType.Offset, false},
																																				   {IntermediatePlotType.ScaledWindowFunction, false },
																																				   {IntermediatePlotType.Blended, false }});
			
				double? prevOverlapEnd, curOverlapStart, curOverlapEnd, nextOverlapStart;
				prevOverlapEnd = curOverlapStart = curOverlapEnd = nextOverlapStart = null;
				PlugInData1D curSignal = ((PlugInDataCollection)Input)[i] as PlugInData1D;
				
				if (i > 0)
				{
					PlugInData1D prevSignal = ((PlugInDataCollection)Input)[i - 1] as PlugInData1D;
					if (prevSignal.End >= curSignal.Start)
					{
						prevOverlapEnd = prevSignal.End;
						// The mean of the current raw data at x values up to the previous signal's
						// End.
						curOverlapStart = curSignal.Data.Where((double val, int idx) => curSignal.XData[idx] <= prevSignal.End).Average();
						if (doAutoOffset)
						{
							// Example: the previous end-overlap mean is 5 and this start-overlap
							// mean is 3, so this signal is shifted by 2 more than its predecessor.
							// Signals with no overlap keep the control's default offset.
							prevSignalAccumulatedOffset += m_overlapMeans[i - 1].Item2.Value - curOverlapStart.Value;
							m_signalOffsets[i] = prevSignalAccumulatedOffset;
						}
					}
					else
						prevSignalAccumulatedOffset = 0;
				}

				if (i < ((PlugInDataCollection)Input).Count() - 1)
				{
					PlugInData1D nextSignal = ((PlugInDataCollection)Input)[i + 1] as PlugInData1D;
					if (nextSignal.Start <= curSignal.End)
					{
						// The current signal's overlap with the next one begins at the next
						// signal's Start; its mean covers the samples from there onward.
						curOverlapEnd = nextSignal.Start;
						nextOverlapStart = curSignal.Data.Where((double val, int idx) => curSignal.XData[idx] >= nextSignal.Start).Average();
					}
				}

				m_overlaps[i] = new Tuple<double?, double?>(prevOverlapEnd, curOverlapEnd);
				m_overlapMeans[i] = new Tuple<double?, double?>(curOverlapStart, nextOverlapStart);
			}
			
			m_plugInForm.Preview.Input = (PlugInDataCollection)Input;
			m_plugInForm.SetPreviewButtonVisibility(false);
			m_plugInForm.SetResetButtonVisibility(false);
			m_plugInForm.Preview.InputMultiSelect = false;
			m_isInitialized = true;
		}

		/// <summary>
		/// Every input must carry the same Name, which the quilt then takes over.
		/// </summary>
		private void StitchAllSignals()
		{
			if (((PlugInDataCollection)Input).Count() < 2)
				throw new Exception("Cannot stitch less than 2 signals");

			if(((PlugInDataCollection)Input).Select(data => data.Name).Distinct().Count() != 1)
				throw new Exception("Cannot stitch multiple data signals");


			OrderedDictionary signalsAndStages = new OrderedDictionary();
			PlugInData1D dataRef = ((PlugInDataCollection)Input)[0] as PlugInData1D;
			// The quilt takes its x origin and metadata from the first sorted input, which is also
			// where StitchSignal begins accumulating.
			PlugInData1D quilt = new PlugInData1D();
			quilt.Name = dataRef.Name;
			quilt.Color = m_plugInForm.Preview.OutputColor;
			quilt.DoOverrideColor = true;
			quilt.Resolution = dataRef.Resolution;
			quilt.Start = dataRef.Start;
			quilt.XLabel = dataRef.XLabel;
			quilt.XUnits = dataRef.XUnits;
			quilt.YUnits = dataRef.YUnits;
			quilt.SrcReference = dataRef.Reference;
			quilt.DataType = dataRef.DataType;
			quilt.DataTypeLabel = dataRef.DataTypeLabel;
			quilt.IsVisible = m_outputVisible;
			quilt.GroupLabel = "Stitched";
			// Signals are processed in sorted order so that each one is appended to, or overlapped
			// onto, the end of the quilt built so far.
			for (int signalId = 0; signalId < ((PlugInDataCollection)Input).Count(); signalId++)
			{
				OrderedDictionary stages = new OrderedDictionary();
				var overlapMeans = m_overlapMeans[signalId];
				PlugInData1D signal = ((PlugInDataCollection)Input)[signalId] as PlugInData1D;
				// StitchSignal returns corrected overlap means, which are stored back for
				// GetSignalAutoOffsetValue.
				StitchSignal(signal, m_signalSlopesInDeg[signalId], m_signalOffsets[signalId], m_windowFunction, m_overlaps[signalId], ref overlapMeans, ref stages, ref quilt);
				m_overlapMeans[signalId] = overlapMeans;
				signalsAndStages[signal] = stages;
			}

			// Stage plots are created fresh on each stitch, four per input in enum order, and take
			// their visibility from the stored flags.
			IntermediateData = new PlugInDataCollection();
			foreach (DictionaryEntry inputSignal in signalsAndStages)
			{
				PlugInData1D rawSignal = inputSignal.Key as PlugInData1D;
				rawSignal.Name.ToString();
				foreach (DictionaryEntry stage in inputSignal.Value as OrderedDictionary)
				{
					var stageName = string.Format("[{0}] {1} ({2})", rawSignal.GroupLabel, rawSignal.Name, stage.Key.ToString());
					double[] stageSignalData = stage.Value as double[];
					PlugInData1D stageSignal = new PlugInData1D(stageSignalData.Length);
					stageSignal.Data = stageSignalData;
					stageSignal.Name = stageName;
					stageSignal.Color = m_IntermediatePlotsColor[stage.Key as Enum];
					stageSignal.DoOverrideColor = false;
					stageSignal.Resolution = rawSignal.Resolution;
					stageSignal.Start = rawSignal.Start;
					stageSignal.XLabel = rawSignal.XLabel;
					stageSignal.XUnits = rawSignal.XUnits;
					stageSignal.YUnits = rawSignal.YUnits;
					if ((IntermediatePlotType)stage.Key == IntermediatePlotType.ScaledWindowFunction)
						stageSignal.DataTypeLabel = "Window Function";
					else
						stageSignal.DataTypeLabel = rawSignal.DataTypeLabel;
					stageSignal.SrcReference = rawSignal.Reference;
					stageSignal.IsVisible = m_IntermediatePlotsVisible[rawSignal][(IntermediatePlotType)stage.Key];
					((PlugInDataCollection)IntermediateData).Add(stageSignal);
				}
			}
			// Output always holds just the quilt, which UpdateSignalsVisibility reads as
			// Output[0].
			Output = new PlugInDataCollection() { quilt };
		}

		/// <summary>
		/// Does the stitching for a signal
		/// </summary>
		/// <param name="signalIn">The signal to be stitched</param>
		/// <param name="offset">The artificial offset required for making the signal match in the overlapping areas</param>
		/// <param name="windowFunctionType">The window function we want to apply as a filter on the signal</param>
		/// <param name="overlaps">overlapping x positions with the neighbouring signals</param>
		/// <param name="intermediateSignals">Where to find all intermediate signals in the stitching process, will be updated during the function</param>
		/// <param name="quilt">The signal we're building of all stitched signals</param>
		private static void StitchSignal(
			PlugInData1D signalIn, 
			double slopeCorrectionInDeg, 
			double offset, 
			WindowFunctionType windowFunctionType, 
			Tuple<double?, double?> overlaps, 
			ref Tuple<double?, double?> overlapMeans, 
			ref OrderedDictionary intermediateSignals, 
			ref PlugInData1D quilt
		)
		{
			if (signalIn == null || signalIn.Length == 0)
				throw new ArgumentException("Missing input data");
			double[] noSlope = signalIn.Data;


			// The angle becomes a slope per sample index, not per x unit; 45 degrees adds i to
			// sample i.
			double slope = Math.Tan(slopeCorrectionInDeg * Math.PI / 180);
			double[] slopeCorrectedSignal, offsettedSignal;
			double? curOverlapStart, curOverlapEnd;
			double[] windowScalingFactors, windowedSignal;

			try
			{
				slopeCorrectedSignal = noSlope.Select((double val, int i) => val + slope * i).ToArray();
				intermediateSignals[IntermediatePlotType.SlopeCorrected] = slopeCorrectedSignal;
			}
			catch (Exception e)
			{
				throw new Exception($"Error Correcting Slope by {slopeCorrectionInDeg} degrees", e);
			}

			try
			{
				offsettedSignal = slopeCorrectedSignal.Select(val => val + offset).ToArray();
				intermediateSignals[IntermediatePlotType.Offset] = offsettedSignal;
			}
			catch (Exception e)
			{
				throw new Exception($"Error Correcting Slope by {offset}", e);
			}

			curOverlapStart = curOverlapEnd = null;
			// Overlap means are recalculated only on the sides that had an overlap, and they now
			// include this signal's slope and offset.
			if (overlapMeans.Item1 != null)
			{
				curOverlapStart = offsettedSignal.Where((double val, int i) => signalIn.XData[i] <= overlaps.Item1).Average();
			}

			if (overlapMeans.Item2 != null)
			{
				curOverlapEnd = offsettedSignal.Where((double val, int i) => signalIn.XData[i] >= overlaps.Item2).Average();
			}

			overlapMeans = new Tuple<double?, double?>(curOverlapStart, curOverlapEnd);


			try
			{
				var windowFunction = GenerateWindowFunction(windowFunctionType, signalIn.Start, overlaps.Item1, overlaps.Item2, signalIn.End);
				var xData = signalIn.XData;
				// The weights are saved as their own stage and then multiplied into the offset
				// data, so in an overlap the two neighbours' contributions form a weighted blend.
				windowScalingFactors = offsettedSignal.Select((double val, int i) => windowFunction.at(xData[i])).ToArray();
				intermediateSignals[IntermediatePlotType.ScaledWindowFunction] = windowScalingFactors;
				windowedSignal = offsettedSignal.Select((double val, int i) => val * windowFunction.at(xData[i])).ToArray();
				intermediateSignals[IntermediatePlotType.Blended] = windowedSignal;
			}
			catch (Exception e)
			{
				throw new Exception("Error cross-blending data", e);
			}

			try
			{
				// The first signal seeds the quilt; each later one either overlaps its tail or
				// follows a gap.
				if (quilt.Data == null)
				{
					quilt.Data = windowedSignal;
				}
				else
				{
					List<double> temp = quilt.Data.ToList();
					if (quilt.End >= signalIn.Start)
					{
						// Example: the quilt ends at 200, the signal starts at 190, res 1, so 11
						// samples are summed into the last 11 quilt samples and the rest is
						// appended.
						int overlapSizeInSamples = (int)Math.Round((quilt.End - signalIn.Start) * signalIn.Resolution) + 1;
						int prevTerminus = temp.Count();
						for (int i = 0; i < overlapSizeInSamples; i++)
						{
							temp[prevTerminus - (overlapSizeInSamples - i)] += windowedSignal[i];
						}
						temp.AddRange(windowedSignal.Where((v, i) => i >= overlapSizeInSamples));
					}
					else
					{
						// Example: the quilt ends at 200, the signal starts at 205, res 1, so 4
						// NaN samples fill x = 201 to 204 before the signal is appended.
						temp.AddRange(Enumerable.Repeat<double>(double.NaN, (int)Math.Round((signalIn.Start - quilt.End) * signalIn.Resolution) - 1));
						temp.AddRange(windowedSignal);
					}
					quilt.Data = temp.ToArray();
				}
			}
			catch (Exception e)
			{
				throw new Exception("Error stitching data", e);
			}
			
		}

		/// <summary>
		/// Maps the window type to a calculator; any type without a case throws.
		/// </summary>
		private static WindowCalculator GenerateWindowFunction(WindowFunctionType windowFunction, double windowStart, double? startRampEnd, double? endRampStart, double windowEnd)
		{
			switch (windowFunction)
			{
				case WindowFunctionType.Linear:
					return new LinearWindowCalculator(windowStart, startRampEnd, endRampStart, windowEnd);
				default:
					throw new Exception($"Window function {windowFunction.ToString()} not implemented");
			}
		}

	}
}
