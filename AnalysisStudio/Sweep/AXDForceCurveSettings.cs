/*
 * Holds force curve parameters as strings so they can be stored and duplicated. The copy
 * constructor and Clone both go through Copy, so a field added to the class must also be added
 * there, or it will not survive cloning.
 */
using System;

namespace AnalysisStudio.Sweep
{
  public class AXDForceCurveSettings : ICloneable
   {
      public string ID = "";
      public string zlimit;
      public string zrange;
      public string rate;
      public string resolution;
      public string limitMode;
      public string triggerValue;
      public string triggerSignal;
      public AXDForceCurveSettings()
      {
      }

      public AXDForceCurveSettings(AXDForceCurveSettings obj):this()
      {
         Copy(obj);
      }

      public void Copy(AXDForceCurveSettings obj)
      {
         ID = obj.ID;
         zlimit = obj.zlimit;
         zrange = obj.zrange;
         rate = obj.rate;
         resolution = obj.resolution;
         limitMode = obj.limitMode;
         triggerValue = obj.triggerValue;
         triggerSignal = obj.triggerSignal;
      }

      public object Clone()
      {
         return new AXDForceCurveSettings(this);
      }
   }
}
