/*
 * An abstract factory that creates every kind of plot object without naming a concrete type. A
 * platform-specific subclass supplies the actual objects by implementing the Create methods.
 * Several create methods come in pairs: one with no or fewer arguments, and one that also takes
 * position, size, colour or orientation.
 */
using System.Drawing;

namespace Lorvovia.Plot
{
    // Pattern to create PlotObjects for display...
    public abstract class PlotFactory
    {
        // As objects are added, add create functions here
        // and in derived classes...
        public abstract PlotObjectAxis CreateAxis();
        public abstract PlotObjectBitmapTile CreateBitmapTile();
        public abstract PlotObjectBitmapTile CreateBitmapTile(float width, float height, Bitmap bmp);
        public abstract PlotObjectBox CreateBox();
        public abstract PlotObjectColorBar CreateColorBar();
        public abstract PlotObjectGrid CreateGrid(float x, float y, float z, float width, float height, int cols, int rows);
        public abstract PlotObjectHeightMap CreateHeightMap(
            int columns, int rows,
            float umPerPtX, float umPerPtY,
            float umPositionX, float umPositionY);
        public abstract PlotObjectHeightMap CreateHeightMap(
            int columns, int rows,
            float umPerPtX, float umPerPtY,
            float umPositionX, float umPositionY,
            float yaw, float pitch, float roll);
        public abstract PlotObjectLine CreateLine();
        /// <summary>
        /// The type defaults to REGULAR. A default on a method parameter is taken from the type the
        /// call is made through, so an override declaring a different default only applies when
        /// called through the derived type.
        /// </summary>
        public abstract PlotObjectLine CreateLine(PlotVertex pt1, PlotVertex pt2, Color color, PlotObjectLine.LineType type = PlotObjectLine.LineType.REGULAR);
        public abstract PlotObjectRuler CreateRuler();
        public abstract PlotObjectTarget CreateTarget(float x, float y, float z, float width, float height);
        public abstract PlotObjectTarget CreateTarget(float x, float y, float z, float width, float height, Color color);
        public abstract PlotObjectTargetList CreateTargetList(float width, float height);

        /// <summary>
        /// The protected constructor means only subclasses can create instances.
        /// </summary>
        protected PlotFactory() { }
    }
}
