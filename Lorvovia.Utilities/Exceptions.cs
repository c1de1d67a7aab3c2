/*
 * Flattens an exception tree into one indented text block. Each exception becomes a line of type
 * and message, prefixed by one '>' per level of depth, and the children of an aggregate are
 * separated by dashed lines. A separate check walks the InnerException chain looking for a given
 * type.
 */
using System;
using System.Text;

namespace Lorvovia.Utilities
{
  public static class Exceptions
  {
    public static string GetExceptionMessages(Exception ex)
    {
      StringBuilder finalSb = new StringBuilder();
      ConstructExceptionMessage(finalSb, ex, 0);
      return finalSb.ToString();
    }

    private static void ConstructExceptionMessage(StringBuilder messageBuilder, Exception ex, int currLevelInnerEx, bool doubleSpace = true)
    {
      if (ex == null) return;

      // An AggregateException's children are walked through InnerExceptions rather than
      // InnerException, each one preceded by a partition line and written one level deeper.
      if (ex is AggregateException)
      {
        AppendExceptionMessage(messageBuilder, ex, currLevelInnerEx, doubleSpace);
        foreach (Exception innerEx in (ex as AggregateException).InnerExceptions)
        {
          AppendPartition(messageBuilder, doubleSpace);
          ConstructExceptionMessage(messageBuilder, innerEx, currLevelInnerEx + 1, doubleSpace);
        }
      }
      else
      {
        AppendExceptionMessage(messageBuilder, ex, currLevelInnerEx, doubleSpace);
        ConstructExceptionMessage(messageBuilder, ex.InnerException, currLevelInnerEx + 1, doubleSpace);
      }
    }

    private static void AppendExceptionMessage(StringBuilder messageBuilder, Exception ex, int numPrefixChars, bool doubleSpace = true)
    {
      if (ex == null) return;
      // Every entry starts with a newline, so the result begins with one or two line breaks. For
      // example, depth 2 writes '>>' before 'Type | Message'.
      messageBuilder.Append($"\n{(doubleSpace ? "\n" : "")}");
      messageBuilder.Append('>', numPrefixChars);
      messageBuilder.Append($"{ex.GetType()} | {ex.Message}");
    }

    private static void AppendPartition(StringBuilder messageBuilder, bool doubleSpace = true)
    {
      messageBuilder.Append($"\n{(doubleSpace ? "\n" : "")}----------");
    }

    public static bool ContainsExceptionType<T>(Exception ex) where T : Exception
    {
      // Checks the exception itself first, then follows InnerException only, so the children of an
      // AggregateException after its first InnerException are not visited. ex must not be null.
      if (ex is T) return true;

      while (ex.InnerException != null)
      {
        ex = ex.InnerException;
        if (ex is T) return true;
      }

      return false;
    }
  }
}
