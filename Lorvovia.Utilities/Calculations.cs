/*
 * Folds one new sample per element into an array of running means, in place, element by element.
 */
using System;

namespace Lorvovia.Utilities
{
  public static class Calculations
  {
    public static void UpdateRunningAverages(double[] runningAvgs, double[] newData, uint count)
    {
      if (runningAvgs == null) throw new ArgumentNullException(nameof(runningAvgs));
      if (newData == null) throw new ArgumentNullException(nameof(newData));
      if (runningAvgs.Length != newData.Length) throw new ArgumentException("Array sizes do not match");

      // The count includes the new sample and must be at least 1. For example, a mean of 4 over 2
      // samples plus a new 7, with count 3, gives (4*2+7)/3 = 5.
      double divFactor = 1.0 / count;
      uint prevCount = count - 1;
      for (int pxIndex = 0; pxIndex < runningAvgs.Length; pxIndex++)
        runningAvgs[pxIndex] = (runningAvgs[pxIndex] * prevCount + newData[pxIndex]) * divFactor;
    }
  }
}
