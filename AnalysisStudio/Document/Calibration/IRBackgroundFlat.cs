using System;

namespace AnalysisStudio.Document.Calibration
{
  /// <summary>
  /// Summary description for IRBackgroundFlat.
  /// </summary>
  public class IRBackgroundFlat : IRBackground, ICloneable
  {
    /// <summary>
    /// Scale factor to return.
    /// </summary>
    public double ScaleFactor { get; set; }

    public IRBackgroundFlat()
    {
      // A factor of 1 leaves the data unchanged.
      ScaleFactor = 1;
    }

    public IRBackgroundFlat(double scale) : this()
    {
      ScaleFactor = scale;
    }

    /// <summary>
    /// DeepCopy constructor.
    /// </summary>
    public IRBackgroundFlat(IRBackgroundFlat obj)
      : this()
    {
      Copy(obj);
    }

    /// <summary>
    /// DeepCopy base file.
    /// </summary>
    /// <param name="obj"></param>
    public IRBackgroundFlat(IRBackground obj)
      : this()
    {
      // Only the base fields are copied here, so ScaleFactor keeps the 1 set by this().
      Copy(obj);
    }

    /// <summary>
    /// Retuns scale factor.
    /// </summary>
    /// <param name="wavenumber"></param>
    /// <returns></returns>
    public override double Scale(double wavenumber)
    {
      // The wavenumber is ignored, and the same factor applies across the whole spectrum.
      return ScaleFactor;
    }

    /// <summary>
    /// Deep copies another IRBackgroundFlat object.
    /// </summary>
    /// <param name="obj"></param>
    public void Copy(IRBackgroundFlat obj)
    {
      // Base fields are copied first, then the flat factor.
      base.Copy(obj);
      ScaleFactor = obj.ScaleFactor;
    }

    /// <summary>
    /// Implementation of IClonable interface.
    /// </summary>
    /// <returns></returns>
    public override object Clone()
    {
      return new IRBackgroundFlat(this);
    }
  }
}
