/*
 * Abstract bases for viewing plug-ins, grouped by data dimension; they derive from PlugInView,
 * which in turn derives from PlugIn. The 1D base also holds summary statistics of the series it
 * shows and exposes them as read-only properties.
 */
namespace Lorvovia.PlugIns
{
    // PlugInView2D
    //
    public abstract class PlugInView2D : PlugInView
    {
        protected PlugInView2D() : base()
        {
            ;
        }
    }

    // PlugInView3D
    //
    public abstract class PlugInView3D : PlugInView
    {
        protected PlugInView3D() : base()
        {
            ;
        }
    }

    // PlugInView1D
    //
    public abstract class PlugInView1D : PlugInView
    {
        protected PlugInView1D() : base()
        {
        }

        /// <summary>
        /// Nothing here sets these fields, so they read 0 until a derived view assigns them.
        /// </summary>
        protected double m_average;
        protected double m_stdDeviation;
        protected double m_min;
        protected double m_max;
        /// <summary>
        /// Defaults to a single space.
        /// </summary>
        public string m_xAxisLabel = " ";

        public double Average { get { return m_average; } }
        public double StdDeviation { get { return m_stdDeviation; } }
        public double Min { get { return m_min; } }
        public double Max { get { return m_max; } }
    }

    // PlugInView
    //
    /// <summary>
    /// A PlugInView takes one or more pieces of PlugInData and shows it in a little window.
    /// </summary>
    public abstract class PlugInView : PlugIn
    {
        protected PlugInView() : base()
        {
            ;
        }
    }
}
