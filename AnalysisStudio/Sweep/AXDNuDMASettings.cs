/*
 * Holds nuDMA parameters, mostly as strings plus two flags, and duplicates them through Copy,
 * which both the copy constructor and Clone call.
 */
using System;

namespace AnalysisStudio.Sweep
{
  public class AXDNuDMASettings : ICloneable
   {
      public string ID = string.Empty;
      public string mode;
      public string hop_height;
      public string approach_speed;
      public string cycle_rate;
      public string defl_sp;
      public string contact_time;
      public string ac_drive_freq;
      public string ac_drive_amp;
      public string cr_start_freq;
      public string cr_end_freq;
      public string num_pre_curves;
      public string igain;
      public string pgain;
      public string max_deflection;
      public string max_free_air_deflection;
      /// <summary>
      /// These flags are bools, unlike the string-valued parameters above, so they are false in a
      /// new instance.
      /// </summary>
      public bool gain_10x;
      public bool hp_filter;

      public AXDNuDMASettings()
      {
      }

      public AXDNuDMASettings(AXDNuDMASettings obj):this()
      {
         Copy(obj);
      }

      /// <summary>
      /// Copies field by field from obj onto this instance. obj must be non-null, and because every
      /// field is a string or bool, the result shares no mutable data with obj.
      /// </summary>
      public void Copy(AXDNuDMASettings obj)
      {
         ID = obj.ID;
         mode = obj.mode;
         hop_height = obj.hop_height;
         approach_speed = obj.approach_speed;
         cycle_rate = obj.cycle_rate;
         defl_sp = obj.defl_sp;
         contact_time = obj.contact_time;
         ac_drive_freq = obj.ac_drive_freq;
         ac_drive_amp = obj.ac_drive_amp;
         cr_start_freq = obj.cr_start_freq;
         cr_end_freq = obj.cr_end_freq;
         num_pre_curves = obj.num_pre_curves;
         igain = obj.igain;
         pgain = obj.pgain;
         max_deflection = obj.max_deflection;
         max_free_air_deflection = obj.max_free_air_deflection;
         gain_10x = obj.gain_10x;
         hp_filter = obj.hp_filter;
      }

      public object Clone()
      {
         return new AXDNuDMASettings(this);
      }
   }
}
