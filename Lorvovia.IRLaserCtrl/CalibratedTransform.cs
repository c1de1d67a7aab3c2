using System.Collections.Generic;
using System.Linq;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Implementation of a calibrated transform
    /// </summary>
    public interface ICalibratedTransform
    {
        /// <summary>
        /// Each key in the transform
        /// </summary>
        double[] Keys { get; }

        /// <summary>
        /// Each value in the transform
        /// </summary>
        double[] Values { get; }

        /// <summary>
        /// Gets the calibrated transform from a key to a value
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        double GetValue(double key);
    }

    /// <summary>
    /// Implementation of a calibrated transform
    /// </summary>
    public class CalibratedTransform : ICalibratedTransform
    {

        /// <summary>
        /// Adds new entry to the calibration table
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Add(double key, double value)
        {
            // Assigning through the indexer replaces the value of an existing key, so adding a key
            // twice keeps only the last value.
            table[key] = value;
        }

        /// <summary>
        /// Removes entry for a given key
        /// </summary>
        /// <param name="key"></param>
        public void RemoveByKey(double key)
        {
            if (table.ContainsKey(key))
            {
                table.Remove(key);
            }
        }


        /// <summary>
        /// Returns an array of the uncorrected values
        /// </summary>
        double[] ICalibratedTransform.Keys
        {
            get
            {
                return table.Keys.ToArray();
            }
        }

        /// <summary>
        /// Returns an array of the calibrated values
        /// </summary>
        double[] ICalibratedTransform.Values
        {
            get
            {
                return table.Values.ToArray();
            }
        }

        /// <summary>
        /// Returns the calibrated value for the given key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        double ICalibratedTransform.GetValue(double key)
        {
            // Dictionary order is not sorted, so the keys are sorted again on every lookup before
            // searching.
            var keys = table.Keys.ToList();
            keys.Sort();
            double[] sortedKeys = keys.ToArray();
            if (sortedKeys.Length > 0)
            {
                // Keys at or below the first entry take its value and keys at or above the last
                // take the last value; there is no extrapolation. A single-entry table returns
                // that one value for every key.
                if (sortedKeys.First() >= key)
                    return table[sortedKeys.First()];
                if (sortedKeys.Last() <= key)
                    return table[sortedKeys.Last()];

                // The key lies strictly between the first and last keys here, so the scan stops
                // with sortedKeys[i] <= key < sortedKeys[i + 1], and the divisor below is never
                // zero.
                int i = 0;
                while (i < sortedKeys.Length - 1 && sortedKeys[i + 1] <= key) i++;

                // Linear interpolation: with entries 10->100 and 20->200, key 15 gives delta 0.5
                // and a result of 150.
                var delta = (key - sortedKeys[i]) / (sortedKeys[i + 1] - sortedKeys[i]);
                return table[sortedKeys[i]] + ((table[sortedKeys[i + 1]] - table[sortedKeys[i]]) * delta);
            }
            else
                return 0;
        }

        /// <summary>
        /// Keys match by exact double equality, so a key must equal the stored value to be replaced
        /// or removed.
        /// </summary>
        private Dictionary<double, double> table = new Dictionary<double, double>();
    }



}
