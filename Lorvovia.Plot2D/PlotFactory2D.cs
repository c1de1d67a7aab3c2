/*
 * Builds the 2D implementation of each plot object for code that works through the abstract
 * PlotFactory, so callers never name a 2D class. Each method only passes its arguments to the
 * matching 2D constructor and returns the new object.
 */
using System.Drawing;
using Lorvovia.Plot;

namespace Lorvovia.Plot2D
{
    public class PlotFactory2D : PlotFactory
    {
        /// <summary>
        /// Returns the same axis type that PlotColorBar2D builds for its own axis.
        /// </summary>
        public override PlotObjectAxis CreateAxis()
        {
            return new PlotObjectAxis2D();
        }

        public override PlotObjectBitmapTile CreateBitmapTile()
        {
            return new PlotObjectBitmapTile2D();
        }

        /// <summary>
        /// Passes width, height and the bitmap to the 2D tile constructor unchanged.
        /// </summary>
        public override PlotObjectBitmapTile CreateBitmapTile(float width, float height, Bitmap bmp)
        {
            return new PlotObjectBitmapTile2D(width, height, bmp);
        }

        public override PlotObjectBox CreateBox()
        {
            return new PlotObjectBox2D();
        }

        public override PlotObjectColorBar CreateColorBar()
        {
            return new PlotObjectColorBar2D();
        }

        /// <summary>
        /// Position, size and the column and row counts go to the grid constructor in the same
        /// order.
        /// </summary>
        public override PlotObjectGrid CreateGrid(float x, float y, float z, float width, float height, int cols, int rows)
        {
            return new PlotObjectGrid2D(x, y, z, width, height, cols, rows);
        }


        public override PlotObjectHeightMap CreateHeightMap(int columns, int rows, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY)
        {
            return new PlotObjectHeightMap2D(columns, rows, umPerPtX, umPerPtY, umPositionX, umPositionY);
        }

        /// <summary>
        /// The extra yaw, pitch and roll select the 2D heightmap constructor that also takes them.
        /// </summary>
        public override PlotObjectHeightMap CreateHeightMap(int columns, int rows, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY, float yaw, float pitch, float roll)
        {
            return new PlotObjectHeightMap2D(columns, rows, umPerPtX, umPerPtY, umPositionX, umPositionY, yaw, pitch, roll);
        }

        /// <summary>
        /// Not an override: the interpolated heightmap is reachable only through a PlotFactory2D
        /// reference. It adds interpColumns and interpRows to the heightmap arguments.
        /// </summary>
        public PlotObjectHeightMap2DInterpolated CreateHeightMapInterpolated(int columns, int rows, int interpColumns, int interpRows, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY)
        {
            return new PlotObjectHeightMap2DInterpolated(columns, rows, interpColumns, interpRows, umPerPtX, umPerPtY, umPositionX, umPositionY);
        }

        public PlotObjectHeightMap2DInterpolated CreateHeightMapInterpolated(int columns, int rows, int interpColumns, int interpRows, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY, float yaw, float pitch, float roll)
        {
            return new PlotObjectHeightMap2DInterpolated(columns, rows, interpColumns, interpRows, umPerPtX, umPerPtY, umPositionX, umPositionY, yaw, pitch, roll);
        }

        public override PlotObjectLine CreateLine()
        {
            return new PlotObjectLine2D();
        }

        /// <summary>
        /// Default parameter values are taken from the method the caller's compile-time type names,
        /// so this Normal default applies only when calling through PlotFactory2D.
        /// </summary>
        public override PlotObjectLine CreateLine(PlotVertex pt1, PlotVertex pt2, Color color, PlotObjectLine.LineType type = PlotObjectLine.LineType.Normal)
        {
            return new PlotObjectLine2D(pt1, pt2, color, type);
        }

        public override PlotObjectRuler CreateRuler()
        {
            return new PlotObjectRuler2D();
        }

        public override PlotObjectTarget CreateTarget(float x, float y, float z, float width, float height)
        {
            return new PlotObjectTarget2D(x, y, z, width, height);
        }

        /// <summary>
        /// Same as the five-argument form but passes the target's colour.
        /// </summary>
        public override PlotObjectTarget CreateTarget(float x, float y, float z, float width, float height, Color color)
        {
            return new PlotObjectTarget2D(x, y, z, width, height, color);
        }

        /// <summary>
        /// Builds an empty target list of the given width and height.
        /// </summary>
        public override PlotObjectTargetList CreateTargetList(float width, float height)
        {
            return new PlotObjectTargetList2D(width, height);
        }
    }
}
