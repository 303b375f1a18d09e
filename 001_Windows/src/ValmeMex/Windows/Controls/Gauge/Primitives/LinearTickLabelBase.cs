/*
 * Draws the tick labels of a linear scale. For each value, LinearTickBase.OnRender first calls
 * GetTickAscent to learn how much room the label needs across the bar, then calls RenderTick with
 * the point where the label's middle goes. Both calls build the text through GetText, which a
 * subclass can override. The formatting and the FormattedText come from the static helpers of
 * CircularTickLabelBase, so linear and circular labels share that code and its dependency
 * properties.
 */
namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;

    /// <summary>
    /// Base of the tick labels of a linear scale: each value is rounded by TextRounding, written
    /// with TextFormat and drawn upright, turned by Angle, centred at its place.
    /// </summary>
    public abstract class LinearTickLabelBase : LinearTickBase
    {
        /// <summary>
        /// The five font properties reuse the TextElement properties with Inherits, so a font or
        /// brush set on an ancestor such as the gauge reaches the labels unless set here. Any
        /// change redraws them through AffectsRender.
        /// </summary>
        public static readonly DependencyProperty FontFamilyProperty = TextElement.FontFamilyProperty.AddOwner(
            typeof(LinearTickLabelBase), new FrameworkPropertyMetadata(SystemFonts.MessageFontFamily, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty FontSizeProperty = TextElement.FontSizeProperty.AddOwner(
            typeof(LinearTickLabelBase), new FrameworkPropertyMetadata(SystemFonts.MessageFontSize, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty FontStyleProperty = TextElement.FontStyleProperty.AddOwner(
            typeof(LinearTickLabelBase), new FrameworkPropertyMetadata(SystemFonts.MessageFontStyle, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty FontWeightProperty = TextElement.FontWeightProperty.AddOwner(
            typeof(LinearTickLabelBase), new FrameworkPropertyMetadata(SystemFonts.MessageFontWeight, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The default is WhiteSmoke, not the system text colour.
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty = TextElement.ForegroundProperty.AddOwner(
            typeof(LinearTickLabelBase), new FrameworkPropertyMetadata(Brushes.WhiteSmoke, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// A composite format with the value as item 0.
        /// </summary>
        public static readonly DependencyProperty TextFormatProperty = CircularTickLabelBase.TextFormatProperty.AddOwner(
            typeof(LinearTickLabelBase), new FrameworkPropertyMetadata("{0:G}", FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// TextFormat and TextRounding are owned by CircularTickLabelBase and added here without
        /// Inherits. So an ancestor's value does not flow down, and each label element keeps its
        /// own default.
        /// </summary>
        public static readonly DependencyProperty TextRoundingProperty = CircularTickLabelBase.TextRoundingProperty.AddOwner(
            typeof(LinearTickLabelBase), new FrameworkPropertyMetadata(TextRounding.NoRounding, FrameworkPropertyMetadataOptions.AffectsRender));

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
            // Override this to draw text other than the formatted value. The override feeds both
            // the measure in GetTickAscent and the drawing in RenderTick.
            return CircularTickLabelBase.FormatValue(this, value);
        }

        private FormattedText CreateText(double value)
        {
            // This builds a new FormattedText on every call, once when measuring and again when
            // drawing.
            return CircularTickLabelBase.CreateText(this, GetText(value));
        }

        /// <summary>
        /// The room the label takes across the scale: its height on a horizontal scale, its width
        /// on a vertical one.
        /// </summary>
        protected override double GetTickAscent(double value)
        {
            // The size is taken before the turn by Angle. On a vertical scale the width is the
            // room across the bar, so long text moves further from it.
            FormattedText text = CreateText(value);
            return LinearGauge.GetOrientation(this) == Orientation.Horizontal ? text.Height : text.Width;
        }

        protected override void RenderTick(DrawingContext drawingContext, double value, Point point)
        {
            FormattedText text = CreateText(value);
            // The turn is about the label's centre, so the centre stays on the placement point
            // whatever the angle.
            drawingContext.PushTransform(new RotateTransform(Angle, point.X, point.Y));
            // DrawText takes the top-left corner. For text 20 wide and 10 high at (100, 50), the
            // corner is (90, 45).
            drawingContext.DrawText(text, new Point(point.X - text.Width / 2, point.Y - text.Height / 2));
            // Pop undoes this tick's rotation. Without it the turns would stack onto every later
            // tick and any drawing after them.
            drawingContext.Pop();
        }
    }
}
