/*
 * Overlays several 2D datasets on one height map by turning each dataset's values into RGB colors
 * and adding them per map cell. When the dialog opens, ShowDialog rescales the Z values in place,
 * optionally sets up position offsets (by cross-correlation or from values entered in the
 * parameter control), and then calls Do. Do builds the height map from the input with the largest
 * area, provided every input lies within its bounds, and reuses that grid on later calls. For each
 * dataset AddColors averages the colors of the data cells under each map cell into shared red,
 * green and blue sums, which Do clamps and hands to the map. While the dialog is open, each
 * parameter change may re-shift Input through UpdateTranslatedImages and then reruns Do.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.Plot;
using Lorvovia.Metric;
using Lorvovia.Plot2D;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.PlugIns;
using Lorvovia.Utilities;

namespace Lorvovia.PlugIns.Analysis2D
{
	/// <summary>
	/// Plug in color mix.
	/// </summary>
	public class PlugInColorMix : PlugInView2D
	{
		#region Members

		/// <summary>
		/// The parameter control is also the plug-in's View; it supplies the per-dataset color
		/// bars, the offset mode and the manual offsets, and raises UpdateParameters.
		/// </summary>
		private ControlColorMix m_paramControl = new ControlColorMix();
		private PlotFactory2D m_plotFactory = new PlotFactory2D();
		/// <summary>
		/// Created anew on each ShowDialog call; its Map holds the height map built in Do.
		/// </summary>
		private FormPlugInPreview2D m_plugInForm;
		/// <summary>
		/// Common grid that every dataset is resampled onto; it stays null until Do finds an input
		/// whose bounds contain all the others.
		/// </summary>
		private PlotObjectHeightMap m_heightMap;

		/// <summary>
		/// Each entry pairs an original 2D dataset with its offset in the dataset's X/Y units,
		/// rounded to whole units, in the same order as the offset labels given to the control.
		/// </summary>
		private Tuple<PlugInData2D, Point>[] m_dataOffsets = new Tuple<PlugInData2D, Point>[0];

		/// <summary>
		/// Minimum number of map cells a dataset must span in each direction before ShowDialog
		/// warns that it may not be visible.
		/// </summary>
		private int VISIBILITY_THRESHOLD = 10;  //in pixels

		#endregion Members
		#region Overrides

		/// <summary>
		/// Returns the name of the plug-in.
		/// </summary>
		public override String Name
		{
			get
			{
				return "Color Mixer";
			}
		}

		/// <summary>
		/// Returns a description of the plug-in.
		/// </summary>
		public override String Description
		{
			get
			{

                return "Overlay multiple 2D datasets using a basic color mixing scheme.";
			}
		}

		/// <summary>
		/// Returns the version of the plug-in.
		/// </summary>
		public override Version Version
		{
			get
			{
                Version v;
                v.major = 1;
                v.minor = 0;
                v.build = 0;

                return v;
			}
		}

        /// <summary>
        /// Gets the view.
        /// </summary>
        public override PlugInControl View
        {
            // The host gets the same control instance whose UpdateParameters event ShowDialog
            // subscribes to.
            get { return m_paramControl; }
        }

        /// <summary>
        /// Copies a dataset into a new height map with the same size, resolution, origin and Z
        /// units. Data is indexed as [column][row] while the map buffer is row-major, so cell (i,
        /// j) lands at Columns * j + i; in a 3-column map, column 2 of row 1 goes to index 5.
        /// </summary>
        private PlotObjectHeightMap CreateP3DHeightMap(PlugInData2D data2D)
        {
            PlotObjectHeightMap plotObjectHeightMap = m_plotFactory.CreateHeightMap(data2D.Columns, data2D.Rows, (float)data2D.ResolutionX, (float)data2D.ResolutionY, (float)data2D.MinX, (float)data2D.MinY);
            plotObjectHeightMap.DataType = data2D.DataType;
            plotObjectHeightMap.Units = DataUnit.GetMetric(data2D.MetricZ);
            plotObjectHeightMap.UnitPrefix = DataUnit.GetPrefix(data2D.MetricZ);
            int num2 = data2D.Columns;
            int num3 = data2D.Rows;
            for (int i = 0; i < num2; i++)
            {
                for (int j = 0; j < num3; j++)
                {
                    plotObjectHeightMap.Data[num2 * j + i] = (float)data2D.Data[i][j];
                }
            }
            return plotObjectHeightMap;
        }

        /// <summary>
        /// Rebuilds Input from copies of the datasets stored in m_dataOffsets, each shifted by its
        /// offset. Because the copies come from the stored originals, offsets are absolute rather
        /// than added to earlier shifts; an offset of (2, -1) moves both X bounds up by 2 and both
        /// Y bounds down by 1. Returns at once when no offsets exist.
        /// </summary>
        private void UpdateTranslatedImages()
        {
            if (m_dataOffsets == null || !m_dataOffsets.Any()) { return; }
            if (Input != null && m_dataOffsets != null)
            {
                var newInputValues = new PlugInData2D[m_dataOffsets.Length];
                for (int i = 0, n = Math.Min(newInputValues.Length, Input.Count()); i < n; i++)
                {
                    var data = new PlugInData2D(m_dataOffsets[i].Item1);

                    // Remap the data IDs since the plugin framework uses this to know what the data was used for
                    data.Reference = m_dataOffsets[i].Item1.Reference;
                    data.SrcReference = m_dataOffsets[i].Item1.SrcReference;

                    data.MinX = data.MinX + m_dataOffsets[i].Item2.X;
                    data.MaxX = data.MaxX + m_dataOffsets[i].Item2.X;
                    data.MinY = data.MinY + m_dataOffsets[i].Item2.Y;
                    data.MaxY = data.MaxY + m_dataOffsets[i].Item2.Y;
                    newInputValues[i] = data;
                }

                // Do sees the shifted bounds through Input; m_heightMap is not cleared here, so
                // shifted data is resampled onto the existing grid.
                Input = new PlugInDataCollection(newInputValues);
            }
        }

        /// <summary>
        /// Resamples one dataset onto the height-map grid and adds its colors into the shared sum
        /// arrays, each of which must hold Columns * Rows entries. Map columns run right from MinX
        /// and rows run down from MaxY, so the dataset's first map cell comes from its MinX and
        /// MaxY. Sums are added rather than assigned, so datasets covering the same cell mix
        /// additively.
        /// </summary>
        private void AddColors(PlotObjectHeightMap heightMap, PlugInData2D data, ControlRGBColorBar colorBar, int[] redSums, int[] greenSums, int[] blueSums)
        {
            if (heightMap == null || data == null || colorBar == null || 
                redSums == null || greenSums == null || blueSums == null)
            {
                throw new ArgumentNullException("Missing parameter");
            }

            int heightMapColumnCount = heightMap.Columns;
            int heightMapRowCount = heightMap.Rows;

            int count = heightMapColumnCount * heightMapRowCount;
            
            if (count != redSums.Length || count != greenSums.Length || count != blueSums.Length)
            {
                throw new System.Exception("RGB dimensions do not match height map dimensions");
            }

            try
            {
                double heightMapResolutionX = heightMap.ResolutionX;
                double heightMapResolutionY = heightMap.ResolutionY;

                // A zero resolution gives an inverse of zero, mapping every position to data cell
                // 0 instead of dividing by zero.
                double dataResolutionXInverse = data.ResolutionX != 0.0 ? 1 / data.ResolutionX : 0.0;
                double dataResolutionYInverse = data.ResolutionY != 0.0 ? 1 / data.ResolutionY : 0.0;

                // First map column and row covered by the dataset, truncated toward zero;
                // data.MinX 12, map MinX 10 and map resolution 0.5 give column 4. Rows are counted
                // down from the map's top edge.
                int minIndexX  = heightMap.ResolutionX > 0 ? (int)((data.MinX - heightMap.MinX) / heightMapResolutionX) : 0;
                int minIndexY  = heightMap.ResolutionY > 0 ? (int)((heightMap.MaxY - data.MaxY) / heightMapResolutionY) : 0;

                // Extent in map cells, rounded up with half a cell extra; a width of 10 at
                // resolution 2 gives Ceiling(5.5) = 6 columns.
                int dataWidthInPixels = (int)Math.Ceiling(data.Width / heightMapResolutionX + 0.5);
                int dataHeightInPixels = (int)Math.Ceiling(data.Height / heightMapResolutionY + 0.5);

                // minX/nextX bound the current map column and maxY/prevY the current map row,
                // starting on the snapped grid line rather than the dataset's exact edge.
                double minX = heightMap.MinX + minIndexX * heightMapResolutionX;
                double nextX = minX + heightMapResolutionX;

                double maxY = heightMap.MaxY - minIndexY * heightMapResolutionY;
                double prevY = maxY - heightMapResolutionY;

                // Kept so the row bounds restart at the top for every map column.
                double originalMaxY = maxY;
                double originalPrevY = prevY;

                for (int i = 0; i < dataWidthInPixels; i++)
                {
                    // Check i against 0 and length of columns
                    if ((0 <= i + minIndexX) && (i + minIndexX < heightMap.Columns))
                    {
                        prevY = originalPrevY;
                        maxY = originalMaxY;

                        for (int j = 0; j < dataHeightInPixels; j++)
                        {
                            // Check j against 0 and length of rows
                            if ((0 <= j + minIndexY) && (j + minIndexY < heightMap.Rows))
                            {
                                double redSum = 0;
                                double greenSum = 0;
                                double blueSum = 0;
                                
                                // Data column range under this map column, rounded to the nearest
                                // data cell. With map resolution 1, data resolution 0.5 and minX
                                // equal to data.MinX, k1 = 0 and k2 = 2, so data columns 0 and 1
                                // are sampled.
                                var k1 = (int)((minX - data.MinX) * dataResolutionXInverse + 0.5);
                                var k2 = (int)((nextX - data.MinX) * dataResolutionXInverse + 0.5);

                                // k1 is floored at 0 and k2 capped at Columns - 1 so the loops
                                // below stay inside data.Data.
                                k1 = Math.Max(k1, 0);
                                k2 = Math.Min(k2, data.Columns - 1);

                                // Performance: we only need to calculate RGB value for 
                                // x-Pixel Ranges with the width of the contributing data
                                // not for all x-Pixel Ranges
                                if (k2 < 0 || k1 >= data.Columns)
                                {
                                    continue;
                                }

                                // Distances from data.MaxY to the current map row's top and bottom
                                // edges, converted to data rows and rounded to nearest.
                                var m1 = (int)(Math.Abs(data.MaxY - maxY) * dataResolutionYInverse + 0.5);
                                var m2 = (int)(Math.Abs(data.MaxY - prevY) * dataResolutionYInverse + 0.5);

                                m1 = Math.Max(m1, 0);
                                m2 = Math.Min(m2, data.Rows - 1);

                                // Performance: we only need to calculate RGB value for 
                                // y-Pixel Ranges with the height of the contributing data
                                // not for all y-Pixel Ranges
                                if (m2 < 0 || m1 >= data.Rows)
                                {
                                    continue;
                                }

                                // Both loops are half-open, so when k1 equals k2 or m1 equals m2
                                // nothing is sampled, cnt stays 0 and zero is added for this cell.
                                int cnt = 0;

                                for (int k = k1; k < k2; k++)
                                {
                                    for (int m = m1; m < m2; m++)
                                    {
                                        // Each value is mapped to a color through this dataset's
                                        // own color bar.
                                        var rgb = colorBar.GetColor(data.Data[k][m]);

                                        redSum += rgb.R;
                                        greenSum += rgb.G;
                                        blueSum += rgb.B;

                                        cnt++;
                                    }
                                }

                                // Row-major index matching the layout used in CreateP3DHeightMap,
                                // then clamped into the bounds of the sum arrays.
                                int index = heightMap.Columns * (j + minIndexY) + (i + minIndexX);

                                index = Math.Max(Math.Min(index, redSums.Length - 1), 0);

                                if (cnt != 0)
                                {
                                    redSum /= cnt;
                                    greenSum /= cnt;
                                    blueSum /= cnt;
                                }

                                // Sums may pass 255 once several datasets add to a cell; a red
                                // average of 200 from one dataset plus 100 from another gives 300,
                                // which Do clamps to 255.
                                redSums[index] += (int)redSum;
                                greenSums[index] += (int)greenSum;
                                blueSums[index] += (int)blueSum;
                            }

                            // Moves the row bounds down one map cell.
                            maxY = prevY;
                            prevY -= heightMapResolutionY;

                        }
                    }

                    // The column bounds advance even for columns outside the map, keeping minX
                    // aligned with i.
                    minX = nextX;
                    nextX += heightMapResolutionX;
                }
            }
            catch(Exception e)
            {
                // Any failure is rethrown wrapped with the original as inner exception; Do catches
                // it and shows an error.
                throw new Exception("Failed to overlay colors", e);
            }
        }

        /// <summary>
        /// Calculates offset and then clips data in 2D so that it overlaps
        /// </summary>
        private void RunCrossCorrelation()
        {
            // Calculate optimum offsets
            var offsets = PlugInCrossCorrelate.CalculatePixelOffsets(
                rawInput.Where(item => item is PlugInData2D).Cast<PlugInData2D>()
            );

            // Convert offsets from pixel values to microns
            m_dataOffsets = offsets.Select(tuple =>
            {
                // Offsets from CalculatePixelOffsets are in data pixels; multiplying by the
                // dataset's resolution gives X/Y units, rounded by Math.Round's default to-even
                // rule. A pixel offset of (3, -2) at resolution 0.4 becomes (1.2, -0.8) and is
                // stored as (1, -1).
                var data = tuple.Item1;
                var point = tuple.Item2;

                int newX = (int)Math.Round(point.X * data.ResolutionX);
                int newY = (int)Math.Round(point.Y * data.ResolutionY);

                return new Tuple<PlugInData2D, Point>(data, new Point(newX, newY));
            }).ToArray();

            // Update UI for manual offsetting
            m_paramControl.SetOffsets(m_dataOffsets.Select(tuple =>
            {
                // The control gets the rounded values, which manual mode later reads back through
                // GetOffsetsUm.
                var point = tuple.Item2;
                return new PointF(point.X, point.Y);
            }));

            UpdateTranslatedImages();
        }
        
        /// <summary>
        /// Listens for parameters changed
        /// </summary>
		private void m_paramControl_UpdateParameters(ControlParameters sender)
        {
            // If offset mode changed
            if (m_paramControl.Mode != offsetMode)
            {
                // A mode change is acted on once: None zeroes every offset and re-shifts Input,
                // Auto recomputes offsets by cross-correlation, and a change to Manual has no
                // case, so the current offsets stay until edited.
                switch (m_paramControl.Mode)
                {
                    case ControlColorMix.OffsetMode.None :
                    {
                        // Remove offsetting done
                        for (int i = 0; i < m_dataOffsets.Count(); i++)
                        {
                            m_dataOffsets[i] = new Tuple<PlugInData2D, Point>(
                                m_dataOffsets[i].Item1,
                                new Point(0, 0)
                            );
                        }

                        UpdateTranslatedImages();

                        break;
                    }

                    case ControlColorMix.OffsetMode.Auto :
                    {
                        RunCrossCorrelation();
                        break;
                    }
                }
            }
            else if (ControlColorMix.OffsetMode.Manual == offsetMode)
            {
                // Get values from control for manual offsetting
                var offsets = m_paramControl.GetOffsetsUm().ToArray();

                bool dataOffsetChanged = false;

                // In Manual mode with no mode change, the control's offsets are rounded to whole
                // units and only entries that differ replace the stored ones.
                for (int i = 0, n = Math.Min(m_dataOffsets.Length, offsets.Length); i < n; i++)
                {
                    int newX = (int)Math.Round(offsets[i].X);
                    int newY = (int)Math.Round(offsets[i].Y);

                    if (newX == m_dataOffsets[i].Item2.X && newY == m_dataOffsets[i].Item2.Y)
                    {
                        continue;
                    }

                    m_dataOffsets[i] = new Tuple<PlugInData2D, Point>(
                        m_dataOffsets[i].Item1, new Point(newX, newY)
                    );

                    dataOffsetChanged = true;
                }

                // Input is rebuilt only when at least one offset changed, so edits that leave the
                // offsets as they were do not copy every dataset.
                if (dataOffsetChanged)
                {
                    UpdateTranslatedImages();
                }
            }

            // Recorded after handling so the next call can tell whether the mode changed.
            offsetMode = m_paramControl.Mode;

            // Recolors with the current color bars and the possibly shifted Input.
            Do();
        }

        /// <summary>
        /// Input as it was when the dialog opened, after Z rescaling; cross-correlation reads these
        /// unshifted datasets even after Input has been replaced by shifted copies.
        /// </summary>
        private PlugInDataCollection rawInput;
        /// <summary>
        /// Mode last handled by the parameter handler, compared with the control's mode to detect a
        /// change.
        /// </summary>
        private ControlColorMix.OffsetMode offsetMode;

        /// <summary>
        /// Gets and sets whether a cross-correlation should be applied to the data before overlaying
        /// </summary>
        public bool CrossCorrelate { get; set; }

		/// <summary>
		/// Shows the configure dialog.
		/// </summary>
		public override DialogResult ShowDialog(IWin32Window owner)
		{
			if ((Input == null) || (Input.Count == 0))
			{
				Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("No data provided", "Error");
				return DialogResult.Cancel;
			}

            // Convert from Z microns to nanometers
            // Since we always use um on UI and internally use nm, need to prep data for external use
            foreach (PlugInData2D data in Input)
            {
                // The scale comes from the prefix of the dataset's Z metric and is applied to the
                // Input objects in place, so later copies carry the scaled values.
                double scaleFactor = DataUnit.PrefixScale[(int)DataUnit.GetPrefix(data.MetricZ)];

                for (int i = 0; i < data.Data.Length; i++)
                {
                    for (int j = 0; j < data.Data[i].Length; j++)
                    {
                        data.Data[i][j] *= scaleFactor;
                    }
                }
            }

            rawInput = Input;

            // Show the offsetting controls only when cross-correlating
            m_paramControl.ShowOffsetControls = CrossCorrelate;

            // Check if cross correlation is even valid
            bool isAutoOffsetEnabled = false;
            if (CrossCorrelate)
            {
                // Only the 2D datasets are considered
                var dataSet = rawInput.Where(item => item is PlugInData2D).Cast<PlugInData2D>();

                // Auto mode needs at least one 2D dataset to be present.
                isAutoOffsetEnabled = dataSet.Any();

                PlugInData2D firstData = dataSet.FirstOrDefault();

                // No input data?
                if (firstData != null && isAutoOffsetEnabled)
                {
                    // Ensure that the rest of the datasets
                    // Have rows, columns, widtha and height that are the same
                    foreach (PlugInData2D secondaryData in dataSet)
                    {
                        // Every 2D dataset must match the first in rows, columns, width and
                        // height; a single mismatch leaves auto mode off and selects Manual.
                        isAutoOffsetEnabled = isAutoOffsetEnabled
                            && (firstData.Rows == secondaryData.Rows
                            && firstData.Columns == secondaryData.Columns
                            && firstData.Width == secondaryData.Width
                            && firstData.Height == secondaryData.Height);
                    }
                }

                // Set the number of 2D datasets provided
                // Configure the offsetting UI accordingly
                m_paramControl.Mode = offsetMode = isAutoOffsetEnabled ?
                    ControlColorMix.OffsetMode.Auto : ControlColorMix.OffsetMode.Manual;

                m_paramControl.IsAutoOffsetEnabled = isAutoOffsetEnabled;

                // Offsets start at zero, one per 2D dataset in input order, and the control
                // receives matching labels.
                m_dataOffsets = dataSet.Select(x =>
                    new Tuple<PlugInData2D, Point>(x, new Point(0, 0))
                ).ToArray();

                m_paramControl.SetOffsetLabels(
                    m_dataOffsets.Select(tuple => tuple.Item1.Name)
                );

                // Only when auto mode is allowed are offsets computed and applied before the first
                // render.
                if (isAutoOffsetEnabled)
                {
                    RunCrossCorrelation();
                }
            }

            m_plugInForm = new FormPlugInPreview2D(this);
            // Clearing the map makes Do pick the largest input and build a new grid on the new
            // form.
            m_heightMap = null;

            // Populate and display the RGB control
			m_paramControl.LoadRGBControls(Input);
				
			Do();
				
			// Do leaves the map null when no single input contains all the others.
			if (m_heightMap == null)
			{
				Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(String.Format("{0} requires all input maps overlap completely.", Name), "Error");
				return DialogResult.Cancel;
			}

			bool bTooSmall = false;
			// Inverse resolutions turn dataset sizes into map cells; a zero resolution gives 0, so
			// every dataset then counts as too small.
			double pixelWidth = (m_heightMap.ResolutionX != 0.0f) ? 1.0f / m_heightMap.ResolutionX : 0.0f;
			double pixelHeight = (m_heightMap.ResolutionY != 0.0f) ? 1.0f / m_heightMap.ResolutionY : 0.0f;
			foreach(PlugInData2D data in Input)
			{
				double w = data.Width * pixelWidth;
				double h = data.Height * pixelHeight;

				// A dataset 4 units wide on a map with resolution 0.5 spans 8 cells, below the
				// threshold of 10.
				if(w < VISIBILITY_THRESHOLD || h < VISIBILITY_THRESHOLD)
				{
					bTooSmall = true;
				}
			}
			string sError = "";
			if(CrossCorrelate && !isAutoOffsetEnabled)
				sError += "Cross-Correlation not permitted for images of different dimensions";

			// The two warnings are joined with a line break when both apply.
			if(CrossCorrelate && !isAutoOffsetEnabled && bTooSmall)
				sError += "\r\n";

			if(bTooSmall)
				sError += "Some data may not be visible due to differences in scale";

			// An empty message is passed as null.
			m_paramControl.Message = (!string.IsNullOrEmpty(sError) ? sError : null);

            // The handler is attached only for the modal session and detached when it returns, so
            // parameter changes outside the dialog do not rerun Do.
            m_paramControl.UpdateParameters += m_paramControl_UpdateParameters;

            DialogResult result = m_plugInForm.ShowDialog(owner);

            m_paramControl.UpdateParameters -= m_paramControl_UpdateParameters;
			return result;
		}

		/// <summary>
		/// Displays (shows) the plug-in.
		/// </summary>
		public override void Show(IWin32Window owner)
		{
			// Deliberately empty
		}

		/// <summary>
		/// Checks if this plug-in can do more than one data type.
		/// </summary>
		public override bool CanDoMultipleTypes
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Do all calculations based on current parameters.
		/// </summary>
		public override void Do()
        { 
            // Refresh data context
            if (m_heightMap == null && Input.Count > 0 && Input[0] is PlugInData2D)
            {
                // The input with the largest Width * Height becomes the grid; on a tie the earlier
                // one is kept, since the comparison is strict.
                PlugInData2D largestInput = Input[0] as PlugInData2D;

                // Determine which input is largest
                foreach (PlugInData2D data in Input)
                {
                    if (data.Width * data.Height > largestInput.Width * largestInput.Height)
                    {
                        largestInput = data;
                    }
                }

                if (largestInput == null)
                {
                    return;
                }

                // True when a's bounds lie inside b's, edges included; a spanning X 2 to 8 fits in
                // b spanning 0 to 10.
                Func<PlugInData2D, PlugInData2D, bool> overlapsEntirely =
                    (PlugInData2D a, PlugInData2D b) =>
                    {
                        return b.MinX <= a.MinX && a.MaxX <= b.MaxX &&
                               b.MinY <= a.MinY && a.MaxY <= b.MaxY;
                    };

                // Check to make sure the largest input overlaps every other input completely
                foreach (PlugInData2D data in Input)
                {
                    // If any input extends past the largest one, Do returns with m_heightMap still
                    // null and nothing is drawn.
                    if (!overlapsEntirely(data, largestInput))
                    {
                        // Can't do unless one input completely overlaps everything
                        return;
                    }
                }

                // The form's map keeps only the new height map, and Reset is called after it is
                // added.
                m_plugInForm.Map.ClearHeightMaps();
                m_heightMap = CreateP3DHeightMap(largestInput);
                m_plugInForm.Map.HeightMaps.Add(m_heightMap);

                m_plugInForm.Map.Reset();
            }

            if (m_heightMap == null)
            {
                return;
            }

            // Use int as we need to possibly sum in multiple colors
            int pixelCount = m_heightMap.Columns * m_heightMap.Rows;

            // Parallel arrays
            int[] rSums = new int[pixelCount];
            int[] gSums = new int[pixelCount];
            int[] bSums = new int[pixelCount];
            // One color per map cell, in the same row-major order as the sums.
            Color[] pixelColors = new Color[pixelCount];

            // Initialise
            for (int i = 0; i < pixelCount; i++)
            {
                rSums[i] = gSums[i] = bSums[i] = 0;
            }

            // Consider only 24-bit RGB color space for the purposes of assigning colors to pixels
            try
            {
                foreach (PlugInData2D data in Input)
                {
                    // Each dataset is colored by the color bar stored under its Reference, which
                    // UpdateTranslatedImages carries over to its shifted copies.
                    ControlRGBColorBar colorBar = m_paramControl.GetColorBar(data.Reference);
                    AddColors(m_heightMap, data, colorBar, rSums, gSums, bSums);
                }
            }
            catch (Exception)
            {
                // On failure the error is shown and the map keeps its previous colors.
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(string.Format("{0} failed to generate the images.", Name), "Error");
                return;
            }

            for (int i = 0; i < pixelCount; i++)
            {
                // Each channel sum is clamped to 0 to 255, so additive mixing saturates instead of
                // wrapping.
                pixelColors[i] = Color.FromArgb(
                    Math.Max(Math.Min(255 >> 0, rSums[i]), 0),
                    Math.Max(Math.Min(255 >> 0, gSums[i]), 0),
                    Math.Max(Math.Min(255 >> 0, bSums[i]), 0)
                );
            }

            // Apply colors to P3D Height Map for graphical display
            m_heightMap.UpdateColorBuffer(pixelColors);
            m_plugInForm.Map.Invalidate();
        }
        #endregion Overrides
    }
}
