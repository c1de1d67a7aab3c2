/*
 * Opens with a recorded ring-down trace, computes a Morlet wavelet scalogram of it on pool
 * threads, averages the scalogram over frequency and fits an exponential decay to the part after
 * its peak. StartCalculation is the single entry point: it coalesces repeated requests through
 * restartEvent, stops on cancelEvent, and on success runs the decay fit and enables Accept and the
 * export controls. UI updates from workers go through Invoke wrappers. PlotZ stores the normalised
 * scalogram in the cwt_ fields, which CalculateCWTDecay and the CSV export then read. Callers read
 * the fitted start and decay time through WindowStart and WindowWidth once DialogResult is OK.
 */
using Lorvovia.Controls;
using Lorvovia.Metric;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Threading;
using System.Windows.Forms;

namespace AnalysisStudio.NanoIR
{
	public partial class UtilityIRTimeWindow : Form
	{
		#region Private Variables

		/// <summary>
		/// Never reset once set, so after Cancel or closing every later run stops at its first
		/// check and reports false.
		/// </summary>
		ManualResetEvent cancelEvent = new ManualResetEvent(false);
		ManualResetEvent restartEvent = new ManualResetEvent(false);
		/// <summary>
		/// Starts signalled and is reset while a run is in progress; buttonAccept_Click blocks on
		/// it.
		/// </summary>
		ManualResetEvent completeEvent = new ManualResetEvent(true);

		/// <summary>
		/// Ring-down samples and their time axis as scaled in the constructor; CalculateCWT reads
		/// them through GetRingdown.
		/// </summary>
		double[] ring_data;
		double ring_start;
		double ring_incr;

		double[,] cwt_data;
		double cwt_xstart;
		double cwt_xincr;
		double cwt_ystart;
		double cwt_yincr;

		/// <summary>
		/// Truncates the text box value to an int; it is read from the worker thread at the start
		/// of each run.
		/// </summary>
		int XRes { get { return (int)tbTimeResolution.Value; } }

		int YRes { get { return (int)tbFreqResolution.Value; } }

		private object interlock = new object();
		bool threadRunning = false;

		#endregion Private Variables

		/// <summary>
		/// Morlet centre parameter passed as s to Morlet.
		/// </summary>
		double Sigma = 6;

		/// <summary>
		/// Both properties return the read-only result boxes, filled by ShowResults after a
		/// successful fit.
		/// </summary>
		public DataValue WindowStart
		{
			get { return tbStartTime.DataValue; }
		}

		public DataValue WindowWidth
		{
			get { return tbDecayTime.DataValue; }
		}

		#region User Methods

		/// <summary>
		/// Start and increment are multiplied by 1000 once here; the deflection plot, GetRingdown
		/// and CalculateCWT all use the scaled values. DialogResult defaults to Cancel so only
		/// Accept yields OK.
		/// </summary>
		public UtilityIRTimeWindow(double[] ring_data, double ring_start, double ring_incr)
		{
			this.ring_data = ring_data;
			this.ring_start = ring_start * 1e03;
			this.ring_incr = ring_incr * 1e03;

			InitializeComponent();

			this.DialogResult = DialogResult.Cancel;
		}

		private void CalculateCWT(Action<bool> callback = null)
		{
			double ring_start;
			double ring_incr;
			double[,] scalogram = null;

			var ringdown = GetRingdown(out ring_start, out ring_incr);
			// ring_incr divided by 1e6 is the sample spacing in the units used for xData below; it
			// scales every convolution sum.
			double dt = ring_incr / 1e6;

			int N = XRes;    // number of time bins
			double b = 0;
			// The time axis spans 0 to 200 over N bins, e.g. N = 100 gives XIncr ≈ 2.0202; with N
			// = 1 the divisor is zero, and the designer gives both resolution boxes a minimum of
			// 2.
			double XIncr = (200 - b) / (N - 1);

			int T = YRes;    // number of frequency bins
			double YStart = 0;
			double YMax = 4;
			// Frequency axis spans 0 to 4 over T bins, e.g. T = 100 gives YIncr ≈ 0.0404.
			double YIncr = (YMax - YStart) / (T - 1);

			// completed amplitude values at each time-frequency point
			scalogram = new double[N, T];

			// init GUI progress bar
			InitProgressBar(numTicks: T);

			// Number of threads to spawn
			int NThreads = Environment.ProcessorCount;

			// Create a bunch of wait handles; each thread releases a wait handle before exiting
			ManualResetEvent[] completeEvent = new ManualResetEvent[NThreads];

			// Zero-based y index to start at calculating
			int y_index_start = 0;

			// Y-axis increment between threads
			int y_index_increment = T / NThreads;

			// Each pool item gets its index as obj and a contiguous block of rows; e.g. T = 100 on
			// 8 processors gives blocks of 12, and the last item takes rows 84 to 99.
			int erg;
			for (erg = 0; erg < NThreads; erg++)
			{
				completeEvent[erg] = new ManualResetEvent(false);
				// Queue the work
				ThreadPool.QueueUserWorkItem(
					new WaitCallback((obj) =>
					{
						// Number of the current thread
						var x = (int)obj;
						// This local array shadows the completeEvent field; these per-thread
						// events only feed the WaitAll below.
						ManualResetEvent myEvent = completeEvent[x];

						// Calculate starting index based on the thread number
						int y_start = y_index_start + (x * y_index_increment);

						// Calculate ending index
						int y_end = y_start + y_index_increment;

						// Unless this is the last thread, in which case calculate all the way to the end
						if (x == NThreads - 1)
						{
							// Absorbs the remainder of T / NThreads; if T < NThreads the increment
							// is 0 and this last item computes every row.
							y_end = T;
						}

						// Loop through each frequency, normalizing the Morlet wavelet for each frequency
						// by reusing the same array for each frequency.  
						// Loop through just those indices assigned to this thread right now.
						for (int y = y_start; y < y_end; y++)
						{
							// Every early exit sets this thread's event first, otherwise WaitAll
							// would never return.
							if (this.cancelEvent.WaitOne(0) == true)
							{
								myEvent.Set();
								return;
							}

							if (this.restartEvent.WaitOne(0) == true)
							{
								myEvent.Set();
								return;
							}

							// Calculate y-axis scale factor
							double S = (YStart + y * YIncr) * 1e6;     // scale factor

							// Frequency is inverse of this scale factor
							double frequency = 1 / S;

							// Create a Morlet wavelet of same length as ring-down and correcponding amplitude
							Complex[] morlet = new Complex[ringdown.Length * 2];

							// Builds 2·L conjugated wavelet samples (L = ring-down length) with
							// times from ring_start − L·ring_incr to ring_start + (L−1)·ring_incr,
							// divided by frequency, which is 1/S. For y = 0, S is 0 and frequency
							// is +Infinity, so every sample is evaluated at t = 0 and the
							// 1/√frequency factor below makes that row's amplitudes 0.
							for (int i = 0; i < morlet.Length; i++)
							{
								if (this.cancelEvent.WaitOne(0) == true)
								{
									myEvent.Set();
									return;
								}

								if (this.restartEvent.WaitOne(0) == true)
								{
									myEvent.Set();
									return;
								}

								// X-index of where data zero-crossing is
								var zeroIndex = i - ringdown.Length;

								// Calculate x-axis value at this X-index
								var xData = (ring_start + (zeroIndex * ring_incr)) / 1e6;

								// Need the complex conjugate for the convolution
								morlet[i] = System.Numerics.Complex.Conjugate(this.Morlet(this.Sigma, xData / frequency));
							}

							// Loop through moving the Morlet to each time position and convolve by summing products
							for (int column = 0; column < N; column++)
							{
								// Column c reads morlet from offset L − (c·L)/N (integer
								// division), sliding the wavelet across the trace; e.g. L = 1000,
								// N = 100, c = 50 reads morlet[500..1499]. Offsets stay between 1
								// and L, so indexes stay inside 0..2L−1.
								if (this.cancelEvent.WaitOne(0) == true)
								{
									myEvent.Set();
									return;
								}

								if (this.restartEvent.WaitOne(0) == true)
								{
									myEvent.Set();
									return;
								}

								// Total for this convolution
								Complex total = 0;

								// Loop across the ring-down
								for (int i = 0; i < ringdown.Length; i++)
								{
									// Sum all the cross products
									total += ringdown[i] * morlet[ringdown.Length - ((column * ringdown.Length) / N) + i];
								}

								// Calculate amplitude from real and imaginary parts of total
								scalogram[column, y] = Amplitude(1 / Math.Sqrt(Math.Abs(frequency)) * total * dt);
							}

							// Step the progress bar out
							this.TickProgressBar();
						}

						// Signal that this thread has completed
						myEvent.Set();
					}), erg);
			}

			// Wait for all the threads to finish before proceeding
			var handles = completeEvent as WaitHandle[];
			// Blocks the calculation thread, not the UI thread, until every row block has finished
			// or bailed out.
			WaitHandle.WaitAll(handles);

			// A cancelled run neither plots nor stores its scalogram.
			if (this.cancelEvent.WaitOne(0) == true)
			{
				if (callback != null)
				{
					callback(false);
				}
				return;
			}

			PlotZ(scalogram, b, XIncr, YStart, YIncr);

			// Restart is checked only after PlotZ, so a restarted run still plots and stores its
			// scalogram before reporting false.
			if (this.restartEvent.WaitOne(0) == true)
			{
				if (callback != null)
				{
					callback(false);
				}

				return;
			}

			if (callback != null)
			{
				callback(true);
			}
		}

		/// <summary>
		/// Runs on the worker after a successful CWT; the decay fit depends on the cwt_ fields that
		/// PlotZ stored.
		/// </summary>
		private void CalculateDecayTime()
		{
			double start;
			var decay = CalculateCWTDecay(out start);

			ShowResults(start, decay);
		}

		/// <summary>
		/// Re-invokes itself on the UI thread, then writes both results as microsecond values.
		/// </summary>
		private void ShowResults(double start, double decay)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<double, double>(ShowResults), new object[] { start, decay });
				return;
			}

			this.tbStartTime.ValueMicro = start;
			this.tbDecayTime.ValueMicro = decay;
		}

		/// <summary>
		/// Works on the normalised scalogram. Each time bin is averaged over all frequencies, the
		/// mean of the last third is subtracted as a baseline, and the curve is divided by its
		/// peak. Only the segment from the peak onward is fitted. Returns 0 with start 0 if no
		/// scalogram is stored yet.
		/// </summary>
		private double CalculateCWTDecay(out double start)
		{
			double xStart;
			double xIncr;
			double yStart;
			double yIncr;

			var scalogram = GetCWT(out xStart, out xIncr, out yStart, out yIncr);

			if (scalogram == null)
			{
				start = 0;
				return 0;
			}

			int N = scalogram.GetLength(0);
			int freqCount = scalogram.GetLength(1);

			int i;
			var totals = new double[N];

			// Calculate average over times
			for (i = 0; i < totals.Length; i++)
			{
				double total = 0;

				for (int j = 0; j < freqCount; j++)
				{
					total += scalogram[i, j];
				}

				totals[i] = total / freqCount;
			}

			// Take average for last 1/3 of data
			double sum = 0;
			int numAverages = 0;
			// Baseline window starts at (int)(2N/3), e.g. N = 100 averages bins 66 to 99, which is
			// 34 values.
			for (i = (int)(2.0 * N / 3.0); i < N; i++)
			{
				sum += totals[i];
				numAverages++;
			}

			double average = sum / numAverages;

			// Subtract that average
			for (i = 0; i < N; i++)
			{
				totals[i] -= average;
			}

			// Find point where maximum exists
			int maxIndex = 0;
			// Starting from 0 means only positive baseline-corrected totals can be picked as the
			// peak.
			double max = 0;

			for (i = 0; i < N; i++)
			{
				if (totals[i] > max)
				{
					max = totals[i];
					maxIndex = i;
				}
			}

			// normalize
			for (i = 0; i < N; i++)
			{
				totals[i] /= max;
			}

			Plot(this.waveformPlotCWTData, totals, xStart, xIncr);

			// Get rest of data starting at start point (max point to end of data)
			var decayNormData = new double[N - maxIndex];
			// Fit x values start at the peak's time, so the fitted amplitude refers to absolute
			// time, not time since the peak.
			var decayStart = xStart + maxIndex * xIncr;

			for (i = 0; i < decayNormData.Length; i++)
			{
				decayNormData[i] = totals[i + maxIndex];
			}

			// Do curve fit on data
			double amp;
			double offset;

			var decayTime = DecayTime(decayNormData, decayStart, xIncr, out amp, out offset);

			// Plot curve-fit
			for (i = 0; i < decayNormData.Length; i++)
			{
				var xVal = decayStart + i * xIncr;
				// Overwrites the extracted data with the fitted curve, so the decay plot shows the
				// fit while waveformPlotCWTData keeps the measured curve.
				decayNormData[i] = amp * Math.Exp(-xVal / decayTime) + offset;
			}

			Plot(this.waveformPlotCWTDecay, decayNormData, decayStart, xIncr);

			start = decayStart;

			return decayTime;
		}
		
		/// <summary>
		/// Least-squares exponential fit of data against absolute x values. It returns −1/b as the
		/// time constant, e.g. b = −0.05 gives 20 in the x units (the 0–200 time axis). The c
		/// output is discarded and offset is reported as 0.
		/// </summary>
		private double DecayTime(double[] data, double start, double incr, out double amp, out double offset)
		{
			// size of data to fit
			int N = data.Length;

			// x-values array
			var x = new double[N];

			// fill x-value array with actual x-values for the curve fit
			for (int i = 0; i < N; i++)
			{
				x[i] = start + i * incr;
			}

			double a;
			double b;
			double c;
			NationalInstruments.Analysis.Math.CurveFit.ExponentialFit(x, data, NationalInstruments.Analysis.Math.FitMethod.LeastSquare, out a, out b, out c);

			amp = a;
			offset = 0;
			return -1 / b;
		}

		/// <summary>
		/// Marshals to the UI thread, since the worker calls this.
		/// </summary>
		private void Plot(WaveformPlot targetPlot, double[] data, double start, double incr)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<WaveformPlot, double[], double, double>(this.Plot), new object[] { targetPlot, data, start, incr });
				return;
			}

			targetPlot.PlotY(data, start, incr);
		}

		/// <summary>
		/// Normalises zData in place to 0..1 (min to 0, max to 1), which matches the designer's
		/// fixed colour-scale range of 0 to 1.
		/// </summary>
		private void PlotZ(double[,] zData, double xStart, double xIncr, double yStart, double yIncr)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<double[,], double, double, double, double>(this.PlotZ), new object[] { zData, xStart, xIncr, yStart, yIncr });
				return;
			}

			// Find min max
			double min = double.PositiveInfinity;
			double max = double.NegativeInfinity;

			foreach (var elem in zData)
			{
				if (elem > max)
				{
					max = elem;
				}

				if (elem < min)
				{
					min = elem;
				}
			}

			// Convert data to 0 - 1 range
			double lowerNormDelta = 0 - min;
			// E.g. min 2 and max 6 give scale 0.25, so a value of 4 becomes (4 − 2)·0.25 = 0.5.
			double scale = 1 / (max - min);

			int xCount = zData.GetLength(0);
			int yCount = zData.GetLength(1);

			for (int x = 0; x < xCount; x++)
			{
				for (int y = 0; y < yCount; y++)
				{
					zData[x, y] = ((zData[x, y] + lowerNormDelta) * scale);
				}
			}

			// store for export
			cwt_data = zData;
			// The same normalised array is kept for export and for CalculateCWTDecay.
			cwt_xstart = xStart;
			cwt_xincr = xIncr;
			cwt_ystart = yStart;
			cwt_yincr = yIncr;

			// plot 
			intensityGraph1.Plot(zData, xStart, xIncr, yStart, yIncr);
		}

		/// <summary>
		/// Returns the stored array and the scaled values without copying them.
		/// </summary>
		public double[] GetRingdown(out double start, out double incr)
		{
			// return times in us
			start = ring_start;
			incr = ring_incr;

			return ring_data;
		}

		/// <summary>
		/// Returns null with zero axes until the first PlotZ.
		/// </summary>
		public double[,] GetCWT(out double xStart, out double xIncr, out double yStart, out double yIncr)
		{
			xStart = this.cwt_xstart;
			xIncr = this.cwt_xincr;
			yStart = this.cwt_ystart;
			yIncr = this.cwt_yincr;

			return this.cwt_data;
		}

		private System.Numerics.Complex Morlet(double s, double t)
		{
			// Complex Morlet wavelet (e^{i·s·t} − e^{−s²/2})·e^{−t²/2}/π^{1/4}; the subtracted
			// term makes the wavelet's mean zero.
			return ((Math.Cos(s * t) + (System.Numerics.Complex.ImaginaryOne) * Math.Sin(s * t)) - Math.Exp(-(s * s) / 2)) * Math.Exp(-(t * t) / 2) / Math.Pow(Math.PI, 0.25);
		}

		private double Amplitude(System.Numerics.Complex value)
		{
			// Magnitude of the complex value, i.e. √(re² + im²).
			return Math.Sqrt(value.Real * value.Real + value.Imaginary * value.Imaginary);
		}


		private double Phase(System.Numerics.Complex value)
		{
			return Math.Atan2(value.Imaginary, value.Real);
		}

		#endregion User Methods

		#region Thread Safe Methods


		private void InitProgressBar(int numTicks, int initialValue = 0)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<int, int>(this.InitProgressBar), new object[] { numTicks, initialValue });
				return;
			}

			this.progressBar.Minimum = 0;
			this.progressBar.Maximum = numTicks;
			this.progressBar.Value = initialValue;
		}

		private void TickProgressBar()
		{
			// Skipped once cancel is set, so workers stop marshalling progress to the form after
			// Cancel or closing.
			if (this.cancelEvent.WaitOne(0) == true)
			{
				return;
			}

			if (this.InvokeRequired)
			{
				this.Invoke(new Action(this.TickProgressBar));
				return;
			}

			this.progressBar.Value += 1;
		}


		private void EnableAcceptButton(bool bEnable = true)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<bool>(this.EnableAcceptButton), new object[] { bEnable });
				return;
			}

			// Accept and all four export controls always change state together.
			this.buttonAccept.Enabled = bEnable;
			this.buttonExportCWTToCSV.Enabled = bEnable;
			this.buttonExportDecayToCSV.Enabled = bEnable;
			this.linkLabelExportCWTasCSV.Enabled = bEnable;
			this.linkLabelExportDecayToCSV.Enabled = bEnable;

			if (bEnable == true)
			{
				// After success the bar is reset to its minimum and disabled.
				progressBar.Value = progressBar.Minimum;
				progressBar.Enabled = false;
			}
		}

		#endregion Thread Safe Methods

		#region Calculation Control

		/// <summary>
		/// Disables the result controls first, so stale results can't be accepted while inputs
		/// change.
		/// </summary>
		void StartCalculation()
		{
			this.EnableAcceptButton(false);

			lock (this.interlock)
			{
				// While a run is active this only flags a restart; the running worker restarts
				// once it notices, so many edits during one run collapse into a single rerun.
				if (this.threadRunning == true)
				{
					this.restartEvent.Set();
					return;
				}

				// Cleared under the lock before queuing so the new run does not see the old
				// restart request.
				this.restartEvent.Reset();
				this.completeEvent.Reset();
				this.threadRunning = true;

				ThreadPool.QueueUserWorkItem(
					new WaitCallback((_) => 
					{
						this.CalculateCWT(bOk =>
						{
							// On cancel the worker leaves threadRunning true and completeEvent
							// reset; cancel is never cleared, so no later run is started.
							if (this.cancelEvent.WaitOne(0) == false)
							{
								lock (this.interlock)
								{
									this.threadRunning = false;
								}

								this.completeEvent.Set();
								// threadRunning is already false here, so this recursive call
								// queues a fresh run instead of only flagging another restart.
								if (this.restartEvent.WaitOne(0) == true)
								{
									//Re-start calculation
									StartCalculation();
									return;
								}

								// The decay fit and enabling of the buttons happen only for a run
								// that completed without cancel or restart.
								if (bOk == true)
								{
									CalculateDecayTime();

									EnableAcceptButton(bOk);
								}
							}
						});
					}));
			}
		}
		#endregion Calculation Control

		#region Event Handlers

		/// <summary>
		/// The raw trace is plotted only when present, but StartCalculation runs in either case.
		/// </summary>
		void UtilityIRTimeWindow_Load(object sender, EventArgs e)
		{
			if (ring_data != null)
			{
				waveformGraph1.PlotY(this.ring_data, this.ring_start, this.ring_incr);
			}

			this.StartCalculation();
		}

		void tbTimeResolution_ValueUpdated()
		{
			StartCalculation();
		}

		void tbFreqResolution_ValueUpdated()
		{
			StartCalculation();
		}

		private void buttonAccept_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			// completeEvent is set by the time Accept is enabled, so the wait only matters if a
			// run starts between enabling and the click.
			completeEvent.WaitOne();
			this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// For a modally shown form, setting DialogResult also closes it, and FormClosing sets
			// cancel again.
			cancelEvent.Set();
			this.DialogResult = DialogResult.Cancel;
		}

		private void UtilityIRTimeWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
			cancelEvent.Set();
		}
		
		#endregion Event Handlers
		#region File Export
		/// <summary>
		/// Two rows: row 0 holds the reconstructed x values and row 1 the measured normalised curve
		/// (not the fit).
		/// </summary>
		double[,] DecayData
		{
			get
			{
				// Export X and Y values together
				double[,] data;
				double[] yData;
				double start;
				double incr;

				yData = GetPlotData(this.waveformPlotCWTData, out start, out incr);

				data = new double[2, yData.Length];

				for (int i = 0; i < yData.Length; i++)
				{
					var x = start + incr * i;
					data[0, i] = x;
					data[1, i] = yData[i];
				}

				return data;
			}
		}

		private static double[] GetPlotData(WaveformPlot plot, out double start, out double incr)
		{
			var yData = plot.GetYData();
			var xData = plot.GetXData();

			start = xData[0];
			double end = xData[xData.Length - 1];

			// The increment is rebuilt from the first and last x values, assuming even spacing.
			incr = (end - start) / (xData.Length - 1);

			return yData;
		}

		/// <summary>
		/// Writes one text line per second index j, joining data[i, j] over i. DecayData therefore
		/// becomes x,y columns, and cwt_data becomes one line per frequency bin with one value per
		/// time bin.
		/// </summary>
		private static void ExportToCSV(TextWriter writer, char separator, double[,] data)
		{
			// Always use en-US number format
			var culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

			int x = data.GetLength(0);
			int y = data.GetLength(1);

			for (int j = 0; j < y; j++)
			{
				// Write data
				bool first = true;
				for (int i = 0; i < x; i++)
				{
					// separator delimited per column (row-wise)
					if (first == false)
					{
						writer.Write(separator);
					}
					first = false;

					writer.Write(data[i, j].ToString(culture));
				}
				writer.Write("\r\n");
			}
		}

		private static void ExportToCSV(double[,] data, IWin32Window owner = null)
		{
			try
			{
				SaveFileDialog saveDlg = new SaveFileDialog();
				saveDlg.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.txt)|*.txt";

				if (saveDlg.ShowDialog(owner) == DialogResult.OK)
				{
					StreamWriter sw = new StreamWriter(saveDlg.FileName);
					// Only csv and txt extensions write data; any other extension leaves the
					// created file empty.
					var ext = Program.Ext(saveDlg.FileName).ToLower();

					if (ext == "csv")
					{
						ExportToCSV(sw, ',', data);
					}
					else if (ext == "txt")
					{
						ExportToCSV(sw, '\t', data);
					}

					sw.Close();
				}
			}
			catch (Exception e)
			{
				// Dialog, file and write errors are all reported through the message helper
				// instead of propagating.
				Program.ShowErrorMessage(e, "Unable to write to text file.");
			}
		}

		private void buttonExportCWTToCSV_Click(object sender, EventArgs e)
		{
			// cwt_data is already normalised to 0..1 by PlotZ.
			ExportToCSV(this.cwt_data, this);
		}

		private void linkLabelExportCWTasCSV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ExportToCSV(this.cwt_data, this);
		}

		private void buttonExportDecayToCSV_Click(object sender, EventArgs e)
		{
			ExportToCSV(this.DecayData, this);
		}

		private void linkLabelExportDecayToCSV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ExportToCSV(this.DecayData, this);
		}

		#endregion File Export
	}
}
