/*
 * Stores a two-dimensional scan as rows that each hold a trace half and a retrace half, plus an
 * optional second interleaved pass, and hands out single rows or whole images with an offset, line
 * or plane trend removed. Callers size the store with SetPixelSize or SetDataSize, then feed rows
 * with PushLine, which scales the raw values and marks the row valid. Rows are read back through
 * HasLine, GetLine, GetLineD, GetLineFitImage and GetCaptureFitImage, which skip rows whose valid
 * flag is unset and reverse the trace half so both halves run in the same x direction. GetLine and
 * GetLineFitImage reuse and return the private line and image buffers, so each call overwrites the
 * array an earlier call returned. The static Subtract helpers do the least-squares fitting in
 * place.
 */
using System;

namespace AnalysisStudio.AFM
{
	/// <summary>
	/// Starts with every array empty, so PixelWidth and PixelHeight are zero and every row read
	/// returns an empty array until SetPixelSize and PushLine have run.
	/// </summary>
	public class AFMImageData : ICloneable 
	{
		public AFMImageData()
		{}

		public AFMImageData( AFMImageData src )
		{ Copy( src ); }

		/// <summary>
		/// Each stored row holds the trace samples followed by the retrace samples, so the pixel
		/// width is half the first dimension; e.g. a 512 x h array gives 256.
		/// </summary>
		public int PixelWidth
		{ get { return primaryData.GetLength( 0 ) / 2; } }

		public int PixelHeight
		{ get { return primaryData.GetLength( 1 ); } }

		public double PhysicalWidth { get; private set; }

		public double PhysicalHeight { get; private set; }
		public string PhysicalUnits { get; private set; }

		/// <summary>
		/// Array.Clone copies the numbers of these value-type arrays, so later writes to either
		/// instance do not show in the other; only the units string reference is shared.
		/// </summary>
		public void Copy( AFMImageData src )
		{
			line = src.line.Clone() as float[];
			image = src.image.Clone() as float[];
			primaryValid = src.primaryValid.Clone() as bool[];
			primaryData = src.primaryData.Clone() as float[,];
			interleavedValid = src.interleavedValid.Clone() as bool[];
			interleavedData = src.interleavedData.Clone() as float[,];

			PhysicalWidth = src.PhysicalWidth;
			PhysicalHeight = src.PhysicalHeight;
			PhysicalUnits = src.PhysicalUnits;
		}

		/// <summary>
		/// Only drops the row flags and zeroes the image buffer; primaryData and interleavedData
		/// keep their values, but every read checks the flags first, so old rows are no longer
		/// returned.
		/// </summary>
		public void ClearData()
		{
			Array.Clear( primaryValid, 0, primaryValid.Length );
			Array.Clear( interleavedValid, 0, interleavedValid.Length );
			Array.Clear( image, 0, image.Length );
		}

		/// <summary>
		/// Either step may call ClearData, so changing any size or unit invalidates all loaded
		/// rows.
		/// </summary>
		public void SetDataSize( int pixelWidth, int pixelHeight, double physicalWidth, double physicalHeight, string physicalUnits )
		{
			SetPixelSize( pixelWidth, pixelHeight );
			SetDataSize( physicalWidth, physicalHeight, physicalUnits );
		}

		/// <summary>
		/// Any change to extent or units marks every row invalid; passing the current values keeps
		/// the loaded rows.
		/// </summary>
		public void SetDataSize( double physicalWidth, double physicalHeight, string physicalUnits )
		{
			bool clear = false;
			if( this.PhysicalWidth != physicalWidth )
			{
				this.PhysicalWidth = physicalWidth;
				clear = true;
			}

			if( this.PhysicalHeight != physicalHeight )
			{
				this.PhysicalHeight = physicalHeight;
				clear = true;
			}

			if( this.PhysicalUnits != physicalUnits )
			{
				this.PhysicalUnits = physicalUnits;
				clear = true;
			}

			if( clear )
			{
				ClearData();
			}
		}

		/// <summary>
		/// Allocates primaryData as [2 * pixelWidth, pixelHeight] to hold trace and retrace side by
		/// side, e.g. 256 x 128 pixels gives a 512 x 128 array. interleavedData is not sized here;
		/// PushLine reshapes it when its shape differs from primaryData.
		/// </summary>
		public void SetPixelSize( int pixelWidth, int pixelHeight )
		{
			bool clear = false;

			if( line.Length != pixelWidth )
			{
				line = new float[pixelWidth];
				clear = true;
			}

			if( primaryValid.Length != pixelHeight )
			{
				this.primaryValid = new bool[pixelHeight];
				this.interleavedValid = new bool[pixelHeight];
				clear = true;
			}

			// The explicit size comparison is needed because GetLine also resizes the line buffer,
			// so line.Length can already match the new width while primaryData still has the old
			// shape.
			if( clear || pixelWidth != PixelWidth || pixelHeight != PixelHeight )
			{
				primaryData = new float[2 * pixelWidth, pixelHeight];
				ClearData();
			}
		}

		/// <summary>
		/// data holds one row's trace then retrace samples, followed, when interleaved is true, by
		/// a block of equal length for the interleaved pass. Each value is stored as zScale * raw +
		/// zOffset. Example: with PixelWidth 256 and a 1024-value interleaved row, w is 512;
		/// data[0..511] go to primaryData and data[512..1023] to interleavedData. lineNum must lie
		/// in 0..PixelHeight-1 or the array access throws.
		/// </summary>
		public void PushLine( float[] data, int lineNum, bool interleaved, float zScale, float zOffset )
		{
			int w = data.Length / (interleaved ? 2 : 1);
			// A shorter row fills only its first w columns and the rest keep their previous
			// values; a longer row is cut to the stored width, while the interleaved block still
			// starts at data[w].
			int pushWidth = Math.Min( w, primaryData.GetLength( 0 ) );

			for( int i = 0; i < pushWidth; i++ )
			{
				primaryData[i, lineNum] = zScale * data[i] + zOffset;
			}

			if( interleaved )
			{
				int dataWidth = primaryData.GetLength( 0 );
				int dataHeigth = primaryData.GetLength( 1 );

				// Reshaping the interleaved store also resets every interleaved flag, because rows
				// pushed under the old shape no longer fit it.
				if( interleavedData.GetLength( 0 ) != dataWidth || interleavedData.GetLength( 1 ) != dataHeigth )
				{
					this.interleavedValid = new bool[primaryValid.Length];
					Array.Clear( interleavedValid, 0, interleavedValid.Length );
					this.interleavedData = new float[dataWidth, dataHeigth];
				}

				for( int i = 0; i < pushWidth; i++ )
				{
					interleavedData[i, lineNum] = zScale * data[w + i] + zOffset;
				}
			}

			primaryValid[lineNum] = true;
			// A non-interleaved push clears this row's interleaved flag, so interleaved and
			// difference reads of the row give zeros afterwards.
			interleavedValid[lineNum] = interleaved;
		}

		/// <summary>
		/// Difference directions need both passes of the row. lineNum is not range-checked, so an
		/// index outside the flag arrays throws IndexOutOfRangeException.
		/// </summary>
		public bool HasLine( int lineNum, Lorvovia.Data.ScanLineDir direction )
		{
			switch( direction )
			{
				case Lorvovia.Data.ScanLineDir.PrimaryTrace:
				case Lorvovia.Data.ScanLineDir.PrimaryRetrace:
					return primaryValid[lineNum];
				case Lorvovia.Data.ScanLineDir.InterleaveTrace:
				case Lorvovia.Data.ScanLineDir.InterleaveRetrace:
					return interleavedValid[lineNum];
				case Lorvovia.Data.ScanLineDir.DifferenceTrace:
				case Lorvovia.Data.ScanLineDir.DifferenceRetrace:
					return primaryValid[lineNum] && interleavedValid[lineNum];
			}

			return false;
		}

		/// <summary>
		/// Double-precision counterpart of GetLine that allocates a new array per call instead of
		/// using the shared line buffer, so its result survives later calls. A row at or past
		/// PixelHeight, or not yet pushed, yields an empty array.
		/// </summary>
		public double[] GetLineD( int lineNum, Lorvovia.Data.ScanLineDir direction, Lorvovia.Data.LineFitType fitType )
		{
			int w = PixelWidth;

			double[] output = new double[w];

			if( lineNum >= PixelHeight || !primaryValid[lineNum] )
			{
				return new double[0];
			}

			switch( direction )
			{
				// Trace samples are read backwards from the end of the first half, so index i of a
				// trace and of a retrace refer to the same x position.
				case Lorvovia.Data.ScanLineDir.PrimaryTrace:
					{
						for( int i = 0; i < w; i++ )
						{
							output[i] = primaryData[w - i - 1, lineNum];
						}
						break;
					}
				case Lorvovia.Data.ScanLineDir.PrimaryRetrace:
					{
						for( int i = 0; i < w; i++ )
						{
							output[i] = primaryData[w + i, lineNum];
						}
						break;
					}
				case Lorvovia.Data.ScanLineDir.InterleaveTrace:
					{
						if( interleavedValid[lineNum] )
						{
							for( int i = 0; i < w; i++ )
							{
								output[i] = interleavedData[w - i - 1, lineNum];
							}
						}
						else		// no interleave data, so zero the result.
						{
							for( int i = 0; i < w; i++ )
							{
								output[i] = 0;
							}
						}
						break;
					}
				case Lorvovia.Data.ScanLineDir.InterleaveRetrace:
					{
						if( interleavedValid[lineNum] )
						{
							for( int i = 0; i < w; i++ )
							{
								output[i] = interleavedData[w + i, lineNum];
							}
						}
						else		// no interleave data, so zero the result.
						{
							for( int i = 0; i < w; i++ )
							{
								output[i] = 0;
							}
						}
						break;
					}
				case Lorvovia.Data.ScanLineDir.DifferenceTrace:
					{
						if( primaryValid[lineNum] && interleavedValid[lineNum] )
						{
							for( int i = 0; i < w; i++ )
							{
								output[i] = primaryData[w - i - 1, lineNum] - interleavedData[w - i - 1, lineNum];
							}
						}
						else		// no data, so zero the result.
						{
							for( int i = 0; i < w; i++ )
							{
								output[i] = 0;
							}
						}
						break;
					}
				case Lorvovia.Data.ScanLineDir.DifferenceRetrace:
					{
						if( primaryValid[lineNum] && interleavedValid[lineNum] )
						{
							for( int i = 0; i < w; i++ )
							{
								output[i] = primaryData[w + i, lineNum] - interleavedData[w + i, lineNum];
							}
						}
						else		// no data, so zero the result.
						{
							for( int i = 0; i < w; i++ )
							{
								output[i] = 0;
							}
						}
						break;
					}
				default:
					return new double[0];
			}

			// LineCombined fits one straight line to the trace and retrace of the same row
			// together and subtracts it from the requested half only; the other half is read from
			// the 2D store, or for difference directions fetched with no fit.
			if( fitType == Lorvovia.Data.LineFitType.LineCombined )
			{
				switch( direction )
				{
					case Lorvovia.Data.ScanLineDir.PrimaryTrace:
						{
							SubtractCombinedLineFit( output, primaryData, lineNum, 1 );
							break;
						}
					case Lorvovia.Data.ScanLineDir.PrimaryRetrace:
						{
							SubtractCombinedLineFit( output, primaryData, lineNum, 2 );
							break;
						}
					case Lorvovia.Data.ScanLineDir.InterleaveTrace:
						{
							if( interleavedValid[lineNum] )
								SubtractCombinedLineFit( output, interleavedData, lineNum, 1 );
							break;
						}
					case Lorvovia.Data.ScanLineDir.InterleaveRetrace:
						{
							if( interleavedValid[lineNum] )
								SubtractCombinedLineFit( output, interleavedData, lineNum, 2 );
							break;
						}
					case Lorvovia.Data.ScanLineDir.DifferenceTrace:
						{
							// The recursive call asks for LineFitType.None, so it only fills the
							// other half and cannot recurse again.
							double[] retrace = GetLineD( lineNum, Lorvovia.Data.ScanLineDir.DifferenceRetrace, Lorvovia.Data.LineFitType.None );
							SubtractBestFitLineCombined( output, retrace, true, false );
							break;
						}
					case Lorvovia.Data.ScanLineDir.DifferenceRetrace:
						{
							double[] trace = GetLineD( lineNum, Lorvovia.Data.ScanLineDir.DifferenceTrace, Lorvovia.Data.LineFitType.None );
							SubtractBestFitLineCombined( output, trace, true, false );
							break;
						}
					default:
						throw new ArgumentException();
				}
			}
			else
			{
				// SubtractLineFit handles Offset and Line; None, and any other value, leave the
				// samples unchanged.
				SubtractLineFit( output, fitType );
			}

			return output;
		}

		/// <summary>
		/// Fills and returns the private line buffer, so the returned array is overwritten by the
		/// next GetLine call on this instance, including the per-row calls GetLineFitImage makes.
		/// Callers that keep a row must copy it.
		/// </summary>
		public float[] GetLine( int lineNum, Lorvovia.Data.ScanLineDir direction, Lorvovia.Data.LineFitType fitType )
		{
			int w = PixelWidth;
			if( line.Length != w )
			{
				line = new float[w];
			}

			if( lineNum >= PixelHeight || !primaryValid[lineNum] )
			{
				return new float[0];
			}

			switch( direction )
			{
				case Lorvovia.Data.ScanLineDir.PrimaryTrace:
					{
						for( int i = 0; i < w; i++ )
						{
							line[i] = primaryData[w - i - 1, lineNum];
						}
						break;
					}
				case Lorvovia.Data.ScanLineDir.PrimaryRetrace:
					{
						for( int i = 0; i < w; i++ )
						{
							line[i] = primaryData[w + i, lineNum];
						}
						break;
					}
				case Lorvovia.Data.ScanLineDir.InterleaveTrace:
					{
						if( interleavedValid[lineNum] )
						{
							for( int i = 0; i < w; i++ )
							{
								line[i] = interleavedData[w - i - 1, lineNum];
							}
						}
						else		// no interleave data, so zero the result.
						{
							for( int i = 0; i < w; i++ )
							{
								line[i] = 0;
							}
						}
						break;
					}
				case Lorvovia.Data.ScanLineDir.InterleaveRetrace:
					{
						if( interleavedValid[lineNum] )
						{
							for( int i = 0; i < w; i++ )
							{
								line[i] = interleavedData[w + i, lineNum];
							}
						}
						else		// no interleave data, so zero the result.
						{
							for( int i = 0; i < w; i++ )
							{
								line[i] = 0;
							}
						}
						break;
					}
				case Lorvovia.Data.ScanLineDir.DifferenceTrace:
					{
						if( primaryValid[lineNum] && interleavedValid[lineNum] )
						{
							for( int i = 0; i < w; i++ )
							{
								line[i] = primaryData[w - i - 1, lineNum] - interleavedData[w - i - 1, lineNum];
							}
						}
						else		// no data, so zero the result.
						{
							for( int i = 0; i < w; i++ )
							{
								line[i] = 0;
							}
						}
						break;
					}
				case Lorvovia.Data.ScanLineDir.DifferenceRetrace:
					{
						if( primaryValid[lineNum] && interleavedValid[lineNum] )
						{
							for( int i = 0; i < w; i++ )
							{
								line[i] = primaryData[w + i, lineNum] - interleavedData[w + i, lineNum];
							}
						}
						else		// no data, so zero the result.
						{
							for( int i = 0; i < w; i++ )
							{
								line[i] = 0;
							}
						}
						break;
					}
				default:
					return new float[0];
			}

			if( fitType == Lorvovia.Data.LineFitType.LineCombined )
			{
				switch( direction )
				{
					case Lorvovia.Data.ScanLineDir.PrimaryTrace:
						{
							SubtractCombinedLineFit( line, primaryData, lineNum, 1 );
							break;
						}
					case Lorvovia.Data.ScanLineDir.PrimaryRetrace:
						{
							SubtractCombinedLineFit( line, primaryData, lineNum, 2 );
							break;
						}
					case Lorvovia.Data.ScanLineDir.InterleaveTrace:
						{
							if( interleavedValid[lineNum] )
								SubtractCombinedLineFit( line, interleavedData, lineNum, 1 );
							break;
						}
					case Lorvovia.Data.ScanLineDir.InterleaveRetrace:
						{
							if( interleavedValid[lineNum] )
								SubtractCombinedLineFit( line, interleavedData, lineNum, 2 );
							break;
						}
					case Lorvovia.Data.ScanLineDir.DifferenceTrace:
						{
							// The recursive GetLine below writes the retrace into the same line
							// buffer, so the trace is copied first; line is then pointed at the
							// copy, which is fitted and returned while the old buffer holds the
							// retrace.
							float[] trace = line.Clone() as float[];
							float[] retrace = GetLine( lineNum, Lorvovia.Data.ScanLineDir.DifferenceRetrace, Lorvovia.Data.LineFitType.None );
							line = trace;
							SubtractBestFitLineCombined( trace, retrace, true, false );
							break;
						}
					case Lorvovia.Data.ScanLineDir.DifferenceRetrace:
						{
							float[] retrace = line.Clone() as float[];
							float[] trace = GetLine( lineNum, Lorvovia.Data.ScanLineDir.DifferenceTrace, Lorvovia.Data.LineFitType.None );
							line = retrace;
							// The flags select retrace, the copy now held in line, as the only
							// array modified.
							SubtractBestFitLineCombined( trace, retrace, false, true );
							break;
						}
					default:
						throw new ArgumentException();
				}
			}
			else
			{
				SubtractLineFit( line, fitType );
			}

			return line;
		}

		/// <summary>
		/// Assembles a row-major w * h image, row y starting at index y * w, into the shared image
		/// buffer and returns that buffer. Rows not yet pushed are skipped and keep whatever the
		/// buffer holds: zeros after ClearData or after a resize, otherwise values from an earlier
		/// call.
		/// </summary>
		public float[] GetLineFitImage( Lorvovia.Data.ScanLineDir direction, Lorvovia.Data.LineFitType fitType )
		{
			int w = PixelWidth;
			int h = PixelHeight;
			int length = w * h;
			// Buffer.BlockCopy counts bytes and a float is 4 bytes, so one row of w floats spans w
			// * 4 bytes.
			int stride = w * 4;

			if( image.Length != length )
			{
				image = new float[length];
			}

			for( int y = 0; y < h; y++ )
			{
				if( primaryValid[y] )
				{
					Buffer.BlockCopy( GetLine( y, direction, fitType ), 0, image, y * stride, stride );
				}
			}

			return image;
		}

		/// <summary>
		/// Offset and Plane clone the shared image before fitting so the in-place subtraction
		/// leaves the buffer kept by GetLineFitImage untouched. Offset removes the mean of the
		/// whole image, Line fits each row on its own, and an unlisted type falls back to no fit.
		/// </summary>
		public float[] GetCaptureFitImage( Lorvovia.Data.ScanLineDir direction, Lorvovia.Data.CaptureFitType fitType )
		{
			switch( fitType )
			{
				case Lorvovia.Data.CaptureFitType.None:
					return GetLineFitImage( direction, Lorvovia.Data.LineFitType.None );
				case Lorvovia.Data.CaptureFitType.Offset:
					{
						float[] data = GetLineFitImage( direction, Lorvovia.Data.LineFitType.None ).Clone() as float[];
						SubtractAverage( data );
						return data;
					}
				case Lorvovia.Data.CaptureFitType.Plane:
					{
						float[] data = GetLineFitImage( direction, Lorvovia.Data.LineFitType.None ).Clone() as float[];
						SubtractBestFitPlane( data, PixelWidth, PixelHeight );
						return data;
					}
				case Lorvovia.Data.CaptureFitType.Line:
					return GetLineFitImage( direction, Lorvovia.Data.LineFitType.Line );
			}

			return GetLineFitImage( direction, Lorvovia.Data.LineFitType.None );
		}

		private void SubtractLineFit( float[] line, Lorvovia.Data.LineFitType method )
		{
			switch( method )
			{
				case Lorvovia.Data.LineFitType.Offset:
					SubtractAverage( line );
					break;
				case Lorvovia.Data.LineFitType.Line:
					SubtractBestFitLine( line );
					break;
			}
		}
		private void SubtractLineFit( double[] line, Lorvovia.Data.LineFitType method )
		{
			switch( method )
			{
				case Lorvovia.Data.LineFitType.Offset:
					SubtractAverage( line );
					break;
				case Lorvovia.Data.LineFitType.Line:
					SubtractBestFitLine( line );
					break;
			}
		}

		/// <summary>
		/// line must be one half of row lineNum, of length PixelWidth, in the orientation GetLine
		/// uses. With l_chg 1 line is a trace and the retrace half is read forward; otherwise line
		/// is a retrace and the trace half is read backwards. The common fit is subtracted from
		/// line only.
		/// </summary>
		public static void SubtractCombinedLineFit( float[] line, float[,] data, int lineNum, int l_chg )
		{
			float[] other = new float[line.Length];

			if( l_chg == 1 )	//PrimaryTrace, Interleave Trace
			{
				for( int i = 0; i < line.Length; i++ )
				{
					other[i] = data[line.Length + i, lineNum];
				}
				SubtractBestFitLineCombined( line, other, true, false );
			}
			else				//PrimaryRetrace, Interleave Retrace
			{
				for( int i = 0; i < line.Length; i++ )
				{
					other[i] = data[line.Length - i - 1, lineNum];
				}

				SubtractBestFitLineCombined( other, line, false, true );
			}
		}

		public static void SubtractCombinedLineFit( double[] line, float[,] data, int lineNum, int l_chg )
		{
			double[] other = new double[line.Length];

			if( l_chg == 1 )	//PrimaryTrace, Interleave Trace
			{
				for( int i = 0; i < line.Length; i++ )
				{
					other[i] = data[line.Length + i, lineNum];
				}
				SubtractBestFitLineCombined( line, other, true, false );
			}
			else				//PrimaryRetrace, Interleave Retrace
			{
				for( int i = 0; i < line.Length; i++ )
				{
					other[i] = data[line.Length - i - 1, lineNum];
				}

				SubtractBestFitLineCombined( other, line, false, true );
			}
		}

		/// <summary>
		/// Ordinary least squares with x as the sample index: m = (n*Sxy - Sx*Sy) / (n*Sxx -
		/// Sx*Sx), b = (Sy - m*Sx) / n. Example: [1, 3, 5] gives Sx 3, Sy 9, Sxy 13, Sxx 5, so m =
		/// 12 / 6 = 2 and b = 1, and the line becomes [0, 0, 0]. At least two samples are needed
		/// for a nonzero denominator.
		/// </summary>
		public static void SubtractBestFitLine( float[] line )
		{
			int length = line.Length;
			double sx = 0, sy = 0, sxy = 0, sxx = 0;
			for( int i = 0; i < length; i++ )
			{
				sx += i;
				sy += line[i];
				sxy += i * line[i];
				sxx += i * i;
			}
			double m = (length * sxy - sx * sy) / (length * sxx - sx * sx);
			double b = (sy - m * sx) / length;
			for( int i = 0; i < length; i++ )
			{
				line[i] -= (float)(m * i + b);
			}
		}

		public static void SubtractBestFitLine( double[] line )
		{
			int length = line.Length;
			double sx = 0, sy = 0, sxy = 0, sxx = 0;
			for( int i = 0; i < length; i++ )
			{
				sx += i;
				sy += line[i];
				sxy += i * line[i];
				sxx += i * i;
			}
			double m = (length * sxy - sx * sy) / (length * sxx - sx * sx);
			double b = (sy - m * sx) / length;
			for( int i = 0; i < length; i++ )
			{
				line[i] -= m * i + b;
			}
		}

		/// <summary>
		/// Treats line1 and line2 as 2n points sharing the x positions 0..n-1, fits one line to all
		/// of them, and subtracts it from whichever lines the flags select. Opposite slopes cancel:
		/// line1 [0, 2] and line2 [2, 0] give m = 0 and b = 1. line2 must be at least as long as
		/// line1.
		/// </summary>
		public static void SubtractBestFitLineCombined( float[] line1, float[] line2, bool l1_chg, bool l2_chg )
		{
			int length = line1.Length;
			double sx = 0, sy = 0, sxy = 0, sxx = 0;
			for( int i = 0; i < length; i++ )
			{
				sx += i * 2;
				sy += line1[i] + line2[i];
				sxy += i * (line1[i] + line2[i]);
				sxx += i * i * 2;
			}
			double m = (2 * length * sxy - sx * sy) / (2 * length * sxx - sx * sx);
			double b = (sy - m * sx) / (2 * length);
			for( int i = 0; i < length; i++ )
			{
				if( l1_chg )
				{
					line1[i] -= (float)(m * i + b);
				}
				if( l2_chg )
				{
					line2[i] -= (float)(m * i + b);
				}
			}
		}

		public static void SubtractBestFitLineCombined( double[] line1, double[] line2, bool l1_chg, bool l2_chg )
		{
			int length = line1.Length;
			double sx = 0, sy = 0, sxy = 0, sxx = 0;
			for( int i = 0; i < length; i++ )
			{
				sx += i * 2;
				sy += line1[i] + line2[i];
				sxy += i * (line1[i] + line2[i]);
				sxx += i * i * 2;
			}
			double m = (2 * length * sxy - sx * sy) / (2 * length * sxx - sx * sx);
			double b = (sy - m * sx) / (2 * length);
			for( int i = 0; i < length; i++ )
			{
				if( l1_chg )
				{
					line1[i] -= m * i + b;
				}
				if( l2_chg )
				{
					line2[i] -= m * i + b;
				}
			}
		}

		/// <summary>
		/// Removes a plane from a row-major width * height image in two separable steps. Each
		/// column is averaged over all rows, a line in x is fitted to those averages and subtracted
		/// from every row; then each row of the result is averaged and a line in y is fitted and
		/// subtracted from every column. plane_x holds the x line and is then reused for the y
		/// line, hence its Max(width, height) entries.
		/// </summary>
		public static void SubtractBestFitPlane( float[] image, int width, int height )
		{
			double sum_x = 0, sum_rowavg = 0, sum_x_rowavg = 0, sum_x2 = 0;
			float[] plane_x = new float[Math.Max( width, height )];

			int i = 0;
			for( ; i < width; i++ ) // for each column
			{
				double sum_col = 0;
				int j = i;
				for( int k = 0; k < height; k++ ) // for each row in the column
				{
					sum_col += image[j];
					j += width;
				}
				double avg = sum_col / height;

				sum_x += i;
				sum_rowavg += avg;
				sum_x_rowavg += i * avg;
				sum_x2 += i * i;
			}
			double m_x = (width * sum_x_rowavg - sum_x * sum_rowavg) / (width * sum_x2 - sum_x * sum_x);
			double c_x = (sum_rowavg - m_x * sum_x) / width;

			for( i = 0; i < width; i++ )
			{
				plane_x[i] = (float)(m_x * i + c_x);
			}

			sum_x = 0;
			double sum_y = 0, sum_colavg = 0, sum_y_colavg = 0, sum_y2 = 0;

			int index = 0;
			int ii, jj;
			for( jj = 0; jj < height; jj++ )
			{
				double sum_row = 0;
				for( ii = 0; ii < width; ii++ )
				{
					image[index] -= plane_x[ii];
					sum_row += image[index];
					index++;
				}

				double avg = sum_row / width;

				sum_y += jj;
				sum_colavg += avg;
				sum_y_colavg += jj * avg;
				sum_y2 += jj * jj;
			}

			double m_y = (height * sum_y_colavg - sum_y * sum_colavg) / (height * sum_y2 - sum_y * sum_y);
			double c_y = (sum_colavg - m_y * sum_y) / height;

			for( jj = 0; jj < height; jj++ )
			{
				plane_x[jj] = (float)(m_y * jj + c_y);
			}

			index = 0;
			for( jj = 0; jj < height; jj++ )
			{
				for( ii = 0; ii < width; ii++ )
				{
					image[index] -= plane_x[jj];
					index++;
				}
			}
		}


		/// <summary>
		/// The mean is summed in double and rounded to float once before being subtracted from
		/// every sample. An empty array is left unchanged.
		/// </summary>
		public static void SubtractAverage( float[] line )
		{
			int length = line.Length;
			double sum = 0;
			for( int i = 0; i < length; i++ )
			{
				sum += line[i];
			}

			float avg = (float)(sum / length);
			for( int i = 0; i < length; i++ )
			{
				line[i] -= avg;
			}
		}

		public static void SubtractAverage( double[] line )
		{
			int length = line.Length;
			double sum = 0;
			for( int i = 0; i < length; i++ )
			{
				sum += line[i];
			}

			double avg = sum / length;
			for( int i = 0; i < length; i++ )
			{
				line[i] -= avg;
			}
		}

		/// <summary>
		/// Row buffer returned by GetLine; resized there whenever PixelWidth changes.
		/// </summary>
		private float[] line = new float[0];
		/// <summary>
		/// Image buffer returned by GetLineFitImage; resized there whenever w * h changes.
		/// </summary>
		private float[] image = new float[0];

		/// <summary>
		/// One flag per row, set once PushLine has stored that row.
		/// </summary>
		private bool[] primaryValid = new bool[0];
		/// <summary>
		/// Indexed [column, row]; columns 0..w-1 hold the trace, read back in reverse, and w..2w-1
		/// the retrace.
		/// </summary>
		private float[,] primaryData = new float[0, 0];

		/// <summary>
		/// Same layout as primaryValid and primaryData for the interleaved pass; reshaped only by
		/// PushLine.
		/// </summary>
		private bool[] interleavedValid = new bool[0];
		private float[,] interleavedData = new float[0, 0];

		#region ICloneable Members
		/// <summary>
		/// Deep copy through the copy constructor, so the clone can be filled or read without
		/// disturbing this instance's buffers.
		/// </summary>
		public object Clone()
		{
			return new AFMImageData( this );
		}
		#endregion
	};
}
