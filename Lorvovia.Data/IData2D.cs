namespace Lorvovia.Data
{
    /// <summary>
    /// Data object that repesents a two dimensional data array
    /// </summary>
    public interface IData2D : IData
    {
        /// <remarks>
        /// Provides an indexer into a one dimensional data array who's value is retrieved
        /// as an integer.
        /// </remarks>
        [System.Runtime.CompilerServices.IndexerName("Int")]
        int this[int index] { get; set; }

        /// <remarks>
        /// Provides an indexer into a one dimensional data array who's value is retrieved
        /// as a double.
        /// </remarks>
        double get_Double(int index);
        /// <summary>
        /// The index is a single int over the stored array, not an x/y pair, and stays within
        /// Length. These are methods because the int indexer already uses the only indexer
        /// signature with one int parameter.
        /// </summary>
        void set_Double(int index, double value);

        /// <remarks>
        /// Provides an indexer into a one dimensional data array who's value is retrieved
        /// as a float.
        /// </remarks>
        float get_Float(int index);
        /// <summary>
        /// Float access to the same elements. MinX to MaxY below describe coordinate extent and are
        /// not tied to SizeX or SizeY.
        /// </summary>
        void set_Float(int index, float value);

        /// <summary>
        /// Minimum x-coordinate of *all the* data
        /// </summary>
        double MinX { get; set; }

        /// <summary>
        /// Maximum x-coordinate of *all the* data
        /// </summary>
        double MaxX { get; set; }

        /// <summary>
        /// Minimum y-coordinate of *all the* data
        /// </summary>
        double MinY { get; set; }

        /// <summary>
        /// Maximum y-coordinate of *all the* data
        /// </summary>
        double MaxY { get; set; }

        /// <summary>
        /// Number of data points stored in the x direction.  Does not neccessarily have to be the width of
        /// the data.
        /// </summary>
        int SizeX { get; }

        /// <summary>
        /// Number of data points stored in the y direction.  Does not neccessarily have to be the width of
        /// the data.
        /// </summary>
        int SizeY { get; }

        /// <summary>
        /// Length of the data array provided.
        /// </summary>
        int Length { get; }
    }
}
