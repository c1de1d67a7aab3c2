/*
 * Replaces the points of each spectrum whose RMS residual falls below a threshold, either with
 * values interpolated from the nearest points that pass or with NaN. Do duplicates each input,
 * links the copy to its source, can give the copy a new reference and name, and filters the copy
 * against the source's residuals. ShowDialog sets the control's limits from the first input's
 * residuals and previews one run. It reruns Do on each parameter change and, on OK, runs once more
 * with the chosen settings. The overwrite flag and the output name are shared state read by Do and
 * UpdateOutputNames.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Lorvovia.Metric;
using Lorvovia.PlugIns;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// Filters spectra by their RMS residual.
    /// </summary>
    public class PlugInResidualThreshold : PlugInModify1D
    {
        /// <summary>
        /// When true, outputs keep their input's reference and name; when false, they get a new
        /// reference and the shared outputName.
        /// </summary>
        bool overwrite = true;

        string outputName = "Residual-Threshold output";

        ControlResidualThreshold paramControl = new ControlResidualThreshold();

        FormPlugInModify1D plugInForm;

        /// <summary>
        /// Returns the name of the plug-in.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Residual-Threshold";
            }
        }

        /// <summary>
        /// Returns the description of the plug-in.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Filter SNOM-spectra based on interferogram RMS residual.";
            }
        }

        /// <summary>
        /// Returns the version of the plug-in.
        /// </summary>
        public override Version Version
        {
            get
            {
                return new Version(1, 0, 0);
            }
        }

        /// <summary>
        /// Returns the user interface control of the plug-in.
        /// </summary>
        public override PlugInControl View
        {
            get
            {
                return paramControl;
            }
        }

        public override bool Overwrite
        {
            get
            {
                return overwrite;
            }
            set
            {
                overwrite = value;
            }
        }

        public override bool CanUndo
        {
            get
            {
                return false;
            }
        }

        public override bool CanRedo
        {
            get
            {
                return false;
            }
        }

        public override void Do()
        {
            // Output is rebuilt from scratch on every call.
            Output.Clear();

            foreach (PlugInData1DIR data in Input)
            {
                // A null entry, or one without residuals, aborts the whole run.
                if ((data == null) || (!data.HasRmsResiduals))
                {
                    throw new ArgumentException("Plug-in, '{0}' only supports data-types with an RMS Residual data.", Name);
                }
                
                // Only the copy's data is changed; the source's residuals are only read.
                PlugInData1DIR copy = data.Duplicate() as PlugInData1DIR;
                copy.SrcReference = data.Reference;
                if (!Overwrite)
                {
                    copy.Reference = Guid.NewGuid().ToString();
                    copy.Name = outputName;
                }

                // Rescales the threshold from the prefix of the residual units to an unprefixed
                // value, so it compares directly with the raw residual array.
                double thresh = DataValue.Convert(paramControl.Threshold.Value, DataUnit.GetPrefix(copy.ResidualsUnits), Prefix.None);

                Process(copy.Data, data.RmsResiduals, thresh);
                Output.Add(copy);
            }

            UpdateOutputNames();
        }

        /// <summary>
        /// Returns a dialog that provides an interface to modify the data.
        /// </summary>
        public override DialogResult ShowDialog(IWin32Window owner)
        {
            var data = Input[0] as PlugInData1DIR;
            // The dialog needs residuals on the first input to set the control's limits.
            if ((data == null) || (!data.HasRmsResiduals))
            {
                throw new System.ArgumentException("Data must have associated residual data.");
            }

            // Integrate the control with the plug-in form by changing the interface to Modify1D
            paramControl.SetControlLimits( data.RmsResiduals, data.ResidualsUnits);
            
            plugInForm = new FormPlugInModify1D(this, paramControl);
            
            // Load Preview Plots
            plugInForm.Preview.Input = Input;
            plugInForm.Preview.LoadInputPlots();

            // Execute and load output results
            outputName = paramControl.OutputName = DefaultOutputName(0);
            Do();
            plugInForm.Preview.Output = Output;
            plugInForm.Preview.LoadOutputPlots();

            // Add event handler to update parameters and execute another iteration of the plugin
            paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            var result = DialogResult.None;

            try
            {
                // Display dialog to takeover control
                result = plugInForm.ShowDialog(owner);

                // User accepted output, finish up
                if (result == DialogResult.OK)
                {
                    overwrite = paramControl.Overwrite;
                    outputName = paramControl.OutputName;

                    // Reruns with the accepted settings, so that Output matches what was
                    // confirmed.
                    Do();
                    if (!Overwrite)
                    {
                        // Copy output colors into preview field
                        foreach (PlugInData1D item in Output)
                        {
                            item.Color = plugInForm.Preview.OutputColor;
                        }                        
                    }
                }
            }
            finally
            {
                // Detached in finally, so the long-lived control stops calling into this form even
                // if the dialog throws.
                paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            }

            return result;
        }

        /// <summary>
        /// Not used
        /// </summary>
        public override void Show(IWin32Window owner)
        {
            throw new NotImplementedException("PlugInResidualThreshold.Show");
        }

        public override void Undo()
        {
            throw new NotImplementedException("PlugInResidualThreshold.Undo");
        }

        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            // Other senders are ignored; a matching sender reruns Do and reloads the preview
            // plots.
            if (sender is ControlResidualThreshold)
            {
                var control = sender as ControlResidualThreshold;
                outputName = control.OutputName;
                overwrite = control.Overwrite;

                Do();
                UpdateOutputNames();
                
                plugInForm.Preview.ClearOutputList();
                plugInForm.LoadOutputPlots();
            }
        }

        /// <summary>
        /// Works in place: for each point below the threshold, it searches outward for the nearest
        /// passing neighbours and fills the run between them linearly. Residuals [5, 1, 1, 5] with
        /// threshold 2 and data [10, x, x, 40] give data[1] = 10 + 30 / 3 = 20 and data[2] = 30.
        /// </summary>
        private static void Process(double[] data, double[] residuals, double threshold)
        {
            if (data.Length != residuals.Length)
            {
                throw new ArgumentException();
            }

            int size = data.Length;
            for (int i = 0; i < size; i++)
            {
                if (residuals[i] < threshold)
                {
                    // The first and last points lack a neighbour on one side, so they become NaN.
                    if (i == 0 || size-1 == i)
                    {   // Cannot interpolate end-points
                        data[i] = double.NaN;
                    }
                    else
                    {
                        int left;
                        // Starts at i itself, which always fails the test, so left ends on the
                        // nearest passing point before i, or on -1.
                        for (left = i; left >= 0; left--)
                        {
                            if (residuals[left] >= threshold) break;
                        }

                        int right;
                        for (right = i; right < size; right++)
                        {
                            if (residuals[right] >= threshold) break;
                        }

                        // Without a passing point on both sides, as in a run that touches either
                        // end, only the current point becomes NaN, and the later points of that
                        // run get the same treatment in turn.
                        if (left >= 0 && right < size) 
                        {
                            int j;
                            for (j = left + 1; j < right; j++)
                            {
                                data[j] = data[left] + (j - left) * (data[right] - data[left]) / (right - left);
                            }
                            // j equals right here, and the loop's increment then steps past right,
                            // a point that already passed the threshold.
                            i = j;  // Jump past interpolated points
                        }
                        else
                        {   // Give up
                            data[i] = double.NaN;
                        }
                    }
                }
            }
        }

        private string DefaultOutputName(int index)
        {
            // Falls back to the current outputName when there is no input.
            if (Input.Count > 0)
            {
                return Input[index].Name + " (Residual-Threshold)";
            }
            else
            {
                return outputName;
            }
        }

        private void UpdateOutputNames()
        {
            try
            {
                // Without overwrite, every output shares one name; with overwrite, output i takes
                // the name of input i, so both lists must be in the same order.
                if (!Overwrite)
                {
                    foreach (PlugInData1D item in Output)
                    {
                        item.Name = outputName;
                    }
                }
                else
                {
                    int i = 0;
                    foreach (PlugInData1D item in Output)
                    {
                        item.Name = Input[i++].Name;
                    }
                }
            }
            catch (System.Exception e)
            {
                throw new System.Exception("PlugIn error setting output names.", e);
            }

            UpdatePlugInLabels();
        }

        private void UpdatePlugInLabels()
        {
            if (plugInForm != null)
            {
                // Runs only once a dialog form exists, because Do can run before any form is
                // created.
                plugInForm.Preview.Output = Output;
            }
        }
    }
}
