/*
 * Draws a horizontal and a vertical line that cross at one point held in metric coordinates, and
 * lets the user drag either line with the left mouse button. Render and the hit tests convert that
 * point to pixels through the translator on each call, so the lines follow whatever mapping the
 * translator currently applies. MouseLeftButtonDown decides for each axis which line is grabbed,
 * MouseMove moves only the grabbed coordinates, and MouseLeftButtonUp releases both.
 */
using System.Windows.Media;
using System.Windows;
using Lorvovia.Data;
using System.Windows.Input;

namespace Lorvovia.PlotWPF {
   public class PilotLines : Tool {

      /// <summary>
      /// Crossing point in metric units; the horizontal line sits at its Y and the vertical line at
      /// its X.
      /// </summary>
      private Point m_metricLoc;

      private bool m_horizontalCaptured = false;
      private bool m_verticalCaptured = false;

      private Pen m_penHorizontal = new Pen(Brushes.DodgerBlue, 2);
      private Pen m_penVertical = new Pen(Brushes.PaleVioletRed, 2);

      public PilotLines(Point metricLocation) {
         m_metricLoc = metricLocation;
      }

      public PilotLines(Point metricLocation, SolidColorBrush horizontal, SolidColorBrush vertical)
         : this(metricLocation) {
         m_penHorizontal = new Pen(horizontal, 2.0);
         m_penVertical = new Pen(vertical, 2.0);
      }

      public SolidColorBrush HorizontalBrush {
         get { return m_penHorizontal.Brush as SolidColorBrush; }
         set {
            // The pen is rebuilt with the fixed width of 2 rather than edited in place, then
            // Invalidate requests a redraw.
            m_penHorizontal = new Pen(value, 2.0);
            Invalidate();
         }
      }

      public SolidColorBrush VerticalBrush {
         get { return m_penVertical.Brush as SolidColorBrush; }
         set {
            m_penVertical = new Pen(value, 2.0);
            Invalidate();
         }
      }


      /// <summary>
      /// True while either line is grabbed, which is the condition MouseMove checks before moving
      /// anything.
      /// </summary>
      public override bool Captured {
         get { return (HorizontalCaptured || VerticalCaptured); }
      }

      public bool HorizontalCaptured {
         get { return m_horizontalCaptured; }
         set { m_horizontalCaptured = value; }
      }

      public bool VerticalCaptured {
         get { return m_verticalCaptured; }
         set { m_verticalCaptured = value; }
      }

      public override Cursor InteractionCursor {
         get { return Cursors.ScrollWE; }
      }

      public override void Render(DrawingContext drawingContext, CoordinatesTranslator translator) {
         if (!m_bVisible) { return; }

         Point mousePix = translator.CoordinatesToPixels(m_metricLoc);
         Rect renderRect = translator.RenderRect;
         // The lines run from pixel 0 to the rect's right and bottom edges, so they also cover any
         // area left of and above the render rect.
         double renderHeight = renderRect.Bottom;
         double renderWidth = renderRect.Right;

         drawingContext.DrawLine(m_penHorizontal, new Point(0, mousePix.Y), new Point(renderWidth, mousePix.Y));
         drawingContext.DrawLine(m_penVertical, new Point(mousePix.X, 0), new Point(mousePix.X, renderHeight));
      }

      public override Tool Duplicate() {
         return new PilotLines(m_metricLoc, HorizontalBrush, VerticalBrush);
      }

      /// <summary>
      /// A hit on either line counts, and both axis tests always run.
      /// </summary>
      public override bool HitTest(Point loc, CoordinatesTranslator translator) {
         bool hitV = VerticalHitTest(loc, translator);
         bool hitH = HorizontalHitTest(loc, translator);

         return (hitV || hitH);
      }


      private bool VerticalHitTest(Point loc, CoordinatesTranslator translator) {
         Point mousePix = translator.CoordinatesToPixels(loc);
         Point pointPix = translator.CoordinatesToPixels(m_metricLoc);
         // The tolerance is 3 pixels with strict bounds: with the line at pixel X 100, a mouse at
         // 102 hits and one at 103 misses.
         if (((pointPix.X - 3) < mousePix.X) && (mousePix.X < (pointPix.X + 3))) {
            return true;
         }
         return false;
      }
      private bool HorizontalHitTest(Point loc, CoordinatesTranslator translator) {
         Point mousePix = translator.CoordinatesToPixels(loc);
         Point pointPix = translator.CoordinatesToPixels(m_metricLoc);
         if (((pointPix.Y - 3) < mousePix.Y) && (mousePix.Y < (pointPix.Y + 3))) {
            return true;
         }
         return false;
      }

      public override void MouseLeftButtonDown(Point metricLoc, CoordinatesTranslator translator) {
         // Near the crossing both flags become true, so a single drag moves the whole
         // intersection.
         m_horizontalCaptured = HorizontalHitTest(metricLoc, translator);
         m_verticalCaptured = VerticalHitTest(metricLoc, translator);

         m_metricMousePrev = metricLoc;
      }

      public override void MouseMove(Point metricMouseCurr, CoordinatesTranslator translator) {
         // Skipping unchanged positions avoids a redraw and a location-changed notification when
         // nothing moved.
         if (Captured && (m_metricMousePrev != metricMouseCurr)) {
            if (m_horizontalCaptured) {
               m_metricLoc.Y = metricMouseCurr.Y;
            }
            if (m_verticalCaptured) {
               m_metricLoc.X = metricMouseCurr.X;
            }

            m_metricMousePrev = metricMouseCurr;
            Invalidate();

            FireLocationChanged(this);
         }
      }

      public override void MouseLeftButtonUp(Point metricLoc, CoordinatesTranslator translator) {
         m_horizontalCaptured = false;
         m_verticalCaptured = false;
      }

   }
}
