namespace Lorvovia.Data
{
    using System;

    /// <summary>
    /// Common base of IData1D and IData2D. Element access and Length are declared only in the
    /// derived interfaces, so code holding a plain IData reaches the elements through GetData,
    /// whose type argument must match the stored array's element type. Duplicate must return a deep
    /// copy, so changing the copy leaves this object untouched.
    /// </summary>
    public interface IData
    {
        /// <summary>
        /// Deeply copys the data from one otject to a new object if possible.
        /// </summary>
        /// <returns>IData object copied from the current object</returns>
        IData Duplicate();

        /// <summary>
        /// Label of the data that can be outputted to the user
        /// </summary>
        /// <remarks>
        /// The label should at least provide the units and should try to indicate what the
        /// data is.  For example, if a piezo z-axis data array has voltage units and
        /// represents the height of the surface, the label could be "Height (V)".
        /// </remarks>
        string Label { get; set; }

        /// <summary>
        /// Returns the data if it is being stored in an Array
        /// </summary>
        /// <typeparam name="T2">Specific type for the array to be cast to</typeparam>
        /// <returns>Array of data elements</returns>
        /// <remarks>
        /// PRECONDITION: T2's type must match the underlying Array's data type
        /// If T2's type does not match the underlying type or the data is being
        /// stored in something other than an Array, then an exception will be thrown
        /// since compiler does not allow return null with value type T2.
        /// </remarks>
        T2[] GetData<T2>();
    }

    /// <summary>
    /// Data object that repesents a one dimensional data array
    /// </summary>
    public interface IData1D : IData
    {
        /// <remarks>
        /// Provides an indexer into a one dimensional data array who's value is retrieved
        /// as a double.
        /// </remarks>
        double get_Double(int index);
        /// <summary>
        /// A method pair is used instead of a second indexer because C# cannot overload indexers by
        /// return type alone, and the int-valued indexer already takes a single int.
        /// IndexerName("Int") makes that indexer's accessors get_Int and set_Int, so these names
        /// follow the same pattern for the double and float views of the same elements.
        /// </summary>
        void set_Double(int index, double value);

        /// <remarks>
        /// Provides an indexer into a one dimensional data array who's value is retrieved
        /// as an integer.
        /// </remarks>
        [System.Runtime.CompilerServices.IndexerName("Int")]
        int this[int index] { get; set; }

        /// <remarks>
        /// Provides an indexer into a one dimensional data array who's value is retrieved
        /// as a float.
        /// </remarks>
        float get_Float(int index);

        /// <summary>
        /// Sets the floating-point value at the specified index in the one-dimensional array.
        /// </summary>
        /// <param name="index">The index of the element to set.</param>
        /// <param name="value">The floating-point value to set at the specified index.</param>
        /// <remarks>
        /// Provides a means to set the element at the specified index to the given floating-point value.
        /// </remarks>
        void set_Float(int index, float value);

        /// <summary>
        /// Gets the data point resolution.
        /// </summary>
        double Resolution { get; set; }

        /// <summary>
        /// Lower (and final) bound of the data range.  The bound is not strickly enforced
        /// and is labeled as a bound of convenience.
        /// </summary>
        double LowerBound { get; set; }

        /// <summary>
        /// Length of the data array provided.
        /// </summary>
        int Length { get; }
    }
}
