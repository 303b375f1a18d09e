/*
 * Paints a pointer as a filled bar along a linear scale and then hands off to the base pointer's
 * rendering. OnRender works in two phases that share three locals. The first phase builds barRect
 * from the pixel length ValueExtent, the scale bar size, the orientation, IsReversed, BarOrigin
 * and ScalePlacement. It also decides hasReversedDirection, which says whether the bar is anchored
 * at the right (horizontal) or top (vertical) end of the scale bar. The second phase turns barRect
 * into geometry chosen by BarType: a plain or rounded rectangle, a bulb shape, or a run of
 * segments. Both bulb and segment shapes read spotLength and hasReversedDirection to know which
 * end is the origin.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ValmeMex.Windows.Controls.Gauge.Primitives;

namespace ValmeMex.Windows.Controls.Gauge
{
    /// <summary>
    /// Represents a pointer bar in a linear gauge.
    /// </summary>
    public class LinearPointerBar : LinearPointerBase
    {
        /// <summary>
        /// Identifies the <see cref="BarOrigin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BarOriginProperty;

        /// <summary>
        /// Identifies the <see cref="BarType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BarTypeProperty = DependencyProperty.Register("BarType", typeof(PointerBarType), typeof(LinearPointerBar), new FrameworkPropertyMetadata(PointerBarType.Rectangle, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Dependency-property metadata for this type is registered once here, before any instance
        /// reads these properties.
        /// </summary>
        static LinearPointerBar()
        {
            // AddOwner returns the same DependencyProperty object as
            // CircularPointerBar.BarOriginProperty. The value is therefore shared with that class,
            // but a LinearPointerBar gets its own default of Minimum, and changes to it trigger a
            // re-render.
            BarOriginProperty = CircularPointerBar.BarOriginProperty.AddOwner(typeof(LinearPointerBar), new FrameworkPropertyMetadata(PointerBarOrigin.Minimum, FrameworkPropertyMetadataOptions.AffectsRender));

            // PointerAscent becomes the bar's thickness across the scale axis: its height when
            // horizontal, its width when vertical. Here it defaults to 10 pixels.
            PointerBase.PointerAscentProperty.OverrideMetadata(typeof(LinearPointerBar), new FrameworkPropertyMetadata(Unit.Pixel(10), FrameworkPropertyMetadataOptions.AffectsRender));
            // PointerExtent becomes spotLength in OnRender. It is the bulb radius for the bulb
            // types and the length of each piece for the segmented types, and here it defaults to
            // 10 pixels.
            PointerBase.PointerExtentProperty.OverrideMetadata(typeof(LinearPointerBar), new FrameworkPropertyMetadata(Unit.Pixel(10), FrameworkPropertyMetadataOptions.AffectsRender));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinearPointerBar"/> class.
        /// </summary>
        public LinearPointerBar()
        {

        }

        #region PointerBar Properties

        /// <summary>
        /// Gets or sets a <see cref="ValmeMex.Windows.Controls.Gauge.PointerBarType"/> that specifies the type of the pointer bar. See Remarks.
        /// </summary>
        /// <value>
        /// A <see cref="ValmeMex.Windows.Controls.Gauge.PointerBarType"/> that specifies the type of the pointer bar.
        /// </value>
        /// <remarks>
        /// <note type="inheritinfo">
        /// <para>
        /// The pointer bar can be depicted differently by setting the <see cref="LinearPointerBar.BarType"/> property which determines the appearence of the pointer bar.
        /// </para>
        /// <para>The following table outlines the types of available pointer bars.</para>
        /// <list type="table">
        /// <listheader>
        /// <term><see cref="ValmeMex.Windows.Controls.Gauge.PointerBarType"/></term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="PointerBarType.Rectangle"/></term>
        /// <description>Displays the area between the origin and the pointer as a solid rectangle.</description>
        /// </item>
        /// <item>
        /// <term><see cref="PointerBarType.RoundedRectangle"/></term>
        /// <description>Displays the area between the origin and the pointer as a solid rounded rectangle.</description>
        /// </item>
        /// <item>
        /// <term><see cref="PointerBarType.CircleBulbRectangle"/></term>
        /// <description>Displays the area between the origin and the pointer as a solid rectangle with circler bulb attached either at the top or at the bottom depending on the <see cref="BarOrigin"/>.</description>
        /// </item>
        /// <item>
        /// <term><see cref="PointerBarType.CircleBulbRoundedRectangle"/></term>
        /// <description>Displays the area between the origin and the pointer as a solid rounded rectangle with circler bulb attached either at the top or at the bottom depending on the <see cref="BarOrigin"/>.</description>
        /// </item>
        /// <item>
        /// <term><see cref="PointerBarType.SegmentedRectangle"/></term>
        /// <description>Displays the pointer bar as a segmented rectangle.</description>
        /// </item>
        /// <item>
        /// <term><see cref="PointerBarType.SegmentedRoundedRectangle"/></term>
        /// <description>Displays the pointer bar as a segmented rounded rectangle.</description>
        /// </item>
        /// </list>
        /// </note>
        /// </remarks>
        public PointerBarType BarType
        {
            // BarType only selects the geometry branch in OnRender. Because it is registered with
            // AffectsRender, setting it repaints the bar.
            get { return (PointerBarType)GetValue(BarTypeProperty); }
            set { SetValue(BarTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="ValmeMex.Windows.Controls.Gauge.PointerBarOrigin"/> that specifies origin of the pointer bar. See Remarks.
        /// </summary>
        /// <value>
        /// A <see cref="ValmeMex.Windows.Controls.Gauge.PointerBarOrigin"/> that specifies the pointer bar origin.
        /// </value>
        /// <remarks>
        /// <note type="inheritinfo">
        /// <para>
        /// By default, the area of the pointer bar is comprised between the minimum and the current value of the pointer. This can be tuned by setting the <see cref="BarOrigin"/> property value to be anyone between <see cref="PointerBarOrigin.Minimum"/>, <see cref="PointerBarOrigin.Zero"/>, and <see cref="PointerBarOrigin.Maximum"/>.
        /// </para>
        /// <para>
        /// The following table outlines the translation between the <see cref="BarOrigin">origin</see> and the resulting area of the pointer:
        /// </para>
        /// <list type="table">
        /// <listheader>
        /// <term>Origin</term>
        /// <description>Resulting area of the pointer</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="PointerBarOrigin.Minimum"/></term>
        /// <description>Between the <see cref="LinearPointerBase.Minimum"/> and the current <see cref="LinearPointerBase.Value"/> of the pointer.</description>
        /// </item>
        /// <item>
        /// <term><see cref="PointerBarOrigin.Zero"/></term>
        /// <description>If the value of the pointer is positive, the area is comprised between 0 and the current <see cref="LinearPointerBase.Value"/>;<br />Otherwise, the pointer's area is comprised between the current <see cref="LinearPointerBase.Value"/> and 0.</description>
        /// </item>
        /// <item>
        /// <term><see cref="PointerBarOrigin.Maximum"/></term>
        /// <description>Between the current value and the <see cref="LinearPointerBase.Maximum"/> of the pointer.</description>
        /// </item>
        /// </list>
        /// </note>
        /// </remarks>
        public PointerBarOrigin BarOrigin
        {
            // Reads through CircularPointerBar.BarOriginProperty, which is the same identifier
            // stored in BarOriginProperty. WPF resolves the default from this object's type, so an
            // unset value reads as Minimum.
            get { return (PointerBarOrigin)GetValue(CircularPointerBar.BarOriginProperty); }
            set { SetValue(CircularPointerBar.BarOriginProperty, value); }
        }

        #endregion

        /// <summary>
        /// When overridden in a derived class, participates in the determination of <see cref="RenderSize"/> for the visual while rendering is directed to the supplied <paramref name="drawingContext"/>.
        /// </summary>
        /// <param name="drawingContext">The drawing context to draw within.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // barPointerExtent starts as the pixel length from ValueExtent. Every branch below
            // treats it as the bar's length along the axis and may rewrite it before it becomes
            // the rectangle's width or height.
            double barPointerExtent = ValueExtent;
            // Positions are measured from the control's centre, because the scale bar is centred:
            // its ends lie at centre plus or minus half of ScaleBarExtent.
            Point center = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
            Rect barRect = new Rect();
            // hasReversedDirection stays false when the bar grows from the left (horizontal) or
            // bottom (vertical) end of the scale bar. It becomes true when the bar must grow from
            // the opposite end. The bulb and segment drawing below reuse it to put the origin on
            // the correct side.
            bool hasReversedDirection = false;

            // For the Minimum and Maximum origins, the anchor flips when the origin end is on the
            // far side. That happens for a reversed scale with origin Minimum, or a normal scale
            // with origin Maximum. The Zero origin is decided separately inside each orientation
            // branch.
            if ((this.IsReversed && PointerBarOrigin.Minimum == BarOrigin) || (!this.IsReversed &&
                PointerBarOrigin.Maximum == BarOrigin))
            {
                hasReversedDirection = true;
            }
            // spotLength and scaleOffset are declared outside the orientation branches. spotLength
            // is still needed by the drawing switch after the layout phase ends.
            double spotLength = 0, scaleOffset = 0;
            if (this.Orientation == Orientation.Horizontal)
            {

                double scaleBarExtent = ScaleBarExtent;
                double scaleBarAscent = ScaleBarAscent;

                // In the horizontal layout, lengths along the axis are converted to pixels against
                // ActualWidth and thicknesses against ActualHeight. The vertical branch swaps the
                // two.
                spotLength = PointerExtent.GetPixels(ActualWidth);

                double pointerAscent = PointerAscent.GetPixels(ActualHeight);

                // By default the bar starts at the left end of the scale bar and spans
                // barPointerExtent pixels. For example, centre 150 with a scale bar of 200 gives X
                // = 50.
                barRect.X = center.X - scaleBarExtent / 2;


                // The Zero origin has three situations. A range that is entirely negative or
                // entirely positive is handled by choosing an anchor end. A range that straddles
                // zero gets its start and length computed from the position of zero on the scale
                // bar.
                if (PointerBarOrigin.Zero == BarOrigin)
                {
                    // Entirely negative range on a normal scale: the end nearest zero is the
                    // maximum at the right, so the bar is anchored there.
                    if (Maximum <= 0 && Minimum < 0 && this.IsReversed == false)
                    {
                        hasReversedDirection = true;
                    }
                    else if (Maximum > 0 && Minimum >= 0 && this.IsReversed == true)
                    {
                        hasReversedDirection = true;
                    }
                    else if (Minimum < 0 && Maximum > 0)
                    {
                        // When Value is exactly zero, the bar has no length, whatever the
                        // direction, and starts at zero.
                        if (0 == Value)
                        {
                            // X is computed from barPointerExtent before it is cleared, so the
                            // zero-width bar sits at the ValueExtent position. Reversing these two
                            // steps would leave it at the scale's left end.
                            barRect.X = center.X - scaleBarExtent / 2 + barPointerExtent;
                            barPointerExtent = 0;
                        }
                        else if (Value < 0 && this.IsReversed == true)
                        {
                            // Negative value on a reversed scale. Zero lies
                            // Maximum/(Maximum-Minimum) of the way along the bar. The negated
                            // difference becomes the pixel length from zero to the value, and X
                            // starts at zero's pixel position.
                            barPointerExtent = -(scaleBarExtent * (Maximum / (Maximum - Minimum)) - barPointerExtent);
                            barRect.X = center.X + (scaleBarExtent / 2) * ((Maximum + Minimum) / (Maximum - Minimum));
                        }
                        else if (Value > 0 && this.IsReversed == true)
                        {
                            // Positive value on a reversed scale. With Minimum -50, Maximum 150,
                            // scale bar 200, centre 150 and ValueExtent 100, the length is
                            // 200*0.75-100 = 50. X is then 150+100*0.5-50 = 150, so the bar spans
                            // 150 to 200, and 200 is where zero sits.
                            barPointerExtent = scaleBarExtent * (Maximum / (Maximum - Minimum)) - barPointerExtent;
                            barRect.X = center.X + (scaleBarExtent / 2) * ((Maximum + Minimum) / (Maximum - Minimum)) - barPointerExtent;
                        }
                        else if (Value < 0 && this.IsReversed == false)
                        {
                            // Negative value on a normal scale. With Minimum -50, Maximum 150,
                            // scale bar 200, centre 150 and ValueExtent 25, the length is
                            // 200*0.25-25 = 25. X is 150-50-25 = 75, so the bar runs from 75 up to
                            // zero at 100.
                            barPointerExtent = scaleBarExtent * -Minimum / (Maximum - Minimum) - barPointerExtent;
                            barRect.X = center.X - (scaleBarExtent / 2) * ((Maximum + Minimum) / (Maximum - Minimum)) - barPointerExtent;
                        }
                        else if (Value > 0 && this.IsReversed == false)
                        {
                            // Positive value on a normal scale. Minimum is negative here, so the
                            // first term is minus zero's offset from the left end. With the same
                            // numbers and ValueExtent 100, the length is -50+100 = 50 and X is
                            // 150-50 = 100, so the bar starts exactly at zero.
                            barPointerExtent = scaleBarExtent * Minimum / (Maximum - Minimum) + barPointerExtent;
                            barRect.X = center.X - (scaleBarExtent / 2) * ((Maximum + Minimum) / (Maximum - Minimum));
                        }
                    }
                }

                // Anchoring at the right end keeps the far part of the scale: the length becomes
                // the rest of the scale bar and X is pushed back from the right edge. With scale
                // bar 200, centre 150 and length 60, the new length is 140 and X = 250-140 = 110.
                if (hasReversedDirection)
                {
                    barPointerExtent = scaleBarExtent - barPointerExtent;
                    barRect.X = center.X + scaleBarExtent / 2 - barPointerExtent;
                }

                // Any branch above can yield a negative length. Rect rejects a negative width, so
                // the length is floored at zero first.
                if (barPointerExtent < 0)
                    barPointerExtent = 0;

                barRect.Width = barPointerExtent;
                barRect.Height = pointerAscent;

                // scaleOffset shifts the bar across the axis away from its placement position.
                // ActualHeight is the reference for a horizontal bar.
                scaleOffset = ScaleOffset.GetPixels(ActualHeight);

                // Overlay centres the bar on the scale line, shifted up by the offset. Inside puts
                // it below the scale bar, and Outside puts it above, each pushed further out by
                // the offset.
                switch (this.ScalePlacement)
                {
                    case ScalePlacement.Overlay: barRect.Y = center.Y - pointerAscent / 2 - scaleOffset; break;
                    case ScalePlacement.Inside: barRect.Y = center.Y + scaleBarAscent / 2 + scaleOffset; break;
                    case ScalePlacement.Outside: barRect.Y = center.Y - scaleBarAscent / 2 - pointerAscent - scaleOffset; break;
                }
            }
            else
            {

                // The vertical layout mirrors the horizontal one, but Y grows downward. So the
                // default anchor is the bottom of the scale bar, and hasReversedDirection anchors
                // at the top.
                double scaleBarExtent = ScaleBarExtent;
                double scaleBarAscent = ScaleBarAscent;

                spotLength = PointerExtent.GetPixels(ActualHeight);

                double pointerAscent = PointerAscent.GetPixels(ActualWidth);

                // Default: the bar ends at the bottom of the scale bar and extends upward by
                // barPointerExtent. For example, centre 150, scale bar 200 and extent 60 give Y =
                // 190.
                barRect.Y = center.Y + scaleBarExtent / 2 - barPointerExtent;



                // Same Zero-origin decision as the horizontal case, with the sign of the centre
                // offset flipped to match the downward Y axis.
                if (PointerBarOrigin.Zero == BarOrigin)
                {
                    if (Maximum <= 0 && Minimum < 0 && this.IsReversed == false)
                    {
                        hasReversedDirection = true;
                    }
                    else if (Maximum > 0 && Minimum >= 0 && this.IsReversed == true)
                    {
                        hasReversedDirection = true;
                    }
                    else if (Minimum < 0 && Maximum > 0)
                    {
                        if (0 == Value)
                        {
                            // Only the length is cleared here. Y keeps the default computed above
                            // from the full ValueExtent, so the empty bar sits at the value's
                            // position.
                            barPointerExtent = 0;
                        }
                        else if (Value < 0 && this.IsReversed == true)
                        {
                            barPointerExtent = -(scaleBarExtent * (Maximum / (Maximum - Minimum)) - barPointerExtent);
                            // Negative value on a reversed vertical scale. The length is measured
                            // from zero to the value, and Y is the pixel row of zero less that
                            // length. The bar therefore extends upward from zero.
                            barRect.Y = center.Y - (scaleBarExtent / 2) * ((Maximum + Minimum) / (Maximum - Minimum)) - barPointerExtent;
                        }
                        else if (Value > 0 && this.IsReversed == true)
                        {
                            barPointerExtent = scaleBarExtent * (Maximum / (Maximum - Minimum)) - barPointerExtent;
                            // Positive value on a reversed vertical scale. Zero lies above the
                            // value, so the bar starts at zero's row and extends downward by the
                            // computed length.
                            barRect.Y = center.Y - (scaleBarExtent / 2) * ((Maximum + Minimum) / (Maximum - Minimum));
                        }
                        else if (Value < 0 && this.IsReversed == false)
                        {
                            // Negative value on a normal vertical scale. The bar starts at zero's
                            // row and extends downward toward the value.
                            barPointerExtent = scaleBarExtent * -Minimum / (Maximum - Minimum) - barPointerExtent;
                            barRect.Y = center.Y + (scaleBarExtent / 2) * ((Maximum + Minimum) / (Maximum - Minimum));
                        }
                        else if (Value > 0 && this.IsReversed == false)
                        {
                            // Positive value on a normal vertical scale. With Minimum -50, Maximum
                            // 150, scale bar 200, centre 150 and ValueExtent 100, the length is 50
                            // and Y = 150+50-50 = 150. The bar spans rows 150 to 200, where zero
                            // sits.
                            barPointerExtent = scaleBarExtent * Minimum / (Maximum - Minimum) + barPointerExtent;
                            barRect.Y = center.Y + (scaleBarExtent / 2) * ((Maximum + Minimum) / (Maximum - Minimum)) - barPointerExtent;
                        }
                    }
                }

                // The bar is pinned to the top of the scale bar and covers the remaining length.
                // For example, scale bar 200 and extent 60 give height 140 starting at the top.
                if (hasReversedDirection)
                {
                    barPointerExtent = scaleBarExtent - barPointerExtent;
                    barRect.Y = center.Y - scaleBarExtent / 2;
                }

                // Same floor as the horizontal branch, because the length is about to become the
                // rectangle's height.
                if (barPointerExtent < 0)
                    barPointerExtent = 0;

                barRect.Width = pointerAscent;
                barRect.Height = barPointerExtent;

                // The cross-axis offset for a vertical bar is measured against ActualWidth.
                scaleOffset = ScaleOffset.GetPixels(ActualWidth);

                // Vertically, Overlay centres on the scale line and shifts right by the offset.
                // Inside places the bar to the left of the scale bar and Outside to the right.
                switch (this.ScalePlacement)
                {
                    case ScalePlacement.Overlay: barRect.X = center.X - pointerAscent / 2 + scaleOffset; break;
                    case ScalePlacement.Inside: barRect.X = center.X - scaleBarAscent / 2 - pointerAscent - scaleOffset; break;
                    case ScalePlacement.Outside: barRect.X = center.X + scaleBarAscent / 2 + scaleOffset; break;

                }

            }
            #region Drawing

            // With a null pen, DrawGeometry fills without an outline. A border is drawn only when
            // a brush exists and the width is non-zero.
            Pen pen = null;

            if (null != BorderBrush && 0 != BorderWidth)
            {
                pen = new Pen();
                pen.Brush = BorderBrush;
                pen.DashStyle = BorderDashStyle;
                pen.Thickness = BorderWidth;
            }

            // Corner radius for the segmented types. It stays zero unless
            // SegmentedRoundedRectangle sets it before falling through.
            double rounding = 0;

            switch (BarType)
            {
                // Each shape is built as one Geometry so the optional shadow and the fill share
                // the same outline. The shadow is drawn first so the bar paints over it.
                case PointerBarType.Rectangle:
                    System.Windows.Media.Geometry rectGeometry = new RectangleGeometry(barRect);
                    if (HasDropShadow)
                        ShadowPainter.DrawShadow(drawingContext, rectGeometry, 2, 2);
                    drawingContext.DrawGeometry(Background, pen, rectGeometry);


                    break;
                case PointerBarType.RoundedRectangle:
                    System.Windows.Media.Geometry roundedRect = new RectangleGeometry(barRect, 3, 3);
                    if (HasDropShadow)
                        ShadowPainter.DrawShadow(drawingContext, roundedRect, 2, 2);
                    drawingContext.DrawGeometry(Background, pen, roundedRect);
                    break;
                case PointerBarType.CircleBulbRectangle:
                    // Union of the bar rectangle with a closed bulb figure. The bulb is the
                    // rectangle's origin edge closed by a large arc of radius spotLength, so the
                    // two overlap along that edge.
                    CombinedGeometry spotRect = new CombinedGeometry();
                    spotRect.GeometryCombineMode = GeometryCombineMode.Union;
                    spotRect.Geometry1 = new RectangleGeometry(barRect);
                    if (this.Orientation == Orientation.Horizontal)
                    {
                        PathFigure figure = new PathFigure();

                        // The bulb sits on the origin end: the left edge normally, the right edge
                        // when the bar is anchored at the right.
                        if (false == hasReversedDirection)
                        {
                            figure.StartPoint = barRect.TopLeft;
                            figure.Segments.Add(new LineSegment(barRect.BottomLeft, true));
                            figure.Segments.Add(new ArcSegment(barRect.TopLeft, new Size(spotLength, spotLength), 0, true, SweepDirection.Clockwise, true));
                        }
                        else
                        {
                            figure.StartPoint = barRect.BottomRight;
                            figure.Segments.Add(new LineSegment(barRect.TopRight, true));
                            figure.Segments.Add(new ArcSegment(barRect.BottomRight, new Size(spotLength, spotLength), 0, true, SweepDirection.Clockwise, true));
                        }

                        figure.IsClosed = true;
                        PathGeometry path = new PathGeometry();
                        path.Figures.Add(figure);
                        spotRect.Geometry2 = path;
                    }
                    else
                    {
                        PathFigure figure = new PathFigure();

                        // Vertically the origin end is the bottom edge normally, or the top edge
                        // when the bar is anchored at the top.
                        if (false == hasReversedDirection)
                        {
                            figure.StartPoint = barRect.BottomLeft;
                            figure.Segments.Add(new LineSegment(barRect.BottomRight, true));
                            figure.Segments.Add(new ArcSegment(barRect.BottomLeft, new Size(spotLength, spotLength), 0, true, SweepDirection.Clockwise, true));
                        }
                        else
                        {
                            figure.StartPoint = barRect.TopRight;
                            figure.Segments.Add(new LineSegment(barRect.TopLeft, true));
                            figure.Segments.Add(new ArcSegment(barRect.TopRight, new Size(spotLength, spotLength), 0, true, SweepDirection.Clockwise, true));
                        }

                        figure.IsClosed = true;
                        PathGeometry path = new PathGeometry();
                        path.Figures.Add(figure);
                        spotRect.Geometry2 = path;
                    }

                    if (HasDropShadow)
                        ShadowPainter.DrawShadow(drawingContext, spotRect, 2, 2);
                    drawingContext.DrawGeometry(Background, pen, spotRect);

                    break;
                case PointerBarType.CircleBulbRoundedRectangle:
                    // This type is built as a single path. It rounds the two corners at the value
                    // end and closes the origin end with the same large-arc bulb used above.
                    Geometry spotRoundRect = null;
                    double cornerSize = 3;
                    Size cornerArcSize = new Size(cornerSize, cornerSize);
                    if (this.Orientation == Orientation.Horizontal)
                    {
                        // The corner radius is capped at the bar's length so the corner arcs
                        // cannot overshoot a short bar. For example, a bar 2 pixels wide gets
                        // 2-pixel corners instead of 3.
                        if (barRect.Width < cornerSize)
                        {
                            cornerSize = barRect.Width;
                            cornerArcSize = new Size(cornerSize, cornerSize);
                        }
                        PathFigure figure = new PathFigure();

                        if (false == hasReversedDirection)
                        {
                            figure.StartPoint = barRect.TopLeft;
                            // A zero-length bar skips the corner segments entirely. Only the
                            // origin edge and the bulb arc remain, so the bulb is still drawn at
                            // zero.
                            if (0 != barRect.Width)
                            {
                                figure.Segments.Add(new LineSegment(new Point(barRect.Right - cornerSize, barRect.Top), true));
                                figure.Segments.Add(new ArcSegment(new Point(barRect.Right, barRect.Top + cornerSize), cornerArcSize, 0, false, SweepDirection.Clockwise, true));
                                figure.Segments.Add(new LineSegment(new Point(barRect.Right, barRect.Bottom - cornerSize), true));
                                figure.Segments.Add(new ArcSegment(new Point(barRect.Right - cornerSize, barRect.Bottom), cornerArcSize, 0, false, SweepDirection.Clockwise, true));
                            }
                            figure.Segments.Add(new LineSegment(barRect.BottomLeft, true));
                            figure.Segments.Add(new ArcSegment(barRect.TopLeft, new Size(spotLength, spotLength), 0, true, SweepDirection.Clockwise, true));
                        }
                        else
                        {
                            // Anchored at the right, the rounded corners move to the left (value)
                            // end. The path runs counter to the non-reversed one so the bulb lands
                            // on the right edge.
                            figure.StartPoint = barRect.BottomRight;
                            if (0 != barRect.Width)
                            {
                                figure.Segments.Add(new LineSegment(new Point(barRect.Left + cornerSize, barRect.Bottom), true));
                                figure.Segments.Add(new ArcSegment(new Point(barRect.Left, barRect.Bottom - cornerSize), cornerArcSize, 0, false, SweepDirection.Clockwise, true));
                                figure.Segments.Add(new LineSegment(new Point(barRect.Left, barRect.Top + cornerSize), true));
                                figure.Segments.Add(new ArcSegment(new Point(barRect.Left + cornerSize, barRect.Top), cornerArcSize, 0, false, SweepDirection.Clockwise, true));
                            }
                            figure.Segments.Add(new LineSegment(barRect.TopRight, true));
                            figure.Segments.Add(new ArcSegment(barRect.BottomRight, new Size(spotLength, spotLength), 0, true, SweepDirection.Clockwise, true));
                        }

                        figure.IsClosed = true;
                        PathGeometry path = new PathGeometry();
                        path.Figures.Add(figure);

                        spotRoundRect = path;
                    }
                    else
                    {
                        // The vertical variant caps the corner radius by the bar's height, because
                        // height is its length along the axis.
                        if (barRect.Height < cornerSize)
                        {
                            cornerSize = barRect.Height;
                            cornerArcSize = new Size(cornerSize, cornerSize);
                        }

                        PathFigure figure = new PathFigure();

                        if (false == hasReversedDirection)
                        {
                            // Normally the vertical bar grows upward from the bottom, so the
                            // rounded corners go on top and the bulb on the bottom edge.
                            figure.StartPoint = barRect.BottomLeft;
                            if (0 != barRect.Height)
                            {
                                figure.Segments.Add(new LineSegment(new Point(barRect.Left, barRect.Top + cornerSize), true));
                                figure.Segments.Add(new ArcSegment(new Point(barRect.Left + cornerSize, barRect.Top), cornerArcSize, 0, false, SweepDirection.Clockwise, true));
                                figure.Segments.Add(new LineSegment(new Point(barRect.Right - cornerSize, barRect.Top), true));
                                figure.Segments.Add(new ArcSegment(new Point(barRect.Right, barRect.Top + cornerSize), cornerArcSize, 0, false, SweepDirection.Clockwise, true));
                            }
                            figure.Segments.Add(new LineSegment(barRect.BottomRight, true));
                            figure.Segments.Add(new ArcSegment(barRect.BottomLeft, new Size(spotLength, spotLength), 0, true, SweepDirection.Clockwise, true));
                        }
                        else
                        {
                            // Anchored at the top, the rounded corners go on the bottom edge and
                            // the bulb on the top edge.
                            figure.StartPoint = barRect.TopRight;
                            if (0 != barRect.Height)
                            {
                                figure.Segments.Add(new LineSegment(new Point(barRect.Right, barRect.Bottom - cornerSize), true));
                                figure.Segments.Add(new ArcSegment(new Point(barRect.Right - cornerSize, barRect.Bottom), cornerArcSize, 0, false, SweepDirection.Clockwise, true));
                                figure.Segments.Add(new LineSegment(new Point(barRect.Left + cornerSize, barRect.Bottom), true));
                                figure.Segments.Add(new ArcSegment(new Point(barRect.Left, barRect.Bottom - cornerSize), cornerArcSize, 0, false, SweepDirection.Clockwise, true));
                            }
                            figure.Segments.Add(new LineSegment(barRect.TopLeft, true));
                            figure.Segments.Add(new ArcSegment(barRect.TopRight, new Size(spotLength, spotLength), 0, true, SweepDirection.Clockwise, true));
                        }

                        figure.IsClosed = true;
                        PathGeometry path = new PathGeometry();
                        path.Figures.Add(figure);
                        spotRoundRect = path;
                    }

                    if (HasDropShadow)
                        ShadowPainter.DrawShadow(drawingContext, spotRoundRect, 2, 2);
                    drawingContext.DrawGeometry(Background, pen, spotRoundRect);
                    break;
                // Same segmentation as SegmentedRectangle, but with a 2-pixel corner radius on
                // each piece.
                case PointerBarType.SegmentedRoundedRectangle:
                    rounding = 2;
                    goto case PointerBarType.SegmentedRectangle;
                case PointerBarType.SegmentedRectangle:

                    // The bar is drawn as pieces of length spotLength separated by 2-pixel gaps,
                    // starting at the origin end. A piece that would cross the far end is
                    // shortened to end there. The do loop draws at least one piece before testing
                    // whether the start has reached the far end.
                    if (this.Orientation == Orientation.Horizontal)
                    {
                        if (false == hasReversedDirection)
                        {
                            // The left and right bounds are copied before barRect is reused as the
                            // moving piece. For example, bounds 50 to 115 with spotLength 10 give
                            // pieces starting at 50, 62, 74, 86, 98 and 110, and the piece at 110
                            // is cut to width 5.
                            double left = barRect.Left, right = barRect.Right;
                            barRect.Width = spotLength;
                            do
                            {
                                barRect.X = left;
                                if (barRect.Right > right)
                                    barRect.Width = Math.Max(barRect.Width - (barRect.Right - right), 0);
                                System.Windows.Media.Geometry rect = new RectangleGeometry(barRect, rounding, rounding);
                                if (HasDropShadow)
                                    ShadowPainter.DrawShadow(drawingContext, rect, 2, 2);

                                drawingContext.DrawGeometry(Background, pen, rect);

                                if (left >= right)
                                    break;
                                left = left + spotLength + 2;
                            } while (true);
                        }
                        else
                        {
                            // Anchored at the right, pieces start at the right end and step
                            // leftward. The left bound is held in the variable named right, and
                            // each piece is measured from its own left edge.
                            double left = barRect.Right - spotLength, right = barRect.Left;
                            barRect.Width = spotLength;
                            do
                            {
                                barRect.X = left;
                                // A piece that pokes past the left bound is moved right by the
                                // overrun and shortened by the same amount, so its right edge
                                // stays put. Math.Max keeps the width from going negative.
                                if (barRect.Left < right)
                                {
                                    double overrun = right - barRect.Left;
                                    barRect.X += overrun;
                                    barRect.Width = Math.Max(barRect.Width - overrun, 0);
                                }
                                System.Windows.Media.Geometry rect = new RectangleGeometry(barRect, rounding, rounding);
                                if (HasDropShadow)
                                    ShadowPainter.DrawShadow(drawingContext, rect, 2, 2);

                                drawingContext.DrawGeometry(Background, pen, rect);

                                if (left <= right)
                                    break;
                                left = left - spotLength - 2;
                            } while (true);
                        }
                    }
                    else
                    {
                        if (false == hasReversedDirection)
                        {
                            // A normal vertical bar is anchored at the bottom, so pieces start
                            // spotLength above the bottom and step upward. The variable named
                            // bottom holds the top bound.
                            double top = barRect.Bottom - spotLength, bottom = barRect.Top;
                            barRect.Height = spotLength;
                            do
                            {
                                barRect.Y = top;
                                // A piece reaching above the top bound is pushed down and
                                // shortened by the overrun, so it ends exactly at the bar's top.
                                if (barRect.Top < bottom)
                                {
                                    double overrun = bottom - barRect.Top;
                                    barRect.Y += overrun;
                                    barRect.Height = Math.Max(barRect.Height - overrun, 0);
                                }
                                System.Windows.Media.Geometry rect = new RectangleGeometry(barRect, rounding, rounding);
                                if (HasDropShadow)
                                    ShadowPainter.DrawShadow(drawingContext, rect, 2, 2);

                                drawingContext.DrawGeometry(Background, pen, rect);


                                if (top <= bottom)
                                    break;
                                top = top - spotLength - 2;
                            } while (true);


                        }
                        else
                        {
                            // Anchored at the top, pieces start at the top and step downward by
                            // spotLength plus the 2-pixel gap. The last piece is cut to the bar's
                            // bottom.
                            double top = barRect.Top, bottom = barRect.Bottom;
                            barRect.Height = spotLength;
                            do
                            {
                                barRect.Y = top;
                                if (barRect.Bottom > bottom)
                                {
                                    barRect.Height = Math.Max(barRect.Height - (barRect.Bottom - bottom), 0);
                                }
                                System.Windows.Media.Geometry rect = new RectangleGeometry(barRect, rounding, rounding);

                                if (HasDropShadow)
                                    ShadowPainter.DrawShadow(drawingContext, rect, 2, 2);

                                drawingContext.DrawGeometry(Background, pen, rect);

                                if (top >= bottom)
                                    break;

                                top = top + spotLength + 2;
                            } while (true);
                        }
                    }



                    break;
            }
            #endregion

            // Called after the bar is drawn, so anything the base class renders appears on top of
            // the bar and its shadow.
            base.OnRender(drawingContext);
        }


    }
}
