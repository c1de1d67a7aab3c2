using System;

namespace SVD
{
  /// <summary>
  /// Second-order (biquad) IIR filter. One coefficient set is computed in Initialize and shared by
  /// three separate state sets: long fixed-point, float and double. Each Tick variant reads and
  /// writes only its own history.
  /// </summary>
  public class IIR
  {
    // The coefficients are first computed using double precision float for better precision / stability, then used in the Tick functions.
    // The state goes through the various functions using 64 bits signed to preserve data range [uint.MinValue, uint.MaxValue].
    // The states are stored in double, float and signed long
    long[] iInput, iOutput, iCoefRatio;
    float[] fInput, fOutput, fCoefRatio;
    double[] lfInput, lfOutput, lfCoefRatio;

    public enum FilterType
    {
      LOWPASS = 0,
      HIGHPASS = 1,
      BANDPASS = 2,
      PEAKINGEQ = 3,
      NOTCH = 4
    }

    // The public interface is:
    // Initialize( type, sampleRate, filterFreq, slope ): call this before anything to reset coeffs
    // then any one of
    // Jump( long/int/uint/ushort/short/float/double), to quickly set the state to a given value, SAMPLE/BLOCK version
    // Tick( long/int/uint/ushort/short/float/double ), to process a new sample (note though that only one type can be used per instantiation), SAMPLE version
    // Process( int/uint/ushort/short/float/double[] ), to process a new block, BLOCK version

    FilterType m_type;
    double m_sampleRate;
    double m_filterFreq;
    double m_slope;

    /// <summary>
    /// Defaults describe a 500 kHz low-pass at 12.5 MHz with slope 0.5. The coefficient arrays stay
    /// all zero until an Initialize overload runs, so every Tick returns zero before that.
    /// </summary>
    public IIR()
    {
      m_type = FilterType.LOWPASS;
      m_sampleRate = 12500000.0; // 12.5 Mhz default value
      m_filterFreq = 500000.0;
      m_slope = 0.5;
      iInput = new long[3];
      iOutput = new long[3];
      iCoefRatio = new long[5];

      fInput = new float[3];
      fOutput = new float[3];
      fCoefRatio = new float[5];

      lfInput = new double[3];
      lfOutput = new double[3];
      lfCoefRatio = new double[5];
    }

    // type, samplerate, filterfrequency, filterslope
    // pass the full args sets to force a reset of internals, nulling data etc.
    public void Initialize(FilterType type, double sampleRate, double filterFreq, double slope)
    {
      m_type = type;
      m_sampleRate = sampleRate;
      m_filterFreq = filterFreq;
      m_slope = slope;

      double lfA0 = 0.0, lfA1 = 0.0, lfA2 = 0.0, lfB0 = 0.0, lfB1 = 0.0, lfB2 = 0.0;
      double dbGain = 0.001; // Cannot specify 0db directly

      if (type == FilterType.BANDPASS || type == FilterType.PEAKINGEQ)
        dbGain = 1.0; // Peq and bpass use a different gain

      // The clamp only affects this computation. m_filterFreq was already stored above, so it
      // keeps the negative value and later parameter-less Initialize calls receive it again.
      if (filterFreq < 0.0) filterFreq = 0.0;

      double A = Math.Sqrt(Math.Pow(10.0, dbGain / 20.0));
      // Normalised angular frequency. Example: 500000 / 12500000 * 2π = 0.08π ≈ 0.251 rad. A
      // sampleRate of zero makes omega infinite or NaN, and every coefficient with it.
      double omega = filterFreq / sampleRate * 2.0 * Math.PI;
      double sn = Math.Sin(omega);
      double cs = Math.Cos(omega);
      // With slope 1 the (1/slope - 1) term vanishes and beta = sqrt(2)·sn/2, whatever A is.
      // Smaller slopes grow beta, and a slope of 0 makes it infinite.
      double beta = Math.Sqrt((1.0 / A + A) * (1.0 / slope - 1.0) + 2.0) * (sn * 0.5);

      if (type == FilterType.LOWPASS)
      {
        lfB0 = (1 - cs) * .5;
        lfB1 = 1 - cs;
        lfB2 = (1 - cs) * .5;
        lfA0 = 1 + beta;
        lfA1 = cs * -2.0;
        lfA2 = 1 - beta;
      }

      else if (type == FilterType.HIGHPASS)
      {
        lfB0 = (1 + cs) * .5;
        lfB1 = -(1 + cs);
        lfB2 = (1 + cs) * .5;
        lfA0 = 1 + beta;
        lfA1 = cs * -2.0;
        lfA2 = 1 - beta;
      }

      else if (type == FilterType.BANDPASS)
      {
        // Band-pass replaces beta, using slope together with ln(2)/2 and omega/sin(omega). A
        // filter frequency of 0 makes sn zero, which turns omega/sn into 0/0.
        beta = Math.Sinh(Math.Log(2.0) * 0.5 * slope * omega / sn) * sn;

        lfB0 = beta;
        lfB1 = 0.0;
        lfB2 = -beta;
        lfA0 = 1 + beta;
        lfA1 = cs * -2.0;
        lfA2 = 1 - beta;
      }

      else if (type == FilterType.PEAKINGEQ)
      {
        // Peaking EQ recomputes A with gain/40 in place of the shared /20 value computed above.
        A = Math.Sqrt(Math.Pow(10.0, dbGain / 40.0));
        lfB0 = beta * A + 1;
        double ag = cs * -2.0;
        lfB1 = ag;
        lfB2 = 1 - beta * A;

        double ab = beta / A;
        lfA0 = ab + 1;
        lfA1 = ag;
        lfA2 = 1 - ab;
      }

      else if (type == FilterType.NOTCH)
      {
        lfB0 = 1.0;
        double ag = cs * -2.0;
        lfB1 = ag;
        lfB2 = 1.0;
        lfA0 = 1 + beta;
        lfA1 = ag;
        lfA2 = 1 - beta;
      }

      // 24bit fixed point coefs
      iCoefRatio[0] = (long)(lfB0 * 16777216.0 / lfA0);
      iCoefRatio[1] = (long)(lfB1 * 16777216.0 / lfA0);
      iCoefRatio[2] = (long)(lfB2 * 16777216.0 / lfA0);
      iCoefRatio[3] = (long)(lfA1 * 16777216.0 / lfA0);
      iCoefRatio[4] = (long)(lfA2 * 16777216.0 / lfA0);

      // single precision float coefs
      double fa0 = lfB0 / lfA0;
      fCoefRatio[0] = (float)fa0;
      double fa1 = lfB1 / lfA0;
      fCoefRatio[1] = (float)fa1;
      double fa2 = lfB2 / lfA0;
      fCoefRatio[2] = (float)fa2;
      double fb1 = lfA1 / lfA0;
      fCoefRatio[3] = (float)fb1;
      double fb2 = lfA2 / lfA0;
      fCoefRatio[4] = (float)fb2;

      lfCoefRatio[0] = fa0;
      lfCoefRatio[1] = fa1;
      lfCoefRatio[2] = fa2;
      lfCoefRatio[3] = fb1;
      lfCoefRatio[4] = fb2;
      Jump(0);       // No state, in intput/output, only "first tick" output and "tick outputs"
      Jumpf(0.0f);
      Jumplf(0.0);
    }

    // sets the sample rate, filter frequency and slope
    public void Initialize(double sampleRate, double filterFreq, double slope)
    {
      m_sampleRate = sampleRate;
      m_filterFreq = filterFreq;
      m_slope = slope;
      Initialize();
    }

    public void Initialize(FilterType type)
    {
      m_type = type;
      Initialize();
    }

    /// <summary>
    /// Every overload and SetSampleRate end up here, so any parameter change recomputes all three
    /// coefficient sets and clears all three histories.
    /// </summary>
    public void Initialize()
    {
      Initialize(m_type, m_sampleRate, m_filterFreq, m_slope);
    }

    // Just a wrapper on Initialize
    public void SetSampleRate(double sampleRate)
    {
      m_sampleRate = sampleRate;
      Initialize();
    }

    #region Long/Int/UInt/UShort/Short Data
    /// <summary>
    /// Fills input and output history with the same value. For a filter with unity DC gain, a
    /// constant input equal to value then continues without a start-up transient.
    /// </summary>
    public void Jump(long value) { iOutput[2] = iOutput[1] = iOutput[0] = iInput[2] = iInput[1] = iInput[0] = value; }

    /// <summary>
    /// Histories shift before the new output is computed. The output is clamped into [minimum,
    /// maximum] before it is stored, so the clamped value is what feeds back on the next tick.
    /// </summary>
    public long Tick(long input, long minimum, long maximum)
    {
      iInput[2] = iInput[1];
      iInput[1] = iInput[0];
      iInput[0] = input;

      iOutput[2] = iOutput[1];
      iOutput[1] = iOutput[0];

      long[] c = iCoefRatio;
      long[] o = iOutput;
      long[] i = iInput;

      // Coefficients carry 24 fraction bits, and the arithmetic >>24 rounds toward negative
      // infinity. Example: 8388608 (0.5) × 1000 = 8388608000, >> 24 = 500.
      iOutput[0] = (c[0] * (i[0]) - c[3] * (o[1]) - c[4] * (o[2]) + c[2] * (i[2]) + c[1] * (i[1])) >> 24;

      iOutput[0] = MathTables.ClampValue(iOutput[0], minimum, maximum);

      return iOutput[0];
    }
    #endregion

    #region Single Precision Float Data
    public void Jumpf(float value) { fOutput[2] = fOutput[1] = fOutput[0] = fInput[2] = fInput[1] = fInput[0] = value; }

    /// <summary>
    /// The weighted sum is accumulated in double and narrowed to float only at the end.
    /// </summary>
    public float Tickf(float input)
    {
      fInput[2] = fInput[1];
      fInput[1] = fInput[0];
      fInput[0] = input;

      fOutput[2] = fOutput[1];
      fOutput[1] = fOutput[0];

      float[] c = fCoefRatio;
      float[] o = fOutput;
      float[] i = fInput;

      fOutput[0] = (float)((double)c[1] * (i[1]) + (double)c[0] * (i[0]) + (double)c[2] * (i[2]) - (double)c[3] * (o[1]) - (double)c[4] * (o[2]));

      return fOutput[0];
    }
    #endregion

    #region Double Precision Float Data
    public void Jumplf(double value) { lfOutput[2] = lfOutput[1] = lfOutput[0] = lfInput[2] = lfInput[1] = lfInput[0] = value; }

    public double Ticklf(double input)
    {
      lfInput[2] = lfInput[1];
      lfInput[1] = lfInput[0];
      lfInput[0] = input;

      lfOutput[2] = lfOutput[1];
      lfOutput[1] = lfOutput[0];

      double[] c = lfCoefRatio;
      double[] o = lfOutput;
      double[] i = lfInput;

      lfOutput[0] = c[1] * (i[1]) + c[0] * (i[0]) + c[2] * (i[2]) - c[3] * (o[1]) - c[4] * (o[2]);
      return lfOutput[0];
    }
    #endregion

    #region Process (any [no endianess conversions] array)
    /// <summary>
    /// Each Process call preloads history with src[0] and restarts from it, so consecutive blocks
    /// share no state. An empty input returns an empty array.
    /// </summary>
    public double[] Process(double[] src)
    {
      int count = src.Length;
      double[] dest = new double[count];
      if (count <= 0)
        return dest;

      Jumplf(src[0]);

      for (int i = 0; i < count; ++i)
        dest[i] = Ticklf(src[i]);

      return dest;
    }

    public float[] Process(float[] src)
    {
      int count = src.Length;
      float[] dest = new float[count];
      if (count <= 0)
        return dest;

      Jumpf(src[0]);

      for (int i = 0; i < count; ++i)
        dest[i] = Tickf(src[i]);

      return dest;
    }

    /// <summary>
    /// uint samples are shifted into signed range and filtered in double. The clamp bounds map back
    /// exactly onto the uint range: -2147483647 + 2147483647 = 0 and 2147483648 + 2147483647 =
    /// 4294967295.
    /// </summary>
    public uint[] Process(uint[] src)
    {
      int count = src.Length;
      uint[] dest = new uint[count];
      if (count <= 0)
        return dest;

      Jumplf(u32toll(src[0]));

      for (int i = 0; i < count; ++i)
      {
        uint input = src[i];
        double result = Ticklf(u32toll(input));
        dest[i] = lltou32(MathTables.ClampValue((long)result, -2147483647L, 2147483648L));
      }

      return dest;
    }

    public int[] Process(int[] src)
    {
      int count = src.Length;
      int[] dest = new int[count];
      if (count <= 0)
        return dest;

      Jump(src[0]);

      for (int i = 0; i < count; ++i)
      {
        int input = src[i];
        // A lower bound of int.MinValue + 1 keeps the cast to int within range.
        long result = Tick(input, int.MinValue + 1, int.MaxValue);
        dest[i] = (int)result;
      }

      return dest;
    }

    public ushort[] Process(ushort[] src)
    {
      int count = src.Length;
      ushort[] dest = new ushort[count];
      if (count <= 0)
        return dest;

      Jump(u16toll(src[0]));

      for (int i = 0; i < count; ++i)
      {
        ushort input = src[i];
        // ushort samples are centred on 32767 and shifted left 16. The clamp range -32767·65536 ..
        // 32768·65536 becomes 0..65535 after lltou16's >>16 and +32767.
        long result = Tick(u16toll(input), (short.MinValue + 1) * 65536L, (short.MaxValue + 1) * 65536L);
        dest[i] = lltou16(result);
      }

      return dest;
    }

    public short[] Process(short[] src)
    {
      int count = src.Length;
      short[] dest = new short[count];
      if (count <= 0)
        return dest;

      Jump(i16toll(src[0]));

      for (int i = 0; i < count; ++i)
      {
        short input = src[i];
        // After lltoi16's >>16, the clamp bounds ±32767·65536 give short results in -32767..32767.
        long result = Tick(i16toll(input), (short.MinValue + 1) * 65536L, short.MaxValue * 65536L);
        dest[i] = lltoi16(result);
      }

      return dest;
    }
    #endregion

    #region Jump/Tick/Process (setting any state or processing sample by sample, one type per instanciation)
    /// <summary>
    /// Jump16, JumpLSB16, Jump32 and the matching Tick methods use the long history. JumpLSB32 and
    /// TickLSB32 use the double history. A Jump only affects Ticks of the same family.
    /// </summary>
    public void Jump16(short value) { Jump(i16toll(value)); }

    public void JumpLSB16(ushort value) { Jump(u16toll(value)); }

    public void Jump32(int value) { Jump(i32toll(value)); }

    public void JumpLSB32(uint value) { Jumplf(u32toll(value)); }

    public short Tick16(short input) { return lltoi16(Tick(i16toll(input), (short.MinValue + 1) * 65536L, short.MaxValue * 65536L)); }

    public ushort TickLSB16(ushort input) { long sum = u16toll(input); return lltou16(Tick(sum, (short.MinValue + 1) * 65536L, (short.MaxValue + 1) * 65536L)); }

    public int Tick32(int input) { return (int)Tick(input, int.MinValue + 1, int.MaxValue); }

    public uint TickLSB32(uint input)
    {
      double result = Ticklf(u32toll(input));
      return lftou32(MathTables.ClampValue((long)result, -2147483647L, 2147483648L));
    }
    #endregion

    #region Casting, Range and Typing help functions
    // int16 (signed 16) to long ( signed 64 )
    long i16toll(short value)
    {
      // The 16 extra low bits give fractional headroom in fixed point. Example: 100 becomes
      // 6553600.
      return (long)(value) << 16;
    }

    // uint16 (unsigned 16) to long ( signed 64 )
    long u16toll(ushort value)
    {
      // ushort.MaxValue / 2 is integer division, giving 32767. So 0 maps to -32767 << 16 and 65535
      // maps to 32768 << 16.
      return ((long)value - ushort.MaxValue / 2) << 16;
    }

    // int32 (signed 32) to long ( signed 64 )
    long i32toll(int value)
    {
      return value;
    }

    long u32toll(uint value)
    {
      // Maps 0 to -2147483647 and uint.MaxValue to 2147483648.
      return (long)(value) - 2147483647; // int32 maximum to 0, uint32 range to int32 range
    }

    // uint (unsigned 32) to float (floating point single prec.)
    float u32tof(uint value)
    {
      return (long)((uint)value - 2147483647);
    }

    // uint (unsigned 32) to double (floating point double prec.)
    double u32tolf(uint value)
    {
      return (long)(value - 2147483647);
    }

    #endregion
    short lltoi16(long value)
    {
      return (short)((long)(value) >> 16);  // Only using MSB of result
    }

    // long (signed 64) to ushort (unsigned 16)
    ushort lltou16(long value)
    {
      // Inverse of u16toll: the >>16 drops the fraction bits and +32767 restores the unsigned
      // offset.
      return (ushort)((long)(value >> 16) + ushort.MaxValue / 2); // Only using MSB of result, again
    }

    // long (signed 64) to int32 (signed 32)
    int lltoi32(long value)
    {
      return (int)value;
    }

    // long (signed 64) to uint (unsigned 32)
    uint lltou32(long value)
    {
      return (uint)((long)value + 2147483647); // 0 to int32 maximum, int32 range to uint32 range
    }

    // float (floating point single prec.) to uint (unsigned 32)
    uint ftou32(float value)
    {
      return (uint)((long)value + 2147483647); // 0 to int32 maximum, int32 range to uint32 range
    }

    // double (floating point double prec.) to uint (unsigned 32)
    uint lftou32(double value)
    {
      return (uint)((long)value + 2147483647);
    }
  }
}
