using System;
using System.Xml.Serialization;
using System.Linq;
using System.Globalization;
using System.IO;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Lorvovia classes relating to data constructs common to multiple AXD file data objects
	/// </summary>
	public class Data
	{
		/// <summary>
		/// Converts one dimensional sample array to base64 string 
		/// </summary>
		/// <param name="samples"></param>
		/// <returns></returns>
		public static string SamplesToBase64(double[] samples)
		{
			// Each sample is narrowed to a 4-byte float, so the text holds float precision, not
			// double. Three samples give 12 bytes, which is 16 base64 characters. Read it back
			// with Base64ToSamples, not a double decoder.
			if (samples == null) return null;

			try
			{
				var converted = new float[samples.Length];
				for (int index = 0; index < converted.Length && index < samples.Length; index++)
				{
					// The cast rounds to the nearest float. Magnitudes beyond the float range
					// become infinity.
					converted[index] = (float)samples[index];
				}

				return SamplesToBase64(converted);
			}
			catch
			{
				// ignored
			}

			// Null comes back both for null input and for any failure in the conversion.
			return null;
		}
		/// <summary>
		/// Converts base64 string to one dimensional sample array
		/// </summary>
		/// <param name="b64"></param>
		/// <returns></returns>
		public static double[] Base64ToSamples(string b64)
		{
			// The string is decoded as 4-byte floats and widened to double, which loses nothing
			// further. Null or malformed base64 throws inside the try, so the caller gets null,
			// not an exception.
			try
			{
				var single = Base64ToSamplesSingle(b64);
				var converted = new double[single.Length];
				for (int index = 0; index < single.Length && index < converted.Length; index++)
				{
					converted[index] = single[index];
				}

				return converted;
			}
			catch
			{
				// ignored
			}

			return null;
		}

		/// <summary>
		/// Converts one dimensional sample array to base64 string 
		/// </summary>
		/// <param name="samples"></param>
		/// <returns></returns>
		public static string SamplesToBase64(float[] samples)
		{
			if (samples == null) return null;
			return MakeSampleBase64(samples);
		}

		/// <summary>
		/// Converts base64 string to one dimensional sample array
		/// </summary>
		/// <param name="b64"></param>
		/// <returns></returns>
		public static float[] Base64ToSamplesSingle(string b64)
		{
			// There is no try here. A null string throws ArgumentNullException and malformed
			// base64 throws FormatException, both straight to the caller. Trailing bytes that do
			// not fill a whole float are dropped.
			var samples = LoadSampleBase64(b64);
			return ToSingle(samples);
		}

		/// <summary>
		/// Converts one dimensional sample array to base64 string 
		/// </summary>
		/// <param name="samples"></param>
		/// <returns></returns>
		public static string SamplesToBase64(int[] samples)
		{
			if (samples == null) return null;
			return MakeSampleBase64(samples);
		}

		/// <summary>
		/// Converts base64 string to one dimensional sample array
		/// </summary>
		/// <param name="b64"></param>
		/// <returns></returns>
		public static int[] Base64ToInt32(string b64)
		{
			// Like Base64ToSamplesSingle, this throws on null or malformed input. A partial
			// trailing 4-byte group is dropped.
			var samples = LoadSampleBase64(b64);
			return ToInt32(samples);
		}

		/// <summary>
		/// Utility wrapper to convert CSV string to array.
		/// </summary>
		/// <param name="CSV">CSV to wrap</param>
		/// <returns>Samples, or null if parsing error, or CSV is null</returns>
		public static double[] CSVToDouble(string CSV)
		{
			double[] samples = null;
			if (CSV != null)
			{
				try
				{
					// The split is on commas only. Double.Parse accepts surrounding whitespace,
					// including line breaks, so "1.5, 2" gives {1.5, 2}. An empty item from a
					// doubled or trailing comma, or an empty string, makes the whole result null.
					var items = CSV.Split(new char[] { ',' });
					if (items != null)
					{
						int count = items.Length;
						samples = new double[count];
						for (int index = 0; index < count; index++)
						{
							// Invariant info fixes '.' as the decimal point whatever the machine
							// culture. Exponents such as "1.2E+06" are accepted, which matters
							// because MakeSampleCSV can emit them.
							samples[index] = Double.Parse(items[index], NumberFormatInfo.InvariantInfo);
						}
					}
				}
				catch
				{
					// ignored
				}
			}
			return samples;
		}
		
		/// <summary>
		/// Utility wrapper to convert CSV string to array.
		/// </summary>
		/// <param name="CSV">CSV to wrap</param>
		/// <returns>Samples, or null if parsing error, or CSV is null</returns>
		public static float[] CSVToSingle(string CSV)
		{
			float[] samples = null;
			if (CSV != null)
			{
				try
				{
					// Unlike the other CSV readers, this one also splits on line breaks and drops
					// blank items. So "1, 2,\n3\n" gives {1, 2, 3}, and a string of only
					// separators gives an empty array, not null.
					var items = CSV.Split(new char[] { ',', '\n', '\r' });
					if (items != null)
					{
						items = items.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()).ToArray();
						int count = items.Length;
						samples = new float[count];
						for (int index = 0; index < count; index++)
						{
							samples[index] = float.Parse(items[index], NumberFormatInfo.InvariantInfo);
						}
					}
				}
				catch
				{
					// ignored
				}
			}
			return samples;
		}

		/// <summary>
		/// Utility wrapper to convert CSV string to array.
		/// </summary>
		/// <param name="CSV">CSV to wrap</param>
		/// <returns>Samples, or null if parsing error, or CSV is null</returns>
		public static UInt16[] CSVToUint16(string CSV)
		{
			UInt16[] samples = null;
			if (CSV != null)
			{
				try
				{
					var items = CSV.Split(new char[] { ',' });
					if (items != null)
					{
						int count = items.Length;
						samples = new UInt16[count];
						for (int index = 0; index < count; index++)
						{
							// Integer parsing takes no decimal point, so "1.5" fails. A value
							// outside 0..65535, including any negative, overflows. Either case
							// makes the whole array null.
							samples[index] = UInt16.Parse(items[index], NumberFormatInfo.InvariantInfo);
						}
					}
				}
				catch
				{
					// ignored
				}
			}
			return samples;
		}

		/// <summary>
		/// Utility wrapper to convert CSV string to array.
		/// </summary>
		/// <param name="CSV">CSV to wrap</param>
		/// <returns>Samples, or null if parsing error, or CSV is null</returns>
		public static UInt64[] CSVToUint64(string CSV)
		{
			UInt64[] samples = null;
			if (CSV != null)
			{
				try
				{
					var items = CSV.Split(new char[] { ',' });
					if (items != null)
					{
						int count = items.Length;
						samples = new UInt64[count];
						for (int index = 0; index < count; index++)
						{
							// Values above Int64's range are accepted here. A leading '-' on any
							// non-zero value overflows and nulls the whole result.
							samples[index] = UInt64.Parse(items[index], NumberFormatInfo.InvariantInfo);
						}
					}
				}
				catch
				{
					// ignored
				}
			}
			return samples;
		}

		/// <summary>
		/// Utility wrapper to convert CSV string to array.
		/// </summary>
		/// <param name="CSV">CSV to wrap</param>
		/// <returns>Samples, or null if parsing error, or CSV is null</returns>
		public static UInt32[] CSVToUint32(string CSV)
		{
			UInt32[] samples = null;
			if (CSV != null)
			{
				try
				{
					var items = CSV.Split(new char[] { ',' });
					if (items != null)
					{
						int count = items.Length;
						samples = new UInt32[count];
						for (int index = 0; index < count; index++)
						{
							samples[index] = UInt32.Parse(items[index], NumberFormatInfo.InvariantInfo);
						}
					}
				}
				catch
				{
					// ignored
				}
			}
			return samples;
		}

		/// <summary>
		/// Utility wrapper to convert CSV string to array.
		/// </summary>
		/// <param name="CSV">CSV to wrap</param>
		/// <returns>Samples, or null if parsing error, or CSV is null</returns>
		public static Int16[] CSVToInt16(string CSV)
		{
			Int16[] samples = null;
			if (CSV != null)
			{
				try
				{
					var items = CSV.Split(new char[] { ',' });
					if (items != null)
					{
						int count = items.Length;
						samples = new Int16[count];
						for (int index = 0; index < count; index++)
						{
							// The range is -32768..32767. One out-of-range item makes the whole
							// result null.
							samples[index] = Int16.Parse(items[index], NumberFormatInfo.InvariantInfo);
						}
					}
				}
				catch
				{
					// ignored
				}
			}
			return samples;
		}

		/// <summary>
		/// Utility wrapper to convert CSV string to array.
		/// </summary>
		/// <param name="CSV">CSV to wrap</param>
		/// <returns>Samples, or null if parsing error, or CSV is null</returns>
		public static Int64[] CSVToInt64(string CSV)
		{
			Int64[] samples = null;
			if (CSV != null)
			{
				try
				{
					var items = CSV.Split(new char[] { ',' });
					if (items != null)
					{
						int count = items.Length;
						samples = new Int64[count];
						for (int index = 0; index < count; index++)
						{
							samples[index] = Int64.Parse(items[index], NumberFormatInfo.InvariantInfo);
						}
					}
				}
				catch
				{
					// ignored
				}
			}
			return samples;
		}

		/// <summary>
		/// Utility wrapper to convert CSV string to array.
		/// </summary>
		/// <param name="CSV">CSV to wrap</param>
		/// <returns>Samples, or null if parsing error, or CSV is null</returns>
		public static Int32[] CSVToInt32(string CSV)
		{
			Int32[] samples = null;
			if (CSV != null)
			{
				try
				{
					var items = CSV.Split(new char[] { ',' });
					if (items != null)
					{
						int count = items.Length;
						samples = new Int32[count];
						for (int index = 0; index < count; index++)
						{
							samples[index] = Int32.Parse(items[index], NumberFormatInfo.InvariantInfo);
						}
					}
				}
				catch
				{
					// ignored
				}
			}
			return samples;
		}

		/// <summary>
		/// Generic method to convert sample byte array to comma separated string.
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting comma separated string of samples</returns>
		public static string MakeSampleCSV(byte[] samples)
		{
			// Null or empty input gives null, not an empty string. Items are joined with ", ", and
			// the CSV readers accept the space after each comma.
			string b64 = null;
			if (samples != null && samples.Length > 0)
			{
				StringWriter buf = new StringWriter();
				for (int i = 0; i < samples.Length - 1; ++i)
				{
					buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0:G6}, ", samples[i]));
				}
				buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0:G6}", samples[samples.Length - 1]));
				b64 = buf.ToString();
			}
			return b64;
		}


		/// <summary>
		/// Generic method to convert sample double array to comma separated string.
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting comma separated string of samples</returns>
		public static string MakeSampleCSV(double[] samples)
		{
			string b64 = null;
			if (samples != null && samples.Length > 0)
			{
				StringWriter buf = new StringWriter();
				for (int i = 0; i < samples.Length - 1; ++i)
				{
					// G6 keeps six significant digits, so a round trip through CSVToDouble is
					// lossy. 3.14159265 becomes "3.14159" and 1234567 becomes "1.23457E+06".
					buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0:G6}, ", samples[i]));
				}
				buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0:G6}", samples[samples.Length - 1]));
				b64 = buf.ToString();
			}
			return b64;
		}

		/// <summary>
		/// Generic method to convert sample float array to comma separated string.
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting comma separated string of samples</returns>
		public static string MakeSampleCSV(float[] samples)
		{
			string b64 = null;
			if (samples != null && samples.Length > 0)
			{
				StringWriter buf = new StringWriter();
				for (int i = 0; i < samples.Length - 1; ++i)
				{
					// The same six-digit rounding applies to floats. Use SampleBase64 where exact
					// values must survive.
					buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0:G6}, ", samples[i]));
				}
				buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0:G6}", samples[samples.Length - 1]));
				b64 = buf.ToString();
			}
			return b64;
		}

		/// <summary>
		/// Generic method to convert sample UInt16 array to comma separated string.
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting comma separated string of samples</returns>
		public static string MakeSampleCSV(UInt16[] samples)
		{
			string b64 = null;
			if (samples != null && samples.Length > 0)
			{
				StringWriter buf = new StringWriter();
				for (int i = 0; i < samples.Length - 1; ++i)
				{
					// Integers are written in full with "{0}", so they round-trip exactly through
					// the matching CSV reader.
					buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0}, ", samples[i]));
				}
				buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0}", samples[samples.Length - 1]));
				b64 = buf.ToString();
			}
			return b64;
		}

		/// <summary>
		/// Generic method to convert sample UInt64 array to comma separated string.
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting comma separated string of samples</returns>
		public static string MakeSampleCSV(UInt64[] samples)
		{
			string b64 = null;
			if (samples != null && samples.Length > 0)
			{
				StringWriter buf = new StringWriter();
				for (int i = 0; i < samples.Length - 1; ++i)
				{
					buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0}, ", samples[i]));
				}
				buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0}", samples[samples.Length - 1]));
				b64 = buf.ToString();
			}
			return b64;
		}

		/// <summary>
		/// Generic method to convert sample UInt32 array to comma separated string.
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting comma separated string of samples</returns>
		public static string MakeSampleCSV(UInt32[] samples)
		{
			string b64 = null;
			if (samples != null && samples.Length > 0)
			{
				StringWriter buf = new StringWriter();
				for (int i = 0; i < samples.Length - 1; ++i)
				{
					buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0}, ", samples[i]));
				}
				buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0}", samples[samples.Length - 1]));
				b64 = buf.ToString();
			}
			return b64;
		}

		/// <summary>
		/// Generic method to convert sample Int16 array to comma separated string.
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting comma separated string of samples</returns>
		public static string MakeSampleCSV(Int16[] samples)
		{
			string b64 = null;
			if (samples != null && samples.Length > 0)
			{
				StringWriter buf = new StringWriter();
				for (int i = 0; i < samples.Length - 1; ++i)
				{
					buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0}, ", samples[i]));
				}
				buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0}", samples[samples.Length - 1]));
				b64 = buf.ToString();
			}
			return b64;
		}
		
		/// <summary>
		/// Generic method to convert sample Int64 array to comma separated string.
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting comma separated string of samples</returns>
		public static string MakeSampleCSV(Int64[] samples)
		{
			string b64 = null;
			if (samples != null && samples.Length > 0)
			{
				StringWriter buf = new StringWriter();
				for (int i = 0; i < samples.Length - 1; ++i)
				{
					buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0}, ", samples[i]));
				}
				buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0}", samples[samples.Length - 1]));
				b64 = buf.ToString();
			}
			return b64;
		}

		/// <summary>
		/// Generic method to convert sample Int32 array to comma separated string.
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting comma separated string of samples</returns>
		public static string MakeSampleCSV(Int32[] samples)
		{
			string b64 = null;
			if (samples != null && samples.Length > 0)
			{
				StringWriter buf = new StringWriter();
				for (int i = 0; i < samples.Length - 1; ++i)
				{
					buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0}, ", samples[i]));
				}
				buf.Write(string.Format(NumberFormatInfo.InvariantInfo, "{0}", samples[samples.Length - 1]));
				b64 = buf.ToString();
			}
			return b64;
		}

		#region Byte Converters

		/// <summary>
		/// Each reader takes count = length / element size and ignores leftover bytes. A 10-byte
		/// buffer read as doubles gives 1 sample. Null input gives null, and an empty buffer gives
		/// an empty array.
		/// </summary>
		private static double[] ToDouble(byte[] buf)
		{
			double[] samples = null;
			int dataSize = 8;
			if (buf != null)
			{
				int count = buf.Length / dataSize;
				samples = new double[count];
				for (int index = 0; index < count; index++)
				{
					// BitConverter uses the platform byte order. Files stay readable only between
					// machines with the same order as the writer, matching ConvertArray.
					samples[index] = BitConverter.ToDouble(buf, index * dataSize);
				}
			}
			return samples;
		}

		private static float[] ToSingle(byte[] buf)
		{
			float[] samples = null;
			int dataSize = 4;
			if (buf != null)
			{
				int count = buf.Length / dataSize;
				samples = new float[count];
				for (int index = 0; index < count; index++)
				{
					samples[index] = BitConverter.ToSingle(buf, index * dataSize);
				}
			}
			return samples;
		}

		private static UInt16[] ToUint16(byte[] buf)
		{
			UInt16[] samples = null;
			int dataSize = 2;
			if (buf != null)
			{
				int count = buf.Length / dataSize;
				samples = new UInt16[count];
				for (int index = 0; index < count; index++)
				{
					samples[index] = BitConverter.ToUInt16(buf, index * dataSize);
				}
			}
			return samples;
		}

		private static UInt64[] ToUint64(byte[] buf)
		{
			UInt64[] samples = null;
			int dataSize = 8;
			if (buf != null)
			{
				int count = buf.Length / dataSize;
				samples = new UInt64[count];
				for (int index = 0; index < count; index++)
				{
					samples[index] = BitConverter.ToUInt64(buf, index * dataSize);
				}
			}
			return samples;
		}

		private static UInt32[] ToUint32(byte[] buf)
		{
			UInt32[] samples = null;
			int dataSize = 4;
			if (buf != null)
			{
				int count = buf.Length / dataSize;
				samples = new UInt32[count];
				for (int index = 0; index < count; index++)
				{
					samples[index] = BitConverter.ToUInt32(buf, index * dataSize);
				}
			}
			return samples;
		}

		private static Int16[] ToInt16(byte[] buf)
		{
			Int16[] samples = null;
			int dataSize = 2;
			if (buf != null)
			{
				int count = buf.Length / dataSize;
				samples = new Int16[count];
				for (int index = 0; index < count; index++)
				{
					samples[index] = BitConverter.ToInt16(buf, index * dataSize);
				}
			}
			return samples;
		}

		private static Int64[] ToInt64(byte[] buf)
		{
			Int64[] samples = null;
			int dataSize = 8;
			if (buf != null)
			{
				int count = buf.Length / dataSize;
				samples = new Int64[count];
				for (int index = 0; index < count; index++)
				{
					samples[index] = BitConverter.ToInt64(buf, index * dataSize);
				}
			}
			return samples;
		}

		private static Int32[] ToInt32(byte[] buf)
		{
			Int32[] samples = null;
			int dataSize = 4;
			if (buf != null)
			{
				int count = buf.Length / dataSize;
				samples = new Int32[count];
				for (int index = 0; index < count; index++)
				{
					samples[index] = BitConverter.ToInt32(buf, index * dataSize);
				}
			}
			return samples;
		}
		#endregion

		#region Base64 Converter
		/// <summary>
		/// Generic method to make byte array from base64 string sample block
		/// </summary>
		/// <param name="base64string">String read from data file</param>
		/// <returns>Resulting byte array of sample data</returns>
		private static byte[] LoadSampleBase64(string base64string)
		{
			// This throws ArgumentNullException on null and FormatException on malformed text. The
			// public wrappers differ in whether they catch these.
			return Convert.FromBase64String(base64string);
		}

		/// <summary>
		/// Generic method to make base64 string from sample byte array
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting base64 string of samples</returns>
		private static string MakeSampleBase64(byte[] samples)
		{
			// Convert.ToBase64String throws on null. The public SamplesToBase64 overloads check
			// for null before reaching any MakeSampleBase64.
			return Convert.ToBase64String(samples);
		}

		/// <summary>
		/// Generic method to make base64 string from sample double array
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting base64 string of samples</returns>
		private static string MakeSampleBase64(double[] samples)
		{
			// The double array is encoded at 8 bytes per sample. The public double overload
			// narrows to float before it gets here, so it does not use this path.
			return Convert.ToBase64String(ConvertArray(samples));
		}

		/// <summary>
		/// Generic method to make base64 string from sample float array
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting base64 string of samples</returns>
		private static string MakeSampleBase64(float[] samples)
		{
			return Convert.ToBase64String(ConvertArray(samples));
		}

		/// <summary>
		/// Generic method to make base64 string from sample UInt16 array
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting base64 string of samples</returns>
		private static string MakeSampleBase64(UInt16[] samples)
		{
			return Convert.ToBase64String(ConvertArray(samples));
		}

		/// <summary>
		/// Generic method to make base64 string from sample UInt64 array
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting base64 string of samples</returns>
		private static string MakeSampleBase64(UInt64[] samples)
		{
			return Convert.ToBase64String(ConvertArray(samples));
		}

		/// <summary>
		/// Generic method to make base64 string from sample UInt32 array
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting base64 string of samples</returns>
		private static string MakeSampleBase64(UInt32[] samples)
		{
			return Convert.ToBase64String(ConvertArray(samples));
		}

		/// <summary>
		/// Generic method to make base64 string from sample Int16 array
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting base64 string of samples</returns>
		private static string MakeSampleBase64(Int16[] samples)
		{
			return Convert.ToBase64String(ConvertArray(samples));
		}

		/// <summary>
		/// Generic method to make base64 string from sample Int64 array
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting base64 string of samples</returns>
		private static string MakeSampleBase64(Int64[] samples)
		{
			return Convert.ToBase64String(ConvertArray(samples));
		}

		/// <summary>
		/// Generic method to make base64 string from sample Int32 array
		/// </summary>
		/// <param name="samples">Samples to convert</param>
		/// <returns>Resulting base64 string of samples</returns>
		private static string MakeSampleBase64(Int32[] samples)
		{
			return Convert.ToBase64String(ConvertArray(samples));
		}
		#endregion

		#region Conversion utilities

		/// <summary>
		/// Utility to convert double array to byte array of same size (bytes of 8,4,2,...)
		/// </summary>
		/// <param name="array">Array to convert</param>
		/// <returns>Converted array</returns>
		private static byte[] ConvertArray(double[] array)
		{
			// The buffer is exactly Length * 8 bytes. GetBytes always yields 8 bytes per double,
			// so samples sit back to back in array order.
			byte[] results = new byte[array.Length * 8];
			int index = 0;
			foreach (var s in array)
				foreach (var b in BitConverter.GetBytes(s))
					if (index < results.Length)
						results[index++] = b;
			return results;
		}

		/// <summary>
		/// Utility to convert float array to byte array of same size (bytes of 8,4,2,...)
		/// </summary>
		/// <param name="array">Array to convert</param>
		/// <returns>Converted array</returns>
		private static byte[] ConvertArray(float[] array)
		{
			// Four bytes per float in platform byte order: 3 floats take 12 bytes and encode to 16
			// base64 characters.
			byte[] results = new byte[array.Length * 4];
			int index = 0;
			foreach (var s in array)
				foreach (var b in BitConverter.GetBytes(s))
					if (index < results.Length)
						results[index++] = b;
			return results;
		}

		/// <summary>
		/// Utility to convert UInt16 array to byte array of same size (bytes of 8,4,2,...)
		/// </summary>
		/// <param name="array">Array to convert</param>
		/// <returns>Converted array</returns>
		private static byte[] ConvertArray(UInt16[] array)
		{
			// Two bytes per value. An array of n values becomes 2n bytes, and ToUint16 reverses
			// this.
			byte[] results = new byte[array.Length * 2];
			int index = 0;
			foreach (var s in array)
				foreach (var b in BitConverter.GetBytes(s))
					if (index < results.Length)
						results[index++] = b;
			return results;
		}

		/// <summary>
		/// Utility to convert UInt64 array to byte array of same size (bytes of 8,4,2,...)
		/// </summary>
		/// <param name="array">Array to convert</param>
		/// <returns>Converted array</returns>
		private static byte[] ConvertArray(UInt64[] array)
		{
			byte[] results = new byte[array.Length * 8];
			int index = 0;
			foreach (var s in array)
				foreach (var b in BitConverter.GetBytes(s))
					if (index < results.Length)
						results[index++] = b;
			return results;
		}

		/// <summary>
		/// Utility to convert UInt32 array to byte array of same size (bytes of 8,4,2,...)
		/// </summary>
		/// <param name="array">Array to convert</param>
		/// <returns>Converted array</returns>
		private static byte[] ConvertArray(UInt32[] array)
		{
			// A null array throws NullReferenceException at array.Length. The callers above guard
			// against this.
			byte[] results = new byte[array.Length * 4];
			int index = 0;
			foreach (var s in array)
				foreach (var b in BitConverter.GetBytes(s))
					if(index<results.Length)
						results[index++] = b;
			return results;
		}

		/// <summary>
		/// Utility to convert Int16 array to byte array of same size (bytes of 8,4,2,...)
		/// </summary>
		/// <param name="array">Array to convert</param>
		/// <returns>Converted array</returns>
		private static byte[] ConvertArray(Int16[] array)
		{
			byte[] results = new byte[array.Length * 2];
			int index = 0;
			foreach (var s in array)
				foreach (var b in BitConverter.GetBytes(s))
					if (index < results.Length)
						results[index++] = b;
			return results;
		}

		/// <summary>
		/// Utility to convert Int64 array to byte array of same size (bytes of 8,4,2,...)
		/// </summary>
		/// <param name="array">Array to convert</param>
		/// <returns>Converted array</returns>
		private static byte[] ConvertArray(Int64[] array)
		{
			byte[] results = new byte[array.Length * 8];
			int index = 0;
			foreach (var s in array)
				foreach (var b in BitConverter.GetBytes(s))
					if (index < results.Length)
						results[index++] = b;
			return results;
		}

		/// <summary>
		/// Utility to convert Int32 array to byte array of same size (bytes of 8,4,2,...)
		/// </summary>
		/// <param name="array">Array to convert</param>
		/// <returns>Converted array</returns>
		private static byte[] ConvertArray(Int32[] array)
		{
			// This is the encoding that Image.SampleBase64 writes and Base64ToInt32 reads back, 4
			// bytes per colour.
			byte[] results = new byte[array.Length * 4];
			int index = 0;
			foreach (var s in array)
				foreach (var b in BitConverter.GetBytes(s))
					if (index < results.Length)
						results[index++] = b;
			return results;
		}
		#endregion
	}
}
