/*
 * Draws one cell of an odometer-style AnalogPanel as a wheel of numbers from Minimum to Maximum,
 * and turns it by animating the private Position property. The panel calls RollTo with a step
 * above Minimum. RollTo works out where the wheel stands, asks RollingMath for the distance, then
 * either starts a decelerating DoubleAnimation or sets Position at once. Each change of Position
 * redraws the cell: OnRender splits Position into the number shown and how far it is toward the
 * next one. Most settings are inherited from the panel, and changes to the range or to
 * CharacterIndex are passed back to it through Panel.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

using ValmeMex.Windows.Controls.Gauge.Primitives;

namespace ValmeMex.Windows.Controls.Gauge
{
    /// <summary>
    /// One rolling character (a wheel from Minimum to Maximum) of an AnalogPanel. Put into the
    /// panel's CustomizedCharacters, it replaces the character at CharacterIndex; every setting it
    /// does not set itself comes from the panel.
    /// </summary>
    public class AnalogCharacter : GaugeElement
    {
        #region Public Fields

        /// <summary>
        /// Shared with the panel's property and marked Inherits, so a value set on the panel
        /// reaches this character unless the character sets its own. AffectsRender redraws the cell
        /// when it changes.
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty = AnalogPanel.BorderBrushProperty.AddOwner(
            typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Width of the pen around the cell; 0 or less draws no border. DrawNumber also keeps Left-
        /// and Right-aligned numbers this far from the edge.
        /// </summary>
        public static readonly DependencyProperty BorderWidthProperty = AnalogPanel.BorderWidthProperty.AddOwner(
            typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The alignment of the number inside its character.
        /// </summary>
        public static readonly DependencyProperty CharacterHorizontalAlignmentProperty = AnalogPanel.CharacterHorizontalAlignmentProperty.AddOwner(
            typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(RollingAnalogCharacterHorizontalAlignment.Left, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Which character of the panel, from 0 at the left, this one replaces.
        /// </summary>
        public static readonly DependencyProperty CharacterIndexProperty = DependencyProperty.Register(
            "CharacterIndex", typeof(int), typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(0, (d, e) => ((AnalogCharacter)d).OnCharacterIndexChanged()));

        /// <summary>
        /// The height of the character; a percentage is of the panel face's height.
        /// </summary>
        public static readonly DependencyProperty CharacterSizeProperty = AnalogPanel.CharacterSizeProperty.AddOwner(
            typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(Unit.Pixel(100), FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsParentMeasure));

        /// <summary>
        /// The alignment of the character in the row when characters differ in height.
        /// </summary>
        public static readonly DependencyProperty CharacterVerticalAlignmentProperty = AnalogPanel.CharacterVerticalAlignmentProperty.AddOwner(
            typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(RollingAnalogCharacterVerticalAlignment.Bottom, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Only RollTo reads this, when a roll starts, so it carries no render or layout flag and a
        /// change takes effect from the next roll.
        /// </summary>
        public static readonly DependencyProperty DampeningMaximumDurationProperty = AnalogPanel.DampeningMaximumDurationProperty.AddOwner(
            typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(750)), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The short end of the range passed to PointerBase.GetDampeningTime. RollTo jumps instead
        /// of animating whenever the time it gets back is zero or less.
        /// </summary>
        public static readonly DependencyProperty DampeningMinimumDurationProperty = AnalogPanel.DampeningMinimumDurationProperty.AddOwner(
            typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(new Duration(TimeSpan.Zero), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Fills the whole cell behind the numbers, drawn before the clip is pushed.
        /// </summary>
        public static readonly DependencyProperty DimmedBrushProperty = AnalogPanel.DimmedBrushProperty.AddOwner(
            typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(Brushes.White, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ForegroundProperty = AnalogPanel.ForegroundProperty.AddOwner(
            typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Together with Minimum this sets Steps. A change asks the panel, through OnRangeChanged,
        /// to split its Value again, because the character's share of the value depends on its
        /// range.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty = AnalogPanel.MaximumProperty.AddOwner(
            typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(9, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender, OnRangeChanged));

        /// <summary>
        /// The number drawn is Minimum plus the wheel step, so Minimum 1 with Maximum 6 shows 1 to
        /// 6 on 6 steps.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = AnalogPanel.MinimumProperty.AddOwner(
            typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender, OnRangeChanged));

        /// <summary>
        /// The way the numbers move: a leaving number goes up, left, or up and to one side.
        /// </summary>
        public static readonly DependencyProperty RollingDirectionProperty = AnalogPanel.RollingDirectionProperty.AddOwner(
            typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(RollingAnalogCharacterRollingDirection.DiagonalTopLeft, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Only RollTo reads this, to get the roll distance from RollingMath, so a change does not
        /// redraw anything.
        /// </summary>
        public static readonly DependencyProperty RollingMethodProperty = AnalogPanel.RollingMethodProperty.AddOwner(
            typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(RollingAnalogCharacterRollingMethod.BackAndForth, FrameworkPropertyMetadataOptions.Inherits));

        #endregion Public Fields

        #region Private Fields

        /// <summary>
        /// Steps above Minimum that the wheel has turned, animated while rolling; 2.5 shows the
        /// third number half way out and the fourth half way in.
        /// </summary>
        private static readonly DependencyProperty PositionProperty = DependencyProperty.Register(
            "Position", typeof(double), typeof(AnalogCharacter),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Where the last roll ends, in the same steps as Position.
        /// </summary>
        private double _target;

        #endregion Private Fields

        #region Public Properties

        public Brush BorderBrush
        {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }

        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }

        public RollingAnalogCharacterHorizontalAlignment CharacterHorizontalAlignment
        {
            get { return (RollingAnalogCharacterHorizontalAlignment)GetValue(CharacterHorizontalAlignmentProperty); }
            set { SetValue(CharacterHorizontalAlignmentProperty, value); }
        }

        public int CharacterIndex
        {
            get { return (int)GetValue(CharacterIndexProperty); }
            set { SetValue(CharacterIndexProperty, value); }
        }

        public Unit CharacterSize
        {
            get { return (Unit)GetValue(CharacterSizeProperty); }
            set { SetValue(CharacterSizeProperty, value); }
        }

        public RollingAnalogCharacterVerticalAlignment CharacterVerticalAlignment
        {
            get { return (RollingAnalogCharacterVerticalAlignment)GetValue(CharacterVerticalAlignmentProperty); }
            set { SetValue(CharacterVerticalAlignmentProperty, value); }
        }

        public Duration DampeningMaximumDuration
        {
            get { return (Duration)GetValue(DampeningMaximumDurationProperty); }
            set { SetValue(DampeningMaximumDurationProperty, value); }
        }

        public Duration DampeningMinimumDuration
        {
            get { return (Duration)GetValue(DampeningMinimumDurationProperty); }
            set { SetValue(DampeningMinimumDurationProperty, value); }
        }

        public Brush DimmedBrush
        {
            get { return (Brush)GetValue(DimmedBrushProperty); }
            set { SetValue(DimmedBrushProperty, value); }
        }

        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        public int Maximum
        {
            get { return (int)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public int Minimum
        {
            get { return (int)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public RollingAnalogCharacterRollingDirection RollingDirection
        {
            get { return (RollingAnalogCharacterRollingDirection)GetValue(RollingDirectionProperty); }
            set { SetValue(RollingDirectionProperty, value); }
        }

        public RollingAnalogCharacterRollingMethod RollingMethod
        {
            get { return (RollingAnalogCharacterRollingMethod)GetValue(RollingMethodProperty); }
            set { SetValue(RollingMethodProperty, value); }
        }

        #endregion Public Properties

        #region Internal Members

        /// <summary>
        /// The number of numbers on the wheel.
        /// </summary>
        internal int Steps
        {
            // Clamped to 1 so the modulo steps in RollTo and OnRender never divide by zero when
            // Maximum is below Minimum. For example, 0 to 9 gives 10.
            get { return Math.Max(Maximum - Minimum + 1, 1); }
        }

        /// <summary>
        /// Rolls to the given step above Minimum by RollingMethod. The time grows from the minimum
        /// dampening duration for no turn to the maximum for a whole turn, slowing at the end; without
        /// animate the wheel jumps.
        /// </summary>
        internal void RollTo(int step, bool animate)
        {
            int steps = Steps;
            // Position may be part way through an earlier roll. Starting from its animated value
            // means the new roll continues from what is on screen instead of jumping.
            double from = (double)GetValue(PositionProperty);
            // Reduces the end of the last roll to a step in 0 to Steps-1. Adding steps before the
            // second modulo maps negatives too: -3 on 10 steps gives 7.
            int current = (int)(((long)Math.Round(_target) % steps + steps) % steps);
            // The new end is counted from the last end, not from Position, so a roll that is cut
            // short by a new call still lands on the requested step.
            double to = _target + RollingMath.GetRollDistance(current, step, steps, RollingMethod);

            // Both ends are moved by whole turns so that the numbers stay small.
            double turns = Math.Floor(from / steps) * steps;
            // With 10 steps, from 23.4 and a new end of 27, turns is 20 and the roll runs from 3.4
            // to 7. OnRender takes the position modulo Steps, so moving by whole turns changes
            // nothing on screen.
            from -= turns;
            to -= turns;
            // Later rolls build on this shifted end.
            _target = to;

            // The part of a whole turn covered, capped at 1. In the trace above that is 3.6 / 10 =
            // 0.36.
            double share = Math.Min(1, Math.Abs(to - from) / steps);
            TimeSpan time = PointerBase.GetDampeningTime(DampeningMinimumDuration, DampeningMaximumDuration, share);

            // The panel passes animate as false until it is initialized, so the first value
            // appears without a roll.
            if (!animate || time <= TimeSpan.Zero)
            {
                // A running animation would hide the local value set next, so it is removed first.
                BeginAnimation(PositionProperty, null);
                SetValue(PositionProperty, to);
                return;
            }

            // from is the shifted current position, so the roll starts where the wheel stands on
            // screen.
            DoubleAnimation animation = new DoubleAnimation(from, to, new Duration(time));
            // The second half of the roll slows to a stop.
            animation.DecelerationRatio = 0.5;
            // SnapshotAndReplace replaces any roll still running rather than composing with it.
            BeginAnimation(PositionProperty, animation, HandoffBehavior.SnapshotAndReplace);
        }

        #endregion Internal Members

        #region Protected Methods

        /// <summary>
        /// Draws the cell in DimmedBrush with its border, then the number shown, and while rolling
        /// the next one, moved along RollingDirection and clipped to the cell.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            Rect rect = new Rect(RenderSize);
            // A cell with no height draws nothing. This also keeps DrawNumber from making text of
            // size 0.
            if (rect.Height <= 0)
            {
                return;
            }

            double border = BorderWidth;
            // The background fills the whole cell. A pen is made only for a positive width, and
            // its stroke is centred on the cell's edge.
            drawingContext.DrawRectangle(DimmedBrush, border > 0 ? new Pen(BorderBrush, border) : null, rect);

            int steps = Steps;
            double position = (double)GetValue(PositionProperty);
            // Position 2.5 on 0 to 9 gives whole 2 and fraction 0.5: the 2 is half way out and the
            // 3 half way in.
            double whole = Math.Floor(position);
            double fraction = position - whole;
            // Uses the same normalising as RollTo, so a negative position such as -0.3 gives whole
            // -1, fraction 0.7 and step 9.
            int step = (int)(((long)whole % steps + steps) % steps);

            // Where a leaving number goes as the wheel turns up by one.
            Vector shift;
            // Each shift is one full cell, so at fraction 1 the leaving number lies just outside
            // the cell.
            switch (RollingDirection)
            {
                case RollingAnalogCharacterRollingDirection.Horizontal:
                    shift = new Vector(-rect.Width, 0);
                    break;
                case RollingAnalogCharacterRollingDirection.Vertical:
                    shift = new Vector(0, -rect.Height);
                    break;
                case RollingAnalogCharacterRollingDirection.DiagonalTopRight:
                    shift = new Vector(rect.Width, -rect.Height);
                    break;
                // DiagonalTopLeft and any other value send the number up and to the left.
                default:
                    shift = new Vector(-rect.Width, -rect.Height);
                    break;
            }

            // While rolling, both numbers lie partly outside the cell. The clip hides those parts,
            // and Pop removes the clip once both are drawn.
            drawingContext.PushClip(new RectangleGeometry(rect));
            // The leaving number moves by its fraction of the shift; at fraction 0 it sits still.
            DrawNumber(drawingContext, Minimum + step, rect, shift * fraction);
            if (fraction > 0)
            {
                // The incoming number trails one full shift behind, coming in from the opposite
                // side. After the top step it wraps, so on 0 to 9 the number after 9 is 0.
                DrawNumber(drawingContext, Minimum + (step + 1) % steps, rect, shift * (fraction - 1));
            }
            drawingContext.Pop();
        }

        #endregion Protected Methods

        #region Private Methods

        private void DrawNumber(DrawingContext drawingContext, int number, Rect rect, Vector offset)
        {
            // The font size is 80 percent of the cell height, in the system message font. The
            // pixels-per-dip from the element's DPI is passed so the text is laid out for the
            // screen it is on.
            FormattedText text = new FormattedText(
                number.ToString(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
                rect.Height * 0.8, Foreground, VisualTreeHelper.GetDpi(this).PixelsPerDip);

            double border = BorderWidth;
            double x;
            switch (CharacterHorizontalAlignment)
            {
                case RollingAnalogCharacterHorizontalAlignment.Left:
                    // Left and Right keep the number clear of the border on their side.
                    x = rect.Left + border;
                    break;
                case RollingAnalogCharacterHorizontalAlignment.Right:
                    x = rect.Right - border - text.Width;
                    break;
                // Center and any other value centre the number across the full cell width.
                default:
                    x = rect.Left + (rect.Width - text.Width) / 2;
                    break;
            }

            // The number is always centred vertically, and the offset from OnRender moves it along
            // the rolling direction.
            drawingContext.DrawText(text, new Point(x, rect.Top + (rect.Height - text.Height) / 2) + offset);
        }

        private AnalogPanel Panel
        {
            // Parent is tried first. The visual parent comes next, which the panel's
            // AddVisualChild sets for every character it shows. Any parent that is not an
            // AnalogPanel gives null.
            get { return (Parent ?? VisualTreeHelper.GetParent(this)) as AnalogPanel; }
        }

        private void OnCharacterIndexChanged()
        {
            AnalogPanel panel = Panel;
            if (panel != null)
            {
                // The panel rebuilds its row, so this character moves to the slot of its new
                // index.
                panel.UpdateCharacters();
            }
        }

        /// <summary>
        /// A new range changes every character's share of the panel's value.
        /// </summary>
        private static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a character inside a panel reacts. One not yet placed gets its roll when the
            // panel next calls ShowValue.
            AnalogPanel panel = ((AnalogCharacter)d).Panel;
            if (panel != null)
            {
                panel.ShowValue();
            }
        }

        #endregion Private Methods
    }
}
