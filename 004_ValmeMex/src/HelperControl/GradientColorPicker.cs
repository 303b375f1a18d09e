/*
 * Keeps a brush in step with three dependency properties. A change to IsCheck, FillColor or
 * EndColor, whether from code, the bound check box or the sliders, runs OnBrushPartChanged, which
 * rebuilds the frozen brush through UpdateBrush and raises GradientBrushChanged with the old and
 * new brush. UpdateBrush writes the colours back into the sliders, which ColorSliders does not
 * report, so the round trip stops there. The control draws one Border built in the constructor,
 * not a template.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using ValmeMex.Windows;

namespace ValmeMex.HelperControl
{
    /// <summary>
    /// Edits a brush: a solid FillColor, or (IsCheck) a two-stop linear gradient from FillColor to
    /// EndColor. Its look is built in code: a preview, a "Gradient" check box and A/R/G/B sliders
    /// for each colour. GradientBrushChanged is raised after every change with the new brush.
    /// </summary>
    public class GradientColorPicker : Control
    {
        public static readonly RoutedEvent GradientBrushChangedEvent =
            EventManager.RegisterRoutedEvent("GradientBrushChanged", RoutingStrategy.Bubble,
            typeof(EventHandler<BrushPropertyChangedRoutedEventArgs>), typeof(GradientColorPicker));

        /// <summary> True for a gradient from FillColor to EndColor, false for a solid FillColor. </summary>
        public static readonly DependencyProperty IsCheckProperty =
            DependencyProperty.Register("IsCheck", typeof(bool), typeof(GradientColorPicker),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnBrushPartChanged)));

        public static readonly DependencyProperty FillColorProperty =
            DependencyProperty.Register("FillColor", typeof(Color), typeof(GradientColorPicker),
            new FrameworkPropertyMetadata(Colors.Black, new PropertyChangedCallback(OnBrushPartChanged)));

        public static readonly DependencyProperty EndColorProperty =
            DependencyProperty.Register("EndColor", typeof(Color), typeof(GradientColorPicker),
            new FrameworkPropertyMetadata(Colors.White, new PropertyChangedCallback(OnBrushPartChanged)));

        private readonly Border _root;
        private readonly Rectangle _preview;
        private readonly ColorSliders _fill;
        private readonly ColorSliders _end;
        /// <summary>
        /// Null until the constructor's UpdateBrush call, then replaced by a new frozen brush on
        /// every rebuild.
        /// </summary>
        private Brush _gradientBrush;

        public GradientColorPicker()
        {
            _preview = new Rectangle { Height = 20, Stroke = SystemColors.ControlDarkBrush };
            CheckBox gradient = new CheckBox { Content = "Gradient", Margin = new Thickness(0, 4, 0, 0) };
            // Two-way with this control as source: ticking the box sets IsCheck and so rebuilds
            // the brush, and setting IsCheck in code moves the tick.
            gradient.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsCheck") { Source = this, Mode = BindingMode.TwoWay });
            _fill = new ColorSliders("Fill");
            _end = new ColorSliders("End");
            _fill.ColorChanged += new EventHandler(sliders_ColorChanged);
            _end.ColorChanged += new EventHandler(sliders_ColorChanged);

            StackPanel panel = new StackPanel { MinWidth = 160 };
            panel.Children.Add(_preview);
            panel.Children.Add(gradient);
            panel.Children.Add(_fill);
            panel.Children.Add(_end);
            _root = new Border { Child = panel, Padding = new Thickness(4), BorderThickness = new Thickness(1),
                Background = SystemColors.WindowBrush, BorderBrush = SystemColors.ControlDarkBrush };
            // Makes the border this control's only visual child, which VisualChildrenCount and
            // GetVisualChild then report.
            AddVisualChild(_root);
            // Default values do not run property-changed callbacks, so the brush, preview and
            // sliders are set here once; GradientBrush would otherwise stay null until the first
            // change.
            UpdateBrush();
        }

        [Description("Occurs after IsCheck, FillColor or EndColor has changed.")]
        public event EventHandler<BrushPropertyChangedRoutedEventArgs> GradientBrushChanged
        {
            add { AddHandler(GradientBrushChangedEvent, value); }
            remove { RemoveHandler(GradientBrushChangedEvent, value); }
        }

        public bool IsCheck
        {
            get { return (bool)GetValue(IsCheckProperty); }
            set { SetValue(IsCheckProperty, value); }
        }

        public Color FillColor
        {
            get { return (Color)GetValue(FillColorProperty); }
            set { SetValue(FillColorProperty, value); }
        }

        public Color EndColor
        {
            get { return (Color)GetValue(EndColorProperty); }
            set { SetValue(EndColorProperty, value); }
        }

        /// <summary>
        /// Gets the edited brush (frozen): a SolidColorBrush of FillColor, or with IsCheck a
        /// top-to-bottom LinearGradientBrush with stops FillColor (0) and EndColor (1).
        /// </summary>
        public Brush GradientBrush
        {
            get { return _gradientBrush; }
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return _root;
        }

        /// <summary>
        /// Measures the border with the whole constraint and asks for just what it wants; arrange
        /// then gives it the full final size.
        /// </summary>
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

        private static void OnBrushPartChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GradientColorPicker picker = (GradientColorPicker)d;
            // Taken before UpdateBrush replaces the field, so the event carries both the previous
            // and the rebuilt brush.
            Brush oldBrush = picker._gradientBrush;
            picker.UpdateBrush();
            BrushPropertyChangedRoutedEventArgs args = new BrushPropertyChangedRoutedEventArgs(
                GradientColorPicker.GradientBrushChangedEvent, oldBrush, picker._gradientBrush);
            args.Source = picker;
            picker.RaiseEvent(args);
        }

        /// <summary> Rebuilds the brush and brings the preview and sliders in line with it. </summary>
        private void UpdateBrush()
        {
            Brush brush;
            if (IsCheck)
            {
                // The angle constructor measures clockwise from left-to-right, so 90 degrees puts
                // FillColor at the top.
                brush = new LinearGradientBrush(FillColor, EndColor, 90.0);
            }
            else
            {
                brush = new SolidColorBrush(FillColor);
            }
            // Frozen before it is handed out, so neither GradientBrush readers nor event handlers
            // can change a brush the preview is also drawing with.
            brush.Freeze();
            _gradientBrush = brush;
            _preview.Fill = brush;
            // ColorSliders does not raise ColorChanged for these writes, so this does not lead
            // back into sliders_ColorChanged.
            _fill.Color = FillColor;
            _end.Color = EndColor;
            // EndColor keeps its value while hidden and shows again when IsCheck is set.
            _end.Visibility = IsCheck ? Visibility.Visible : Visibility.Collapsed;
        }

        void sliders_ColorChanged(object sender, EventArgs e)
        {
            // Both colours are copied back, but after one slider move only one differs. WPF runs
            // no callback for a set that leaves the value unchanged, so each move raises one
            // event.
            FillColor = _fill.Color;
            EndColor = _end.Color;
        }
    }
}
