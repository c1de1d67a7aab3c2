/*
 * Holds the settings shared by axis objects: the Min and Max data values, drawing sizes, units and
 * display flags. Sizing to the data, placement and unit changes are left to derived classes. Min
 * and Max start from -1 and 1 micrometre strings, and the constructor sets each to one significant
 * digit. UmRange gives the span between the two ends in micrometres.
 */
using System;
using Lorvovia.Metric;

namespace Lorvovia.Plot
{
    //
    // Wrapper for an axis...
    public abstract class PlotObjectAxis : PlotObject
    {
        public DataValue Min =
            new DataValue("-1 μm", double.NegativeInfinity, double.PositiveInfinity);
        public DataValue Max =
            new DataValue("1 μm", double.NegativeInfinity, double.PositiveInfinity);
        public double SystemRatio = 1.0;
        public float DrawScale = 1.0f;
        public float Height = 2.0f;
        public float Width = 2.0f;
        public DataUnit Units = new DataUnit(Metric.Metric.LENGTH, Prefix.MICRO);
        public bool ShowTicks = true;
        public bool LeftToRight = true;
        public bool FlipText = false;

        public PlotObjectAxis()
        {
            Min.SignificantDigits = 1;
            Max.SignificantDigits = 1;
        }

        //
        //  Scales the axis to be sized appropriately for the plotted data
        // 
        public abstract void UpdateDisplaySize();
        //
        //  Resizes axis appropriately for image of between "min" &  "max" units in size  
        //
        public abstract void UpdateDisplaySize(float min, float max);

        public abstract void UpdateDisplaySize(float min, float max, float height);

        public abstract PlotVertex Location 
        { 
			get;
            set; 
		}
        #region Get or Set Units Of Metric

        public abstract void SetUnits(Metric.Metric metric, Prefix prefix);

        public virtual float UmRange
        {
            get
            {
                // Math.Abs makes the range independent of which end is larger. Example: Min -1 μm
                // and Max 1 μm give 2, and swapping them still gives 2.
                return (float)Math.Abs(Max.ConvertValue(Prefix.MICRO) -
                    Min.ConvertValue(Prefix.MICRO));
            }
        }
        #endregion
    }
}
