/*
 * Describes one plotted ramp for a property editor by joining three sources found from its tree
 * node: the WaveformPlot held in the node's Tag, and the ramp and calibration that the document
 * returns for the node's Name. The identification, ramp, trigger and calibration entries have only
 * getters, so a PropertyGrid shows them read-only. Only the Display entries can be edited, and
 * each of their setters changes the plot and then sets the document's Dirty flag. Derived classes
 * reuse this constructor and add further read-only groups.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Security.Permissions;
using Lorvovia.Logger;

namespace AnalysisStudio.NanoTA
{
    public class PropertyViewNanoTAPlot
    {
        /// <summary>
        /// Kept so GetPlotNode can hand the node back; its Text also supplies the Name entry.
        /// </summary>
        TreeNode m_plotNode;
        DocNanoTA m_srcDoc;
        NationalInstruments.UI.WaveformPlot m_waveform;
        Lorvovia.AXD.Ramp m_ramp;
        Lorvovia.AXD.Calibration m_calibration;

        public PropertyViewNanoTAPlot( TreeNode plotNode, DocNanoTA srcDoc ) 
        {
            m_plotNode = plotNode;
            m_srcDoc = srcDoc;
            // The node's Tag must hold a WaveformPlot, or this cast throws InvalidCastException; a
            // null Tag passes the cast but fails on the first Display access.
            m_waveform = (NationalInstruments.UI.WaveformPlot)plotNode.Tag;
            // The ramp and calibration are looked up once, keyed by the node's Name; the ramp is
            // used without a null check, while a null calibration is handled by the Calibration
            // getters.
            m_ramp = srcDoc.GetRamp(plotNode.Name);
            m_calibration = srcDoc.GetCalibration(plotNode.Name);
        }

        [DisplayName("Name")]
        [Category("Identification")]
        public string Name { get { return m_plotNode.Text; } }

        [DisplayName("Date/Time")]
        [Category("Identification")]
        public string DateTime { get { return m_ramp.RampTime; } }

        [Category("Identification")]
        public string ID { get { return m_ramp.ID; } }

        [Category("Heating Ramp")]
        public string Start { get { return m_ramp.Start; } }

        [Category("Heating Ramp")]
        public string End { get { return m_ramp.End; } }

        [Category("Heating Ramp")]
        public string Delay { get { return m_ramp.Delay; } }

        [Category("Heating Ramp")]
        public string Hold { get { return m_ramp.Hold; } }

        [DisplayName("Heating Rate")]
        [Category("Heating Ramp")]
        public string RampUpRate { get { return m_ramp.RampUpRate; } }

        [DisplayName("Cooling Rate")]
        [Category("Heating Ramp")]
        public string RampDownRate { get { return m_ramp.RampDownRate; } }

        [DisplayName("Data Rate")]
        [Category("Heating Ramp")]
        public string DataRate { get { return m_ramp.DataRate; } }

        [DisplayName("Enabled")]
        [Category("Trigger")]
        public bool TriggerEnabled { get { return m_ramp.TriggerEnabled; } }

        /// <summary>
        /// The four trigger details read "*" whenever the trigger is off; for example,
        /// TriggerEnabled false gives TriggerInput "*" whatever the ramp holds.
        /// </summary>
        [DisplayName("Input")]
        [Category("Trigger")]
        public string TriggerInput { get { return m_ramp.TriggerEnabled ? m_ramp.TriggerInput : "*"; } }

        [DisplayName("Average Time")]
        [Category("Trigger")]
        public string TriggerAverageTime { get { return m_ramp.TriggerEnabled ? m_ramp.TriggerAverageTime : "*"; } }

        [DisplayName("Minimum")]
        [Category("Trigger")]
        public string TriggerMinimum { get { return m_ramp.TriggerEnabled ? m_ramp.TriggerMinimum : "*"; } }

        [DisplayName("Max (Peak - Avg.)")]
        [Category("Trigger")]
        public string TriggerPeakDelta { get { return m_ramp.TriggerEnabled ? m_ramp.TriggerPeakDelta : "*"; } }

        /// <summary>
        /// With no calibration found, Type reads "None" and File Name reads "*", so an uncalibrated
        /// plot still shows both rows.
        /// </summary>
        [DisplayName("Type")]
        [Category("Calibration")]
        public string CalibrationType { get { return m_calibration != null ? m_calibration.FitType : "None"; } }

        [DisplayName("File Name")]
        [Category("Calibration")]
        public string CalibrationFileName { get { return m_calibration != null ? m_calibration.FileName : "*"; } }
        
        [DisplayName("Color")]
        [Category("Display")]
        public Color LineColor { 
            get { return m_waveform.LineColor; }
            // Setting Dirty after the change marks the document as modified, so an edit to the
            // plot's look counts as a document change.
            set { m_waveform.LineColor = value; m_srcDoc.Dirty = true; }
        }

        [DisplayName("Style")]
        [Category("Display")]
        public NationalInstruments.UI.LineStyle LineStyle
        {
            get { return m_waveform.LineStyle; }
            set { m_waveform.LineStyle = value; m_srcDoc.Dirty = true; }
        }

        [DisplayName("Point Color")]
        [Category("Display")]
        public Color PointColor
        {
            get { return m_waveform.PointColor; }
            set { m_waveform.PointColor = value; m_srcDoc.Dirty = true; }
        }

        [DisplayName("Point Style")]
        [Category("Display")]
        public NationalInstruments.UI.PointStyle PointStyle
        {
            get { return m_waveform.PointStyle; }
            set { m_waveform.PointStyle = value; m_srcDoc.Dirty = true; }
        }

        [DisplayName("Point Size")]
        [Category("Display")]
        public Size PointSize
        {
            get { return m_waveform.PointSize; }
            set { m_waveform.PointSize = value; m_srcDoc.Dirty = true; }
        }

        /// <summary>
        /// Returns the node this view was built from, so a caller that holds only the view can find
        /// the plot it describes.
        /// </summary>
        public TreeNode GetPlotNode()
        {
            return m_plotNode;
        }
    }
}
