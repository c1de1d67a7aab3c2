/*
 * Exposes one XYCursor's label, line, point and position settings as a flat set of properties for
 * a property editor. Each property is a pass-through: the getter reads the cursor's current value
 * and the setter writes straight back to it, so nothing is cached here and an edit shows on the
 * cursor at once. The DisplayName and Category attributes set how a PropertyGrid labels and groups
 * the properties, which is why several share a short label such as Color or Style under different
 * groups.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Security.Permissions;

namespace AnalysisStudio.NanoTA
{
    public class PropertyViewNanoTACursor
    {
        /// <summary>
        /// The cursor that every property forwards to; it is set once in the constructor and never
        /// replaced.
        /// </summary>
        NationalInstruments.UI.XYCursor m_cursor;

        /// <summary>
        /// The cursor is stored without a null check, so a null argument only surfaces as an
        /// exception on the first property access.
        /// </summary>
        public PropertyViewNanoTACursor(NationalInstruments.UI.XYCursor cursor)
        {
            m_cursor = cursor;
        }

        [DisplayName("X Format")]
        [Category("Label")]
        public NationalInstruments.UI.FormatString LabelXFormat { get { return m_cursor.LabelXFormat; } set { m_cursor.LabelXFormat = value; } }

        [DisplayName("Y Format")]
        [Category("Label")]
        public NationalInstruments.UI.FormatString LabelYFormat { get { return m_cursor.LabelYFormat; } set { m_cursor.LabelYFormat = value; } }

        [DisplayName("Display")]
        [Category("Label")]
        public NationalInstruments.UI.XYCursorLabelDisplay LabelDisplay { get { return m_cursor.LabelDisplay; } set { m_cursor.LabelDisplay = value; } }

        [DisplayName("Font")]
        [Category("Label")]
        public Font LabelFont { get { return m_cursor.LabelFont; } set { m_cursor.LabelFont = value; } }

        [DisplayName("Color")]
        [Category("Label")]
        public Color LabelForeColor { get { return m_cursor.LabelForeColor; } set { m_cursor.LabelForeColor = value; } }

        [DisplayName("Back Color")]
        [Category("Label")]
        public Color LabelBackColor { get { return m_cursor.LabelBackColor; } set { m_cursor.LabelBackColor = value; } }

        [DisplayName("Alignment")]
        [Category("Label")]
        public NationalInstruments.UI.PointAlignment LabelAlignment { get { return m_cursor.LabelAlignment; } set { m_cursor.LabelAlignment = value; } }

        [DisplayName("Visible")]
        [Category("Label")]
        public bool LabelVisible { get { return m_cursor.LabelVisible; } set { m_cursor.LabelVisible = value; } }
        
        [DisplayName("Style")]
        [Category("Line")]
        public NationalInstruments.UI.LineStyle LineStyle { get { return m_cursor.LineStyle; } set { m_cursor.LineStyle = value; } }

        /// <summary>
        /// Shares the label Color with LabelForeColor; the Line category is what tells them apart
        /// in the grid, and this one sets the cursor's own Color rather than its label's.
        /// </summary>
        [DisplayName("Color")]
        [Category("Line")]
        public Color Color { get { return m_cursor.Color; } set { m_cursor.Color = value; } }

        [DisplayName("Width")]
        [Category("Line")]
        public float LineWidth { get { return m_cursor.LineWidth; } set { m_cursor.LineWidth = value; } }

        [DisplayName("Style")]
        [Category("Point")]
        public NationalInstruments.UI.PointStyle PointStyle { get { return m_cursor.PointStyle; } set { m_cursor.PointStyle = value; } }

        [DisplayName("Size")]
        [Category("Point")]
        public Size PointSize { get { return m_cursor.PointSize; } set { m_cursor.PointSize = value; } }

        /// <summary>
        /// Unlike the appearance properties, writing X or Y moves the cursor itself through its
        /// XPosition and YPosition.
        /// </summary>
        [DisplayName("X")]
        [Category("Value")]
        public double XPosition { get { return m_cursor.XPosition; } set { m_cursor.XPosition = value; } }

        [DisplayName("Y")]
        [Category("Value")]
        public double YPosition { get { return m_cursor.YPosition; } set { m_cursor.YPosition = value; } }
    }
}
