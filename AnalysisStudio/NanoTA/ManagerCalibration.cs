/*
 * Keeps the points of one calibration, fits a linear or quadratic curve through them, and maps
 * values forward through that curve or back through its inverse. Point changes go through
 * AddCalibrationPoint, RemoveCalibrationPoint and UpdateCalibrationPoint. Each raises its matching
 * event and then refits, so FitData and the shared Coefficients array follow the points. UpdateFit
 * samples the current fit over m_xFitStart to m_xFitEnd into FitData and then raises
 * UpdateFitEvent. GetFitValue and GetInverseFitValue read Coefficients directly, so they reflect
 * whichever fit ran last. Backup and Restore save and bring back the points, their values, the
 * type and the file name.
 */
#region

using System;

using Lorvovia.Metric;

#endregion 

namespace AnalysisStudio.NanoTA
{
    public class ManagerCalibration
    {
        #region Public Data Members

        /// <summary>
        /// Saved and restored by Backup and Restore, and passed through Program.FileName in ToAXD.
        /// </summary>
        public string FileName = "untitled.cal";
        
        /// <summary>
        /// Selects the fit method and the minimum point count. NONE makes IsCalibrationLoaded false
        /// and makes GetFit produce a plain ramp.
        /// </summary>
        public CalibrationType Type = CalibrationType.NONE;

        public bool FitShowing = true;
        public System.Drawing.Color FitColor = System.Drawing.Color.Black;
        /// <summary>
        /// Filled in place by UpdateFit, and its length sets the sampling step. With 2048 entries
        /// over 0 to 10, the step is 10/2048.
        /// </summary>
        public double[] FitData = new double[2048];
        /// <summary>
        /// The x range sampled into FitData. UpdateFit(xStart, xEnd) keeps start no greater than
        /// end.
        /// </summary>
        public double m_xFitStart = 0;
        public double m_xFitEnd = 10;

        #endregion // Public Data Members


        #region Public Properties

        /// <summary>
        /// True for any Type other than NONE, including EXPONENTIAL, which GetFit treats the same
        /// as no fit.
        /// </summary>
        public bool IsCalibrationLoaded { get { return Type != CalibrationType.NONE; } }
        public event AddPointHandler AddPointEvent;
        public event RemovePointHandler RemovePointEvent;
        public event UpdatePointHandler UpdatePointEvent;
        public event ShowPointHandler ShowPointEvent;
        public event HidePointHandler HidePointEvent;
        public event ShowFitHandler ShowFitEvent;
        public event HideFitHandler HideFitEvent;
        public event UpdateFitHandler UpdateFitEvent;
        public event CalibrationLoadedHandler CalibrationLoaded;
        public event CalibrationClearedHandler CalibrationCleared;
        public event CalibrationAcceptedHandler CalibrationAccepted;

        /// <summary>
        /// Each Do method raises its event only when a handler is attached, so calling it with no
        /// subscribers does nothing.
        /// </summary>
        public void DoCalibrationLoaded(string filename)
        {
            if (CalibrationLoaded != null)
                CalibrationLoaded(filename);
        }
        public void DoCalibrationCleared()
        {
            if (CalibrationCleared != null)
                CalibrationCleared();
        }

        public void DoCalibrationAccepted()
        {
            if (CalibrationAccepted != null)
                CalibrationAccepted();
        }

        #endregion // Public Properties


        #region Public Methods

        ////////////////////////////////////////////////////////////////////////////////
        //                             CalibrationPoints
        ////////////////////////////////////////////////////////////////////////////////
        public void AddCalibrationPoint(CalibrationPoint cp)
        {
            // Points are appended, so the index used by GetCalibrationPoint follows insertion
            // order, shifted down by any removal.
            CalibrationPoints.Add(cp);
            if (AddPointEvent != null)
                AddPointEvent(cp);
            // Refitting waits until Type's minimum count is reached. With NONE the minimum is 0,
            // so every add refits.
            if (NumberofCalibrationPoints >= MinimumCalibrationPoints)
                UpdateFit();
        }
        public void RemoveCalibrationPoint(int i)
        {
            // The list indexer throws ArgumentOutOfRangeException for an index outside 0 to count
            // minus 1.
            CalibrationPoint cp = CalibrationPoints[i];
            RemoveCalibrationPoint(cp);
        }

        public void RemoveCalibrationPoint(CalibrationPoint cp)
        {
            // List.Remove returns false when the point is absent, but the event and the refit
            // below still run.
            CalibrationPoints.Remove(cp);
            if (RemovePointEvent != null)
                RemovePointEvent(cp);
            UpdateFit();
        }
        public CalibrationPoint GetCalibrationPoint(int i)
        {
            return CalibrationPoints[i];
        }
        /// <summary>
        /// Raises the event and refits but does not change the point. Callers set the new values
        /// first.
        /// </summary>
        public void UpdateCalibrationPoint(object sender, CalibrationPoint cp)
        {
            if (UpdatePointEvent != null)
                UpdatePointEvent(sender, cp);
            UpdateFit();
        }
        public void UpdateCalibrationPoint(object sender, CalibrationPoint cp, double x)
        {
            if (cp != null)
            {
                // Writes X before delegating, so listeners and the refit see the new value. The
                // overload called below already refits once. A null point does nothing.
                cp.X.Value = x;
                UpdateCalibrationPoint(sender, cp);
                UpdateFit();
            }
        }
        public void ClearCalibrationPoints()
        {
            // Removal works from a copy because removing from CalibrationPoints inside its own
            // foreach would throw InvalidOperationException. Each removal raises RemovePointEvent
            // and refits, so n points cause n refits.
            System.Collections.Generic.List<CalibrationPoint> cpToRemove = new System.Collections.Generic.List<CalibrationPoint>();
            foreach (CalibrationPoint cp in CalibrationPoints)
                cpToRemove.Add(cp);
            foreach (CalibrationPoint cp in cpToRemove)
                RemoveCalibrationPoint(cp);
        }
        public void ShowCalibrationPoints()
        {
            // Only raises one event per point. No state changes here.
            if (ShowPointEvent != null)
                foreach (CalibrationPoint cp in CalibrationPoints)
                    ShowPointEvent(cp);
        }
        public void HideCalibrationPoints()
        {
            if (HidePointEvent != null)
                foreach (CalibrationPoint cp in CalibrationPoints)
                    HidePointEvent(cp);
        }
        public int NumberofCalibrationPoints
        {
            get { return CalibrationPoints.Count; }
        }
        public int MinimumCalibrationPoints
        {
            get 
            {
                // Matches the counts the fit methods require: LinearFit needs more than 1 point
                // and QuadraticFit more than 2. Any Type value not listed falls through to 3.
                switch (Type)
                {
                    case CalibrationType.LINEAR:
                        return 2;
                    case CalibrationType.QUADRATIC:
                        return 3;
                    case CalibrationType.EXPONENTIAL:
                        return 2;
                    case CalibrationType.NONE:
                        return 0;
                }
                return 3;
            }        
        }

        /// <summary>
        /// Order matters, because every fit method and ToAXD read points by index.
        /// </summary>
        private System.Collections.Generic.List<CalibrationPoint> CalibrationPoints = new System.Collections.Generic.List<CalibrationPoint>();

        /// <summary>
        /// References and values are kept separately because the points are shared, mutable
        /// objects. Restore writes the saved values back into the same instances.
        /// </summary>
        private System.Collections.Generic.List<CalibrationPoint> BackupPoints = new System.Collections.Generic.List<CalibrationPoint>();
        private System.Collections.Generic.List<double> BackupXValues = new System.Collections.Generic.List<double>();
        private System.Collections.Generic.List<double> BackupYValues = new System.Collections.Generic.List<double>();

        public string BackupFileName = "untitled.cal";
        public CalibrationType BackupType = CalibrationType.NONE;
        
        
        /// <summary>
        /// Overwrites any earlier snapshot. Coefficients and FitData are not saved, because Restore
        /// refits instead.
        /// </summary>
        public void Backup()
        {
            BackupPoints.Clear();
            BackupXValues.Clear();
            BackupYValues.Clear();
            foreach (CalibrationPoint cp in CalibrationPoints)
            {
                BackupPoints.Add(cp);
                BackupXValues.Add(cp.X.Value);
                BackupYValues.Add(cp.Y.Value);
            }
            BackupType = Type;
            BackupFileName = FileName;
        }
        public void Restore()
        {
            // Clearing raises RemovePointEvent for the current points. Each saved point then gets
            // its values back before AddCalibrationPoint, so AddPointEvent listeners see the
            // backed-up values. Refits during these adds use the current Type. Type is restored
            // afterwards, so the final UpdateFit uses the restored type.
            ClearCalibrationPoints();
            for (int i = 0; i < BackupPoints.Count; i++)
            {
                CalibrationPoint cp = BackupPoints[i];
                cp.X.Value = BackupXValues[i];
                cp.Y.Value = BackupYValues[i];
                AddCalibrationPoint(cp);
            }
            Type = BackupType;
            FileName = BackupFileName;
            UpdateFit();
        }
        /// <summary>
        /// Points are removed while Type still holds its old value, so each removal refits with the
        /// old fit. Then Type becomes NONE and CalibrationCleared fires. FileName and Coefficients
        /// keep their values.
        /// </summary>
        public void Clear()
        {
            ClearCalibrationPoints();
            Type = CalibrationType.NONE;
            DoCalibrationCleared();
        }

        ////////////////////////////////////////////////////////////////////////////////
        //                                   Lorvovia.AXD I/O methods
        ////////////////////////////////////////////////////////////////////////////////

        public Lorvovia.AXD.Calibration ToAXD()
        {
            Lorvovia.AXD.Calibration axd = new Lorvovia.AXD.Calibration();

            // The enum name, for example "QUADRATIC".
            axd.FitType = Type.ToString();
            axd.FileName = Program.FileName(FileName);

            int nPoints = CalibrationPoints.Count;
            // With zero or one point, InputX and InputY are left unset.
            if (nPoints > 1)
            {
                double[] x = new double[nPoints];
                double[] y = new double[nPoints];
                for (int i = 0; i < nPoints; i++)
                {
                    x[i] = GetCalibrationPoint(i).X.Value;
                    y[i] = GetCalibrationPoint(i).Y.Value;
                }
                axd.InputX = x;
                axd.InputY = y;
            }
            return axd;
        }


        ////////////////////////////////////////////////////////////////////////////////
        //                                   Calibration Fit methods 
        ////////////////////////////////////////////////////////////////////////////////
        public void UpdateFit(double xStart, double xEnd)
        {
            // Arguments may come in either order: (10, 2) stores 2 as start and 10 as end.
            m_xFitStart = Math.Min(xStart, xEnd);
            m_xFitEnd = Math.Max(xStart, xEnd);
            UpdateFit();
        }
        public void UpdateFit()
        {
            // An exception from GetFit is shown through Program.ShowErrorMessage and then
            // swallowed. UpdateFitEvent is still raised, and FitData may be only partly written.
            try
            {
                GetFit(FitData, m_xFitStart, m_xFitEnd);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex.Message, "Calibration Error");
            }
            if (UpdateFitEvent != null)
                UpdateFitEvent();
        }
        public void ShowFit()
        {
            FitShowing = true;
            if (ShowFitEvent != null)
                ShowFitEvent();
        }
        public void HideFit()
        {
            FitShowing = false;
            if (HideFitEvent != null)
                HideFitEvent();
        }

        public void GetFit(double[] fitData, double xStart, double xEnd)
        {
            GetFit(fitData, xStart, xEnd, false);
        }
        public void GetFit(double[] fitData, double xStart, double xEnd, bool inverse)
        {
            // EXPONENTIAL and any other type produce the NoFit ramp, and the inverse flag is
            // ignored for them.
            switch (Type)
            {
                case CalibrationType.LINEAR:
                    LinearFit(fitData, xStart, xEnd, inverse);
                    return;
                case CalibrationType.QUADRATIC:
                    QuadraticFit(fitData, xStart, xEnd, inverse);
                    return;
                case CalibrationType.EXPONENTIAL:
                    NoFit(fitData, xStart, xEnd);
                    return;
                default:
                    NoFit(fitData, xStart, xEnd);
                    return;
            }
        }
        public void GetInverseFit(double[] fitData, double xStart, double xEnd)
        {
            GetFit(fitData, xStart, xEnd, true);
        }
        public void LinearFit(double[] fitData, double xStart, double xEnd)
        {
            LinearFit(fitData, xStart, xEnd, false);
        }
        public void LinearFit(double[] fitData, double xStart, double xEnd, bool inverse)
        {
            int nPoints = CalibrationPoints.Count;
            // With 0 or 1 points, a line cannot be fitted, so the identity ramp is written
            // instead.
            if (nPoints > 1)
            {
                double[] x = new double[nPoints];
                double[] y = new double[nPoints];
                for (int i = 0; i < nPoints; i++)
                {
                    x[i] = GetCalibrationPoint(i).X.Value;
                    y[i] = GetCalibrationPoint(i).Y.Value;
                }


                double slope, intercept, error;
                // Least-squares fit returning slope and intercept through out parameters.
                NationalInstruments.Analysis.Math.CurveFit.LinearFit(x, y, NationalInstruments.Analysis.Math.FitMethod.LeastSquare, out slope, out intercept, out error);
                int nData = fitData.Length;
                for (int i = 0; i < nData; i++)
                {
                    // The step is (xEnd - xStart)/nData, so the last sample stops short of xEnd.
                    // For 2048 samples over 0 to 10, the last x is 10*2047/2048, about 9.995.
                    // NoFit, by contrast, reaches xEnd.
                    double xData = xStart + (xEnd - xStart) * ((double)i / (double)nData);
                    if (inverse)
                        fitData[i] = (xData - intercept) / slope;
                    else
                        fitData[i] = slope * xData + intercept;
                }
                // Coefficients[2] keeps whatever value it had before. GetFitValue ignores it for
                // LINEAR.
                Coefficients[0] = intercept;
                Coefficients[1] = slope;
                return;
            }
            NoFit(fitData, xStart, xEnd);
        }
        public void QuadraticFit(double[] fitData, double xStart, double xEnd)
        {
            QuadraticFit(fitData, xStart, xEnd, false);
        }
        public void QuadraticFit(double[] fitData, double xStart, double xEnd, bool inverse)
        {
            int nPoints = CalibrationPoints.Count;
            if (nPoints > 2)
            {
                try
                {
                    double[] x = new double[nPoints];
                    double[] y = new double[nPoints];
                    for (int i = 0; i < nPoints; i++)
                    {
                        x[i] = GetCalibrationPoint(i).X.Value;
                        y[i] = GetCalibrationPoint(i).Y.Value;
                    }
                    double error = 0;
                    // Coefficients receives the terms in ascending order (constant, linear,
                    // quadratic), as the formulas below use them.
                    NationalInstruments.Analysis.Math.CurveFit.PolynomialFit(x, y, 2, NationalInstruments.Analysis.Math.PolynomialFitAlgorithm.Householder, ref Coefficients, ref error);
                    int nData = fitData.Length;
                    for (int i = 0; i < nData; i++)
                    {
                        double xData = xStart + (xEnd - xStart) * ((double)i / (double)nData);
                        // Takes the plus root of c2*x^2 + c1*x + c0 = xData. Abs keeps the square
                        // root real when the discriminant is negative. For y = x^2 (c = [0, 0, 1])
                        // and xData 4, this gives sqrt(16)/2 = 2.
                        if (inverse)
                            fitData[i] = (-Coefficients[1] + Math.Sqrt(Math.Abs(Coefficients[1] * Coefficients[1] - 4.0 * Coefficients[2] * (Coefficients[0] - xData)))) / (2.0 * Coefficients[2]);
                        else
                            fitData[i] = Coefficients[2]*xData*xData + Coefficients[1]*xData + Coefficients[0];
                    }
                }
                catch
                {
                    // Any exception from the fit or evaluation leaves FitData as the identity
                    // ramp.
                    NoFit(fitData, xStart, xEnd);
                }
                return;
            }
            NoFit(fitData, xStart, xEnd);
        }
        /// <summary>
        /// Fits X as a quadratic in Y by swapping the point coordinates, then evaluates that
        /// polynomial directly, with no square root. It uses its own coefficient array and leaves
        /// Coefficients unchanged.
        /// </summary>
        public void QuadraticInverseFit(double[] fitCorrectedData, double xStart, double xEnd)
        {
            int nPoints = CalibrationPoints.Count;
            if (nPoints > 2)
            {
                try
                {
                    double[] x = new double[nPoints];
                    double[] y = new double[nPoints];
                    for (int i = 0; i < nPoints; i++)
                    {
                        x[i] = GetCalibrationPoint(i).Y.Value;
                        y[i] = GetCalibrationPoint(i).X.Value;
                    }
                    double[] coefficientsInv = new double[3];
                    double error = 0;
                    NationalInstruments.Analysis.Math.CurveFit.PolynomialFit(x, y, 2, NationalInstruments.Analysis.Math.PolynomialFitAlgorithm.Householder, ref coefficientsInv, ref error);
                    int nData = fitCorrectedData.Length;
                    for (int i = 0; i < nData; i++)
                    {
                        double xData = xStart + (xEnd - xStart) * ((double)i / (double)nData);
                        fitCorrectedData[i] = coefficientsInv[2] * xData * xData + coefficientsInv[1] * xData + coefficientsInv[0];
                    }
                }
                catch
                {
                    NoFit(fitCorrectedData, xStart, xEnd);
                }
                return;
            }
            NoFit(fitCorrectedData, xStart, xEnd);
        }
        /// <summary>
        /// Writes an identity ramp with both ends included: 3 entries over 0 to 10 give 0, 5, 10.
        /// An empty array is left as is, and a one-element array gets 0/0, which is NaN.
        /// </summary>
        public void NoFit(double[] fitData, double xStart, double xEnd)
        {
            double slope = xEnd - xStart;
            for (int i = 0, nPoints = fitData.Length; i < nPoints; i++)
            {
                double x = (double)i / (double)(nPoints - 1);
                fitData[i] = xStart + x * slope;
            }
        }

        /// <summary>
        /// Uses Coefficients from the most recent LinearFit or QuadraticFit, whatever range that
        /// fit sampled.
        /// </summary>
        public double GetFitValue(double x)
        {
            switch (Type)
            {
                case CalibrationType.LINEAR:
                    return Coefficients[1]*x + Coefficients[0];
                case CalibrationType.QUADRATIC:
                    return Coefficients[2]*x*x + Coefficients[1]*x + Coefficients[0];
                case CalibrationType.EXPONENTIAL:
                    return x;
            }
            return x;
        }
        public double GetInverseFitValue(double y)
        {
            // When a calibration is loaded, inputs below 10.0 and inputs exactly equal to
            // GetFitMinimum return 0 before any inversion.
            if (IsCalibrationLoaded && y < 10.0)
                return 0.0;
            if (IsCalibrationLoaded && y == GetFitMinimum())
                return 0.0;
            switch (Type)
            {
                case CalibrationType.LINEAR:
                    return (y - Coefficients[0]) / Coefficients[1];
                case CalibrationType.QUADRATIC:
                    // Same plus-root formula as the inverse branch of QuadraticFit.
                    return (-Coefficients[1] + Math.Sqrt(Math.Abs(Coefficients[1] * Coefficients[1] - 4.0 * Coefficients[2] * (Coefficients[0] - y)))) / (2.0 * Coefficients[2]);
                case CalibrationType.EXPONENTIAL:
                    return y;
            }
            return y;
        }
        public double GetFitMinimum()
        {
            // For an upward parabola, the vertex is clamped to x of at least 0. For c = [5, -4,
            // 1], the vertex is at 2 and the value is 4 - 8 + 5 = 1.
            if (Type == CalibrationType.QUADRATIC && Coefficients[2] > 0)
            {
                double xMin = Math.Max(-Coefficients[1] / (2.0 * Coefficients[2]), 0.0);
                return Math.Max(GetFitValue(xMin), 0);
            }
            // Otherwise this is the fit value at x = 0, which for LINEAR is the intercept, floored
            // at 0.
            return Math.Max(GetFitValue(0.0), 0);
        }
        public double GetFitMaximum(double maxVoltage)
        {
            // For a downward parabola, the vertex is capped at maxVoltage and the value at 10000.
            // For c = [0, 4, -1] with maxVoltage 10, the vertex is at 2 and the value is -4 + 8 =
            // 4.
            if (Type == CalibrationType.QUADRATIC && Coefficients[2] < 0)
            {
                double xMax = Math.Min(-Coefficients[1] / (2.0 * Coefficients[2]), maxVoltage);
                return Math.Min(GetFitValue(xMax), 10000.0);
            }
            return Math.Min(GetFitValue(maxVoltage), 10000.0);
        }

        /// <summary>
        /// Index 0 is the constant term, 1 the linear term and 2 the quadratic term. It is shared
        /// between the fit methods, which write it, and the value and extreme methods, which read
        /// it.
        /// </summary>
        protected double[] Coefficients = new double[3];
        #endregion // Public Methods

    }
    /// <summary>
    /// CalibrationPoint stores the X and Y positions of a calibration point.
    /// </summary>
    public class CalibrationPoint
    {
        #region Public Data Members

        /// <summary>
        /// The X value of the calibration point.
        /// </summary>
        public DataValue X = new DataValue();
        /// <summary>
        /// The Y value of the calibration point.
        /// </summary>
        public DataValue Y = new DataValue();

        #endregion // Public Data Members

        #region Public Constructors

        /// <summary>
        /// The constructor for the CalibrationPoint class.
        /// </summary>
        public CalibrationPoint()
        {
            // Both axes default to VOLTS with no prefix set here.
            X.Metric = Lorvovia.Metric.Metric.VOLTS;
            Y.Metric = Lorvovia.Metric.Metric.VOLTS;
            InitDisplayFormat();
        }
        /// <summary>
        /// An alternate constructor for the CalibrationPoint class.
        /// </summary>
        /// <param name="xMetric">The units of the X value.</param>
        /// <param name="yMetric">The units of the Y value.</param>
        public CalibrationPoint(Lorvovia.Metric.Metric xMetric, Lorvovia.Metric.Metric yMetric)
        {
            X.Metric = xMetric;
            Y.Metric = yMetric;
            InitDisplayFormat();
        }
        /// <summary>
        /// An alternate constructor for the CalibrationPoint class.
        /// </summary>
        /// <param name="xMetric">The units of the X value.</param>
        /// <param name="xPrefix">The unit prefix of the X value.</param>
        /// <param name="yMetric">The units of the Y value.</param>
        /// <param name="yPrefix">The unit prefix of the Y value.</param>
        public CalibrationPoint(Lorvovia.Metric.Metric xMetric, Lorvovia.Metric.Prefix xPrefix, Lorvovia.Metric.Metric yMetric, Lorvovia.Metric.Prefix yPrefix)
        {
            X.Metric = xMetric;
            X.Prefix = xPrefix;
            Y.Metric = yMetric;
            Y.Prefix = yPrefix;
            InitDisplayFormat();
        }
        /// <summary>
        /// An alternate constructor for the CalibrationPoint class.
        /// </summary>
        /// <param name="xMetric">The units of the X value.</param>
        /// <param name="xString">The X data value as a String to be parsed.</param>
        /// <param name="yMetric">The units of the Y value.</param>
        /// <param name="yString">The Y data value as a String to be parsed.</param>
        public CalibrationPoint(Lorvovia.Metric.Metric xMetric, string xString, Lorvovia.Metric.Metric yMetric, string yString)
        {
            // Unlike the other constructors, this one applies the display format before setting
            // the metric and parsing the strings.
            InitDisplayFormat();
            X.Metric = xMetric;
            X.String = xString;
            Y.Metric = yMetric;
            Y.String = yString;
        }

        #endregion // Public Constructors

        #region Private Methods

        /// <summary>
        /// X gets a range of 0 to 10 and Y a range of 0 to 1000, both with 5 significant digits.
        /// </summary>
        private void InitDisplayFormat()
        {
            X.SignificantDigits = 5;
            X.RangeMin = 0.0;
            X.RangeMax = 10.0;
            Y.SignificantDigits = 5;
            Y.RangeMin = 0.0;
            Y.RangeMax = 1000.0;
        }

        #endregion // Private Methods
    }
}
