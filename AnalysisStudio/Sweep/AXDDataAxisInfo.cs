/*
 * Holds display details for one data axis as plain strings, with no behaviour of its own.
 */
using System.Windows;
using Lorvovia.Metric;

namespace AnalysisStudio.Sweep
{
   public class AXDDataAxisInfo
   {
      public string ID;
      public string DataSignal;
      public string Units;
      public string Label;
      public string Color;
      public string Caption;

   }
}
