/*
 * Implements a region cursor: a translucent vertical band between RangeX.Min and RangeX.Max that
 * spans the full Y range, drawn with an outline and a centre line. Dragging either edge resizes
 * the band symmetrically about its centre, while dragging inside moves it without changing its
 * width. It replaces the crosshair drawing and interaction inherited from PlotCursor. m_centerX
 * caches the midpoint and is refreshed by GetCenterX, which Render and the mouse handlers call.
 * Each MouseMove and MouseLeftButtonUp raises PosChanged with the current bounds and centre.
 */
using Lorvovia.Data;
using System;

using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorvovia.PlotWPF {
   /// <summary>
   /// Uses the base's parameterless constructor, so none of the crosshair, label or data-snapping
   /// setup runs.
   /// </summary>
   public class PlotCursorRegion<T> : PlotCursor<T> {
      /// <summary>
      /// Pixel distance within which the mouse counts as on an edge.
      /// </summary>
      private const int HitTestLineTolerance = 3;

      private RangeD m_rangeX;

      private bool m_vertical = false;
      private bool m_hitLeft = false;
      private bool m_hitRight = false;
      private bool m_contain = false;

      /// <summary>
      /// Used as both the fill's alpha fraction and the brush opacity.
      /// </summary>
      private double m_cursorOpacity = 0.5;

      private int m_cursorStrokeThickness = 1;
      private int m_cursorCenterLineThickness = 1;

      private Pen m_cursorStrokeColor = new Pen(Brushes.ForestGreen, 1);
      private Pen m_cursorCenterLineColor = new Pen(Brushes.Black, 1);
      private SolidColorBrush m_cursorFillColor = Brushes.DodgerBlue;

      /// <summary>
      /// Cached midpoint of m_rangeX; CursorWidth resizes around this value.
      /// </summary>
      private double m_centerX;
      /// <summary>
      /// Distance from the centre to where the band was grabbed, so the band does not jump under
      /// the mouse.
      /// </summary>
      private double m_captureOffset;

      private Cursor m_cursor = Cursors.Hand;


      public PlotCursorRegion(RangeD rangeX) {
         m_rangeX = rangeX;
         CursorFillColor = Brushes.DodgerBlue;
         m_centerX = rangeX.GetDistance() * 0.5 + rangeX.Min;
      }

      public PlotCursorRegion( RangeD rangeX, SolidColorBrush fillColor )
      {
         m_rangeX = rangeX;

         CursorFillColor = fillColor;

         // Derives a darker outline by subtracting 20 from each colour channel; the subtraction
         // also affects alpha, so alpha is reset to fully opaque.
         Color strokeColor = Color.Subtract(fillColor.Color, Color.FromRgb(20, 20, 20));
         strokeColor.A = 255;
         CursorStrokeColor = new Pen(new SolidColorBrush(strokeColor), m_cursorStrokeThickness);

         m_centerX = rangeX.GetDistance() * 0.5 + rangeX.Min;
      }

      public RangeD RangeX {
         get { return m_rangeX; }
         set {
            bool invalidate = (value != m_rangeX);
            m_rangeX = value;
            if (invalidate) {
               Invalidate();
               FireLocationChanged(this);
            }
         }
      }

      /// <summary>
      /// Keeps the cached centre; for example, centre 5 with width 4 gives 3..7.
      /// </summary>
      public double CursorWidth {
         set {
            double halfWidth = value * 0.5;
            m_rangeX.Min = m_centerX - halfWidth;
            m_rangeX.Max = m_centerX + halfWidth;
            Invalidate();
            FireLocationChanged(this);
         }
         get {
            return m_rangeX.GetDistance();
         }
      }

      /// <summary>
      /// Moves the band so its centre is at the given value while keeping its width.
      /// </summary>
      public double CursorLoc {
         set {
            double halfWidth = m_rangeX.GetDistance() * 0.5;
            m_rangeX.Min = value - halfWidth;
            m_rangeX.Max = value + halfWidth;
            m_centerX = GetCenterX();
            Invalidate();
            FireLocationChanged(this);
         }
         get {
            return m_centerX;
         }
      }

      public int CursorStrokeThickness {
         get { return m_cursorStrokeThickness; }
         set {
            m_cursorStrokeThickness = value;
            Invalidate();
         }
      }

      public Pen CursorStrokeColor {
         get { return m_cursorStrokeColor; }
         set {
            m_cursorStrokeColor = value;
            // Freezes the caller's pen, so any later change to that pen object throws.
            m_cursorStrokeColor.Freeze();
            m_cursorStrokeThickness = CursorStrokeThickness;
            Invalidate();
         }
      }

      public SolidColorBrush CursorFillColor {
         get { return m_cursorFillColor; }
         set {
            Color c = value.Color;
            // For example, 0.5 * 255 = 127.5 truncates to alpha 127.
            c.A = (byte)(m_cursorOpacity * byte.MaxValue);
            m_cursorFillColor = new SolidColorBrush(c);
            m_cursorFillColor.Opacity = m_cursorOpacity;
            m_cursorFillColor.Freeze();

            // The base outline pen uses the original, unfaded colour.
            m_pen = new Pen(value, CursorStrokeThickness);
            m_pen.Freeze();
            Invalidate();
         }
      }

      public int CursorCenterLineThickness {
         get { return m_cursorCenterLineThickness; }
         set {
            m_cursorCenterLineThickness = value;
            Invalidate();
         }
      }

      public Pen CursorCenterLineColor {
         get { return m_cursorCenterLineColor; }
         set {
            m_cursorCenterLineColor = value;
            m_cursorCenterLineColor.Freeze();
            m_cursorCenterLineThickness = CursorCenterLineThickness;
            Invalidate();
         }
      }

      public event EventHandler<PosEventArgs> PosChanged;
      /// <summary>
      /// Raised only when a handler is attached.
      /// </summary>
      public void firePosChanged() {
         if (PosChanged != null) {
            PosChanged(this, new PosEventArgs() { XMin = m_rangeX.Min, XMax = m_rangeX.Max, XCenter = m_centerX });
         }
      }

      public class PosEventArgs : EventArgs {
         public double XMin;
         public double XCenter;
         public double XMax = 1;
      }

      /// <summary>
      /// Maps the X range at the top and bottom of the Y range to pixels; Rect built from two
      /// points covers both, so reversed axes still give a valid rectangle.
      /// </summary>
      private Rect GetRect(CoordinatesTranslator translator) {
         Point upperLeft = new Point(RangeX.Min, translator.RangeYAxis.Max);
         Point lowerRight = new Point(RangeX.Max, translator.RangeYAxis.Min);
         Point upperLeftMouse = translator.CoordinatesToPixels(upperLeft);
         Point lowerRightMouse = translator.CoordinatesToPixels(lowerRight);
         Rect rect = new Rect(upperLeftMouse, lowerRightMouse);
         return rect;
      }

      /// <summary>
      /// Besides returning the midpoint, this also refreshes the cached m_centerX.
      /// </summary>
      public double GetCenterX()
      {
         m_centerX = ( RangeX.Max - RangeX.Min ) / 2 + RangeX.Min;

         return m_centerX;
      }

      /// <summary>
      /// Draws the band first and then the centre line on top of it.
      /// </summary>
      public override void Render(DrawingContext drawingContext, CoordinatesTranslator translator) {
         Rect rect = GetRect(translator);
         double upperCenterX = GetCenterX();
         Point upperCenterPix = translator.CoordinatesToPixels(new Point(upperCenterX, translator.RangeYAxis.Max));
         Point lowerCenterPix = translator.CoordinatesToPixels(new Point(upperCenterX, translator.RangeYAxis.Min));

         drawingContext.DrawRectangle(m_cursorFillColor, m_cursorStrokeColor, rect);
         drawingContext.DrawLine(m_cursorCenterLineColor, upperCenterPix, lowerCenterPix);
      }

      /// <summary>
      /// Resets the cursor to Hand on each call and switches it to SizeWE over an edge; a point
      /// inside the band also counts as a hit.
      /// </summary>
      public override bool HitTest(Point metricMouse, CoordinatesTranslator translator) {
         m_cursor = Cursors.Hand;

         bool captureVert = VerticalHitTest(metricMouse, translator);
         bool containHit = ContainsHitTest(metricMouse, translator);

         if (captureVert) {
            m_cursor = Cursors.SizeWE;
         }

         if (captureVert || containHit) {
            return true;
         }
         return false;
      }

      protected override bool VerticalHitTest(Point loc, CoordinatesTranslator translator) {
         Point mouseLoc = translator.CoordinatesToPixels(loc);
         Rect rect = GetRect(translator);
         bool hitL = LeftHitTest(loc, translator);
         bool hitR = RightHitTest(loc, translator);
         return hitL || hitR;
      }
      private bool LeftHitTest(Point loc, CoordinatesTranslator translator) {
         Point mouseLoc = translator.CoordinatesToPixels(loc);
         Rect rect = GetRect(translator);
         // Within 3 pixels horizontally (inclusive), but strictly between the band's top and
         // bottom.
         return (Math.Abs(mouseLoc.X - rect.Left) <= HitTestLineTolerance) && (mouseLoc.Y > rect.Top) && (mouseLoc.Y < rect.Bottom);
      }
      private bool RightHitTest(Point loc, CoordinatesTranslator translator) {
         Point mouseLoc = translator.CoordinatesToPixels(loc);
         Rect rect = GetRect(translator);
         return (Math.Abs(mouseLoc.X - rect.Right) <= HitTestLineTolerance) && (mouseLoc.Y > rect.Top) && (mouseLoc.Y < rect.Bottom);
      }
      private bool ContainsHitTest(Point loc, CoordinatesTranslator translator) {
         Point mouseLoc = translator.CoordinatesToPixels(loc);
         Rect rect = GetRect(translator);
         return rect.Contains(mouseLoc);
      }

      public override void MouseLeftButtonDown(Point metricLoc, CoordinatesTranslator translator) {
         m_vertical = VerticalHitTest(metricLoc, translator);
         m_hitLeft = LeftHitTest(metricLoc, translator);
         m_hitRight = RightHitTest(metricLoc, translator);
         m_contain = ContainsHitTest(metricLoc, translator);
         m_metricMousePrev = metricLoc;

         // For example, with the centre at 5 and a click at 6, the offset is 1.
         m_captureOffset = metricLoc.X - GetCenterX();
      }

      public override void MouseMove(Point loc, CoordinatesTranslator translator) {

         // Edge dragging takes precedence over moving when both were hit.
         if (m_vertical) {
            double cx = GetCenterX();
            double diff = cx - loc.X;

            // Sets the band to centre ± |mouse - centre|, so either edge resizes symmetrically;
            // for example, centre 5 with the mouse at 8 gives 2..8.
            m_rangeX.Min = Math.Min(cx + diff, cx - diff);
            m_rangeX.Max = Math.Max(cx + diff, cx - diff);
         }
         else if (m_contain) {
            double halfWidth = Math.Abs(0.5f * m_rangeX.GetDistance());
            // Continuing the example, with the mouse at 8 the centre becomes 7 and the width is
            // unchanged.
            double centerx = loc.X - m_captureOffset;
            m_rangeX.Min = centerx - halfWidth;
            m_rangeX.Max = centerx + halfWidth;
         }

         m_metricMousePrev = loc;
         // Fires and invalidates on every call, whether or not anything is captured.
         firePosChanged();
         Invalidate();
      }
      public override void MouseLeftButtonUp(Point metricLoc, CoordinatesTranslator translator) {

         // Ends any resize or move that is in progress.
         m_vertical = false;
         m_contain = false;
         firePosChanged();
      }

      public override Cursor InteractionCursor {
         get { return m_cursor; }
      }

      /// <summary>
      /// Only the band's own drag flags count; the inherited point and crosshair flags are ignored.
      /// </summary>
      public override bool Captured {
         get { return (m_contain || m_vertical); }
      }
   }
}
