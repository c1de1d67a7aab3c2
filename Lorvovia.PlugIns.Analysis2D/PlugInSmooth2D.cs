/*
 * Adds a smoothing step for 2D data sets that replaces each cell with the mean of its 3x3
 * neighbourhood, repeated as many times as the intensity setting asks. ShowDialog wraps the inputs
 * in masked data, runs Do once for a preview, and wires the parameter control and the height-map
 * rectangle selection so each change reruns Do and redraws the maps. Do rebuilds Output from
 * scratch on every call, so previews never pile up. The handlers are removed again once the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PlugIns = Lorvovia.PlugIns;
using Lorvovia.Metric;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Plot;
using NationalInstruments.Analysis.Math;
using NationalInstruments.Analysis;
using System.Drawing;

namespace Lorvovia.PlugIns.Analysis2D
{
    public class PlugInSmooth2D : PlugInModify2D
    {
        /// <summary>
        /// Number of smoothing passes DoSmooth makes; at 0 the output stays an unchanged duplicate
        /// of the input.
        /// </summary>
        int m_intensity = 1;
        /// <summary>
        /// When true, each output takes its input's name and reference instead of the output name.
        /// </summary>
        bool m_overwrite = true;
        string m_outputName = "smooth output";
        Lorvovia.PlugIns.Analysis.ControlIntensity m_paramControl = new Lorvovia.PlugIns.Analysis.ControlIntensity();
        /// <summary>
        /// Created anew by each ShowDialog call; the parameter handler redraws its height maps.
        /// </summary>
        FormPlugInModify2D m_plugInForm;

        public override string Name
        {
            get
            {
                return "Smooth";
            }
        }
        public override string Description
        {
            get
            {
                return "Smooth a 2 dimensional data set";
            }
        }
        public override Version Version
        {
            get
            {
                Version version;
                version.major = 1;
                version.minor = 0;
                version.build = 0;
                return version;
            }
        }
        public override PlugInControl View
        {
           get { return m_paramControl; }
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // Each input is replaced by a masked wrapper that keeps its reference, so selected
            // rectangles can be recorded on it; the cast expects every input to be 2D.
            for (int i=0; i<Input.Count; i++)
            {
                PlugInData2DMasked dataMask = new PlugInData2DMasked((PlugInData2D)Input[i]);
                dataMask.Reference = Input[i].Reference;
                Input[i] = (PlugInData)dataMask;
            }
            m_plugInForm = new FormPlugInModify2D(this);
            m_outputName = m_paramControl.OutputName = DefaultOutputName(0);
            m_overwrite = m_paramControl.Overwrite;
            m_intensity = m_paramControl.Intensity;
            // Builds the first preview before the dialog appears.
            Do();
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
            m_plugInForm.m_ctrlHeightMap.RectangleSelected += new RectangleSelectedHandler(m_map_AreaSelected);
            m_plugInForm.m_ctrlHeightMap.RectanglesDeselected += new RectanglesDeselectedHandler(m_map_AreaDeselected);
            DialogResult result = m_plugInForm.ShowDialog(owner);
            // On OK the final settings are read and Do runs again so Output matches what was
            // accepted; on any other result Output keeps the last preview.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                m_outputName = m_paramControl.OutputName;
                m_overwrite = m_paramControl.Overwrite;
                m_intensity = m_paramControl.Intensity;
                Do();
            }
            // Removing with a new delegate instance works because delegates compare equal by
            // target and method, so the control stops calling back into this plug-in after the
            // dialog closes.
            m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
            m_plugInForm.m_ctrlHeightMap.RectangleSelected -= new RectangleSelectedHandler(m_map_AreaSelected);
            m_plugInForm.m_ctrlHeightMap.RectanglesDeselected -= new RectanglesDeselectedHandler(m_map_AreaDeselected);
            return result;
        }

        /// <summary>
        /// Adds the selected rectangle to the mask of every masked input, then refreshes the
        /// preview through the same path as a parameter change.
        /// </summary>
        void m_map_AreaSelected(PointF topLeft, PointF botRight)
        {
            foreach(PlugInData data in Input)
            {
                if (data is PlugInData2DMasked) 
                {
                    PlugInData2DMasked masked = (PlugInData2DMasked)data;
                    masked.AddRect(topLeft, botRight);
                }
            }
            m_paramControl_UpdateParameters(null);
        }

        /// <summary>
        /// Removes each deselected box from the mask of every masked input; box corners are
        /// converted to PointF to match the form AddRect was given.
        /// </summary>
        void m_map_AreaDeselected(List<PlotObjectBox> boxes)
        {
            foreach (PlugInData data in Input)
            {
                if (data is PlugInData2DMasked)
                {
                    PlugInData2DMasked masked = (PlugInData2DMasked)data;
                    foreach (PlotObjectBox box in boxes)
                    {
                        PointF boxTopLeft = new PointF(box.TopLeft.x, box.TopLeft.y);
                        PointF boxBotRight = new PointF(box.BottomRight.x, box.BottomRight.y);
                        masked.RemoveRect(boxTopLeft, boxBotRight);
                    }
                }
            }
            m_paramControl_UpdateParameters(null);
        }

        public override void Show(IWin32Window owner)
        {
            // nothing
        }

        #region Undo/Redo
        public override bool Overwrite
        {
            get { return m_overwrite; }
            set { m_overwrite = value; }
        }
        public override bool CanUndo
        {
            get { return false; }
        }
        public override bool CanRedo
        {
            get { return false; }
        }
        public override void Do()
        {
            m_overwrite = m_paramControl.Overwrite;
            m_outputName = m_paramControl.OutputName;
            // Clearing first keeps exactly one output per 2D input, however often Do runs.
            Output.Clear();
            for (int i = 0; i < Input.Count; i++) 
            {
                // Wraps any 2D input not yet masked, so inputs set without going through
                // ShowDialog are handled too.
                if (Input[i] is PlugInData2D && Input[i] is PlugInData2DMasked == false)
                {
                    PlugInData2DMasked maskData = new PlugInData2DMasked((PlugInData2D)Input[i]);
                    maskData.Reference = Input[i].Reference;
                    Input[i] = maskData;
                }
            }
            foreach (PlugInData inData in Input)
            {
                if (inData is PlugInData2D)
                {
                    // The duplicate gives an output of the same size; DoSmooth then overwrites all
                    // of its cells.
                    PlugInData2D d = (PlugInData2D)inData.Duplicate();
                    DoSmooth((PlugInData2D)inData, d);
                    Output.Add(d);
                    d.Name = m_paramControl.OutputName;
                    d.SrcReference = inData.Reference;
                    // Overwrite replaces the output name set above, so the result stands in for
                    // its input.
                    if (Overwrite == true)
                    {
                        d.Name = inData.Name;
                        d.Reference = inData.Reference;
                    }
                }
            }
        }
        public override void Undo()
        {
        }
        
        /// <summary>
        /// Rereads all three settings before rerunning Do, since Do itself does not read the
        /// intensity.
        /// </summary>
        void m_paramControl_UpdateParameters(ControlParameters sender)
        {
            m_overwrite = m_paramControl.Overwrite;
            m_outputName = m_paramControl.OutputName;
            m_intensity = m_paramControl.Intensity;
            Do();
            m_plugInForm.AddHeightMaps();
        }
        #endregion

        /// <summary>
        /// Each pass sets every output cell to the mean of the 3x3 block around it. For a 3x3 grid
        /// of zeros with 9 in the centre, every cell's block holds the centre exactly once, so one
        /// pass makes all cells 1.
        /// </summary>
        private void DoSmooth(PlugInData2D inData, PlugInData2D outData)
        {
            // Reads come from a separate copy so a cell's new value never feeds its neighbours
            // within the same pass.
            PlugInData2D inCopy = (PlugInData2D)inData.Duplicate();
            for (int n = 0; n < m_intensity; n++)
            {
                for (int i = 0; i < inData.Columns; i++)
                {
                    // Neighbour indices are clamped at the edges, so the edge cell stands in for
                    // the missing one; a corner cell counts itself four times and its two edge
                    // neighbours twice each.
                    int i_min = System.Math.Max(0, i - 1);
                    int i_max = System.Math.Min(inData.Columns - 1, i + 1);
                    for (int j = 0; j < inData.Rows; j++)
                    {
                        int j_min = System.Math.Max(0, j - 1);
                        int j_max = System.Math.Min(inData.Rows - 1, j + 1);
                        outData.Data[i][j] = (inCopy.Data[i_min][j_min] + inCopy.Data[i][j_min] + inCopy.Data[i_max][j_min] +
                                          inCopy.Data[i_min][j] +     inCopy.Data[i][j] +     inCopy.Data[i_max][j] +
                                          inCopy.Data[i_min][j_max] + inCopy.Data[i][j_max] + inCopy.Data[i_max][j_max]) / 9.0; 
                    }
                }
                // Copies the result back so the next pass smooths this pass's output rather than
                // the original data.
                for (int i = 0; i < inData.Columns; i++)
                {
                    for (int j = 0; j < inData.Rows; j++)
                    {
                        inCopy.Data[i][j] = outData.Data[i][j];
                    }
                }
            }
        }
    }

}
