/*
 * Runs AFM+ through a full scan and capture and checks how the scan panel limits its width, then
 * tests some parts on their own: the capture fit, copying the cantilever tune settings and the
 * tiled channel layout. The first two tests run inside InitializeTests.WithInitialized and act
 * through the panels' buttons and number boxes, reading private fields by reflection; the last
 * three build their objects directly and start nothing. The scan test changes the global data
 * channel configuration and restores it in finally, so later tests see the channels as they were.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalysisStudio;
using Lorvovia.Plot;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> AFM jobs after Setup > Initialize on AFM+ (the IR6455 controller stand-in), through the control panels' own buttons. </summary>
    public class AFMTests
    {
        /// <summary>
        /// Looks up the field on the owner's runtime type; a missing name makes GetValue throw.
        /// </summary>
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);

        [Fact]
        public void Scan_HeightAndDeflection_FrameCompletesInTheFrameTime_StopStops_CaptureAddsBothImagesToTheDocument()
        {
            InitializeTests.WithInitialized(Lorvovia.Config.SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                var scan = Application.OpenForms.OfType<MainFormControlPanel>().Single().AFMScanControls;
                var afm = form.RTDirector.AFM;
                var signals = new List<string>();
                bool frame = false;
                // Records the signal name of every received line, so the view's signal can be
                // checked against what the scan sent.
                afm.ScanRxLine += (signal, line) => { lock (signals) signals.Add(signal); };
                afm.ScanFrameComplete += () => frame = true;
                // Setup's channel list (a fresh configuration has none): height and deflection, as the program defines them
                var config = Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config;
                // The current channels are copied first because the configuration is global;
                // finally puts them back even when an assert fails.
                var saved = config.Channels.Cast<Lorvovia.Data.DataChannel>().ToList();
                var scanned = new[] { "height", "deflection" };
                config.ChannelsList = scanned.Select(c => Lorvovia.Data.DefaultChannels.FromDataSignal(c, StringComparison.InvariantCulture)).ToList();
                try
                {
                    // Input i gets channel scanned[i] through its combo box, as a user would pick
                    // it; First throws if the combo box does not offer that channel.
                    for (int i = 0; i < scanned.Length; ++i)
                    {
                        var channels = Field<ComboBox>(afm.Inputs[i], "m_cbChannel");
                        channels.SelectedItem = channels.Items.Cast<Lorvovia.Data.DataChannel>().First(c => c.DataSignal == scanned[i]);
                    }
                    // 32 by 24 pixels at a scan rate of 4: 24 lines at 4 lines per second take 6
                    // s, which the time window below allows for.
                    Field<Lorvovia.Metric.DataTextBox>(scan, "m_tbResolutionX").Value = 32;
                    Field<Lorvovia.Metric.DataTextBox>(scan, "m_tbResolutionY").Value = 24;
                    Field<Lorvovia.Metric.DataTextBox>(scan, "m_tbScanRate").Value = 4;
                    // Z feedback is turned on before the scan starts.
                    afm.DoEnableZFeedback();
                    var clock = Stopwatch.StartNew();
                    Field<ToolStripButton>(scan, "m_toolStripButtonScan").PerformClick();
                    InitializeTests.Pump(() => frame, clock);
                    Assert.True(frame, string.Join("; ", boxes));
                    // 5.5 to 10 s around the expected 6 s leaves room for starting the scan
                    // without accepting a frame that ends early.
                    Assert.InRange(clock.Elapsed.TotalSeconds, 5.5, 10); // 24 lines at 4 Hz
                    Field<ToolStripButton>(scan, "m_toolStripButtonStop").PerformClick();
                    // The stop takes effect right away: IsScanning is false as soon as the click
                    // returns.
                    Assert.False(afm.IsScanning);
                    var view = Application.OpenForms.OfType<MainFormMicroscope>().Single().InputViews[0];
                    Assert.Contains(view.DataSignal, signals);
                    // items is declared null first so that the lambda can call itself; it flattens
                    // the whole menu tree, so an item can be found by name at any depth.
                    Func<ToolStripItemCollection, IEnumerable<ToolStripMenuItem>> items = null;
                    items = c => c.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(items(i.DropDownItems)));
                    items(form.MainMenuStrip.Items).Single(i => i.Name == "fileNewNanoIRToolStripMenuItem").PerformClick();
                    var doc = Assert.IsType<AnalysisStudio.DocIR>(form.ActiveDocument);
                    var map = Field<object>(doc, "m_map");
                    // The HeightMaps property is read again on every call, so the wait below sees
                    // the list as it is after the capture.
                    Func<List<PlotObjectHeightMap>> maps = () => (List<PlotObjectHeightMap>)map.GetType().GetProperty("HeightMaps").GetValue(map);
                    Field<ToolStripButton>(Application.OpenForms.OfType<MainFormMicroscope>().Single(), "afmCaptureToolStripButton").PerformClick();
                    InitializeTests.Pump(() => maps().Count >= 2, Stopwatch.StartNew());
                    Assert.Equal(2, maps().Count); // the two channels' images, each a ramp over its lines (after the capture's plane fit)
                    // Each image must be 32 by 24 and not flat: its data must span more than 0.01
                    // from its lowest value to its highest.
                    Assert.All(maps(), m => Assert.True(m.Columns == 32 && m.Rows == 24 && m.Data.Max() - m.Data.Min() > 0.01, m.Columns + " x " + m.Rows + ": " + m.Data.Min() + " .. " + m.Data.Max()));
                    Assert.Empty(boxes);
                    // The document is marked clean so that closing it does not treat the capture
                    // as unsaved work.
                    doc.Dirty = false;
                    doc.Close();
                }
                finally { config.ChannelsList = saved; }
            });
        }

        [Fact]
        public void ScanPanel_AWidthTypedAs12ScansTwelveMicrometres_AWidthBeyondTheScannerIsRefused()
        {
            InitializeTests.WithInitialized(Lorvovia.Config.SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                // Checks the scan panel as it is laid out on screen before any value is typed into
                // it.
                Layout.AssertLaidOut(Application.OpenForms.OfType<MainFormControlPanel>().Single().AFMScanControls); // the scan panel as shown
                var width = Field<Lorvovia.Metric.DataTextBox>(Application.OpenForms.OfType<MainFormControlPanel>().Single().AFMScanControls, "m_tbWidth");
                double span = 0;
                // span keeps the X extent, xMax minus xMin, of the last scan update the AFM
                // raised.
                form.RTDirector.AFM.ScanUpdateEvent += (rate, xRes, yRes, xMin, xMax, yMin, yMax, angle) => span = xMax - xMin;
                Action<string> type = text => { width.SelectAll(); width.SelectedText = text; width.UpdateValue(); }; // typed over, then Enter
                type("12");
                Assert.Equal(12, span, 6); // the scanner takes micrometres
                // 500 is beyond the scanner: the span then equals the controller's full X range,
                // not the 12 typed before.
                type("500");
                Assert.Equal(form.RTDirector.AFM.Controller.ScanRangeX.Span, span, 6); // no wider than the scanner
                Assert.Empty(boxes);
            });
        }

        [Fact]
        public void CaptureFit_OffsetOfAHalfScannedImage_IsTheSameEachTime()
        {
            var data = new AnalysisStudio.AFM.AFMImageData();
            data.SetDataSize(2, 2, 1e-6, 1e-6, "m");
            data.PushLine(new float[] { 1, 3, 0, 0 }, 0, false, 1, 0); // line 1 is not scanned yet
            // The fit is run twice and must give {2, 0, -1, -1} both times, so fitting must not
            // change the data it reads.
            for (int i = 0; i < 2; ++i)
                Assert.Equal(new float[] { 2, 0, -1, -1 }, data.GetCaptureFitImage(Lorvovia.Data.ScanLineDir.PrimaryTrace, Lorvovia.Data.CaptureFitType.Offset));
        }

        [Fact]
        public void CantileverTune_CopiedSettings_KeepTheStrengthSweeps()
        {
            var settings = new Lorvovia.Config.CantileverTuneFrequencySettings();
            settings.AutoTuneStrengthCoarse.NumberOfPoints = 7;
            settings.AutoTuneStrengthFine.Range = 0.25;
            // The copy must keep the values of both nested sweep settings: 7 coarse points and a
            // fine range of 0.25.
            var copy = (Lorvovia.Config.CantileverTuneFrequencySettings)settings.Clone(); // what the tune window restores on Cancel
            Assert.Equal(7, copy.AutoTuneStrengthCoarse.NumberOfPoints);
            Assert.Equal(0.25, copy.AutoTuneStrengthFine.Range);
        }

        [Fact]
        public void ChannelTiles_ASecondRowLongerThanTheFirst_AreLaidOutInAlignedColumns()
        {
            // as the channel panel's tiles (AlignColumns): a wide first tile alone in the first row, two narrow ones in the second
            using (var panel = new AnalysisStudio.Controls.TiledLayoutPanel { AlignColumns = true, Width = 200, Height = 100 })
            {
                // In the 200-pixel panel, 180 + 60 is wider than 200, so the wide tile stays alone
                // in the first row and the two 60-pixel tiles share the second.
                var tiles = new[] { 180, 60, 60 }.Select(w => new Label { MinimumSize = new System.Drawing.Size(w, 20) }).ToArray();
                panel.Controls.AddRange(tiles);
                panel.PerformLayout();
                // Both narrow tiles must lie below the first, share one Top, and the third must
                // start at or after the second's right edge.
                Assert.True(tiles[1].Top > tiles[0].Top && tiles[2].Top == tiles[1].Top && tiles[2].Left >= tiles[1].Right, string.Join(" ", tiles.Select(t => t.Bounds)));
            }
        }
    }
}
