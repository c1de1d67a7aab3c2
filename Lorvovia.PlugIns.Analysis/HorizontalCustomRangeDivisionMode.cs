/*
 * Produces axis divisions exactly as the Auto range division mode does, but also records the
 * spacing between adjacent divisions and reports it through SetIntervalTextEvent each time
 * divisions are computed. Subdivisions and the divisions-estimate requirement are also taken from
 * the Auto mode. The divisions on the axis therefore match Auto, and this mode only adds the
 * interval report.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;

namespace Lorvovia.PlugIns.Analysis
{
    public sealed class HorizontalCustomRangeDivisionMode : RangeDivisionsMode
    {
        public delegate void SetIntervalText(double interval);
        public event SetIntervalText SetIntervalTextEvent;
        /// <summary>
        /// Holds the last computed spacing. It stays 0 until GetDivisions sees at least two
        /// divisions, and it keeps its previous value when a later call yields fewer than two.
        /// </summary>
        double m_interval;

        public HorizontalCustomRangeDivisionMode()
            : base()
        {
        }

        public double Interval
        {
            get { return m_interval; }
        }

        protected override int CompareParameters(EnumObject other)
        {
            return base.CompareParameters(other);
        }

        public override IList<TData> GetDivisions<TData>(IRangeDataMapper<TData> mapper, int divisionsEstimate)
        {
            IList<TData> list = RangeDivisionsMode.Auto.GetDivisions(mapper, divisionsEstimate);

            // Calculate adjacent points... need at least 2 points
            if( list.Count < 2 )
                return list;
            if( list.Count <= 2 )
                m_interval = Convert.ToDouble(list[1]) - Convert.ToDouble(list[0]);
            else
                m_interval = Convert.ToDouble(list[2]) - Convert.ToDouble(list[1]);
            if( SetIntervalTextEvent != null )
                SetIntervalTextEvent(m_interval);
            return list;
        }

        public override bool Equals(object obj)
        {
            return RangeDivisionsMode.Auto.Equals(obj);
        }

        public override int GetHashCode()
        {
            return RangeDivisionsMode.Auto.GetHashCode();
        }

        public override IList<TData> GetSubdivisions<TData>(IRangeDataMapper<TData> mapper, IList<TData> dependentDivisions)
        {
            return RangeDivisionsMode.Auto.GetSubdivisions<TData>(mapper, dependentDivisions);
        }

        public override string Name
        {
            get
            {
                return "CustomRangeDivisionMode";
            }
        }

        public override bool RequiresDivisionsEstimate
        {
            get { return RangeDivisionsMode.Auto.RequiresDivisionsEstimate; }
        }

        public override string ToString()
        {
            return "CustomRangeDivisionMode";
        }

    }
}
