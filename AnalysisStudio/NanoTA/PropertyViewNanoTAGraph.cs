/*
 * Presents a WaveformGraph's background, border and caption settings, plus one setting of the
 * real-time acquisition manager, as properties for a property editor. Every getter reads the live
 * value from its owner and every setter writes back at once, so nothing is held here besides the
 * two references. Most properties forward to the graph, but DefaultAcquisitionName goes to the
 * manager's AcquisitionTitle, so one grid edits both objects.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows;
using System.Security.Permissions;
using Lorvovia.Logger;

namespace AnalysisStudio.NanoTA
{
    public class PropertyViewNanoTAGraph
    {
        /// <summary>
        /// The target of all the appearance properties; it is set once in the constructor.
        /// </summary>
        NationalInstruments.UI.WindowsForms.WaveformGraph m_graph;
        /// <summary>
        /// Only DefaultAcquisitionName uses this manager; neither reference is null-checked, so a
        /// null one fails on first access of a property that uses it.
        /// </summary>
        ManagerRealTimeNanoTA m_rtManager;

        public PropertyViewNanoTAGraph( NationalInstruments.UI.WindowsForms.WaveformGraph graph, ManagerRealTimeNanoTA rtManager) 
        {
            m_graph = graph;
            m_rtManager = rtManager;
        }
        
        /// <summary>
        /// The outer control and the plot area each have their own color and border pair; these
        /// four properties forward to the matching pair on the graph.
        /// </summary>
        [DisplayName("Color")]
        [Category("Background and Borders")]
        public Color BackColor { 
            get { return m_graph.BackColor; }
            set { m_graph.BackColor = value; }
        }

        [DisplayName("Border")]
        [Category("Background and Borders")]
        public NationalInstruments.UI.Border Border 
        { 
            get { return m_graph.Border; }
            set { m_graph.Border = value; }
        }

        [DisplayName("Plot Area Color")]
        [Category("Background and Borders")]
        public Color PlotAreaColor
        {
            get { return m_graph.PlotAreaColor; }
            set { m_graph.PlotAreaColor = value; }
        }

        [DisplayName("Plot Area Border")]
        [Category("Background and Borders")]
        public NationalInstruments.UI.Border PlotAreaBorder
        {
            get { return m_graph.PlotAreaBorder; }
            set { m_graph.PlotAreaBorder = value; }
        }

        [DisplayName("Caption")]
        [Category("Caption")]
        public string Caption
        {
            get { return m_graph.Caption; }
            set { m_graph.Caption = value; }
        }

        [DisplayName("Caption")]
        [Category("Caption")]
        public Font CaptionFont
        {
            get { return m_graph.CaptionFont; }
            set { m_graph.CaptionFont = value; }
        }

        [DisplayName("Color")]
        [Category("Caption")]
        public Color CaptionForeColor
        {
            get { return m_graph.CaptionForeColor; }
            set { m_graph.CaptionForeColor = value; }
        }

        [DisplayName("Back Color")]
        [Category("Caption")]
        public Color CaptionBackColor
        {
            get { return m_graph.CaptionBackColor; }
            set { m_graph.CaptionBackColor = value; }
        }

        [DisplayName("Position")]
        [Category("Caption")]
        public NationalInstruments.UI.CaptionPosition CaptionPosition
        {
            get { return m_graph.CaptionPosition; }
            set { m_graph.CaptionPosition = value; }
        }

        [DisplayName("Visible")]
        [Category("Caption")]
        public bool CaptionVisible
        {
            get { return m_graph.CaptionVisible; }
            set { m_graph.CaptionVisible = value; }
        }
        
        /// <summary>
        /// Reads and writes the manager's AcquisitionTitle rather than any graph property, and is
        /// listed under its own Acquisition category.
        /// </summary>
        [DisplayName("Default Acquisition Name")]
        [Category("Acquisition")]
        public string DefaultAcquisitionName
        {
            get { return m_rtManager.AcquisitionTitle; }
            set { m_rtManager.AcquisitionTitle = value; }
        }
    }
}
