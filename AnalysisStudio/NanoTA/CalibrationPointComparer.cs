/*
 * Sorts ListView rows by the numeric value of their first column's text, read through a DataValue.
 */
using System;
using System.Windows.Forms;
using Lorvovia.Metric;

namespace AnalysisStudio.NanoTA
{

  public class CalibrationPointComparer : System.Collections.IComparer
  {
    public int Compare(Object x, Object y)
    {
      ListViewItem xlist = (ListViewItem)x;
      ListViewItem ylist = (ListViewItem)y;

      DataValue xItem = new DataValue();
      xItem.String = xlist.SubItems[0].Text;

      DataValue yItem = new DataValue();
      yItem.String = ylist.SubItems[0].Text;

      // Truncating the difference to int makes values less than one apart compare equal: 2.9
      // versus 2.0 gives 0.
      return (int)(xItem.Value - yItem.Value);
    }
  }

}
