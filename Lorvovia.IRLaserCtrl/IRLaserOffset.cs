/*
 * Holds a beam offset for one wavenumber as X and Y in device units, plus micrometer-per-unit
 * scales and a beam shape factor. It offers micrometer views, copying, value equality and a hash
 * built from the same six fields.
 */
using System;
namespace Lorvovia.IRLaserCtrl
{
	public class IRLaserOffset : ICloneable, IEquatable<IRLaserOffset>
	{
		public IRLaserOffset()
		{
			Wavenumber = 0;
			X = 0;
			Y = 0;
		}

		public IRLaserOffset( IRLaserOffset obj )
		{
			// Copy reads every field of obj, so a null argument throws NullReferenceException.
			this.Copy(obj);
		}

		public IRLaserOffset( double wavenumber, double x, double y, double umPerUnitX, double umPerUnitY, double beamShapeFactor = 1.0 )
		{
			Wavenumber = wavenumber;
			X = x;
			Y = y;
			UmPerUnitX = umPerUnitX;
			UmPerUnitY = umPerUnitY;
			BeamShapeFactor = beamShapeFactor;
		}

		public double Wavenumber { get; set; }

		public double X { get; set; }

		//expresses X in micrometers, rounds to hundredths place
		public double XinUm
		{
			// Multiplies and then rounds to two decimals: X 3.004 with UmPerUnitX 2.5 gives 7.51.
			get { return Math.Round( X * (double)UmPerUnitX, 2 ); }
      // The setter stores the unrounded quotient, so a value read back can differ from the one
      // written; a zero scale makes X infinite, or NaN when the value is also zero.
      set { X = value / (double)UmPerUnitX; }
		}

		public double Y { get; set; }

		//expresses Y in micrometers, rounds to hundredths place
		public double YinUm
		{
			get { return Math.Round( Y * (double)UmPerUnitY, 2 ); }
			set { Y = value / (double)UmPerUnitY; }
		}

		public void Copy( IRLaserOffset obj )
		{
			this.Wavenumber = obj.Wavenumber;
			this.X = obj.X;
			this.Y = obj.Y;
			this.UmPerUnitX = obj.UmPerUnitX;
			this.UmPerUnitY = obj.UmPerUnitY;
			this.BeamShapeFactor = obj.BeamShapeFactor;
		}

		#region ICloneable Members
		public object Clone()
		{
			return new IRLaserOffset( this );
		}
		#endregion

		#region IEquatable<IRLaserOffset> Members
		public bool Equals( IRLaserOffset obj )
		{
			if( obj == null )
				return false;

			if( Object.ReferenceEquals( this, obj ) )
				return true;

			// double.Equals treats two NaN values as equal, unlike ==, so an offset that holds NaN
			// still equals its own clone.
			if( this.Wavenumber.Equals( obj.Wavenumber ) )
				if( this.X.Equals( obj.X ) )
					if( this.Y.Equals( obj.Y ) )
						if( this.UmPerUnitX.Equals( obj.UmPerUnitX ) )
							if( this.UmPerUnitY.Equals( obj.UmPerUnitY ) )
								if( this.BeamShapeFactor.Equals( obj.BeamShapeFactor ) )
									return true;

			return false;
		}

		#endregion

		#region Public Members
		/// <summary>
		/// These fields are public and mutable and feed GetHashCode, so changing one after the
		/// object is used as a hash key changes its hash.
		/// </summary>
		public double UmPerUnitX = 1.0;
		public double UmPerUnitY = 1.0;
		public double BeamShapeFactor = 1.0;
		public override String ToString()
		{
			// Formats the unrounded products with at most one decimal: wavenumber 1500, X 3,
			// UmPerUnitX 2.5 and Y 0 give "1500:   7.5 μm, 0 μm".
			return String.Format( "{0:0.#}:   ", Wavenumber )
			+ String.Format( "{0:0.#} μm, ", UmPerUnitX * X )
			+ String.Format( "{0:0.#} μm", UmPerUnitY * Y );
		}

		#endregion

		#region Object Overloadings
		public override bool Equals( Object obj )
		{
			return Equals( obj as IRLaserOffset );
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hash = ( int )2166136261;
				hash = ( hash * 16777619 ) ^ this.Wavenumber.GetHashCode();
				hash = ( hash * 16777619 ) ^ this.X.GetHashCode();
				hash = ( hash * 16777619 ) ^ this.Y.GetHashCode();
				hash = ( hash * 16777619 ) ^ this.UmPerUnitX.GetHashCode();
				hash = ( hash * 16777619 ) ^ this.UmPerUnitY.GetHashCode();
				return ( hash * 16777619 ) ^ this.BeamShapeFactor.GetHashCode();
			}
		}
		#endregion
	} // class IRLaserOffset

} // namespace Lorvovia.IRLaserCtrl
