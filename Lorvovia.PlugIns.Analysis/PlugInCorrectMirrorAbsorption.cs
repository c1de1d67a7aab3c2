/*
 * Corrects 1D spectra for polarization-dependent mirror absorption by multiplying each point by
 * one plus a fixed factor times a wavenumber-dependent curve. For every input, Do builds a
 * corrected copy followed by its fractional correction curve, so Output alternates between the two
 * and UpdateOutputNames relies on that order. All parameters, including Overwrite and the output
 * name, live in the shared parameter control, so the dialog and the properties of this class act
 * on the same values. ShowDialog computes a preview before showing the form, control changes
 * recompute through the UpdateParameters handler, and OK recomputes once more with the final
 * settings. Two CSV readers turn comma-separated lines into a numeric table and an evenly spaced
 * series.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using Lorvovia.Utilities;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// Registered for COM under a fixed GUID with no generated class interface; apart from the form
    /// reference, every setting is delegated to m_paramControl.
    /// </summary>
    [GuidAttribute("91A21CCE-E343-45C4-935A-8AC8CD05E80B")]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class PlugInCorrectMirrorAbsorption : PlugInModify1D
    {
        /// <summary>
        /// Set only by ShowDialog and null until then, which is why the preview updates check it
        /// before use.
        /// </summary>
        private FormPlugInModify1D m_plugInForm;
        private ControlCorrectMirrorAbsorption m_paramControl = new ControlCorrectMirrorAbsorption();

        public PlugInCorrectMirrorAbsorption()
        {
            // Subscribed once for the plug-in's lifetime, so every parameter change raised by the
            // control reruns the correction.
            m_paramControl.UpdateParameters += new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            // Defaults to replacing the inputs; the value is stored in the control, not in this
            // class.
            Overwrite = true;
        }
        public override string Name
        {
            get { return "Correct for Mirror Absorption"; }
        }

        public override string Description
        {
            get { return "Apply correction for polarization dependent mirror absorption of laser power."; }
        }

        public override Lorvovia.PlugIns.Version Version
        {
            get
            {
                Lorvovia.PlugIns.Version version;
                version.major = 1;
                version.minor = 0;
                version.build = 0;
                return version;
            }
        }

        public override Lorvovia.PlugIns.PlugInControl View
        {
            get {return m_paramControl;}
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // A preview is computed before the form opens so the output plots are filled from the
            // start; OutputName is set first because Do stamps it on every new output.
            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();

            OutputName = DefaultOutputName(0);
            Do();
            m_plugInForm.Preview.Output = Output;
            m_plugInForm.Preview.LoadOutputPlots();

            DialogResult result = m_plugInForm.ShowDialog(owner);
            if (result == DialogResult.OK)
            {
                // Recomputed after OK so Output reflects the final parameters rather than the last
                // preview.
                Do();
                // New data sets take the preview's output color; overwritten inputs keep their
                // own.
                if (!Overwrite)
                {
                    foreach (PlugInData data in Output)
                    {
                        ((PlugInData1D)data).Color = m_plugInForm.Preview.OutputColor;
                    }
                }
            }
            return result;
        }

        public override void Show(IWin32Window owner)
        {
        }

        /// <summary>
        /// Backed by the control, so the dialog's overwrite setting and this property are one
        /// value.
        /// </summary>
        public override bool Overwrite
        {
            get { return m_paramControl.Overwrite; }
            set { m_paramControl.Overwrite = value; }
        }

        private string OutputName
        {
            get { return m_paramControl.OutputName; }
            set { m_paramControl.OutputName = value; }
        }

        /// <summary>
        /// Do multiplies this angle by PI/180, treating it as degrees, and it enters the cosine
        /// term as twice its value.
        /// </summary>
        [CategoryAttribute("Parameters"),
        DisplayNameAttribute("Attenuation Angle"),
        DescriptionAttribute("Attenuation angle in units of wavenumbers"),
        DefaultValueAttribute(0.0d)]
		[ComVisible(true)]
		public double AttenuationAngle
        {
            get { return m_paramControl.AttenuatorAngle; }
            set { m_paramControl.AttenuatorAngle = value; }
        }

        /// <summary>
        /// Treated as degrees by Do and enters the cosine term as four times its value.
        /// </summary>
        [CategoryAttribute("Parameters"),
        DisplayNameAttribute("Polarization Angle"),
        DescriptionAttribute("Polarization angle in units of wavenumbers"),
        DefaultValueAttribute(0.0d)]
		[ComVisible(true)]
		public double PolarizationAngle
        {
            get { return m_paramControl.PolarizationAngle; }
            set { m_paramControl.PolarizationAngle = value; }
        }

        /// <summary>
        /// Multiplies the angle term; 0 disables the correction entirely, because every point is
        /// then scaled by exactly 1.
        /// </summary>
        [CategoryAttribute("Parameters"),
        DisplayNameAttribute("Scale Factor"),
        DescriptionAttribute("Scale factor for the calculated correction"),
        DefaultValueAttribute(1.0d)]
		[ComVisible(true)]
		public double ScaleFactor
        {
            get { return m_paramControl.ScaleFactor; }
            set { m_paramControl.ScaleFactor = value; }
        }

        [ComVisible(false)]
        public override bool CanUndo
        {
            get { return false; }
        }

        [ComVisible(false)]
        public override bool CanRedo
        {
            get { return false; }
        }

        public override void Do()
        {
            // Output is rebuilt from scratch on each call, so repeated previews and the OK run
            // never accumulate results.
            Output.Clear();
            foreach (PlugInData1D data in Input)
            {
                PlugInData1D newData = new PlugInData1D(data.Length, data.Start, data.Resolution);
                newData.Start = data.Start;
                newData.Resolution = data.Resolution;
                newData.SampleRate = data.SampleRate;
                newData.DataType = data.DataType;
                newData.DataTypeLabel = data.DataTypeLabel;
                newData.XLabel = data.XLabel;
                newData.XUnits = data.XUnits;
                newData.YUnits = data.YUnits;
                newData.Name = OutputName;
                // Every output takes the first input's group label, so all results share one
                // group.
                newData.GroupLabel = Input[0].GroupLabel;

                double start = data.Start;
                // Point spacing is the reciprocal of Resolution; a resolution of 2 gives x steps
                // of 0.5, and point i sits at start + i * inc.
                double inc = 1 / data.Resolution;

                // Duplicating the input gives the correction curve the same length and x axis; its
                // values are overwritten in the loop and its y units made dimensionless.
                PlugInData1D mult_data = data.Duplicate() as PlugInData1D;
                mult_data.Name = "Mult - 1";
                mult_data.DataType = "Correction";
                mult_data.DataTypeLabel = "Correction";
                mult_data.DrawColor = System.Drawing.Color.DodgerBlue;
                mult_data.YUnits = new Lorvovia.Metric.DataUnit(Lorvovia.Metric.Metric.None, Lorvovia.Metric.Prefix.none);

                // With sum = cos(4P + 2A) in degrees, facCorrection = ScaleFactor * (1 - (1 + sum)
                // / 2). For P = 0 and A = 0, sum = 1 and the factor is 0; for P = 45 and A = 0,
                // sum = -1 and the factor equals ScaleFactor.
                double sum = Math.Cos(Math.PI / 180.0d * (4 * PolarizationAngle + 2 * AttenuationAngle));
                double facCorrection = ScaleFactor * (1.0d - 0.5d * (1.0d + sum));

                for (int i = 0; i < data.Length; ++i)
                {
                    double position = start + i * inc;
                    // The curve is 0 at or outside 900 and 1300, so points there pass through
                    // unchanged; mult_data stores only the added fraction, correction - 1.
                    double correction = 1.0 + facCorrection * CorrectionFunction(position);
                    newData[i] = data[i] * correction;
                    mult_data[i] = (correction) - 1;
                }
                Output.Add(newData);
                // Only the corrected data is linked back to its source; the correction curve has
                // both references cleared so it stands on its own.
                newData.SrcReference = data.Reference;
                Output.Add(mult_data);
                mult_data.SrcReference = null;
                mult_data.Reference = null;

                // When overwriting, the corrected data takes over the input's name and reference
                // so it replaces the input.
                if (Overwrite)
                {
                    newData.Name = data.Name;
                    newData.Reference = data.Reference;
                }
            }
            UpdateOutputNames();
        }

		[ComVisible(false)]
		public override void Undo()
        {
        }

        /// <summary>
        /// Falls back to the current output name when there is no input, so Input is only indexed
        /// when it has items.
        /// </summary>
        private string DefaultOutputName(int index)
        {
            if (Input.Count > 0)
            {
                return Input[index].Name + " (correct mirror abs.)";
            }
            else
            {
                return OutputName;
            }
        }

        private void UpdateOutputNames()
        {
            // Without overwrite, every output, including each correction curve, gets the single
            // output name.
            if (!this.Overwrite)
            {
                foreach (PlugInData1D data in Output)
                {
                    data.Name = OutputName;
                }
            }
            else
            {
                int index = 0;
                foreach (PlugInData1D data in Output)
                {
                    // outputs alternate: corrected data, then its correction curve
                    if (index++ % 2 != 0) continue;
                    // The index++ above has already advanced, so outputs 0, 2, 4 read inputs 1/2,
                    // 3/2, 5/2, that is 0, 1, 2; the odd outputs, the correction curves, keep
                    // their 'Mult - 1' name. A failed lookup is swallowed and leaves that name as
                    // it was.
                    try
                    {
                        data.Name = Input[index / 2].Name;
                    }
                    catch { }
                }
            }
            UpdatePlugInLabels();
        }

        private void UpdatePlugInLabels()
        {
            if (m_plugInForm != null)
            {
                m_plugInForm.Preview.Output = Output;
            }
        }

        /// <summary>
        /// Reruns the correction on any parameter change from this control and, while the dialog is
        /// open, reloads its output plots.
        /// </summary>
        private void paramControl_UpdateParameters(Lorvovia.PlugIns.ControlParameters sender)
        {
            if (sender is ControlCorrectMirrorAbsorption)
            {
                ControlCorrectMirrorAbsorption control = (ControlCorrectMirrorAbsorption)sender;
                Do();
                UpdateOutputNames();
                if (m_plugInForm != null)
                {
                    m_plugInForm.Preview.ClearOutputList();
                    m_plugInForm.LoadOutputPlots();
                }
            }
        }

        /// <summary>
        /// Default correction for the overall response function as a function
        /// of wavenumbers.
        /// </summary>
        /// <param name="wavenumber">incident wavenumber</param>
        private double CorrectionFunction(double wavenumber) {
            // Piecewise curve that peaks at 1 at 1240 and returns 0 at or outside 900 and 1300.
            // Above 1240 it is a Gaussian of width 0.25 * 60 = 15, so 1270 gives exp(-2) ≈ 0.135.
            double max_wavenumber = 1300.0d;
            double min_wavenumber = 900.0d;
            double rightside = 1240.0d;
            double g1 = 0.25;
            double g2 = 0.08;
            double scale_function = 0;

            if (wavenumber <= min_wavenumber || wavenumber >= max_wavenumber)
            {
                return 0.0d;
            }
            else if (wavenumber < rightside)
            {
                // Just below 1240 it is a Gaussian of width 0.08 * 340 = 27.2; at 1230 that gives
                // exp(-0.5 * (10 / 27.2)^2) ≈ 0.935.
                scale_function = (wavenumber - rightside) / (g2 * (rightside - min_wavenumber));
                double rightEdgeValue = 10;
                // Below 1230 the curve becomes an exponential tail scaled from the 1230 value. The
                // recursion ends after one step because 1230 is not below itself, and at 1130 the
                // tail gives 0.935 * exp(-2.5) ≈ 0.077.
                if (wavenumber < rightside - rightEdgeValue) { 
                    double k = .025; // exponential decay constant outside of the tail
                    return CorrectionFunction(rightside - rightEdgeValue) * Math.Exp(-k * Math.Abs(rightside - rightEdgeValue - wavenumber));
                }
            }
            else
            {
                scale_function = (wavenumber - rightside) / (g1 * (max_wavenumber - rightside));
            }
            return Math.Exp(-0.5d * scale_function * scale_function);
        }

        private double[] GetCSVData(String filename,
            out double start, out double increment)
        {
            double[,] data = GetCSVData(filename);
            int columns = data.GetLength(1);
            start = data[0, 0];
            increment = (data[0, columns - 1] - start) / (columns - 1);

            double[] new_data = new double[columns];
            for (int i = 0; i < columns; ++i)
            {
                new_data[i] = data[1, i];
            }
            return new_data;
        }

        /// <summary>
        /// Transposes the file: each CSV line becomes a column and each field position a row, so
        /// newData[j, i] is field j of line i. The fewest fields on any line sets the row count and
        /// longer lines are cut; unparsable fields become 0, and a failed open or read returns
        /// null.
        /// </summary>
        private double[,] GetCSVData(String csvFilepath)
        {
            // assumes each line is of the same length
            double[,] newData = null;

            List<string[]> lines = new List<string[]>();
            try
            {
                using (FileStream fs = new FileStream(csvFilepath, FileMode.Open, FileAccess.Read))
                using (StreamReader sr = new StreamReader(fs))
                {
                    String currentLine;
                    while ((currentLine = sr.ReadLine()) != null)
                    {
                        // get columns
                        String[] columns = currentLine.Split(new char[]{','});
                        lines.Add(columns);
                    }
                    int columnCount = lines.Count;
                    int rowCount = int.MaxValue;
                    // minimum is last index
                    foreach (String[] columns in lines)
                    {
                        rowCount = Math.Min(rowCount, columns.Length);
                    }

                    newData = new double[rowCount, columnCount];
                    for (int j = 0; j < rowCount; j++)
                    {
                        for (int i = 0; i < columnCount; i++)
                        {
                            try
                            {
                                newData[j, i] = Double.Parse(lines[i][j]);
                            }
                            catch
                            {
                                newData[j, i] = 0.0d;
                            }
                        }
                    }
                }
            }
            catch { }
            return newData;
        }
    }
}
