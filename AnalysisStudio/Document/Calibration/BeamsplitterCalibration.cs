using System;

namespace AnalysisStudio.Document.Calibration
{
  using System;
  using System.IO;
  using System.Text;
  using System.Xml.Serialization;

  /// <summary>
  /// This class represents a BeamsplitterCal file.  This file contains single beam spectra
  /// for a particular beamplitter. This beamsplitter cal is cooperated into the correction file
  /// to correct for the beamsplitter in the background
  /// </summary>
  public class DocumentFileBeamsplitterCal : ICloneable
  {
    /// <summary>
    /// Original filename used to create file.
    /// </summary>
    [XmlElement("FileName")]
    public string FileName = "";

    /// <summary>
    /// Unique Identifier for this beamsplitter calibration.
    /// </summary>
    [XmlElement("ID")]
    public string ID = System.Guid.NewGuid().ToString();

    /// <summary>
    /// Starting wavenumber of this background file, in cm-1.
    /// </summary>
    [XmlElement("StartWavenumber")]
    public double StartWavenumber = 100;

    /// <summary>
    /// End wavenumber of this background file, in cm-1.
    /// </summary>
    [XmlElement("EndWavenumber")]
    public double EndWavenumber = 3600;

    /// <summary>
    /// Beamplitter single beam data table.  Units are optical units
    /// </summary>
    [XmlArray("Table")]
    public double[] Table = new double[1];

    /// <summary>
    /// Base constructor.
    /// </summary>
    public DocumentFileBeamsplitterCal()
    { }

    /// <summary>
    /// DeepCopy constructor.
    /// </summary>
    public DocumentFileBeamsplitterCal(DocumentFileBeamsplitterCal obj)
      : this()
    {
      // Copy overwrites every field, including the fresh ID from the field initializer, so the
      // copy keeps the source's ID.
      Copy(obj);
    }

    /// <summary>
    /// Gets the wavenumber increment of this background in cm-1.
    /// </summary>
    public double WavenumIncr
    {
      get
      {
        // With N table points there are N-1 intervals. For example, the default 100 to 3600 cm-1
        // over 3501 points gives 1 cm-1. Fewer than two points gives 0.
        if (Table != null && Table.Length >= 2)
          return (EndWavenumber - StartWavenumber) / (Table.Length - 1);
        else
          return 0;
      }
    }

    /// <summary>
    /// Returns true if the specified wavenumber is inside the recorded range of this background.
    /// </summary>
    /// <param name="wavenumber"></param>
    /// <returns></returns>
    public bool Contains(double wavenumber)
    {
      // The range is normalized so that a table stored high to low (Start greater than End) is
      // also checked correctly.
      double start = Math.Min(StartWavenumber, EndWavenumber);
      double end = Math.Max(StartWavenumber, EndWavenumber);
      if (wavenumber < start || wavenumber > end)
        return false;

      double incr = WavenumIncr;
      // Truncation gives the grid point at or below the wavenumber. For example, Start 100,
      // increment 1 and 150.7 give index 50.
      int index = (int)((wavenumber - StartWavenumber) / incr);
      // Interpolation reads index+1, so an index on or past the last point is rejected.
      if (index >= Table.Length - 1 || index < 0)
        return false;

      double wavenumDiff = incr * index;
      // A zero fractional offset means the wavenumber falls exactly on a grid point, so only that
      // entry must be valid. Otherwise both neighbours must be. NaN or zero marks a gap.
      if (((wavenumber - StartWavenumber) - wavenumDiff) / incr == 0)
      {
        if (Double.IsNaN(Table[index]) || 0 == Table[index])
          return false;
      }
      else if (Double.IsNaN(Table[index]) || Double.IsNaN(Table[index + 1]) || 0 == Table[index] || 0 == Table[index + 1])
        return false;

      return true;
    }

    /// <summary>
    /// Returns the background scale factor at the specified wavenumber. Returns NaN if this background 
    /// does not provide a scale for the specified wavenumber.  Multiply this number by the interferogram
    /// values to correct for the beamsplitter
    /// gthis is the optical power of the beamsplitter in the ALT position
    /// </summary>
    /// <param name="wavenumber"></param>
    /// <returns></returns>
    public double Scale(double wavenumber)
    {
      // NaN is the result whenever no valid value can be produced.
      double ret = Double.NaN;

      double begin = Math.Min(StartWavenumber, EndWavenumber);
      double end = Math.Max(StartWavenumber, EndWavenumber);
      int Length = Table.Length;
      // An empty table returns 1.0, which is a neutral scale.
      if (Length <= 0)
        return 1.0;

      // Below the range, the endpoint value is returned. An invalid entry at the start of the
      // table yields NaN, while one at the end yields 0.
      if (wavenumber <= begin)
      {
        if (begin == StartWavenumber)
          ret = Double.IsNaN(Table[0]) || 0 == Table[0] ? Double.NaN : Table[0];
        else
          ret = Double.IsNaN(Table[Length - 1]) || 0 == Table[Length - 1] ? 0 : Table[Length - 1];
        return ret;
      }
      // Above the range the same clamping applies, with the same NaN-at-start and 0-at-end rule.
      if (wavenumber >= end)
      {
        if (end == EndWavenumber)
          ret = Double.IsNaN(Table[Length - 1]) || 0 == Table[Length - 1] ? 0 : Table[Length - 1];
        else
          ret = Double.IsNaN(Table[0]) || 0 == Table[0] ? Double.NaN : Table[0];
        return ret;
      }

      double incr = WavenumIncr;
      int index = (int)((wavenumber - StartWavenumber) / incr);
      // Rounding can push the index onto or past the last point, so the last entry is returned, or
      // 0 if it is zero.
      if (index >= Length - 1)
      {
        if (0 != Table[Length - 1])
          return Table[Length - 1];
        else
          return 0;
      }
      if (index < 0)
      {
        if (0 != Table[0])
          return Table[0];
        else
          return 0;
      }

      double wavenumDiff = incr * index;
      // This is the fraction of the way from point index to index+1, in [0, 1). For 150.7 with
      // Start 100 and increment 1 it is 0.7.
      double wavenumDiffOffset = ((wavenumber - StartWavenumber) - wavenumDiff) / incr;
      if (wavenumDiffOffset == 0)
      {
        if (Double.IsNaN(Table[index]) || 0 == Table[index])
          ret = Double.NaN;
        else
        {
          ret = Table[index];
        }
      }
      else if (Double.IsNaN(Table[index]) || Double.IsNaN(Table[index + 1]) || 0 == Table[index] || 0 == Table[index + 1])
        ret = Double.NaN;
      else
      {
        // Linear interpolation. With Table[50]=2 and Table[51]=4 at offset 0.7, the result is 3.4.
        ret = Table[index] + (Table[index + 1] - Table[index]) * wavenumDiffOffset;
      }

      return ret;
    }

    /// <summary>
    /// Writes this beamsplitter calibration to xml file.
    /// </summary>
    /// <param name="filename"></param>
    public void Serialize(string filename)
    {
      // FileMode.Create truncates any existing file. The XML is written as UTF-16.
      using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
      using (StreamWriter writer = new StreamWriter(fs, Encoding.Unicode))
      {
        XmlSerializer serializer = new XmlSerializer(GetType());
        serializer.Serialize(writer, this);
      }
    }

    /// <summary>
    /// Reads beamsplitter calibration from xml file.
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    public static DocumentFileBeamsplitterCal Deserialize(string filename)
    {
      DocumentFileBeamsplitterCal bkg = null;
      // A missing file returns null instead of throwing, so callers must check the result.
      if (File.Exists(filename))
      {
        using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(DocumentFileBeamsplitterCal));
          bkg = (DocumentFileBeamsplitterCal)serializer.Deserialize(fs);
        }
      }
      return bkg;
    }

    /// <summary>
    /// Deep copy an array of doubles.
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private static double[] DeepCopy(double[] obj)
    {
      if (obj == null)
        return null;

      if (obj.Length == 0)
        return new double[0];

      double[] dup = new double[obj.Length];
      // BlockCopy counts bytes, not elements, hence the length times sizeof(double).
      Buffer.BlockCopy(obj, 0, dup, 0, obj.Length * sizeof(double));
      return dup;
    }

    /// <summary>
    /// Implementation of IClonable interface.
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
      return new DocumentFileBeamsplitterCal(this);
    }

    /// <summary>
    /// DeepCopy algorithm.
    /// </summary>
    /// <param name="obj"></param>
    public void Copy(DocumentFileBeamsplitterCal obj)
    {
      FileName = obj.FileName;
      ID = obj.ID;
      StartWavenumber = obj.StartWavenumber;
      EndWavenumber = obj.EndWavenumber;
      // The table is duplicated so that edits to the copy never reach the source.
      Table = DeepCopy(obj.Table);

    }

  }
}
