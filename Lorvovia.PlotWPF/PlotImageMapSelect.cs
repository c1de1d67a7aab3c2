/*
 * Lets the user drag, move and resize a rectangle over a grid of cells that spans a metric X/Y
 * range, and reports the cells it covers. Mouse input flows through HitTest, which also picks the
 * cursor, then MouseLeftButtonDown, MouseMove and MouseLeftButtonUp. These update the metric
 * corners m_metricSelectMin and m_metricSelectMax, fire position and grid events, and call
 * Invalidate so that Render redraws. Render, PixelBorderShape and FireSelectGridChanged each
 * repeat the same metric-to-cell index arithmetic, so a change to it must be made in all three
 * places.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Lorvovia.Data;

namespace Lorvovia.PlotWPF
{
	/// <summary>
	/// Graphic tool that keeps a selection rectangle in metric coordinates and maps it onto a
	/// columns-by-rows grid laid evenly over RangeX and RangeY.
	/// </summary>
	public class PlotImageMapSelect : Graphic
	{
		#region Constr
		/// <summary>
		/// Both ranges are normalized so that Min is never above Max, whatever order the caller
		/// passes them in. Cell size is the span divided by the cell count, done in double
		/// arithmetic, so zero columns or rows does not throw but gives an infinite cell size.
		/// </summary>
		public PlotImageMapSelect(RangeD rangeX, RangeD rangeY, int cols, int rows)
		{
			m_rangeX.Min = Math.Min(rangeX.Min, rangeX.Max);
			m_rangeX.Max = Math.Max(rangeX.Min, rangeX.Max);
			m_rangeY.Min = Math.Min(rangeY.Min, rangeY.Max);
			m_rangeY.Max = Math.Max(rangeY.Min, rangeY.Max);
			m_columns = cols;
			m_rows = rows;
			m_metricPxWidth = Math.Abs(m_rangeX.Max - m_rangeX.Min) / cols; // Gets the metric pixel width
			m_metricPxHeight = Math.Abs(m_rangeY.Max - m_rangeY.Min) / rows; // Gets the metric pixel height
			// These setters run in order, and each one replaces m_pen, so after construction m_pen
			// is built from the symbol brush with the symbol thickness.
			ImgSelectFillColor = Brushes.DodgerBlue;
			ImgSquareFillColor = Brushes.AntiqueWhite;
			ImgSymbolFillColor = Brushes.Navy;
		}
		/// <summary>
		/// Copies only the ranges, grid size and the three fill brushes; strokes, thicknesses,
		/// center symbol, border mode and the current selection start from their defaults in the
		/// copy.
		/// </summary>
		public override Tool Duplicate()
		{
			return new PlotImageMapSelect(m_rangeX, m_rangeY, m_columns, m_rows)
			{
				ImgSelectFillColor = ImgSelectFillColor,
				ImgSquareFillColor = ImgSquareFillColor,
				ImgSymbolFillColor = ImgSymbolFillColor,
			};
		}
		#endregion Constr
		#region Publics
		/// <summary>
		/// Selection bounds in metric units, taken from the min and max corners.
		/// </summary>
		public class PosEventArgs : EventArgs
		{
			public double XMin;
			public double YMin;
			public double XMax = 1;
			public double YMax = 1;
		}
		/// <summary>
		/// Cell indices of the selection, with both ends inclusive and clamped to the grid.
		/// </summary>
		public class SelectEventArgs : EventArgs
		{
			public int XStart;
			public int YStart;
			public int XEnd = 1;
			public int YEnd = 1;
		}
		public enum PixelCenterSymbol
		{
			None,
			Dot,
			Crosshair
		};
		public enum PixelBorder
		{
			None,
			Border
		};
		#endregion Publics
		#region Data
		/// <summary>
		/// Measured in screen pixels after translation, not in metric units.
		/// </summary>
		private const int HitTestTolerance = 3;
		/// <summary>
		/// Part of the selection rectangle under the mouse; it chooses the cursor and which edges
		/// MouseMove shifts.
		/// </summary>
		private enum RectPosition
		{
			None,
			Left,
			TopLeft,
			Top, 
			TopRight,
			Right,
			BottomRight,
			Bottom,
			BottomLeft,
			Interior
		};
		RangeD m_rangeX;
		RangeD m_rangeY;
		private int m_columns;
		private int m_rows;
		private double m_metricPxWidth;
		private double m_metricPxHeight;
		private int m_selectThickness = 1;
		private int m_imgSquareThickness = 1;
		private int m_imgSymbolThickness = 1;
		private double m_selectOpacity = 0.5;
		/// <summary>
		/// Left at zero, so ImgSquareFillColor gets alpha 0 and the per-cell border rectangles are
		/// drawn with a fully transparent fill.
		/// </summary>
		private double m_imgSquareOpacity;
		private double m_imgSymbolOpacity = 1;
		SolidColorBrush m_selectFill = Brushes.DodgerBlue;
		SolidColorBrush m_imgSquareFill = Brushes.AntiqueWhite;
		SolidColorBrush m_imgSymbolFill = Brushes.Navy;
		Pen m_selectStroke = new Pen(Brushes.ForestGreen, 1.0);
		Pen m_imgSquareStroke = new Pen(Brushes.ForestGreen, 1.0);
		Pen m_imgSymbolStroke = new Pen(Brushes.Navy, 1.0);
		PixelBorder m_pixelBorder = PixelBorder.Border;
		PixelCenterSymbol m_centerSymbol;
		/// <summary>
		/// Lower and upper metric corners of the selection; MouseMove keeps Min no greater than Max
		/// on each axis.
		/// </summary>
		Point m_metricSelectMin;
		Point m_metricSelectMax;
		/// <summary>
		/// Captured on button down and cleared on button up; None means the drag is drawing a new
		/// rectangle rather than editing the existing one.
		/// </summary>
		RectPosition m_hitPosition;
		/// <summary>
		/// Fixed anchor of a new rectangle; the opposite corner follows the mouse.
		/// </summary>
		Point m_selectMousePrev;
		Cursor m_cursor = Cursors.Arrow;
		/// <summary>
		/// When false, the tool draws nothing, reports no hit region and ignores mouse moves.
		/// </summary>
		private bool m_squareSelectionActive = true;
		#endregion Data
		#region Set/get
		public RangeD RangeX
		{
			set
			{
				// Stored normalized and the cell width recomputed, so cell indices stay consistent
				// with the new span.
				m_rangeX.Min = Math.Min(value.Min, value.Max);
				m_rangeX.Max = Math.Max(value.Min, value.Max);
				m_metricPxWidth = Math.Abs(m_rangeX.Max - m_rangeX.Min) / m_columns; // Gets the metric pixel width
				Invalidate();
			}
			get
			{
				return m_rangeX;
			}
		}
		public RangeD RangeY
		{
			set
			{
				m_rangeY.Min = Math.Min(value.Min, value.Max);
				m_rangeY.Max = Math.Max(value.Min, value.Max);
				m_metricPxHeight = Math.Abs(m_rangeY.Max - m_rangeY.Min) / m_rows; // Gets the metric pixel height
				Invalidate();
			}
			get
			{
				return m_rangeY;
			}
		}
		public int SizeX
		{
			set
			{
				// No check on the value; zero or negative counts feed straight into the cell width
				// division.
				m_columns = value;
				m_metricPxWidth = Math.Abs(m_rangeX.Max - m_rangeX.Min) / m_columns; // Gets the metric pixel width
				Invalidate();
			}
			get
			{
				return m_columns;
			}
		}
		public int SizeY
		{
			set
			{
				m_rows = value;
				m_metricPxHeight = Math.Abs(m_rangeY.Max - m_rangeY.Min) / m_rows; // Gets the metric pixel height
				Invalidate();
			}
			get
			{
				return m_rows;
			}
		}

		public int ImgSelectThickness
		{
			set
			{
				m_selectThickness = value;
				Invalidate();
			}
			get
			{
				return m_selectThickness;
			}
		}
		public Pen ImgSelectStrokeColor
		{
			set
			{
				m_selectStroke = value;
				m_selectStroke.Freeze();
				m_selectThickness = this.ImgSelectThickness;
				Invalidate();
			}
			get
			{
				return m_selectStroke;
			}
		}
		/// <summary>
		/// The alpha comes from m_selectOpacity, 0.5 * 255 cast to byte gives 127, and the brush
		/// Opacity is also set to 0.5. The getter returns the modified brush, not the one passed
		/// in.
		/// </summary>
		public SolidColorBrush ImgSelectFillColor
		{
			set
			{
				var color = value.Color;
				color.A = (byte)(m_selectOpacity * 255);
				m_selectFill = new SolidColorBrush(color);
				m_selectFill.Opacity = m_selectOpacity;
				// Freezing makes the brush read-only, so it can be shared during rendering without
				// change notifications.
				m_selectFill.Freeze();

				// m_pen is built from the unmodified incoming brush and is overwritten by each of
				// the three fill setters, so the last one called wins.
				m_pen = new System.Windows.Media.Pen(value, (double)ImgSelectThickness);
				m_pen.Freeze();
				Invalidate();
			}
			get
			{
				return m_selectFill;
			}
		}
		public int ImgSquareThickness
		{
			set
			{
				m_imgSquareThickness = value;
				Invalidate();
			}
			get
			{
				return m_imgSquareThickness;
			}
		}
		public Pen ImgSquareStrokeColor
		{
			set
			{
				m_imgSquareStroke = value;
				m_imgSquareStroke.Freeze();
				m_imgSquareThickness = this.ImgSquareThickness;
				Invalidate();
			}
			get
			{
				return m_imgSquareStroke;
			}
		}
		public SolidColorBrush ImgSquareFillColor
		{
			set
			{
				var color = value.Color;
				// With m_imgSquareOpacity at 0, the alpha is 0 * 255 = 0 whatever color is passed
				// in.
				color.A = (byte)(m_imgSquareOpacity * 255);
				m_imgSquareFill = new SolidColorBrush(color);
				m_imgSquareFill.Freeze();
				m_pen = new System.Windows.Media.Pen(value, (double)m_imgSquareThickness);
				m_pen.Freeze();
				Invalidate();
			}
			get
			{
				return m_imgSquareFill;
			}
		}
		public int ImgSymbolThickness
		{
			set
			{
				m_imgSymbolThickness = value;
				Invalidate();
			}
			get
			{
				return m_imgSymbolThickness;
			}
		}
		public Pen ImgSymbolStrokeColor
		{
			set
			{
				m_imgSymbolStroke = value;
				m_imgSymbolStroke.Freeze();
				m_imgSymbolThickness = this.ImgSymbolThickness;
				Invalidate();
			}
			get
			{
				return m_imgSymbolStroke;
			}
		}
		public SolidColorBrush ImgSymbolFillColor
		{
			set
			{
				var color = value.Color;
				color.A = (byte)(m_imgSymbolOpacity * 255);
				m_imgSymbolFill = new SolidColorBrush(color);
				m_imgSymbolFill.Freeze();
				m_pen = new System.Windows.Media.Pen(value, (double)m_imgSymbolThickness);
				m_pen.Freeze();
				Invalidate();
			}
			get
			{
				return m_imgSymbolFill;
			}
		}
		public PixelCenterSymbol PixelCenterShape
		{
			set
			{
				m_centerSymbol = value;
				Invalidate();
			}
			get
			{
				return m_centerSymbol;
			}
		}
		public PixelBorder PixelBorderShape
		{
			set
			{
				m_pixelBorder = value;
				Invalidate();
			}
			get
			{
				// The getter reports Border whenever the selection covers exactly one cell, even
				// if None was set. The stored m_pixelBorder is used only for larger selections.
				double xOffset = m_rangeX.Min + (m_metricPxWidth * 0.5);
				double yOffset = m_rangeY.Min + (m_metricPxHeight * 0.5);
				double coordPxOffsetX  = xOffset / m_metricPxWidth;
				double coordPxOffsetY  = yOffset / m_metricPxHeight;
				int xMin = Math.Max((int)((m_metricSelectMin.X / m_metricPxWidth) - coordPxOffsetX + 0.5), 0);
				int xMax = Math.Min((int)((m_metricSelectMax.X / m_metricPxWidth) - coordPxOffsetX + 0.5), m_columns - 1);
				int yMin = Math.Max((int)((m_metricSelectMin.Y / m_metricPxHeight) - coordPxOffsetY + 0.5), 0);
				int yMax = Math.Min((int)((m_metricSelectMax.Y / m_metricPxHeight) - coordPxOffsetY + 0.5), m_rows - 1);

				if ((xMin == xMax) && (yMin == yMax))
					return PixelBorder.Border;

				return m_pixelBorder;
			}
		}
		/// <summary>
		/// Invalidates only on an actual change, so repeated assignments of the same value cause no
		/// redraw.
		/// </summary>
		public bool SquareSelectionActive
		{
			set
			{
				if (m_squareSelectionActive != value)
				{
					m_squareSelectionActive = value;
					Invalidate();
				}
			}
			get
			{
				return m_squareSelectionActive;
			}
		}
		#endregion Set/get

		public override Cursor InteractionCursor
		{
			get
			{
				return m_cursor;
			}
		}
		/// <summary>
		/// Always false, so this tool never reports that it holds the mouse.
		/// </summary>
		public override bool Captured
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// PosChanged is raised by MouseMove while the rectangle is moved or resized; SizeChanged
		/// is raised only when FireSizeChanged is called.
		/// </summary>
		public event EventHandler<PosEventArgs> PosChanged;
		public event EventHandler<PosEventArgs> SizeChanged;
		public event EventHandler<SelectEventArgs> SelectGridChanged;
		public event EventHandler<LocationMarkedEventArgs> PointSelected;
		public event EventHandler<EventArgs> StartedNewSelection;

		public void FirePosChanged()
		{
			if (PosChanged != null)
			{
				PosChanged(this, new PosEventArgs() {
					XMin = m_metricSelectMin.X, 
					XMax = m_metricSelectMax.X,
					YMin = m_metricSelectMin.Y,
					YMax = m_metricSelectMax.Y});
			}
		}
		public void FireSizeChanged()
		{
			if (SizeChanged != null)
			{
				SizeChanged(this, new PosEventArgs() { 
					XMin = m_metricSelectMin.X, 
					XMax = m_metricSelectMax.X, 
					YMin = m_metricSelectMin.Y, 
					YMax = m_metricSelectMax.Y
				});
			}
		}
		public void FireSelectGridChanged()
		{
			// Index = (int)(X / w - (Min + w/2) / w + 0.5), which simplifies to (X - Min) / w,
			// truncated toward zero. For example, with range 0..10 and 5 columns, w = 2, and X =
			// 3.9 gives 1.95, so cell 1. Results are clamped to 0..columns-1.
			double xOffset = m_rangeX.Min + (m_metricPxWidth * 0.5);
			double yOffset = m_rangeY.Min + (m_metricPxHeight * 0.5);
			double coordPxOffsetX = xOffset / m_metricPxWidth;
			double coordPxOffsetY = yOffset / m_metricPxHeight;
			int xMin = Math.Max((int)((m_metricSelectMin.X / m_metricPxWidth) - coordPxOffsetX + 0.5), 0);
			int xMax = Math.Min((int)((m_metricSelectMax.X / m_metricPxWidth) - coordPxOffsetX + 0.5), m_columns - 1);
			int yMin = Math.Max((int)((m_metricSelectMin.Y / m_metricPxHeight) - coordPxOffsetY + 0.5), 0);
			int yMax = Math.Min((int)((m_metricSelectMax.Y / m_metricPxHeight) - coordPxOffsetY + 0.5), m_rows - 1);
			// A single-cell selection goes to PointSelected with the metric min corner, not the
			// cell center. It falls back to SelectGridChanged only when PointSelected has no
			// subscriber.
			if ((xMin == xMax) && (yMin == yMax))
			{
				if (PointSelected != null)
				{
					PointSelected(this, new LocationMarkedEventArgs() { Location = new Point(m_metricSelectMin.X, m_metricSelectMin.Y)});
				}
				else if (SelectGridChanged != null)
				{
					SelectGridChanged(this, new SelectEventArgs()
					{
						XStart = xMin,
						XEnd = xMax,
						YStart = yMin,
						YEnd = yMax
					});
				}
			}
			else
			{
				if (SelectGridChanged != null)
				{
					SelectGridChanged(this, new SelectEventArgs()
					{
						XStart = xMin,
						XEnd = xMax,
						YStart = yMin,
						YEnd = yMax
					});
				}
			}
		}
		public void FireStartedNewSelection()
		{
			if (StartedNewSelection != null)
			{
				// Subscribers receive null event args, not EventArgs.Empty.
				StartedNewSelection(this, null);
			}
		}
		/// <summary>
		/// Translates both metric corners to screen pixels; Rect normalizes them, so an axis flip
		/// in the translator still yields a positive-size rectangle.
		/// </summary>
		private Rect GetPixelRect(CoordinatesTranslator translator)
		{
			Point metricTopLeft = new Point(m_metricSelectMin.X, m_metricSelectMin.Y);
			Point metricBottomRight = new Point(m_metricSelectMax.X, m_metricSelectMax.Y);
			Point pxTopLeft = translator.CoordinatesToPixels(metricTopLeft);
			Point pxBottomRight = translator.CoordinatesToPixels(metricBottomRight);
			return new Rect(pxTopLeft, pxBottomRight);
		}
		/// <summary>
		/// Draws the selection rectangle, then walks every covered cell and draws its center symbol
		/// and its border square, each in screen space.
		/// </summary>
		public override void Render(DrawingContext drawingContext, CoordinatesTranslator translator)
		{
			if (m_squareSelectionActive == false)
				return;

			Point metricTL = translator.CoordinatesToPixels(m_metricSelectMin);
			Point metricBR = translator.CoordinatesToPixels(m_metricSelectMax);
			Rect pxSelect = GetPixelRect(translator);
			drawingContext.DrawRectangle(ImgSelectFillColor, ImgSelectStrokeColor, pxSelect);
			
			double xOffset = m_rangeX.Min + (m_metricPxWidth * 0.5);
			double yOffset = m_rangeY.Min + (m_metricPxHeight * 0.5);
			double coordPxOffsetX  = xOffset / m_metricPxWidth;
			double coordPxOffsetY  = yOffset / m_metricPxHeight;
			int xMin = Math.Max((int)((m_metricSelectMin.X / m_metricPxWidth) - coordPxOffsetX + 0.5), 0);
			int xMax = Math.Min((int)((m_metricSelectMax.X / m_metricPxWidth) - coordPxOffsetX + 0.5), m_columns - 1);
			int yMin = Math.Max((int)((m_metricSelectMin.Y / m_metricPxHeight) - coordPxOffsetY + 0.5), 0);
			int yMax = Math.Min((int)((m_metricSelectMax.Y / m_metricPxHeight) - coordPxOffsetY + 0.5), m_rows - 1);

			// PixelBorderShape is read here, so a one-cell selection still gets its border even
			// when the border mode is None.
			if ((PixelBorderShape == PixelBorder.None) && (PixelCenterShape == PixelCenterSymbol.None))
				return;

			for (int yPx = yMin; yPx <= yMax; ++yPx)
			{
				for (int xPx = xMin; xPx <= xMax; ++xPx)
				{
					// Cell centers start half a cell inside the range minimum, matching the index
					// arithmetic above.
					double xMetricCenter = xOffset + (xPx * m_metricPxWidth);
					double yMetricCenter = yOffset + (yPx * m_metricPxHeight);
					Point pxCenter = translator.CoordinatesToPixels(new Point(xMetricCenter, yMetricCenter));
					if (PixelCenterShape == PixelCenterSymbol.Dot)
					{
						// The dot radius is a fixed 2 screen pixels, independent of cell size.
						drawingContext.DrawEllipse(ImgSymbolFillColor, ImgSymbolStrokeColor, pxCenter, 2, 2); 
					}
					else if (PixelCenterShape == PixelCenterSymbol.Crosshair)
					{
						// Each crosshair arm reaches a quarter of a cell from the center, so the
						// cross spans half the cell height and half the cell width.
						Point pxTop = translator.CoordinatesToPixels(new Point(xMetricCenter, yMetricCenter - 0.5 * (m_metricPxHeight * 0.5)));
						Point pxBottom = translator.CoordinatesToPixels(new Point(xMetricCenter, yMetricCenter + 0.5 * (m_metricPxHeight * 0.5)));
						Point pxLeft = translator.CoordinatesToPixels(new Point(xMetricCenter - 0.5 * (m_metricPxWidth * 0.5), yMetricCenter));
						Point pxRight = translator.CoordinatesToPixels(new Point(xMetricCenter + 0.5 * (m_metricPxWidth * 0.5), yMetricCenter));
						drawingContext.DrawLine(ImgSymbolStrokeColor, pxTop, pxBottom);
						drawingContext.DrawLine(ImgSymbolStrokeColor, pxLeft, pxRight);
					}
					if (PixelBorderShape == PixelBorder.Border)
					{
						// Get border pixel locations and draw
						Point pxTopLeft = translator.CoordinatesToPixels(new Point(xMetricCenter - (m_metricPxWidth * 0.5), yMetricCenter - (m_metricPxHeight * 0.5)));
						Point pxBottomRight = translator.CoordinatesToPixels(new Point(xMetricCenter + (m_metricPxWidth * 0.5), yMetricCenter + (m_metricPxHeight * 0.5)));
						Rect pxBorder = new Rect(pxTopLeft, pxBottomRight);
						drawingContext.DrawRectangle(ImgSquareFillColor, ImgSquareStrokeColor, pxBorder);
					}
				}
			}
		}

		/// <summary>
		/// Updates the cursor on every call, whatever the result. A visible tool claims every
		/// point; a hidden one claims only points inside the grid range.
		/// </summary>
		public override bool HitTest(Point metricMouse, CoordinatesTranslator translator)
		{
			UpdateCursor(metricMouse, translator);
			if (Visible == true)
				return true;

			// If Visible == false this tool is disabled
			// but lets the user click anywhere on the plot area
			// to draw the bounding rectangle

			if ((metricMouse.X >= m_rangeX.Min) && (metricMouse.X <= m_rangeX.Max) &&
				(metricMouse.Y >= m_rangeY.Min) && (metricMouse.Y <= m_rangeY.Max))
				return true;

			return false;
		}

		/// <summary>
		/// Resets to Arrow first, so any position without a handle leaves the default cursor.
		/// </summary>
		private void UpdateCursor(Point metricMouse, CoordinatesTranslator translator)
		{
			m_cursor = Cursors.Arrow;
			RectPosition pos = HitPosition(metricMouse, translator);
			if ((pos == RectPosition.Left) || (pos == RectPosition.Right))
				m_cursor = Cursors.SizeWE;
			else if ((pos == RectPosition.Top) || (pos == RectPosition.Bottom))
				m_cursor = Cursors.SizeNS;
			else if ((pos == RectPosition.TopLeft) || (pos == RectPosition.BottomRight))
				m_cursor = Cursors.SizeNWSE;
			else if ((pos == RectPosition.TopRight) || (pos == RectPosition.BottomLeft))
				m_cursor = Cursors.SizeNESW;
			else if (pos == RectPosition.Interior)
				m_cursor = Cursors.SizeAll;    
		}

		/// <summary>
		/// Hit zones are tested in screen pixels so the grab tolerance stays the same at any zoom.
		/// </summary>
		private RectPosition HitPosition(Point metricMouse, CoordinatesTranslator translator)
		{
			if (SquareSelectionActive == false)
				return RectPosition.None;

			RectPosition result = RectPosition.None;
			Rect pxSelect = GetPixelRect(translator);
			Point pxMouse = translator.CoordinatesToPixels(metricMouse);

			// Corners are tested before edges, so near a corner the diagonal resize wins over a
			// single edge.
			if (Distance(pxMouse, pxSelect.TopLeft) < HitTestTolerance)
			{    // TopLeft corner
				result = RectPosition.TopLeft;
			}
			else if (Distance(pxMouse, pxSelect.BottomLeft) < HitTestTolerance)
			{    // BottomLeft corner
				result = RectPosition.BottomLeft;
			}
			else if (Distance(pxMouse, pxSelect.TopRight) < HitTestTolerance)
			{    // TopRight corner
				result = RectPosition.TopRight;
			}
			else if (Distance(pxMouse, pxSelect.BottomRight) < HitTestTolerance)
			{    // BottomRight corner
				result = RectPosition.BottomRight;
			}
			else if (Math.Abs(pxMouse.X - pxSelect.Left) < HitTestTolerance &&
					 pxMouse.Y > pxSelect.Top && pxMouse.Y < pxSelect.Bottom)
			{    // Left edge
				result = RectPosition.Left;
			}
			else if (Math.Abs(pxMouse.Y - pxSelect.Top) < HitTestTolerance &&
					 pxMouse.X < pxSelect.Right && pxMouse.X > pxSelect.Left)
			{    // Top edge
				result = RectPosition.Top;
			}
			else if (Math.Abs(pxMouse.X - pxSelect.Right) < HitTestTolerance &&
					 pxMouse.Y > pxSelect.Top && pxMouse.Y < pxSelect.Bottom)
			{    // Right edge
				result = RectPosition.Right;
			}
			else if (Math.Abs(pxMouse.Y - pxSelect.Bottom) < HitTestTolerance &&
					 pxMouse.X < pxSelect.Right && pxMouse.X > pxSelect.Left)
			{    // Bottom edge
				result = RectPosition.Bottom;
			}
			else if (pxSelect.Contains(pxMouse))
			{    // Interior 
				result = RectPosition.Interior;
			}
			return result;
		}

		/// <summary>
		/// m_metricMousePrev and m_selectMousePrev both start at the click point; one drives
		/// incremental deltas and the other is the fixed anchor of a new rectangle.
		/// </summary>
		public override void MouseLeftButtonDown(Point metricLoc, CoordinatesTranslator translator)
		{
			m_hitPosition = HitPosition(metricLoc, translator);
			m_metricMousePrev = metricLoc;	// This tool provides its own override to MouseMove, but does use this variable
			m_selectMousePrev = metricLoc;
			// Clicking outside any handle collapses the selection to a zero-size rectangle at the
			// click point, because the anchor equals the click location.
			if (m_hitPosition == RectPosition.None)
			{
				m_metricSelectMin.X = Math.Min(m_selectMousePrev.X, metricLoc.X);
				m_metricSelectMin.Y = Math.Min(m_selectMousePrev.Y, metricLoc.Y);
				m_metricSelectMax.X = Math.Max(m_selectMousePrev.X, metricLoc.X);
				m_metricSelectMax.Y = Math.Max(m_selectMousePrev.Y, metricLoc.Y);
				FireStartedNewSelection();
			}
		}

		/// <summary>
		/// A new rectangle is rebuilt from the anchor and the current point on each move and raises
		/// no events until button up. Edits of an existing rectangle raise events at once.
		/// </summary>
		public override void MouseMove(Point metricLoc, CoordinatesTranslator translator)
		{
			if (SquareSelectionActive == false)
				return;

			if (m_hitPosition == RectPosition.None)
			{
				m_metricSelectMin.X = Math.Min(m_selectMousePrev.X, metricLoc.X);
				m_metricSelectMin.Y = Math.Min(m_selectMousePrev.Y, metricLoc.Y);
				m_metricSelectMax.X = Math.Max(m_selectMousePrev.X, metricLoc.X);
				m_metricSelectMax.Y = Math.Max(m_selectMousePrev.Y, metricLoc.Y);
			}
			else
			{
				// The delta is measured from the previous move, not from the button-down point,
				// because m_metricMousePrev is updated at the end of each call.
				double xDelta = metricLoc.X - m_metricMousePrev.X;
				double yDelta = metricLoc.Y - m_metricMousePrev.Y;
				// The local names top and right hold the X bounds, and bottom and left hold the Y
				// bounds. Each edge branch below works on the pair its code reads.
				double top = m_metricSelectMin.X;
				double right = m_metricSelectMax.X;
				double bottom = m_metricSelectMin.Y;
				double left = m_metricSelectMax.Y;

				if ((m_hitPosition == RectPosition.TopLeft) ||
					(m_hitPosition == RectPosition.Top) ||
					(m_hitPosition == RectPosition.TopRight))
				{    // Top edge to adjust
					// While the bounds are ordered, the moved edge is clamped against its partner
					// so the rectangle can shrink to zero width but never invert. If they are
					// unordered, the edge snaps onto its partner.
					if (bottom <= left && top <= right)
					{
						left += yDelta;
						left = Math.Max(left, bottom);
					}
					else
					{
						left = bottom;
					}
				}
				if ((m_hitPosition == RectPosition.TopRight) ||
					(m_hitPosition == RectPosition.Right) ||
					(m_hitPosition == RectPosition.BottomRight))
				{    // Right edge to adjust
					if (bottom <= left && top <= right)
					{
						right += xDelta;
						right = Math.Max(right, top);
					}
					else
					{
						right = top;
					}
				}
				if ((m_hitPosition == RectPosition.BottomRight) ||
					(m_hitPosition == RectPosition.Bottom) ||
					(m_hitPosition == RectPosition.BottomLeft))
				{    // Bottom edge to adjust
					if (bottom <= left && top <= right)
					{
						bottom += yDelta;
						bottom = Math.Min(bottom, left);
					}
					else
					{
						bottom = left;
					}
				}
				if ((m_hitPosition == RectPosition.BottomLeft) ||
					(m_hitPosition == RectPosition.Left) ||
					(m_hitPosition == RectPosition.TopLeft))
				{    // Left edge to adjust
					if (bottom <= left && top <= right)
					{
						top += xDelta;
						top = Math.Min(top, right);
					}
					else
					{
						top = right;
					}
				}
				// Interior drags shift all four bounds by the same delta, so the size is kept and
				// no clamping to the grid range occurs.
				if (m_hitPosition == RectPosition.Interior)
				{
					left += yDelta;
					bottom += yDelta;
					right += xDelta;
					top += xDelta;
				}
				// Update shape limits
				bool changed = (m_metricSelectMin.X != top || m_metricSelectMax.X != right ||
						  m_metricSelectMin.Y != bottom || m_metricSelectMax.Y != left);
				// Written back even when unchanged; the flag computed just above decides only
				// whether events fire.
				m_metricSelectMin.X = top;
				m_metricSelectMax.X = right;
				m_metricSelectMin.Y = bottom;
				m_metricSelectMax.Y = left;

				// Grid indices are reported before the metric position; both use the bounds just
				// stored.
				if (changed)
				{
					FireSelectGridChanged();
					FirePosChanged();
				}
			}
			// Updated on both paths, so the first edit after drawing a new rectangle starts from a
			// current reference point.
			m_metricMousePrev = metricLoc;
			Invalidate();
		}

		/// <summary>
		/// Ends any edit and always reports the final grid selection, including a click that only
		/// made a one-cell selection.
		/// </summary>
		public override void MouseLeftButtonUp(Point metricLoc, CoordinatesTranslator translator)
		{
			m_hitPosition = RectPosition.None;
			FireSelectGridChanged();
		}
	}
}
