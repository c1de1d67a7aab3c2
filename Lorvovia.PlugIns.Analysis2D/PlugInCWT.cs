/*
 * Describes a continuous wavelet transform plug-in to its host through its name, description,
 * version and view properties. Do clears the output list, casts every input to one-dimensional
 * data and renames the outputs. A parameter handler stores the chosen output name and, when a
 * preview form exists, reruns Do and refreshes that form's height maps.
 */
using System;
using Lorvovia.PlugIns;
using Lorvovia.Controls;
using System.Xml.Serialization;
using Lorvovia.Plot2D;
using Lorvovia.Plot;
using System.Windows.Forms;
using Lorvovia.PlugIns.Analysis;
using NationalInstruments.Analysis.SignalGeneration;

namespace Lorvovia.PlugIns.Analysis2D
{
    [XmlRoot(Namespace = "www.vendor.example", ElementName = "PlugInCWT", IsNullable = false)]
    public class PlugInCWT : PlugIn
    {

        FormPlugInPreview2D m_plugInForm;
        ControlCWT m_paramControl;

        /// <summary>
        /// Base for output names; UpdateOutputNames appends a counter starting at 1, so with this
        /// default the outputs read "cwt output 1", "cwt output 2" and so on.
        /// </summary>
        string m_outputName = "cwt output";
        public override string Name
        {
            get { return "Continuous Wavelet Transform"; }
        }

        public override string Description
        {
            get { return "Perform a Continuous Wavelet Transform on 1D data"; }
        }
        public override Version Version
        {
            get { return new Version { major = 1, minor = 0, build = 0 }; }
        }
        public override PlugInControl View { get { return m_paramControl; } }

        public override void Show(IWin32Window owner)
        {
           
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // Returns Cancel without showing any window.
            return DialogResult.Cancel;
        }

        public override void Do()
        {
            Output.Clear();

            foreach (PlugInData d in Input)
            {
                // The cast throws InvalidCastException for any input that is not PlugInData1D, so
                // Do stops there before renaming.
                var data = (PlugInData1D)d;
            }

            UpdateOutputNames();
        }

        /// <summary>
        /// Gives the input's name plus " (cwt)" whenever any input exists, otherwise the stored
        /// base name; index is not checked against Input.Count.
        /// </summary>
        private string DefaultOutputName(int index)
        {
            if (Input.Count > 0)
            {
                return Input[index].Name + " (cwt)";
            }
            else
            {
                return m_outputName;
            }
        }

        private void UpdateOutputNames()
        {
            int i = 1;
            // The foreach casts each output to PlugInData1D, so a non-1D output throws here.
            foreach (PlugInData1D d in Output)
            {
                ((PlugInData)d).Name = m_outputName + " " + i++;
            }
        }

        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlCWT)
            {
                ControlCWT pn = (ControlCWT)sender;
                m_outputName = pn.OutputName;
                UpdateOutputNames();
                // Without a preview form only the names change; with one, Do runs again and the
                // form redraws its height maps.
                if (m_plugInForm != null)
                {
                    Do();
                    m_plugInForm.AddHeightMaps();
                }
            }
        }
    }
}
