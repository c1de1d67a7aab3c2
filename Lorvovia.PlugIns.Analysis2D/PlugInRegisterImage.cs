/*
 * Aligns two 2D maps of equal size by a user-chosen shift and shows the difference between them.
 * ShowDialog scales both inputs' samples by their Z prefix factor, builds the form and control,
 * runs Do for a first result and shows the form. Each parameter change sets the physical offsets,
 * which are stored in pixels, and runs Do again; the finally block undoes the scaling. Do
 * validates the inputs and stores them in m_inputA and m_inputB. BuildHeightMap then subtracts the
 * shifted second map from the first into one plot height map, which becomes the single output.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;

using Lorvovia.Metric;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Plot;
using Lorvovia.Plot2D;

namespace Lorvovia.PlugIns.Analysis2D
{
    public class PlugInRegisterImage : PlugInModify2D
    {
        private FormPlugInModify2D m_plugInForm;
        private ControlRegisterImage m_paramControl;
        private PlotFactory2D m_plotFactory = new PlotFactory2D();

        /// <summary>
        /// Created once from the first input on the first BuildHeightMap call; later calls reuse it
        /// and only rewrite its samples and colours.
        /// </summary>
        private PlotObjectHeightMap m_heightMap = null;
        /// <summary>
        /// Set by Do. OffsetX, OffsetY and the base offsets read these fields, so those properties
        /// need Do to have run first.
        /// </summary>
        private PlugInData2D m_inputA = null;
        private PlugInData2D m_inputB = null;

        /// <summary>
        /// Shift of the second map against the first in pixels, which may be fractional;
        /// BuildHeightMap rounds it to whole pixels.
        /// </summary>
        [XmlIgnore]
        public double OffsetXPx { get; private set; }
        [XmlIgnore]
        public double OffsetYPx { get; private set; }

        /// <summary>
        /// Physical X shift, measured from the position the second map already has relative to the
        /// first. With ResolutionX = 0.5, A.MinX = 0 and B.MinX = 2, setting OffsetX = 1 stores (1
        /// + 2) / 0.5 = 6 pixels, and reading gives 6 * 0.5 - 2 = 1 again.
        /// </summary>
        [XmlIgnore]
        public double OffsetX { get { return (this.OffsetXPx * m_inputA.ResolutionX) - BaseXOffset; }
            private set { this.OffsetXPx = (value + BaseXOffset) / m_inputA.ResolutionX; } }
        /// <summary>
        /// Works like X, but the pixel offset has the opposite sign. With ResolutionY = 0.5 and
        /// equal MinY values, OffsetY = 1 stores -2 pixels.
        /// </summary>
        [XmlIgnore]
        public double OffsetY { get { return (-this.OffsetYPx * m_inputA.ResolutionY) - BaseYOffset; }
            private set { this.OffsetYPx = -(value + BaseYOffset) / m_inputA.ResolutionY; } }

        [XmlIgnore]
        public Boolean WasCanceled { get; private set; }

        /// <summary>
        /// Difference between the two maps' X origins; BaseYOffset below does the same for Y.
        /// </summary>
        private double BaseXOffset
        {
            get
            {
                return m_inputB.MinX - m_inputA.MinX;
            }
        }

        private double BaseYOffset
        {
            get
            {
                return m_inputB.MinY - m_inputA.MinY;
            }
        }


        private void BuildHeightMap()
        {
            // Runs only on the first call and only if the first input is 2D. It checks that all
            // inputs share that input's pixel dimensions, then replaces the form's maps with one
            // built from it.
            if (m_heightMap == null && this.Input.Count > 0 && this.Input[0] is PlugInData2D)
            {
                PlugInData2D inputA = (PlugInData2D)this.Input[0];
                foreach (PlugInData2D pd in this.Input)
                {
                    if (inputA.Rows != pd.Rows || inputA.Columns != pd.Columns)
                        throw new Exception("Image maps must have the same pixel dimensions.");
                }

                m_plugInForm.Map.ClearHeightMaps();
                m_heightMap = PlugInCrossCorrelate.PlugInData2DToPlotHeightMap(inputA);
                m_plugInForm.Map.HeightMaps.Add(m_heightMap);
                m_plugInForm.Map.Reset();
            }

            if (m_heightMap == null)
            {
                return;
            }

            int pixels = m_heightMap.Columns * m_heightMap.Rows;
            double[] data = new double[pixels];
            double min = Double.PositiveInfinity, max = Double.NegativeInfinity;
            Color[] pcolors = new Color[pixels];

            // Do has ensured there are exactly two inputs, so index 1 is the second map.
            PlugInData2D inputA0 = this.Input[0] as PlugInData2D;
            PlugInData2D inputAnm1 = this.Input[1] as PlugInData2D;

            int DeltaX = (int)Math.Round(this.OffsetXPx);
            int DeltaY = (int)Math.Round(this.OffsetYPx);

            // Cleared so that pixels outside the overlap end up as 0.
            for (int i = 0; i < m_heightMap.Data.Length; i++)
            {
                m_heightMap.Data[i] = 0;
                data[i] = 0;
            }

            // Computes only the pixels whose shifted source lies inside the second map. With 100
            // rows and DeltaY = 3, y runs from 3 to 99 and reads source rows 0 to 96. With DeltaY
            // = -3, y runs from 0 to 96 and reads rows 3 to 99.
            for (int y = Math.Max(0, DeltaY); y < Math.Min(inputA0.Rows, inputA0.Rows + DeltaY); y++)
            {
                for (int x = Math.Max(0, DeltaX); x < Math.Min(inputA0.Columns, inputA0.Columns + DeltaX); x++)
                {
                    // Each value is the first map minus the second map shifted by DeltaX and
                    // DeltaY, rounded to float.
                    data[(y * inputA0.Columns) + x] =
                        (float)((inputA0.Data[x][y]) - (inputAnm1.Data[x - DeltaX][y - DeltaY]));
                }
            }

            // Minimum and Maximum
            try
            {
                for (int x = 0; x < m_heightMap.Columns; x++)
                {
                    for (int y = 0; y < m_heightMap.Rows; y++)
                    {
                        int i = m_heightMap.Columns * y + x;
                        max = Math.Max(max, data[i]);
                        min = Math.Min(min, data[i]);
                    }
                }
            }
            catch
            {
                //A user can easily closes the plugin form after chosing a wrong dataX and a wrong dataY in the combo boxes so an exception appears in this case.
                //Data reset, so no need to throw an exception
                for (int i = 0; i < pixels; i++)
                {
                    data[i] = 0;
                }
            }

            // Maps each difference to a grey level from 0 to 255. With min = -2 and max = 2, a
            // difference of 0 gives 127 and 2 gives 255. A flat result gives 127 for every pixel.
            for (int i = 0; i < pixels; i++)
            {
                int val;
                if (max == min)
                {
                    val = 127;
                }
                else
                {
                    val = (int)(255 * Math.Max(0, Math.Min(1, (data[i] - min) / (max - min))));
                }
                // Divides by the factor for the height map's unit prefix, the counterpart of the
                // multiplication ShowDialog applies to the inputs.
                m_heightMap.Data[i] = (float)(data[i] / DataUnit.PrefixScale[(int)m_heightMap.UnitPrefix]);
                pcolors[i] = Color.FromArgb(val, val, val);
            }

            m_heightMap.UpdateColorBuffer(pcolors);
        }


        /// <summary>
        /// Uses local coordinates, so the output's X and Y ranges start at 0.
        /// </summary>
        private static PlugInData2D PlotHeightMapToPlugInData2D(PlotObjectHeightMap heightMap)
        {
            return new PlugInData2D(heightMap, false);
        }

        private PlotObjectHeightMap PlugInData2DToPlotHeightMap(PlugInData2D plugInData)
        {
            try
            {
                PlotObjectHeightMap heightMap = m_plotFactory.CreateHeightMap(plugInData.Columns, plugInData.Rows,
                    (float)(plugInData.ResolutionX), (float)(plugInData.ResolutionY), (float)(plugInData.MinX), (float)(plugInData.MinY));
                if (heightMap != null)
                {
                    for (int c = 0; c < heightMap.Columns; c++)
                    {
                        for (int r = 0; r < heightMap.Rows; r++)
                        {
                            heightMap.Data[(r * heightMap.Columns) + c] = (float)(plugInData.Data[c][r]);
                        }
                    }

                    heightMap.TimeStamp = plugInData.TimeStamp;
                    heightMap.DataType = plugInData.DataType;
                    heightMap.Units = DataUnit.GetMetric(plugInData.MetricZ);
                    heightMap.UnitPrefix = DataUnit.GetPrefix(plugInData.MetricZ);
                    heightMap.Label = plugInData.Name;
                    heightMap.DriftCorrectionX = (float)plugInData.DriftCorrectionX;
                    heightMap.DriftCorrectionY = (float)plugInData.DriftCorrectionY;

                    return heightMap;
                }
            }
            catch
            {
            }

            return null;
        }


        /// <summary>
        /// The setters convert the control's physical offsets into pixel offsets, which needs
        /// m_inputA from an earlier Do.
        /// </summary>
        private void m_paramControl_UpdateParameters(ControlParameters sender)
        {
            OffsetX = m_paramControl.OffsetXValue;
            OffsetY = m_paramControl.OffsetYValue;

            Do();
            m_plugInForm.AddHeightMaps();
        }

        public override string Name
        {
            get
            {
                return "Cross-correlate 2D";
            }
        }

        public override string Description
        {
            get
            {
                return "Find the shift between two similar images.";
            }
        }

        public override Version Version
        {
            get
            {
                return new Version { major = 1, minor = 0, build = 0 };
            }
        }

        public override PlugInControl View
        {
            get
            {
                return m_paramControl;
            }
        }

        public override Boolean Overwrite
        {
            get
            {
                return m_paramControl.Overwrite;
            }
            set
            {
                m_paramControl.Overwrite = value;
            }
        }

        public override void Show(IWin32Window owner)
        {
        }

        public override Boolean CanUndo
        {
            get
            {
                return false;
            }
        }

        public override Boolean CanRedo
        {
            get
            {
                return false;
            }
        }

        public override void Undo()
        {
        }

        public override Boolean CanDoMultipleTypes
        {
            get
            {
                return false;
            }
        }

        public override void Do()
        {
            // Checks the inputs in order: exactly two 2D maps, then equal rows and columns, then
            // equal physical width and height, compared exactly as doubles.
            if (this.Input == null || this.Input.Count != 2 || !(this.Input[0] is PlugInData2D) || !(this.Input[1] is PlugInData2D))
                throw new Exception("Input data not as expected: algorithm requires exactly two 2D input maps.");

            this.m_inputA = (PlugInData2D)this.Input[0];
            this.m_inputB = (PlugInData2D)this.Input[1];

            if (this.m_inputA.Columns != this.m_inputB.Columns || this.m_inputA.Rows != this.m_inputB.Rows)
                throw new Exception("Input maps must have the same data dimensions (rows and columns)");

            double xA = Math.Abs(this.m_inputA.MaxX - this.m_inputA.MinX),
                   yA = Math.Abs(this.m_inputA.MaxY - this.m_inputA.MinY),
                   xB = Math.Abs(this.m_inputB.MaxX - this.m_inputB.MinX),
                   yB = Math.Abs(this.m_inputB.MaxY - this.m_inputB.MinY);

            if (xA != xB || yA != yB)
                throw new Exception("Input maps must have the same physical dimensions.");

            this.BuildHeightMap();

            // Output holds only one map, the difference, and it is replaced on each run.
            PlugInData2D output = PlotHeightMapToPlugInData2D(m_heightMap);
            this.Output.Clear();
            this.Output.Add(output);
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // At least two inputs are required here, but Do then requires exactly two.
            if (this.Input.Count < 2)
                throw new Exception("Calculation requires at least two input maps");

            // Multiplies every sample of each input by the factor DataUnit.PrefixScale gives for
            // the prefix of its Z metric. The finally block divides by the same factor, so the
            // inputs get back their values, up to rounding, whether the dialog succeeds or throws.
            foreach (PlugInData2D pd in this.Input)
            {
                double maxZRange =  DataUnit.PrefixScale[(int)DataUnit.GetPrefix(pd.MetricZ)];

                for (int i = 0; i < pd.Data.Length; i++)
                {
                        for (int j = 0; j < pd.Data[i].Length; j++)
                        {
                            pd.Data[i][j] *= maxZRange;
                        }
                }
            }

            // A new control and form are created for each dialog, so the handler below is attached
            // to this control only.
            m_paramControl = new ControlRegisterImage();
            m_plugInForm = new FormPlugInModify2D(this);
            m_plugInForm.Text = "Register Image";
            
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);

            try
            {
                Do();
                if (this.m_heightMap == null)
                    throw new Exception("No output map was present.");

                return m_plugInForm.ShowDialog(owner);
            }
            finally
            {
                m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);

                foreach (PlugInData2D pd in this.Input)
                {
                    double maxZRange = DataUnit.PrefixScale[(int)DataUnit.GetPrefix(pd.MetricZ)];

                    for (int i = 0; i < pd.Data.Length; i++)
                    {
                        for (int j = 0; j < pd.Data[i].Length; j++)
                        {
                            pd.Data[i][j] /= maxZRange;
                        }
                    }
                }
            }
        }
    }
}
