/*
 * Connects WPF editing controls on a designer panel to properties of a design-time model item.
 * Each Bind method copies the property's current value into the control, records the pair in a
 * table keyed by control, and subscribes a handler. Each handler looks its sender up in that table
 * and writes the control's new value back with SetValue. Changes made to the property elsewhere
 * after binding are not pushed back into the controls. Text-based handlers ignore input that fails
 * to convert, so the property keeps its last good value while the user types.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Windows.Design.Model;
using HelperControls = ValmeMex.HelperControl;
using Microsoft.Windows.Design;
using ValmeMex.Windows;

namespace ValmeMex.Products.Gauge.Design
{
    public class BindingHelper
    {
        /// <summary>
        /// Maps each bound control to the model property it edits, and every handler finds its
        /// target here by sender. Dictionary.Add throws ArgumentException on a repeated key, so a
        /// control can be bound only once, while several controls may share one property, as in
        /// BindLocation.
        /// </summary>
        private Dictionary<Control, ModelProperty> _table = null;

        public BindingHelper()
        {
            _table = new Dictionary<Control, ModelProperty>();    
        }

#region Unit Support
        public void BindUnitSlider(Slider slider, ModelProperty property)
        {
            // The control is filled before the handler is attached, so this initial assignment
            // does not echo back into the model. The slider shows only the numeric Value of the
            // current Unit.
            slider.Value = ((Unit)property.Value.GetCurrentValue()).Value;
            _table.Add(slider, property);
            slider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slider_ValueChanged);
        }

        void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider slider = sender as Slider;
            // Writes the slider's number back through Unit.Pixel, so a slider at 12 stores
            // Unit.Pixel(12).
            _table[sender as Control].SetValue(Unit.Pixel(slider.Value));
        }
#endregion

#region GradientButton
        public void BindGradientPicker(HelperControls.GradientColorPicker picker, ModelProperty property)
        {
            _table.Add(picker, property);

            if (property.Value != null)
            {
                Brush brush = (Brush)property.Value.GetCurrentValue();
                // A linear gradient switches the picker to gradient mode and takes its first two
                // stops as start and end colours, so it expects at least two stops. A brush of any
                // other type leaves the picker as it was.
                if (brush is LinearGradientBrush)
                {
                    LinearGradientBrush linear = brush as LinearGradientBrush;
                    picker.IsCheck = true;
                    picker.FillColor = linear.GradientStops[0].Color;
                    picker.EndColor = linear.GradientStops[1].Color;
                }
                if (brush is SolidColorBrush)
                {
                    SolidColorBrush solid = brush as SolidColorBrush;
                    picker.IsCheck = false;
                    picker.FillColor = solid.Color;                    
                }
            }

            picker.GradientBrushChanged += new EventHandler<BrushPropertyChangedRoutedEventArgs>(picker_GradientBrushChanged);
        }

        void picker_GradientBrushChanged(object sender, BrushPropertyChangedRoutedEventArgs e)
        {
            HelperControls.GradientColorPicker picker = sender as HelperControls.GradientColorPicker;
            // Stores whatever brush the picker now reports, gradient or solid.
            _table[sender as Control].SetValue(picker.GradientBrush);            
        }
#endregion

#region Generic Binding
        public void BindCheckBox(CheckBox box, ModelProperty property)
        {
            if (property.Value != null)
            {
                // The stored value must unbox to bool; a null Value leaves the box at its XAML
                // state.
                box.IsChecked = (bool)property.Value.GetCurrentValue();
            }
            _table.Add(box, property);
            // WPF raises Click for user clicks but not for IsChecked assignments, so setting the
            // box above does not write back.
            box.Click += new RoutedEventHandler(box_Click);            
        }

        void box_Click(object sender, RoutedEventArgs e)
        {
            CheckBox box = sender as CheckBox;
            // IsChecked is a bool?, so a three-state box can store null.
            _table[sender as Control].SetValue(box.IsChecked);
        }

        public void BindCombo(ComboBox box, ModelProperty property)
        {
            // The combo offers the values of the property's type: an enum's members, the system's
            // font families, or checked, unchecked and indeterminate for a nullable flag.
            Type type = property.PropertyType;
            box.ItemsSource = type.IsEnum ? Enum.GetValues(type) : type == typeof(FontFamily) ? (System.Collections.IEnumerable)Fonts.SystemFontFamilies
                : type == typeof(bool?) ? new object[] { true, false, null } : null;
            if (property.Value != null)
            {
                // For property types outside the three cases above, ItemsSource is null and the
                // box offers no choices.
                box.SelectedItem = property.Value.GetCurrentValue();
            }
            _table.Add(box, property);
            box.SelectionChanged += new SelectionChangedEventHandler(box_SelectionChanged);                  
        }

        public void BindColorPicker(HelperControls.SpectrumColorPicker box, ModelProperty property)
        {
            if (property.Value != null)
            {
                box.SelectedColor = (Color)property.Value.GetCurrentValue();
            }
            _table.Add(box, property);
            box.SelectedColorChanged += new RoutedPropertyChangedEventHandler<Color>(box_SelectedColorChanged);      
        }

        public void BindSlider(Slider box, ModelProperty property)
        {
            if (property.Value != null)
            {
                // The unbox requires the property to hold a double.
                box.Value = (double)property.Value.GetCurrentValue();
            }
            _table.Add(box, property);
            box.ValueChanged += new RoutedPropertyChangedEventHandler<double>(box_ValueChanged);        
        }

        public void BindTextBoxInt(TextBox box, ModelProperty property)
        {
            if (property.Value != null)
            {
                box.Text = property.Value.GetCurrentValue().ToString();
            }
            _table.Add(box, property);
            // The text is parsed as a base-10 Int32 on every keystroke.
            box.TextChanged += new TextChangedEventHandler(box_TextChangedInt);              
        }

        public void BindTextBox(TextBox box, ModelProperty property)
        {
            if (property.Value != null)
            {
                box.Text = property.Value.GetCurrentValue().ToString();
            }
            _table.Add(box, property);
            box.TextChanged += new TextChangedEventHandler(box_TextChanged);         
        }

        public void BindTextBoxString(TextBox box, ModelProperty property)
        {
            if (property.Value != null)
            {
                box.Text = property.Value.GetCurrentValue().ToString();
            }
            _table.Add(box, property);
            box.TextChanged += new TextChangedEventHandler(box_TextChangedString);            
        }

        void box_TextChangedString(object sender, TextChangedEventArgs e)
        {
            TextBox box = sender as TextBox;
            // Text is stored as typed, including an empty box.
            _table[sender as Control].SetValue(box.Text);
        }

        void box_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox box = sender as TextBox;
            try
            {
                _table[sender as Control].SetValue(Convert.ToDouble(box.Text));
            }
            catch
            {

            }
        }

        void box_TextChangedInt(object sender, TextChangedEventArgs e)
        {
            TextBox box = sender as TextBox;
            try
            {
                // For example, "42" stores 42, while "4.2" or "abc" throws, is caught, and leaves
                // the property unchanged.
                _table[sender as Control].SetValue(Convert.ToInt32(box.Text, 10));
            }
            catch
            {

            }
        }

        public void BindTextBoxImageSource(TextBox box, ModelProperty property)
        {
            ImageSourceConverter conv = new ImageSourceConverter();
            // IsSet is tested rather than Value, so only a set image is shown. ConvertToString
            // turns it back into its text form.
            if (property.IsSet)
            {
                box.Text = conv.ConvertToString(property.Value.GetCurrentValue());
            }
            _table.Add(box, property);
            box.TextChanged += new TextChangedEventHandler(box_TextChangedImageSource);
        }

        void box_TextChangedImageSource(object sender, TextChangedEventArgs e)
        {
            TextBox box = sender as TextBox;
            try
            {
                // An empty box clears the property instead of converting. Other text goes through
                // ImageSourceConverter, and text it cannot convert is ignored.
                if (box.Text != "")
                {
                    ImageSourceConverter conv = new ImageSourceConverter();
                    _table[sender as Control].SetValue(conv.ConvertFromString(box.Text));
                }
                else
                {
                    _table[sender as Control].ClearValue();
                }
                
            }
            catch
            {
 
            }
        }

        public void BindLocation(TextBox x, TextBox y, ModelProperty property)
        {
            // Expects the property to hold a Point. Both boxes are keyed to the same property, so
            // each handler can rebuild the whole point.
            x.Text = ((Point)property.Value.GetCurrentValue()).X.ToString();
            y.Text = ((Point)property.Value.GetCurrentValue()).Y.ToString();
            _table.Add(x, property);
            _table.Add(y, property);
            x.TextChanged += new TextChangedEventHandler(X_TextChanged);
            y.TextChanged += new TextChangedEventHandler(Y_TextChanged);
        }

        void X_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox x = sender as TextBox;
            try
            {
                // Point is a struct, so this reads a copy, changes X and writes the whole point
                // back. For example, a current (10, 20) with text "15" stores (15, 20). Y is read
                // fresh from the model each time.
                Point point = (Point)_table[sender as Control].Value.GetCurrentValue();
                point.X = Convert.ToDouble(x.Text);
                _table[sender as Control].SetValue(point);
            }
            catch
            {

            }

        }

        void Y_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox y = sender as TextBox;
            try
            {
                Point point = (Point)_table[sender as Control].Value.GetCurrentValue();
                // This mirrors X_TextChanged: X comes from the model and only Y comes from the
                // text.
                point.Y = Convert.ToDouble(y.Text);
                _table[sender as Control].SetValue(point);
            }
            catch
            {

            }
        }

        void box_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider box = sender as Slider;
            _table[sender as Control].SetValue(box.Value);
        }

        void box_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            HelperControls.SpectrumColorPicker box = sender as HelperControls.SpectrumColorPicker;
            _table[sender as Control].SetValue(box.SelectedColor);
        }

        void box_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox box = sender as ComboBox;
            // Stores the selected item unchanged; for enums and font families it already has the
            // property's type.
            _table[sender as Control].SetValue(box.SelectedItem);
        }
#endregion

    }
}
