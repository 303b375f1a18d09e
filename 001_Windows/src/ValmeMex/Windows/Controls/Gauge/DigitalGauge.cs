/*
 * Shows Value as text in segment or dot-matrix characters drawn by one internal display element,
 * which the gauge places in its face area less CharacterPadding. CreateDisplay builds the display
 * for the current CharacterType. It runs from the constructor and again whenever CharacterType
 * changes, discarding the old display each time. It binds each gauge property listed in
 * HandedOnProperties one-way to its counterpart on the display. After that, the gauge itself only
 * measures and arranges the display, so most properties reach the drawing through those bindings
 * rather than through the gauge's own layout or rendering.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using ValmeMex.Windows.Controls.Gauge.Primitives;

namespace ValmeMex.Windows.Controls.Gauge
{
    /// <summary>
    /// A rectangular gauge that shows its Value as text in segment or dot-matrix characters. The
    /// characters are drawn by an internal display chosen by CharacterType, which takes its
    /// settings from this gauge's properties.
    /// </summary>
    public class DigitalGauge : RectangularGaugeBase
    {
        #region Public Fields

        /// <summary>
        /// Shares Led's BlinkInterval property, with a 500 ms default on this type; it is bound to
        /// the display's BlinkInterval.
        /// </summary>
        public static readonly DependencyProperty BlinkIntervalProperty = Led.BlinkIntervalProperty.AddOwner(
            typeof(DigitalGauge),
            new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(500))));

        /// <summary>
        /// Handed on as the display's DigitCount; the default is 10 characters.
        /// </summary>
        public static readonly DependencyProperty CharacterCountProperty = DependencyProperty.Register(
            "CharacterCount", typeof(int), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(10));

        /// <summary>
        /// NaN makes the characters as tall as the width allows.
        /// </summary>
        public static readonly DependencyProperty CharacterHeightProperty = DependencyProperty.Register(
            "CharacterHeight", typeof(double), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(double.NaN));

        /// <summary>
        /// Space kept between the gauge face and the characters.
        /// </summary>
        public static readonly DependencyProperty CharacterPaddingProperty = DependencyProperty.Register(
            "CharacterPadding", typeof(Thickness), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(new Thickness(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Handed on as the display's OverflowAlignment; the default is Left.
        /// </summary>
        public static readonly DependencyProperty CharacterOverflowAlignmentProperty = DependencyProperty.Register(
            "CharacterOverflowAlignment", typeof(DigitalCharacterOverflowAlignment), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(DigitalCharacterOverflowAlignment.Left));

        /// <summary>
        /// Handed on as the display's DigitSpacing; the default is 5.
        /// </summary>
        public static readonly DependencyProperty CharacterSpacingProperty = DependencyProperty.Register(
            "CharacterSpacing", typeof(double), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(5d));

        /// <summary>
        /// Changing the type replaces the whole display through CreateDisplay rather than handing a
        /// value on, so the display's own state is discarded and rebuilt.
        /// </summary>
        public static readonly DependencyProperty CharacterTypeProperty = DependencyProperty.Register(
            "CharacterType", typeof(DigitalCharacterType), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(
                DigitalCharacterType.Segment14Normal,
                (d, e) => ((DigitalGauge)d).CreateDisplay()));

        /// <summary>
        /// Handed on as the display's DigitWidthRatio; the default is 0.4.
        /// </summary>
        public static readonly DependencyProperty CharacterWidthRatioProperty = DependencyProperty.Register(
            "CharacterWidthRatio", typeof(double), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(0.4d));

        /// <summary>
        /// The brush of the unlit segments or dots.
        /// </summary>
        public static readonly DependencyProperty DimmedBrushProperty = DependencyProperty.Register(
            "DimmedBrush", typeof(Brush), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromArgb(30, 0, 0, 0))));

        /// <summary>
        /// The brush of the lit segments or dots.
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register(
            "Foreground", typeof(Brush), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(Brushes.WhiteSmoke));

        /// <summary>
        /// On shows the characters steadily, Off dims them and Blinking alternates every
        /// BlinkInterval.
        /// </summary>
        public static readonly DependencyProperty LedStateProperty = Led.LedStateProperty.AddOwner(
            typeof(DigitalGauge),
            new FrameworkPropertyMetadata(LedState.On));

        /// <summary>
        /// The shortest time between two updates of the shown text; zero shows every change.
        /// </summary>
        public static readonly DependencyProperty RefreshRateProperty = DependencyProperty.Register(
            "RefreshRate", typeof(Duration), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(new Duration(TimeSpan.Zero)));

        /// <summary>
        /// Handed on as the display's ScrollInterval, defaulting to 500 ms; it has effect only
        /// together with ScrollState.
        /// </summary>
        public static readonly DependencyProperty ScrollingIntervalProperty = DependencyProperty.Register(
            "ScrollingInterval", typeof(Duration), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(500))));

        /// <summary>
        /// Handed on as the display's ScrollState; the default None leaves the text still.
        /// </summary>
        public static readonly DependencyProperty ScrollStateProperty = DependencyProperty.Register(
            "ScrollState", typeof(DigitalCharacterScrollState), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(DigitalCharacterScrollState.None));

        /// <summary>
        /// Handed on as the display's SkewX; the default 0 leaves the characters unslanted.
        /// SkewAngleY below is handed on to SkewY in the same way.
        /// </summary>
        public static readonly DependencyProperty SkewAngleXProperty = DependencyProperty.Register(
            "SkewAngleX", typeof(double), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(0d));

        public static readonly DependencyProperty SkewAngleYProperty = DependencyProperty.Register(
            "SkewAngleY", typeof(double), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(0d));

        /// <summary>
        /// The value shown, as its text.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(DigitalGauge),
            new FrameworkPropertyMetadata(null));

        #endregion Public Fields

        #region Private Fields

        /// <summary>
        /// Pairs of this gauge's property and the display property it is handed on to.
        /// </summary>
        private static readonly DependencyProperty[] HandedOnProperties =
        {
            BlinkIntervalProperty, DigitalDisplayBase.BlinkIntervalProperty,
            CharacterCountProperty, DigitalDisplayBase.DigitCountProperty,
            CharacterHeightProperty, DigitalDisplayBase.DigitHeightProperty,
            CharacterOverflowAlignmentProperty, DigitalDisplayBase.OverflowAlignmentProperty,
            CharacterSpacingProperty, DigitalDisplayBase.DigitSpacingProperty,
            CharacterWidthRatioProperty, DigitalDisplayBase.DigitWidthRatioProperty,
            DimmedBrushProperty, DigitalDisplayBase.UnlitBrushProperty,
            ForegroundProperty, DigitalDisplayBase.LitBrushProperty,
            LedStateProperty, DigitalDisplayBase.LedStateProperty,
            RefreshRateProperty, DigitalDisplayBase.MinimumRefreshIntervalProperty,
            ScrollingIntervalProperty, DigitalDisplayBase.ScrollIntervalProperty,
            ScrollStateProperty, DigitalDisplayBase.ScrollStateProperty,
            SkewAngleXProperty, DigitalDisplayBase.SkewXProperty,
            SkewAngleYProperty, DigitalDisplayBase.SkewYProperty,
            ValueProperty, DigitalDisplayBase.ValueProperty,
        };

        /// <summary>
        /// The single display child. It is never null after construction, which MeasureOverride,
        /// ArrangeOverride and LogicalChildren rely on, and it is replaced rather than reconfigured
        /// when CharacterType changes.
        /// </summary>
        private DigitalDisplayBase _display;

        #endregion Private Fields

        #region Public Constructors

        public DigitalGauge()
        {
            // Builds the display before any layout pass can reach MeasureOverride or
            // ArrangeOverride.
            CreateDisplay();
        }

        #endregion Public Constructors

        #region Public Properties

        public Duration BlinkInterval
        {
            get { return (Duration)GetValue(BlinkIntervalProperty); }
            set { SetValue(BlinkIntervalProperty, value); }
        }

        public int CharacterCount
        {
            get { return (int)GetValue(CharacterCountProperty); }
            set { SetValue(CharacterCountProperty, value); }
        }

        public double CharacterHeight
        {
            get { return (double)GetValue(CharacterHeightProperty); }
            set { SetValue(CharacterHeightProperty, value); }
        }

        public Thickness CharacterPadding
        {
            get { return (Thickness)GetValue(CharacterPaddingProperty); }
            set { SetValue(CharacterPaddingProperty, value); }
        }

        public DigitalCharacterOverflowAlignment CharacterOverflowAlignment
        {
            get { return (DigitalCharacterOverflowAlignment)GetValue(CharacterOverflowAlignmentProperty); }
            set { SetValue(CharacterOverflowAlignmentProperty, value); }
        }

        public double CharacterSpacing
        {
            get { return (double)GetValue(CharacterSpacingProperty); }
            set { SetValue(CharacterSpacingProperty, value); }
        }

        /// <summary>
        /// Setting this runs CreateDisplay through the property's change callback, so the new
        /// display re-binds every handed-on property from this gauge.
        /// </summary>
        public DigitalCharacterType CharacterType
        {
            get { return (DigitalCharacterType)GetValue(CharacterTypeProperty); }
            set { SetValue(CharacterTypeProperty, value); }
        }

        public double CharacterWidthRatio
        {
            get { return (double)GetValue(CharacterWidthRatioProperty); }
            set { SetValue(CharacterWidthRatioProperty, value); }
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

        public LedState LedState
        {
            get { return (LedState)GetValue(LedStateProperty); }
            set { SetValue(LedStateProperty, value); }
        }

        public Duration RefreshRate
        {
            get { return (Duration)GetValue(RefreshRateProperty); }
            set { SetValue(RefreshRateProperty, value); }
        }

        public Duration ScrollingInterval
        {
            get { return (Duration)GetValue(ScrollingIntervalProperty); }
            set { SetValue(ScrollingIntervalProperty, value); }
        }

        public DigitalCharacterScrollState ScrollState
        {
            get { return (DigitalCharacterScrollState)GetValue(ScrollStateProperty); }
            set { SetValue(ScrollStateProperty, value); }
        }

        public double SkewAngleX
        {
            get { return (double)GetValue(SkewAngleXProperty); }
            set { SetValue(SkewAngleXProperty, value); }
        }

        public double SkewAngleY
        {
            get { return (double)GetValue(SkewAngleYProperty); }
            set { SetValue(SkewAngleYProperty, value); }
        }

        /// <summary>
        /// Typed as object and handed on unchanged to the display's Value; the gauge does not
        /// convert or format it.
        /// </summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        #endregion Public Properties

        #region Protected Methods

        protected override IEnumerator LogicalChildren
        {
            // Adds the current display to the base's logical children so that tree walks reach it.
            // It always reports whichever display CreateDisplay last made.
            get { return LogicalTreeHelperExtended.Merge(base.LogicalChildren, _display); }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // The gauge's own size comes from the base alone. The display is then measured against
            // the character area derived from that size, and its desired size does not change what
            // the gauge reports.
            Size size = base.MeasureOverride(availableSize);
            _display.Measure(GetCharacterArea(size).Size);
            return size;
        }

        /// <summary>
        /// The display gets its measured size, centred in the face less CharacterPadding.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The display is arranged into the same area it was measured against, before the base
            // arranges its own content; the size returned is the base's.
            _display.Arrange(GetCharacterArea(finalSize));
            return base.ArrangeOverride(finalSize);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// The face drawn by RectangularGaugeBase (inset by half the unused BackgroundSizeRatio of
        /// the shorter side), less CharacterPadding.
        /// </summary>
        private Rect GetCharacterArea(Size size)
        {
            // The face comes from the base's GetFaceRect, so the characters follow the face
            // whenever the base's sizing changes.
            Rect face = GetFaceRect(size);
            Thickness padding = CharacterPadding;
            // Example: a face at (10, 10) sized 200 by 100 with padding 5 on every side gives (15,
            // 15) sized 190 by 90. Padding wider than the face clamps the width or height to 0
            // rather than making it negative.
            return new Rect(
                face.Left + padding.Left,
                face.Top + padding.Top,
                Math.Max(face.Width - padding.Left - padding.Right, 0),
                Math.Max(face.Height - padding.Top - padding.Bottom, 0));
        }

        /// <summary>
        /// Replaces the display with one for the current CharacterType and binds it to this gauge.
        /// </summary>
        private void CreateDisplay()
        {
            // Null only on the first call, from the constructor; every later call comes from a
            // CharacterType change.
            if (_display != null)
            {
                // Removing the bindings stops the old display from following this gauge before it
                // is dropped.
                BindingOperations.ClearAllBindings(_display);
                // Unbound, the display falls back to Blinking; a steady state ends its endless storyboard.
                _display.SetValue(DigitalDisplayBase.LedStateProperty, LedState.On);
                // The old display is detached from both trees before the new one is attached.
                RemoveVisualChild(_display);
                RemoveLogicalChild(_display);
            }

            // Segment14Normal, the default type, and any value not listed fall to the default
            // branch.
            switch (CharacterType)
            {
                case DigitalCharacterType.Segment7Normal:
                    _display = new SevenSegmentRenderer();
                    break;
                case DigitalCharacterType.Segment7Trapezoid:
                    _display = new SevenSegmentGlyph();
                    break;
                case DigitalCharacterType.DotMatrix5By7Ellipse:
                    _display = new DotMatrixGlyph(ShapeStyle.Circle);
                    break;
                case DigitalCharacterType.DotMatrix5By7Rectangle:
                    _display = new DotMatrixGlyph(ShapeStyle.Rectangle);
                    break;
                default:
                    _display = new SegmentDisplayRenderer();
                    break;
            }

            // The display is initialized once bound, so that it starts with this gauge's LED state.
            _display.BeginInit();
            _display.HorizontalAlignment = HorizontalAlignment.Center;
            _display.VerticalAlignment = VerticalAlignment.Center;
            // HandedOnProperties holds pairs, so the loop steps by two. For example, i = 0 binds
            // this gauge's BlinkInterval to the display's BlinkInterval, and i = 2 binds
            // CharacterCount to DigitCount. The array must keep an even length, or i + 1 runs past
            // its end.
            for (int i = 0; i < HandedOnProperties.Length; i += 2)
            {
                Binding binding = new Binding();
                binding.Source = this;
                binding.Path = new PropertyPath(HandedOnProperties[i]);
                // OneWay means values flow only from the gauge to the display; nothing the display
                // sets on these properties is written back to the gauge.
                binding.Mode = BindingMode.OneWay;
                _display.SetBinding(HandedOnProperties[i + 1], binding);
            }
            _display.EndInit();

            // The new display is attached only after EndInit, once it has taken every bound value.
            AddLogicalChild(_display);
            AddVisualChild(_display);
        }

        #endregion Private Methods
    }
}
