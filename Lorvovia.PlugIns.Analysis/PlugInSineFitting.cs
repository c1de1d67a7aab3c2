/*
 * Fits a sine model A·sin(F·x + P) + S to every 1D input of the plug-in and shows the results in a
 * modal preview dialog. ShowDialog builds the controls and form. Do refits each input into a
 * five-value coefficient item in Output. LoadOutput turns those items into grid values, fitted
 * curves, a ratio and phase-difference table for consecutive input pairs, and mean and deviation
 * figures. Control events rerun Do and LoadOutput, or write comma or tab files from Output and the
 * table. Phases stay in radians and are converted to degrees only for display and export.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.Utilities;
using static Lorvovia.Utilities.Exceptions;
using SVD;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// Plug-in that runs sine fitting over its inputs; it is marked unsafe because Fit pins the
    /// coefficient and sample arrays and passes raw pointers to the SVD routines.
    /// </summary>
    public unsafe class PlugInSineFitting : PlugInView1D
    {
        #region Variables

        /// <summary>
        /// One visibility flag per input, in Input order. LoadOutput applies it to each rebuilt
        /// fitted curve and UpdateOutputSignalsVisibility refreshes it from the preview, so
        /// checkbox state survives a refit.
        /// </summary>
        bool[] m_OutputPlotsVisible;

        FormPlugInView1D m_plugInForm;
        ControlSineFitting m_controls;
        /// <summary>
        /// Rows hold the amplitude ratio and the phase difference in radians for input pairs 0-1,
        /// 2-3 and so on; LoadOutput rebuilds it and paramControl_Save exports it.
        /// </summary>
        double[,] table;

        /// <summary>
        /// Chooses the display and export unit for phases; the fitted values themselves stay in
        /// radians.
        /// </summary>
        private bool isDegrees = true;

        #endregion Variables

        #region Construction/Destruction

        #endregion Construction/Destruction

        #region PlugIn Settings

        public override string Name
        {
            get { return "Sine Fitting"; }
        }

        public override string Description
        {
            get { return "Do the sine fitting for sine curve"; }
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

        #endregion PlugIn Settings

        #region PlugInView

        /// <summary>
        /// Gets the plug-in view user control
        /// </summary>
        public override PlugInControl View
        {
            // Null until ShowDialog has created the controls.
            get { return m_controls; }
        }

        /// <summary>
        /// Fixed angular frequency from the controls, multiplied directly with x in the model. Null
        /// makes Fit estimate it from level crossings and refine it; a value makes Fit hold it
        /// fixed.
        /// </summary>
        public double? Frequency
        {
            get { return m_controls.Frequency; }
            set { m_controls.Frequency = value; }
        }

        /// <summary>
        /// Displays a modal dialog for this PlugIn
        /// </summary>
        /// <param name="owner">Parent window that will be set on this PlugIn's dialog</param>
        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // Only the first item is type-checked here, while Do later casts every input to
            // PlugInData1D. Returning Cancel leaves the form and controls uncreated.
            if (Input == null || Input[0] == null || !(Input[0] is PlugInData1D))
                return DialogResult.Cancel;
            // The controls, and later the amplitude mean and deviation, take the first input's
            // units.
            m_controls = new ControlSineFitting(((PlugInData1D)Input[0]).XUnits, ((PlugInData1D)Input[0]).YUnits);

            m_plugInForm = new FormPlugInView1D(this, m_controls);
            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();

            // Every curve starts visible.
            m_OutputPlotsVisible = new bool[Input.Count()];
            for (int i = 0; i < Input.Count(); i++)
            {
                m_OutputPlotsVisible[i] = true;
            }

            m_plugInForm.Preview.SetInputColumnWidth(1, 90);
            m_plugInForm.Preview.SetOutputColumnWidth(1, 130);
            m_plugInForm.Preview.SetInputColumnWidth(2, 50);
            m_plugInForm.Preview.SetOutputColumnWidth(2, 80);
            // Columns 3 to 7 receive the five Coeffs values in ToArray order, matching the 3 + i
            // index used by LoadOutput.
            m_plugInForm.Preview.AddOutputColumn("Amplitude(A)");
            m_plugInForm.Preview.SetOutputColumnWidth(3, 80);
            m_plugInForm.Preview.AddOutputColumn("Frequency(F)");
            m_plugInForm.Preview.SetOutputColumnWidth(4, 80);
            m_plugInForm.Preview.AddOutputColumn("Phase(P)");
            m_plugInForm.Preview.SetOutputColumnWidth(5, 80);
            m_plugInForm.Preview.AddOutputColumn("Shift(S)");
            m_plugInForm.Preview.SetOutputColumnWidth(6, 80);
            m_plugInForm.Preview.AddOutputColumn("Rms(R)");
            m_plugInForm.Preview.SetOutputColumnWidth(7, 80);

            // Fitting runs before the handlers are attached and before LoadOutput, which reads
            // Output.
            Do();
            m_plugInForm.Preview.SelectInput += Preview_SelectInput;
            m_plugInForm.Preview.NotifyOutputItemChecked += UpdateOutputSignalsVisibility;
            m_controls.UpdateParameters += paramControl_UpdateParameters;
            m_controls.InverseCal += paramControl_Inverse;
            m_controls.SaveCal += paramControl_Save;
            m_controls.SaveRawCal += paramControl_SaveRaw;
            m_controls.SaveDeltaPhase += m_controls_SaveDeltaPhase;
            m_controls.UnitBtnChanged += paramControl_UnitBtnChanged;
            m_controls.UpdateInputViewSelectionChanged += LoadOutput;
            LoadOutput();
            // Blocks until the dialog closes; the handlers are then detached in reverse order so
            // later events from the controls or preview no longer reach this instance.
            DialogResult ret = m_plugInForm.ShowDialog(owner);
            m_controls.UpdateInputViewSelectionChanged -= LoadOutput;
            m_controls.UnitBtnChanged -= paramControl_UnitBtnChanged;
            m_controls.SaveDeltaPhase -= m_controls_SaveDeltaPhase;
            m_controls.SaveRawCal -= paramControl_SaveRaw;
            m_controls.SaveCal -= paramControl_Save;
            m_controls.InverseCal -= paramControl_Inverse;
            m_controls.UpdateParameters -= paramControl_UpdateParameters;
            m_plugInForm.Preview.NotifyOutputItemChecked -= UpdateOutputSignalsVisibility;
            m_plugInForm.Preview.SelectInput -= Preview_SelectInput;

            return ret;
        }

        public override void Show(IWin32Window owner)
        {
        }

        #endregion PlugInView

        #region Methods

        /// <summary>
        /// Replaces Output with one five-point item per input, in Input order. Each item holds the
        /// fitted amplitude, frequency, phase, offset and RMS residual rather than a curve, and
        /// LoadOutput matches coefficients back to inputs by that order. It reads Frequency from
        /// the controls, so ShowDialog must have created them. An exception from Fit leaves Output
        /// holding only the items built before it.
        /// </summary>
        public override void Do()
        {
            Output.Clear();
            //get sinefitting data 
            foreach (PlugInData1D data in Input)
            {
                // Frequency is read on each run, so changing it and calling Do refits every input.
                double[] fit = Fit(data.XData, data.YData, Frequency).ToArray();
                PlugInData1D op = new PlugInData1D(fit.Length); ;
                op.Name = "Sine Fitting (" + data.Name + ")";
                op.DataType = data.DataType;
                op.DataTypeLabel = data.DataTypeLabel;
                op.XLabel = (data as PlugInData1D).XLabel;
                op.XUnits = (data as PlugInData1D).XUnits;
                op.YUnits = (data as PlugInData1D).YUnits;
                for (int i = 0; i < fit.Length; ++i)
                    op[i] = fit[i];
                Output.Add(op);
                op.SrcReference = data.Reference;
            }
        }

        /// <summary>
        /// Turns the coefficient items in Output into what the dialog shows: grid values, a fitted
        /// curve per input sampled at that input's own x values, the pair table, and the mean and
        /// standard deviation of amplitude and phase. Output must come from Do over the current
        /// Input, because coefficients and inputs are paired by position.
        /// </summary>
        public void LoadOutput()
        {

            PlugInDataCollection outPut = new PlugInDataCollection();
            // Holds one list of five coefficients per Output item, indexed like Input.
            List<List<double>> m_ArrValues = new List<List<double>>();
            if (Output.Count > 0)
            {
                int k = 0;
                //display fit results
                foreach (PlugInData1D data in Output)
                {
                    // Each coefficient passes through a DataValue set to six significant digits
                    // and is written against this coefficient item.
                    Lorvovia.Metric.DataValue value = new DataValue("0");
                    value.SignificantDigits = 6;
                    m_ArrValues.Add(new List<double>());
                    List<double> list = m_ArrValues.ElementAt(k);
                    for (int i = 0; i < data.Data.Length; ++i)
                    {
                        value.Value = data.Data[i];
                        list.Add(value.Value);
                        // These unformatted strings go against the coefficient items; the loop at
                        // the end writes formatted values against the curve items once they become
                        // the preview's output.
                        m_plugInForm.Preview.SetOutputValue(3 + i, data, value.ScientificString);
                        
                    }
                    k++;
                }


                ///output fitted curves

                int s = 0;
                // Builds the displayed curves in a separate collection, so Output keeps the
                // coefficients for export.
                for (int i = 0; i < Input.Count(); ++i)
                {
                    PlugInData1D data;
                    data = Input[i] as PlugInData1D;
                    double[] xData = data.XData;
                    PlugInData1D op = new PlugInData1D(xData.Length);
                    op.Start = data.Start;
                    op.Resolution = data.Resolution;
                    op.Name = "Sine Fitting (" + data.Name + ")";
                    op.GroupLabel = data.GroupLabel;
                    op.DataType = data.DataType;
                    op.DataTypeLabel = data.DataTypeLabel;
                    op.XLabel = data.XLabel;
                    op.XUnits = data.XUnits;
                    op.YUnits = data.YUnits;
                    // Relies on m_OutputPlotsVisible having one entry per input.
                    op.IsVisible = m_OutputPlotsVisible[i];
                    // Coeffs needs exactly five values, which every coefficient item carries.
                    Coeffs coef = new Coeffs(m_ArrValues.ElementAt(s).ToArray());

                    for (int j = 0; j < xData.Length; ++j)
                        op[j] = coef.Calculate(xData[j]);


                    outPut.Add(op);
                    op.SrcReference = data.Reference;

                    s++;
                }

                ///table
                #region table
                table = new double[s / 2, 2];
                // Integer halving pairs inputs 0-1, 2-3 and so on; with five inputs s is 5, the
                // table gets two rows and the fifth input is left out. Column 0 is first amplitude
                // over second and column 1 is first phase minus second, unless Inverse swaps the
                // roles. For amplitudes 2 and 4 the row holds 0.5, or 2 when inverted.
                for (int i = 0; i < s / 2; i++)
                {
                    if (!m_controls.Inverse)
                    {
                        table[i, 0] = m_ArrValues.ElementAt(2 * i).ElementAt(0) / m_ArrValues.ElementAt(2 * i + 1).ElementAt(0);
                        table[i, 1] = m_ArrValues.ElementAt(2 * i).ElementAt(2) - m_ArrValues.ElementAt(2 * i + 1).ElementAt(2);
                    }
                    else
                    {
                        table[i, 0] = m_ArrValues.ElementAt(2 * i + 1).ElementAt(0) / m_ArrValues.ElementAt(2 * i).ElementAt(0);
                        table[i, 1] = m_ArrValues.ElementAt(2 * i + 1).ElementAt(2) - m_ArrValues.ElementAt(2 * i).ElementAt(2);
                    }
                }
                #endregion

                ///average and deviation
                #region Average And Deviation

                double[] ArrAmp = new double[Output.Count];
                // Amplitudes (element 0) and phases (element 2) of all outputs feed the summary
                // statistics.
                double[] ArrPhase = new double[Output.Count];
                for (int i = 0; i < Output.Count; i++)
                {
                    ArrAmp[i] = m_ArrValues.ElementAt(i).ElementAt(0);
                    ArrPhase[i] = m_ArrValues.ElementAt(i).ElementAt(2);

                }

                Lorvovia.Metric.DataValue Ave_Amp = new DataValue("0");
                // Coefficients are in base units, so the mean is converted from Prefix.None to the
                // first input's Y prefix and tagged with that input's metric.
                Ave_Amp.Value = DataValue.Convert((Double)Mean(ArrAmp), Prefix.None, ((PlugInData1D)Input[0]).YUnits.Prefix);
                Ave_Amp.Units.Metric = ((PlugInData1D)Input[0]).YUnits.Metric;
                Ave_Amp.Units.Prefix = ((PlugInData1D)Input[0]).YUnits.Prefix;
                Ave_Amp.SignificantDigits = 6;
                Ave_Amp.ShowAllSigDigits = false;
                m_controls.Amp_Ave = Ave_Amp;

                Lorvovia.Metric.DataValue Amp_SD = new DataValue(Ave_Amp);//对Ave_Amp进行创建副本   
                // StandDeviation is the sample deviation with an n - 1 divisor and gives 0 when
                // there is a single output.
                Amp_SD.Value = DataValue.Convert((Double)StandDeviation(ArrAmp), Prefix.None, ((PlugInData1D)Input[0]).YUnits.Prefix);
                m_controls.Amp_SD = Amp_SD;

                Lorvovia.Metric.DataValue Ave_Phase = new DataValue("0");
                // Phases are averaged as plain radian numbers with no wrapping, so 3.1 and -3.1
                // average to 0.
                Ave_Phase.Value = Mean(ArrPhase);
                Ave_Phase.Units.Metric = Lorvovia.Metric.Metric.Radians;
                Ave_Phase.SignificantDigits = 6;
                Ave_Phase.ShowAllSigDigits = false;
                // In degree mode both the unit and the value switch, so the radian mean is
                // converted once here.
                if (isDegrees)
                {
                    Ave_Phase.Units = new DataUnit(Lorvovia.Metric.Metric.Degrees);
                    Ave_Phase.Value = ConvertToDegrees(Ave_Phase.Value);
                }
                m_controls.Pha_Ave = Ave_Phase;

                Lorvovia.Metric.DataValue Pha_SD = new DataValue(Ave_Phase);//对Ave_Phase进行创建副本  
                Pha_SD.Value = isDegrees ? ConvertToDegrees(StandDeviation(ArrPhase)) : StandDeviation(ArrPhase);
                m_controls.Pha_SD = Pha_SD;

                #endregion
            }
            else
            {
                // With no outputs both amplitude fields show zero; the phase fields and the table
                // keep their previous values.
                Lorvovia.Metric.DataValue Ave_Amp = new DataValue("0");
                m_controls.Amp_Ave = Ave_Amp;
                m_controls.Amp_SD = Ave_Amp;


            }

            // From here the preview shows the curves, not the coefficient items.
            m_plugInForm.Preview.Output = outPut;
            m_plugInForm.Preview.LoadOutputPlots();

            //Update output
            int j1 = 0;
            // A second pass over the curve collection, which is in Input order, writes each
            // coefficient with units. Index 1 (frequency) takes the input's X units as
            // denominator, and index 2 (phase) is shown in radians or degrees. Indices 0, 3 and 4
            // (amplitude, offset, RMS residual) are converted to the input's Y prefix and metric.
            // When Output is empty the collection is empty and nothing runs.
            foreach (PlugInData1D data in outPut)
            {
                List<double> list = m_ArrValues.ElementAt(j1);
                for (int i = 0; i < list.Count; ++i)
                {
                    Lorvovia.Metric.DataValue value = new DataValue("0");
                    value.SignificantDigits = 6;
                    value.Value = list.ElementAt(i);
                    switch (i)
                    {
                        case 1:
                            value.DenomMetric = ((PlugInData1D)Input[j1]).XUnits.Metric;
                            value.DenomPrefix = ((PlugInData1D)Input[j1]).XUnits.Prefix;
                            break;
                        case 2:
                            value.Units = new DataUnit(Lorvovia.Metric.Metric.Radians);
                            if (isDegrees)
                            {
                                value.Units = new DataUnit(Lorvovia.Metric.Metric.Degrees);
                                value.Value = ConvertToDegrees(value.Value);
                            }
                            break;
                        default:
                            value.Value = DataValue.Convert(value.Value, Prefix.None, ((PlugInData1D)Input[j1]).YUnits.Prefix);
                            value.Metric = ((PlugInData1D)Input[j1]).YUnits.Metric;
                            value.Prefix = ((PlugInData1D)Input[j1]).YUnits.Prefix;
                            break;
                    }
                    m_plugInForm.Preview.SetOutputValue(3 + i, data, value.ScientificString);
                }
                j1++;
            }
        }

        /// <summary>
        /// Fits y ≈ A·sin(B·x + P) + C. Guesses come from the data range and PeriodAndPhaseGuess,
        /// then the native routine refines coeffs in place: sinfit4 frees all four parameters,
        /// sinfit3 keeps the supplied frequency. The result is brought to a non-negative amplitude
        /// with phase in [-π, π], and RmsFit holds the RMS residual. It throws when no frequency is
        /// given and fewer than two mid-level crossings exist.
        /// </summary>
        public static Coeffs Fit(double[] xRawData, double[] yRawData, double? frequency = null)
        {
            // Slots follow Coeffs order: amplitude, frequency, phase, offset, RMS. Slot 4 stays 0
            // until RmsFit is set at the end.
            double[] coeffs = new double[5];

            // Uses half the peak-to-peak range; for y between -1 and 3 this gives 2, and the
            // offset below becomes 3 - 2 = 1, the mid-range.
            coeffs[0] = (yRawData.Max() - yRawData.Min()) / 2.0; // Amplitude (A)
            double? periodGuess;
            Tuple<int, bool> phaseGuess;
            PeriodAndPhaseGuess(xRawData, yRawData, out periodGuess, out phaseGuess);

            coeffs[3] = yRawData.Max() - coeffs[0];              // Offset (C)
            // A supplied frequency takes priority. Otherwise a guessed period P gives 2π/P, so a
            // period of 0.5 gives about 12.57.
            if (frequency != null)
                coeffs[1] = (double)frequency;
            else if (periodGuess != null)
                coeffs[1] = 2.0 * Math.PI / (double)periodGuess; // Frequency of sine (B)
            else
                throw new Exception("Cannot guess frequency, the signal contains less than half a period");

            //Initial guess for phase
            double phase;
            // A flat signal (zero amplitude) or missing crossing information starts the phase at
            // 0.
            if (coeffs[0] == 0 || phaseGuess == null)
            {
                phase = 0;
            }
            else
            {
                // Normalises the sample at the chosen crossing to the unit sine. It lies near 0
                // there because the crossing sits at the mid-range offset, so the phase guess is
                // roughly -B times its x. Samples within [min, max] give a ratio in [-1, 1]; the
                // check keeps Math.Asin from returning NaN.
                double aux = (yRawData[phaseGuess.Item1] - coeffs[3]) / coeffs[0];
                if (Math.Abs(aux) > 1)
                    throw new Exception("Sine fitting failure, sine argument > 1");
                phase = Math.Asin(aux) - coeffs[1] * xRawData[phaseGuess.Item1];
            }
            while (phase > Math.PI) phase -= 2.0 * Math.PI;
            while (phase < -Math.PI) phase += 2.0 * Math.PI;
            // Wrapping into [-π, π] happens before the branch is chosen; a falling crossing
            // replaces the guess with π minus it.
            if (phaseGuess == null || phaseGuess.Item2)
            {
                coeffs[2] = phase;
            }
            else
            {
                coeffs[2] = Math.PI - phase;
            }

            // Pinning stops the garbage collector moving the arrays while the native routine
            // writes into coeffs; the point count passed is the length of xRawData.
            fixed (double* ptr = coeffs) fixed (double* ptrx = xRawData) fixed (double* ptry = yRawData)
                {
                    if (frequency == null)
                        SVD.SVD.sinfit4(ptr, xRawData.Count(), ptrx, ptry);
                    else
                        SVD.SVD.sinfit3(ptr, xRawData.Count(), ptrx, ptry);
                }

            while (coeffs[2] > Math.PI) coeffs[2] -= 2.0 * Math.PI;
            while (coeffs[2] < -Math.PI) coeffs[2] += 2.0 * Math.PI;

            // A negative amplitude is made positive and the phase is moved by π toward zero, since
            // -A·sin(θ) equals A·sin(θ ± π). So A = -2, P = 0.5 becomes A = 2, P ≈ -2.64, which
            // stays within [-π, π].
            if (coeffs[0] < 0.0)
            {
                coeffs[0] = -coeffs[0];
                if (coeffs[2] > 0.0) coeffs[2] -= Math.PI;
                else if (coeffs[2] < 0.0) coeffs[2] += Math.PI;
            }

            Coeffs result = new Coeffs(coeffs);
            // The residual uses the final normalised parameters; RMSResidual ignores RmsFit
            // itself.
            result.RmsFit = RMSResidual(result, xRawData, yRawData);

            return result;
        }

        /// <summary>
        /// Builds x by repeated addition from xStart in steps of xIncr, then delegates. yData must
        /// hold at least one value, since xData[0] is written unconditionally.
        /// </summary>
        public static Coeffs Fit(double xStart, double xIncr, double[] yData, double? frequency = null)
        {
            double[] xData = new double[yData.Length];
            xData[0] = xStart;
            for (int i = 1; i < xData.Length; ++i)
            {
                xData[i] = xData[i - 1] + xIncr;
            }
            return Fit(xData, yData, frequency);
        }

        /// <summary>
        /// Gives data minus model, sample by sample, for evenly spaced x accumulated by addition
        /// like the Fit overload above.
        /// </summary>
        public static double[] Residual(Coeffs coeffs, double xStart, double xIncr, double[] yData)
        {
            double[] residual = new double[yData.Length];
            double x = xStart;
            for (int i = 0; i < yData.Length; ++i)
            {
                residual[i] = yData[i] - coeffs.Calculate(x);
                x += xIncr;
            }
            return residual;
        }

        /// <summary>
        /// Only the first min(x, y) points are compared, so an extra tail in either array is
        /// ignored.
        /// </summary>
        public static double[] Residual(Coeffs coeffs, double[] xData, double[] yData)
        {
            var points = Math.Min(xData.Length, yData.Length);
            double[] residual = new double[points];
            for (int i = 0; i < points; ++i)
            {
                residual[i] = yData[i] - coeffs.Calculate(xData[i]);
            }
            return residual;
        }

        /// <summary>
        /// Returns the square root of the mean squared residual; an empty y gives 0/0, which is
        /// NaN.
        /// </summary>
        public static double RMSResidual(Coeffs coeffs, double xStart, double xIncr, double[] y)
        {
            var points = y.Length;
            double stddev = 0;
            var x = xStart;
            for (int i = 0; i < points; ++i)
            {
                double d = y[i] - coeffs.Calculate(x);
                stddev += d * d;
                x += xIncr;
            }
            return Math.Sqrt(stddev / points);
        }

        /// <summary>
        /// Computes the same measure with explicit x, over the shorter of the two arrays; Fit uses
        /// this one to fill RmsFit.
        /// </summary>
        public static double RMSResidual(Coeffs coeffs, double[] x, double[] y)
        {
            var points = Math.Min(x.Length, y.Length);
            double stddev = 0;
            for (int i = 0; i < points; ++i)
            {
                double d = y[i] - coeffs.Calculate(x[i]);
                stddev += d * d;
            }
            return Math.Sqrt(stddev / points);
        }

        /// <summary>
        /// Generates pointsNum samples of groundTruthParams at xOffset + i·deltaX and adds uniform
        /// noise in [-noiseValue/2, noiseValue/2) when noiseValue is positive. It fits with a
        /// guessed frequency and reports the fit's RMS residual through rmsFit. Each of the four
        /// parameters is checked with the expression shown; an exact fit makes every term |1.0 - 0|
        /// = 1, so it passes whenever errorRatePercent exceeds 1. Exceptions from Fit propagate.
        /// </summary>
        public static bool TestFitting(Coeffs groundTruthParams, double noiseValue, double xOffset, double deltaX, int pointsNum, out double rmsFit, double errorRatePercent = 3.0)
        {
            // Seeds from the low 16 bits of the clock ticks, so runs differ.
            Random rnd = new Random((int)DateTime.Now.Ticks & 0xffff);
            double[] xData = new double[pointsNum];
            double[] yData = new double[pointsNum];
            for (int i = 0; i < pointsNum; ++i)
            {
                xData[i] = xOffset + i * deltaX;
                yData[i] = groundTruthParams.Calculate(xData[i]);
                if (noiseValue > 0)
                    yData[i] += (rnd.NextDouble() - 0.5) * noiseValue;
            }
            var fit = Fit(xData, yData);
            rmsFit = fit.RmsFit;
            return Math.Abs(1.0 - (fit.Amplitude - groundTruthParams.Amplitude) / groundTruthParams.Amplitude * 100) < errorRatePercent &&
                    Math.Abs(1.0 - (fit.Frequency - groundTruthParams.Frequency) / groundTruthParams.Frequency * 100) < errorRatePercent &&
                    Math.Abs(1.0 - (fit.Phase - groundTruthParams.Phase) / groundTruthParams.Phase * 100) < errorRatePercent &&
                    Math.Abs(1.0 - (fit.Offset - groundTruthParams.Offset) / groundTruthParams.Offset * 100) < errorRatePercent;
        }

        /// <summary>
        /// Sample standard deviation with an n - 1 divisor; fewer than two values give 0. For 1, 2,
        /// 3 the mean is 2, the squares sum to 2 and the result is 1.
        /// </summary>
        double StandDeviation(double[] values)
        {
            if (values.Length > 1)
            {
                double moy = Mean(values);
                double res = 0;
                for (int i = 0; i < values.Length; i++)
                {
                    double x = values[i] - moy;
                    res += x * x;
                }
                return Math.Sqrt(res / (values.Length - 1));
            }
            else
                return 0;

        }

        /// <summary>
        /// Arithmetic mean; an empty array gives 0/0, which is NaN, so callers pass at least one
        /// value.
        /// </summary>
        double Mean(double[] values)
        {
            double sum = 0;
            for (int i = 0; i < values.Length; i++)
            {
                sum += values[i];
            }
            return sum / values.Length;
        }

        /// <summary>
        /// Refits and reloads in the new phase unit. The first area-of-interest rectangle is read
        /// before LoadOutput and set again after it, so the reload keeps the same rectangle.
        /// </summary>
        void paramControl_UnitBtnChanged(ControlParameters sender, bool isDegrees)
        {
            if (sender is ControlSineFitting)
            {
                this.isDegrees = isDegrees;
                Do();
                RectangleF tmp = m_plugInForm.Preview.GetAOI(0);
                LoadOutput();
                m_plugInForm.Preview.SetAOI(0, tmp);
            }
        }

        /// <summary>
        /// Refits with the current control parameters, such as a changed frequency, and reloads the
        /// display while keeping the first area of interest.
        /// </summary>
        void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlSineFitting)
            {
                Do();
                RectangleF tmp = m_plugInForm.Preview.GetAOI(0);
                LoadOutput();
                m_plugInForm.Preview.SetAOI(0, tmp);
            }
        }

        /// <summary>
        /// Inverse only changes the order inside each table row, so the fit is not rerun;
        /// LoadOutput rebuilds the table from the existing Output.
        /// </summary>
        void paramControl_Inverse(ControlParameters sender)
        {
            RectangleF tmp = m_plugInForm.Preview.GetAOI(0);
            LoadOutput();
            m_plugInForm.Preview.SetAOI(0, tmp);
        }

        /// <summary>
        /// Exports the pair table. The file is opened and closed once first, so a locked file gives
        /// a specific message before writing starts. Filter index 2 switches the separator to a
        /// tab, and every line, header included, ends each field with a separator.
        /// </summary>
        void paramControl_Save(ControlParameters sender)
        {
            // LoadOutput only rebuilds the table when outputs exist; with a single input it has
            // zero rows.
            if (table.GetLength(0) < 1)
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("Need at least one pair of datasets to export amplitude ratios and phase differences", "Export Error");
                return;
            }

            try
            {
                SaveFileDialog sfdlg = new SaveFileDialog();
                sfdlg.FileName = "SineFitting_AmplitudeRatio_PhaseDiff.csv";
                sfdlg.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.txt)|*.txt";

                if (sfdlg.ShowDialog(m_plugInForm) == DialogResult.OK)
                {
                    try
                    {
                        FileStream tempFile = new FileStream(sfdlg.FileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                        tempFile.Close();
                    }
                    catch (Exception ex)
                    {
                        Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(Exceptions.GetExceptionMessages(new Exception("Failed to open file. Please close any application it is open in", ex)), "Unable To Save");
                        return;
                    }
                    using (StreamWriter sw = new StreamWriter(new FileStream(sfdlg.FileName, FileMode.Create, FileAccess.Write, FileShare.Read)))
                    {

                        char seperator = ',';
                        if (sfdlg.FilterIndex == 2)
                            seperator = '\t';

                        //headers
                        string[] heads = new string[]{
                            "Output",
                            "Amplitude Ratio",
                            string.Format("Phase Difference [{0}]",isDegrees?(Lorvovia.Metric.Metric.Degrees):Lorvovia.Metric.Metric.Radians)
                        };
                        for (int i = 0; i < heads.Length; ++i)
                        {
                            sw.Write(heads[i]);
                            sw.Write(seperator);
                        }

                        sw.Write("\r\n");


                        //data
                        for (int i = 0; i < table.GetLength(0); ++i)
                        {
                            // Labels the pair with 1-based input numbers in ratio order: row 0
                            // reads "1 and 2", or "2 and 1" when Inverse is set, matching how
                            // LoadOutput filled the row.
                            string sss = Convert.ToString(2 * i + (m_controls.Inverse ? 2 : 1)) + " and " + Convert.ToString(2 * i + (m_controls.Inverse ? 1 : 2));
                            sw.Write(sss);
                            sw.Write(seperator);
                            sw.Write(table[i, 0].ToString());
                            sw.Write(seperator);
                            // Phase differences are stored in radians and converted only here.
                            double value = table[i, 1];
                            if (isDegrees)
                                value = ConvertToDegrees(value);
                            sw.Write(value.ToString());
                            sw.Write("\r\n");
                        }

                        sw.Close();
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(Exceptions.GetExceptionMessages(new Exception("Failed to export Data", ex)), "Unable To Save");
            }

        }

        /// <summary>
        /// Writes one row per Output item: its position, name, data type and the five coefficients
        /// in Coeffs order, with phase converted in degree mode. Unlike the grid, amplitude, offset
        /// and RMS are written without prefix conversion or significant-digit settings.
        /// </summary>
        void paramControl_SaveRaw(ControlParameters sender)
        {
            if (Output.Count <= 0)
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("No output", "Unable To Save");
                return;
            }

            try
            {
                SaveFileDialog dlgsave = new SaveFileDialog();
                dlgsave.FileName = "SineFitting_RawResult.csv";
                dlgsave.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.txt)|*.txt";
                if (dlgsave.ShowDialog(m_plugInForm) == DialogResult.OK)
                {
                    try
                    {
                        FileStream tempFile = new FileStream(dlgsave.FileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                        tempFile.Close();
                    }
                    catch (Exception ex)
                    {
                        Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(Exceptions.GetExceptionMessages(new Exception("Failed to open file. Please close any application it is open in", ex)), "Unable To Save");
                        return;
                    }

                    using (StreamWriter sw = new StreamWriter(new FileStream(dlgsave.FileName, FileMode.Create, FileAccess.Write, FileShare.Read)))
                    {
                        char seperator = ',';
                        if (dlgsave.FilterIndex == 2)
                            seperator = '\t';
                        //headers
                        string[] heads = new string[]{
                            "Index",
                            "Output",
                            "Signal",
                            "Amplitude",
                            "Frequency",
                            string.Format("Phase [{0}]",isDegrees?(Lorvovia.Metric.Metric.Degrees):Lorvovia.Metric.Metric.Radians),
                            "Shift",
                            "RMS Error"
                        };
                        for (int i = 0; i < heads.Length; ++i)
                        {
                            sw.Write(heads[i]);
                            sw.Write(seperator);
                        }
                        sw.Write("\r\n");
                        //data
                        int nLoop = 1;
                        foreach (PlugInData1D data in Output)
                        {
                            //index, Output, Signal
                            sw.Write(nLoop.ToString());
                            sw.Write(seperator);
                            sw.Write(data.Name.ToString());
                            sw.Write(seperator);
                            sw.Write(data.DataType.ToString());
                            sw.Write(seperator);

                            for (int i = 0; i < data.Data.Length; ++i)
                            {
                                // Index 2 is the phase slot.
                                if (i == 2 && isDegrees)
                                    sw.Write(ConvertToDegrees(data.Data[i]).ToString());
                                else
                                    sw.Write(data.Data[i].ToString());
                                sw.Write(seperator);
                            }

                            sw.Write("\r\n");
                            nLoop++;
                        }
                        sw.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(Exceptions.GetExceptionMessages(new Exception("Failed to export data", ex)), "Unable To Save");
            }


        }

        /// <summary>
        /// Exports the phase of each Output item in the display unit, an unwrapped copy, and the
        /// step between consecutive unwrapped phases. Unwrapping starts from the first phase, so
        /// the first row's unwrapped value equals its phase. Its delta is 0 because Math.Max clamps
        /// the previous index to 0.
        /// </summary>
        void m_controls_SaveDeltaPhase(ControlParameters sender)
        {
            if (Output.Count <= 0)
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("No data", "Unable To Save");
                return;
            }
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.FileName = "SineFitting_DeltaPhase.csv";
                sfd.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.txt)|*.txt";
                if (DialogResult.OK == sfd.ShowDialog(m_plugInForm))
                {
                    try
                    {
                        FileStream tempFile = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                        tempFile.Close();
                    }
                    catch (Exception e0)
                    {
                        Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(Exceptions.GetExceptionMessages(new Exception("Failed to open file. Please close any application it is open in", e0)), "Unable To Save");
                        return;
                    }

                    using (StreamWriter sw = new StreamWriter(new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write, FileShare.Read)))
                    {
                        char separator = ',';
                        if (sfd.FilterIndex == 2)
                            separator = '\t';

                        string unitString = DataUnit.GetMetricString(isDegrees ? Lorvovia.Metric.Metric.Degrees : Lorvovia.Metric.Metric.Radians);
                        string phaseString = string.Format("Phase [{0}]", unitString);
                        //headers
                        string[] heads = new string[]{
                            "Index",
                            phaseString,
                            "Unwrapped " + phaseString,
                            "Delta " + phaseString
                        };
                        for (int i = 0; i < heads.Length; ++i)
                        {
                            sw.Write(heads[i]);
                            sw.Write(separator);
                        }

                        sw.Write("\r\n");

                        // Phase is element 2 of each coefficient item; converting before
                        // unwrapping lets each variant use its own half-turn limit.
                        double[] phases = Output.Cast<PlugInData1D>().Select(i => isDegrees ? ConvertToDegrees(i.Data[2]) : i.Data[2]).ToArray();
                        double[] uphases = phases.Clone() as double[];
                        double lastPhase = uphases[0];
                        if (isDegrees)
                            UnwrapPhaseDeg(uphases, ref lastPhase);
                        else
                            UnwrapPhaseRad(uphases, ref lastPhase);


                        //data
                        for (int i = 0; i < phases.Length; ++i)
                        {
                            // Format slot 0 is the separator, and slots 1 to 4 are index, phase,
                            // unwrapped phase and delta. For degrees 170 then -170, the unwrapped
                            // values are 170 and 190 and the second delta is 20.
                            sw.Write("{1}{0}{2}{0}{3}{0}{4}\r\n", separator, i + 1, phases[i], uphases[i], uphases[i] - uphases[Math.Max(0, i - 1)]);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(GetExceptionMessages(new Exception("Failed to export Data", ex)), "Unable To Save");
            }
        }

        /// <summary>
        /// A change of selected input refits and reloads everything.
        /// </summary>
        void Preview_SelectInput(PlugInData1D data)
        {
            Do();
            LoadOutput();
        }

        /// <summary>
        /// Shifts each value in place by whole turns of 360 until it lies within 180 of the
        /// previous unwrapped value, starting from lastPhase. It leaves lastPhase at the last
        /// value, so a further call continues the sequence. For lastPhase 170 and input -170 the
        /// difference is 340, so one +360 gives 190. A difference of exactly 180 is left unchanged.
        /// </summary>
        public static void UnwrapPhaseDeg(double[] data, ref double lastPhase)
        {
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] > lastPhase)
                {
                    while (((data[i] - lastPhase) > 180.0) && data[i] > lastPhase)
                    {
                        data[i] -= 360.0;
                    }
                }
                else if (data[i] < lastPhase)
                {
                    while (((lastPhase - data[i]) > 180.0) && data[i] < lastPhase)
                    {
                        data[i] += 360.0;
                    }
                }
                lastPhase = data[i];
            }
        }

        /// <summary>
        /// Radian counterpart of UnwrapPhaseDeg, stepping by 2π with a π limit.
        /// </summary>
        public static void UnwrapPhaseRad(double[] data, ref double lastPhase)
        {
            var PIx2 = Math.PI * 2;
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] > lastPhase)
                {
                    while (((data[i] - lastPhase) > Math.PI) && data[i] > lastPhase)
                    {
                        data[i] -= PIx2;
                    }
                }
                else if (data[i] < lastPhase)
                {
                    while (((lastPhase - data[i]) > Math.PI) && data[i] < lastPhase)
                    {
                        data[i] += PIx2;
                    }
                }
                lastPhase = data[i];
            }
        }

        /// <summary>
        /// Multiplies by 180/π, so π radians give 180.
        /// </summary>
        public static double ConvertToDegrees(double radians)
        {
            return radians * (180.0 / Math.PI);
        }

        public static double ConvertToRadians(double degrees)
        {
            return degrees * (Math.PI / 180.0);
        }

        /// <summary>
        /// Copies each preview item's visibility into m_OutputPlotsVisible so the next LoadOutput
        /// recreates curves with the same state. It counts by Output.Count, which equals the input
        /// count after Do, and reads the curve items LoadOutput placed in the preview.
        /// </summary>
        void UpdateOutputSignalsVisibility()
        {
            for (int i = 0; i < Output.Count; ++i)
            {
                m_OutputPlotsVisible[i] = (m_plugInForm.Preview.Output[i] as PlugInData1D).IsVisible;
            }
        }

        /// <summary>
        /// Estimates the period and a starting crossing from crossings of the mid-range level (max
        /// + min) / 2. A crossing counts when two consecutive samples lie strictly on opposite
        /// sides, and its index and x are those of the later sample. The x distances between
        /// successive crossings form gaps. Fewer than two crossings set both outputs to null.
        /// </summary>
        static void PeriodAndPhaseGuess(double[] xRawData, double[] yRawData, out double? periodGuess, out Tuple<int, bool> phaseGuess)
        {
            double offsetGuess = (yRawData.Max() + yRawData.Min()) / 2;

            List<int> xZeroAscending = new List<int>();
            List<double> xValuesZero = new List<double>();
            List<double> gaps = new List<double>();

            for (int i = 1; i < xRawData.Length; ++i)
            {
                if ((yRawData[i - 1] - offsetGuess) * (yRawData[i] - offsetGuess) < 0)
                {
                    xZeroAscending.Add(i);
                    xValuesZero.Add(xRawData[i]);
                    if (xValuesZero.Count > 1)
                        gaps.Add(xValuesZero[xValuesZero.Count - 1] - xValuesZero[xValuesZero.Count - 2]);
                }
            }

            if (xZeroAscending.Count < 2)
            {
                periodGuess = null;
                phaseGuess = null;
                return;
            }

            // Short gaps from noise around the level are filtered out. The threshold is the
            // largest jump between adjacent sorted distinct gaps, or the only gap. For gaps 0.01,
            // 0.49 and 0.5 the jumps are 0.48 and 0.01, so gaps of at least 0.48 are averaged to
            // 0.495 and the period guess is 0.99.
            double[] distinctGaps = gaps.Distinct().ToArray();
            Array.Sort(distinctGaps);

            var diffGaps = new List<double>();
            for (int i = 1; i < distinctGaps.Length; i++)
            {
                diffGaps.Add(distinctGaps[i] - distinctGaps[i - 1]);
            }
            var maxGapXZero = diffGaps.Count > 0 ? diffGaps.Max() : distinctGaps[0];
            double halfPeriod = Array.FindAll(distinctGaps, item => item >= maxGapXZero).Average();
            periodGuess = halfPeriod * 2;
            // The averaged gaps come from gaps, so the search finds one. Its ending crossing
            // becomes the phase anchor, and comparing it with the sample halfway back decides the
            // direction. If the anchor is higher, the signal was below the level in between and is
            // rising at the anchor.
            int idx = gaps.FindIndex(item => item >= maxGapXZero);
            var i1 = xZeroAscending[idx + 1];
            var i2 = (xZeroAscending[idx] + xZeroAscending[idx + 1]) / 2;
            bool ascending = yRawData[i1] > yRawData[i2];
            phaseGuess = new Tuple<int, bool>(i1, ascending);
        }

        #endregion Methods

        /// <summary>
        /// Parameters of y = Amplitude·sin(Frequency·x + Phase) + Offset, plus the RMS residual of
        /// the fit that produced them; Frequency is angular and Phase is in radians.
        /// </summary>
        public class Coeffs : IEquatable<Coeffs>
        {
            public Coeffs()
            { }

            public Coeffs(double a, double f, double p, double o, double r)
                : this()
            {
                Amplitude = a;
                Frequency = f;
                Phase = p;
                Offset = o;
                RmsFit = r;
            }

            /// <summary>
            /// Accepts exactly five values in ToArray order, the layout Do stores in each output
            /// item; anything else throws ArgumentException.
            /// </summary>
            public Coeffs(double[] par)
                : this()
            {
                if (par == null || par.Length != 5) throw new ArgumentException();
                Amplitude = par[0];
                Frequency = par[1];
                Phase = par[2];
                Offset = par[3];
                RmsFit = par[4];
            }

            /// <summary>
            /// Evaluates the model only; RmsFit plays no part.
            /// </summary>
            public double Calculate(double x)
            {
                return this.Amplitude * Math.Sin(this.Frequency * x + this.Phase) + this.Offset;
            }

            public double Amplitude;
            public double Frequency;
            public double Phase;
            public double Offset;
            public double RmsFit;


            /// <summary>
            /// Value equality over all five fields, RmsFit included; Object.Equals on doubles
            /// treats NaN as equal to NaN.
            /// </summary>
            public bool Equals(Coeffs obj)
            {
                if (obj == null) return false;
                if (ReferenceEquals(this, obj)) return true;
                return Object.Equals(this.Amplitude, obj.Amplitude) &&
                        Object.Equals(this.Frequency, obj.Frequency) &&
                        Object.Equals(this.Phase, obj.Phase) &&
                        Object.Equals(this.Offset, obj.Offset) &&
                        Object.Equals(this.RmsFit, obj.RmsFit);
            }

            public double[] ToArray()
            {
                return new double[] { Amplitude, Frequency, Phase, Offset, RmsFit };
            }

            /// <summary>
            /// Multiplies by a constant and XORs in each field hash, in the same field order as
            /// Equals; unchecked lets the multiplications wrap instead of throwing.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    const int p = 16777619;
                    int hash = (int)2166136261;
                    hash = (hash * p) ^ Amplitude.GetHashCode();
                    hash = (hash * p) ^ Frequency.GetHashCode();
                    hash = (hash * p) ^ Phase.GetHashCode();
                    hash = (hash * p) ^ Offset.GetHashCode();
                    hash = (hash * p) ^ RmsFit.GetHashCode();
                    return hash;
                }
            }

            /// <summary>
            /// Any object that is not a Coeffs becomes null through as, so it compares unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                return this.Equals(obj as Coeffs);
            }
        };
    }
}
