/*
 * Implements a draggable crosshair cursor for a plot, keeping one point in data (metric)
 * coordinates. It draws vertical and/or horizontal lines through that point, plus an optional
 * ellipse marker and a text label showing its coordinates. When a PlotLine is attached, the
 * cursor's Y is computed by linear interpolation between the line's evenly spaced samples, both
 * when it is constructed or shown and while it is dragged. Without a PlotLine it moves freely,
 * clamped to the axis ranges. Interaction runs HitTest (which picks the mouse cursor), then
 * MouseLeftButtonDown (which records what was grabbed and the mouse position), then MouseMove
 * (which updates the point, label text and listeners), and finally MouseLeftButtonUp (which clears
 * all capture flags).
 */
using Lorvovia.Data;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using CoordTranslator = Lorvovia.Data.CoordinatesTranslator;

namespace Lorvovia.PlotWPF {
   /// <summary>
   /// The point is stored in metric units in m_metricLocPoint; pixel positions are derived through
   /// the translator only when drawing or hit testing.
   /// </summary>
   public class PlotCursor<T> : Annotation {
      
      /// <summary>
      /// Chooses which lines are drawn and hit-tested, and whether Render arranges the label with
      /// the vertical or the horizontal layout.
      /// </summary>
      public enum Crosshairs {
         Vertical,
         Horizontal,
         Both
      }


      /// <summary>
      /// When non-null, the cursor's Y is snapped onto this line's data; when null, both axes move
      /// freely.
      /// </summary>
      protected PlotLine m_plotLine;

      /// <summary>
      /// Set by the hit tests on mouse down and cleared on mouse up; together with the base point
      /// and annotation flags they make up Captured.
      /// </summary>
      protected bool m_verticalCaptured = false;
      protected bool m_horizontalCaptured = false;
      protected bool m_fillEllipse = false;

      /// <summary>
      /// Number of decimals kept by Round; for example, 2 keeps hundredths.
      /// </summary>
      protected int m_roundingPowerOfTen = 2;

      protected Crosshairs m_crosshair = Crosshairs.Both;

      protected Pen m_penVertical = new Pen(Brushes.White, 1.0);
      protected Pen m_penHorizontal = new Pen(Brushes.White, 1.0);

      protected bool m_showAnnotation = true;
      protected bool m_showEllipse = true;

      /// <summary>
      /// Written by the hit tests; when nothing is hit it keeps whatever value it had last.
      /// </summary>
      protected Cursor m_mouseCursor = Cursors.SizeWE;

      /// <summary>
      /// Leaves the label content unset, for subclasses that draw their own shape.
      /// </summary>
      protected PlotCursor() { }

      public PlotCursor(Point metricPointLocation)
         : base(metricPointLocation) {
         SetCursorContent();
      }

      public PlotCursor(Point metricPointLocation, SolidColorBrush brushVertical, SolidColorBrush brushHorizontal)
         : base(metricPointLocation) {
         m_penVertical = new Pen(brushVertical, 1.0);
         m_penHorizontal = new Pen(brushHorizontal, 1.0);
         SetCursorContent();
      }

      public PlotCursor(Point metricPointLocation, SolidColorBrush brushAnnotation, SolidColorBrush brushVertical, SolidColorBrush brushHorizontal)
         : base(metricPointLocation, brushAnnotation) {
         m_penVertical = new Pen(brushVertical, 1.0);
         m_penHorizontal = new Pen(brushHorizontal, 1.0);
         SetCursorContent();
      }

      /// <summary>
      /// LocateCursorOnData runs before SetCursorContent so the label shows the interpolated Y
      /// rather than the Y that was passed in.
      /// </summary>
      public PlotCursor(Point metricPointLocation, SolidColorBrush brush, PlotLine plotLine)
         : base(metricPointLocation, brush) {
         m_plotLine = plotLine;
         LocateCursorOnData();
         SetCursorContent();
      }

      public PlotCursor(Point metricPointLocation, SolidColorBrush brushAnnotation, SolidColorBrush brushVertical, SolidColorBrush brushHorizontal, PlotLine plotLine)
         : base(metricPointLocation, brushAnnotation) {
         m_penVertical = new Pen(brushVertical, 1.0);
         m_penHorizontal = new Pen(brushHorizontal, 1.0);
         m_plotLine = plotLine;
         LocateCursorOnData();
         SetCursorContent();
      }

      /// <summary>
      /// The copy gets new pens built from the current brushes and shares the same PlotLine;
      /// crosshair type and rounding are applied after construction.
      /// </summary>
      public override Tool Duplicate() {
         return new PlotCursor<T>(MetricPointLocation, Brush, VerticalCrosshairBrush, HorizontalCrosshairBrush, m_plotLine) {
            CrosshairType = m_crosshair,
            RoundingPowerOfTen = m_roundingPowerOfTen
         };
      }

      public int RoundingPowerOfTen {
         get { return m_roundingPowerOfTen; }
         set { m_roundingPowerOfTen = value; }
      }

      public Crosshairs CrosshairType {
         get { return m_crosshair; }
         set {
            m_crosshair = value;
            Invalidate();
         }
      }

      public SolidColorBrush VerticalCrosshairBrush {
         get {
            return m_penVertical.Brush as SolidColorBrush;
         }
         set {
            m_penVertical.Brush = value;
            Invalidate();
         }
      }

      public SolidColorBrush HorizontalCrosshairBrush {
         get {
            return m_penHorizontal.Brush as SolidColorBrush;
         }
         set {
            m_penHorizontal.Brush = value;
            Invalidate();
         }
      }

      /// <summary>
      /// The getter reads only the vertical pen and truncates a fractional thickness; the setter
      /// writes both pens.
      /// </summary>
      public int CrosshairThickness {
         get {
            return (int)m_penVertical.Thickness;
         }
         set {
            m_penVertical.Thickness = value;
            m_penHorizontal.Thickness = value;
            Invalidate();
         }
      }

      /// <summary>
      /// Changing visibility re-snaps the point onto the attached line, so a cursor that is shown
      /// again sits on the data.
      /// </summary>
      public override bool Visible {
         get {
            return base.Visible;
         }
         set {
            base.Visible = value;
            LocateCursorOnData();
         }
      }

      public bool ShowAnnotation {
         get { return m_showAnnotation; }
         set {
            m_showAnnotation = value;
            Invalidate();
         }
      }

      public bool ShowEllipse {
         get { return m_showEllipse; }
         set {
            m_showEllipse = value;
            Invalidate();
         }
      }

      /// <summary>
      /// Invalidates only when the value actually changes.
      /// </summary>
      public bool FillEllipse {
         set {
            bool invalidate = (value != m_fillEllipse);
            m_fillEllipse = value;
            if (invalidate) { Invalidate(); }
         }
         get {
            return m_fillEllipse;
         }
      }

      /// <summary>
      /// True while any part is grabbed: the label, the point, or either crosshair line.
      /// </summary>
      public override bool Captured {
         get { return (m_annotationCaptured || m_pointCaptured || m_verticalCaptured || m_horizontalCaptured); }
      }

      public override Cursor InteractionCursor {
         get { return m_mouseCursor; }
      }


      /// <summary>
      /// Always formats as "X, Y" with two decimals; for example, (1.234, 5) becomes "1.23, 5.00".
      /// </summary>
      private void SetCursorContent() {
         Content = string.Format("{0:0.00}", m_metricLocPoint.X) + ", " + string.Format("{0:0.00}", m_metricLocPoint.Y);
      }

      
      /// <summary>
      /// Finds the sample interval containing X and interpolates Y. For example, with LowerBound 0,
      /// Resolution 0.5 and X 1.2: low = (int)2.4 = 2, high = 3, x_low = 1.0, x_high = 1.5, so Y =
      /// d[2] + 0.2 * (d[3] - d[2]) / 0.5. Does nothing when no PlotLine is attached.
      /// </summary>
      public void LocateCursorOnData() {
         if (m_plotLine != null) {
            IData1D plotline_y = m_plotLine.Data;

            int low;

            if (plotline_y.Resolution > 0) {
               low = (int)((m_metricLocPoint.X - plotline_y.LowerBound) / plotline_y.Resolution);
            }
            else {
               low = 0;
            }
            // Clamps the index into the data, so an X before the first sample or past the last one
            // uses the edge sample.
            low = Math.Max(0, Math.Min(low, plotline_y.Length - 1));
            // At the last sample, high equals low, so the slope is 0 and Y stays flat at the last
            // value.
            int high = Math.Min(low + 1, plotline_y.Length - 1);
            double data_low = plotline_y[low];
            double data_high = plotline_y[high];
            double x_low = plotline_y.LowerBound + (plotline_y.Resolution * low);
            double x_high = x_low + plotline_y.Resolution;


            double slope;
            // Covers a zero Resolution, where low was forced to 0 and both x values coincide.
            if ((x_high - x_low) == 0) {
               slope = 0;
            }
            else {
               slope = (data_high - data_low) / (x_high - x_low);  //Expansion of (Y1-Y0)/(Xhigh-Xlow)
            }
            m_metricLocPoint.Y = data_low + (m_metricLocPoint.X - x_low) * slope;
            SetCursorContent();
         }
      }

      /// <summary>
      /// Truncates toward zero rather than rounding; with 2 decimals, 3.149 becomes 3.14 and -1.239
      /// becomes -1.23.
      /// </summary>
      private Point Round() {
         double x = ((Math.Truncate(m_metricLocPoint.X * Math.Pow(10, RoundingPowerOfTen))) / (Math.Pow(10, RoundingPowerOfTen)));
         double y = m_metricLocPoint.Y;

         y *= Math.Pow(10, RoundingPowerOfTen);
         y = Math.Truncate(y);
         y /= Math.Pow(10, RoundingPowerOfTen);

         return new Point(x, y);
      }

      /// <summary>
      /// Orders the range ends first, so reversed axes still clamp correctly; for example, range
      /// Min 10, Max 0 clamps 12 to 10.
      /// </summary>
      private double Limit(double val, RangeD range) {
         double min = Math.Min(range.Min, range.Max);
         double max = Math.Max(range.Min, range.Max);

         return Math.Min(Math.Max(val, min), max);
      }

      // checks to see where label should be placed, and makes sure it fit within algorithm.
      // if it's in the middle, its default, if it's to the left it's default.
      private void ArrangeVerticalLabel(CoordTranslator translator) {
         RangeD XAxis = translator.RangeXAxis;
         RangeD YAxis = translator.RangeYAxis;

         double plotWidth = XAxis.Max - XAxis.Min;

         if (m_metricLocPoint.X > ((plotWidth / 2) + XAxis.Min)) { //right half

            // In the right half, the label's width (in metric units) is subtracted, so its right
            // edge ends at the point and it grows toward the plot centre.
            System.Windows.Rect rect = GetLabelMetricRect(translator);
            double width = rect.Width;
            m_metricLocAnnotation.X = m_metricLocPoint.X - width;
         }
         else { //left half
            m_metricLocAnnotation.X = m_metricLocPoint.X;
         }

         //Move the label up/down accordingly
         double bigger = (Math.Max(YAxis.Max, YAxis.Min));
         double smaller = (Math.Min(YAxis.Max, YAxis.Min));
         double plotHeight = bigger - smaller;
         // The vertical offset starts at 10% of the Y span; for example, with Y 0..100 a point at
         // 80 is in the upper half and gets delta -10, so the label sits at 70.
         double delta = plotHeight * .1;

         // Uses the ordered bounds, so the halfway test works whichever way the Y axis runs.
         bool upperHalf = (m_metricLocPoint.Y > ((plotHeight / 2) + smaller));

         // if it's in the upper half (above middle), we want to have a negative delta so that the label shows up below the point.
         // delta saves how much the label should move to not go over the point.
         if (upperHalf) { delta *= -1; }

         if ((upperHalf) && (bigger < smaller)) {
            // then it's in the upper half (above middle), and the plot is backwards, bigger to smaller values up to down,
            // so we want to actually move it above, since otherwise it'll be displayed down
            delta += GetLabelMetricRect(translator).Height;
         }
         else if (!upperHalf && (smaller < bigger)) {
            // it's below half, so move it down by the label height
            delta -= GetLabelMetricRect(translator).Height;
         }
         // All other conditions, it's where it needs to be.


         //now we can delta to move it by that much.
         m_metricLocAnnotation.Y = m_metricLocPoint.Y + delta;
      }

      /// <summary>
      /// Places the label beside a horizontal line: its Y keeps the label on the plot-centre side
      /// of the point, and its X is offset by 10% of the plot width toward the centre.
      /// </summary>
      private void ArrangeHorizontalLabel(CoordTranslator translator) {
         RangeD XAxis = translator.RangeXAxis;
         RangeD YAxis = translator.RangeYAxis;

         double bigger = (Math.Max(YAxis.Max, YAxis.Min));
         double smaller = (Math.Min(YAxis.Max, YAxis.Min));
         // True when YAxis.Min is the smaller bound, meaning Y values increase upward on the plot.
         bool increasingYRange = (smaller == YAxis.Min);
         double plotHeight = bigger - smaller;

         if (m_metricLocPoint.Y > ((plotHeight / 2) + smaller)) { //upper half
            if (increasingYRange) { //going up in the plot
               m_metricLocAnnotation.Y = m_metricLocPoint.Y;
            }
            else {
               // The label height is measured in pixels and converted to Y coordinates with the
               // translator, so the label lands just beneath the point.
               double heightNumCoords = translator.ConvertNumberOfPixelsToNumCoords(GetLabelPixRect(translator).Height, false);
               m_metricLocAnnotation.Y = m_metricLocPoint.Y - heightNumCoords;
            }
         }
         else { //lower half
            if (increasingYRange) { //going up in the plot
               double heightNumCoords = translator.ConvertNumberOfPixelsToNumCoords(GetLabelPixRect(translator).Height, false);
               m_metricLocAnnotation.Y = m_metricLocPoint.Y + heightNumCoords;
            }
            else { //going down
               m_metricLocAnnotation.Y = m_metricLocPoint.Y;
            }
         }


         //checks to see where label should be placed, and makes sure it fit within algorithm.
         //if it's in the middle, its default, if it's to the left it's default. X-axis increasing always.
         double plotWidth = XAxis.Max - XAxis.Min;
         // For example, with X 0..10, a point at 8 and a label 2 units wide, the label's X becomes
         // 8 - 2 - 1 = 5.
         double delta = plotWidth * .1;

         if (m_metricLocPoint.X > ((plotWidth / 2) + XAxis.Min)) { //right half
            double labelWidthNumCoords = translator.ConvertNumberOfPixelsToNumCoords(GetLabelPixRect(translator).Width, true);
            m_metricLocAnnotation.X = m_metricLocPoint.X - labelWidthNumCoords - delta;
         }
         else { //left half
            m_metricLocAnnotation.X = m_metricLocPoint.X + delta;
         }
      }


      /// <summary>
      /// Spans the whole render rectangle height at the point's pixel X, whatever the Y range.
      /// </summary>
      private void DrawVerticalCrosshairs(DrawingContext drawingContext, CoordTranslator translator) {
         double top = translator.RenderRect.Top;
         double bottom = translator.RenderRect.Bottom;
         double xpix = translator.CoordinatesToPixels(m_metricLocPoint).X;

         Point loc1 = new Point(xpix, top);
         Point loc2 = new Point(xpix, bottom);

         drawingContext.DrawLine(m_penVertical, loc1, loc2);
      }

      private void DrawHorizontalCrosshairs(DrawingContext drawingContext, CoordTranslator translator) {
         double left = translator.RenderRect.Left;
         double right = translator.RenderRect.Right;
         double ypix = translator.CoordinatesToPixels(m_metricLocPoint).Y;

         Point loc1 = new Point(left, ypix);
         Point loc2 = new Point(right, ypix);

         drawingContext.DrawLine(m_penHorizontal, loc1, loc2);
      }

      public override void Render(DrawingContext drawingContext, CoordTranslator translator) {
         // A hidden cursor draws nothing at all, including its label and marker.
         if (!m_bVisible) { return; }

         //Draw crosshairs
         if ((m_crosshair == Crosshairs.Vertical) ||
            (m_crosshair == Crosshairs.Both)) {

            // Crosshairs are drawn first and the ellipse last, so the marker appears on top of the
            // lines.
            DrawVerticalCrosshairs(drawingContext, translator);

            if (m_crosshair == Crosshairs.Both) {
               DrawHorizontalCrosshairs(drawingContext, translator);
            }
         }
         else if (m_crosshair == Crosshairs.Horizontal) {
            DrawHorizontalCrosshairs(drawingContext, translator);
         }

         //Draw annotation
         if (m_showAnnotation) {
            //Figure out orientation of label
            if ((m_crosshair == Crosshairs.Vertical) ||
               (m_crosshair == Crosshairs.Both)) {
               // The label is re-arranged on every render because its placement depends on the
               // current axis ranges.
               ArrangeVerticalLabel(translator);
            }
            else {
               ArrangeHorizontalLabel(translator);
            }

            RenderLabel(drawingContext, translator);
         }

         //Draw Cursor marker
         if (m_showEllipse) {
            // A filled marker uses the outline pen's brush; a null brush leaves it hollow.
            Brush fillBrush = (FillEllipse) ? m_pen.Brush : null;

            Point curLocMetric = translator.CoordinatesToPixels(m_metricLocPoint);
            drawingContext.DrawEllipse(fillBrush, m_pen, curLocMetric, PointRadius, PointRadius);
         }
      }

      /// <summary>
      /// Tests only the lines that are shown and sets the interaction cursor: both lines hit gives
      /// SizeAll, vertical only gives SizeWE, horizontal only gives SizeNS.
      /// </summary>
      protected virtual bool CrosshairHitTest(Point loc, CoordTranslator translator) {
         bool hitX = false;
         bool hitY = false;
         if (m_crosshair == Crosshairs.Both) {
            hitX = VerticalHitTest(loc, translator);
            hitY = HorizontalHitTest(loc, translator);
         }
         else if (m_crosshair == Crosshairs.Vertical) {
            hitX = VerticalHitTest(loc, translator);
         }
         else {
            hitY = HorizontalHitTest(loc, translator);
         }

         if (hitX && hitY)
            m_mouseCursor = Cursors.SizeAll;
         else if (hitX)
            m_mouseCursor = Cursors.SizeWE;
         else if (hitY)
            m_mouseCursor = Cursors.SizeNS;

         return (hitX || hitY);
      }

      /// <summary>
      /// The mouse hits when it is strictly within 3 pixels horizontally of the point's pixel X,
      /// anywhere along the line's height.
      /// </summary>
      protected virtual bool VerticalHitTest(Point loc, CoordTranslator translator) {
         Point mousePix = translator.CoordinatesToPixels(loc);
         Point pointPix = translator.CoordinatesToPixels(m_metricLocPoint);
         if (((pointPix.X - 3) < mousePix.X) && (mousePix.X < (pointPix.X + 3))) {
            return true;
         }
         return false;
      }
      protected virtual bool HorizontalHitTest(Point loc, CoordTranslator translator) {
         Point mousePix = translator.CoordinatesToPixels(loc);
         Point pointPix = translator.CoordinatesToPixels(m_metricLocPoint);
         if (((pointPix.Y - 3) < mousePix.Y) && (mousePix.Y < (pointPix.Y + 3))) {
            return true;
         }
         return false;
      }

      /// <summary>
      /// A hidden label can never be hit; a hit switches the interaction cursor to SizeAll.
      /// </summary>
      protected override bool LabelHitTest(Point metricMouseLoc, CoordTranslator translator) {
         bool hit = false; ;

         if (m_showAnnotation) {
            hit = base.LabelHitTest(metricMouseLoc, translator);
            if (hit)
               m_mouseCursor = Cursors.SizeAll;
         }

         return hit;
      }

      /// <summary>
      /// All three tests run for their effect on the mouse cursor, with CrosshairHitTest last so a
      /// crosshair hit decides the final cursor. The label counts toward the result only while it
      /// is captured.
      /// </summary>
      public override bool HitTest(Point loc, CoordTranslator translator) {
         bool hitPoint = PointHitTest(loc, translator);
         LabelHitTest(loc, translator);
         bool hitCrossHair = CrosshairHitTest(loc, translator);

         return (hitPoint || m_annotationCaptured) || hitCrossHair;
      }

      /// <summary>
      /// Requires an attached PlotLine, since it reads m_plotLine.Data without a null check.
      /// </summary>
      protected void SnappedMouseMove(Point metricMouseCurr, CoordTranslator translator) {
         if (m_pointCaptured || m_verticalCaptured) {
            IData1D yData = m_plotLine.Data;

            // Truncating cast; an X left of LowerBound is clamped to index 0 on the next line.
            int firstIndex = (int)((metricMouseCurr.X - yData.LowerBound) / yData.Resolution);
            if (firstIndex < 0) { firstIndex = 0; }
            int secondIndex = firstIndex + 1;
            // Near the end, the pair is shifted back so it is always the last two samples; this
            // relies on at least two samples.
            if (secondIndex > (yData.Length - 1)) {
               secondIndex = yData.Length - 1;
               firstIndex = secondIndex - 1;
            }

            double xFirst = yData.LowerBound + firstIndex * yData.Resolution;
            double xSecond = xFirst + yData.Resolution;
            double yFirst = yData[firstIndex];
            double ySecond = yData[secondIndex];

            // Has no zero guard, so a zero Resolution gives a division by zero here.
            double slope = (ySecond - yFirst) / (xSecond - xFirst);

            // X moves by the mouse's change since the previous event, while Y is interpolated at
            // the mouse X itself.
            double newX = m_metricLocPoint.X + (metricMouseCurr.X - m_metricMousePrev.X);
            double newY = yFirst + (slope * (metricMouseCurr.X - xFirst));

            m_metricLocPoint.X = Limit(newX, translator.RangeXAxis);
            m_metricLocPoint.Y = Limit(newY, translator.RangeYAxis);
         }
      }

      /// <summary>
      /// The point capture takes precedence over either line, and a single-line capture moves only
      /// its own axis.
      /// </summary>
      protected void FreeFloatingMouseMove(Point metricMouseCurr, CoordTranslator translator) {
         if (m_pointCaptured) {
            m_metricLocPoint.X = Limit(metricMouseCurr.X, translator.RangeXAxis);
            m_metricLocPoint.Y = Limit(metricMouseCurr.Y, translator.RangeYAxis);
         }
         else if (m_verticalCaptured) {
            m_metricLocPoint.X = Limit(metricMouseCurr.X, translator.RangeXAxis);
         }
         else if (m_horizontalCaptured) {
            m_metricLocPoint.Y = Limit(metricMouseCurr.Y, translator.RangeYAxis);
         }

      }

      /// <summary>
      /// Each flag is tested independently, so one press can grab several parts at once; the press
      /// position seeds the delta used by snapped moves.
      /// </summary>
      public override void MouseLeftButtonDown(Point metricMouseLocation, CoordTranslator translator) {
         m_pointCaptured = PointHitTest(metricMouseLocation, translator);
         m_verticalCaptured = VerticalHitTest(metricMouseLocation, translator);
         m_horizontalCaptured = HorizontalHitTest(metricMouseLocation, translator);
         m_annotationCaptured = LabelHitTest(metricMouseLocation, translator);
         m_metricMousePrev = metricMouseLocation;
      }

      public override void MouseMove(Point metricMouseCurr, CoordTranslator translator) {
         // Dragging only the label does nothing here.
         if (!m_pointCaptured && !m_verticalCaptured && !m_horizontalCaptured) { return; }

         if (m_plotLine != null) {
            SnappedMouseMove(metricMouseCurr, translator);
         }
         else {
            FreeFloatingMouseMove(metricMouseCurr, translator);
         }

         SetCursorContent();
         FireLocationChanged(this);
         // Updated after the move so the next snapped step uses the change since this event.
         m_metricMousePrev = metricMouseCurr;
      }

      /// <summary>
      /// Clears every capture flag, ending any drag.
      /// </summary>
      public override void MouseLeftButtonUp(Point metricLoc, CoordTranslator translator) {
         m_verticalCaptured = false;
         m_horizontalCaptured = false;
         m_pointCaptured = false;
         m_annotationCaptured = false;

      }

   }
}
