using System.ComponentModel;

using NationalInstruments.UI;

namespace AnalysisStudio.Sweep
{
    /// <summary>
    /// Create a class that has the cursor specific configuration data and make it visible to the property view.
    /// </summary>
    public class PropertyViewSweepCursor
    {
        /// <summary>
        /// Every property reads and writes straight through this cursor, so an edit in the property
        /// view moves or restyles the cursor on the graph at once. Unlike the plot view, no setter
        /// here marks the document dirty.
        /// </summary>
        private XYCursor m_cursor;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cursor"></param>
        public PropertyViewSweepCursor(XYCursor cursor)
        {
            // The cursor is not checked for null. A null cursor is accepted here and fails only on
            // the first property access.
            m_cursor = cursor;
        }

        #region Display

        #region Label

        /// <summary>
        /// Cursor style - member is m_cursor.LabelFormatStringX
        /// </summary>
        [DisplayName("X Format")]
        [Category("Label")]
        public FormatString LabelXFormat
        {
            // Properties sharing a DisplayName, such as "Color" under Label and Line, are kept
            // apart in the grid only by their Category.
            get { return m_cursor.LabelXFormat; }
            set { m_cursor.LabelXFormat = value; }
        }

        /// <summary>
        /// Cursor style - member is m_cursor.LabelFormatStringY
        /// </summary>
        [DisplayName("Y Format")]
        [Category("Label")]
        public FormatString LabelYFormat
        {
            get { return m_cursor.LabelYFormat; }
            set { m_cursor.LabelYFormat = value; }
        }

        /// <summary>
        /// Cursor style - member is m_cursor.LabelDisplay
        /// </summary>
        [DisplayName("Display")]
        [Category("Label")]
        public XYCursorLabelDisplay LabelDisplay
        {
            get { return m_cursor.LabelDisplay; }
            set { m_cursor.LabelDisplay = value; }
        }

        /// <summary>
        /// Cursor style - member is m_cursor.LabelFont
        /// </summary>
        [DisplayName("Font")]
        [Category("Label")]
        public System.Drawing.Font LabelFont
        {
            get { return m_cursor.LabelFont; }
            set { m_cursor.LabelFont = value; }
        }

        /// <summary>
        /// Cursor style - member is m_cursor.LabelForeColor
        /// </summary>
        [DisplayName("Color")]
        [Category("Label")]
        public System.Drawing.Color LabelForeColor
        {
            get { return m_cursor.LabelForeColor; }
            set { m_cursor.LabelForeColor = value; }
        }

        /// <summary>
        /// Cursor style - member is m_cursor.LabelBackColor
        /// </summary>
        [DisplayName("Back Color")]
        [Category("Label")]
        public System.Drawing.Color LabelBackColor
        {
            get { return m_cursor.LabelBackColor; }
            set { m_cursor.LabelBackColor = value; }
        }

        /// <summary>
        /// Cursor style - member is m_cursor.LabelAlignment
        /// </summary>
        [DisplayName("Alignment")]
        [Category("Label")]
        public PointAlignment LabelAlignment
        {
            get { return m_cursor.LabelAlignment; }
            set { m_cursor.LabelAlignment = value; }
        }

        /// <summary>
        /// Cursor style - member is m_cursor.LabelVisible
        /// </summary>
        [DisplayName("Visible")]
        [Category("Label")]
        public bool LabelVisible
        {
            get { return m_cursor.LabelVisible; }
            set { m_cursor.LabelVisible = value; }
        }

        #endregion
        #region Line

        /// <summary>
        /// Cursor style - member is m_cursor.LineStyle
        /// </summary>
        [DisplayName("Style")]
        [Category("Line")]
        public LineStyle LineStyle
        {
            get { return m_cursor.LineStyle; }
            set { m_cursor.LineStyle = value; }
        }

        /// <summary>
        /// Cursor style - member is m_cursor.Color
        /// </summary>
        [DisplayName("Color")]
        [Category("Line")]
        public System.Drawing.Color Color
        {
            get { return m_cursor.Color; }
            set { m_cursor.Color = value; }
        }

        /// <summary>
        /// Cursor style - member is m_cursor.LineWidth
        /// </summary>
        [DisplayName("Width")]
        [Category("Line")]
        public float LineWidth
        {
            get { return m_cursor.LineWidth; }
            set { m_cursor.LineWidth = value; }
        }

        #endregion
        #region Point

        /// <summary>
        /// Cursor style - member is m_cursor.PointStyle
        /// </summary>
        [DisplayName("Style")]
        [Category("Point")]
        public PointStyle PointStyle
        {
            get { return m_cursor.PointStyle; }
            set { m_cursor.PointStyle = value; }
        }

        /// <summary>
        /// Cursor style - member is m_cursor.PointSize
        /// </summary>
        [DisplayName("Size")]
        [Category("Point")]
        public System.Drawing.Size PointSize
        {
            get { return m_cursor.PointSize; }
            set { m_cursor.PointSize = value; }
        }

        #endregion

        #endregion

        #region Value

        /// <summary>
        /// Cursor value - member is XPosition
        /// </summary>
        [DisplayName("X")]
        [Category("Value")]
        public double XPosition
        {
            // Setting XPosition or YPosition from the grid moves the cursor itself, not just a
            // stored copy of the value.
            get { return m_cursor.XPosition; }
            set { m_cursor.XPosition = value; }
        }

        /// <summary>
        /// Cursor value - member is YPosition
        /// </summary>
        [DisplayName("Y")]
        [Category("Value")]
        public double YPosition
        {
            get { return m_cursor.YPosition; }
            set { m_cursor.YPosition = value; }
        }

        #endregion
    }
}
