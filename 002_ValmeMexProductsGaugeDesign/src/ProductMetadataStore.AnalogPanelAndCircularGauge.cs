/*
 * Registers design-time metadata for four gauge controls with a visual designer. Each static
 * method receives an AttributeCallbackBuilder for one control type and first sets whether that
 * type shows in the toolbox. It then gives individual properties a property-grid category, a
 * default value and a description. The methods share no state and only add attributes to the
 * builder they are given, so their order does not matter. AnalogPanel and CircularGauge are
 * offered in the toolbox, while AnalogCharacter and CircularPointerBar are hidden.
 */
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows;

using System;
using System.ComponentModel;
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.PropertyEditing;
using ValmeMex.Windows;
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;

namespace ValmeMex.Products.Gauge.Design
{
    public sealed partial class ProductMetadataStore
    {
        /// <summary>
        /// Attaches AnalogPanel metadata. For every property it shares with AnalogCharacter, the
        /// defaults here are the same values AddAnalogCharacterAttributes registers, so a change to
        /// one default should be made in both methods.
        /// </summary>
        static void AddAnalogPanelAttributes(AttributeCallbackBuilder builder)
        {
            // With no property argument the attribute applies to the type itself, so AnalogPanel
            // is listed in the toolbox.
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(AnalogPanel.BorderBrushProperty, new CategoryAttribute("Brushes"), new DefaultValueAttribute(Brushes.Black), new DescriptionAttribute("The border brush."));
            // The literal 0.0 boxes as a double. A boxed int 0 never compares equal to a double
            // value, so a default's literal type has to match the property's type for the designer
            // to recognise the default.
            builder.AddCustomAttributes(AnalogPanel.BorderWidthProperty, new CategoryAttribute("Appearance"), new DefaultValueAttribute(0.0), new DescriptionAttribute("The border width."));
            // The plain 4 boxes as an int, unlike the 0.0 used for BorderWidth, so this default
            // only matches an integer-typed value.
            builder.AddCustomAttributes(AnalogPanel.CharacterCountProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(4), new DescriptionAttribute("The character count of the analog panel."));
            builder.AddCustomAttributes(AnalogPanel.CharacterHorizontalAlignmentProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(RollingAnalogCharacterHorizontalAlignment.Left), new DescriptionAttribute("The horizontal alignment of the analog character."));
            // Unit.Pixel(100.0) makes the default an absolute size of 100 pixels, in contrast to
            // CircularGauge.Radius, which defaults to Unit.Percentage(100.0).
            builder.AddCustomAttributes(AnalogPanel.CharacterSizeProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(Unit.Pixel(100.0)), new DescriptionAttribute("The size of the analog characters."));
            builder.AddCustomAttributes(AnalogPanel.CharacterSpacingProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(5.0), new DescriptionAttribute("The spacing between characters of the analog panel."));
            builder.AddCustomAttributes(AnalogPanel.CharacterVerticalAlignmentProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(RollingAnalogCharacterVerticalAlignment.Bottom), new DescriptionAttribute("The vertical alignment of the analog character."));
            // No dependency-property field is passed here, so the property is named by string.
            // Content serialization writes the collection's items rather than assigning a new
            // collection. NewItemTypes lets the collection editor create AnalogCharacter items,
            // which is how the designer offers that toolbox-hidden type.
            builder.AddCustomAttributes("CustomizedCharacters", new CategoryAttribute("Common Properties"), new DescriptionAttribute("The analog character elements to be customized within the analog panel."), new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content), new NewItemTypesAttribute(typeof(AnalogCharacter)));
            // Together with the minimum below, the default dampening range runs from 0 to 750
            // milliseconds, each bound wrapped in a WPF Duration.
            builder.AddCustomAttributes(AnalogPanel.DampeningMaximumDurationProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(new Duration(TimeSpan.FromMilliseconds(750.0))), new DescriptionAttribute("The maximum Duration of the dampening effect."));
            builder.AddCustomAttributes(AnalogPanel.DampeningMinimumDurationProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(new Duration(TimeSpan.FromMilliseconds(0.0))), new DescriptionAttribute("The minimum Duration of the dampening effect."));
            builder.AddCustomAttributes(AnalogPanel.DimmedBrushProperty, new CategoryAttribute("Brushes"), new DefaultValueAttribute(Brushes.White), new DescriptionAttribute("The dimmed brush, which is used to render the background of character ."));
            builder.AddCustomAttributes(AnalogPanel.ForegroundProperty, new CategoryAttribute("Brushes"), new DefaultValueAttribute(Brushes.Black), new DescriptionAttribute("The foreground brush, which is used to render the foreground of character."));
            // GlassType on the panel is RectangularGaugeBase's RectangularGlassType, whereas
            // CircularGauge.GlassType is a CircularGlassType, so each default has its own type.
            builder.AddCustomAttributes(AnalogPanel.GlassTypeProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(RectangularGlassType.None), new DescriptionAttribute("The glass rendered for the analog panel."));
            // With Minimum at 0 and Maximum at 9, each character defaults to ten possible values,
            // 0 through 9.
            builder.AddCustomAttributes(AnalogPanel.MaximumProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(9), new DescriptionAttribute("The maximum value of the analog character."));
            builder.AddCustomAttributes(AnalogPanel.MinimumProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(0), new DescriptionAttribute("The maximum value of the analog character."));
            builder.AddCustomAttributes(AnalogPanel.PanelVerticalAlignmentProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(RollingAnalogCharacterVerticalAlignment.Bottom), new DescriptionAttribute("The vertical alignment of the analog panel."));
            builder.AddCustomAttributes(AnalogPanel.RollingDirectionProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(RollingAnalogCharacterRollingDirection.DiagonalTopLeft), new DescriptionAttribute("The rolling direction of the analog character."));
            builder.AddCustomAttributes(AnalogPanel.RollingMethodProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(RollingAnalogCharacterRollingMethod.BackAndForth), new DescriptionAttribute("The rolling method of the analog character."));
            // The default is an int 0, so, as with CharacterCount, it matches only an
            // integer-typed value.
            builder.AddCustomAttributes(AnalogPanel.ValueProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(0), new DescriptionAttribute("The value of the analog panel."));
        }

        /// <summary>
        /// Attaches AnalogCharacter metadata. The type is kept out of the toolbox, and the panel's
        /// CustomizedCharacters editor is where its items are created.
        /// </summary>
        static void AddAnalogCharacterAttributes(AttributeCallbackBuilder builder)
        {
            // False hides the type from the toolbox without removing its metadata from the
            // property grid.
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(AnalogCharacter.BorderBrushProperty, new CategoryAttribute("Brushes"), new DefaultValueAttribute(Brushes.Black), new DescriptionAttribute("The border brush."));
            builder.AddCustomAttributes(AnalogCharacter.BorderWidthProperty, new CategoryAttribute("Appearance"), new DefaultValueAttribute(0.0), new DescriptionAttribute("The border width."));
            builder.AddCustomAttributes(AnalogCharacter.DampeningMaximumDurationProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(new Duration(TimeSpan.FromMilliseconds(750.0))), new DescriptionAttribute("The maximum Duration of the dampening effect."));
            builder.AddCustomAttributes(AnalogCharacter.DampeningMinimumDurationProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(new Duration(TimeSpan.FromMilliseconds(0.0))), new DescriptionAttribute("The minimum Duration of the dampening effect."));
            builder.AddCustomAttributes(DigitalGauge.DimmedBrushProperty, new CategoryAttribute("Brushes"), new DefaultValueAttribute(Brushes.White), new DescriptionAttribute("The dimmed brush, which is used to render the background of character."));
            builder.AddCustomAttributes(AnalogCharacter.ForegroundProperty, new CategoryAttribute("Brushes"), new DefaultValueAttribute(Brushes.Black), new DescriptionAttribute("The foreground brush, which is used to render the foreground of character."));
            builder.AddCustomAttributes(AnalogCharacter.CharacterHorizontalAlignmentProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(RollingAnalogCharacterHorizontalAlignment.Left), new DescriptionAttribute("The horizontal alignment of the analog character."));
            // CharacterIndex has no AnalogPanel counterpart in this file. The default of 0 is an
            // int, so it matches only an integer-typed value.
            builder.AddCustomAttributes(AnalogCharacter.CharacterIndexProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(0), new DescriptionAttribute("The index of the analog character to be customized."));
            builder.AddCustomAttributes(AnalogCharacter.CharacterSizeProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(Unit.Pixel(100.0)), new DescriptionAttribute("The size of the analog character."));
            builder.AddCustomAttributes(AnalogCharacter.CharacterVerticalAlignmentProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(RollingAnalogCharacterVerticalAlignment.Bottom), new DescriptionAttribute("The vertical alignment of the analog character."));
            builder.AddCustomAttributes(AnalogCharacter.MaximumProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(9), new DescriptionAttribute("The maximum value of the analog character."));
            builder.AddCustomAttributes(AnalogCharacter.MinimumProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(0), new DescriptionAttribute("The maximum value of the analog character."));
            // RollingDirection and RollingMethod default to the same DiagonalTopLeft and
            // BackAndForth values that the panel registers.
            builder.AddCustomAttributes(AnalogCharacter.RollingDirectionProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(RollingAnalogCharacterRollingDirection.DiagonalTopLeft), new DescriptionAttribute("The rolling direction of the analog character."));
            builder.AddCustomAttributes(AnalogCharacter.RollingMethodProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(RollingAnalogCharacterRollingMethod.BackAndForth), new DescriptionAttribute("The rolling method of the analog character."));
        }

        /// <summary>
        /// Attaches CircularGauge metadata and makes the gauge available in the toolbox.
        /// </summary>
        static void AddCircularGaugeAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(true));
            // A null default means a gauge with no custom geometry assigned shows this property at
            // its default value. BackgroundImageSource, RimGeometry and RimImageSource follow the
            // same pattern.
            builder.AddCustomAttributes(CircularGauge.BackgroundGeometryProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The custom geometry for the frame background."));
            builder.AddCustomAttributes(CircularGauge.BackgroundImageSourceProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The source of a custom image for the frame background."));
            // Sets the background radius as a fraction of the gauge radius. With a ratio of
            // 0.7846, the background spans 78.46% of the radius.
            builder.AddCustomAttributes(CircularGauge.BackgroundRadiusRatioProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(0.7846), new DescriptionAttribute("The radius ratio of frame background."));
            // Both the background type here and the frame type below default to a CircularOrb
            // value, each from its own enum.
            builder.AddCustomAttributes(CircularGauge.BackgroundTypeProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(CircularBackgroundType.CircularOrb), new DescriptionAttribute("The type of frame background rendered."));
            builder.AddCustomAttributes(CircularGauge.FrameTypeProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(CircularFrameType.CircularOrb), new DescriptionAttribute("The type of frame rendered."));
            builder.AddCustomAttributes(CircularGauge.GlassTypeProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(CircularGlassType.None), new DescriptionAttribute("The type of glass rendered."));
            // Unit.Percentage(100.0) makes the default radius relative rather than the fixed pixel
            // sizes used for the analog characters.
            builder.AddCustomAttributes(CircularGauge.RadiusProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(Unit.Percentage(100.0)), new DescriptionAttribute("The radius of the gauge."));
            builder.AddCustomAttributes(CircularGauge.RimGeometryProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The custom geometry for the rim."));
            builder.AddCustomAttributes(CircularGauge.RimImageSourceProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The source of a custom image for the rim."));
            // The rim defaults to CircularMediumRim, while RimGeometry and RimImageSource default
            // to null.
            builder.AddCustomAttributes(CircularGauge.RimTypeProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(CircularRimType.CircularMediumRim), new DescriptionAttribute("The type of rim rendered."));
            // Scales is named by string like CustomizedCharacters and also serializes its
            // contents. It gets no NewItemTypesAttribute here, so no item type is specified for
            // its collection editor.
            builder.AddCustomAttributes("Scales", new CategoryAttribute("Common Properties"), new DescriptionAttribute("The scale elements within the gauge."), new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content));
        }

        /// <summary>
        /// Attaches CircularPointerBar metadata and keeps the pointer bar out of the toolbox.
        /// </summary>
        static void AddCircularPointerBarAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            // The bar origin defaults to PointerBarOrigin.Minimum.
            builder.AddCustomAttributes(CircularPointerBar.BarOriginProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(PointerBarOrigin.Minimum), new DescriptionAttribute("The origin of the bar."));
            // The dependency property is declared on PointerBase but is registered through this
            // builder with only a default of 10 pixels. Unlike the other properties in this file,
            // it gets no category or description here.
            builder.AddCustomAttributes(PointerBase.PointerExtentProperty, new DefaultValueAttribute(Unit.Pixel(10.0)));
        }
    }
}
