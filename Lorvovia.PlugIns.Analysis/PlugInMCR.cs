/*
 * Runs MCR on the input spectra through the ALS class and outputs one spectrum per resolved
 * component. Do can average interleaved inputs first. It then builds a matrix with one optionally
 * normalized spectrum per row, passes it with the control's settings to ALS, and turns each row of
 * the Abss result into an output on the first input's x axis. Inputs are never overwritten. The
 * control's UpdateParameters event reruns the analysis only while ShowDialog has the form open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Lorvovia.PlugIns.Analysis.MCR;

namespace Lorvovia.PlugIns.Analysis
{
    [GuidAttribute("522E73CE-78B6-417E-B3CC-B8B1AF829135")]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class PlugInMCR : PlugInModify1D
    {
        public override string Name
        {
            get { return "MCR"; }
        }
        public override string Description
        {
            get { return "Perform MCR analysis on several spectra"; }
        }

        public override Lorvovia.PlugIns.PlugInControl View
        {
            get { return m_params; }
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

        /// <summary>
        /// Holds every analysis setting and also serves as the plug-in's view.
        /// </summary>
        ControlMCR m_params = new ControlMCR();
        public override void Show(IWin32Window owner)
        {
        }

        /// <summary>
        /// Always false and ignores assignments, so results are always added as new data sets.
        /// </summary>
        public override bool Overwrite
        {
            get { return false; }
            set { }
        }

        public override bool CanUndo
        {
            get { return false; }
        }

        public override bool CanRedo
        {
            get { return false; }
        }

        public override void Undo()
        {
        }

        public override void Do()
        {
            try
            {
                List<PlugInData1D> data_list = Input.ConvertAll<PlugInData1D>(x => (PlugInData1D)x);
                if (m_params.AverageInputModes)
                {
                    // Inputs are read as consecutive groups of nModes spectra, where nModes is the
                    // length of the leading run sharing the first input's source reference.
                    int nModes = 0;
                    foreach (PlugInData1D data in data_list)
                    {
                        if (data.SrcReference != data_list[0].SrcReference) {
                            break;
                        }
                        nModes++;
                    }
                    // nPoints is the number of groups. For inputs A1, A2, B1, B2, C1, C2 where
                    // only the A pair shares a source, nModes = 2 and nPoints = 3; mode 0 averages
                    // inputs 0, 2, 4 and mode 1 averages 1, 3, 5.
                    int nPoints = data_list.Count / nModes;
                    List<PlugInData1D> mode_data_list = new List<PlugInData1D>();
                    for (int mode = 0; mode < nModes; mode++)
                    {
                        // The duplicate only supplies length and axis; its values are zeroed
                        // before summing.
                        mode_data_list.Add(data_list[mode*nPoints].Duplicate() as PlugInData1D);
                        for (int j = 0; j < mode_data_list[mode].Length; j++)
                        {
                            mode_data_list[mode][j] = 0;
                        }
                        for (int i = mode; i < data_list.Count; i += nModes)
                        {
                            for (int j = 0; j < mode_data_list[mode].Length; j++)
                            {
                                mode_data_list[mode][j] += data_list[i][j];
                            }
                        }
                        for (int j = 0; j < mode_data_list[mode].Length; j++)
                        {
                            mode_data_list[mode][j] /= nPoints;
                        }
                    }
                    data_list = mode_data_list;
                }
                // bail if not enough inputs
                if (data_list.Count < 3)
                {
                    // Returning here leaves Output as it was. The count is taken after averaging,
                    // so with averaging on it is the number of modes that must reach 3.
                    return;
                }
                // make the matrix
                double[,] matrix = new double[data_list.Count, data_list[0].Length];

                // Rows are spectra and columns are points, with the width taken from the first
                // spectrum.
                for (int i = 0; i < data_list.Count; i++)
                {
                    PlugInData1D data = data_list[i];

                    // normalize the spectra..
                    double min_value = 0;
                    double scale_value = 1;
                    // Min and max are found if either option is set, then each option is dropped
                    // on its own below. For values from 2 to 6 with both options set, each point
                    // becomes (x - 2) * 0.25, spanning 0 to 1; with only ZeroBaseline it becomes x
                    // - 2.
                    if (m_params.ZeroBaseline || m_params.NormalizeHeight)
                    {
                        min_value = double.PositiveInfinity;
                        double max_value = double.NegativeInfinity;
                        for (int j = 0; j < data.Length; j++)
                        {
                            min_value = Math.Min(min_value, data[j]);
                            max_value = Math.Max(max_value, data[j]);
                        }
                        scale_value = 1.0 / (max_value - min_value);
                    }
                    if (!m_params.ZeroBaseline)
                    {
                        min_value = 0;
                    }
                    if (!m_params.NormalizeHeight)
                    {
                        scale_value = 1;
                    }
                    // assume all data sets the same!
                    for (int j = 0; j < data.Length; j++)
                    {
                        matrix[i, j] = (data[j] - min_value) * scale_value;
                    }
                }

                // The component count and constraint flags come from the control; the remaining
                // literal arguments are the same on every run.
                ALS als = new ALS((Matrix)matrix, m_params.NumberOfComponents, m_params.SpectraPositive, m_params.ConcentrationsPositive, m_params.SpectraUnimodal, m_params.ConcentrationsUnimodal, m_params.SpectraClosure, m_params.ConcentrationsClosure, 1, 50, 0.001, null, null, null, null, null);

                // Output is cleared only after ALS returns, so an exception inside ALS leaves the
                // earlier output in place.
                Output.Clear();
                for (int i_row = 0; i_row < als.Abss.GetLength(0); i_row++)
                {
                    Output.Add(RowToData(als.Abss, i_row));
                    Output[i_row].Name = "MCR component " + (i_row + 1);
                    // Column i_row of Conc is written to the console as one tab-separated line for
                    // this component.
                    double[] concs = new double[als.Conc.GetLength(0)];
                    for (int i = 0; i < als.Conc.GetLength(0); ++i)
                    {
                        concs[i] = als.Conc[i, i_row];
                        System.Console.Out.Write(concs[i] + "\t");
                    }
                    System.Console.Out.WriteLine();
                    PlugInData1D concData = new PlugInData1D(concs, 0, 1);
                    concData.DataTypeLabel = "conc";
                    concData.DataType = "conc";
                    concData.XLabel = "Concentration";
                    concData.XUnits = new Lorvovia.Metric.DataUnit();
                    concData.YUnits = new Lorvovia.Metric.DataUnit();
                }
            }
            catch (Exception e)
            {
                // Failures are reported only as a stack trace on the console, and Output may be
                // left partly filled.
                System.Console.Out.WriteLine(e.StackTrace);
            }
        }

        /// <summary>
        /// Copies one row of a 2D array into a 1D data set that uses the first input's axis and
        /// units and links to that input's reference; the preview's output color is applied only
        /// while the form reference is set.
        /// </summary>
        private PlugInData1D RowToData(double[,] data, int whichRow)
        {
            double[] row_data = new double[data.GetLength(1)];
            for (int i = 0; i < row_data.Length; i++)
            {
                row_data[i] = data[whichRow, i];
            }
            PlugInData1D input_data = Input[0] as PlugInData1D;
            PlugInData1D new_data = new PlugInData1D(row_data, input_data.Start, input_data.Resolution);
            new_data.DataTypeLabel = input_data.DataTypeLabel;
            new_data.DataType = input_data.DataType;
            new_data.XLabel = input_data.XLabel;
            new_data.XUnits = input_data.XUnits;
            new_data.YUnits = input_data.YUnits;
            new_data.SrcReference = input_data.Reference;

            if (m_plugInForm != null)
            {
                new_data.Color = m_plugInForm.Preview.OutputColor;
            }
            return new_data;
        }

        FormPlugInModify1D m_plugInForm;
        public override DialogResult ShowDialog(IWin32Window owner)
        {
            m_plugInForm = new FormPlugInModify1D(this, m_params);
            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();

            m_params.UpdateParameters += new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);

            Do();

            m_plugInForm.Preview.Output = Output;
            m_plugInForm.Preview.LoadOutputPlots();

            DialogResult result = m_plugInForm.ShowDialog(owner);

            m_params.UpdateParameters -= new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
            // Clearing the form reference stops RowToData from applying the preview color once the
            // dialog has closed.
            m_plugInForm = null;

            return result;
        }

        /// <summary>
        /// Reruns the analysis and reloads the preview. It uses the form without a check, which
        /// holds because the handler is attached only during ShowDialog.
        /// </summary>
        private void m_paramControl_UpdateParameters(Lorvovia.PlugIns.ControlParameters sender)
        {
            Do();
            m_plugInForm.Preview.Output = Output;
            m_plugInForm.Preview.LoadOutputPlots();
        }
    }
}
