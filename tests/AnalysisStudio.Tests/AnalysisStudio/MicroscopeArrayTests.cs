/*
 * Runs xunit tests of the microscope window, image sequences, thermal tune and IR arrays on a
 * program started and initialized by InitializeTests.WithInitialized, which also records every
 * modal box it closes. Each test reaches private controls by reflection, clicks menu items or
 * buttons, and pumps the message loop until a condition holds or a timeout passes. It then asserts
 * the recorded boxes are empty along with its own results. Documents are marked clean before they
 * are closed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalysisStudio;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> The microscope window (uEye camera stand-in), array acquisition and cantilever tune, after Setup > Initialize on the IR6455 controller stand-in. </summary>
    public class MicroscopeArrayTests
    {
        /// <summary>
        /// Looks only on the owner's runtime type, so a private field declared on a base class
        /// isn't found; a wrong name gives a null FieldInfo and GetValue then throws.
        /// </summary>
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);

        /// <summary>
        /// Searches the whole main menu tree by Name; Single throws when no item or more than one
        /// item matches.
        /// </summary>
        private static ToolStripMenuItem Menu(MainForm form, string name)
        {
            Func<ToolStripItemCollection, IEnumerable<ToolStripMenuItem>> all = null;
            // The variable is assigned null first so this lambda can call itself through it. Each
            // item comes before the items in its drop-down, and recursion stops at empty
            // drop-downs.
            all = items => items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(all(i.DropDownItems)));
            return all(form.MainMenuStrip.Items).Single(i => i.Name == name);
        }

        [Fact]
        public void Microscope_LiveViewShowsCameraFrames_CaptureAddsTheFrameToTheDocument()
        {
            InitializeTests.WithInitialized(Lorvovia.Config.SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                var microscope = Application.OpenForms.OfType<MainFormMicroscope>().Single();
                // The camera inside the video control, so the test can count frames as they
                // arrive.
                var camera = Field<uEye.Camera>(microscope.Video, "m_Camera");
                int frames = 0;
                camera.EventFrame += (s, e) => frames++;
                // Waits up to 10 seconds for three frames; the failure message carries the count,
                // the camera state and any boxes.
                InitializeTests.Pump(() => frames > 2, Stopwatch.StartNew(), 10);
                Assert.True(frames > 2, "frames " + frames + " active " + microscope.Video.CameraIsActive + " " + string.Join("; ", boxes));
                Assert.True(Field<PictureBox>(microscope.Video, "DisplayWindow").Visible);

                // The new nanoIR document becomes the active document that the capture writes
                // into.
                Menu(form, "fileNewNanoIRToolStripMenuItem").PerformClick();
                var doc = Assert.IsType<AnalysisStudio.DocIR>(form.ActiveDocument);
                // The capture is expected to add exactly one height map to that document's map.
                Field<ToolStripMenuItem>(microscope, "captureVideoImageToolStripMenuItem").PerformClick();
                var map = Field<object>(doc, "m_map");
                var maps = (System.Collections.IList)map.GetType().GetProperty("HeightMaps").GetValue(map);
                Assert.True(boxes.Count == 0, string.Join("; ", boxes));
                Assert.Single(maps);
                doc.Dirty = false;
                doc.Close();
            });
        }

        [Fact]
        public void ImageSequence_StepsTheSetpointOverTheImages_CapturesEach_ThenRestoresIt()
        {
            // Passing false keeps the call from throwing when the key is absent.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Program.RegKeyString + "\\UtilityAFMImageSequence", false); // no sequence kept from before
            InitializeTests.WithInitialized(Lorvovia.Config.SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                var afm = form.RTDirector.AFM;
                var config = Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config;
                // A copy of the shared channel list, put back in the finally block so later tests
                // see their own channels.
                var saved = config.Channels.Cast<Lorvovia.Data.DataChannel>().ToList();
                // Only a height channel remains, so the first AFM input can select it next.
                config.ChannelsList = new List<Lorvovia.Data.DataChannel> { Lorvovia.Data.DefaultChannels.FromDataSignal("height", StringComparison.InvariantCulture) };
                try
                {
                    var channels = Field<ComboBox>(afm.Inputs[0], "m_cbChannel");
                    channels.SelectedItem = channels.Items.Cast<Lorvovia.Data.DataChannel>().First(c => c.DataSignal == "height");
                    afm.DoEnableZFeedback();
                    afm.IsEngaged = true; // as after an engage (AFMMotionTests' job): the sequence needs the probe on the surface
                    var scan = Application.OpenForms.OfType<MainFormControlPanel>().Single().AFMScanControls; // small frames: 8 lines at 8 Hz
                    Field<Lorvovia.Metric.DataTextBox>(scan, "m_tbResolutionX").Value = 16;
                    Field<Lorvovia.Metric.DataTextBox>(scan, "m_tbResolutionY").Value = 8;
                    Field<Lorvovia.Metric.DataTextBox>(scan, "m_tbScanRate").Value = 8;
                    Menu(form, "fileNewNanoIRToolStripMenuItem").PerformClick();
                    var doc = Assert.IsType<AnalysisStudio.DocIR>(form.ActiveDocument);
                    // The sequence must leave the setpoint as it found it; this value is checked
                    // at the end.
                    double before = afm.Setpoint;
                    var setpoints = new List<double>();
                    // Records the setpoint as each frame completes, giving one value per image.
                    afm.ScanFrameComplete += () => setpoints.Add(afm.Setpoint);

                    var microscope = Application.OpenForms.OfType<MainFormMicroscope>().Single();
                    Field<ToolStripMenuItem>(microscope, "afmImageSequenceCaptureButton").PerformClick();
                    var sequence = Application.OpenForms.OfType<AnalysisStudio.AFM.UtilityImageSequence>().Single();
                    Field<Button>(sequence, "m_buttonAddItem").PerformClick();
                    var param = Field<FlowLayoutPanel>(sequence, "m_layoutVariables").Controls.OfType<AnalysisStudio.AFM.ParamVariableControl>().Single();
                    Field<TextBox>(param, "m_tbStart").Text = "0.1";
                    Field<TextBox>(param, "m_tbEnd").Text = "0.2";
                    // With start 0.1, end 0.2 and 2 steps, two images are expected, at setpoints
                    // 0.1 and then 0.2.
                    Field<NumericUpDown>(param, "m_nudSteps").Value = 2;
                    Field<ToolStripButton>(sequence, "acquireToolStripButton").PerformClick();
                    var map = Field<object>(doc, "m_map");
                    Func<System.Collections.IList> maps = () => (System.Collections.IList)map.GetType().GetProperty("HeightMaps").GetValue(map);
                    // Waits up to 120 seconds for two height maps and for the sequence's running
                    // flag to clear.
                    InitializeTests.Pump(() => maps().Count == 2 && !Field<bool>(sequence, "m_bSequenceRunning"), Stopwatch.StartNew(), 120);
                    Assert.True(boxes.Count == 0, string.Join("; ", boxes));
                    Assert.Equal(2, maps().Count);
                    // Only the first two frames are compared, so any later frame cannot change the
                    // result.
                    Assert.Equal(new[] { 0.1, 0.2 }, setpoints.Take(2));
                    Assert.Equal(before, afm.Setpoint);
                    sequence.Close();
                    // Undoes the engaged state set above before the form is torn down.
                    afm.IsEngaged = false;
                    doc.Dirty = false;
                    doc.Close();
                }
                finally { config.ChannelsList = saved; }
            });
        }

        [Fact]
        public void ThermalTune_AcquireSweepsTheDriveFrequencyWithTheDriveOff_DrawsTheSpectrum()
        {
            InitializeTests.WithInitialized(Lorvovia.Config.SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                var afm = form.RTDirector.AFM;
                // Tune acquires with the drive off; the amplitude read here must come back
                // unchanged.
                double drive = afm.Controller.DriveAmplitude;
                // Tools > Thermal Tune's dialog, shown modeless here (the test's box closer closes modal ones)
                using (var tune = new AnalysisStudio.CantileverTune.UtilityThermalTune(form.RTDirector, null))
                {
                    // Shown modeless because the box closer started in WithInitialized closes only
                    // modal forms.
                    tune.Show(form);
                    var acquire = Field<Button>(tune, "m_btnAcquire");
                    acquire.PerformClick();
                    // Re-enabled Acquire button marks the end of the sweep.
                    InitializeTests.Pump(() => acquire.Enabled, Stopwatch.StartNew(), 60);
                    Assert.True(boxes.Count == 0, string.Join("; ", boxes));
                    Assert.Equal(1000, tune.Spectrum.Length);
                    Assert.Equal(drive, afm.Controller.DriveAmplitude);
                    tune.Close();
                }
            });
        }
        /// <summary>
        /// Every descendant of c, each parent listed before its children.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));

        [Fact]
        public void IRArray_TwoPointsOnTheMap_MovesTheTipToEach_AndAcquiresASpectrumThere()
        {
            // For a box with a Yes button (mnemonic ampersand stripped), clicks Yes on the box's
            // own thread and returns true, so the box is neither recorded nor closed. Other boxes
            // return false and go to the recorder.
            Func<Form, bool> yes = box => { var b = box.Controls.OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == "Yes"); if (b != null) box.BeginInvoke((Action)b.PerformClick); return b != null; };
            InitializeTests.WithInitialized(Lorvovia.Config.SystemConfig.NANOIR2, (form, setup, status, boxes) =>
            {
                var nir = form.RTDirector.NanoIR;
                nir.IRBackground = new AnalysisStudio.Document.Calibration.IRBackground();
                var panel = form.GetNanoIRControls();
                // Property is not public, so the stepped mode is set by reflection.
                typeof(AnalysisStudio.NanoIR.ControlPanelIR).GetProperty("AcquisitionMode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, AnalysisStudio.NanoIR.ControlPanelIR.IRAcqMode.Stepped);
                Field<Lorvovia.Metric.DataTextBox>(panel, "m_tbStartWavenumber").ValueCenti = 1000;
                Field<Lorvovia.Metric.DataTextBox>(panel, "m_tbSpectraPointRes").ValueCenti = 50;
                // A three-point spectrum, so each array point takes a short acquisition.
                Field<Lorvovia.Metric.DataTextBox>(panel, "m_tbSpectraSize").Value = 3;
                Field<ComboBox>(panel, "m_cbSpectraOversample").SelectedIndex = 4;
                Menu(form, "fileNewNanoIRToolStripMenuItem").PerformClick();
                var doc = Assert.IsType<AnalysisStudio.DocIR>(form.ActiveDocument);
                var positions = new List<AnalysisStudio.AFM.ScanPosition>();
                // Records the tip position at each scan completion: one entry per array point.
                nir.ScanComplete += () => positions.Add(form.RTDirector.AFM.Controller.Position);

                // Runs the Array button's click handler directly, with a null sender.
                typeof(AnalysisStudio.NanoIR.ControlPanelIR).GetMethod("m_btnArray_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { null, EventArgs.Empty });
                var array = Application.OpenForms.OfType<AnalysisStudio.UtilityArray>().Single();
                Field<ToolStripButton>(array, "addPointToolStripButton").PerformClick();
                var added = typeof(AnalysisStudio.UtilityArray).GetMethod("m_map_AddedTarget", BindingFlags.NonPublic | BindingFlags.Instance);
                // Adds targets at (1, 2) and (3, 2), as the map's added-target event would.
                foreach (var x in new[] { 1f, 3f })
                    added.Invoke(array, new object[] { new Lorvovia.Plot2D.PlotObjectTarget2D(x, 2f, 0f, 0.1f, 0.1f) });
                array.scanToolStripButton.PerformClick();
                // Waits up to 60 seconds for two positions and for array mode to end.
                InitializeTests.Pump(() => positions.Count >= 2 && !nir.ArrayMode, Stopwatch.StartNew(), 60);
                Assert.True(boxes.Count == 0, string.Join("; ", boxes));
                Func<TreeNodeCollection, IEnumerable<TreeNode>> nodes = null;
                nodes = c => c.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(nodes(n.Nodes)));
                // Walks every TreeView in the document recursively. Distinct keeps a spectrum
                // shown in more than one tree from being counted twice.
                var spectra = AllControls(doc).OfType<TreeView>().SelectMany(t => nodes(t.Nodes)).Where(n => n.Text.StartsWith("Spectrum ")).Select(n => n.Text).Distinct();
                Assert.Equal(new[] { "Spectrum 1", "Spectrum 2" }, spectra);
                // Positions are rounded to 3 decimals: the X values 1 and 3 match the targets, and
                // Y stays at 2.
                Assert.Equal(new[] { 1.0, 3.0 }, positions.Select(p => Math.Round(p.X, 3)));
                Assert.All(positions, p => Assert.Equal(2.0, p.Y, 3));
                array.Close();
                doc.Dirty = false;
                doc.Close();
            }, answer: yes);
        }
    }
}
