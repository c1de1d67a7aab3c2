namespace AnalysisStudio.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Linq;

    using Lorvovia.PlugIns;
    using Lorvovia.PlugIns.Analysis2D;
    using Lorvovia.Metric;

    /// <summary>
    /// Class.
    /// </summary>
    public partial class BeamProfileForm : Form
    {
        #region Members

        /// <summary>
        /// Data input from analysis studio.
        /// </summary>
        private PlugInData2D m_plugInData;
        
        #endregion Members

        #region Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public BeamProfileForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Close button click handler.
        /// </summary>
        /// <param name="sender">Object sending the message.</param>
        /// <param name="args">Event arguments.</param>
        private void m_btnClose_Click(object sender, EventArgs args)
        {
            this.Close();
        }

        /// <summary>
        /// Accept data from analysis studio.
        /// </summary>
        /// <param name="collection">Plugin data collection.</param>
        public void SetData(PlugInDataCollection collection)
        {
            this.m_plugInData = null;
            foreach (PlugInData data in collection)
            {
                if (data is PlugInData2D)
                {
                    this.m_plugInData = data as PlugInData2D;
                    break;
                }
            }
            if (this.m_plugInData != null)
            {
                double[][] resampled_data = this.Resample(this.m_plugInData.Data, 50);
                Prefix unit_prefix = DataUnit.GetPrefix(this.m_plugInData.MetricZ);
                for (int k = 0; k < resampled_data.Length; k++)
                {
                    for (int i = 0; i < resampled_data[k].Length; i++)
                    {
                        resampled_data[k][i] = DataValue.Convert(resampled_data[k][i], unit_prefix, Prefix.Micro);
                    }
                }
                this.Plot(resampled_data);
                this.CalculateStatistics(resampled_data);                 
            }            
        }

        /// <summary>
        /// Calculate profiles along the major and minor axis.
        /// </summary>
        /// <param name="data">Beam data.</param>
        protected void CalculateProfiles_MajorMinor(double[][] data)
        {
            double dx; double dy; double angle_deg;
            BeamProfileForm.PointD centroid = FindCentroid(data);
            ISO1146Stats(data, out dx, out dy, out angle_deg);
            double um_pix_x = (this.m_plugInData.MaxX - this.m_plugInData.MinX) / (data.Length - 1);
            BeamProfileForm.PointD[] ends = GetBoundingPoints(centroid, angle_deg, data);
            double[] sample1 = resampleLine(data, ends[0], ends[1]);
            double line_start_1 = -um_pix_x * hypot(ends[0].X - centroid.X, ends[0].Y - centroid.Y);
            double line_samples_um_1 = um_pix_x * hypot(ends[0].X - ends[1].X, ends[0].Y - ends[1].Y) / (sample1.Length - 1);
            angle_deg = angle_deg + 90.0;
            if (angle_deg > 90.0) angle_deg -= 180.0;
            ends = GetBoundingPoints(centroid, angle_deg, data);
            double[] sample2 = resampleLine(data, ends[0], ends[1]);
            double line_start_2 = -um_pix_x * hypot(ends[0].X - centroid.X, ends[0].Y - centroid.Y);
            double line_samples_um_2 = um_pix_x * hypot(ends[0].X - ends[1].X, ends[0].Y - ends[1].Y) / (sample2.Length - 1);
            this.m_xProfilePlot.PlotY(sample1, line_start_1, line_samples_um_1);
            this.m_yProfilePlot.PlotY(sample2, line_start_2, line_samples_um_2);
            this.m_profileGraph.XAxes[0].Caption = "distance from centroid" + (this.m_plugInData.MetricX.Length > 0 ? " (" + this.m_plugInData.MetricX + ")" : "");
            this.m_profileGraph.YAxes[0].Caption = this.m_plugInData.MetricZ.Length > 0 ? "(" + this.m_plugInData.MetricZ + ")" : "";
        }

        /// <summary>
        /// Calculate profiles along the x & y axes.
        /// </summary>
        /// <param name="data">Beam data.</param>
        protected void CalculateProfiles_XY(double[][] data)
        {
            BeamProfileForm.PointD centroid = FindCentroid(data);
            double[] y_data = new double[data.Length];
            double[] x_data = new double[data[0].Length];
            int c_x = Math.Max(0, Math.Min((int)Math.Floor(0.5 + centroid.X), y_data.Length - 1));
            int c_y = Math.Max(0, Math.Min((int)Math.Floor(0.5 + centroid.Y), x_data.Length - 1));
            for (int i = 0; i < y_data.Length; i++)
            {
                y_data[i] = data[i][c_y];
            }
            for (int i = 0; i < x_data.Length; i++)
            {
                x_data[i] = data[c_x][i];
            }
            double line_start_x = this.UmFromPixX(0, y_data.Length) - this.UmFromPixX(c_x, y_data.Length);
            double line_samples_um_x = (this.m_plugInData.MaxX - this.m_plugInData.MinX) / (y_data.Length - 1);
            double line_start_y = this.UmFromPixY(0, x_data.Length) - this.UmFromPixY(c_y, x_data.Length);
            double line_samples_um_y = (this.m_plugInData.MaxY - this.m_plugInData.MinY) / (x_data.Length - 1);
            this.m_xProfilePlot.PlotY(y_data, line_start_x, line_samples_um_x);
            this.m_yProfilePlot.PlotY(x_data, line_start_y, line_samples_um_y);
            this.m_profileGraph.XAxes[0].Caption = "distance from centroid" + (this.m_plugInData.MetricX.Length > 0 ? " (" + this.m_plugInData.MetricX + ")" : "");
            this.m_profileGraph.YAxes[0].Caption = this.m_plugInData.MetricZ.Length > 0 ? "(" + this.m_plugInData.MetricZ + ")" : "";
        }

        /// <summary>
        /// Plot the beam data.
        /// </summary>
        /// <param name="_data">Beam data.</param>
        protected void Plot(double[][] _data)
        {
        }

        /// <summary>
        /// Calculate beam analysis statistics.
        /// </summary>
        /// <param name="data">Beam data.</param>
        protected void CalculateStatistics(double[][] data)
        {
            double um_pix_x = (double)data.Length;

            int x_max;
            int y_max;
            FindMaximum(data, out x_max, out y_max);
            BeamProfileForm.PointD centroid = FindCentroid(data);
            double fwhm = FWHM(data);            
            double one_e2_width = OneOverESquaredWidth(data);
            double secondMomentWidth = SecondMomentWidth(data);
            double dx; double dy; double angle_deg;
            ISO1146Stats(data, out dx, out dy, out angle_deg);

            double cenX_um = UmFromPixX(centroid.X, um_pix_x);
            double cenY_um = UmFromPixY(centroid.Y, um_pix_x);
            double maxX_um = UmFromPixX(0.5 + x_max, um_pix_x);
            double maxY_um = UmFromPixY(0.5 + y_max, um_pix_x);

            fwhm *= (this.m_plugInData.MaxX - this.m_plugInData.MinX) / (um_pix_x - 1.0);
            one_e2_width *= (this.m_plugInData.MaxX - this.m_plugInData.MinX) / (um_pix_x - 1.0);
            secondMomentWidth *= (this.m_plugInData.MaxX - this.m_plugInData.MinX) / (um_pix_x - 1.0);
            dx *= (this.m_plugInData.MaxX - this.m_plugInData.MinX) / (um_pix_x - 1.0);
            dy *= (this.m_plugInData.MaxX - this.m_plugInData.MinX) / (um_pix_x - 1.0);

            this.m_labelCentroidLocation.Text = string.Format("{0:0.##} {2}, {1:0.##} {2}", cenX_um, cenY_um, this.m_plugInData.MetricX);
            this.m_labelPeakLocation.Text = string.Format("{0:0.##} {2}, {1:0.##} {2}", maxX_um, maxY_um, this.m_plugInData.MetricX);
            this.m_labelFWHM.Text = string.Format("{0:0.##} {1}", fwhm, this.m_plugInData.MetricX);
            this.m_labelOneOverESquared.Text = string.Format("{0:0.##} {1}", one_e2_width, this.m_plugInData.MetricX);
            this.m_labelSecondMomentWidth.Text = string.Format("{0:0.##} {1}", secondMomentWidth, this.m_plugInData.MetricX);
            this.m_labelISODx.Text = string.Format("{0:0.##} {1}", dx, this.m_plugInData.MetricX);
            this.m_labelISODy.Text = string.Format("{0:0.##} {1}", dy, this.m_plugInData.MetricX);
            this.m_labelAngle.Text = string.Format("{0:0.#} deg", angle_deg);

            double um_pix_x_new = (this.m_plugInData.MaxX - this.m_plugInData.MinX) / (data.Length - 1);
            double angle_new = angle_deg;
            BeamProfileForm.PointD[] ends = GetBoundingPoints(centroid, angle_new, data);
            double[] sample1 = resampleLine(data, ends[0], ends[1]);
            double line_start_1 = -um_pix_x_new * hypot(ends[0].X - centroid.X, ends[0].Y - centroid.Y);
            double line_samples_um_1 = um_pix_x_new * hypot(ends[0].X - ends[1].X, ends[0].Y - ends[1].Y) / (sample1.Length - 1);
            angle_new += 90.0;
            if (angle_new > 90.0) angle_new -= 180.0;
            ends = GetBoundingPoints(centroid, angle_new, data);
            double[] sample2 = resampleLine(data, ends[0], ends[1]);
            double line_start_2 = -um_pix_x_new * hypot(ends[0].X - centroid.X, ends[0].Y - centroid.Y);
            double line_samples_um_2 = um_pix_x_new * hypot(ends[0].X - ends[1].X, ends[0].Y - ends[1].Y) / (sample2.Length - 1);
            this.m_xProfilePlot.PlotY(sample1, line_start_1, line_samples_um_1);
            this.m_yProfilePlot.PlotY(sample2, line_start_2, line_samples_um_2);
            this.m_profileGraph.XAxes[0].Caption = "distance from centroid" + (this.m_plugInData.MetricX.Length > 0 ? " (" + this.m_plugInData.MetricX + ")" : "");
            this.m_profileGraph.YAxes[0].Caption = this.m_plugInData.MetricZ.Length > 0 ? "(" + new DataUnit(DataUnit.GetMetric(this.m_plugInData.MetricZ), Prefix.Micro) + ")" : "";

        }

        /// <summary>
        /// Um calc.
        /// </summary>
        /// <param name="pixel">Pixel.</param>
        /// <param name="res">Resolution.</param>
        /// <returns>um value.</returns>
        private double UmFromPixX(double pixel, double res)
        {
            return this.m_plugInData.MinX + pixel * (this.m_plugInData.MaxX - this.m_plugInData.MinX) / (res - 1.0);
        }

        /// <summary>
        /// Um calc.
        /// </summary>
        /// <param name="pixel">Pixel.</param>
        /// <param name="res">Resolution.</param>
        /// <returns>um value.</returns>
        private double UmFromPixY(double pixel, double res)
        {
            return this.m_plugInData.MinY + pixel * (this.m_plugInData.MaxY - this.m_plugInData.MinY) / (res - 1.0);
        }

        /// <summary>
        /// Get data as plugin collection.
        /// </summary>
        /// <returns>Plugin collection.</returns>
        private PlugInDataCollection GetPlugInData()
        {
            PlugInDataCollection data = new PlugInDataCollection();
            data.Add(this.m_plugInData);
            return data;
        }

        /// <summary>
        /// Resample data down to the a new square resolution.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <param name="res">new resolution (square).</param>
        /// <returns>resampled data.</returns>
        private double[][] Resample(double[][] data, int res)
        {
            return this.Resample(data, res, res);
        }

        /// <summary>
        /// Resample data down to the a new resolution.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <param name="xres">new X resolution.</param>
        /// <param name="yres">new Y resolution.</param>
        /// <returns>resampled data.</returns>
        private double[][] Resample(double[][] data, int xres, int yres)
        {
            PlugIn plugin = new PlugInResolution();
            plugin.Input = this.GetPlugInData();
            ControlResolution config = (ControlResolution)plugin.View;
            config.X = xres;
            config.Y = yres;
            config.Mode = ControlResolution.InterpolationMode.Linear;
            plugin.Do();
            return ((PlugInData2D)plugin.Output[0]).Data;
        }

        /// <summary>
        /// Find the max in the data with out.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <returns>data max value.</returns>
        public static double FindMaximum(double[][] data)
        {
            int xMax;
            int yMax;
            return BeamProfileForm.FindMaximum(data, out xMax, out yMax);            
        }

        /// <summary>
        /// Find the maximum value in the data.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <param name="xMax">X location of the max value.</param>
        /// <param name="yMax">Y location of the max value.</param>
        /// <returns>data max value.</returns>
        public static double FindMaximum(double[][] data, out int xMax, out int yMax)
        {
            int rows = data.Length;
            int columns = rows > 0 ? data[0].Length : 0;
            double max = double.NegativeInfinity;
            xMax = 0;
            yMax = 0;

            for (int i = 0; i < rows; i++)
            {
                for (int k = 0; k < columns; k++)
                {
                    if (data[i][k] > max)
                    {
                        max = data[i][k];
                        xMax = i;
                        yMax = k;
                    }
                }
            }

            return max;
        }

        /// <summary>
        /// Mimic C function.
        /// </summary>
        /// <param name="x">x value.</param>
        /// <param name="y">y value.</param>
        /// <returns>hypotenuse.</returns>
        private static double hypot(double x, double y)
        {
            return Math.Sqrt(x * x + y * y);
        }

        /// <summary>
        /// Calculate centroid.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <returns>centroid.</returns>
        public static BeamProfileForm.PointD FindCentroid(double[][] data)
        {
            double max_val = FindMaximum(data);
            double noise_avg = NoiseFloor(data);            
            double thres = noise_avg + 0.9 * (max_val - noise_avg);
            return BeamProfileForm.FindCentroid(data, thres);
        }

        /// <summary>
        /// Calculate the centroid.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <param name="threshold">Threshold value.</param>
        /// <returns>centroid.</returns>
        public static BeamProfileForm.PointD FindCentroid(double[][] data, double threshold)
        {
            int rows = data.Length;
            double xCen;
            double yCen;
            int columns = rows > 0 ? data[0].Length : 0;
            int count = rows * columns;
            int retries = 5;
            int pixels = 0;
            int pixels_thres = (int)Math.Min(25, Math.Max(3, 0.1 * count));
            do
            {
                pixels = BeamProfileForm.FindCentroid(data, threshold, out xCen, out yCen);
                threshold *= 0.9;
                if (pixels >= pixels_thres) break; /// success
            } while (retries-- > 0);
            return new PointD(xCen, yCen);
        }

        /// <summary>
        /// Calculate the centroid.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <param name="threshold">min pixel value to consider.</param>
        /// <param name="xCen">X centroid out.</param>
        /// <param name="yCen">Y centroid out.</param>
        /// <returns>number of pixels used in the calculation.</returns>
        public static int FindCentroid(double[][] data, double threshold, out double xCen, out double yCen)
        {
            int rows = data.Length;
            int columns = rows > 0 ? data[0].Length : 0;
            int pixels = 0;
            double total = 0;
            double stot = 0;
            double ttot = 0;
            for (int i = 0; i < rows; i++)
            {
                for (int k = 0; k < columns; k++)
                {
                    if (data[i][k] > threshold)
                    {                        
                        total += data[i][k];
                        stot += i * data[i][k];
                        ttot += k * data[i][k];                        
                        pixels++;
                    }
                }
            }
            if (0 != total)
            {
                xCen = stot / total;
                yCen = ttot / total;
            }
            else
            {
                xCen = 0.5 * (rows - 1);
                yCen = 0.5 * (columns - 1);
            }
            return pixels;
        }

        /// <summary>
        /// Calculate noise avg.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <returns>noise avg.</returns>
        public static double NoiseFloor(double[][] data)
        {
            double maxval = FindMaximum(data);
            double noisefloor = 0.25 * maxval;            
            int rows = data.Length;
            int columns = rows > 0 ? data[0].Length : 0;
            int count = rows * columns;
            int miniumNoesePixels = Math.Min(count, Math.Max(2, count / 10));
            double total = 0.0;
            int pixels = 0;
            int cycles = 0;
            do
            {                
                total = 0.0;
                pixels = 0;
                for (int i = 0; i < rows; i++)
                {
                    for (int k = 0; k < columns; k++)
                    {
                        if (data[i][k] < noisefloor)
                        {
                            total += data[i][k];
                            pixels++;
                        }
                    }
                }
                noisefloor *= 1.1;
                cycles += 1;
            } while (pixels < miniumNoesePixels && cycles < 100); /// keep going until we read a minimum noise level for statistics and don't infinite loop

            if (pixels > 0)
            {
                return total / pixels;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Calculate Full width at half max.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <returns>FWHM value.</returns>
        public static double FWHM(double[][] data)
        {            
            int x1;
            int y1;
            double max = BeamProfileForm.FindMaximum(data, out x1, out y1);
            BeamProfileForm.PointD centroid = BeamProfileForm.FindCentroid(data);
            double noisefloor = BeamProfileForm.NoiseFloor(data);            
            double fwhmval = 0.5 * (max + noisefloor);
            double hi_thresh = fwhmval + 0.05 * (max - noisefloor);
            double lo_tresh = fwhmval - 0.05 * (max - noisefloor);
            int rows = data.Length;
            int columns = rows > 0 ? data[0].Length : 0;
            double total = 0.0;
            int pixels = 0;
            for (int i = 0; i < rows; i++)
            {
                for (int k = 0; k < columns; k++)
                {
                    if (data[i][k] > lo_tresh && data[i][k] < hi_thresh)
                    {                        
                        total += BeamProfileForm.hypot(i - centroid.X, k - centroid.Y);
                        pixels++;
                    }
                }
            }
            if (pixels > 0)
            {              
                return 2.0 * total / pixels;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Calculate the 1/e^2 width.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <returns>1/e^2 width.</returns>
        public static double OneOverESquaredWidth(double[][] data)
        {
            int x1;
            int y1;
            double max = BeamProfileForm.FindMaximum(data, out x1, out y1);
            BeamProfileForm.PointD centroid = BeamProfileForm.FindCentroid(data);
            double noisequloor = BeamProfileForm.NoiseFloor(data);            
            double fwhmval = noisequloor + (max - noisequloor) / Math.E / Math.E;
            double hi_thresh = fwhmval + 0.05 * (max - noisequloor);
            double lo_tresh = fwhmval - 0.05 * (max - noisequloor);
            int rows = data.Length;
            int columns = rows > 0 ? data[0].Length : 0;
            double total = 0.0;
            int pixels = 0;

            for (int i = 0; i < rows; i++)
            {
                for (int k = 0; k < columns; k++)
                {
                    if (data[i][k] > lo_tresh && data[i][k] < hi_thresh)
                    {                        
                        total += BeamProfileForm.hypot(i - centroid.X, k - centroid.Y);
                        pixels++;
                    }
                }
            }
            if (pixels > 0)
            {                
                return 2.0 * total / pixels;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Calculate the second moment width.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <returns>Second moment width.</returns>
        public static double SecondMomentWidth(double[][] data)
        {
            return 1.69864 * BeamProfileForm.FWHM(data);
        }

        /// <summary>
        /// Calc width.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <param name="dx">dx width out.</param>
        /// <param name="dy">dy width out.</param>
        /// <param name="angle_deg">Angle.</param>
        public static void ISO1146Stats(double[][] data, out double dx, out double dy, out double angle_deg)
        {
            dx = 0;
            dy = 0;
            angle_deg = 0;
            double noiseplane = BeamProfileForm.NoiseFloor(data);
            double totalpower = 0.0;
            double xputpower1 = 0.0;
            double xputpower2 = 0.0;
            double xvar = 0.0;
            double yvar = 0.0;
            double xyvar = 0.0;
            int rows = data.Length;
            int columns = rows > 0 ? data[0].Length : 0;
            double value = 0;
            for (int i = 0; i < rows; i++)
            {
                for (int k = 0; k < columns; k++)
                {
                    value = data[i][k] - noiseplane;
                    if (value > 0)
                    {                        
                        totalpower += value;
                        xputpower1 += i * value;
                        xputpower2 += k * value;
                    }
                }
            }
            double cenx = xputpower1 / totalpower;
            double ceny = xputpower2 / totalpower;
            for (int i = 0; i < rows; i++)
            {
                for (int k = 0; k < columns; k++)
                {
                    value = data[i][k] - noiseplane;
                    if (value > 0)
                    {                        
                        xvar += (i - cenx) * (i - cenx) * value;
                        yvar += (k - ceny) * (k - ceny) * value;
                        xyvar += (i - cenx) * (k - ceny) * value;
                    }
                }
            }
            double varx = xvar / totalpower;
            double vary = yvar / totalpower;
            double varxy = xyvar / totalpower;
            double root = (varx - vary) / Math.Abs(varx - vary);
            dx = 2.0 * Math.Sqrt(2.0) * Math.Sqrt(varx + vary + root * Math.Sqrt((varx - vary) * (varx - vary) + 4.0 * varxy * varxy));
            dy = 2.0 * Math.Sqrt(2.0) * Math.Sqrt(varx + vary - root * Math.Sqrt((varx - vary) * (varx - vary) + 4.0 * varxy * varxy));
            angle_deg = (90.0 / Math.PI) * Math.Atan2(2.0 * varxy, varx - vary);
        }

        /// <summary>
        /// Calculate the centroid.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <param name="rows">Beam data rank.</param>
        /// <param name="columns">Beam data row.</param>
        /// <param name="threshold">Threshold for min value consideration.</param>
        /// <param name="xCen">X centroid out.</param>
        /// <param name="yCen">Y centroid out.</param>
        /// <returns>Pixel count.</returns>
        public static int FindCentroid(float[] data, int rows, int columns, double threshold, out double xCen, out double yCen)
        {
            int count = data.Length;
            int pixels = 0;
            double total = 0;
            double stot = 0;
            double ttot = 0;
            for (int i = 0; i < count; i++)
            {
                if (data[i] > threshold)
                {                    
                    total += data[i];
                    int row = i % rows;
                    int col = i / rows;
                    stot += row * data[i];
                    ttot += col * data[i];                    
                    pixels++;
                }
            }
            if (0 != total)
            {
                xCen = stot / total;
                yCen = ttot / total;
            }
            else
            {
                xCen = 0.5 * (rows - 1);
                yCen = 0.5 * (columns- 1);
            }
            return pixels;
        }

        /// <summary>
        /// Calculat noise avg.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <returns>noise average value.</returns>
        public static double NoiseFloor(float[] data)
        {
            double maxval = (double)data.Max();
            double noisefloor = 0.25 * maxval;
            //  need to look for at least some number of pixels at or below the noise floor
            int count = data.Length;
            int miniumNoesePixels = Math.Min(count, Math.Max(2, count / 10));
            double total = 0.0;
            int pixels = 0;            
            int cycles = 0;
            do
            {
                total = 0.0;
                pixels = 0;
                for (int i = 0; i < count; i++)
                {
                    if (data[i] < noisefloor)
                    {
                        total += (double)data[i];
                        pixels++;
                    }
                }
                noisefloor *= 1.1;
                cycles += 1;
            }
            while (pixels < miniumNoesePixels && cycles < 100); /// keep going until we read a minimum noise level for statistics and don't infinite loop

            if (pixels > 0)
            {                
                return total / pixels;
            }
            return 0;
        }

        /// <summary>
        /// Calculate the 1/e^2 width.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <param name="rows">Beam rank.</param>
        /// <param name="columns">Beam row.</param>
        /// <returns>1/e^2 width.</returns>
        public static double OneOverESquaredWidth(float[] data, int rows, int columns)
        {
            double max = (double)data.Max();
            double xCen;
            double yCen;
            int count = data.Length;
            double noisequloor = BeamProfileForm.NoiseFloor(data);
            double thres = noisequloor + 0.9 * (max - noisequloor);
            int threshloops = 5;
            int pixels = 0;
            int pixels_thres = (int)Math.Min(25, Math.Max(3, 0.1 * count));
            do
            {
                pixels = BeamProfileForm.FindCentroid(data, rows, columns, thres, out xCen, out yCen);
                thres *= 0.9;
                if (pixels >= pixels_thres) break; /// success
            } while (threshloops-- > 0);

            double fwhmval = noisequloor + (max - noisequloor) / Math.E / Math.E;
            double hi_thresh = fwhmval + 0.05 * (max - noisequloor);
            double lo_tresh = fwhmval - 0.05 * (max - noisequloor);
            double total = 0.0;
            pixels = 0;
            for (int i = 0; i < count; i++)
            {
                if (data[i] > lo_tresh && data[i] < hi_thresh)
                {
                    int row = i % rows;
                    int col = i / rows;
                    total += BeamProfileForm.hypot((double)row - xCen, (double)col - yCen);
                    pixels++;
                }
            }
            if (pixels > 0)
            {
                return 2.0 * total / pixels;
            }
            return 0.0;
        }

        /// <summary>
        /// Calc.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <param name="rows">Beam rank.</param>
        /// <param name="columns">Beam row.</param>
        /// <param name="dx">dx width out.</param>
        /// <param name="dy">dy width out.</param>
        /// <param name="angle_deg">angle out.</param>
        public static void ISO1146Stats(float[] data, int rows, int columns, out double dx, out double dy, out double angle_deg)
        {
            dx = 0.0;
            dy = 0.0;
            angle_deg = 0.0;
            float noiseplane = (float)BeamProfileForm.NoiseFloor(data);
            double totalpower = 0.0;
            double xputpower1 = 0.0;
            double xputpower2 = 0.0;
            double xvar = 0.0;
            double yvar = 0.0;
            double xyvar = 0.0;
            int count = data.Length;
            float value = 0f;            
            for (int i = 0; i < count; i++)
            {                
                value = data[i] - noiseplane;
                if (value > 0f)
                {                    
                    int row = i % rows;
                    int col = i / rows;
                    totalpower += value;
                    xputpower1 += row * value;
                    xputpower2 += col * value;
                }
            }
            double cenx = xputpower1 / totalpower;
            double ceny = xputpower2 / totalpower;
            for (int i = 0; i < count; i++)
            {                
                value = data[i] - noiseplane;
                if (value > 0f)
                {                    
                    int row = i % rows;
                    int col = i / rows;
                    xvar += ((double)row - cenx) * ((double)row - cenx) * value;
                    yvar += ((double)col - ceny) * ((double)col - ceny) * value;
                    xyvar += ((double)row - cenx) * ((double)col - ceny) * value;
                }
            }
            double varx = xvar / totalpower;
            double vary = yvar / totalpower;
            double varxy = xyvar / totalpower;
            double root = (varx - vary) / Math.Abs(varx - vary);
            dx = 2.0 * Math.Sqrt(2.0) * Math.Sqrt(varx + vary + root * Math.Sqrt((varx - vary) * (varx - vary) + 4.0 * varxy * varxy));
            dy = 2.0 * Math.Sqrt(2.0) * Math.Sqrt(varx + vary - root * Math.Sqrt((varx - vary) * (varx - vary) + 4.0 * varxy * varxy));
            angle_deg = 90.0 * Math.Atan2(2.0 * varxy, varx - vary) / Math.PI;
        }

        /// <summary>
        /// Get the bounding points of the line through the _cen point, at _theta angle in the data.  The bounding points
        /// will be the point on the edges of the data (left, right, top & bottom).
        /// </summary>
        /// <param name="_cen">Centroid.</param>
        /// <param name="_theta_deg">Angle of interest.</param>
        /// <param name="data">Beam data to get extents from.</param>
        /// <returns>Bounding points of the slice.</returns>
        private static BeamProfileForm.PointD[] GetBoundingPoints(BeamProfileForm.PointD _cen, double _theta_deg, double[][] data)
        {
            // New point locations are based off the centre-line of each of the pixels.
            int rows = data.Length;
            int columns = rows > 0 ? data[0].Length : 0;
            BeamProfileForm.PointD extent = new PointD(rows, columns);
              
            //      Set up all the allowable x/y coordinates
            double xmin = 0.0;
            double xmax = extent.X - 1.0;
            double ymin = 0.0;
            double ymax = extent.Y - 1.0;

            // default special cases
            if (0.0 == _theta_deg)
            {
                // Horizontal line
                BeamProfileForm.PointD[] rvalh = new PointD[2];
                rvalh[0].X = xmin;
                rvalh[1].X = xmax;
                rvalh[0].Y = rvalh[1].Y = _cen.Y;
                return rvalh;
            }
            if (90.0 == _theta_deg || -90.0 == _theta_deg)
            {
                // Vertical line
                BeamProfileForm.PointD[] rvalv = new PointD[2];
                rvalv[0].Y = ymin;
                rvalv[1].Y = ymax;
                rvalv[0].X = rvalv[1].X = _cen.X;
                return rvalv;
            }
            //
            //      For any other line - find the Y = M*X + B for the line of interest.  Use this formula
            //      to determine the X/Y values for the corner lines.  If the calculated points are outside
            //      of the range, then those points are discarded.
            double m = Math.Tan(_theta_deg * Math.PI / 180.0);
            double b = _cen.Y - m * _cen.X;
            //
            //      Want the form Y = M *X + B.
            //      TL:  Y = M * xmin + B
            double X1 = xmin;
            double Y1 = m * X1 + b;
            //      LH:  Y = Ymin
            //          Ymin = M * X2 + B.
            double Y2 = ymin;
            double X2 = (Y2 - b) / m;
            //      TR:  Y = M * xmax + B;  
            double X3 = xmax;
            double Y3 = m * X3 + b;
            //      RH:  Y = Ymax
            //          Ymax = M * X4 + B;
            double Y4 = ymax;
            double X4 = (Y4 - b) / m;

            List<BeamProfileForm.PointD> returnvals = new List<PointD>();
            if (Y1 >= ymin && Y1 <= ymax)
            {
                //  corner 1 is a valid point.
                returnvals.Add(new PointD(xmin, Y1));
            }

            if (X2 >= xmin && X2 <= xmax)
            {
                //  corner 2 is a valid point.
                BeamProfileForm.PointD dupl = new PointD(X2, ymin);
                if (!returnvals.Contains(dupl))
                {
                    returnvals.Add(dupl);
                }
            }
            if (X4 >= xmin && X4 <= xmax)
            {
                //  corner 3 is a valid point.
                BeamProfileForm.PointD dupl = new PointD(X4, ymax);
                if (!returnvals.Contains(dupl))
                {
                    returnvals.Add(dupl);
                }
            }
            if (Y3 >= ymin && Y3 <= ymax)
            {
                //  corner 4 is a valid point.
                BeamProfileForm.PointD dupl = new PointD(xmax, Y3);
                if (!returnvals.Contains(dupl))
                {
                    returnvals.Add(dupl);
                }
            }
            if (returnvals.Count != 2)
            {
                throw new Exception("Math error");
            }
            return returnvals.ToArray();
        }
        
        /// <summary>
        /// Cut a linear line through the data between pt1 & pt2.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <param name="pt1">Point one in data.</param>
        /// <param name="pt2">Point two in data.</param>
        /// <returns>resampled data.</returns>
        private static double[] resampleLine(double[][] data, BeamProfileForm.PointD pt1, BeamProfileForm.PointD pt2)
        {
            new BeamProfileForm.PointD(data.Length, data[0].Length);
            double xDiff = pt2.X - pt1.X;
            double yDiff = pt2.Y - pt1.Y;
            int pts = (int)Math.Floor(0.5 + BeamProfileForm.hypot(xDiff, yDiff));
            double[] rval = new double[pts];
            double xdel = xDiff / (pts - 1);
            double ydel = yDiff / (pts - 1);

            for (int i = 0; i < pts; i++)
            {                
                rval[i] = BeamProfileForm.sample_bilinear(data, pt1.X + xdel * i, pt1.Y + ydel * i);
            }
            return rval;
        }

        /// <summary>
        /// Proximal interpolation.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <param name="x">x value in data of interest.</param>
        /// <param name="y">y value in data of interest.</param>
        /// <returns>resampled value.</returns>
        private static double sample_proximal(double[][] data, double x, double y)
        {
            return data[(int)Math.Floor(0.5 + x)][(int)Math.Floor(0.5 + y)];
        }

        /// <summary>
        /// Bilinear interpolation.
        /// </summary>
        /// <param name="data">Beam data.</param>
        /// <param name="ptX">x value in data of interest.</param>
        /// <param name="ptY">y value in data of interest.</param>
        /// <returns>resampled value.</returns>
        private static double sample_bilinear(double[][] data, double ptX, double ptY)
        {
            int rows = data.Length;
            int columns = data[0].Length;
            double rval = 0;
            try
            {
                int x1 = Math.Min(rows - 2, (int)Math.Floor(ptX));
                int x2 = x1 + 1;
                double xFrac2 = ptX - Math.Floor(ptX);
                int y1 = Math.Min(columns - 2, (int)Math.Floor(ptY));
                int y2 = y1 + 1;
                double yFrac2 = ptY - Math.Floor(ptY);
                double qxy1 = data[x1][y1];
                double qx2y1 = data[x2][y1];
                double av_x_y1 = qxy1 + (qx2y1 - qxy1) * xFrac2;
                double qxy1b = data[x1][y1];
                double qxy2 = data[x1][y2];
                double av_x1_y = qxy1b + (qxy2 - qxy1b) * yFrac2;
                double denom = (qx2y1 - qxy1) * (qxy2 - qxy1b);
                if (denom == 0)
                {
                    rval = data[x1][y1];
                }
                else
                {
                    double ltDenom = 1.0 / denom;
                    double tlval = data[x1][y1];
                    double blval = data[x1][y2];
                    double trval = data[x2][y1];
                    double brval = data[x2][y2];
                    rval = (qx2y1 - av_x_y1) * (qxy2 - av_x1_y) * ltDenom * tlval + (av_x_y1 - qxy1) * (qxy2 - av_x1_y) * ltDenom * trval + (qx2y1 - av_x_y1) * (av_x1_y - qxy1b) * ltDenom * blval + (av_x_y1 - qxy1) * (av_x1_y - qxy1b) * ltDenom * brval;
                }
            }
            catch (Exception ex_1)
            {
                Console.WriteLine(ex_1.Message);
                throw;
            }
            return rval;
        }
        #endregion Methods

        /// <summary>
        /// Point structure.
        /// </summary>
        public struct PointD
        {
            /// <summary>
            /// x.
            /// </summary>
            public double X;

            /// <summary>
            /// y.
            /// </summary>
            public double Y;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="x">X location.</param>
            /// <param name="y">Y location.</param>
            public PointD(double x, double y)
            {
                this.X = x;
                this.Y = y;
            }

            /// <summary>
            /// Integer conversion.
            /// </summary>
            /// <returns>Integer point version of this object.</returns>
            public Point ToPoint()
            {
                return new Point((int)this.X, (int)this.Y);
            }

            /// <summary>
            /// Overiden equals.
            /// </summary>
            /// <param name="obj">Object in question.</param>
            /// <returns>true if equal.</returns>
            public override bool Equals(object obj)
            {
                return (obj is BeamProfileForm.PointD && (this == (BeamProfileForm.PointD)obj));
            }

            /// <summary>
            /// Overiden gethashcode.
            /// </summary>
            /// <returns>hashcode.</returns>
            public override int GetHashCode()
            {
                return (unchecked((int)2166136261 * (int)16777619) ^ this.X.GetHashCode()) * (int)16777619 ^ this.Y.GetHashCode();
            }

            /// <summary>
            /// Overiden equals.
            /// </summary>
            /// <param name="a">Item 1.</param>
            /// <param name="b">Item 2.</param>
            /// <returns>true if equal.</returns>
            public static bool operator ==(BeamProfileForm.PointD a, BeamProfileForm.PointD b)
            {
                return (a.X == b.X && a.Y == b.Y);
            }

            /// <summary>
            /// Overriden not equals.
            /// </summary>
            /// <param name="a">Item 1.</param>
            /// <param name="b">Item 2.</param>
            /// <returns>true if not equal.</returns>
            public static bool operator !=(BeamProfileForm.PointD a, BeamProfileForm.PointD b)
            {
                return !(a == b);
            }
        }
    }
}
