/*
 * Estimates the pixel shift between two maps of equal size by brute-force cross-correlation and
 * previews the result. ShowDialog scales the inputs in place by their unit prefix, builds the
 * control and preview form, then calls Do. Do validates exactly two maps, correlates them with
 * plain and with inverted contrast, and keeps the shift nearer to zero. BuildHeightMap then
 * renders map A minus the shifted map B in grey. Static methods apply the same search to a
 * sequence against its first map and return shifted copies. Sobel, bilinear interpolation and
 * inverse-compositional warp helpers align a template with an image.
 */
using Lorvovia;
using Lorvovia.Controls;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using NationalInstruments.Analysis.Math;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// Stores the two inputs and the best shift found by Do; shifts are in pixels of the input
    /// grid, and the physical offset properties convert them using map A's resolution and the
    /// difference between the maps' origins.
    /// </summary>
    public class PlugInCrossCorrelate : PlugInView2D
    {
        public delegate void PushVectorHandler(double magnitude, double bearing);

        /// <summary>
        /// A plain delegate field excluded from XML serialization; ShowDialog connects the
        /// control's vector notifications to it only if it already has a handler at that moment.
        /// </summary>
        [XmlIgnore]
        public PushVectorHandler PushVectorEvent;

        FormPlugInPreview2D m_plugInForm;
        ControlCalcDrift m_paramControl;
        /// <summary>
        /// Created once by BuildHeightMap from the first input; later calls only refresh its values
        /// and colours.
        /// </summary>
        PlotObjectHeightMap m_heightMap = null;
        /// <summary>
        /// Best shift in pixels from the last Do; stays zero until Do runs.
        /// </summary>
        double m_offsetX = 0;
        double m_offsetY = 0;

        PlugInData2D m_inputA = null;
        PlugInData2D m_inputB = null;

        public override string Name { get { return "Cross-correlate 2D"; } }
        public override string Description { get { return "Find the shift between two similar images."; } }
        public override Version Version
        {
            get { return new Version { major = 1, minor = 0, build = 0 }; }
        }

        public override PlugInControl View { get { return m_paramControl; } }

        public double OffsetXPx { get { return m_offsetX; } }
        public double OffsetYPx { get { return m_offsetY; } }
        /// <summary>
        /// Pixel shift times A's resolution minus the origin difference; e.g. 3 px at resolution
        /// 0.5 with A.MinX 10 and B.MinX 11 gives 3 * 0.5 - 1 = 0.5. Needs Do to have run first,
        /// since m_inputA and m_inputB start null.
        /// </summary>
        public double OffsetX { get { return m_offsetX * m_inputA.ResolutionX - BaseXOffset; } }
        /// <summary>
        /// The pixel shift is negated before scaling, so a positive y shift in pixels gives a
        /// negative physical offset before the origin difference is subtracted.
        /// </summary>
        public double OffsetY { get { return -m_offsetY * m_inputA.ResolutionY - BaseYOffset; } }
        double BaseXOffset => m_inputB.MinX - m_inputA.MinX;
        double BaseYOffset => m_inputB.MinY - m_inputA.MinY;

        [XmlIgnore]
        public bool WasCanceled { get; private set; }

        public static IEnumerable<PlugInData2D> CalculateTranslatedImages(IEnumerable<PlugInData2D> input)
        {
            return CalculateCorrelatedImages(input);
        }


        public static IEnumerable<PlugInData2D> CalculateCorrelatedImages(IEnumerable<PlugInData2D> input)
        {
            // CalculatePixelOffsets returns tuples, so this call resolves to the tuple overload of
            // CalculateTranslatedImages and does not recurse back through the overload above.
            return CalculateTranslatedImages(CalculatePixelOffsets(input));
        }

        /// <summary>
        /// Lazy iterator: no work is done and no exception is thrown until enumeration, and
        /// enumerating twice repeats every correlation. The first map is yielded with (0,0) before
        /// any check and is the reference for all later maps; each later map must match its row and
        /// column counts and its physical width and height exactly. Empty input makes First throw
        /// once enumeration starts.
        /// </summary>
        public static IEnumerable<Tuple<PlugInData2D, Point>> CalculatePixelOffsets(IEnumerable<PlugInData2D> input)
        {
            var inputA = input.First();

            yield return new Tuple<PlugInData2D, Point>(inputA, new Point(0, 0));

            double widthA = Math.Abs(inputA.MaxX - inputA.MinX);
            double heightA = Math.Abs(inputA.MaxY - inputA.MinY);

            foreach (PlugInData2D inputB in input.Skip(1))
            {
                if (inputA.Columns != inputB.Columns || inputA.Rows != inputB.Rows)
                {
                    throw new Exception("Input maps must have the same data dimensions (rows and columns)");
                }

                double widthB = Math.Abs(inputB.MaxX - inputB.MinX);
                double heightB = Math.Abs(inputB.MaxY - inputB.MinY);

                if (widthA != widthB || heightA != heightB)
                {
                    throw new Exception("Input maps must have the same physical dimensions.");
                }

                // Maps with more than 22500 pixels (e.g. 151 x 150, but not 150 x 150) are
                // searched at half resolution first and then refined at full resolution.
                bool doDownsample = inputA.Columns * inputA.Rows > 22500;

                var normalResult = CrossCorrelateDownsample(inputA, inputB, doDownsample, false);
                var inverseResult = CrossCorrelateDownsample(inputA, inputB, doDownsample, true);

                // Both plain and inverted-contrast searches run, and the shift nearer to zero is
                // kept; on equal length the plain result stays.
                if (inverseResult.Hypot() < normalResult.Hypot())
                    normalResult = inverseResult;

                // CrossCorrelateDownsample only produces whole-number shifts, so rounding here
                // just converts to int.
                int offsetx = (int)Math.Round(normalResult.X);
                int offsety = (int)Math.Round(normalResult.Y);

                yield return new Tuple<PlugInData2D, Point>(inputB, new Point(offsetx, offsety));
            }
        }

        public static IEnumerable<PlugInData2D> CalculateTranslatedImages(IEnumerable<Tuple<PlugInData2D, Point>> input)
        {
            // Each map is shifted by its own offset; Translate returns the reference map with
            // (0,0) unchanged and builds shifted copies for the others.
            return input.Select(item => item.Item1.Translate(item.Item2.X, item.Item2.Y));
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // algorithm requires two maps, class utilizes two maps passed to it regardless
            if (Input.Count < 2)
                throw new Exception("Calculation requires at least two input maps");

            // scale map pixel values by their unit prefix

            foreach (PlugInData2D plugInDataMap in Input)
            {
                // PrefixScale is indexed by the prefix enum's integer value, so the array order
                // has to follow that enum.
                var scaleFactor = DataUnit.PrefixScale[(int)DataUnit.GetPrefix(plugInDataMap.MetricZ)];

                for (var i = 0; i < plugInDataMap.Data.Length; i++)
                {
                    for (var j = 0; j < plugInDataMap.Data[i].Length; j++)
                    {
                        plugInDataMap.Data[i][j] *= scaleFactor;
                    }
                }
            }
            // Control and form are created anew on each call, and BuildHeightMap draws into this
            // form's Map.
            m_paramControl = new ControlCalcDrift();
            m_plugInForm = new FormPlugInPreview2D(this);
            m_plugInForm.Text = "Calculate Drift";

            if (PushVectorEvent != null)
            {
                // NotifyPushVector reads PushVectorEvent when invoked, so the handler can be
                // replaced after this point as long as one existed here.
                m_paramControl.PushVectorEvent += NotifyPushVector;
            }

            // Order matters: Do sets the inputs and offsets, SetCorrelateData receives this
            // plug-in only after they exist, and BuildHeightMap draws the difference using those
            // offsets.
            Do();
            m_paramControl.SetCorrelateData(this);
            BuildHeightMap();

            if (m_heightMap == null)
            {
                throw new Exception("No output map was present.");
            }
            return m_plugInForm.ShowDialog(owner);
        }


        public override void Show(IWin32Window owner)
        {
            // Only modal use is supported; Show always throws.
            throw new NotSupportedException();
        }

        public override bool CanDoMultipleTypes
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts exactly two 2D maps with equal row and column counts and equal physical width
        /// and height (compared as doubles with no tolerance). Only spans are compared, so maps
        /// with different origins pass, and that origin difference is accounted for in OffsetX and
        /// OffsetY.
        /// </summary>
        public override void Do()
        {
            if (Input == null || Input.Count != 2 || !(Input[0] is PlugInData2D) || !(Input[1] is PlugInData2D))
                throw new Exception("Input data not as expected: algorithm requires exactly two 2D input maps.");
            m_inputA = (PlugInData2D)Input[0];
            m_inputB = (PlugInData2D)Input[1];

            if (m_inputA.Columns != m_inputB.Columns || m_inputA.Rows != m_inputB.Rows)
                throw new Exception("Input maps must have the same data dimensions (rows and columns)");

            double xSizeInput = Math.Abs(m_inputA.MaxX - m_inputA.MinX);
            double ySizeInput = Math.Abs(m_inputA.MaxY - m_inputA.MinY);

            double xSizeLast = Math.Abs(m_inputB.MaxX - m_inputB.MinX);
            double ySizeLast = Math.Abs(m_inputB.MaxY - m_inputB.MinY);

            if (xSizeInput != xSizeLast || ySizeInput != ySizeLast)
                throw new Exception("Input maps must have the same physical dimensions.");

            bool doDownsample = m_inputA.Columns * m_inputA.Rows > 22500;

            var normalResult = CrossCorrelateDownsample(m_inputA, m_inputB, doDownsample, false);
            var inverseResult = CrossCorrelateDownsample(m_inputA, m_inputB, doDownsample, true);

            if (inverseResult.Hypot() < normalResult.Hypot())
                normalResult = inverseResult;

            m_offsetX = normalResult.X;
            m_offsetY = normalResult.Y;
        }
        /// <summary>
        /// Builds half-size copies of both maps by averaging each 2x2 block, which also smooths
        /// noise. The size is Columns/2 - 1 by Rows/2 - 1, so the last block pair is dropped; e.g.
        /// 200 x 160 gives 99 x 79. The outer index is the column, matching Data[column][row].
        /// </summary>
        private static Tuple<double[][], double[][], int, int> downsampleInput(PlugInData2D inputA, PlugInData2D inputB)
        {
            int widthCorr = inputA.Columns / 2 - 1;
            int heightCorr = inputA.Rows / 2 - 1;

            double[][] matA = new double[widthCorr][];
            double[][] matB = new double[widthCorr][];

            for (int i = 0; i < widthCorr; i++)
            {
                matA[i] = new double[heightCorr];
                matB[i] = new double[heightCorr];
                for (int j = 0; j < heightCorr; j++)
                {
                    // Average the image to the duplicated image (this smooths out noise)
                    matA[i][j] = (inputA.Data[2 * i][2 * j] +
                                    inputA.Data[2 * i][2 * j + 1] +
                                    inputA.Data[2 * i + 1][2 * j] +
                                    inputA.Data[2 * i + 1][2 * j + 1]) / 4;

                    matB[i][j] = (inputB.Data[2 * i][2 * j] +
                                    inputB.Data[2 * i][2 * j + 1] +
                                    inputB.Data[2 * i + 1][2 * j] +
                                    inputB.Data[2 * i + 1][2 * j + 1]) / 4;
                }
            }

            return new Tuple<double[][], double[][], int, int>(matA, matB, widthCorr, heightCorr);
        }

        /// <summary>
        /// Tries every shift dx in [-w/4, w/4) and dy in [-h/4, h/4) and returns the one with the
        /// highest score; e.g. 100 columns gives dx from -25 to 24. With downsample set, the search
        /// runs on the half-size maps, and the winner is doubled and refined over a 9 x 9 window at
        /// full resolution.
        /// </summary>
        internal static System.Windows.Point CrossCorrelateDownsample(PlugInData2D inputA, PlugInData2D inputB, bool downsample, bool inverseContrast)
        {
            double best = double.NegativeInfinity;
            int offsetx = 0, offsety = 0;
            double[][] matA;
            double[][] matB;
            int ymin, ymax, xmin, xmax;

            int widthCorr;
            int heightCorr;
            int datamapwidth;
            if (downsample)
            {
                var parts = downsampleInput(inputA, inputB);
                widthCorr = parts.Item3;
                var datamapheight = parts.Item4;

                // Integer division truncates toward zero, so the range is symmetric apart from the
                // excluded upper end; e.g. height 79 gives dy from -19 to 18.
                ymin = -datamapheight / 4;
                ymax = datamapheight / 4;
                xmin = -widthCorr / 4;
                xmax = widthCorr / 4;

                matA = parts.Item1;
                matB = parts.Item2;
            }
            else
            {
                widthCorr = datamapwidth = inputA.Columns;
                var datamapheight = inputA.Rows;
                ymin = -datamapheight / 4;
                ymax = datamapheight / 4;
                xmin = -datamapwidth / 4;
                xmax = datamapwidth / 4;

                matA = inputA.Data;
                matB = inputB.Data;
            }

            // Each dy row is scanned by its own task. The row's best is merged under the lock so
            // that best, offsetx and offsety change together. Within a row the first dx wins ties;
            // across rows, ties go to whichever task takes the lock first, since only a strictly
            // larger score replaces best.
            object locker = new object();
            Parallel.For(ymin, ymax, (int dy, ParallelLoopState loopState) =>
            {
                double current = double.NegativeInfinity;
                int ox = 0, oy = 0;

                for (int dx = xmin; dx < xmax; dx++)
                {
                    double val = CalculateCorrelation(matA, matB, dx, dy, inverseContrast);

                    if (val > current)
                    {
                        ox = dx;
                        oy = dy;
                        current = val;
                    }
                }

                lock (locker)
                {
                    if (current > best)
                    {
                        offsetx = ox;
                        offsety = oy;
                        best = current;
                    }
                }
            });

            if (downsample)
            {
                // Reset because full-resolution scores are on a different scale from the half-size
                // ones, so the refinement has to compare only among themselves.
                best = double.NegativeInfinity;
                System.Windows.Point p1;
                // The coarse shift counts half-resolution pixels, so it is doubled and searched
                // from -4 to +4 around it; e.g. coarse (3,-2) checks x 2..10 and y -8..0.
                p1 = new System.Windows.Point(2 * offsetx, 2 * offsety);
                for (int j = (int)p1.Y - 4; j < p1.Y + 5; j++)
                {
                    for (int i = (int)p1.X - 4; i < p1.X + 5; i++)
                    {
                        double val = CalculateCorrelation(inputA.Data, inputB.Data, i, j, inverseContrast);
                        if (val > best)
                        {
                            offsetx = i;
                            offsety = j;
                            best = val;
                        }

                    }
                }
            }

            return new System.Windows.Point(offsetx, offsety);
        }

        /// <summary>
        /// Sums f[c][r] * g[c-dx][r-dy] over the overlap of the two maps, negated when
        /// inverseContrast is set. The sum is then scaled by full area over overlap area so that
        /// shifts with small overlaps are not penalised; e.g. 100 x 100 maps with dx = 10 and dy =
        /// 0 get a factor of 10000 / 9000, about 1.11. The factor uses f's size, so f and g are
        /// expected to match.
        /// </summary>
        static private double CalculateCorrelation(Double[][] f, Double[][] g, int dx, int dy, bool inverseContrast)
        {
            double sum = 0;
            double invMult = inverseContrast ? -1 : 1;
            // Data is indexed [column][row], so f[0].Length counts rows and f.Length counts
            // columns.
            int fRow = f[0].Length;
            int fCol = f.Length;
            int gRow = g[0].Length;
            int gCol = g.Length;

            for (var col = Math.Max(0, dx); col < Math.Min(gCol + dx, fCol); col++)
            {
                for (var row = Math.Max(0, dy); row < Math.Min(gRow + dy, fRow); row++)
                {
                    sum += invMult * (f[col][row] * g[col - dx][row - dy]);
                }
            }

            sum *= (double)fCol * fRow / ((fRow - Math.Abs(dy)) * (fCol - Math.Abs(dx)));
            return sum;
        }


        /// <summary>
        /// Forwards the control's vector to PushVectorEvent if a handler is set at call time.
        /// </summary>
        void NotifyPushVector(double magnitude, double bearing)
        {
            if (PushVectorEvent != null)
            {
                PushVectorEvent(magnitude, bearing);
            }
        }

        PlotFactory2D m_plotFactory = new PlotFactory2D();

        /// <summary>
        /// Copies a map into a new height map, flattening Data[column][row] into row-major order at
        /// row * Columns + column and narrowing to float; e.g. column 2, row 1 of a 10-column map
        /// lands at index 12. Also carries over timestamp, data type, unit split into metric and
        /// prefix, label and drift corrections.
        /// </summary>
        internal static PlotObjectHeightMap PlugInData2DToPlotHeightMap(PlugInData2D plugInData)
        {
            var heightMap = new PlotFactory2D().CreateHeightMap(
            plugInData.Columns, plugInData.Rows,
            (float)(plugInData.ResolutionX),
            (float)(plugInData.ResolutionY),
            (float)(plugInData.MinX),
            (float)(plugInData.MinY));

            for (int i = 0; i < heightMap.Columns; i++)
            {
                for (int j = 0; j < heightMap.Rows; j++)
                {
                    heightMap.Data[j * heightMap.Columns + i] = (float)(plugInData.Data[i][j]);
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


        /// <summary>
        /// Creates the preview height map once from the first input, after checking that every
        /// input has its pixel size, then colours it as a grey image of map A minus map B shifted
        /// by the rounded offsets. Pixels outside the overlap stay 0 and take part in the min/max
        /// scaling.
        /// </summary>
        void BuildHeightMap()
        {
            if (m_heightMap == null && Input.Count > 0 && Input[0] is PlugInData2D)
            {
                var referenceMap = (PlugInData2D)Input[0];

                // The foreach casts each input to PlugInData2D, so a non-2D input throws
                // InvalidCastException here.
                foreach (PlugInData2D plugInData in Input)
                {
                    if (referenceMap.Rows != plugInData.Rows || referenceMap.Columns != plugInData.Columns)
                    {
                        throw new Exception("Image maps must have the same pixel dimensions.");
                    }
                }

                m_plugInForm.Map.ClearHeightMaps();
                m_heightMap = PlugInData2DToPlotHeightMap(referenceMap);
                m_plugInForm.Map.HeightMaps.Add(m_heightMap);
                m_plugInForm.Map.Reset();
            }

            if (m_heightMap == null)
                return;

            int datamapNumPts = m_heightMap.Columns * m_heightMap.Rows;
            double[] img = new double[datamapNumPts];
            double vMin = Double.PositiveInfinity;
            double vMax = Double.NegativeInfinity;

            var pixels = new Color[datamapNumPts];

            // Input[1] is read directly, so this needs two inputs; ShowDialog and Do make sure of
            // that before this runs.
            var inputA = Input[0] as PlugInData2D;
            var inputB = Input[1] as PlugInData2D;

            int xoffset = (int)Math.Round(OffsetXPx);
            int yoffset = (int)Math.Round(OffsetYPx);

            // The height map's values are zeroed, so only the colour buffer carries the difference
            // image.
            for (var i = 0; i < m_heightMap.Data.Length; i++)
            {
                m_heightMap.Data[i] = 0;
                img[i] = 0;
            }

            // Bounds keep both the A index and the shifted B index inside the grid: with xoffset 3
            // and 100 columns, i runs 3..99 and B is read at 0..96; with xoffset -3, i runs 0..96
            // and B is read at 3..99.
            for (int j = Math.Max(0, yoffset); j < Math.Min(inputA.Rows, inputA.Rows + yoffset); j++)
            {
                for (int i = Math.Max(0, xoffset); i < Math.Min(inputA.Columns, inputA.Columns + xoffset); i++)
                {
                    // The difference passes through float before it is stored in the double
                    // buffer, so it is rounded to float precision.
                    img[j * inputA.Columns + i] = (float)(inputA.Data[i][j] - inputB.Data[i - xoffset][j - yoffset]);
                }
            }

            try
            {
                int numCols = m_heightMap.Columns;
                int numRows = m_heightMap.Rows;
                for (int j = 0; j < numRows; j++)
                {
                    for (int i = 0; i < numCols; i++)
                    {
                        int index = (m_heightMap.Columns * j + i);
                        vMax = Math.Max(vMax, img[index]);
                        vMin = Math.Min(vMin, img[index]);
                    }
                }
            }
            catch
            {
                // If the min/max scan throws, the whole image is reset to zero.
                for (int i = 0; i < datamapNumPts; i++)
                    img[i] = 0;
            }

            // Stretches vMin..vMax linearly to grey 0..255; e.g. with range -2..6 a value of 2
            // gives 0.5 * 255 = 127. A flat image becomes mid grey 127.
            for (int i = 0; i < datamapNumPts; i++)
            {
                int g;
                if (vMax != vMin)
                    g = (int)(255 * Math.Max(0, Math.Min(1, ((img[i] - vMin) / (vMax - vMin)))));
                else
                    g = 127;

                pixels[i] = Color.FromArgb(g, g, g);
            }

            m_heightMap.UpdateColorBuffer(pixels);

            m_plugInForm.Map.Invalidate();
        }

        /// <summary>
        /// Apply the Sobel operator to the input.
        /// </summary>
        /// <param name="input">The 2D data to apply the operator to.</param>
        /// <param name="xorder">If 0, then do not include the x derivative.</param>
        /// <param name="yorder">If 0, then do not include the y derivative.</param>
        /// <param name="apertureSize">The size of the kernel to use for the operator.</param>
        private PlugInData2D Sobel(PlugInData2D input, int xorder = 1, int yorder = 1, int apertureSize = 3)
        {
            // Returns a copy whose interior pixels hold the gradient magnitude sqrt(gx^2 + gy^2)
            // from the 3x3 kernels and whose border pixels are 0. Turning one order off leaves the
            // absolute value of the other derivative.
            PlugInData2D output = input.Duplicate() as PlugInData2D;
            double[,] mx = new double[3, 3];
            double[,] my = new double[3, 3];
            double sumx = 0;
            double sumy = 0;
            double val;

            mx[0, 0] = -1;
            mx[0, 1] = 0;
            mx[0, 2] = 1;
            mx[1, 0] = -2;
            mx[1, 1] = 0;
            mx[1, 2] = 2;
            mx[2, 0] = -1;
            mx[2, 1] = 0;
            mx[2, 2] = 1;

            // Row index j = -1 carries the positive weights, so my responds positively where
            // values fall as y grows; mx responds positively where values rise as x grows.
            my[0, 0] = 1;
            my[0, 1] = 2;
            my[0, 2] = 1;
            my[1, 0] = 0;
            my[1, 1] = 0;
            my[1, 2] = 0;
            my[2, 0] = -1;
            my[2, 1] = -2;
            my[2, 2] = -1;

            for (int y = 0; y < input.Rows; ++y)
            {
                for (int x = 0; x < input.Columns; ++x)
                {
                    sumx = 0;
                    sumy = 0;

                    //Ignore the pixels at the edges of the map
                    if (y == 0 || y == input.Rows - 1)
                        val = 0;
                    else if (x == 0 || x == input.Columns - 1)
                        val = 0;
                    //Compute the gradient magnitude at this pixel (pixel 'x','y')
                    else
                    {
                        for (int j = -1; j <= 1; ++j)
                        {
                            for (int i = -1; i <= 1; ++i)
                            {
                                // Neighbours are read as Data[x + i][y + j], column first; the
                                // border check keeps both indices inside the grid.
                                int a = i + x;
                                int b = j + y;

                                double imval = input.Data[a][b];

                                if (xorder != 0)
                                    sumx = sumx + imval * mx[j + 1, i + 1];

                                if (yorder != 0)
                                    sumy = sumy + imval * my[j + 1, i + 1];
                            }
                        }
                        val = Math.Sqrt(sumx * sumx + sumy * sumy);
                    }

                    output.Data[x][y] = val;

                }
            }

            return output;
        }

        /// <summary>
        /// Apply the Sobel operator to the input in both the x and y direction.
        /// </summary>
        /// <param name="input">The input data</param>
        /// <param name="xout">Output of the X derivative.</param>
        /// <param name="yout">Output of the y derivative.</param>
        private void Sobel(PlugInData2D input, ref PlugInData2D xout, ref PlugInData2D yout)
        {
            // Fills two copies with the signed x and y responses of the same kernels instead of a
            // magnitude, which keeps the gradient direction. Sums are reset before the border
            // check, so border pixels get 0 in both outputs.
            xout = input.Duplicate() as PlugInData2D;
            yout = input.Duplicate() as PlugInData2D;
            double[,] mx = new double[3, 3];
            double[,] my = new double[3, 3];
            double sumx = 0;
            double sumy = 0;

            mx[0, 0] = -1;
            mx[0, 1] = 0;
            mx[0, 2] = 1;
            mx[1, 0] = -2;
            mx[1, 1] = 0;
            mx[1, 2] = 2;
            mx[2, 0] = -1;
            mx[2, 1] = 0;
            mx[2, 2] = 1;

            my[0, 0] = 1;
            my[0, 1] = 2;
            my[0, 2] = 1;
            my[1, 0] = 0;
            my[1, 1] = 0;
            my[1, 2] = 0;
            my[2, 0] = -1;
            my[2, 1] = -2;
            my[2, 2] = -1;

            for (int y = 0; y < input.Rows; ++y)
            {
                for (int x = 0; x < input.Columns; ++x)
                {
                    sumx = 0;
                    sumy = 0;

                    //Ignore the pixels at the edges of the map
                    if (y != 0 && y != input.Rows - 1 && x != 0 && x != input.Columns - 1)
                    {
                        for (int j = -1; j <= 1; ++j)
                        {
                            for (int i = -1; i <= 1; ++i)
                            {
                                int a = i + x;
                                int b = j + y;

                                double imval = input.Data[a][b];

                                sumx = sumx + imval * mx[j + 1, i + 1];

                                sumy = sumy + imval * my[j + 1, i + 1];
                            }
                        }
                    }


                    xout.Data[x][y] = sumx;
                    yout.Data[x][y] = sumy;
                }
            }
        }

        /// <summary>
        /// Interpolate the value of pixel (x, y) within the image.
        /// </summary>
        private double interpolate(PlugInData2D image, double x, double y)
        {
            // Bilinear weighting by the fractional parts; e.g. x = 2.25, y = 5.5 gives weights
            // 0.375, 0.125, 0.375 and 0.125 for (2,5), (3,5), (2,6) and (3,6). On the last column
            // or row, missing neighbours add 0 instead of being replaced by edge values.
            int xi = (int)x;
            int yi = (int)y;
            double xr = x - xi;
            double yr = y - yi;

            bool b1 = xi < image.Columns - 1;
            bool b2 = yi < image.Rows - 1;

            return (1 - xr) * (1 - yr) * image.Data[xi][yi] +
                (b1 ? xr * (1 - yr) * image.Data[xi + 1][yi] : 0) +
                (b2 ? (1 - xr) * yr * image.Data[xi][yi + 1] : 0) +
                (b1 & b2 ? xr * yr * image.Data[xi + 1][yi + 1] : 0);
        }

        /// <summary>
        /// Compute the inverse compositional algorithm to align 2 images.
        /// </summary>
        private void ComputeInverseCompositionalDrift(PlugInData2D T, Rectangle omega, PlugInData2D I,
            ref double xDrift, ref double yDrift)
        {
            PlugInData2D Tx = null, Ty = null;

            //The steepest descent image
            PlugInData2D[] sd = new PlugInData2D[3];

            //The warp matrix
            double[,] W = new double[3, 3];

            //The new warp matrix
            double[,] Wnew = new double[3, 3], Wnew2 = new double[3, 3];

            //Initialize homogeneous coordinate systems
            double[] row1 = new double[3];
            double[] row2 = new double[3];

            //The Hessian matrix
            double[,] H = new double[3, 3];

            //The inverse of H
            double[,] Hinv;

            //Our error metric
            double b;

            double[] sumImWarpTempl = new double[3];

            //Compute Sobel of the template
            Sobel(T, ref Tx, ref Ty);

            //duplicate the image (we only need the structure)
            for (int i = 0; i < sd.Length; ++i)
            {
                sd[i] = I.Duplicate() as PlugInData2D;
            }

            //Compute Hessian
            double u, v;
            int x, y;
            int numPts;
            H = new double[,]
            {
                {0,0,0 },
                {0,0,0 },
                {0,0,0 }
            };

            u = 0;
            v = 0;
            for (int i = 0; i < omega.Width; ++i)
            {
                x = i + omega.X;
                for (int j = 0; j < omega.Height; ++j)
                {
                    y = j + omega.Y;
                    double sdx = Tx.Data[x][y];
                    double sdy = Ty.Data[x][y];
                    // Warping (x, y) by MakeWarpMatrix gives derivative (-y, x) with respect to wz
                    // at identity, dotted with the gradient; x and y are absolute coordinates, so
                    // rotation is about pixel (0,0), not the region's centre.
                    sd[0].Data[x][y] = -y * sdx + x * sdy;
                    sd[1].Data[x][y] = sdx;
                    sd[2].Data[x][y] = sdy;

                    for (int m = 0; m < 3; ++m)
                    {
                        for (int n = 0; n < 3; ++n)
                        {
                            // Hessian as the sum over omega of the outer product of the three
                            // steepest-descent values at each pixel.
                            H[m, n] += sd[m].Data[x][y] * sd[n].Data[x][y];
                        }
                    }
                }
            }


            // H depends only on the template, so it is inverted once outside the iteration loop.
            Hinv = LinearAlgebra.Inverse(H);

            // Starting from the identity means starting from zero drift and zero rotation.
            W = LinearAlgebra.CreateIdentityMatrix(3);


            double meanError = 0;      //Used to compute mean error


            //For all iterations...
            for (int i = 0; i < 100; ++i)
            {

                meanError = 0;
                numPts = 0;

                FillVector(sumImWarpTempl, 0.0);
                u = 0; v = 0;

                for (int m = 0; m < omega.Width; ++m)
                {
                    x = m + omega.X;
                    for (int n = 0; n < omega.Height; ++n)
                    {
                        y = n + omega.Y;
                        SetVector(row1, x, y);
                        row2 = LinearAlgebra.MultiplyMatrixByVector(W, row1);
                        GetVector(row2, ref u, ref v);
                        int xx = (int)u;
                        int yy = (int)v;
                        if (xx >= 0 && xx < I.Columns &&
                            yy >= 0 && yy < I.Rows)
                        {
                            ++numPts;
                            b = interpolate(I, u, v) - T.Data[x][y];
                            meanError += Math.Abs(b);
                            sumImWarpTempl[0] += sd[0].Data[x][y] * b;
                            sumImWarpTempl[1] += sd[1].Data[x][y] * b;
                            sumImWarpTempl[2] += sd[2].Data[x][y] * b;
                        }
                    }
                }

                //Normalize meanError
                if (numPts != 0)
                    meanError /= numPts;

                // The update p holds (wz, tx, ty) in the order MakeWarpMatrix expects.
                double[] p = LinearAlgebra.MultiplyMatrixByVector(Hinv, sumImWarpTempl);
                double p1 = p[0];
                double p2 = p[1];
                double p3 = p[2];

                Wnew = MakeWarpMatrix(p1, p2, p3);

                // Inverse compositional step: the new warp is inverse(update) times the current W,
                // not W plus the update.
                Wnew2 = LinearAlgebra.Multiply(LinearAlgebra.Inverse(Wnew), W);

                W = DuplicateMatrix(Wnew2);

                // Logs each iteration's mean absolute error, rotation term and translation to the
                // console.
                Console.WriteLine("iter={0}, mean_error={1}, wz={2}, tx={3}, ty={4}",
                    new object[] { i + 1, meanError, W[1, 0], W[0, 2], W[1, 2] });

                //Break if stopping criteria is met
                if (Math.Abs(p1) <= 0.00001 && Math.Abs(p2) <= 0.00001 && Math.Abs(p3) <= 0.00001)
                {
                    break;
                }
            }
            //Compute final drift in x and y
            xDrift = -W[0, 2];
            yDrift = W[1, 2];
        }

        /// <summary>
        /// Translation-only variant: two steepest-descent images (-Tx and Ty), a 2x2 Hessian,
        /// updates built with wz = 0, a looser stop at 1e-4 and no console output. The x gradient
        /// is negated here, and xDrift is taken from W without a sign change.
        /// </summary>
        private void ComputeInverseCompositionalDrift2(PlugInData2D T, Rectangle omega, PlugInData2D I,
            ref double xDrift, ref double yDrift)
        {
            PlugInData2D Tx = null, Ty = null;

            //The steepest descent image
            PlugInData2D[] sd = new PlugInData2D[2];

            //The warp matrix
            double[,] W = new double[3, 3];

            //The new warp matrix
            double[,] Wnew = new double[3, 3], Wnew2 = new double[3, 3];

            //Initialize homogeneous coordinate systems
            double[] row1 = new double[3];
            double[] row2 = new double[3];

            //The Hessian matrix
            double[,] H = new double[2, 2];

            //The inverse of H
            double[,] Hinv;

            //Our error metric
            double b;

            double[] sumImWarpTempl = new double[2];

            //Compute Sobel of the template
            Sobel(T, ref Tx, ref Ty);

            //duplicate the image (we only need the structure)
            for (int i = 0; i < sd.Length; ++i)
            {
                sd[i] = I.Duplicate() as PlugInData2D;
            }

            //Compute Hessian
            double u, v;
            int x, y;
            int numPts;
            H = new double[,]
            {
                {0,0},
                {0,0},
            };

            u = 0;
            v = 0;
            for (int i = 0; i < omega.Width; ++i)
            {
                x = i + omega.X;
                for (int j = 0; j < omega.Height; ++j)
                {
                    y = j + omega.Y;
                    double sdx = Tx.Data[x][y];
                    double sdy = Ty.Data[x][y];
                    sd[0].Data[x][y] = -sdx;
                    sd[1].Data[x][y] = sdy;

                    for (int m = 0; m < 2; ++m)
                    {
                        for (int n = 0; n < 2; ++n)
                        {
                            H[m, n] += sd[m].Data[x][y] * sd[n].Data[x][y];
                        }
                    }
                }
            }


            Hinv = LinearAlgebra.Inverse(H);

            W = LinearAlgebra.CreateIdentityMatrix(3);


            double meanError = 0;      //Used to compute mean error


            //For all iterations...
            for (int i = 0; i < 100; ++i)
            {

                meanError = 0;
                numPts = 0;

                FillVector(sumImWarpTempl, 0.0);
                u = 0; v = 0;

                for (int m = 0; m < omega.Width; ++m)
                {
                    x = m + omega.X;
                    for (int n = 0; n < omega.Height; ++n)
                    {
                        y = n + omega.Y;
                        SetVector(row1, x, y);
                        row2 = LinearAlgebra.MultiplyMatrixByVector(W, row1);
                        GetVector(row2, ref u, ref v);
                        int xx = (int)u;
                        int yy = (int)v;
                        if (xx >= 0 && xx < I.Columns &&
                            yy >= 0 && yy < I.Rows)
                        {
                            ++numPts;
                            b = interpolate(I, u, v) - T.Data[x][y];
                            meanError += Math.Abs(b);
                            sumImWarpTempl[0] += sd[0].Data[x][y] * b;
                            sumImWarpTempl[1] += sd[1].Data[x][y] * b;
                        }
                    }
                }

                //Normalize meanError
                if (numPts != 0)
                    meanError /= numPts;

                double[] p = LinearAlgebra.MultiplyMatrixByVector(Hinv, sumImWarpTempl);
                double p1 = p[0];
                double p2 = p[1];

                Wnew = MakeWarpMatrix(p1, p2);

                Wnew2 = LinearAlgebra.Multiply(LinearAlgebra.Inverse(Wnew), W);

                W = DuplicateMatrix(Wnew2);

                //Break if stopping criteria is met
                if (Math.Abs(p1) <= 0.0001 && Math.Abs(p2) <= 0.0001)
                {
                    break;
                }
            }
            //Compute final drift in x and y
            xDrift = W[0, 2];
            yDrift = W[1, 2];
        }

        private void FillMatrix(double[,] m, double v)
        {
            var rows = m.GetLength(0);
            var cols = m.GetLength(1);
            for (var i = 0; i < rows; i++)
            {
                for (var j = 0; j < cols; j++)
                {
                    m[i, j] = v;
                }
            }
        }

        /// <summary>
        /// Element-wise copy, so W gets its own array instead of sharing the product's storage.
        /// </summary>
        private double[,] DuplicateMatrix(double[,] m)
        {
            var rows = m.GetLength(0);
            var cols = m.GetLength(1);
            var m2 = new double[rows, cols];
            for (var i = 0; i < rows; i++)
            {
                for (var j = 0; j < cols; j++)
                {
                    m2[i, j] = m[i, j];
                }
            }

            return m2;
        }

        private void FillVector(double[] m, double v)
        {
            for (var i = 0; i < m.Length; i++)
            {
                m[i] = v;
            }
        }

        /// <summary>
        /// Writes the homogeneous point (u, v, 1); m needs at least three entries.
        /// </summary>
        private void SetVector(double[] m, double u, double v)
        {
            m[0] = u;
            m[1] = v;
            m[2] = 1.0;
        }

        /// <summary>
        /// No division by m[2] is done; the warps built here keep a last row of (0, 0, 1), so m[2]
        /// stays 1.
        /// </summary>
        private void GetVector(double[] m, ref double u, ref double v)
        {
            u = m[0];
            v = m[1];
        }

        private double[,] MakeWarpMatrix(double tx, double ty)
        {
            return MakeWarpMatrix(0, tx, ty);
        }

        /// <summary>
        /// Builds [[1, -wz, tx], [wz, 1, ty], [0, 0, 1]], which maps (x, y) to (x - wz*y + tx, wz*x
        /// + y + ty); the two-argument overload passes wz = 0.
        /// </summary>
        private double[,] MakeWarpMatrix(double wz, double tx, double ty)
        {
            double[,] W = new double[3, 3];
            W[0, 0] = 1.0;
            W[1, 0] = wz;
            W[2, 0] = 0;
            W[0, 1] = -wz;
            W[1, 1] = 1.0;
            W[2, 1] = 0;
            W[0, 2] = tx;
            W[1, 2] = ty;
            W[2, 2] = 1;
            return W;
        }

    }

    internal static class LocalExtensions
    {
        /// <summary>
        /// Length of a shift vector, used to prefer the candidate shift nearer to zero.
        /// </summary>
        public static double Hypot(this System.Windows.Point pt)
        {
            return Math.Sqrt(pt.X * pt.X + pt.Y * pt.Y);
        }

        /// <summary>
        /// Returns the same instance for a zero shift. Otherwise it builds a copy in which pixel
        /// (column j, row i) takes the source pixel (j - offsetX, i - offsetY), or 0 where that
        /// falls outside the grid. For example, offsetX = 2 moves content two columns toward larger
        /// indices and zeroes columns 0 and 1.
        /// </summary>
        public static PlugInData2D Translate(this PlugInData2D inputB, int offsetX, int offsetY)
        {
            if (offsetX == 0 && offsetY == 0)
                return inputB;

            var copyMap = new PlugInData2D(inputB);
            int rows = inputB.Rows, cols = inputB.Columns;

            for (int i = 0; i < rows; i++)
            {
                int ii = i - offsetY;
                if (ii < rows && ii >= 0)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        int jj = j - offsetX;
                        if (jj < cols && jj >= 0)
                        {                            
                            copyMap.Data[j][i] = inputB.Data[jj][ii];
                        }
                        else
                        {
                            copyMap.Data[j][i] = 0;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < cols; j++)
                    {
                        copyMap.Data[j][i] = 0;
                    }
                }
            }

            return copyMap;
        }
    }
}
