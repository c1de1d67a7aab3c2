using System;
using System.IO;
using System.Text;
using System.Xml;
namespace AnalysisStudio.Document.Calibration
{
  using System.Xml.Serialization;

  /// <summary>
  /// This class represents an IRBackground file.  An IRBackground file contains single beam spectra
  /// for an IR LED.  You will use this file to remove IR LED shape distortions from your spectrum.
  /// This file also contains attenuator settings, which you use to compute background values above 1000
  /// cm-1, where the IR intensity becomes low enough to require attenuation.
  /// </summary>
  public class IRBackground : ICloneable
  {
    /// <summary>
    /// Original filename used to create file.
    /// </summary>
    [XmlElement("FileName")]
    public string FileName = "";

    /// <summary>
    /// Unique Identifier for this IRBackground.
    /// </summary>
    [XmlElement("ID")]
    public string ID = System.Guid.NewGuid().ToString();

    /// <summary>
    /// Polarizer position during this acquisition, in degrees.
    /// </summary>
    [XmlElement("PolarizerPosition")]
    public Nullable<double> PolarizerPosition = null;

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
    /// Average energy of the data in this background.  You will use this to convert all
    /// data to percentages.
    /// </summary>
    [XmlElement("EnergyRange")]
    public double EnergyRange = 10;

    /// <summary>
    /// Amount to scale reference values (all these are documented in pcAFM).
    /// </summary>
    [XmlElement("UnitScale")]
    public double UnitScale = 20000;

    /// <summary>
    /// Offset for raw values.
    /// </summary>
    [XmlElement("UnitOffset")]
    public double UnitOffset = 0;

    /// <summary>
    /// String indicating units that data is taken in.  For example, this is how you find out if you're
    /// supposed to be attenuating your IR LED.
    /// </summary>
    [XmlElement("Units")]
    public string Units = "μW";

    /// <summary>
    /// Scale factors corrected for attenuator power settings
    /// </summary>
    [XmlArray("AttenuatorPower")]
    public double[] AttenuatorPower;

    /// <summary>
    /// Reference data table.  This array is used to create your IR LED intensity correction, which
    /// is then passed to an IRComplexComputation.
    /// </summary>
    [XmlArray("Table")]
    public double[] Table = new double[1];

    [XmlElement("IRSweepSpeed")]
    public Nullable<double> fastIRSweepSpeed = null;

    [XmlElement("IRSweepResolution")]
    public Nullable<double> fastIRSweepResolution = null;

    [XmlElement("IRSweepTimeConstant")]
    public Nullable<double> fastIRTimeConstantSec = null;

    [XmlElement("IRSweepSampleDelay")]
    public Nullable<double> fastIRSampleDelaySec = null;

    /// <summary>
    /// Converts the specified raw data value to what is shown on the MMIwin LabIR unit display.
    /// </summary>
    /// <param name="raw"></param>
    /// <returns></returns>
    public double RawToUnits(double raw)
    {
      return UnitScale * raw + UnitOffset;
    }
    public double UnitsToRaw(double value)
    {
      return (value - UnitOffset) / UnitScale;
    }

    /// <summary>
    /// Writes this IRBackground to xml file.
    /// </summary>
    /// <param name="filename"></param>
    public void Serialize(string filename)
    {
      using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
      using (StreamWriter writer = new StreamWriter(fs, Encoding.Unicode))
      {
        XmlSerializer serializer = new XmlSerializer(GetType());
        serializer.Serialize(writer, this);
      }
    }

    /// <summary>
    /// Reads IRBackground from xml file.
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    public static IRBackground Deserialize(string filename)
    {
      IRBackground bkg = null;
      if (File.Exists(filename))
      {
        using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(IRBackground));
          bkg = (IRBackground)serializer.Deserialize(fs);
          if (bkg.Table.Length == 0)
          {
            fs.Seek(0, SeekOrigin.Begin);
            XmlSerializer badSer = new XmlSerializer(typeof(BadFormat));
            BadFormat bad = (BadFormat)badSer.Deserialize(fs);
            if (bad.Table != null && bad.Table.Length > 0)
            {
              bkg.Table = bad.Table;
              bkg.AttenuatorPower = bad.AttenuatorPower;
            }
          }
        }
      }
      return bkg;
    }

    /// <summary>
    /// Duplicates this IR background file without copying the ID.
    /// </summary>
    /// <returns></returns>
    public IRBackground Duplicate()
    {
      IRBackground found = (IRBackground)Clone();
      found.ID = System.Guid.NewGuid().ToString();
      return found;
    }

    /// <summary>
    /// DeepCopy algorithm.
    /// </summary>
    /// <param name="obj"></param>
    public void Copy(IRBackground obj)
    {
      StartWavenumber = obj.StartWavenumber;
      EndWavenumber = obj.EndWavenumber;
      EnergyRange = obj.EnergyRange;
      UnitScale = obj.UnitScale;
      UnitOffset = obj.UnitOffset;
      Units = obj.Units;
      PolarizerPosition = obj.PolarizerPosition;
      Table = DeepCopy(obj.Table);
      AttenuatorPower = DeepCopy(obj.AttenuatorPower);
      FileName = obj.FileName;
      ID = obj.ID;
      fastIRSweepSpeed = obj.fastIRSweepSpeed;
      fastIRSweepResolution = obj.fastIRSweepResolution;
      fastIRTimeConstantSec = obj.fastIRTimeConstantSec;
      fastIRSampleDelaySec = obj.fastIRSampleDelaySec;
    }

    public void ExportToCSV(TextWriter writer, char separator)
    {
      double wavenum = StartWavenumber;
      double incr = WavenumIncr;
      for (int i = 0; i < Table.Length; i++)
      {
        if (AttenuatorPower == null || AttenuatorPower.Length != Table.Length)
          writer.Write(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}{2}\r\n", wavenum, separator, RawToUnits(Table[i])));
        else
          writer.Write(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}{2}{1}{3}\r\n", wavenum, separator, RawToUnits(Table[i]), AttenuatorPower[i]));
        wavenum += incr;
      }
    }
    /// <summary>
    /// Gets the wavenumber increment of this background in cm-1.
    /// </summary>
    public double WavenumIncr
    {
      get
      {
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
      double start = Math.Min(StartWavenumber, EndWavenumber);
      double end = Math.Max(StartWavenumber, EndWavenumber);
      if (wavenumber < start || wavenumber > end)
        return false;

      double incr = WavenumIncr;
      int index = (int)((wavenumber - StartWavenumber) / incr);
      if (index >= Table.Length - 1 || index < 0)
        return false;

      double wavenumDiff = incr * index;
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
    /// does not provide a scale for the specified wavenumber.
    /// </summary>
    /// <param name="wavenumber"></param>
    /// <returns></returns>
    public virtual double Scale(double wavenumber)
    {
      double ret = Double.NaN;

      double begin = Math.Min(StartWavenumber, EndWavenumber);
      double end = Math.Max(StartWavenumber, EndWavenumber);
      int Length = Table.Length;
      if (Length <= 0)
        return 1.0;

      if (wavenumber <= begin)
      {
        if (begin == StartWavenumber)
          ret = Double.IsNaN(Table[0]) || 0 == Table[0] ? Double.NaN : 1.0 / Table[0];
        else
          ret = Double.IsNaN(Table[Length - 1]) || 0 == Table[Length - 1] ? 0 : 1.0 / Table[Length - 1];
        if (AttenuatorPower != null && Table.Length == AttenuatorPower.Length)
          ret *= AttenuatorPower[0];
        return ret;
      }
      if (wavenumber >= end)
      {
        if (end == EndWavenumber)
          ret = Double.IsNaN(Table[Length - 1]) || 0 == Table[Length - 1] ? 0 : 1.0 / Table[Length - 1];
        else
          ret = Double.IsNaN(Table[0]) || 0 == Table[0] ? Double.NaN : 1.0 / Table[0];
        if (AttenuatorPower != null && Table.Length == AttenuatorPower.Length)
          ret *= AttenuatorPower[Length - 1];
        return ret;
      }

      double incr = WavenumIncr;
      int index = (int)((wavenumber - StartWavenumber) / incr);
      if (index >= Length - 1)
      {
        if (0 != Table[Length - 1])
          return 1.0 / Table[Length - 1];
        else
          return 0;
      }
      if (index < 0)
      {
        if (0 != Table[0])
          return 1.0 / Table[0];
        else
          return 0;
      }

      double wavenumDiff = incr * index;
      double wavenumDiffOffset = ((wavenumber - StartWavenumber) - wavenumDiff) / incr;
      if (wavenumDiffOffset == 0)
      {
        if (Double.IsNaN(Table[index]) || 0 == Table[index])
          ret = Double.NaN;
        else
        {
          ret = 1.0 / Table[index];
          if (AttenuatorPower != null && Table.Length == AttenuatorPower.Length)
            ret *= AttenuatorPower[index];
        }
      }
      else if (Double.IsNaN(Table[index]) || Double.IsNaN(Table[index + 1]) || 0 == Table[index] || 0 == Table[index + 1])
        ret = Double.NaN;
      else
      {
        ret = 1.0 / (Table[index] + (Table[index + 1] - Table[index]) * wavenumDiffOffset);
        if (AttenuatorPower != null && Table.Length == AttenuatorPower.Length)
          ret *= AttenuatorPower[index] + (AttenuatorPower[index + 1] - AttenuatorPower[index]) * wavenumDiffOffset;
      }

      return ret;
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
      Buffer.BlockCopy(obj, 0, dup, 0, obj.Length * sizeof(double));
      return dup;
    }

    #region ICloneable Members

    /// <summary>
    /// Implementation of IClonable interface.
    /// </summary>
    /// <returns></returns>
    public virtual object Clone()
    {
      return new IRBackground(this);
    }

    #endregion

    /// <summary>
    /// Default constructor.
    /// </summary>
    public IRBackground()
    {
    }

    public IRBackground(IRBackground obj) : this()
    {
      Copy(obj);
    }

    [XmlType("IRBackground")]
    public class BadFormat
    {
      /// <summary>
      /// Original filename used to create file.
      /// </summary>
      [XmlElement("FileName")]
      public string FileName = "";

      /// <summary>
      /// Unique Identifier for this IRBackground.
      /// </summary>
      [XmlElement("ID")]
      public string ID = System.Guid.NewGuid().ToString();

      /// <summary>
      /// Polarizer position during this acquisition, in degrees.
      /// </summary>
      [XmlElement("PolarizerPosition")]
      public Nullable<double> PolarizerPosition = null;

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
      /// Average energy of the data in this background.  You will use this to convert all
      /// data to percentages.
      /// </summary>
      [XmlElement("EnergyRange")]
      public double EnergyRange = 10;

      /// <summary>
      /// Amount to scale reference values (all these are documented in pcAFM).
      /// </summary>
      [XmlElement("UnitScale")]
      public double UnitScale = 20000;

      /// <summary>
      /// Offset for raw values.
      /// </summary>
      [XmlElement("UnitOffset")]
      public double UnitOffset = 0;

      /// <summary>
      /// String indicating units that data is taken in.  For example, this is how you find out if you're
      /// supposed to be attenuating your IR LED.
      /// </summary>
      [XmlElement("Units")]
      public string Units = "μW";

      /// <summary>
      /// Scale factors corrected for attenuator power settings
      /// </summary>
      [XmlElement("AttenuatorPower")]
      public Double[] AttenuatorPower;

      /// <summary>
      /// Reference data table.  This array is used to create your IR LED intensity correction, which
      /// is then passed to an IRComplexComputation.
      /// </summary>
      [XmlElement("Table")]
      public double[] Table = new double[1];
    }
  }
}
