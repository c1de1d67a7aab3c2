/*
 * Holds an ordered, XML-serializable list of plug-ins and runs them as a pipeline, feeding each
 * plug-in's output into the next one's input. ID, Label and Enabled are stored alongside the list.
 * Duplicate copies those values and duplicates every plug-in into a new chain.
 */
#region Using directives
using System.Collections.Generic;
using System.Xml.Serialization;
#endregion

namespace Lorvovia.PlugIns
{
    // Declaration of PlugInDataChain
    [XmlRoot(Namespace = "www.anasysinstruments.com", ElementName = "PlugInDataChain", IsNullable = false)]
    public class PlugInDataChain
    {
        #region Member Variables
        /// <summary>
        /// The order of this list is the order in which Do runs the plug-ins.
        /// </summary>
        private System.Collections.Generic.List<PlugIn> m_plugInList = new System.Collections.Generic.List<PlugIn>();

        // Internal Tracking ID
        private string m_id = "";

        /// <summary>
        /// Default label used until a label is set or deserialized.
        /// </summary>
        private string m_label = "Unknown data type";

        private bool m_enabled = true;
        #endregion // Member Variables

        #region Properties
        [XmlArray("PlugIns")]
        public List<PlugIn> PlugIns
        {
            get { return m_plugInList; }
            set { m_plugInList = value; }
        }

        [XmlElement("ID")]
        public string ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        [XmlElement("Label")]
        public string Label
        {
            get { return m_label; }
            set { m_label = value; }
        }

        [XmlElement("Enabled")]
        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }
        #endregion // Properties

        #region Public Methods

        public void AddPlugIn(PlugIn plugIn)
        {
            m_plugInList.Add(plugIn);
        }

        public void RemovePlugIn(PlugIn plugIn)
        {
            m_plugInList.Remove(plugIn);
        }

        public void ClearPlugIns()
        {
            m_plugInList.Clear();
        }

        // Clear I/O Data
        public void ClearIOData()
        {
            // Clear I/O data for plug-ins in list
            foreach (PlugIn plugIn in this.PlugIns)
            {
                plugIn.Input.Clear();
                plugIn.Output.Clear();
            }
        }

        // Run Data Chain
        public PlugInDataCollection Do(PlugInDataCollection input)
        {
            // With no plug-ins, the input collection itself is returned.
            PlugInDataCollection output = input;
            foreach (PlugIn plugIn in m_plugInList)
            {
                // Each stage receives the previous stage's Output, and the first stage receives
                // the caller's input.
                plugIn.Input = output;
                plugIn.Do();
                output = plugIn.Output;
            }
            // The result is the last plug-in's Output.
            return output;
        }

        // Duplicate
        // Create a duplicate data chain
        public PlugInDataChain Duplicate()
        {
            PlugInDataChain outChain = new PlugInDataChain();
            outChain.ID = this.ID;
            outChain.Label = this.Label;
            outChain.Enabled = this.Enabled;
            foreach (PlugIn plugIn in this.PlugIns)
            {
                plugIn.Duplicate();
                // The new chain receives a duplicate of each plug-in, in the same order.
                outChain.PlugIns.Add(plugIn.Duplicate());
            }
            return outChain;
        }
        #endregion // Public Methods
    }
}
