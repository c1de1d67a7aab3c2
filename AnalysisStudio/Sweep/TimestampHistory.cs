/*
 * Counts the samples missing between successive timestamps by comparing each interval with the
 * average of the first 100 intervals seen. Clear resets that learned spacing, and the first call
 * after it returns 0.
 */
using Lorvovia.Zurich;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AnalysisStudio.Sweep
{
	internal class TimestampHistory
	{
		private ulong lasttimestamp = 0;
		private double averagedelta = 0;
		private List<double> deltas = new List<double>();

		public int Detect(DemodSample samp)
		{
			int drops = 0;
			ulong current = samp.TimeStamp;

			if (lasttimestamp != 0)
			{

				ulong delta;
				if (current > lasttimestamp)
				{
					delta = current - lasttimestamp;
				}
				else
				{
					throw new Exception("Temporal inversion error.");
				}

				if (deltas.Count < 100)
				{
					deltas.Add(delta);
					averagedelta = deltas.Average();
				}

				// Example: with an average of 10, a delta of 30 gives round(3) − 1 = 2 drops, and
				// a delta of 10 gives 0.
				drops = Convert.ToInt32(Math.Round(((double)delta / averagedelta)) - 1);
			}

			lasttimestamp = current;
			return drops;
		}


		public void Clear()
		{
			lasttimestamp = 0;
			averagedelta = 0;
			deltas.Clear();
		}
	}
}
