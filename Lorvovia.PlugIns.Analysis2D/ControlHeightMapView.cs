/*
 * Shows one or more height maps in a 2D image plot, with a vertical color bar and a panel of view
 * options: palette, contrast, offset, color range and an optional color minimum. Edits to those
 * inputs run through UpdateColorRange or UpdateColors, which set the color bar's axis limits, turn
 * every height map sample into a color and then reset the plot. Range, color minimum, contrast and
 * offset edits also store the current options in a list of per-data-type view settings. Palettes
 * are image files found in a "Palette" folder beside the executable. Area selections on the plot
 * become boxes and are passed on as events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Lorvovia.Controls;
using Lorvovia.Plot;
using Lorvovia.Metric;
using Lorvovia.Plot2D;

using Lorvovia.PlugIns;

namespace Lorvovia.PlugIns.Analysis2D
{
	public delegate void RectangleSelectedHandler(PointF topLeft, PointF bottomRight);
	public delegate void RectanglesDeselectedHandler(List<PlotObjectBox> selectedBoxs);
	public delegate void CursorTypeChangedHandler(PlotCursorType cursorType);	
	public delegate void ZoomPanResetHandler();
	
	public class ControlHeightMapView : UserControl
	{		
		/// <summary>
		/// View settings kept per data type; GetViewSettings searches this list and adds an entry
		/// when no match is found.
		/// </summary>
		List<ImageViewSettings> m_imageViews = new List<ImageViewSettings>();		
		Prefix m_curUnitPrefix = Prefix.none;
		Metric.Metric m_curUnits;
		/// <summary>
		/// While true, SaveViewSettings stores nothing.
		/// </summary>
		bool m_loadingViewSettings = false;

		/// <summary>
		/// Chooses how UpdateColorRange places the color axis: true starts it at zero or the
		/// offset, false centers it on zero or the offset.
		/// </summary>
		bool m_bZRangeIsUnsigned = false;					
		public bool ZRangeIsUnsigned
		{
			get { return m_bZRangeIsUnsigned; }
			set { m_bZRangeIsUnsigned = value; }
		}		
		/// <summary>
		/// The visibility of the color minimum box is itself the flag, so setting it also shows or
		/// hides that box's label.
		/// </summary>
		public bool ZRangeUsesOffset
		{
			get { return m_tbMapColorOffset.Visible; }
			set { m_tbMapColorOffset.Visible = value;  colorOffsetLabel.Visible = value; }
		}

		public double ZRangeOffset
		{
			get { return m_tbMapColorOffset.Value; }
			set { m_tbMapColorOffset.Value = value; }
		}


		string m_paletteFolder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Palette");
		
		PlotFactory2D m_plotFactory = new PlotFactory2D();

		public ControlHeightMapView()
		{
			InitializeComponent();

			Load += new EventHandler(ControlHeightMapView_Load);
			m_tbMapColorRange.ValueUpdated += new ValueUpdatedHandler(m_tbMapColorRange_ValueUpdated);
			m_tbMapColorOffset.ValueUpdated += new ValueUpdatedHandler(m_tbMapColorOffset_ValueUpdated);
			m_tbMapContrast.ValueUpdated += new ValueUpdatedHandler(MapContrast_ValueUpdated);
			m_tbMapOffset.ValueUpdated += new ValueUpdatedHandler(MapOffset_ValueUpdated);
			m_map.AreaSelected += new AreaSelectedHandler(m_map_AreaSelected);
			m_map.AreaDeselected += new BoxListHandler(m_map_AreaDeselected);
		}


		public event RectangleSelectedHandler RectangleSelected;
		/// <summary>
		/// Adds a box spanning the selected corners to the plot, then raises RectangleSelected with
		/// the same corners as plain float points.
		/// </summary>
		public void m_map_AreaSelected(PlotVertex topLeft, PlotVertex botRight)
		{
			PlotObjectBox box = m_plotFactory.CreateBox();
			box.TopLeft = topLeft;
			box.BottomRight = botRight;
			m_map.Boxes.Add(box);

			if (RectangleSelected != null)
				RectangleSelected(new PointF(topLeft.x, topLeft.y), new PointF(botRight.x, botRight.y));
		}

		public event RectanglesDeselectedHandler RectanglesDeselected;
		/// <summary>
		/// Removes each listed box from the plot and passes the same list on to
		/// RectanglesDeselected.
		/// </summary>
		public void m_map_AreaDeselected(List<PlotObjectBox> boxes)
		{
			foreach (var box in boxes)
				m_map.Boxes.Remove(box);

			if (RectanglesDeselected != null)
				RectanglesDeselected(boxes);
		}

		public event CursorTypeChangedHandler CursorTypeChanged;
		

		void ControlHeightMapView_Load(object sender, EventArgs e)
		{
			LoadPaletteOptions();
		}

		/// <summary>
		/// Loads the chosen palette into the color bar and recolors the maps; unlike the other
		/// inputs, this does not store view settings.
		/// </summary>
		void m_cbMapPalette_SelectedIndexChanged(object sender, EventArgs e)
		{
			LoadPalette(m_mapColorBar, m_cbMapPalette.Text);
			UpdateColors(m_tbMapColorRange, m_map, m_mapColorBar);
		}

		void m_tbMapColorRange_ValueUpdated()
		{
			UpdateColorRange(m_tbMapColorRange, m_map, m_mapColorBar);
			SaveViewSettings();
		}

		/// <summary>
		/// The color minimum shifts the axis limits, so the whole range calculation is run again,
		/// not just a recolor.
		/// </summary>
		void m_tbMapColorOffset_ValueUpdated()
		{
			UpdateColorRange(m_tbMapColorRange, m_map, m_mapColorBar);
			SaveViewSettings();
		}

		/// <summary>
		/// Contrast and offset feed the color bar's own color update inside UpdateColors, so the
		/// bar is reset first and the maps are recolored.
		/// </summary>
		void MapContrast_ValueUpdated()
		{
			m_mapColorBar.Reset();
			UpdateColors(m_tbMapColorRange, m_map, m_mapColorBar);
			SaveViewSettings();
		}

		void MapOffset_ValueUpdated()
		{
			m_mapColorBar.Reset();
			UpdateColors(m_tbMapColorRange, m_map, m_mapColorBar);
			SaveViewSettings();
		}

		/// <summary>
		/// Only the first height map's unit prefix and units are used, applied to both color axis
		/// limits and both value boxes. The loop with break just takes the first element. With no
		/// height maps, nothing changes.
		/// </summary>
		void UpdateChannelUnits()
		{
			var dataType = SelectedDataType;

			PlotObjectHeightMap firstHeightMap = null;
			foreach (var heightMap in m_map.HeightMaps)
			{
				firstHeightMap = heightMap;
				break;
			}

			if (firstHeightMap != null)
			{
				m_curUnitPrefix = firstHeightMap.UnitPrefix;
				m_curUnits = firstHeightMap.Units;

				m_mapColorBar.Axis.Min.Prefix = m_curUnitPrefix;
				m_mapColorBar.Axis.Min.Metric = m_curUnits;

				m_mapColorBar.Axis.Max.Prefix = m_curUnitPrefix;
				m_mapColorBar.Axis.Max.Metric = m_curUnits;

            	// GetViewSettings may create an entry here. For a new entry ZRangeMax is positive
            	// infinity, so the color minimum box gets no upper bound. The range box is given a
            	// lower bound of 1e-12 and no upper bound.
            	var view = GetViewSettings(firstHeightMap.DataType);
                var maxZRange = view.ZRangeMax;
                double rMin = 0.000000000001;
                double rMax = double.PositiveInfinity;

				m_tbMapColorRange.RangeMin = rMin;
				m_tbMapColorRange.RangeMax = rMax;
				m_tbMapColorRange.Prefix = m_curUnitPrefix;								
				m_tbMapColorRange.Metric = m_curUnits;
				m_tbMapColorRange.Value = m_tbMapColorRange.Value;

				m_tbMapColorOffset.RangeMax = maxZRange;
				m_tbMapColorOffset.Prefix = m_curUnitPrefix;					
				m_tbMapColorOffset.Metric = m_curUnits;
				m_loadingViewSettings = false;
				m_tbMapColorRange.UpdateValue();
				
			}
		}

		/// <summary>
		/// Lists .png, .jpg, .bmp, .gif and .tif files, matched case-insensitively, and drops the
		/// last four characters from each name, so "Rainbow.png" becomes "Rainbow". A name of four
		/// characters or fewer is skipped.
		/// </summary>
		public void LoadPaletteOptions()
		{
			m_cbMapPalette.Items.Clear();
			if (Directory.Exists(m_paletteFolder))
			{
				foreach (var fullFileName in Directory.GetFiles(m_paletteFolder))
				{
					var colorMapFile = fullFileName.ToLower();
					if (colorMapFile.EndsWith(".png") || colorMapFile.EndsWith(".jpg") || colorMapFile.EndsWith(".bmp") || colorMapFile.EndsWith(".gif") || colorMapFile.EndsWith(".tif"))
					{
						//strip off file suffix
						var filename = FileName(fullFileName);
						if (filename.Length > 4)
						{
							var correctedFilename = filename.Substring(0, filename.Length - 4);
							m_cbMapPalette.Items.Add(correctedFilename);
						}
					}

				}
			}
			//work around: palette colors not current until you manually set palette
			try
			{
				// Setting index 0 raises SelectedIndexChanged, which loads the palette. When the
				// list is empty, the setter throws and the exception is swallowed.
				m_cbMapPalette.SelectedIndex = 0;
			}
			catch{}
		}

		/// <summary>
		/// The combo box text is only replaced when it differs, ignoring case. The palette is then
		/// loaded into the color bar, but the maps are not recolored here.
		/// </summary>
		public void LoadPalette(string palette)
		{
			if(palette.ToLower() != m_cbMapPalette.Text.ToLower())
			m_cbMapPalette.Text = palette;
			LoadPalette(m_mapColorBar, palette);
			
		}

		/// <summary>
		/// Matches every file in the folder, with no extension filter, whose name minus its last
		/// four characters equals the palette name exactly, including case. Each match replaces
		/// PaletteFile, so the last match in GetFiles order is the one kept.
		/// </summary>
		public void LoadPalette(PlotColorBar2D colorBar, string palette)
		{
			if (Directory.Exists(m_paletteFolder))
			{
				foreach (var fullFileName in Directory.GetFiles(m_paletteFolder))
				{
					var filename = FileName(fullFileName);
					if (filename.Length > 4)
						filename = filename.Substring(0, filename.Length - 4);

					if (filename == palette)
					{
						colorBar.PaletteFile = fullFileName;
						colorBar.UpdateColors(0.5,0.5);
					}
				}
			}
		}

		public void UpdateColors()
		{
			UpdateColors(m_tbMapColorRange, m_map, m_mapColorBar);
		}

		/// <summary>
		/// Recolors each height map, then resets the plot once so it draws the new buffers.
		/// </summary>
		public void UpdateColors(DataTextBox rangeInput, PlotImageMap2D plotter, PlotColorBar2D colorBar)
		{
			foreach (var heightMap in plotter.HeightMaps)
				UpdateColors(rangeInput, heightMap, colorBar);

            //apply colors
            plotter.Reset();
		}

		/// <summary>
		/// The axis limits are converted from the map's prefix to no prefix so they compare with
		/// the raw data. Each sample v gets t = (v - min) / (max - min), clamped to 0..1. For
		/// example, with limits -10..10, v = 5 gives 0.75 and v = 30 gives 1. NaN samples are drawn
		/// white. A null map still updates the bar.
		/// </summary>
		public void UpdateColors(DataTextBox rangeInput, PlotObjectHeightMap heightMap, PlotColorBar2D colorBar)
		{
			colorBar.UpdateColors(m_tbMapContrast.ValueHecto, m_tbMapOffset.ValueHecto);
			
			if (heightMap != null)
			{
			    double colorMin = DataValue.Convert(colorBar.Axis.Min.Value, heightMap.UnitPrefix, Prefix.none);
			    double colorMax = DataValue.Convert(colorBar.Axis.Max.Value, heightMap.UnitPrefix, Prefix.none);
				double colorRange = colorMax - colorMin;

				double zMin = colorMin;

				double iDataRange = 1.0 / colorRange;
				Color white = Color.FromArgb(255, 255, 255, 255);

				int colorBufferLength = heightMap.Data.Length;
				var colorBuffer = new Color[colorBufferLength];
				for (int iColor = 0; iColor < colorBufferLength; iColor++)
				{
					if (float.IsNaN(heightMap.Data[iColor]))
					{
						colorBuffer[iColor] = white;
					}
					else
					{
						double zPlaneRelative = (iDataRange) * (heightMap.Data[iColor] - zMin);
						zPlaneRelative = Math.Min(1.0, Math.Max(0.0, zPlaneRelative));

						colorBuffer[iColor] = colorBar.GetColor(zPlaneRelative);
					}
				}

				heightMap.UpdateColorBuffer(colorBuffer);
			}
		}

		public void UpdateColorRange()
		{
			UpdateColorRange(m_tbMapColorRange, m_map, m_mapColorBar);
		}

		/// <summary>
		/// Axis limits by case, for a range of 20 and a color minimum of 5: signed without offset
		/// gives -10..10; signed with offset gives -5..15; unsigned without offset gives 0..20;
		/// unsigned with offset gives 5..25. The units are copied from the range box.
		/// </summary>
		public void UpdateColorRange(DataTextBox rangeInput, PlotImageMap2D plotter, PlotColorBar2D colorBar)
		{
			double halfRange = rangeInput.Value / 2;

			colorBar.Axis.Min.Metric = rangeInput.Metric;
			colorBar.Axis.Min.Prefix = rangeInput.Prefix;
			colorBar.Axis.Max.Metric = rangeInput.Metric;
			colorBar.Axis.Max.Prefix = rangeInput.Prefix;

			if (ZRangeIsUnsigned)
			{
				if (ZRangeUsesOffset)
				{
					colorBar.Axis.Min.Value = m_tbMapColorOffset.Value;
				}
				else
					colorBar.Axis.Min.Value = 0.0;
			}
			else
			{
				if (ZRangeUsesOffset)
				{
					colorBar.Axis.Min.Value = m_tbMapColorOffset.Value - halfRange;
				}
				else
					colorBar.Axis.Min.Value = -halfRange;
			}
			colorBar.Axis.Max.Value = colorBar.Axis.Min.Value + rangeInput.Value;
			colorBar.Reset();

			UpdateColors(rangeInput, plotter, colorBar);
		}


		/// <summary>
		/// Returns an empty string, so saved view settings all go to the single entry keyed "".
		/// </summary>
		string SelectedDataType
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Returns the first entry with a matching data type. Otherwise it builds one from the
		/// current palette and range, stores it and returns it, so it never returns null.
		/// </summary>
		ImageViewSettings GetViewSettings(string dataType)
		{
			foreach (var fov in m_imageViews)
				if (fov.DataType == dataType)
					return fov;

			var viewSettings = new ImageViewSettings();
			viewSettings.Label = dataType;
			viewSettings.DataType = dataType;
			viewSettings.Palette = m_cbMapPalette.Text;
			viewSettings.ZRange = m_tbMapColorRange.Value;
			viewSettings.ZRangeMax = double.PositiveInfinity;

			m_imageViews.Add(viewSettings);

			return viewSettings;
		}

		/// <summary>
		/// Copies the current palette, range, range maximum, contrast and offset into the entry for
		/// SelectedDataType.
		/// </summary>
		void SaveViewSettings()
		{
			if (!m_loadingViewSettings)
			{
				var view = GetViewSettings(SelectedDataType);
				view.Palette = m_cbMapPalette.Text;
				view.ZRange = m_tbMapColorRange.Value;
				view.ZRangeMax = m_tbMapColorRange.RangeMax;
				view.Contrast = m_tbMapContrast.Value;
				view.Offset = m_tbMapOffset.Value;
			}
		}

		/// <summary>
		/// CursorTypeChanged is raised only when the value actually changes.
		/// </summary>
		public Lorvovia.Plot.PlotCursorType CursorType
		{
			get { return m_map.CursorType; }
			set
			{
				if (m_map.CursorType != value)
				{
					m_map.CursorType = value;

					if (CursorTypeChanged != null)
						CursorTypeChanged(value);
				}
			}
		}

		public event ZoomPanResetHandler ZoomPanReset;
		public void ResetZoomPan()
		{
			m_map.ResetZoomPan();
			if (this.ZoomPanReset != null)
				ZoomPanReset();
		}

		/// <summary>
		/// Returns the text after the last backslash. With no backslash, LastIndexOf gives -1 and
		/// the whole string is returned.
		/// </summary>
		string FileName(string fullPath)
		{
			try
			{
				int index = fullPath.LastIndexOf("\\");
				return fullPath.Substring(index + 1);
			}
			catch { return ""; }
		}

		/// <summary>
		/// Order matters: the map is added before the range is applied, so it is colored, and units
		/// are then read from the first map before the plot resets.
		/// </summary>
		public void AddHeightMap(PlotObjectHeightMap heightMap)
		{
			m_map.HeightMaps.Add(heightMap);
			UpdateColorRange(m_tbMapColorRange, m_map, m_mapColorBar);
			UpdateChannelUnits();
			m_map.Reset();
		}

		/// <summary>
		/// Leaves the units, color range and saved view settings as they are.
		/// </summary>
		public void ClearHeightMaps()
		{
			m_map.ClearHeightMaps();
            m_map.Reset();
		}

		public void ClearBoxes()
		{
			m_map.ClearBoxes();
		}

		public void ClearSelectedBoxes()
		{
			m_map.ClearSelectedBoxes();
		}


		public PlotImageMap2D Plot
		{
			get { return m_map; }
		}

		public double ZRange
		{
			get { return m_tbMapColorRange.Value; }
			set
			{
				m_tbMapColorRange.Value = value;
				m_tbMapColorRange.UpdateValue();
			}
		}

		/// <summary>
		/// Recolors right away but does not store view settings.
		/// </summary>
		public double Contrast
		{
			get { return m_tbMapContrast.Value; }
			set
			{
				m_tbMapContrast.Value = value;
				UpdateColors();
			}
		}

		public double Offset
		{
			get { return m_tbMapOffset.Value; }
			set
			{
				m_tbMapOffset.Value = value;
				UpdateColors();
			}
		}
		
		/// <summary>
		/// A null image is replaced by a bitmap the size of the control. The bar keeps its
		/// on-screen width ratio to the map: a 59 px bar beside a 279 px map on a 459 px image
		/// gives a 97 px bar and a 362 px map. The options panel is not drawn.
		/// </summary>
		public Image ExportToImage(Image img)
		{
			if (img == null)
				img = new Bitmap(this.Width, this.Height);
			
			Rectangle offsetRect = new Rectangle(0, 0, img.Width, img.Height);

            Graphics davinci = Graphics.FromImage(img);
			var rect =new SolidBrush(Color.White);
            davinci.FillRectangle(rect, offsetRect);

            //match widths
            int barWidth = (int)(((double)m_mapColorBar.Width / m_map.Width) * img.Width);
			var imageMapWidth = img.Width - barWidth;
			var imageMap = m_map.GetImage(imageMapWidth, img.Height, 1);
			var imageBar = m_mapColorBar.GetImage(barWidth, img.Height, 1);

            davinci.DrawImage(imageMap, 0, 0);
            davinci.DrawImage(imageBar, imageMapWidth, 0);

			davinci.Save();

			return img;
		}

		/// <summary>
		/// Writes only the first height map in row-major order, using index Columns * row + column.
		/// Values are formatted with en-US so the decimal point is '.', separators go between
		/// values only, and each row ends with CRLF.
		/// </summary>
		public void ExportToCSV(TextWriter writer, char separator)
		{
			if (m_map.HeightMaps.Count > 0)
			{
				var heightMap = m_map.HeightMaps[0];
				if (heightMap != null)
				{
					System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
					
					for (int iRow = 0; iRow < heightMap.Rows; iRow++)
					{
						for (int iCol = 0; iCol < heightMap.Columns-1; iCol++)
						{
							var index = (heightMap.Columns * iRow) + iCol;
							writer.Write(heightMap.Data[index].ToString(culture));
							writer.Write(separator);
						}
						var index2 = (heightMap.Columns * iRow) + heightMap.Columns-1;
						writer.Write(heightMap.Data[index2].ToString(culture));
						writer.Write("\r\n");
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Lays out the map in a filling column 0, the color bar in column 1 and the options in
		/// column 2. The range starts at 20 m within 0.001..20, the color minimum box starts
		/// hidden, and contrast and offset are percentages from 0 to 100. UpdateChannelUnits later
		/// replaces the range box's bounds.
		/// </summary>
		private void InitializeComponent()
		{
			DataValue colorOffsetValue = new DataValue();
			DataUnit colorOffsetDenomUnits = new DataUnit();
			DataUnit colorOffsetUnits = new DataUnit();
			DataValue contrastValue = new DataValue();
			DataUnit contrastDenomUnits = new DataUnit();
			DataUnit contrastUnits = new DataUnit();
			DataValue offsetValue = new DataValue();
			DataUnit offsetDenomUnits = new DataUnit();
			DataUnit offsetUnits = new DataUnit();
			DataValue colorRangeValue = new DataValue();
			DataUnit colorRangeDenomUnits = new DataUnit();
			DataUnit colorRangeUnits = new DataUnit();
			this.m_map = new PlotImageMap2D();
			this.m_gbMapView = new GroupBox();
			this.colorOffsetLabel = new Label();
			this.m_tbMapColorOffset = new DataTextBox();
			this.m_tbMapContrast = new DataTextPopupSliderBox();
			this.m_tbMapOffset = new DataTextPopupSliderBox();
			this.m_tbMapColorRange = new DataTextBox();
			this.m_lblMapOffset = new Label();
			this.colorRangeLabel = new Label();
			this.m_lblMapContrast = new Label();
			this.m_cbMapPalette = new ComboBox();
			this.label8 = new Label();
			this.m_mapColorBar = new PlotColorBar2D();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.m_gbMapView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_tbMapColorOffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tbMapContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tbMapOffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tbMapColorRange)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_map
			// 
			this.m_map.AxisUseVertexUnits = true;
			this.m_map.Cursor = Cursors.Cross;
			this.m_map.CursorType = PlotCursorType.Select;
			this.m_map.DisplayAbsolutePosition = true;
			this.m_map.DisplayAngle = 0D;
			this.m_map.Dock = DockStyle.Fill;
			this.m_map.HasBorder = true;
			this.m_map.HeightMapMode = HeightMapDisplayMode.Normal;
			this.m_map.InputEnabled = true;
			this.m_map.Location = new Point(3, 3);
			this.m_map.Name = "m_map";
			this.m_map.PrimaryHeightMapDataType = "";
			this.m_map.Size = new Size(279, 337);
			this.m_map.TabIndex = 8;
			this.m_map.ZMax = 1F;
			this.m_map.ZMin = 0F;
			this.m_map.ZoomValue = 1F;
			// 
			// m_gbMapView
			// 
			this.m_gbMapView.BackColor = Color.Transparent;
			this.m_gbMapView.Controls.Add(this.colorOffsetLabel);
			this.m_gbMapView.Controls.Add(this.m_tbMapColorOffset);
			this.m_gbMapView.Controls.Add(this.m_tbMapContrast);
			this.m_gbMapView.Controls.Add(this.m_tbMapOffset);
			this.m_gbMapView.Controls.Add(this.m_tbMapColorRange);
			this.m_gbMapView.Controls.Add(this.m_lblMapOffset);
			this.m_gbMapView.Controls.Add(this.colorRangeLabel);
			this.m_gbMapView.Controls.Add(this.m_lblMapContrast);
			this.m_gbMapView.Controls.Add(this.m_cbMapPalette);
			this.m_gbMapView.Controls.Add(this.label8);
			this.m_gbMapView.Dock = DockStyle.Right;
			this.m_gbMapView.Location = new Point(353, 3);
			this.m_gbMapView.Name = "m_gbMapView";
			this.m_gbMapView.Size = new Size(103, 337);
			this.m_gbMapView.TabIndex = 10;
			this.m_gbMapView.TabStop = false;
			this.m_gbMapView.Text = "View options";
			// 
			// colorOffsetLabel
			// 
			this.colorOffsetLabel.AutoSize = true;
			this.colorOffsetLabel.BackColor = Color.Transparent;
			this.colorOffsetLabel.Location = new Point(10, 183);
			this.colorOffsetLabel.Name = "colorOffsetLabel";
			this.colorOffsetLabel.Size = new Size(75, 13);
			this.colorOffsetLabel.TabIndex = 28;
			this.colorOffsetLabel.Text = "Color Minimum";
			this.colorOffsetLabel.Visible = false;
			// 
			// m_tbMapColorOffset
			// 
			colorOffsetDenomUnits.Metric = Metric.Metric.none;
			colorOffsetDenomUnits.Prefix = Prefix.none;
			colorOffsetValue.DenomUnits = colorOffsetDenomUnits;
			colorOffsetValue.RangeMax = 20D;
			colorOffsetValue.RangeMin = 0D;
			colorOffsetValue.ShowAllSigDigits = false;
			colorOffsetValue.SignificantDigits = 3;
			colorOffsetUnits.Metric = Metric.Metric.meter;
			colorOffsetUnits.Prefix = Prefix.none;
			colorOffsetValue.Units = colorOffsetUnits;
			colorOffsetValue.Value = 0D;
			this.m_tbMapColorOffset.DataValue = colorOffsetValue;
			this.m_tbMapColorOffset.IncrementPercent = 1D;
			this.m_tbMapColorOffset.Location = new Point(11, 199);
			this.m_tbMapColorOffset.Name = "m_tbMapColorOffset";
			this.m_tbMapColorOffset.PrefixRange = null;
			this.m_tbMapColorOffset.Size = new Size(84, 20);
			this.m_tbMapColorOffset.TabIndex = 29;
			this.m_tbMapColorOffset.Visible = false;
			// 
			// m_tbMapContrast
			// 
			this.m_tbMapContrast.BackColor = Color.White;
			contrastDenomUnits.Metric = Metric.Metric.none;
			contrastDenomUnits.Prefix = Prefix.none;
			contrastValue.DenomUnits = contrastDenomUnits;
			contrastValue.RangeMax = 100D;
			contrastValue.RangeMin = 0D;
			contrastValue.ShowAllSigDigits = false;
			contrastValue.SignificantDigits = 1;
			contrastUnits.Metric = Metric.Metric.percent;
			contrastUnits.Prefix = Prefix.none;
			contrastValue.Units = contrastUnits;
			contrastValue.Value = 0D;
			this.m_tbMapContrast.DataValue = contrastValue;
			this.m_tbMapContrast.IncrementPercent = 1D;
			this.m_tbMapContrast.Location = new Point(52, 12);
			this.m_tbMapContrast.Name = "m_tbMapContrast";
			this.m_tbMapContrast.PrefixRange = null;
			this.m_tbMapContrast.Size = new Size(45, 20);
			this.m_tbMapContrast.TabIndex = 0;
			// 
			// m_tbMapOffset
			// 
			this.m_tbMapOffset.BackColor = Color.White;
			offsetDenomUnits.Metric = Metric.Metric.none;
			offsetDenomUnits.Prefix = Prefix.none;
			offsetValue.DenomUnits = offsetDenomUnits;
			offsetValue.RangeMax = 100D;
			offsetValue.RangeMin = 0D;
			offsetValue.ShowAllSigDigits = false;
			offsetValue.SignificantDigits = 1;
			offsetUnits.Metric = Metric.Metric.percent;
			offsetUnits.Prefix = Prefix.none;
			offsetValue.Units = offsetUnits;
			offsetValue.Value = 0D;
			this.m_tbMapOffset.DataValue = offsetValue;
			this.m_tbMapOffset.IncrementPercent = 1D;
			this.m_tbMapOffset.Location = new Point(52, 35);
			this.m_tbMapOffset.Name = "m_tbMapOffset";
			this.m_tbMapOffset.PrefixRange = null;
			this.m_tbMapOffset.Size = new Size(45, 20);
			this.m_tbMapOffset.TabIndex = 0;
			// 
			// m_tbMapColorRange
			// 
			colorRangeDenomUnits.Metric = Metric.Metric.none;
			colorRangeDenomUnits.Prefix = Prefix.none;
			colorRangeValue.DenomUnits = colorRangeDenomUnits;
			colorRangeValue.RangeMax = 20D;
			colorRangeValue.RangeMin = 0.001D;
			colorRangeValue.ShowAllSigDigits = false;
			colorRangeValue.SignificantDigits = 3;
			colorRangeUnits.Metric = Metric.Metric.meter;
			colorRangeUnits.Prefix = Prefix.none;
			colorRangeValue.Units = colorRangeUnits;
			colorRangeValue.Value = 20D;
			this.m_tbMapColorRange.DataValue = colorRangeValue;
			this.m_tbMapColorRange.IncrementPercent = 1D;
			this.m_tbMapColorRange.Location = new Point(11, 157);
			this.m_tbMapColorRange.Name = "m_tbMapColorRange";
			this.m_tbMapColorRange.PrefixRange = null;
			this.m_tbMapColorRange.Size = new Size(84, 20);
			this.m_tbMapColorRange.TabIndex = 13;
			// 
			// m_lblMapOffset
			// 
			this.m_lblMapOffset.AutoSize = true;
			this.m_lblMapOffset.BackColor = Color.Transparent;
			this.m_lblMapOffset.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.m_lblMapOffset.Location = new Point(7, 39);
			this.m_lblMapOffset.Name = "m_lblMapOffset";
			this.m_lblMapOffset.Size = new Size(31, 12);
			this.m_lblMapOffset.TabIndex = 22;
			this.m_lblMapOffset.Text = "Offset";
			// 
			// colorRangeLabel
			// 
			this.colorRangeLabel.AutoSize = true;
			this.colorRangeLabel.Location = new Point(8, 141);
			this.colorRangeLabel.Name = "colorRangeLabel";
			this.colorRangeLabel.Size = new Size(66, 13);
			this.colorRangeLabel.TabIndex = 9;
			this.colorRangeLabel.Text = "Color Range";
			// 
			// m_lblMapContrast
			// 
			this.m_lblMapContrast.AutoSize = true;
			this.m_lblMapContrast.BackColor = Color.Transparent;
			this.m_lblMapContrast.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.m_lblMapContrast.Location = new Point(7, 16);
			this.m_lblMapContrast.Name = "m_lblMapContrast";
			this.m_lblMapContrast.Size = new Size(41, 12);
			this.m_lblMapContrast.TabIndex = 20;
			this.m_lblMapContrast.Text = "Contrast";
			// 
			// m_cbMapPalette
			// 
			this.m_cbMapPalette.FormattingEnabled = true;
			this.m_cbMapPalette.Location = new Point(9, 117);
			this.m_cbMapPalette.Name = "m_cbMapPalette";
			this.m_cbMapPalette.Size = new Size(86, 21);
			this.m_cbMapPalette.TabIndex = 6;
			this.m_cbMapPalette.SelectedIndexChanged += new EventHandler(this.m_cbMapPalette_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new Point(6, 101);
			this.label8.Name = "label8";
			this.label8.Size = new Size(40, 13);
			this.label8.TabIndex = 5;
			this.label8.Text = "Palette";
			// 
			// m_mapColorBar
			// 
			this.m_mapColorBar.Dock = DockStyle.Right;
			this.m_mapColorBar.HasBorder = true;
			this.m_mapColorBar.Location = new Point(288, 3);
			this.m_mapColorBar.Name = "m_mapColorBar";
			this.m_mapColorBar.Orientation = PlotColorBar.ColorBarOrientation.VERTICAL;
			this.m_mapColorBar.ShowTicks = true;
			this.m_mapColorBar.Size = new Size(59, 337);
			this.m_mapColorBar.TabIndex = 9;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.m_map, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_gbMapView, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_mapColorBar, 1, 0);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new Size(459, 343);
			this.tableLayoutPanel1.TabIndex = 11;
			// 
			// ControlHeightMapView
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ControlHeightMapView";
			this.Size = new Size(459, 343);
			this.m_gbMapView.ResumeLayout(false);
			this.m_gbMapView.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_tbMapColorOffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tbMapContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tbMapOffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tbMapColorRange)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Public, so callers can reach the plot directly as well as through Plot.
		/// </summary>
		public PlotImageMap2D m_map;
		private GroupBox m_gbMapView;
		private DataTextPopupSliderBox m_tbMapOffset;
		private DataTextBox m_tbMapColorRange;
		private Label m_lblMapOffset;
		private Label colorRangeLabel;
		private DataTextPopupSliderBox m_tbMapContrast;
		private Label m_lblMapContrast;
		private ComboBox m_cbMapPalette;
		private Label label8;
		private PlotColorBar2D m_mapColorBar;
		private Label colorOffsetLabel;
		private DataTextBox m_tbMapColorOffset;
		private TableLayoutPanel tableLayoutPanel1;
	}
}
