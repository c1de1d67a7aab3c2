/*
 * Menu handlers for the main form's Analysis commands, each of which builds an analysis plug-in
 * and either passes it to RunPlugIn or shows it as a dialog itself. Most handlers only create a
 * plug-in and hand it over. The mirror-absorption handler first fills the plug-in from the active
 * infrared document. The image arithmetic and cross-correlation handlers let the user pick 2D maps
 * from open documents and, while a real-time director is initialized, subscribe PushDriftVector to
 * the plug-in's vector event only for the life of the dialog. The drift report correlates each
 * consecutive pair of time-sorted maps and writes a CSV through a batch form, remembering the
 * output path in the current user's registry.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using AnalysisStudio.AFM;
using Lorvovia.AXD;
using Lorvovia.Exceptions;
using Microsoft.Win32;

namespace AnalysisStudio
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Opens the mirror absorption correction. When the active document is a DocIR whose first
        /// plug-in data entry is 1D IR data, the plug-in is first given an attenuation angle, a
        /// polarization angle and a scale factor from the IR configuration file.
        /// </summary>
        private void analysisCorrectMirrorAbsorptionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The plug-in is created before any checks, so RunPlugIn still runs it with its
                // default settings when there is no IR document or no matching data.
                var plugin = new Lorvovia.PlugIns.Analysis.PlugInCorrectMirrorAbsorption();

                var doc_ir = ActiveDoc as DocIR;
                if (doc_ir != null)
                {
                    // Only the first entry of the collection is examined; 1D IR data stored later
                    // in the collection is not used.
                    var plugin_data_col = doc_ir.GetPlugInData();
                    if (
                        (plugin_data_col != null) &&
                        (plugin_data_col.Count > 0) &&
                        (plugin_data_col[0] as Lorvovia.PlugIns.PlugInData1DIR) != null
                        )
                    {
                        var plugin_data_1d_ir = plugin_data_col[0] as Lorvovia.PlugIns.PlugInData1DIR;
                        // A missing attenuation counts as 0, which leads to an angle of 90 degrees
                        // below.
                        double attenuation = plugin_data_1d_ir.Attenuation ?? 0.0;
                        // t carries the sign of the attenuation, so attenuation * t is its
                        // magnitude and the square root gets a non-negative argument. A value of
                        // exactly 0 takes t = -1 and still gives 0.
                        double t = (attenuation > 0) ? 1 : -1;
                        // The angle is acos(sqrt(|attenuation|)) in radians. For example, 0.25 and
                        // -0.25 both give acos(0.5) = π/3. Magnitudes above 1 make Math.Acos
                        // return NaN.
                        double attenuation_deg = Math.Acos(Math.Sqrt(attenuation * t));
                        // Radians to degrees: π/3 becomes 180 * (π/3) / π = 60 degrees.
                        attenuation_deg = 180 * attenuation_deg / Math.PI;
                        plugin.AttenuationAngle = attenuation_deg;
                        plugin.PolarizationAngle = plugin_data_1d_ir.PolarizationAngle ?? 0.0;
                        // The scale factor is read from the static IR configuration each time the
                        // command runs, so config changes apply on the next run.
                        plugin.ScaleFactor = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.MirrorAbsorptionScaleFactor;
                    }
                }

                // Shared entry point for every single-step plug-in in this menu; exceptions it
                // throws are reported by the catch below.
                RunPlugIn(plugin);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        // Sharpen and Peak area have no plug-in; their menu items stay hidden and disabled.
        private void analysisSharpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void analysisPeakAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each of the following handlers only creates a fresh plug-in instance and passes it to
        /// RunPlugIn, reporting any exception with the generic error message.
        /// </summary>
        private void analysisSnapInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RunPlugIn(new Lorvovia.PlugIns.Analysis.PlugInSnapIn());
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void analysisGaussianWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RunPlugIn(new Lorvovia.PlugIns.Analysis.PlugInGaussianWindow());
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void analysisWindowFunctionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RunPlugIn(new Lorvovia.PlugIns.Analysis.PlugInWindowFunction());
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void analysisSineFittingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RunPlugIn(new Lorvovia.PlugIns.Analysis.PlugInSineFitting());
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// 2D map plug-ins, run through the same RunPlugIn path as the 1D ones.
        /// </summary>
        private void analysisFlattenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RunPlugIn(new Lorvovia.PlugIns.Analysis2D.PlugInFlatten());
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void analysisPlaneFitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RunPlugIn(new Lorvovia.PlugIns.Analysis2D.PlugInPlaneFit());
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void analysisSmooth2DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RunPlugIn(new Lorvovia.PlugIns.Analysis2D.PlugInSmooth2D());
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void analysisResolutionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RunPlugIn(new Lorvovia.PlugIns.Analysis2D.PlugInResolution());
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Builds a color overlay from one or more 2D maps chosen across all open documents and
        /// shows it directly rather than through RunPlugIn, so nothing is written back to a
        /// document or the undo stack here.
        /// </summary>
        private void analysisAnalyze2DRGBOverlayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The shared field is cleared before the selection dialog and read back after it,
                // so a value left from an earlier overlay does not carry into this one.
                mainform_shouldcorrelate = false;
                var input = Select2DPlugInDataFromAllDocs("Select one or more 2d maps to use for color overlay.", null, true, true);
                // Returns quietly both when the selection is cancelled (null) and when nothing was
                // picked.
                if (input == null || input.Count == 0)
                {
                    return;
                }
                var plugIn = new Lorvovia.PlugIns.Analysis2D.PlugInColorMix();
                plugIn.Input = input;
                // Passes on whatever the shared field holds once the selection has finished.
                plugIn.CrossCorrelate = mainform_shouldcorrelate;
                plugIn.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Color Overlay Error");
            }
        }

        private void analysisAnalyze2DHistogramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RunPlugIn(new Lorvovia.PlugIns.Analysis2D.PlugInHistogram());
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void profileAnalysisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RunPlugIn(new Lorvovia.PlugIns.Analysis2D.PlugInProfiles());
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void analysis2DMirror_Click(object sender, EventArgs e)
        {
            try
            {
                RunPlugIn(new Lorvovia.PlugIns.Analysis2D.PlugInMirror());
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Image ratio A/B from two user-chosen maps. An accepted dialog writes the result into the
        /// active document and records one undo step.
        /// </summary>
        private void analysis2DRatio_Click(object sender, EventArgs e)
        {
            try
            {
                var input = Select2DPlugInDataFromAllDocs("Select images to calculate the ratio of. (A/B)", new[] { "Ratio image A", "Ratio image B" }, true);
                // A null selection is the cancel case. Unlike the overlay, an empty but non-null
                // selection goes on to the plug-in.
                if (input == null) { return; }

                var plugIn = new Lorvovia.PlugIns.Analysis2D.PlugInImageArithmetic(Lorvovia.PlugIns.Analysis2D.PlugInImageArithmetic.ImageType.Ratio);
                plugIn.Input = input;

                // Start drift correction from Drift Calculator
                bool is_rt_active = false;
                // PushDriftVector is only subscribed while the real-time director exists and
                // reports itself initialized. The flag records this so the finally block removes
                // exactly the handler that was added.
                if (m_rtDirector != null && m_rtDirector.IsInitialized())
                {
                    plugIn.PushVectorEvent += PushDriftVector;
                    is_rt_active = true;
                }

                try
                {
                    // The dialog is modal, so drift vectors can only be pushed while it is open,
                    // and the finally block detaches the handler once it closes, even if it
                    // throws.
                    if (DialogResult.OK == plugIn.ShowDialog(this))
                    {
                        if (plugIn != null)
                        {
                            // Only write to the active document...
                            ActiveDoc.SetPlugInData(plugIn.Output);
                            // The serialized plug-in and its name form the undo entry. Redo
                            // history is cleared after it, because a new action invalidates any
                            // actions that were undone earlier, and the undo menu is then
                            // refreshed to show the new state.
                            Program.ActionUndoPush(plugIn.XMLSerialize(), plugIn.Name);

                            Program.ActionRedoClear();
                            UpdateUndoMenu();
                        }
                    }
                }
                finally
                {
                    if (is_rt_active)
                    {
                        plugIn.PushVectorEvent -= PushDriftVector;
                    }
                }

            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Image Ratio Error");
            }
        }

        /// <summary>
        /// Same flow as the ratio command, with the Subtract arithmetic type (A - B).
        /// </summary>
        private void analysis2DSubtract_Click(object sender, EventArgs e)
        {
            try
            {
                var input = Select2DPlugInDataFromAllDocs("Select images to subtract. (A - B)", new[] { "Subtract image A", "Subtract image B" }, true);
                if (input == null) { return; }

                var plugIn = new Lorvovia.PlugIns.Analysis2D.PlugInImageArithmetic(Lorvovia.PlugIns.Analysis2D.PlugInImageArithmetic.ImageType.Subtract);
                plugIn.Input = input;

                // Start drift correction from Drift Calculator
                bool is_rt_active = false;
                if (m_rtDirector != null && m_rtDirector.IsInitialized())
                {
                    plugIn.PushVectorEvent += PushDriftVector;
                    is_rt_active = true;
                }

                try
                {
                    if (DialogResult.OK == plugIn.ShowDialog(this))
                    {
                        if (plugIn != null)
                        {
                            // Only write to the active document...
                            ActiveDoc.SetPlugInData(plugIn.Output);
                            Program.ActionUndoPush(plugIn.XMLSerialize(), plugIn.Name);

                            Program.ActionRedoClear();
                            UpdateUndoMenu();
                        }
                    }
                }
                finally
                {
                    if (is_rt_active)
                    {
                        plugIn.PushVectorEvent -= PushDriftVector;
                    }
                }

            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Image Subtraction Error");
            }
        }

        /// <summary>
        /// Receives a drift velocity in µm/s and a bearing in degrees from a plug-in event, echoes
        /// them to the console, and forwards them to the AFM drift-correction panel. When no panel
        /// is found the vector is simply dropped.
        /// </summary>
        private void PushDriftVector(double velocity_umPerSec, double bearing_deg)
        { // Drift Correct from Drift Calculator
            Console.WriteLine("velocity = {0} um/s, bearing = {1} deg", velocity_umPerSec, bearing_deg);
            ControlPanelDriftCorrection dcpanel = GetAFMDriftControls();
            if (dcpanel != null)
            {
                dcpanel.SetDriftVector(velocity_umPerSec, bearing_deg);
            }
        }

        /// <summary>
        /// Same flow as the ratio command, with the Amplitude arithmetic type, which the prompt
        /// describes as Sqrt(A*A + B*B).
        /// </summary>
        private void analysis2DAmplitude_Click(object sender, EventArgs e)
        {
            try
            {
                var input = Select2DPlugInDataFromAllDocs("Select images to calculate the amplitude. [Sqrt(A*A + B*B)]", new[] { "Image A", "Image B" }, true);
                if (input == null) { return; }

                var plugIn = new Lorvovia.PlugIns.Analysis2D.PlugInImageArithmetic(Lorvovia.PlugIns.Analysis2D.PlugInImageArithmetic.ImageType.Amplitude);
                plugIn.Input = input;

                // Start drift correction from Drift Calculator
                bool is_rt_active = false;
                if (m_rtDirector != null && m_rtDirector.IsInitialized())
                {
                    plugIn.PushVectorEvent += PushDriftVector;
                    is_rt_active = true;
                }

                try
                {
                    if (DialogResult.OK == plugIn.ShowDialog(this))
                    {
                        if (plugIn != null)
                        {
                            // Only write to the active document...
                            ActiveDoc.SetPlugInData(plugIn.Output);
                            Program.ActionUndoPush(plugIn.XMLSerialize(), plugIn.Name);

                            Program.ActionRedoClear();
                            UpdateUndoMenu();
                        }
                    }
                }
                finally
                {
                    if (is_rt_active)
                    {
                        plugIn.PushVectorEvent -= PushDriftVector;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Calculate Phase Image Error");
            }
        }

        /// <summary>
        /// Same flow as the ratio command, with the Phase arithmetic type, which the prompt
        /// describes as Arctan(B / A).
        /// </summary>
        private void analysis2DPhase_Click(object sender, EventArgs e)
        {
            try
            {
                var input = Select2DPlugInDataFromAllDocs("Select images to calculate the phase angle. [Arctan( B / A )]", new[] { "Image A", "Image B" }, true);
                if (input == null) { return; }

                var plugIn = new Lorvovia.PlugIns.Analysis2D.PlugInImageArithmetic(Lorvovia.PlugIns.Analysis2D.PlugInImageArithmetic.ImageType.Phase);
                plugIn.Input = input;

                // Start drift correction from Drift Calculator
                bool is_rt_active = false;
                if (m_rtDirector != null && m_rtDirector.IsInitialized())
                {
                    plugIn.PushVectorEvent += PushDriftVector;
                    is_rt_active = true;
                }

                try
                {
                    if (DialogResult.OK == plugIn.ShowDialog(this))
                    {
                        if (plugIn != null)
                        {
                            // Only write to the active document...
                            ActiveDoc.SetPlugInData(plugIn.Output);
                            Program.ActionUndoPush(plugIn.XMLSerialize(), plugIn.Name);

                            Program.ActionRedoClear();
                            UpdateUndoMenu();
                        }
                    }
                }
                finally
                {
                    if (is_rt_active)
                    {
                        plugIn.PushVectorEvent -= PushDriftVector;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Calculate Phase Image Error");
            }
        }

        // Cross correlation to calculate drifts.
        private void crossCorrelateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Takes the 2D maps in the active document as the starting input. The predicate keeps
            // only PlugInData2D entries, so the casts below cannot fail.
            try
            {
                var data = new Lorvovia.PlugIns.PlugInDataCollection(
                    ActiveDoc.GetPlugInData().FindAll(x => x is Lorvovia.PlugIns.Analysis2D.PlugInData2D)
                    );

                // detect two images selected in the data browser
                var doForce = !(data.Count == 2 && ((Lorvovia.PlugIns.Analysis2D.PlugInData2D)data[0]).TimeStamp != ((Lorvovia.PlugIns.Analysis2D.PlugInData2D)data[1]).TimeStamp);
                // The active document's maps are used as-is only when there are exactly two of
                // them with different timestamps. Any other case, such as one map, three maps or
                // two with the same timestamp, asks the user to pick two images.
                if (doForce)
                {
                    // The selection replaces the collection built from the active document. Here
                    // the final argument passed to the selection dialog is false, where the
                    // arithmetic commands pass true.
                    data = Select2DPlugInDataFromAllDocs("Select AFM images to calculate drift", new[] { "Image 1", "Image 2" }, false);
                    if (data == null)
                    {
                        return;
                    }
                }


                var plugIn = new Lorvovia.PlugIns.Analysis2D.PlugInCrossCorrelate();
                plugIn.Input = data;
                // Start drift correction from Drift Calculator
                bool is_rt_active = false;
                try
                {
                    // Unlike the arithmetic commands, the subscription sits inside the try, so the
                    // finally block covers it as well. The plug-in's result is not written back to
                    // any document.
                    if (m_rtDirector != null && m_rtDirector.IsInitialized())
                    {
                        plugIn.PushVectorEvent += PushDriftVector;
                        is_rt_active = true;
                    }

                    plugIn.ShowDialog(this);
                }
                finally
                {
                    if (is_rt_active)
                    {
                        plugIn.PushVectorEvent -= PushDriftVector;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Cross Correlate Error");
            }
        }

        // Drift Rate Report
        private void driftReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Collects every 2D map in the active document. Two or more are needed, because
                // the report has one row per consecutive pair.
                var data = new Lorvovia.PlugIns.PlugInDataCollection(
                    ActiveDoc.GetPlugInData().FindAll(
                        item => item is Lorvovia.PlugIns.Analysis2D.PlugInData2D));
                if (data.Count < 2)
                {
                    throw new Exception("At least two input maps are required to calculate drift.");
                }

                // Define local delegates that we will use to help us calculate the drift rate for each pair of images...
                // Calculate time difference
                Func<Lorvovia.PlugIns.PlugInDataCollection, TimeSpan> TimeDelta = input =>
                {
                    try
                    {
                        if ((input == null) || (input.Count != 2) || (input[0] as Lorvovia.PlugIns.Analysis2D.PlugInData2D == null) || (input[1] as Lorvovia.PlugIns.Analysis2D.PlugInData2D == null))
                        {
                            throw new Exception("algorithm requires exactly two 2D input maps.");
                        }
                        return ((Lorvovia.PlugIns.Analysis2D.PlugInData2D)input[1]).TimeStamp - ((Lorvovia.PlugIns.Analysis2D.PlugInData2D)input[0]).TimeStamp;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Can't compute time delta.", ex);
                    }
                };

                // Calculate cross correlation
                Func<Lorvovia.PlugIns.PlugInDataCollection, Lorvovia.PlugIns.Analysis2D.PlugInCrossCorrelate> Correlate = input =>
                {
                    try
                    {
                        var correlate = new Lorvovia.PlugIns.Analysis2D.PlugInCrossCorrelate();
                        correlate.Input = input;
                        correlate.Do();
                        return correlate;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Cross-correlation error.", ex);
                    }
                };

                // Calculate drift
                Func<Lorvovia.PlugIns.PlugInDataCollection, Lorvovia.PlugIns.Analysis2D.PlugInCrossCorrelate, Lorvovia.PlugIns.Analysis2D.ControlCalcDrift> CalcDrift = (input, plugIn) =>
                {
                    try
                    {
                        var drift = new Lorvovia.PlugIns.Analysis2D.ControlCalcDrift();
                        drift.SetCorrelateData(plugIn);
                        return drift;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Can't compute drift.", ex);
                    }
                };

                // Sorts the maps by timestamp. The difference is truncated to whole seconds, so
                // maps 300 s apart order correctly, while maps less than one second apart compare
                // as equal and may keep either order.
                data.Sort(delegate (Lorvovia.PlugIns.PlugInData a, Lorvovia.PlugIns.PlugInData b) { return (int)(((Lorvovia.PlugIns.Analysis2D.PlugInData2D)a).TimeStamp - ((Lorvovia.PlugIns.Analysis2D.PlugInData2D)b).TimeStamp).TotalSeconds; });

                // User interface...
                var batchForm = new Lorvovia.PlugIns.Analysis2D.FormBatchProcess();
                batchForm.Input = data;

                // Loads the last output path from the current user's registry under the program
                // key's DriftReport subkey, falling back to the form's current path when no value
                // is stored.
                using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\DriftReport"))

                {
                    batchForm.OutputPath = Program.RegGet(reg, "OutputPath", batchForm.OutputPath);
                }

                // Runs when the batch form starts processing. It returns false when the user
                // refuses to overwrite an existing file or a correlation is cancelled, and true
                // once every pair has been written.
                batchForm.WorkDelegate = (form, cxEvent) =>
                { // Do the work...

                    var path = form.OutputPath;

                    if (File.Exists(path))
                    {
                        var message = string.Format("The file, '{0}' already exists.\n\nDo you want to overwrite it?", path);
                        var caption = "Overwrite File?";
                        var dr = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        if (dr != DialogResult.OK)
                        {
                            return false;
                        }
                    }

                    // The StreamWriter replaces any existing file. Rows are written as each pair
                    // finishes, so a cancel part way through leaves a partial report behind.
                    using (var writer = new StreamWriter(path))
                    {
                        // Header...
                        writer.WriteLine("Image1,Image2,dx (um),dy (um),dt (minutes),vx (nm/min),vy (nm/min),v (nm/min),bearing (deg)");

                        // Process each successive pair of images...
                        for (var i = 1; i < data.Count; ++i)
                        {
                            var subset = new Lorvovia.PlugIns.PlugInDataCollection();
                            subset.Add(data[i - 1]);
                            subset.Add(data[i]);

                            var plugIn = Correlate(subset);
                            // Cancelling one correlation ends the whole batch, not just that pair.
                            if (plugIn.WasCanceled) return false;

                            var calc = CalcDrift(subset, plugIn);

                            // Results to report...
                            var image1 = subset[0].Name;
                            var image2 = subset[1].Name;

                            // The offsets go into the dx and dy columns, which the header labels
                            // in µm.
                            var dx = plugIn.OffsetX;
                            var dy = plugIn.OffsetY;
                            var dt = TimeDelta(subset);
                            var b = calc.Bearing;
                            var v = calc.Velocity;
                            // Rate per second divided by the pair's elapsed seconds, then
                            // multiplied by 60 to get a rate per minute. For example, dx = 0.6
                            // over 120 s gives 0.005 per second, which is 0.3 per minute, before
                            // the prefix conversions rescale it for the nm/min column.
                            var dxdt = dx / dt.TotalSeconds;
                            var dxdt_nmPerSec = new Lorvovia.Metric.DataValue("0 nm/min", double.NegativeInfinity, double.PositiveInfinity) { DenomMetric = Lorvovia.Metric.Metric.Time, SignificantDigits = 6, Value = Lorvovia.Metric.DataValue.Convert(dxdt * 60.0, Lorvovia.Metric.Prefix.none, Lorvovia.Metric.Prefix.micro) };
                            var dydt = dy / dt.TotalSeconds;
                            var dydt_nmPerSec = new Lorvovia.Metric.DataValue("0 nm/min", double.NegativeInfinity, double.PositiveInfinity) { DenomMetric = Lorvovia.Metric.Metric.Time, SignificantDigits = 6, Value = Lorvovia.Metric.DataValue.Convert(dydt * 60.0, Lorvovia.Metric.Prefix.none, Lorvovia.Metric.Prefix.micro) };

                            // Write results...
                            writer.WriteLine(string.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}", image1, image2, dx, dy, dt.TotalMinutes, Lorvovia.Metric.DataValue.Convert(dxdt_nmPerSec.Value, Lorvovia.Metric.Prefix.nano, Lorvovia.Metric.Prefix.none), Lorvovia.Metric.DataValue.Convert(dydt_nmPerSec.Value, Lorvovia.Metric.Prefix.nano, Lorvovia.Metric.Prefix.none), Lorvovia.Metric.DataValue.Convert(v.Value, Lorvovia.Metric.Prefix.nano, Lorvovia.Metric.Prefix.none), b.Value));
                        }
                    }
                    return true;

                }; // WorkDelegate...

                // The path is stored and the open prompt shown only when the batch form closes
                // with OK.
                if (DialogResult.OK == batchForm.ShowDialog(this))
                {
                    // Save path...
                    try
                    {
                        using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\DriftReport"))
                        {
                            // The path is saved for the next report. A registry failure is wrapped
                            // as "Registry error" and reported through the outer catch.
                            Program.RegSet(reg, "OutputPath", batchForm.OutputPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Registry error", ex);
                    }

                    var path = batchForm.OutputPath;
                    var message = "Would you like to open the report in Excel now?";
                    var caption = "Open Report File?";
                    var dr = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dr == DialogResult.Yes)
                    {
                        // Opens the CSV with the shell, so whichever application is associated
                        // with the file type opens it, which is not necessarily Excel.
                        System.Diagnostics.Process.Start(path);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Drift Report Error");
            }
        }
    }
}
