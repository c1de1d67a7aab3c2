/*
 * Turns a configuration string into a TimeSpan, reading ISO 8601 durations through XmlConvert and
 * other text through TimeSpan.TryParse.
 */
using System;
using System.Xml;

namespace Lorvovia.Utilities
{
  public static class Parser
  {
    public static TimeSpan ParseTimeSpan(string s)
    {
      TimeSpan ts;
      try
      {
        if (string.IsNullOrWhiteSpace(s)) throw new ArgumentNullException();
        // Any 'P' selects ISO 8601, for example 'PT1H30M', while '01:30:00' goes to TryParse.
        if (s.Contains("P"))
        {
          ts = XmlConvert.ToTimeSpan(s);
        }
        else if (!TimeSpan.TryParse(s, out ts))
        {
          throw new Exception($"{s} cannot be translated to duration. Use either ISO8601 or [d.]hh:mm[:ss[.ff]].");
        }
      }
      catch (Exception ex)
      {
        // Every failure, including empty input, is rethrown wrapped with the offending text.
        throw new Exception($"Failed to convert configuration {s} to timespan.", ex);
      }
      return ts;
    }
  }
}
