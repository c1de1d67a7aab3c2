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
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);

        private static ToolStripMenuItem Menu(MainForm form, string name)
        {
            Func<ToolStripItemCollection, IEnumerable<ToolStripMenuItem>> all = null;
            all = items => items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(all(i.DropDownItems)));
            return all(form.MainMenuStrip.Items).Single(i => i.Name == name);
        }

        [Fact]
        public void Microscope_LiveViewShowsCameraFrames_CaptureAddsTheFrameToTheDocument()
        {
            InitializeTests.WithInitialized(Lorvovia.Config.SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                var microscope = Application.OpenForms.OfType<MainFormMicroscope>().Single();
                var camera = Field<uEye.Camera>(microscope.Video, "m_Camera");
                int frames = 0;
                camera.EventFrame += (s, e) => frames++;
                InitializeTests.Pump(() => frames > 2, Stopwatch.StartNew(), 10);
                Assert.True(frames > 2, "frames " + frames + " active " + microscope.Video.CameraIsActive + " " + string.Join("; ", boxes));
                Assert.True(Field<PictureBox>(microscope.Video, "DisplayWindow").Visible);

                Menu(form, "fileNewNanoIRToolStripMenuItem").PerformClick();
                var doc = Assert.IsType<AnalysisStudio.DocIR>(form.ActiveDocument);
                Field<ToolStripMenuItem>(microscope, "captureVideoImageToolStripMenuItem").PerformClick();
                var map = Field<object>(doc, "m_map");
                var maps = (System.Collections.IList)map.GetType().GetProperty("HeightMaps").GetValue(map);
                Assert.True(boxes.Count == 0, string.Join("; ", boxes));
                Assert.Single(maps);
                doc.Dirty = false;
                doc.Close();
            });
        }
    }
}
