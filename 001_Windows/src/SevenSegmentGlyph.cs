/*
 * Draws one character cell of a segmented display with WPF `DrawingContext` calls, including
 * separator dots, letters, digits and a few symbols. `DrawCharacter` is the entry point for a
 * cell. A `.` or `:` becomes one or two ellipses. Any other character becomes a list of segment
 * indices, which are passed one at a time to `DrawTowerShapeSegment`. That method turns an index
 * into a closed polygon scaled to the cell rectangle. Each character is drawn in two passes: the
 * seven basic segments in the unlit brush as a dim background, then the selected segments in the
 * lit brush inside an opacity layer. The brushes and the opacity come from the base class.
 */
using System;
using System.Windows;
using System.Windows.Media;

/// <summary>
/// A sealed display whose only state is inherited. It overrides the two per-character hooks,
/// `IsSeparatorChar` and `DrawCharacter`, and keeps all segment geometry in one static method, so
/// the same character in the same rectangle always yields the same polygons. The only things that
/// vary between calls are the lit and unlit brushes and the animated opacity, all read from the
/// base class at draw time.
/// </summary>
internal sealed class SevenSegmentGlyph : DigitalDisplayBase
{

      /// <summary>
      /// Adds no fields and no setup. Every colour and opacity value is fetched from the base class
      /// while drawing, not captured here, so changes made after construction still show up on the
      /// next render.
      /// </summary>
      public SevenSegmentGlyph() 
            : base()
      {
      }

      /// <summary>
      /// 绘制塔型七段码字符。
      /// </summary>
      private static void DrawTowerShapeSegment(DrawingContext dc, Rect rec, Brush brush, int segment_index) {
            // The segments span 80% of the cell width and its full height. Every vertex below is a
            // fraction of `seg_width` across and sixths of `seg_height` down. For a 100×60 cell,
            // `seg_width` is 80 and `seg_height` is 60, so a point at `seg_width * 2.0 / 3.0` lies
            // about 53.3 units right of `offset_Left`.
            double seg_width = rec.Width * 0.80;
            double seg_height = rec.Height;
            // The drawing box starts 10% of `seg_width` (8% of the cell width) in from the left
            // edge. With a 100-wide cell this is `rec.Left` + 8, and the basic seven segments end
            // at `rec.Left` + 88. That leaves a 12-unit strip on the right, which only the
            // lower-right ring of `%` reaches into.
            double offset_Left = rec.Left + seg_width * 0.10;
            double offset_Top = rec.Top;
            // The trim taken off each end of the horizontal bars 1, 6 and 7, equal to 1.25% of the
            // cell width (1.25 units for a 100-wide cell). Inset points add it and outset points
            // subtract it, so these bars stop just short of the vertical segments they meet at the
            // corners.
            double seg_span = rec.Width * 0.0125;
            // Stays null for any index outside 1–21, such as 0 or a negative value. The guard
            // after the switch then skips drawing, so an unknown segment number is silently
            // ignored instead of throwing.
            PathFigure path_figure = null;
            // Indices 1–7 are the classic seven segments. 1 is the top, 2 upper-left, 3
            // upper-right, 4 lower-left, 5 lower-right, 6 bottom and 7 middle. 8 and 9 are the two
            // diagonals, 10 and 11 are the full vertical and horizontal bars, 12 and 13 are raised
            // and lowered copies of 11, and 14–21 form the two small rings used for `%`.
            switch (segment_index) {
                  // Top bar (1): a trapezoid whose long edge lies on the top of the box and whose
                  // short edge is one sixth of the height lower. Its slanted ends meet the slanted
                  // tops of segments 2 and 3. Each polygon in this switch is closed twice, by a
                  // final line back to `StartPoint` and by `IsClosed`.
                  case 1: {
                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + seg_span, offset_Top);
                        // The outer top-right corner works out to `offset_Left + seg_width -
                        // seg_span`. The sum `2/3 + 1/3` is written out so the point lines up with
                        // the column boundaries used by segment 3.
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left - seg_span + seg_width * 2.0 / 3.0 + seg_width / 3.0,
                                                        offset_Top), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left - seg_span + seg_width * 2.0 / 3.0,
                                                        offset_Top + seg_height / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_span + seg_width / 3.0,
                                                        offset_Top + seg_height / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  // Upper-left vertical (2): a pentagon starting at the box's top-left corner. It
                  // widens to one third of `seg_width` at one sixth of the height and runs down to
                  // 2.5/6. It then tapers to a point at (sixth of width, half height), the same
                  // point where segments 4 and 7 begin, so the three pieces meet at one vertex.
                  case 2: {
                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left, offset_Top);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width / 3.0,
                                                        offset_Top + seg_height / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width / 3.0,
                                                        offset_Top + seg_height * 2.5 / 6.0), true));
                        // `seg_width / 2.0 / 3.0` is one sixth of the width: the middle of the
                        // left column. Segment 4 starts at exactly this point, which keeps the
                        // join between the upper and lower left bars seamless.
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width / 2.0 / 3.0,
                                                        offset_Top + seg_height * 3.0 / 6.0), true));
                        // Returns to the outer edge at 2/6 of the height rather than 3/6. This
                        // leaves the left edge slanted from 2/6 down to the middle point and gives
                        // the bar its pointed lower end.
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left,
                                                        offset_Top + seg_height * 2.0 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  // Upper-right vertical (3): the horizontal mirror of segment 2, built in the
                  // rightmost third of `seg_width` (from 2/3 to 3/3). Its slanted top edge runs
                  // from the top-right corner down to where the top bar's short edge ends, so 1
                  // and 3 share one diagonal.
                  case 3: {
                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + seg_width * 2.0 / 3.0,
                                                           offset_Top + seg_height / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0 + seg_width / 3.0,
                                                        offset_Top), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0 + seg_width / 3.0,
                                                        offset_Top + seg_height * 2.0 / 6.0), true));
                        // Tip at five sixths of the width and mid-height. Segments 5 and 7 also
                        // touch this point, matching how 2, 4 and 7 meet on the left.
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0 + seg_width / 2.0 / 3.0,
                                                        offset_Top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0,
                                                        offset_Top + seg_height * 2.5 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  // Lower-left vertical (4): the vertical mirror of segment 2. It begins at the
                  // shared left mid-point (one sixth across, half down), widens to one third of
                  // `seg_width` from 3.5/6 to 5/6, and ends at the bottom-left corner of the box.
                  case 4: {
                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + seg_width * 1.0 / 2.0 / 3.0,
                                                           offset_Top + seg_height * 3.0 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.0 / 3.0,
                                                        offset_Top + seg_height * 3.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.0 / 3.0,
                                                        offset_Top + seg_height * 5.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left,
                                                        offset_Top + seg_height), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left,
                                                        offset_Top + seg_height * 4.0 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  // Lower-right vertical (5): the mirror of segment 4 in the right third. For a
                  // 100×60 cell its tip is at (`offset_Left` + 66.7, 30) and its outer edge runs
                  // from y = 40 to y = 60 along the right edge.
                  case 5: {
                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + seg_width * 2.0 / 3.0 + seg_width * 1.0 / 2.0 / 3.0,
                                                           offset_Top + seg_height * 3.0 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0 + seg_width / 3.0,
                                                        offset_Top + seg_height * 4.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0 + seg_width / 3.0,
                                                        offset_Top + seg_height), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0,
                                                        offset_Top + seg_height * 5.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0,
                                                        offset_Top + seg_height * 3.5 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  // Bottom bar (6): the vertical mirror of the top bar. Its short edge is at 5/6
                  // of the height and its long edge lies on the bottom of the box, both trimmed by
                  // `seg_span`, so it fits between the slanted lower ends of segments 4 and 5.
                  case 6: {
                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + seg_span + seg_width / 3.0,
                                                           offset_Top + seg_height * 5.0 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left - seg_span + seg_width * 2.0 / 3.0,
                                                        offset_Top + seg_height * 5.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left - seg_span + seg_width * 2.0 / 3.0 + seg_width / 3.0,
                                                        offset_Top + seg_height), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_span,
                                                        offset_Top + seg_height), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  // Middle bar (7): a flat hexagon between 2.5/6 and 3.5/6 of the height with
                  // pointed ends at mid-height. For a 60-high cell it is 10 units thick, from y =
                  // 25 to y = 35. The points at one sixth and five sixths of the width are trimmed
                  // by `seg_span` so they sit just inside the tips of segments 2–5.
                  case 7: {
                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left - seg_span + seg_width * 2.0 / 3.0 + seg_width / 2.0 / 3.0,
                                                           offset_Top + seg_height * 3.0 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left - seg_span + seg_width * 2.0 / 3.0,
                                                        offset_Top + seg_height * 2.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_span + seg_width / 3.0,
                                                        offset_Top + seg_height * 2.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_span + seg_width / 2.0 / 3.0,
                                                        offset_Top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_span + seg_width / 3.0,
                                                        offset_Top + seg_height * 3.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left - seg_span + seg_width * 2.0 / 3.0,
                                                        offset_Top + seg_height * 3.5 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  // Rising diagonal (8), a `/` through the centre. It is one polygon made of an
                  // upper arm from the centre line toward the top-right corner and a lower arm
                  // from the centre toward the bottom-left corner. The two arms are joined through
                  // the centre at (half width, half height), the point segment 9 also passes
                  // through.
                  case 8: {
                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                           offset_Top + seg_height * 2.0 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.0 / 3.0 + seg_width * 1.5 / 3.0,
                                                        offset_Top), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0 + seg_width * 1.0 / 3.0,
                                                        offset_Top + seg_height * 1.0/6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0,
                                                        offset_Top + seg_height * 3.0 / 6.0), true));
                        // The path walks back to the centre column at mid-height before dropping
                        // toward the bottom-left. It returns to the same centre point before
                        // closing, so the outline crosses itself at the centre.
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top + seg_height * 4.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 0.5 / 3.0,
                                                        offset_Top + seg_height), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left,
                                                        offset_Top + seg_height * 5.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width*1.0/3.0,
                                                        offset_Top + seg_height*3.0/6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  // Falling diagonal (9), a `\` through the centre. It is the mirror of segment 8,
                  // with the upper arm reaching the top-left corner and the lower arm reaching the
                  // bottom-right corner. `X` and `*` light both 8 and 9, and their centres
                  // overlap.
                  case 9: {
                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + seg_width * 1.0 / 3.0,
                                                           offset_Top + seg_height * 3.0 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left,
                                                        offset_Top + seg_height * 1.0/6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 0.5 / 3.0,
                                                        offset_Top ), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top + seg_height *2.0/6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0,
                                                        offset_Top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 3.0 / 3.0,
                                                        offset_Top + seg_height * 5.0/6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.5 / 3.0,
                                                        offset_Top + seg_height * 6.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top + seg_height * 4.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  case 10: {
                        // Full-height vertical bar (10) used by `+`. Its left and right edges sit
                        // at 2.5/6 and 3.5/6 of `seg_width`, centred on half the width. For
                        // `seg_width` 80 they lie at 33.3 and 46.7, a bar 13.3 units wide.
                        double offset_Left1 = offset_Left + seg_width * 3.5 * 0.5 / 3.0;
                        double offset_Left2 = offset_Left + seg_width * 2.5 * 0.5 / 3.0;
                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left1,
                                                           offset_Top + seg_height * 2.0 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left1,
                                                        offset_Top), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left2,
                                                        offset_Top), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left2,
                                                        offset_Top + seg_height * 2.0 / 6.0), true));
                        // Both long sides pinch inward to the exact centre point between 2/6 and
                        // 4/6 of the height. The bar is therefore two pieces meeting at a single
                        // vertex, which leaves room for segment 11 to cross it.
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left2,
                                                        offset_Top + seg_height * 4.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left2,
                                                        offset_Top + seg_height * 6.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left1,
                                                        offset_Top + seg_height * 6.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left1,
                                                        offset_Top + seg_height * 4.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  case 11: {
                        // Full-width horizontal bar (11), used by `-` and `+`. It spans the whole
                        // `seg_width`, from `offset_Left` to `offset_Left` + `seg_width`, and is
                        // 1/6 of the height thick, centred on mid-height. Unlike bar 7 it has
                        // square outer ends and is pinched at the centre.
                        double offset_Top1 = offset_Top + seg_height * 2.5 / 6.0;
                        double offset_Top2 = offset_Top + seg_height * 3.5 / 6.0;

                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + seg_width * 1.0 / 3.0,
                                                           offset_Top1);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left,
                                                        offset_Top1), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left,
                                                        offset_Top2), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.0 / 3.0,
                                                        offset_Top2), true));
                        // The top and bottom edges dip to the centre point (half width, half
                        // height). This mirrors the pinch in segment 10, so for `+` the two bars
                        // touch at one point where they cross.
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0,
                                                        offset_Top2), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 3.0 / 3.0,
                                                        offset_Top2), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 3.0 / 3.0,
                                                        offset_Top1), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0,
                                                        offset_Top1), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  case 12: {
                        // Raised copy of bar 11 (12), the upper stroke of `=`. `sdoff_top` is
                        // 0.75/6 = 1/8 of the height. For a 60-high cell it is 7.5, so the bar
                        // moves from y 25–35 up to 17.5–27.5.
                        double sdoff_top = seg_height * (3.0 / 4.0) / 6.0;
                        double offset_Top1 = offset_Top - sdoff_top + seg_height * 2.5 / 6.0;
                        double offset_Top2 = offset_Top - sdoff_top + seg_height * 3.5 / 6.0;

                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + seg_width * 1.0 / 3.0,
                                                           offset_Top1);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left,
                                                        offset_Top1), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left,
                                                        offset_Top2), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.0 / 3.0,
                                                        offset_Top2), true));
                        // The pinch point moves up by the same `sdoff_top`, so the shape is an
                        // exact translation of segment 11 rather than a reshaped bar.
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top - sdoff_top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0,
                                                        offset_Top2), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 3.0 / 3.0,
                                                        offset_Top2), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 3.0 / 3.0,
                                                        offset_Top1), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0,
                                                        offset_Top1), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top - sdoff_top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  case 13: {
                        // Lowered copy of bar 11 (13), the lower stroke of `=`, moved down by the
                        // same 1/8 of the height. For a 60-high cell it spans y 32.5–42.5, leaving
                        // a 5-unit gap below segment 12's bottom edge at 27.5.
                        double sdoff_top = seg_height * (3.0 / 4.0) / 6.0;
                        double offset_Top1 = offset_Top + sdoff_top + seg_height * 2.5 / 6.0;
                        double offset_Top2 = offset_Top + sdoff_top + seg_height * 3.5 / 6.0;

                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + seg_width * 1.0 / 3.0,
                                                           offset_Top1);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left,
                                                        offset_Top1), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left,
                                                        offset_Top2), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.0 / 3.0,
                                                        offset_Top2), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top + sdoff_top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0,
                                                        offset_Top2), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 3.0 / 3.0,
                                                        offset_Top2), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 3.0 / 3.0,
                                                        offset_Top1), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 2.0 / 3.0,
                                                        offset_Top1), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 / 3.0,
                                                        offset_Top + sdoff_top + seg_height * 3.0 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  // Top arc of the upper-left `%` ring (14): a small flat hexagon between 0.5/6
                  // and 1/6 of the height. Its horizontal extent is one sixth to one quarter of
                  // `seg_width`, with pointed ends at one eighth and about 0.29 of the width, all
                  // at the 0.75/6 height line.
                  case 14: {
                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + seg_width * 0.5 / 3.0,
                                                           offset_Top + seg_height * 0.5 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 * 0.5 / 3.0,
                                                        offset_Top + seg_height * 0.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.75 * 0.5 / 3.0,
                                                        offset_Top + seg_height * 0.75 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 * 0.5 / 3.0,
                                                        offset_Top + seg_height * 1.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 0.5 / 3.0,
                                                        offset_Top + seg_height * 1.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 0.75 * 0.5 / 3.0,
                                                        offset_Top + seg_height * 0.75 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  case 15: {
                        // Left arc of the upper-left ring (15): a small upright hexagon between
                        // 0.75/6 and 1.75/6 of the height. Both offsets multiply by zero, so this
                        // is the unshifted form that segments 16, 19 and 20 reuse with non-zero
                        // offsets.
                        double sdoff_width = (seg_width * 0.0) * 0.5 / 3.0;
                        double sdoff_height = (seg_height * 0.0) / 6.0;

                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + sdoff_width + seg_width * 0.5 * 0.5 / 3.0,
                                                           offset_Top + sdoff_height + seg_height * 1.0 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.5 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.5 / 6.0), true));
                        // The lowest vertex, at 1.75/6 of the height, shares its x (0.125 of
                        // `seg_width`) with the top vertex at 0.75/6. This gives the upright
                        // hexagon its pointed top and bottom.
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.75 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.75 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 1.0 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.75 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 0.75 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  case 16: {
                        // Right arc of the upper-left ring (16): segment 15 moved right by one
                        // sixth of `seg_width`, which is 13.3 units for `seg_width` 80. That
                        // offset puts its left edge on the right point of the top arc, segment 14.
                        double sdoff_width = (seg_width * 1.0) * 0.5 / 3.0;
                        double sdoff_height = (seg_height * 0.0) / 6.0;

                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + sdoff_width + seg_width * 0.5 * 0.5 / 3.0,
                                                           offset_Top + sdoff_height + seg_height * 1.0 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.5 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.75 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.75 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 1.0 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.75 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 0.75 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  // Bottom arc of the upper-left ring (17): segment 14 moved down by one sixth of
                  // the height. Segments 14–17 then enclose a small square-ish opening roughly
                  // between 1/6 and 1.5/6 of the height.
                  case 17: {
                        double sdoff_height = (seg_height * 1.0) / 6.0;

                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + seg_width * 0.5 / 3.0,
                                                           offset_Top + sdoff_height  + seg_height * 0.5 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 0.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.75 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 0.75 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 1.5 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + seg_width * 0.75 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 0.75 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  case 18: {
                        // Top arc of the lower-right ring (18): segment 14 moved right by 0.75 of
                        // `seg_width` and down by 3.5/6 of the height. For an 80×60 box that is 60
                        // across and 35 down.
                        double sdoff_width = (seg_width * 4.5) * 0.5 / 3.0;
                        double sdoff_height = (seg_height * 3.5) / 6.0;

                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left +sdoff_width+ seg_width * 0.5 / 3.0,
                                                           offset_Top+sdoff_height+  seg_height * 0.5 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left +sdoff_width+ seg_width * 1.5 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height+seg_height * 0.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left +sdoff_width+ seg_width * 1.75 * 0.5 / 3.0,
                                                        offset_Top +sdoff_height+ seg_height * 0.75 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left +sdoff_width+ seg_width * 1.5 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height+seg_height * 1.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left +sdoff_width+ seg_width * 0.5 / 3.0,
                                                        offset_Top + sdoff_height+seg_height * 1.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left +sdoff_width+ seg_width * 0.75 * 0.5 / 3.0,
                                                        offset_Top +sdoff_height+ seg_height * 0.75 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  case 19: {
                        // Left arc of the lower-right ring (19): segment 15 moved by the same
                        // offsets as segment 18, so the lower ring is the upper ring translated as
                        // a whole.
                        double sdoff_width = (seg_width * 4.5) * 0.5 / 3.0;
                        double sdoff_height = (seg_height * 3.5) / 6.0;

                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + sdoff_width + seg_width * 0.5 * 0.5 / 3.0,
                                                           offset_Top + sdoff_height + seg_height * 1.0 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.5 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.75 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.75 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 1.0 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.75 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 0.75 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  case 20: {
                        // Right arc of the lower-right ring (20). The horizontal offset is 5.5/6
                        // of `seg_width`, one sixth more than segment 19, the same step as between
                        // 15 and 16. In a 100-wide cell its right edge lands at `rec.Left` + 8 +
                        // 86.7 = 94.7, past `seg_width` but still inside `rec`.
                        double sdoff_width = (seg_width * 5.5) * 0.5 / 3.0;
                        double sdoff_height = (seg_height * 3.5) / 6.0;

                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + sdoff_width + seg_width * 0.5 * 0.5 / 3.0,
                                                           offset_Top + sdoff_height + seg_height * 1.0 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.5 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.75 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.75 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 1.0 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.75 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 0.75 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
                  case 21: {
                        // Bottom arc of the lower-right ring (21): segment 18 moved down a further
                        // sixth (4.5/6 in total). Its lowest point is at 5.5/6 of the height, 55
                        // in a 60-high cell, just above the bottom of the box.
                        double sdoff_width = (seg_width * 4.5) * 0.5 / 3.0;
                        double sdoff_height = (seg_height * 4.5) / 6.0;

                        path_figure = new PathFigure();
                        path_figure.StartPoint = new Point(offset_Left + sdoff_width + seg_width * 0.5 / 3.0,
                                                           offset_Top + sdoff_height + seg_height * 0.5 / 6.0);
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 1.5 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 0.5 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 1.75 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 0.75 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 1.5 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 1.0 / 6.0), true));
                        path_figure.Segments.Add(
                              new LineSegment(new Point(offset_Left + sdoff_width + seg_width * 0.75 * 0.5 / 3.0,
                                                        offset_Top + sdoff_height + seg_height * 0.75 / 6.0), true));
                        path_figure.Segments.Add(new LineSegment(path_figure.StartPoint, true));
                        path_figure.IsClosed = true;
                        break;
                  }
            }

            // Each valid index builds exactly one closed figure, wrapped in a new `PathGeometry`
            // on every call. No geometry is cached, so each draw recomputes every polygon from the
            // current `rec`.
            if (path_figure != null) {
                  PathGeometry path_geo = new PathGeometry();
                  path_geo.Figures.Add(path_figure);
                  // A null pen means only the fill is painted with no outline, so a segment's
                  // visible size matches its computed vertices exactly.
                  dc.DrawGeometry(brush, null, path_geo);
            }
      }

      // 指定的字符是否为分隔符。
      protected override bool IsSeparatorChar(char ch) {
            // Returns true only for `.` and `:`, the two characters that `DrawCharacter` renders
            // as dots with no segment background.
            return ('.' == ch) || (':' == ch);
      }
      // 绘制特征字符。
      protected override void DrawCharacter(DrawingContext dc, Rect rec, char ch) {
            // `.` draws a single lit dot with no unlit segments behind it. The cell shows only the
            // dot, unlike other characters where the dim seven segments remain visible.
            if ('.' == ch) {
                  // The dot diameter is 60% of the cell width, and the left inset of 20% centres
                  // it horizontally. For a 20-wide cell this gives a 12-unit circle from x = 4 to
                  // x = 16, sitting on the bottom edge because its top is `rec.Bottom` minus the
                  // diameter.
                  double di_width = rec.Width * 0.60;
                  double offset_Left = rec.Left + rec.Width * 0.20;
                  // The opacity layer must be popped exactly once. Keeping `Pop` in `finally`
                  // keeps the `Push`/`Pop` count balanced even if a draw call throws, so later
                  // drawing in the same context is not dimmed by a leftover layer.
                  dc.PushOpacity(this.GetAnimatedOpacity());
                  try {
                        Geometry geo = new EllipseGeometry(
                              new Rect(offset_Left, rec.Bottom - di_width, di_width, di_width));
                        dc.DrawGeometry(this.GetLitBrush(), null, geo);
                  } finally {
                        dc.Pop();
                  }
            } else if (':' == ch) {
                  // `:` uses the same 60%-of-width diameter and horizontal centring as `.`. Both
                  // dots are drawn inside one opacity layer, so they fade together.
                  double di_width = rec.Width * 0.60;
                  double offset_Left = rec.Left + rec.Width * 0.20;
                  dc.PushOpacity(this.GetAnimatedOpacity());
                  try {
                        // The first dot is centred at one quarter of the cell height: its top is a
                        // quarter down minus half the diameter. For a 20×60 cell that is 15 − 6 =
                        // 9, so the dot spans y 9–21.
                        Geometry geo = new EllipseGeometry(
                              new Rect(offset_Left, rec.Top + rec.Height / 4.0 - di_width / 2.0, di_width, di_width));
                        dc.DrawGeometry(this.GetLitBrush(), null, geo);
                        // The second dot is centred at three quarters of the height. For the same
                        // 20×60 cell it spans y 39–51, symmetric with the first about mid-height.
                        geo = new EllipseGeometry(
                              new Rect(offset_Left, rec.Top + rec.Height * 0.75 - di_width / 2.0, di_width, di_width));
                        dc.DrawGeometry(this.GetLitBrush(), null, geo);
                  } finally {
                        dc.Pop();
                  }
            } else {

                  // Every branch of the following switch, including `default`, assigns a new
                  // array, so this empty initial value is always replaced before use.
                  int[] on_segments = new int[0];

                  // Upper- and lower-case letters share one entry, so case is not shown. Several
                  // letters reuse digit patterns exactly: `I`/`1`, `Z`/`2`, `S`/`5`, `T`/`7` and
                  // `O`/`0` each light the same segments. The order inside each array only sets
                  // drawing order; it does not change which segments appear.
                  switch (ch) {

                        // -------------字母部分--------------
                        case ' ':
                              // A space lights nothing. The cell still shows the seven unlit
                              // segments from the first pass below, so it looks like a blank
                              // digit, not an empty gap.
                              on_segments = new int[] { };
                              break;

                        case 'A':
                        case 'a':
                              // `A` lights everything except the bottom bar (6): top, both upper
                              // and both lower verticals, and the middle bar.
                              on_segments = new int[] { 1, 2, 3, 4, 5, 7 };
                              break;

                        case 'B':
                        case 'b':
                              // `b` lights the left verticals 2 and 4, the lower-right 5, the
                              // bottom 6 and the middle 7. This is the familiar lower-case `b`
                              // shape of seven-segment displays.
                              on_segments = new int[] { 2, 4, 6, 5, 7 };
                              break;

                        case 'C':
                        case 'c':
                              on_segments = new int[] { 1, 2, 4, 6 };
                              break;

                        case 'D':
                        case 'd':
                              // `d` is the horizontal mirror of `b`: right verticals 3 and 5,
                              // lower-left 4, bottom 6 and middle 7.
                              on_segments = new int[] { 3, 5, 6, 4, 7 };
                              break;

                        case 'E':
                        case 'e':
                              on_segments = new int[] { 1, 2, 4, 6, 7 };
                              break;

                        case 'F':
                        case 'f':
                              on_segments = new int[] { 1, 2, 4, 7 };
                              break;

                        case 'G':
                        case 'g':
                              on_segments = new int[] { 1, 2, 4, 6, 5 };
                              break;

                        case 'H':
                        case 'h':
                              // `H` lights all four verticals plus the middle bar, leaving the top
                              // and bottom bars dark.
                              on_segments = new int[] { 2, 4, 3, 5, 7 };
                              break;

                        case 'I':
                        case 'i':
                              on_segments = new int[] { 3, 5 };
                              break;

                        case 'J':
                        case 'j':
                              on_segments = new int[] { 3, 5, 6, 4 };
                              break;

                        case 'K':
                        case 'k':
                              // `K` uses only basic segments: left verticals 2 and 4, middle 7 and
                              // bottom 6. The diagonals 8 and 9 are not used here.
                              on_segments = new int[] { 2, 4, 7, 6 };
                              break;

                        case 'L':
                        case 'l':
                              on_segments = new int[] { 2, 4, 6 };
                              break;

                        case 'M':
                        case 'm':
                              // `M` lights the top bar and all four verticals, the same set as
                              // `0`/`O` minus the bottom bar.
                              on_segments = new int[] { 1, 2, 4, 3, 5 };
                              break;

                        case 'N':
                        case 'n':
                              // `n` lights the lower-left and lower-right verticals joined by the
                              // middle bar, as in the lower-case seven-segment form.
                              on_segments = new int[] { 4, 7, 5 };
                              break;

                        case 'O':
                        case 'o':
                              on_segments = new int[] { 1, 2, 4, 6, 3, 5 };
                              break;

                        case 'P':
                        case 'p':
                              on_segments = new int[] { 1, 2, 4, 7, 3 };
                              break;

                        case 'Q':
                        case 'q':
                              // `Q` lights top, upper verticals, middle and lower-right (1, 2, 3,
                              // 5, 7). This is the same set as `9` minus the bottom bar.
                              on_segments = new int[] { 1, 2, 7, 3, 5 };
                              break;

                        case 'R':
                        case 'r':
                              // `r` is the smallest letter pattern: just the middle bar and the
                              // lower-left vertical.
                              on_segments = new int[] { 7, 4 };
                              break;

                        case 'S':
                        case 's':
                              on_segments = new int[] { 1, 2, 7, 5, 6 };
                              break;

                        case 'T':
                        case 't':
                              on_segments = new int[] { 1, 3, 5 };
                              break;

                        case 'U':
                        case 'u':
                              on_segments = new int[] { 4, 6, 5, 2, 3 };
                              break;

                        case 'V':
                        case 'v':
                              // `V` lights the lower verticals and the bottom bar, forming a short
                              // `u` in the lower half of the cell.
                              on_segments = new int[] { 4, 6, 5 };
                              break;

                        case 'W':
                        case 'w':
                              on_segments = new int[] { 4, 6, 5 };
                              break;

                        case 'X':
                        case 'x':
                              // `X` is the only letter that uses the extra segments: it lights
                              // both diagonals, 8 and 9. Because the unlit background pass covers
                              // only 1–7, the dim seven-segment frame still shows behind the `X`.
                              on_segments = new int[] { 8, 9 };
                              break;

                        case 'Y':
                        case 'y':
                              // `y` lights upper-left, upper-right, middle, lower-right and
                              // bottom, the same set as `4` plus the bottom bar.
                              on_segments = new int[] { 2, 7, 3, 5, 6 };
                              break;

                        case 'Z':
                        case 'z':
                              on_segments = new int[] { 1, 3, 7, 4, 6 };
                              break;

                        // ----------数字部分-------------

                        case '1':
                              // The digit patterns follow the standard seven-segment layout. The
                              // upper and lower bars on one side are numbered 2/4 (left) and 3/5
                              // (right). For example, `1` lights only the right side, 3 and 5.
                              on_segments = new int[] { 3, 5 };
                              break;

                        case '2':
                              on_segments = new int[] { 1, 3, 7, 4, 6 };
                              break;

                        case '3':
                              on_segments = new int[] { 1, 3, 7, 5, 6 };
                              break;

                        case '4':
                              on_segments = new int[] { 2, 7, 3, 5 };
                              break;

                        case '5':
                              on_segments = new int[] { 1, 2, 7, 5, 6 };
                              break;

                        case '6':
                              on_segments = new int[] { 1, 2, 7, 4, 5, 6 };
                              break;

                        case '7':
                              on_segments = new int[] { 1, 3, 5 };
                              break;

                        case '8':
                              // `8` is the only pattern that lights all seven basic segments. It
                              // therefore draws lit copies over every unlit background segment.
                              on_segments = new int[] { 1, 2, 3, 4, 5, 6, 7 };
                              break;

                        case '9':
                              on_segments = new int[] { 1, 2, 3, 7, 5, 6 };
                              break;

                        case '0':
                              on_segments = new int[] { 1, 2, 4, 6, 3, 5 };
                              break;

                        // --------其它文本部分------------
                        case '/':
                              // The slash characters use one diagonal each: `/` lights segment 8
                              // (lower-left to upper-right) and `\` lights segment 9.
                              on_segments = new int[] { 8 };
                              break;

                        case '\\':
                              on_segments = new int[] { 9 };
                              break;

                        case '*':
                              // `*` lights the same pair of diagonals as `X`, so the two
                              // characters look identical.
                              on_segments = new int[] { 8, 9 };
                              break;

                        case '+':
                              // `+` combines the full-height bar 10 with the full-width bar 11.
                              // Both pinch to the centre point, so they cross at a single vertex.
                              on_segments = new int[] { 10, 11 };
                              break;

                        case '-':
                              // `-` uses the full-width bar 11, not the middle segment 7. Bar 11
                              // spans the whole `seg_width` and sits at the same height as 7,
                              // between 2.5/6 and 3.5/6.
                              on_segments = new int[] { 11 };
                              break;

                        case '=':
                              // `=` lights the raised and lowered copies of bar 11, which sit 1/8
                              // of the height above and below the middle.
                              on_segments = new int[] { 12, 13 };
                              break;

                        case '%':
                              // `%` is built from the rising diagonal 8, the upper-left ring
                              // (14–17) and the lower-right ring (18–21). Nine indices light no
                              // basic segments at all, so only the unlit background of the seven
                              // basic segments shows behind it.
                              on_segments = new int[] { 8, 14, 15, 16, 17, 18, 19, 20, 21 };
                              break;

                        default:
                              // 未知字符。显示中间横线。
                              on_segments = new int[] { 7 };
                              break;
                  }

                  //  画出所有的灯段。
                  for (int seg_index = 1; seg_index <= 7; seg_index++) {
                        // First pass: all seven basic segments are painted in the unlit brush at
                        // full opacity, before the opacity layer is pushed. Indices 8–21 have no
                        // unlit version, so diagonals, bars and rings appear only when lit.
                        SevenSegmentGlyph.DrawTowerShapeSegment(dc, rec, this.GetUnlitBrush(), seg_index);
                  }
                  // The lit pass runs inside an opacity layer from the base class. This order lets
                  // the animated opacity fade only the lit segments while the unlit background
                  // stays steady underneath.
                  dc.PushOpacity(this.GetAnimatedOpacity());
                  try {
                        //  画出打开的灯段。
                        foreach (int seg_idx in on_segments) {
                              // Lit segments are drawn after, and so on top of, the unlit ones at
                              // the same coordinates, covering them exactly. With an empty array,
                              // as for a space, this loop draws nothing and the cell keeps only
                              // its unlit background.
                              SevenSegmentGlyph.DrawTowerShapeSegment(dc, rec, this.GetLitBrush(), seg_idx);
                        }

                  } finally {
                        // Closes the opacity layer pushed before the loop. It sits in `finally`
                        // for the same `Push`/`Pop` balance reason as the separator branches.
                        dc.Pop();
                  }

            }
      }

}
