/*
 * Drives a PlotImageMap2D inside a shown form, playing mouse gestures through its protected
 * handlers. The tests check drawing and image export, zooming by box and by wheel, and the vertex,
 * box, line, ruler and marker tools. xUnit builds a new instance for each test, so every test gets
 * a fresh form and an 8 × 8 height map whose left four columns are 0 and whose right four are 1,
 * coloured through a palette file. Positions are found with PlotToClientCoordinates, so the
 * assertions do not depend on the window's pixel size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Xunit;

namespace AnalysisStudio.Tests.Plot2D
{
    /// <summary>
    /// Dispose closes the form after each test.
    /// </summary>
    public class PlotImageMap2DTests : IDisposable
    {
        // The map as a form hosts it (in a TableLayoutPanel), with the user's mouse played through its handlers.
        private class Map : PlotImageMap2D
        {
            /// <summary>
            /// One down, one move and one up make a drag; passing the same point twice makes a
            /// click.
            /// </summary>
            public void Drag(Point from, Point to, MouseButtons button = MouseButtons.Left)
            {
                OnMouseDown(new MouseEventArgs(button, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(button, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(button, 1, to.X, to.Y, 0));
            }

            /// <summary>
            /// The wheel event is given at the client origin, and a delta of 120 is one notch.
            /// </summary>
            public void Wheel(int delta)
            {
                OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta));
            }
        }

        private readonly Form m_form = new Form { ClientSize = new Size(300, 300) };
        private readonly Map m_map = new Map { Dock = DockStyle.Fill };
        private readonly PlotColorBar2D m_colorBar = new PlotColorBar2D();
        /// <summary>
        /// With a step of 1 and no offset, the samples sit at plot coordinates 0..7 in each
        /// direction.
        /// </summary>
        private readonly PlotObjectHeightMap m_heightMap = new PlotFactory2D().CreateHeightMap(8, 8, 1f, 1f, 0f, 0f);

        public PlotImageMap2DTests()
        {
            var panel = new TableLayoutPanel { Dock = DockStyle.Fill };
            panel.Controls.Add(m_map);
            m_form.Controls.Add(panel);
            // The form is shown so that the docked map gets a handle and a real size before
            // anything is drawn.
            m_form.Show();

            // Left half low, right half high, coloured through the palette shipped in Palette/ next to the program
            m_colorBar.PaletteFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Palette", "Rainbow.png");
            m_colorBar.UpdateColors(0.5, 0.5);
            var colors = new Color[64];
            for (int i = 0; i < 64; i++)
            {
                // i % 8 is the column within a row, so i = 12 is column 4 and gets the value 1.
                m_heightMap.Data[i] = i % 8 < 4 ? 0f : 1f;
                colors[i] = m_colorBar.GetColor(m_heightMap.Data[i]);
            }
            // One colour is computed per sample from the colour bar, so the test below can check
            // the drawn pixels against palette colours.
            m_heightMap.UpdateColorBuffer(colors);
            m_map.HeightMaps.Add(m_heightMap);
            m_map.Reset();
        }

        public void Dispose()
        {
            m_form.Dispose();
        }

        private static void AssertColor(Color expected, Color actual)
        {
            // Each channel may differ by up to 15, which allows for palette sampling and rendering
            // not matching exactly.
            Assert.True(Math.Abs(expected.R - actual.R) < 16 && Math.Abs(expected.G - actual.G) < 16 && Math.Abs(expected.B - actual.B) < 16, expected + " != " + actual);
        }

        [Fact]
        public void ShowsTheHeightMapInPaletteColoursAndExportsTheView()
        {
            AssertColor(Color.Blue, m_colorBar.GetColor(0));
            AssertColor(Color.Red, m_colorBar.GetColor(1));

            using (var image = (Bitmap)m_map.GetImage())
            {
                Assert.Equal(m_map.Size, image.Size);
                // At x = 1.3 and x = 5.7 at mid-height, the two points fall inside the low and the
                // high halves, away from the boundary between columns 3 and 4.
                Point low = m_map.PlotToClientCoordinates(new PlotVertex(1.3f, 3.5f, 0));
                Point high = m_map.PlotToClientCoordinates(new PlotVertex(5.7f, 3.5f, 0));
                AssertColor(Color.Blue, image.GetPixel(low.X, low.Y));
                AssertColor(Color.Red, image.GetPixel(high.X, high.Y));
            }
            // After exporting the image, the map must still be docked as the first control of the
            // form's panel.
            Assert.Same(m_map, ((Control)m_form.Controls[0]).Controls[0]);   // back in its panel after the export
        }

        [Fact]
        public void ZoomBoxDraggedZoomsOntoItsCentre()
        {
            float[] zoomed = null;
            // Zoomed reports the box as left, top, right and bottom in plot coordinates.
            m_map.Zoomed += (l, t, r, b) => zoomed = new[] { l, t, r, b };
            float zoom = m_map.ZoomValue;
            Point a = m_map.PlotToClientCoordinates(new PlotVertex(2, 2, 0)), b = m_map.PlotToClientCoordinates(new PlotVertex(4, 5, 0));

            m_map.CursorType = PlotCursorType.Zoom;
            m_map.Drag(a, b);

            Assert.NotNull(zoomed);
            Assert.Equal(2, zoomed[0], 0);
            Assert.Equal(4, zoomed[2], 0);
            // A box 2 units wide on an 8-unit map more than doubles the zoom.
            Assert.True(m_map.ZoomValue > zoom * 2);
            Point centre = m_map.PlotToClientCoordinates(new PlotVertex(3, 3.5f, 0));
            Point newA = m_map.PlotToClientCoordinates(new PlotVertex(2, 2, 0));
            // Before the zoom, the X distance from the box centre (3, 3.5) to the corner (2, 2)
            // was half the box width. Afterwards it must exceed that by more than 5 pixels.
            Assert.True(Math.Abs(centre.X - newA.X) > Math.Abs(a.X - b.X) / 2 + 5);     // the box now spans more pixels
        }

        [Fact]
        public void WheelNotchZoomsAboutTheViewCentre()
        {
            Point a = m_map.PlotToClientCoordinates(new PlotVertex(2, 2, 0)), b = m_map.PlotToClientCoordinates(new PlotVertex(5, 2, 0));
            Point centre = m_map.PlotToClientCoordinates(new PlotVertex(3.5f, 3.5f, 0));

            m_map.Wheel(120);                                                  // one notch

            Assert.True(m_map.ZoomValue > 0);
            Point newA = m_map.PlotToClientCoordinates(new PlotVertex(2, 2, 0)), newB = m_map.PlotToClientCoordinates(new PlotVertex(5, 2, 0));
            // The 3-unit span from x = 2 to x = 5 shrinks to under half its former pixel width.
            Assert.True(Math.Abs(newB.X - newA.X) < Math.Abs(b.X - a.X) / 2);  // the same span now takes fewer pixels
            Point newCentre = m_map.PlotToClientCoordinates(new PlotVertex(3.5f, 3.5f, 0));
            // (3.5, 3.5) is the middle of the 0..7 map, and it must stay within 2 pixels of where
            // it was.
            Assert.InRange(newCentre.X, centre.X - 2, centre.X + 2);
            Assert.InRange(newCentre.Y, centre.Y - 2, centre.Y + 2);
        }

        [Fact]
        public void SelectsAVertexABoxAndALine()
        {
            var vertices = new List<int>();
            PlotVertex[] area = null, line = null;
            m_map.VertexSelected += i => vertices.Add(i);
            m_map.AreaSelected += (p1, p2) => area = new[] { p1, p2 };
            m_map.LineSelected += (p1, p2) => line = new[] { p1, p2 };

            m_map.CursorType = PlotCursorType.Arrow;                      // click: the vertex nearest the mouse
            // The indexer gives sample 21, which is row 2, column 5, so the click must select
            // index 21.
            Point onVertex = m_map.PlotToClientCoordinates(m_heightMap[8 * 2 + 5]);
            m_map.Drag(onVertex, onVertex);
            Assert.Equal(8 * 2 + 5, vertices[vertices.Count - 1]);

            m_map.CursorType = PlotCursorType.BoxSelect;
            // Box-select reports both corners, (1, 1) and (3, 6), to whole units.
            m_map.Drag(m_map.PlotToClientCoordinates(new PlotVertex(1, 1, 0)), m_map.PlotToClientCoordinates(new PlotVertex(3, 6, 0)));
            Assert.Equal(1, area[0].x, 0);
            Assert.Equal(1, area[0].y, 0);
            Assert.Equal(3, area[1].x, 0);
            Assert.Equal(6, area[1].y, 0);

            m_map.CursorType = PlotCursorType.Line;
            // A line drawn from (0, 7) to (7, 0) keeps its direction: the first reported point is
            // the start of the drag.
            m_map.Drag(m_map.PlotToClientCoordinates(new PlotVertex(0, 7, 0)), m_map.PlotToClientCoordinates(new PlotVertex(7, 0, 0)));
            Assert.Equal(0, line[0].x, 0);
            Assert.Equal(7, line[0].y, 0);
            Assert.Equal(7, line[1].x, 0);
        }

        [Fact]
        public void PlacesAndRemovesARulerAndAddsTargets()
        {
            int removed = -1;
            PlotObjectTarget added = null;
            m_map.CreatedRuler += m_map.CreateRuler;                       // as the documents hosting the map do
            m_map.RemovedRuler += i => removed = i;
            m_map.AddedTarget += t => added = t;

            m_map.CursorType = PlotCursorType.Ruler;
            Point a = m_map.PlotToClientCoordinates(new PlotVertex(1, 1, 0)), b = m_map.PlotToClientCoordinates(new PlotVertex(6, 1, 0));
            m_map.Drag(a, b);
            Assert.Equal(1, m_map.GetRulerCount());
            // The right click lands 2 pixels below the midpoint of the ruler and removes ruler 0.
            m_map.Drag(new Point((a.X + b.X) / 2, a.Y + 2), new Point((a.X + b.X) / 2, a.Y + 2), MouseButtons.Right);   // right click on it
            Assert.Equal(0, removed);
            Assert.Equal(0, m_map.GetRulerCount());

            m_map.CursorType = PlotCursorType.AddMarker;
            Point at = m_map.PlotToClientCoordinates(new PlotVertex(4, 2, 0));
            // With AddMarker, a click adds a single target at (4, 2). The same object is reported
            // by AddedTarget and held in Targets.
            m_map.Drag(at, at);
            Assert.Same(added, Assert.Single(m_map.Targets));
            Assert.Equal(4, added.X, 0);
            Assert.Equal(2, added.Y, 0);
        }
    }
}
