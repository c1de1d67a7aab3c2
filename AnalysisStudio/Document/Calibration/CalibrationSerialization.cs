using System;
using System.Xml;

namespace AnalysisStudio.Document.Calibration
{
  /// <summary>
  /// This calibration class encapsulates the correction list of values and the 
  /// polynomial fit that represents the same points.  
  /// </summary>
  internal class calibration
  {
    /// <summary>
    /// List of correction points.
    /// </summary>
    public datapoints DataPoints;
    /// <summary>
    /// Polynomial fit coefficients.
    /// </summary>
    public coefficients Coefficients;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public calibration()
    {
    }

    /// <summary>
    /// This function serializes the data points and polynomial fit to an xml node. 
    /// </summary>
    /// <param name="doc">
    /// Node containing the two objects.
    /// </param>
    /// <returns></returns>
    public XmlNode Serialize(XmlDocument doc)
    {
      // Coefficients are written before data points. Both must be set or serialization throws.
      XmlNode node = doc.CreateNode(XmlNodeType.Element, "calibration", "");
      node.AppendChild(Coefficients.Serialize(doc));
      node.AppendChild(DataPoints.Serialize(doc));
      return node;
    }

    /// <summary>
    /// This function reads the calibration from an xml node.
    /// </summary>
    /// <param name="xml"></param>
    /// <returns></returns>
    public static calibration Deserialize(string xml)
    {
      // Any parse failure discards the whole calibration and returns null.
      try
      {
        calibration cal = new calibration();
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        // Children may come in any order, and unknown names are ignored. A missing child leaves
        // its field null.
        foreach (XmlNode node in doc.DocumentElement.ChildNodes)
        {
          // Both "data" and "datapoints" are accepted as the data point element name.
          if (node.Name == "data" || node.Name == "datapoints")
            cal.DataPoints = datapoints.Deserialize(node.OuterXml);
          else if (node.Name == "coefficients")
            cal.Coefficients = coefficients.Deserialize(node.OuterXml);
        }
        return cal;

      }
      catch 
      {
        return null;
      }
    }
  }

  #region Data Point
  /// <summary>
  /// A list of datapoints to be used as the correction for wavenumber calibration.
  /// </summary>
  internal class datapoints
  {
    /// <summary>
    /// Array of x values for data points.
    /// </summary>
    public double[] DataX;
    
    /// <summary>
    /// Array of y values for data points.
    /// </summary>
    public double[] DataY;
    
    /// <summary>
    /// This function serializes what is implied by the type to an xml node.
    /// </summary>
    /// <param name="doc">
    /// Node containing values.
    /// </param>
    /// <returns></returns>
    public XmlNode Serialize(XmlDocument doc)
    {
      XmlNode node = doc.CreateNode(XmlNodeType.Element, "datapoints", "");
      // DataY must be at least as long as DataX.
      for (int i = 0; i < DataX.Length; ++i)
      {
          XmlNode child = doc.CreateNode(XmlNodeType.Element, "p", "");
          // Each point is stored as "x y", separated by a single space, which ReadDataPoint splits
          // on.
          child.InnerText = DataX[i] + " " + DataY[i];
          node.AppendChild(child);
      }
      return node;
    }

    /// <summary>
    /// This function reads data points from an xml node.
    /// </summary>
    /// <param name="xml"></param>
    /// <returns></returns>
    public static datapoints Deserialize(string xml)
    {
      try
      {
        datapoints data = new datapoints();
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        // "*" matches every descendant element, not only direct children, and each match becomes
        // one point.
        XmlNodeList list = doc.DocumentElement.GetElementsByTagName("*");
        data.DataX = new double[list.Count];
        data.DataY = new double[list.Count];

        for (int i = 0; i < list.Count; i++)
        {
          // The same text is split twice: part 0 is x and part 1 is y.
          data.DataX[i] = ReadDataPoint(0, list[i].InnerText);
          data.DataY[i] = ReadDataPoint(1, list[i].InnerText);
        }
        return data;
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// This function extracts the double values from the string list created in the 
    /// deserialize function.
    /// </summary>
    /// <param name="index">
    /// This referes to which value in the list of values is used. X or Y.
    /// </param>
    /// <param name="text">
    /// The string of values read from the xml node.
    /// </param>
    /// <returns></returns>
    private static double ReadDataPoint(int index, string text)
    {
      try
      {
        // A missing part or unparseable text falls to the catch, so that coordinate becomes 0
        // rather than failing the whole list.
        return Program.Double((text.Split(' '))[index]);
      }
      catch
      {
        return 0;
      }
    }
    /// <summary>
    /// This function allocates the array of datapoints based on the passed in size. 
    /// </summary>
    /// <param name="size">
    /// This size is the number of datapoints you are using.
    /// </param>
    public void AllocData(int size)
    {
      // Both arrays are replaced with zero-filled ones of equal length, and any earlier data is
      // dropped.
      DataX = new double[size];
      DataY = new double[size];
    }
  }

  #endregion
  #region Coefficients
  /// <summary>
  /// This class extrapulates the polynomial fit to an object that can be serialized.
  /// </summary>
  internal class coefficients
  {
    /// <summary>
    /// Array of coefficient values.
    /// </summary>
    public double[] Coefficients;    // Polynomial fit coefficients.
    /// <summary>
    /// Flag signaling what type of polynomial is being used.
    /// </summary>
    public string Function = "none";
    
    /// <summary>
    /// Default constructor.
    /// </summary>
    public coefficients()
    {
    }

    /// <summary>
    /// This function serializes the class data to an xml node.
    /// </summary>
    /// <param name="doc">
    /// node containing the values.
    /// </param>
    /// <returns></returns>
    public XmlNode Serialize(XmlDocument doc)
    {
      XmlNode node = doc.CreateNode(XmlNodeType.Element, "coefficients", "");
      // The function attribute is always written, even when its value is "none".
      XmlAttribute attr = doc.CreateAttribute("function");
      attr.InnerText = Function;
      node.Attributes.Append(attr);
      // Null coefficients write only the attribute. Reading that back gives an empty array, not
      // null.
      if (Coefficients != null)
      {
        for (int i = 0; i < Coefficients.Length; ++i)
        {
          XmlNode child = doc.CreateNode(XmlNodeType.Element, "c", "");
          child.InnerText = Coefficients[i].ToString();
          node.AppendChild(child);
        }
      }
      return node;
    }

    /// <summary>
    /// This function attempts to read a polynomial fit from an xml node.
    /// </summary>
    /// <param name="xml"></param>
    /// <returns></returns>
    public static coefficients Deserialize(string xml)
    {
      try
      {
        coefficients coeff = new coefficients();
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        try
        {
          // A missing attribute makes the indexer return null, and the resulting exception falls
          // back to "none".
          coeff.Function = doc.DocumentElement.Attributes["function"].InnerText;
        }
        catch
        {
          coeff.Function = "none";
        }
        XmlNodeList list = doc.DocumentElement.GetElementsByTagName("*");
        coeff.Coefficients = new double[list.Count];

        for (int i = 0; i < list.Count; ++i)
        {
          // An unparseable coefficient becomes 0 instead of aborting the read.
          coeff.Coefficients[i] = ReadDataPoint(list[i].InnerText);
        }
        return coeff;
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// This function reads a double value from the list of doubles created by the string text.
    /// </summary>
    /// <param name="text">
    /// The string of values extracted from the xml node.
    /// </param>
    /// <returns></returns>
    private static double ReadDataPoint(string text)
    {
      try
      {
        return Program.Double(text);
      }
      catch
      {
        return 0;
      }
    }
  }
  #endregion
}
