using System.Collections.Generic;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Base class for all AXD data collections
	/// </summary>
	/// <typeparam name="T">Class of items held by collection</typeparam>
	public class AXDCollection<T> : List<T>
	{
		/// <summary>
		/// Default constructor, mimicks List constructor
		/// </summary>
		public AXDCollection()
		{
		}
		/// <summary>
		/// Constructor to copy IEnumerable
		/// </summary>
		/// <param name="input">Source data to copy</param>
		public AXDCollection(IEnumerable<T> input) : base(input)
		{
		}
		/// <summary>
		/// Constructor to set initial size, mimicks List constructor
		/// </summary>
		/// <param name="size">Initial capacity of list</param>
		public AXDCollection(int size) : base(size)
		{
		}
	}
}
