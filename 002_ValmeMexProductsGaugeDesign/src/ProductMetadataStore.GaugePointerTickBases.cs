namespace ValmeMex.Products.Gauge.Design
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Microsoft.Windows.Design;
    using Microsoft.Windows.Design.Metadata;
    using Microsoft.Windows.Design.PropertyEditing;
#if !SILVERLIGHT
    using ValmeMex.Windows;
#endif
    using ValmeMex.Windows.Controls.Gauge;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    public sealed partial class ProductMetadataStore : IRegisterMetadata
    {
        private static void AddCircularTickMarkBaseAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(CircularTickMarkBase.BackgroundProperty, new System.ComponentModel.CategoryAttribute("Brushes"), new System.ComponentModel.DefaultValueAttribute(Brushes.WhiteSmoke), new System.ComponentModel.DescriptionAttribute("The background brush."));
            builder.AddCustomAttributes(CircularTickMarkBase.ImageSourceProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(null), new System.ComponentModel.DescriptionAttribute("The source of a custom image."));
            builder.AddCustomAttributes(CircularTickMarkBase.TickMarkAscentProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(Unit.Pixel(1)), new System.ComponentModel.DescriptionAttribute("The ascent of the tick mark."));
            builder.AddCustomAttributes(CircularTickMarkBase.TickMarkExtentProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(Unit.Pixel(6)), new System.ComponentModel.DescriptionAttribute("The extent of the tick mark."));
            builder.AddCustomAttributes(CircularTickMarkBase.TickMarkTypeProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(TickMarkType.Diamond), new System.ComponentModel.DescriptionAttribute("The type of tick mark."));
        }

        private static void AddGaugeBaseAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(GaugeBase.BackgroundProperty, new System.ComponentModel.CategoryAttribute("Brushes"), new System.ComponentModel.DefaultValueAttribute(Brushes.Gray), new System.ComponentModel.DescriptionAttribute("The background brush."));
            builder.AddCustomAttributes(GaugeBase.IsBackgroundEffectEnabledProperty, new System.ComponentModel.CategoryAttribute("Appearance"), new System.ComponentModel.DefaultValueAttribute(true), new System.ComponentModel.DescriptionAttribute("Whether a special effect should be rendered for the background of the gauge."));
            builder.AddCustomAttributes(GaugeBase.IsRimEffectEnabledProperty, new System.ComponentModel.CategoryAttribute("Appearance"), new System.ComponentModel.DefaultValueAttribute(true), new System.ComponentModel.DescriptionAttribute("Whether a special effect should be rendered for the rim portion of the gauge."));
            builder.AddCustomAttributes("Items", new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DescriptionAttribute("The UIElement objects within the gauge."), new System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content), new NewItemTypesAttribute(typeof(CircularGauge), typeof(DigitalGauge), typeof(LinearGauge), typeof(TextBlock), typeof(Image), typeof(Led), typeof(ToggleSwitch)));
            builder.AddCustomAttributes(GaugeBase.OriginProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(CoordinateOrigin.Center), new System.ComponentModel.DescriptionAttribute("The origin of the X and Y coordinates, which is only used when the gauge is embedded inside another gauge."));
            builder.AddCustomAttributes(GaugeBase.RimBrushProperty, new System.ComponentModel.CategoryAttribute("Brushes"), new System.ComponentModel.DefaultValueAttribute(Brushes.DarkGray), new System.ComponentModel.DescriptionAttribute("The rim brush."));
            builder.AddCustomAttributes(GaugeBase.XProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(0.0), new System.ComponentModel.DescriptionAttribute("The the X-coordinate of this gauge, which is only used when the gauge is embedded inside another gauge."));
            builder.AddCustomAttributes(GaugeBase.YProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(0.0), new System.ComponentModel.DescriptionAttribute("The the Y-coordinate of this gauge, which is only used when the gauge is embedded inside another gauge."));
        }

        private static void HideDigitalGaugeFromToolbox(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
        }

        private static void HideLinearGaugeFromToolbox(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
        }

        private static void HideLedFromToolbox(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
        }

        private static void AddLinearTickLabelBaseAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(LinearTickLabelBase.FontFamilyProperty, new System.ComponentModel.CategoryAttribute("Text"), new System.ComponentModel.DefaultValueAttribute(SystemFonts.MessageFontFamily), new System.ComponentModel.DescriptionAttribute("The font family."));
            builder.AddCustomAttributes(LinearTickLabelBase.FontSizeProperty, new System.ComponentModel.CategoryAttribute("Text"), new System.ComponentModel.DefaultValueAttribute(SystemFonts.MessageFontSize), new System.ComponentModel.DescriptionAttribute("The font size."));
            builder.AddCustomAttributes(LinearTickLabelBase.FontStyleProperty, new System.ComponentModel.CategoryAttribute("Text"), new System.ComponentModel.DefaultValueAttribute(SystemFonts.MessageFontStyle), new System.ComponentModel.DescriptionAttribute("The font style."));
            builder.AddCustomAttributes(LinearTickLabelBase.FontWeightProperty, new System.ComponentModel.CategoryAttribute("Text"), new System.ComponentModel.DefaultValueAttribute(SystemFonts.MessageFontWeight), new System.ComponentModel.DescriptionAttribute("The font weight."));
            builder.AddCustomAttributes(LinearTickLabelBase.ForegroundProperty, new System.ComponentModel.CategoryAttribute("Brushes"), new System.ComponentModel.DefaultValueAttribute(Brushes.WhiteSmoke), new System.ComponentModel.DescriptionAttribute("The foreground brush."));
            builder.AddCustomAttributes(LinearTickLabelBase.TextFormatProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute("{0:G}"), new System.ComponentModel.DescriptionAttribute("The text format."));
            builder.AddCustomAttributes(LinearTickLabelBase.TextRoundingProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(TextRounding.NoRounding), new System.ComponentModel.DescriptionAttribute("The text rounding mode."));
        }

        private static void AddLinearTickMarkBaseAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(LinearTickMarkBase.BackgroundProperty, new System.ComponentModel.CategoryAttribute("Brushes"), new System.ComponentModel.DefaultValueAttribute(Brushes.WhiteSmoke), new System.ComponentModel.DescriptionAttribute("The background brush."));
            builder.AddCustomAttributes(LinearTickMarkBase.ImageSourceProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(null), new System.ComponentModel.DescriptionAttribute("The source of a custom image."));
            builder.AddCustomAttributes(LinearTickMarkBase.TickMarkAscentProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(Unit.Pixel(6)), new System.ComponentModel.DescriptionAttribute("The ascent of the tick mark."));
            builder.AddCustomAttributes(LinearTickMarkBase.TickMarkExtentProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(Unit.Pixel(1)), new System.ComponentModel.DescriptionAttribute("The extent of the tick mark."));
            builder.AddCustomAttributes(LinearTickMarkBase.TickMarkTypeProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(TickMarkType.Diamond), new System.ComponentModel.DescriptionAttribute("The type of tick mark."));
        }

        private static void AddPointerBaseAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(PointerBase.BackgroundProperty, new System.ComponentModel.CategoryAttribute("Brushes"), new System.ComponentModel.DefaultValueAttribute(Brushes.DarkGray), new System.ComponentModel.DescriptionAttribute("The background brush."));
            builder.AddCustomAttributes(PointerBase.BorderBrushProperty, new System.ComponentModel.CategoryAttribute("Brushes"), new System.ComponentModel.DefaultValueAttribute(Brushes.Black), new System.ComponentModel.DescriptionAttribute("The border brush."));
            builder.AddCustomAttributes(PointerBase.BorderDashStyleProperty, new System.ComponentModel.CategoryAttribute("Appearance"), new System.ComponentModel.DefaultValueAttribute(DashStyles.Solid), new System.ComponentModel.DescriptionAttribute("The border dash style."));
            builder.AddCustomAttributes(PointerBase.BorderWidthProperty, new System.ComponentModel.CategoryAttribute("Appearance"), new System.ComponentModel.DefaultValueAttribute(0.0), new System.ComponentModel.DescriptionAttribute("The border width."));
            builder.AddCustomAttributes(PointerBase.CanDragProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(false), new System.ComponentModel.DescriptionAttribute("Whether the mouse can be used to interact with, and change the value of, the pointer."));
            builder.AddCustomAttributes(PointerBase.DampeningMaximumDurationProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(new Duration(System.TimeSpan.FromMilliseconds(750))), new System.ComponentModel.DescriptionAttribute("The maximum Duration of the dampening effect."));
            builder.AddCustomAttributes(PointerBase.DampeningMinimumDurationProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(new Duration(System.TimeSpan.FromMilliseconds(250))), new System.ComponentModel.DescriptionAttribute("The minimum Duration of the dampening effect."));
            builder.AddCustomAttributes(PointerBase.DragCursorProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(Cursors.Hand), new System.ComponentModel.DescriptionAttribute("The Cursor used during drag operations."));
            builder.AddCustomAttributes(PointerBase.HasDropShadowProperty, new System.ComponentModel.CategoryAttribute("Appearance"), new System.ComponentModel.DefaultValueAttribute(true), new System.ComponentModel.DescriptionAttribute("Whether this instance has a drop shadow."));
            builder.AddCustomAttributes(PointerBase.PointerAscentProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(Unit.Empty), new System.ComponentModel.DescriptionAttribute("The ascent of the pointer."));
            builder.AddCustomAttributes(PointerBase.PointerExtentProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(Unit.Empty), new System.ComponentModel.DescriptionAttribute("The extent of the pointer."));
            builder.AddCustomAttributes(PointerBase.ScaleOffsetProperty, new System.ComponentModel.CategoryAttribute("Layout"), new System.ComponentModel.DefaultValueAttribute(Unit.Pixel(0)), new System.ComponentModel.DescriptionAttribute("The offset from the scale based on the ScalePlacement."));
            builder.AddCustomAttributes(PointerBase.ScalePlacementProperty, new System.ComponentModel.CategoryAttribute("Layout"), new System.ComponentModel.DefaultValueAttribute(ScalePlacement.Inside), new System.ComponentModel.DescriptionAttribute("The placement of the pointer relative to the scale."));
            builder.AddCustomAttributes(PointerBase.ValueProperty, new System.ComponentModel.CategoryAttribute("Common Properties"), new System.ComponentModel.DefaultValueAttribute(0.0), new System.ComponentModel.DescriptionAttribute("The value."));
        }
    }
}
