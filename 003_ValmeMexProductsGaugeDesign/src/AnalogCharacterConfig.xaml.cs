/*
 * Builds the designer editing panel for an analog character. Once the XAML is loaded, one
 * BindingHelper ties each named editor control to a single dependency property of the edited model
 * item. These cover the foreground and dimmed brushes, the character index, the character size and
 * the rolling direction and method.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for AnalogCharacterConfig.xaml
    /// </summary>
    public partial class AnalogCharacterConfig : UserControl
    {
        public AnalogCharacterConfig(Microsoft.Windows.Design.Model.ModelItem item)
        {
            // This has to run before the bindings, because it creates the named controls such as
            // foreground and characterSize that are passed below.
            InitializeComponent();

            BindingHelper bh = new BindingHelper();

            // Each Bind call is matched to the kind of value: gradient pickers for brushes, an
            // integer text box for the index, a unit slider for size and combos for the rolling
            // enumerations.
            bh.BindGradientPicker(this.foreground, item.Properties[ValmeMex.Windows.Controls.Gauge.AnalogCharacter.ForegroundProperty]);
            bh.BindGradientPicker(this.dimmedBrush, item.Properties[ValmeMex.Windows.Controls.Gauge.AnalogCharacter.DimmedBrushProperty]);
            bh.BindTextBoxInt(this.characterIndex, item.Properties[ValmeMex.Windows.Controls.Gauge.AnalogCharacter.CharacterIndexProperty]);
            bh.BindUnitSlider(this.characterSize, item.Properties[ValmeMex.Windows.Controls.Gauge.AnalogCharacter.CharacterSizeProperty]);
            bh.BindCombo(this.rollingDirection, item.Properties[ValmeMex.Windows.Controls.Gauge.AnalogCharacter.RollingDirectionProperty]);
            bh.BindCombo(this.rollingMethod, item.Properties[ValmeMex.Windows.Controls.Gauge.AnalogCharacter.RollingMethodProperty]);
        }
    }
}
