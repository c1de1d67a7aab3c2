/*
 * Draws a vertical stack of coloured stages as a rounded bar down the left edge, with each stage's
 * bounds printed beside it. OnPaint scales the ranges in Stages onto the bar's height, between the
 * smallest and largest bound. Each stage gets a rounded box from RoundedRectangle.Create, tick
 * lines, value labels and a rotated stage name. All drawing goes to an off-screen bitmap that
 * OnSizeChanged reallocates to match the control, and the finished bitmap is copied to the screen
 * in one step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AnalysisStudio.Controls
{
    public partial class SegmentControl : UserControl
    {
        /// <summary>
        /// One stage's range in display units; nothing here requires Start to be below End.
        /// </summary>
        public class StageBounds
        {
            /// <summary>
            /// Defaults to the range 0 to 1.
            /// </summary>
            public StageBounds()
            {
                Start = 0;
                End = 1;
            }
            public StageBounds(double start, double end)
            {
                Start = start;
                End = end;
            }
            public double Start
            {
                get;
                set;
            }
            public double End
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Off-screen surface for OnPaint; it starts at 1x1 and is replaced with a control-sized
        /// bitmap by OnSizeChanged.
        /// </summary>
        private Bitmap m_backBuffer = new Bitmap(1, 1);

        /// <summary>
        ///  Defaults for sample points
        /// </summary>
        public SegmentControl()
        {
            // Three contiguous sample stages from 1000 to 3600 are shown until a caller assigns
            // its own list.
            Stages = new List<StageBounds>() { new StageBounds(1000, 1598.465), new StageBounds(1598.465, 2234.63637), new StageBounds(2234.63637, 3600) };
            HasBorder = false;
            InitializeComponent();
            // The control skips the separate erase-background message, leaving the white fill in
            // OnPaint to clear the area.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        public bool HasBorder
        {
            get;
            set;
        }

        /// <summary>
        /// Hidden from designer serialization, so the constructor's sample stages are not written
        /// into a form's designer code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<StageBounds> Stages
        {
            get;
            set;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (this.Visible)
                {
                    Graphics g = Graphics.FromImage(m_backBuffer);
                    // The buffer is reused between paints, so it is cleared first.
                    g.FillRectangle(Brushes.White, this.ClientRectangle);
                    if (Stages != null && Stages.Count > 0)
                    {
                        Color[] colors = new Color[] {Color.LightCyan, Color.LightBlue, Color.LightSkyBlue, Color.LightSeaGreen, Color.Azure};
                        // The stage boxes sit in a 24-pixel-wide column, inset one pixel from the
                        // top, left and bottom of the client area.
                        RectangleF boxRect = new RectangleF(new PointF(this.ClientRectangle.Left, this.ClientRectangle.Top), new SizeF(this.ClientRectangle.Width, this.ClientRectangle.Height));
                        boxRect.Inflate(-1, -1);
                        boxRect.Width = 24;
                        double min = 0, max = 0;
                        bool init = true;
                        // Both Start and End feed min and max, so stages listed out of order or
                        // with End below Start still fit on the bar.
                        foreach (StageBounds stage in Stages)
                        {
                            if (init)
                            {
                                min = max = stage.Start;
                                init = false;
                            }
                            if (stage.Start < min)
                                min = stage.Start;
                            if (stage.End < min)
                                min = stage.End;
                            if (stage.Start > max)
                                max = stage.Start;
                            if (stage.End > max)
                                max = stage.End;
                        }
                        // Maps a value v to y = top + scaleY*(v - min); with the sample stages and
                        // a 260-pixel-high column, scaleY = 260/2600 = 0.1, so 1598.465 lands
                        // about 59.8 pixels below the top.
                        double scaleY = Math.Abs(boxRect.Height / (max - min));
                        double offsetY = boxRect.Top - scaleY * min;
                        int iColorIndex = 0;
                        int iStageNumber = Stages.Count;
                        for (int i = 0; i < Stages.Count; i++)
                        {
                            StageBounds range = Stages[i];
                            Color color = colors[iColorIndex];
                            // Five colours cycle, so the sixth stage reuses the first colour.
                            iColorIndex = (iColorIndex + 1) % colors.Length;
                            RectangleF stageBox = new RectangleF(new PointF(boxRect.Left, (float)(scaleY * range.Start + offsetY)), new SizeF(boxRect.Width, (float)(scaleY * (range.End - range.Start))));
                            Brush brush = new SolidBrush(color);
                            g.FillPath(brush, RoundedRectangle.Create(stageBox, 7f));
                            PointF textEdgeTop = new PointF(stageBox.Right + 5, stageBox.Top);
                            PointF textEdgeBottom = new PointF(textEdgeTop.X, stageBox.Bottom);
                            g.DrawLine(SystemPens.ControlText, textEdgeTop, textEdgeBottom);
                            g.DrawLine(SystemPens.ControlText, textEdgeTop, new PointF(textEdgeTop.X + 9, textEdgeTop.Y));
                            // Shows up to three decimals, so 2234.63637 prints as 2234.636.
                            string displayString = string.Format("{0:0.###} cm⁻¹", range.Start);
                            SizeF sizeString = g.MeasureString(displayString, Control.DefaultFont);
                            g.DrawString(displayString, Control.DefaultFont, SystemBrushes.ControlText, new PointF(textEdgeTop.X + 1, textEdgeTop.Y + 1));
                            // The end label is drawn only for the last stage or when the next
                            // stage starts after this one ends; otherwise the next stage's start
                            // label marks that boundary.
                            if (i == Stages.Count - 1 || Stages[i + 1].Start > Stages[i].End)
                            {
                                g.DrawLine(SystemPens.ControlText, textEdgeBottom, new PointF(textEdgeBottom.X + 9, textEdgeBottom.Y));
                                displayString = string.Format("{0:0.###} cm⁻¹", range.End);
                                sizeString = g.MeasureString(displayString, Control.DefaultFont);
                                // Raised by its own height so the end label sits above the bottom
                                // tick.
                                g.DrawString(displayString, Control.DefaultFont, SystemBrushes.ControlText, new PointF(textEdgeBottom.X + 1, textEdgeBottom.Y - sizeString.Height));
                            }
                            // Names count down, so the first stage in the list gets the highest
                            // number.
                            string stageString = "Stage " + iStageNumber--;
                            SizeF sizeMeasured = g.MeasureString(stageString, Control.DefaultFont);
                            PointF pointCenter = new PointF((float)(0.5 * (stageBox.Right + stageBox.Left)), (float)(0.5 * (stageBox.Bottom + stageBox.Top)));
                            // Rotating -90 degrees about the box centre draws the name
                            // bottom-to-top and centred; ResetTransform undoes this before the
                            // next stage is drawn.
                            g.TranslateTransform(pointCenter.X, pointCenter.Y);
                            g.RotateTransform(-90);
                            g.DrawString(stageString, Control.DefaultFont, SystemBrushes.HotTrack, new PointF((float)(-0.5 * sizeMeasured.Width), (float)(-0.5 * sizeMeasured.Height)));
                            g.ResetTransform();
                        }
                    }
                    else
                    {
                        // Centred grey placeholder shown when Stages is null or empty.
                        string displayString = "None Defined";
                        SizeF sizeString = g.MeasureString(displayString, Control.DefaultFont);
                        g.DrawString(displayString, Control.DefaultFont, SystemBrushes.GrayText, new PointF((float)(0.5 * (ClientRectangle.Left + ClientRectangle.Right - sizeString.Width)), (float)(0.5 * (ClientRectangle.Bottom + ClientRectangle.Top - sizeString.Height))));
                    }
                    if (HasBorder)
                    {
                        using (Pen borderPen = new Pen(ForeColor, 1))
                        {
                            // Width - 1 and Height - 1 keep the right and bottom edges inside the
                            // bitmap.
                            g.DrawRectangle(borderPen, new Rectangle(0, 0, Width - 1, Height - 1));
                        }
                    }
                    // The finished frame reaches the screen in a single copy.
                    e.Graphics.DrawImage(m_backBuffer, new Point(0, 0));
                }
            }
            catch
            {
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (m_backBuffer.Width != this.Width || m_backBuffer.Height != this.Height)
            {
                // Math.Max keeps the bitmap at least 1x1, because a Bitmap cannot have a zero
                // dimension, for example when the control is collapsed.
                m_backBuffer = new Bitmap(Math.Max(this.Width, 1), Math.Max(this.Height, 1));
            }

            base.OnSizeChanged(e);
            // Forces a repaint into the new buffer.
            Invalidate();
        }
    }
}
