using System;
using System.Xml.Serialization;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Lorvovia 3D position in doubles used in .axd data files
	/// </summary>
	public class Position : ICloneable, IEquatable<Position>
	{
		/// <summary>
		/// Where is this Position measured in X axis
		/// </summary>
		public double X;

		/// <summary>
		/// Where is this Position measured in Y axis
		/// </summary>
		public double Y;

		/// <summary>
		/// Where is this Position measured in Z axis
		/// </summary>
		public double Z;

		// for XmlSerializer only
		public Position()
		{
		}

		/// <summary>
		/// Constructor that takes components
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="z"></param>
		public Position(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}
		
		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="obj"></param>
		public Position(Position obj)
		{
			// This throws NullReferenceException when obj is null.
			Copy(obj);
		}

		/// <summary>
		/// Copies object
		/// </summary>
		/// <param name="obj"></param>
		public void Copy(Position obj)
		{
			X = obj.X;
			Y = obj.Y;
			Z = obj.Z;
		}

		/// <summary>
		/// This returns a new instance, so later field changes do not reach the original.
		/// </summary>
		public object Clone()
		{
			return new Position(this);
		}

		/// <summary>
		/// Compares two objects for equality
		/// </summary>
		/// <param name="obj"></param>
		/// <returns>True if objects are considered the same</returns>
		public bool Equals(Position obj)
		{
			if (obj == null)
				return false;

			if (ReferenceEquals(this, obj))
				return true;
			
			// double.Equals treats NaN as equal to NaN, unlike ==, so a Position with NaN still
			// equals itself and works in hashed collections.
			return X.Equals(obj.X) &&
				Y.Equals(obj.Y) &&
				Z.Equals(obj.Z);
		}

		/// <summary>
		/// Evaluates member variables for hash
		/// </summary>
		public override int GetHashCode()
		{
			// FNV-style mixing over the same three fields that Equals compares, so equal positions
			// hash alike.
			unchecked       // Overflow is fine, just wrap
			{
				int hash = (int)2166136261;
				hash = (hash * 16777619) ^ X.GetHashCode();
				hash = (hash * 16777619) ^ Y.GetHashCode();
				hash = (hash * 16777619) ^ Z.GetHashCode();
				return hash;
			}
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as Position);
		}

		public override string ToString()
		{
			// Interpolation uses the current culture, so 1.5 may appear as "1,5" and blur into the
			// comma separators.
			return $"({X}, {Y}, {Z})";
		}
	}
}
