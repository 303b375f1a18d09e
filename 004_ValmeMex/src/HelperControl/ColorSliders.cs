using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ValmeMex.HelperControl
{
    /// <summary>
    /// Four 0-255 sliders, one per channel (A, R, G, B), that edit one colour.
    /// ColorChanged is raised only when a user moves a slider, not when Color is set.
    /// </summary>
    internal class ColorSliders : StackPanel
    {
        private readonly Slider[] _sliders = new Slider[4];
        private bool _updating;

        public ColorSliders(string caption)
        {
            Children.Add(new TextBlock { Text = caption, Margin = new Thickness(0, 4, 0, 0) });
            for (int i = 0; i < 4; i++)
            {
                DockPanel row = new DockPanel();
                TextBlock label = new TextBlock { Text = "ARGB".Substring(i, 1), Width = 14 };
                DockPanel.SetDock(label, Dock.Left);
                row.Children.Add(label);
                _sliders[i] = new Slider { Minimum = 0, Maximum = 255, SmallChange = 1, LargeChange = 16, TickFrequency = 1, IsSnapToTickEnabled = true };
                _sliders[i].ValueChanged += new RoutedPropertyChangedEventHandler<double>(slider_ValueChanged);
                row.Children.Add(_sliders[i]);
                Children.Add(row);
            }
        }

        public event EventHandler ColorChanged;

        /// <summary> Gets or sets the colour the sliders show. </summary>
        public Color Color
        {
            get
            {
                return Color.FromArgb((byte)_sliders[0].Value, (byte)_sliders[1].Value, (byte)_sliders[2].Value, (byte)_sliders[3].Value);
            }
            set
            {
                _updating = true;
                _sliders[0].Value = value.A;
                _sliders[1].Value = value.R;
                _sliders[2].Value = value.G;
                _sliders[3].Value = value.B;
                _updating = false;
            }
        }

        void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!_updating && ColorChanged != null)
            {
                ColorChanged(this, EventArgs.Empty);
            }
        }
    }
}
