/*
 * Draws the text labels of a circular scale. CircularTickBase.OnRender asks GetTickExtent for each
 * value's room along the radius to place the label, then calls RenderTick at that point. Both
 * methods build the text through CreateText, which takes its string from the overridable GetText,
 * by default FormatValue. The two static helpers read every setting through the property
 * identifiers, not the instance properties, so any element carrying these properties can share
 * them. The font properties inherit, so a font set on an ancestor reaches the labels unless one is
 * set here.
 */
namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using ValmeMex.Windows.Controls;
    using ValmeMex.Windows.Data;

    /// <summary>
    /// Base of the tick labels of a circular scale: each value is rounded by TextRounding, written
    /// with TextFormat and drawn upright (Normal), turned along the scale (Rotated), or turned along
    /// the scale but never upside down (RotatedAdjusted); Angle turns it further.
    /// </summary>
    public abstract class CircularTickLabelBase : CircularTickBase
    {
        /// <summary>
        /// Added from TextElement with Inherits, so a value set higher in the tree applies here;
        /// the defaults come from the system message font, and a change redraws the labels.
        /// </summary>
        public static readonly DependencyProperty FontFamilyProperty = TextElement.FontFamilyProperty.AddOwner(
            typeof(CircularTickLabelBase), new FrameworkPropertyMetadata(SystemFonts.MessageFontFamily, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty FontSizeProperty = TextElement.FontSizeProperty.AddOwner(
            typeof(CircularTickLabelBase), new FrameworkPropertyMetadata(SystemFonts.MessageFontSize, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty FontStyleProperty = TextElement.FontStyleProperty.AddOwner(
            typeof(CircularTickLabelBase), new FrameworkPropertyMetadata(SystemFonts.MessageFontStyle, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty FontWeightProperty = TextElement.FontWeightProperty.AddOwner(
            typeof(CircularTickLabelBase), new FrameworkPropertyMetadata(SystemFonts.MessageFontWeight, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty ForegroundProperty = TextElement.ForegroundProperty.AddOwner(
            typeof(CircularTickLabelBase), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// A composite format with the value as item 0.
        /// </summary>
        public static readonly DependencyProperty TextFormatProperty = DependencyProperty.Register(
            "TextFormat", typeof(string), typeof(CircularTickLabelBase),
            new FrameworkPropertyMetadata("{0:G}", FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty TextOrientationProperty = DependencyProperty.Register(
            "TextOrientation", typeof(TextOrientation), typeof(CircularTickLabelBase),
            new FrameworkPropertyMetadata(TextOrientation.Normal, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// With the default NoRounding, FormatValue rounds with RoundMode.None.
        /// </summary>
        public static readonly DependencyProperty TextRoundingProperty = DependencyProperty.Register(
            "TextRounding", typeof(TextRounding), typeof(CircularTickLabelBase),
            new FrameworkPropertyMetadata(TextRounding.NoRounding, FrameworkPropertyMetadataOptions.AffectsRender));

        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        public FontStyle FontStyle
        {
            get { return (FontStyle)GetValue(FontStyleProperty); }
            set { SetValue(FontStyleProperty, value); }
        }

        public FontWeight FontWeight
        {
            get { return (FontWeight)GetValue(FontWeightProperty); }
            set { SetValue(FontWeightProperty, value); }
        }

        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        public string TextFormat
        {
            get { return (string)GetValue(TextFormatProperty); }
            set { SetValue(TextFormatProperty, value); }
        }

        public TextOrientation TextOrientation
        {
            get { return (TextOrientation)GetValue(TextOrientationProperty); }
            set { SetValue(TextOrientationProperty, value); }
        }

        public TextRounding TextRounding
        {
            get { return (TextRounding)GetValue(TextRoundingProperty); }
            set { SetValue(TextRoundingProperty, value); }
        }

        /// <summary>
        /// The text drawn for a value.
        /// </summary>
        protected virtual string GetText(double value)
        {
            // An override changes both the drawn text and the room reserved for it, because
            // RenderTick and GetTickExtent both reach this method through CreateText.
            return FormatValue(this, value);
        }

        private FormattedText CreateText(double value)
        {
            // Builds a new FormattedText on each call, so each value's text is built twice per
            // render: once for its extent and once for drawing.
            return CreateText(this, GetText(value));
        }

        /// <summary>
        /// A value as a label's TextFormat shows it, rounded by its TextRounding; the linear labels
        /// share these properties and this rule.
        /// </summary>
        internal static string FormatValue(DependencyObject label, double value)
        {
            // Read by identifier so the label need not be a CircularTickLabelBase.
            TextRounding rounding = (TextRounding)label.GetValue(TextRoundingProperty);
            // Ceiling and Floor map to their round modes; every other TextRounding member maps to
            // RoundMode.None.
            RoundMode mode = rounding == TextRounding.Ceiling ? RoundMode.Ceiling : (rounding == TextRounding.Floor ? RoundMode.Floor : RoundMode.None);
            // A null TextFormat falls back to "{0}". The current culture sets the separators: with
            // the default "{0:G}", 12.5 is written "12.5" in en-US and "12,5" in de-DE.
            return string.Format(CultureInfo.CurrentCulture, (string)label.GetValue(TextFormatProperty) ?? "{0}", MathHelper.Round(mode, value));
        }

        /// <summary>
        /// A label's text in its font and Foreground (the TextElement properties both label bases share).
        /// </summary>
        internal static FormattedText CreateText(FrameworkElement label, string text)
        {
            // Null text becomes an empty string. The stretch is always Normal, and PixelsPerDip
            // comes from the label's own DPI, so the text is measured at the scale of the display
            // it is on.
            return new FormattedText(
                text ?? string.Empty, CultureInfo.CurrentCulture, label.FlowDirection,
                new Typeface((FontFamily)label.GetValue(FontFamilyProperty), (FontStyle)label.GetValue(FontStyleProperty),
                    (FontWeight)label.GetValue(FontWeightProperty), FontStretches.Normal),
                (double)label.GetValue(FontSizeProperty), (Brush)label.GetValue(ForegroundProperty),
                VisualTreeHelper.GetDpi(label).PixelsPerDip);
        }

        /// <summary>
        /// The room the label takes along the radius: its height when turned along the scale, its
        /// longer side when upright.
        /// </summary>
        protected override double GetTickExtent(double value, double angle)
        {
            FormattedText text = CreateText(value);
            // Upright text sits at any angle to the radius, so its longer side is reserved to be
            // sure it fits; turned text lies along the scale, so only its height crosses the
            // radius. For text 30 by 12 pixels, Normal gives 30 and the rotated modes give 12.
            // OnRender moves the label half this extent clear of the bar.
            return TextOrientation == TextOrientation.Normal ? Math.Max(text.Width, text.Height) : text.Height;
        }

        protected override void RenderTick(DrawingContext drawingContext, double value, Point point, double angle)
        {
            FormattedText text = CreateText(value);
            // Angle is added in every orientation, upright ones included.
            double turn = Angle;
            if (TextOrientation != TextOrientation.Normal)
            {
                // The baseline runs along the scale, clockwise.
                turn += angle + 90;
                // Example with Angle 0: at tick angle 0 (the right side) the turn is 90, so the
                // text reads downward; at tick angle 90 (the bottom) the turn is 180, which would
                // draw it upside down.
                double normalized = AngleMath.NormalizeAngle(turn);
                // The bounds are exclusive: a turn of exactly 90 or 270 is not flipped. In the
                // bottom example, 180 lies between them and becomes 360, which draws the text
                // upright.
                if (TextOrientation == TextOrientation.RotatedAdjusted && normalized > 90 && normalized < 270)
                {
                    turn += 180;
                }
            }

            // The rotation centre is the tick point, and the text is centred on that point, so the
            // label spins about its own middle.
            drawingContext.PushTransform(new RotateTransform(turn, point.X, point.Y));
            drawingContext.DrawText(text, new Point(point.X - text.Width / 2, point.Y - text.Height / 2));
            // Pop removes the rotation so the next tick starts from an unturned context.
            drawingContext.Pop();
        }
    }
}
