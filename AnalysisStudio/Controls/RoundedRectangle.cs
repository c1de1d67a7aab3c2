using System.Drawing;
using System.Drawing.Drawing2D;

namespace AnalysisStudio.Controls
{
	/// <summary>
	/// RoundedRectangle class factory.  
	/// </summary>
	public abstract class RoundedRectangle
	{
		#region [Enumerations] 

		///<summary>
		/// RoundRectangle bitmask corner enumeration allows for
		/// quick selection of which corners to round.
		/// </summary>
		/// 
		public enum RectangleCorners
		{
            /// <summary>
            /// None
            /// </summary>
			None		= 0,
            /// <summary>
            /// Top Left
            /// </summary>
			TopLeft		= 1,
            /// <summary>
            /// Top Right
            /// </summary>
			TopRight	= 2,
            /// <summary>
            /// Bottom Left
            /// </summary>
			BottomLeft	= 4,
            /// <summary>
            /// Bottom Right
            /// </summary>
            BottomRight	= 8,
            /// <summary>
            /// All
            /// </summary>
			All			= TopLeft | TopRight | BottomLeft | BottomRight
        }

        #endregion
        #region [Methods] 

        /// <summary>
        /// Creates a rounded rectangle that's controled by its position, height
        /// width and radius along with a bitmask.
        /// </summary>
        /// <param name="x">X coordinate of the rectangle.</param>
        /// <param name="y">Y coordinate of the rectangle.</param>
        /// <param name="width">Width of the rectangle.</param>
        /// <param name="height">Height of the rectangle.</param>
        /// <param name="radius">Corner radius of the rectangle.</param>
        /// <param name="corners">What corners are to be rounded.</param>
        /// <returns>Returns a rectangle.</returns>
        /// <remarks>Method overloads exist to work with ints, floats, Rectangles and RectangleF sources.</remarks>
        public static GraphicsPath Create(int x, int y, int width, int height, int radius, RectangleCorners corners)
		{
			// xw and yh are the right and bottom edges. Names ending in r mark where a corner of
			// the given radius meets an edge. With x=10, y=20, width=100, height=50, radius=5:
			// xw=110, yh=70, xr=15, yr=25, xwr=105, yhr=65.
			int xw = x + width;
			int yh = y + height;
			int xwr = xw - radius;
			int yhr = yh - radius;
			int xr = x + radius;
			int yr = y + radius;
			// Each arc is drawn inside a square of side 2*radius. xwr2 and yhr2 set that square
			// against the right and bottom edges; in the example r2=10, xwr2=100, yhr2=60. Nothing
			// checks that 2*radius fits in width and height.
			int r2 = radius * 2;
			int xwr2 = xw - r2;
			int yhr2 = yh - r2;

			// The caller owns the returned GraphicsPath and should dispose it.
			GraphicsPath p = new GraphicsPath();
			p.StartFigure();

			//Top Left Corner
			if ((RectangleCorners.TopLeft & corners) == RectangleCorners.TopLeft)
			{
				// The outline runs clockwise from (x, yr). GDI+ measures arc angles clockwise from
				// the positive x axis, so a sweep from 180 to 270 degrees ends at (xr, y).
				p.AddArc(x, y, r2, r2, 180, 90);
			}
			else
			{
				// A square corner passes through the same start and end points as the arc would,
				// so the edge lines join whichever branch is taken.
				p.AddLine(x, yr, x, y);
				p.AddLine(x, y, xr, y);
			}

			// This top edge has zero length when width equals 2*radius.
			p.AddLine(xr, y, xwr, y);
			//Top Right Corner
			if ((RectangleCorners.TopRight & corners) == RectangleCorners.TopRight)
			{
				// Sweeps from 270 to 360 degrees and ends at (xw, yr), ready for the right edge.
				p.AddArc(xwr2, y, r2, r2, 270, 90);
			}
			else
			{
				p.AddLine(xwr, y, xw, y);
				p.AddLine(xw, y, xw, yr);
			}
			p.AddLine(xw, yr, xw, yhr);

			//Bottom Right Corner
			if ((RectangleCorners.BottomRight & corners) == RectangleCorners.BottomRight)
			{
				// Sweeps from 0 to 90 degrees and ends at (xwr, yh).
				p.AddArc(xwr2, yhr2, r2, r2, 0, 90);
			}
			else
			{
				p.AddLine(xw, yhr, xw, yh);
				p.AddLine(xw, yh, xwr, yh);
			}

			p.AddLine(xwr, yh, xr, yh);
			//Bottom Left Corner
			if ((RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft)
			{
				// Sweeps from 90 to 180 degrees and ends at (x, yhr).
				p.AddArc(x, yhr2, r2, r2, 90, 90);
			}
			else
			{
				p.AddLine(xr, yh, x, yh);
				p.AddLine(x, yh, x, yhr);
			}
			// The left edge runs back up to the starting point (x, yr).
			p.AddLine(x, yhr, x, yr);
			// Closing the figure joins the last point to the first, so fill and stroke treat the
			// outline as one closed shape.
			p.CloseFigure();
			return p;
		}

		/// <summary>
		/// Creates a rounded rectangle that's controled by its position, height
		/// width and radius along with a bitmask.
		/// </summary>
		/// <param name="x">X coordinate of the rectangle.</param>
		/// <param name="y">Y coordinate of the rectangle.</param>
		/// <param name="width">Width of the rectangle.</param>
		/// <param name="height">Height of the rectangle.</param>
		/// <param name="radius">Corner radius of the rectangle.</param>
		/// <param name="corners">What corners are to be rounded.</param>
		/// <returns>Returns a rectangle.</returns>
		/// <remarks>Method overloads exist to work with ints, floats, Rectangles and RectangleF sources.</remarks>
        public static GraphicsPath Create(float x, float y, float width, float height, float radius, RectangleCorners corners)
		{
			// Builds the same path as the int overload, but in float, so fractional positions and
			// radii are kept.
			float xw = x + width;
			float yh = y + height;
			float xwr = xw - radius;
			float yhr = yh - radius;
			float xr = x + radius;
			float yr = y + radius;
			float r2 = radius * 2;
			float xwr2 = xw - r2;
			float yhr2 = yh - r2;

			GraphicsPath p = new GraphicsPath();
			p.StartFigure();
			 
			//Top Left Corner
			if ( (RectangleCorners.TopLeft & corners)  == RectangleCorners.TopLeft )
			{
				p.AddArc(x, y, r2, r2, 180, 90);
			}
			else
			{
				p.AddLine(x, yr, x, y);
				p.AddLine(x, y, xr, y);
			}

			p.AddLine(xr, y, xwr, y);
			//Top Right Corner
			if ( (RectangleCorners.TopRight & corners) == RectangleCorners.TopRight )
			{
				p.AddArc(xwr2, y, r2, r2, 270, 90);
			}
			else
			{
				p.AddLine(xwr, y, xw, y);
				p.AddLine(xw, y, xw, yr);
			}
			p.AddLine(xw, yr, xw, yhr);

			//Bottom Right Corner
			if ( (RectangleCorners.BottomRight & corners)  == RectangleCorners.BottomRight )
			{
				p.AddArc(xwr2, yhr2, r2, r2, 0, 90);
			}
			else
			{
				p.AddLine(xw, yhr, xw, yh);
				p.AddLine(xw, yh, xwr, yh);
			}

			p.AddLine(xwr, yh, xr, yh);
			//Bottom Left Corner
			if ((RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft)
			{
				p.AddArc(x, yhr2, r2, r2, 90, 90);
			}
			else
			{
				p.AddLine(xr, yh, x, yh);
				p.AddLine(x, yh, x, yhr);
			}
			p.AddLine(x, yhr, x, yr);
			p.CloseFigure();
			return p;
		}

		#endregion
		#region [Method overloads] 

		/// <summary>
		/// Creates a rounded rectangle that's controlled by its outside dimensions, radius and
		/// corners rounded along with a bitmask.
		/// </summary>
		/// <param name="rect">Bounding retangle of the rounded rectangle.</param>
		/// <param name="radius">Corner radius.</param>
		/// <param name="c">What corners are to be rounded.</param>
		/// <returns>A Rectangle.</returns>
		public static GraphicsPath Create(Rectangle rect, int radius, RectangleCorners c)
		{
			return Create(rect.X, rect.Y, rect.Width, rect.Height, radius, c);
		}

		/// <summary>
		/// Creates a rounded rectangle that's controled by its outside dimensions and
		/// radius; all corners are rounded.
		/// </summary>
		/// <param name="x">X coordinate of the rectangle.</param>
		/// <param name="y">Y coordinate of the rectangle.</param>
		/// <param name="width">Width of the rectangle.</param>
		/// <param name="height">Height of the rectangle.</param>
		/// <param name="radius">Corner radius.</param>
		/// <returns>A rectangle</returns>
		public static GraphicsPath Create(int x, int y, int width, int height, int radius)
		{
			return Create(x, y, width, height, radius, RoundedRectangle.RectangleCorners.All);
		}

		/// <summary>
		/// Creates a rounded rectangle that's controled by its outside dimensions and
		/// radius; all corners are rounded.
		/// </summary>
		/// <param name="x">X coordinate of the rectangle.</param>
		/// <param name="y">Y coordinate of the rectangle.</param>
		/// <param name="width">Width of the rectangle.</param>
		/// <param name="height">Height of the rectangle.</param>
		/// <param name="radius">Corner radius.</param>
		/// <returns>Returns a rectangle </returns>
        public static GraphicsPath Create(float x, float y, float width, float height, float radius)
		{
			return Create(x, y, width, height, radius, RoundedRectangle.RectangleCorners.All);
		}

		/// <summary>
		/// Creates a rounded rectangle that's controled by its outside dimensions,
		/// has all corners rounded with the given radius.
		/// </summary>
		/// <param name="rectF">Bounding retangle of the rounded rectangle.</param>
		/// <param name="radius">Corner radius.</param>
		/// <returns>A rectangle.</returns>
		public static GraphicsPath Create(RectangleF rectF, float radius)
		{
			return Create(rectF.X, rectF.Y, rectF.Width, rectF.Height, radius);
		}

		/// <summary>
		/// Creates a rounded rectangle that's controled by its outside dimensions,
		/// has all corners rounded with the given radius.
		/// </summary>
		/// <param name="rect">Bounding retangle of the rounded rectangle.</param>
		/// <param name="radius">Corner radius</param>
		/// <returns>A rectangle</returns>
		public static GraphicsPath Create(Rectangle rect, int radius)
		{
			return Create(rect.X, rect.Y, rect.Width, rect.Height, radius);
		}

		/// <summary>
		/// Creates a rounded rectangle that's controlled by its outside
		/// dimensions and has a default corner radius of 5.
		/// </summary>
		/// <param name="x">X coordinate of the rectangle.</param>
		/// <param name="y">Y coordinate of the rectangle.</param>
		/// <param name="width">Width of the rectangle.</param>
		/// <param name="height">Height of the rectangle.</param>
		/// <returns>A rectangle</returns>
		public static GraphicsPath Create(int x, int y, int width, int height)
		{
			// With the default radius of 5, width and height must each be at least 10 for the
			// edges to run in order.
			return Create(x, y, width, height, 5);
		}

		/// <summary>
		/// Creates a rounded rectangle that's controlled by its outside
		/// dimensions and has a default corner radius of 5.
		/// </summary>
		/// <param name="x">X coordinate of the rectangle.</param>
		/// <param name="y">Y coordinate of the rectangle.</param>
		/// <param name="width">Width of the rectangle.</param>
		/// <param name="height">Height of the rectangle.</param>
		/// <returns>A rectangle.</returns>
		public static GraphicsPath Create(float x, float y, float width, float height)
		{
			return Create(x, y, width, height, 5f);
		}

		/// <summary>
		/// Creates a rounded rectangle that's controlled by its outside
		/// dimensions and rounds all corners with a default radius of 5.
		/// </summary>
		/// <param name="rect">Bounding retangle of the rounded rectangle.</param>
		/// <returns>A rectangle</returns>
		public static GraphicsPath Create(Rectangle rect)
		{
			return Create(rect.X, rect.Y, rect.Width, rect.Height);
		}

        #endregion
    }
}
