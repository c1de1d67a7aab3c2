/*
 * Removes glitches from each 1D input. It flags samples whose second derivative falls outside a
 * band around that derivative's mean, then replaces each run of flagged samples with a straight
 * line between the nearest unflagged neighbours. ShowDialog opens a preview form and runs Do once
 * so an initial preview appears. It also wires up the parameter control and the width cursors, so
 * every later change reruns Do and reloads the output plots. Width cursors mark x ranges that Do
 * leaves untouched and that also act as interpolation anchors.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.PlugIns;
using System.Xaml;
using Lorvovia.PlugIns.Analysis;
using NationalInstruments.Analysis.Dsp;

namespace Lorvovia.PlugIns.Analysis
{
    public class PlugInDeglitch : PlugInModify1D
    {

        /// <summary>
        /// The overwrite flag and output name are copied from the parameter control on every update
        /// and again on OK. Do reads them to decide whether results keep the input's identity.
        /// </summary>
        private bool m_overwrite = true;
        private string m_outputName = "De-glitch output";

        /// <summary>
        /// This field stays set after ShowDialog returns, so later Do calls still honour the
        /// cursors left on its preview. Until the first dialog it is null, and no x ranges are
        /// excluded.
        /// </summary>
        private FormPlugInModify1D m_plugInForm;
        private ControlDeglitch m_paramControl = new ControlDeglitch();

        #region IPlugIn Members

        public override string Name
        {
            get { return "De-glitch"; }
        }

        public override string Description
        {
            get { return "De-glitch a 1 dimensional data set"; }
        }

        public override Version Version
        {
            get
            {
                Version ver;
                ver.major = 1;
                ver.minor = 0;
                ver.build = 0;
                return ver;
            }
        }
        #endregion

        #region IPlugInModify Members

        public override PlugInControl View
        {
            get { return m_paramControl; }
        }

        /// <summary>
        /// Exposes the control's Averages value as the strength that narrows the acceptance band in
        /// Do.
        /// </summary>
        public int Intensity
        {
            get { return m_paramControl.Averages; }
            set { m_paramControl.Averages = value; }
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();
            // The default name comes from the first input only. It is written to both the field
            // and the control so the preview and the final result agree.
            m_outputName = m_paramControl.OutputName = DefaultOutputName(0);
            // This first run fills Output so the preview shows a result before the user changes
            // anything.
            Do();
            m_plugInForm.Preview.Output = Output;
            m_plugInForm.Preview.LoadOutputPlots();
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            m_plugInForm.Preview.WidthCursorMoved += new PreviewPlugInData1D.WidthCursorMovedHandler(Preview_WidthCursorMoved);
            // The dialog is modal. While it is open, parameter edits and cursor moves recompute
            // through the handlers attached above.
            DialogResult result = m_plugInForm.ShowDialog(owner);
            if (result == DialogResult.OK)
            {
                // Settings are read back and Do is rerun, so Output reflects the last values in
                // the control and not just the last preview.
                m_outputName = m_paramControl.OutputName;
                m_overwrite = m_paramControl.Overwrite;
                Do();

                // Only separate new outputs get the preview's output colour. Overwritten data
                // keeps the colour duplicated from its input.
                if (!Overwrite)
                {
                    foreach (PlugInData1D data in Output)
                    {
                        data.Color = m_plugInForm.Preview.OutputColor;
                    }
                }
            }
            // Removing with a fresh delegate instance works because delegates compare by target
            // and method. Detaching keeps the reused control from rerunning Do for this instance
            // later.
            m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            m_plugInForm.Preview.WidthCursorMoved -= new PreviewPlugInData1D.WidthCursorMovedHandler(Preview_WidthCursorMoved);

            return result;
        }


        public override void Show(IWin32Window owner)
        {
            // Do nothing
        }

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
            Output.Clear();
            foreach (PlugInData1D inData in Input)
            {
                if (inData == null)
                {
                    throw new System.ArgumentException("Plug-in, '{0}' encountered an unsupported data type.", Name);
                }
                // The result starts as a full copy of the input, so every sample not replaced
                // below keeps its original value.
                PlugInData1D result = inData.Duplicate() as PlugInData1D;
                result.SrcReference = inData.Reference;
                // With overwrite off, the result gets a new reference and the user's output name.
                // Otherwise it keeps the input's reference.
                if (!Overwrite)
                {
                    result.Reference = Guid.NewGuid().ToString();
                    result.Name = m_outputName;
                }
                // Both derivatives use a step of abs(1/Resolution), with the first and last values
                // as boundary conditions. A glitch shows up as a spike in the second derivative.
                double[] firstDerivative = SignalProcessing.Differentiate(inData.Data, Math.Abs(1 / inData.Resolution), inData.Data[0], inData[inData.Data.Length - 1]);
                double[] secondDerivative = SignalProcessing.Differentiate(firstDerivative, Math.Abs(1 / inData.Resolution), firstDerivative[0], firstDerivative[firstDerivative.Length - 1]);
                if ((inData.Length != result.Length) || (inData.Length != firstDerivative.Length) || (inData.Length != secondDerivative.Length))
                {
                    throw new System.ArgumentException("Plug-in, '{0}' error: mangled data.", Name);
                }

                // Higher Intensity narrows the band. Intensity 50 gives 1 - 0.45 = 0.55, so only
                // samples within 0.55 standard deviations of the mean pass, and Intensity 100
                // gives 0.1. The Math.Abs calls below keep the limits ordered even when this
                // coefficient turns negative.
                double stdCoef = 1 - 0.009 * Intensity;
                double mean = Mean(secondDerivative);
                double std = StdDev(secondDerivative);
           
                double d2LimitMin = mean - Math.Abs(stdCoef * std);
                double d2LimitMax = mean + Math.Abs(stdCoef * std);

                // A NaN second derivative fails both comparisons, so it counts as invalid.
                Func<int, bool> isValid = (i) => { return secondDerivative[i] <= d2LimitMax && secondDerivative[i] >= d2LimitMin;};
                

                for (int i = 0; i < inData.Length; ++i)
                {
                    if (!isValid(i) )
                    {
                        // An end sample has no neighbour on one side to interpolate from, so it is
                        // set to NaN instead.
                        if (i == 0 || i == inData.Length - 1)
                        {
                            result[i] = double.NaN;
                        }
                        else
                        {
                            // Samples inside a cursor's x range are excluded from correction and
                            // keep their values.
                            if (CheckInCursorWidth(inData.XData[i]))
                            {
                                continue;
                            }

                            // The search starts at i itself, which is already known to be invalid
                            // and outside every cursor, so the first real candidate is i - 1. A
                            // sample inside a cursor counts as an anchor even if its own
                            // derivative is out of band.
                            int i_valid_2ndDeriv_refPrev = i ;
                            for ( ; i_valid_2ndDeriv_refPrev >= 0; --i_valid_2ndDeriv_refPrev )
                            {
                                if (isValid(i_valid_2ndDeriv_refPrev) || CheckInCursorWidth(inData.XData[i_valid_2ndDeriv_refPrev]))
                                {
                                    break;
                                }
                            }

                            int i_valid_2ndDeriv_refNext = i ;
                            for ( ; i_valid_2ndDeriv_refNext < result.Length; ++i_valid_2ndDeriv_refNext )
                            {
                                if (isValid(i_valid_2ndDeriv_refNext) || CheckInCursorWidth(inData.XData[i_valid_2ndDeriv_refNext]))
                                {
                                    break;
                                }
                            }

                            // Finding no anchor on one side means the run reaches an edge. In that
                            // case only the current sample is set to NaN, and the loop moves on to
                            // the next one.
                            if ( (i_valid_2ndDeriv_refPrev < 0) || (i_valid_2ndDeriv_refNext >= result.Length) )
                            {
                                result[i] = double.NaN;
                            }
                            else
                            {
                                // The whole run between the anchors is filled by linear
                                // interpolation. With anchors at 3 (value 10) and 6 (value 16),
                                // samples 4 and 5 become 12 and 14.
                                int j = i_valid_2ndDeriv_refPrev + 1;
                                for (; j < i_valid_2ndDeriv_refNext; ++j)
                                {
                                    result[j] = result[i_valid_2ndDeriv_refPrev] + (j - i_valid_2ndDeriv_refPrev) *
                                        (result[i_valid_2ndDeriv_refNext] - result[i_valid_2ndDeriv_refPrev]) /
                                        (i_valid_2ndDeriv_refNext - i_valid_2ndDeriv_refPrev);
                                }
                                // Jumps to the next anchor, and the loop's ++i then steps past it,
                                // since an anchor needs no correction.
                                i = j;
                            }
                        }
                    }
                }

                Output.Add(result);
            }
            // Names are applied only after all outputs exist, because the overwrite branch pairs
            // each output with the input at the same position.
            UpdateOutputNames();
        }

        public override void Undo()
        {
        }

        #endregion

        #region Processing

        /// <summary>
        /// Computes the population standard deviation (mean squared deviation divided by the count)
        /// over the non-NaN values. It returns 0 when every value is NaN, which collapses the band
        /// to the mean.
        /// </summary>
        private double StdDev(double[] values)
        {
            double[] data = values.Where(i => !double.IsNaN(i)).ToArray();

            if (data.Length < 1)
                return 0;

            //Compute the Average      
            double avg = data.Average();

            double sum = data.Average(v => (v - avg) * (v - avg));
            return Math.Sqrt(sum);
        }

        /// <summary>
        /// Averages the non-NaN values. All-NaN input yields NaN, which makes every band comparison
        /// in Do fail.
        /// </summary>
        private double Mean(double[] values)
        {
            double[] data = values.Where(i => !double.IsNaN(i)).ToArray();

            if (data.Length == 0)
                return double.NaN;

            return data.Average();
        }
        /// <summary>
        /// The input at index supplies the base name. When there is no input, the current name is
        /// kept.
        /// </summary>
        private string DefaultOutputName(int index)
        {
            if (Input.Count > 0)
            {
                return Input[index].Name + " (De-glitch)";
            }
            else
            {
                return m_outputName;
            }
        }
        /// <summary>
        /// Without overwrite, every output shares the single user-chosen name. With overwrite, each
        /// output takes the name of the input at the same position, and any lookup that throws is
        /// ignored so that output keeps its name.
        /// </summary>
        private void UpdateOutputNames()
        {
            if (!m_overwrite)
            {
                foreach (PlugInData d in Output)
                {
                    (d as PlugInData1D).Name = m_outputName;
                }
            }
            else
            {
                int x = 0;
                foreach (PlugInData1D d in Output)
                {
                    try
                    {
                        d.Name = Input[x++].Name;
                    }
                    catch
                    {
                        // skip the names
                    }
                }
            }
            UpdatePlugInLabels();
        }

        /// <summary>
        /// Reassigning Output pushes the renamed data to the preview when a dialog form exists.
        /// </summary>
        private void UpdatePlugInLabels()
        {
            if (m_plugInForm != null)
            {
                m_plugInForm.Preview.Output = Output;
            }
        }

        /// <summary>
        /// Each cursor entry is read as a centre (Key) and a full width (Value), giving an
        /// inclusive range. For example, a cursor at 100 with width 10 covers 95 to 105.
        /// </summary>
        private bool CheckInCursorWidth(double wn)
        {
            if (m_plugInForm == null)
            {
                return false;
            }

            foreach (var interval in m_plugInForm.Preview.GetCursosLocationWidth())
            {
                double intervalMin = interval.Key - interval.Value / 2;
                double intervalMax = interval.Key + interval.Value / 2;

                if (intervalMin <= wn && intervalMax >= wn)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion


        /// <summary>
        /// Add and remove requests arrive as flags on the control. Each flag is cleared after it is
        /// acted on, so a later update does not repeat it.
        /// </summary>
        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlDeglitch)
            {
                ControlDeglitch control = (ControlDeglitch)sender;

                m_outputName = control.OutputName;
                m_overwrite = control.Overwrite;

                if (control.RemoveCursor)
                {
                    m_plugInForm.Preview.RemoveMultiCursor();
                    control.RemoveCursor = false;
                }

                if (control.AddCursor)
                {
                    m_plugInForm.Preview.AddWidthCursor( control.ExclusionWidth);
                    if (m_plugInForm.Preview.MultipleCursorVisible == false)
                    {
                        m_plugInForm.Preview.MultipleCursorVisible = true;
                    }

                    control.AddCursor = false;
                }

                // Every parameter change recomputes, because both the exclusion ranges and the
                // settings affect which samples are replaced.
                Do();

                UpdateOutputNames();
                m_plugInForm.Preview.ClearOutputList();
                m_plugInForm.LoadOutputPlots();
            }

        }

        /// <summary>
        /// Moving a width cursor changes the excluded ranges, so the output is recomputed and
        /// replotted.
        /// </summary>
        private void Preview_WidthCursorMoved()
        {
            Do();
            m_plugInForm.Preview.ClearOutputList();
            m_plugInForm.LoadOutputPlots();
        }
    }
}
