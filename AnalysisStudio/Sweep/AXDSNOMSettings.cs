/*
 * Holds SNOM acquisition and sweep parameters together with hop detection options. Both the copy
 * constructor and Clone duplicate them through Copy, so a clone carries every field of the source.
 */
using System;

namespace AnalysisStudio.Sweep
{
  public class AXDSNOMSettings : ICloneable
   {
      /// <summary>
      /// ID starts as an empty string, while the other string fields stay null until set.
      /// </summary>
      public string ID = string.Empty;
      public string Wavenumber;
      public string Harmonic;
      public string TimeConstant;
      public string SourcePower;
      public string RefArmPower;
      public string SweepStart;
      public string SweepEnd;
      public string SweepRate;
      public string SweepDataRate;
      public bool SweepBothWays;
      public string PosSyncDistance;
      public bool AutoRefAcquireEnabled;
      public bool ShowRawSpectra;
      public bool AutoReacquireInterferogramEnabled;
      /// <summary>
      /// Each of the three hop detection checks has an enable flag here and a matching threshold
      /// below. A new instance leaves all of them off, with the tries count and thresholds at zero.
      /// </summary>
      public bool HopDetectionRMSEnabled;
      public bool HopDetectionDerivativeEnabled;
      public bool HopDetectionLowPowerEnabled;
      public int  HopDetectionNumOfTries;
      public double HopDetectionRMSThreshold;
      public double HopDetectionDerivativeThreshold;
      public double HopDetectionLowPowerThreshold;

      public AXDSNOMSettings()
      {
      }

      public AXDSNOMSettings(AXDSNOMSettings obj):this()
      {
         Copy(obj);
      }

      /// <summary>
      /// Overwrites every field of this instance with obj's values. obj must not be null, or the
      /// first access throws NullReferenceException.
      /// </summary>
      public void Copy(AXDSNOMSettings obj)
      {
         ID = obj.ID;
         Wavenumber = obj.Wavenumber;
         Harmonic = obj.Harmonic;
         TimeConstant = obj.TimeConstant;
         SourcePower = obj.SourcePower;
         RefArmPower = obj.RefArmPower;
         SweepStart = obj.SweepStart;
         SweepEnd = obj.SweepEnd;
         SweepRate = obj.SweepRate;
         SweepDataRate = obj.SweepDataRate;
         SweepBothWays = obj.SweepBothWays;
         PosSyncDistance = obj.PosSyncDistance;
         AutoRefAcquireEnabled = obj.AutoRefAcquireEnabled;
         ShowRawSpectra = obj.ShowRawSpectra;
         AutoReacquireInterferogramEnabled = obj.AutoReacquireInterferogramEnabled;
         HopDetectionRMSEnabled = obj.HopDetectionRMSEnabled;
         HopDetectionDerivativeEnabled = obj.HopDetectionDerivativeEnabled;
         HopDetectionLowPowerEnabled = obj.HopDetectionLowPowerEnabled;
         HopDetectionNumOfTries = obj.HopDetectionNumOfTries;
         HopDetectionRMSThreshold = obj.HopDetectionRMSThreshold;
         HopDetectionDerivativeThreshold = obj.HopDetectionDerivativeThreshold;
         HopDetectionLowPowerThreshold = obj.HopDetectionLowPowerThreshold;
      }

      public object Clone()
      {
         return new AXDSNOMSettings(this);
      }
   }

}
