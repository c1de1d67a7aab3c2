/*
 * Exercises three controls. A group box collapses to its label height and restores its size and
 * its children's visibility. A meter bar's lit LED and its colour are checked by rendering to a
 * bitmap and sampling pixels at both ends. A popup slider box keeps its internal track bar and
 * Value in step at a ratio of 10 to 1.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Lorvovia.Controls;
using Xunit;

namespace AnalysisStudio.Tests.Controls
{
    public class ControlsTests
    {
        [Fact]
        public void GroupBox_CollapsesToItsLabelAndRestoresSizeAndChildren()
        {
            using (var box = new ControlTAGroupBox { Size = new Size(200, 100) })
            {
                var shown = new Button();
                // A child that was already hidden must stay hidden after Expand, so the box
                // restores each child's own visibility rather than showing them all.
                var hidden = new Label { Visible = false };
                box.Controls.Add(shown);
                box.Controls.Add(hidden);

                box.Collapse();
                Assert.False(box.Expanded);
                // Collapsed height is 15 pixels, down from the original 100.
                Assert.Equal(15, box.Height);
                Assert.False(shown.Visible);

                box.Expand();
                Assert.True(box.Expanded);
                Assert.Equal(100, box.Height);
                Assert.True(shown.Visible);
                Assert.False(hidden.Visible);
            }
        }

        [Fact]
        public void MeterBar_LightsTheLedOfItsLevel()
        {
            using (var meter = new ControlTAMeterBar { Size = new Size(100, 14), Min = 0, Max = 10, DisplayMode = ControlTAMeterBar.DisplayModeType.HOT_MAX })
            using (var bmp = new Bitmap(100, 14))
            {
                meter.Value = 25;                       // clamped to Max: the last of the ten LEDs is lit
                Assert.Equal(10, meter.Value);
                meter.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 14));
                // On a 100-pixel-wide bar of ten LEDs, x=5 lies in the first LED and x=95 in the
                // last; both are sampled at mid-height, y=7.
                Color off = bmp.GetPixel(5, 7), on = bmp.GetPixel(95, 7);
                Assert.Equal(off.R, off.G);             // unlit LEDs keep the grey face
                Assert.True(on.G > on.R + 50);          // the hot end takes the last colour (green)
            }
        }

        [Fact]
        public void MeterBar_HotMin_LightsTheHottestColourAtMinAndTheFirstAtMax()
        {
            using (var meter = new ControlTAMeterBar { Size = new Size(100, 14), Min = 0, Max = 10, DisplayMode = ControlTAMeterBar.DisplayModeType.HOT_MIN })
            using (var bmp = new Bitmap(100, 14))
            {
                meter.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 14)); // at Min: the first LED, in the hot colour (green)
                Color hot = bmp.GetPixel(5, 7);
                Assert.True(hot.G > hot.R + 50, hot.ToString());
                meter.Value = 10;                       // at Max: the last LED lit (dark red), not the grey unlit face
                meter.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 14));
                Color cold = bmp.GetPixel(95, 7);
                Assert.True(cold.R > cold.G + 50, cold.ToString());
            }
        }

        [Fact]
        public void PopupSliderBox_SliderSetsTheValueAndFollowsIt()
        {
            using (var box = new DataTextPopupSliderBox { RangeMin = 0, RangeMax = 10 })
            {
                // trackBar is private, so reflection fetches it in order to move the slider as a
                // user would.
                var trackBar = (TrackBar)typeof(DataTextPopupSliderBox).GetField("trackBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // The track bar works in tenths of the value: 25 maps to 2.5, and a Value of 8
                // maps back to 80.
                trackBar.Value = 25;
                Assert.Equal(2.5, box.Value, 9);
                box.Value = 8;
                Assert.Equal(80, trackBar.Value);
            }
        }
    }
}
