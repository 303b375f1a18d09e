/*
 * Describes the ToggleSwitch control to a design-time host. The partial ProductMetadataStore,
 * which implements IRegisterMetadata, receives an AttributeCallbackBuilder and attaches attributes
 * to it. One attribute applies to the control type itself. Each of the other calls gives a single
 * property a property-window category, a default value and a description. The calls do not depend
 * on one another, so their order only affects the order in which they are added.
 */
namespace ValmeMex.Products.Gauge.Design
{
    #region NameSpaces
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using Microsoft.Windows.Design;
    using Microsoft.Windows.Design.Metadata;
    using ValmeMex;
    using ValmeMex.Windows;
    using ValmeMex.Windows.Controls;
    using ValmeMex.Windows.Controls.Gauge;
    using ValmeMex.Windows.Media;
    #endregion

    public sealed partial class ProductMetadataStore: IRegisterMetadata
    {
        /// <summary>
        /// Keeps no state of its own. Everything goes into the builder passed in. A call without a
        /// property key targets the ToggleSwitch type, and a call with a dependency property or a
        /// name targets that one member.
        /// </summary>
        static void AddToggleSwitchAttributes(AttributeCallbackBuilder builder)
        {
            // This call has no property argument, so it marks the whole control as one the toolbox
            // may list.
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(true));
            // Groups this property under "Brushes" with the other brush properties. Brushes.Gray
            // is the shared predefined brush, so a designer comparing the current value against
            // this default sees that same brush.
            builder.AddCustomAttributes(ToggleSwitch.BackgroundProperty,
                new CategoryAttribute("Brushes"),
                new DefaultValueAttribute(Brushes.Gray),
                new DescriptionAttribute("The background brush."));
            // The literal binds to the double overload of DefaultValueAttribute, so the stored
            // default has the same type as a double-valued ratio property.
            builder.AddCustomAttributes(ToggleSwitch.BackgroundRadiusRatioProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(0.7846),
                new DescriptionAttribute("The radius ratio of Switch background."));
            // The default is an enum member, so it is stored as a ToggleSwitchType value rather
            // than as its name.
            builder.AddCustomAttributes(ToggleSwitch.SwitchTypeProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(ToggleSwitchType.Circular),
                new DescriptionAttribute("The type of switch background rendered."));
            builder.AddCustomAttributes(ToggleSwitch.FocusBrushProperty,
                new CategoryAttribute("Brushes"),
                new DefaultValueAttribute(Brushes.DarkGoldenrod),
                new DescriptionAttribute("The switch focus brush."));
            // Unit.Percentage builds a new instance on each call, so the comparison with this
            // default relies on Unit equality by value.
            builder.AddCustomAttributes(ToggleSwitch.FocusExtentProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(Unit.Percentage(3)),
                new DescriptionAttribute("The thickness of switch rendered."));
            // This is the only property this method places in the "Appearance" category.
            builder.AddCustomAttributes(ToggleSwitch.IsRimEffectEnabledProperty,
                new CategoryAttribute("Appearance"),
                new DefaultValueAttribute(true),
                new DescriptionAttribute("Whether a special effect should be rendered for the rim portion of the switch."));
            // The focus flag is a protected property of the switch, so it is named by its name.
            builder.AddCustomAttributes("RenderedFocused",
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(false),
                new DescriptionAttribute("Whether switch is in mouse focused."));
            // The default here is a plain bool.
            builder.AddCustomAttributes(ToggleSwitch.IsThreeStateProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(false),
                new DescriptionAttribute("Whether switch is in three states."));
            // Built the same way as the focus extent default, as a percentage Unit.
            builder.AddCustomAttributes(ToggleSwitch.RadiusProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(Unit.Percentage(100)),
                new DescriptionAttribute("The radius of the switch."));
            // Like the background, this default is one of the predefined brushes.
            builder.AddCustomAttributes(ToggleSwitch.RimBrushProperty,
                new CategoryAttribute("Brushes"),
                new DefaultValueAttribute(Brushes.DarkGray),
                new DescriptionAttribute("The rim brush."));
            // The string and object overloads both accept a null literal, and C# picks the more
            // specific string overload. The stored default value is still null.
            builder.AddCustomAttributes(ToggleSwitch.RimGeometryProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(null),
                new DescriptionAttribute("The custom geometry for the switch rim."));
            // Resolves to the same string overload as the rim geometry, giving a null default.
            builder.AddCustomAttributes(ToggleSwitch.RimImageSourceProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(null),
                new DescriptionAttribute("The source of a custom image for the switch rim."));
            // Uses CircularRimType, a different enum from the switch background's
            // ToggleSwitchType.
            builder.AddCustomAttributes(ToggleSwitch.RimTypeProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(CircularRimType.CircularMediumRim),
                new DescriptionAttribute("The type of switch rim rendered."));
            // IsChecked starts as null, whether or not IsThreeState is set.
            builder.AddCustomAttributes(ToggleSwitch.IsCheckedProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(null),
                new DescriptionAttribute("The state of switch background rendered."));
        }
    }
}
