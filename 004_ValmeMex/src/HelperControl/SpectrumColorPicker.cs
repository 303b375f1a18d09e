/*
 * Mirrors one SelectedColor into a swatch and a ColorSliders row. Every change of SelectedColor,
 * from code or from a slider, goes through OnSelectedColorChanged, which repaints the swatch,
 * moves the sliders and raises the bubbling SelectedColorChanged with the old and new colour. A
 * slider move reaches it by setting SelectedColor in sliders_ColorChanged. The sliders do not
 * report being set, which ends that loop.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ValmeMex.HelperControl
{
    /// <summary>
    /// Edits one colour with a swatch and A/R/G/B sliders built in code; SelectedColorChanged is
    /// raised after every change of SelectedColor.
    /// </summary>
    public class SpectrumColorPicker : Control
    {
        public static readonly RoutedEvent SelectedColorChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedColorChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<Color>), typeof(SpectrumColorPicker));

        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Color), typeof(SpectrumColorPicker),
            new FrameworkPropertyMetadata(Colors.Black, new PropertyChangedCallback(OnSelectedColorChanged)));

        private readonly Border _root;
        private readonly Rectangle _swatch;
        private readonly ColorSliders _sliders;

        public SpectrumColorPicker()
        {
            // The swatch and sliders are seeded from the default colour here because a default
            // value never runs OnSelectedColorChanged.
            _swatch = new Rectangle { Height = 20, Stroke = SystemColors.ControlDarkBrush, Fill = new SolidColorBrush(SelectedColor) };
            _sliders = new ColorSliders("Colour");
            _sliders.Color = SelectedColor;
            _sliders.ColorChanged += new EventHandler(sliders_ColorChanged);

            StackPanel panel = new StackPanel { MinWidth = 160 };
            panel.Children.Add(_swatch);
            panel.Children.Add(_sliders);
            _root = new Border { Child = panel, Padding = new Thickness(4), BorderThickness = new Thickness(1),
                Background = SystemColors.WindowBrush, BorderBrush = SystemColors.ControlDarkBrush };
            // The border is the single visual child; VisualChildrenCount and GetVisualChild report
            // it, and arrange sizes it to the full rectangle.
            AddVisualChild(_root);
        }

        [Description("Occurs when the SelectedColor property is changed.")]
        public event RoutedPropertyChangedEventHandler<Color> SelectedColorChanged
        {
            add { AddHandler(SelectedColorChangedEvent, value); }
            remove { RemoveHandler(SelectedColorChangedEvent, value); }
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return _root;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _root.Measure(constraint);
            return _root.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            _root.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SpectrumColorPicker picker = (SpectrumColorPicker)d;
            picker._swatch.Fill = new SolidColorBrush((Color)e.NewValue);
            // ColorSliders does not report this set, so a slider-driven change does not re-enter
            // sliders_ColorChanged.
            picker._sliders.Color = (Color)e.NewValue;
            // Old and new values come from the change data, and the event fires for sets from code
            // as well as slider moves.
            RoutedPropertyChangedEventArgs<Color> args = new RoutedPropertyChangedEventArgs<Color>(
                (Color)e.OldValue, (Color)e.NewValue, SpectrumColorPicker.SelectedColorChangedEvent);
            args.Source = picker;
            picker.RaiseEvent(args);
        }

        void sliders_ColorChanged(object sender, EventArgs e)
        {
            // This set makes the callback write the same values back into the sliders, which
            // leaves every slider where it is.
            SelectedColor = _sliders.Color;
        }
    }
}
