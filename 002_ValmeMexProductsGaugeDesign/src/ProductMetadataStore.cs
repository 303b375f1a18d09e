/*
 * Builds the design-time attribute table for the gauge control library and hands it to the
 * designer's MetadataStore. The IRegisterMetadata.Register method fills one AttributeTableBuilder
 * with per-type callbacks. Every type first gets an inline delegate that sets ToolboxBrowsable
 * false. Most types then get a named Add...Attributes method, registered second, which supplies
 * the rest of that type's designer attributes, while CircularPointerBase and CircularTickLabelBase
 * carry their property categories, defaults and descriptions inline. CODE_ANALYSIS is defined
 * because SuppressMessageAttribute is conditional on that symbol, so without it the compiler would
 * drop the two suppressions on the class.
 */
#define CODE_ANALYSIS

namespace ValmeMex.Products.Gauge.Design
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media;
    using Microsoft.Windows.Design;
    using Microsoft.Windows.Design.Metadata;
    using ValmeMex.Windows.Controls.Gauge;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// Represents the metadata store of all assemblies in the product suite.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed partial class ProductMetadataStore : IRegisterMetadata
    {
        /// <summary>
        /// Registers the static metadata.
        /// </summary>
        void IRegisterMetadata.Register()
        {
            // One builder collects every callback below, and nothing reaches the designer until
            // CreateTable turns it into a table at the very end of Register.
            AttributeTableBuilder attributeTableBuilder = new AttributeTableBuilder();
            // AddCallback defers the attribute work until the designer first asks for metadata on
            // the given type, so the delegate bodies do not run during Register itself. A type's
            // callbacks run in the order added, and a later attribute of the same kind replaces an
            // earlier one, so each type's attribute method is added after its inline callback.
            attributeTableBuilder.AddCallback(typeof(CircularPointerBase), delegate(AttributeCallbackBuilder builder)
            {
                // The overload that takes only attributes targets the type itself. The next line
                // uses the overload that also takes a DependencyProperty identifier, which
                // attaches the attributes to that property as the designer's property grid shows
                // it.
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
                // CircularPointerBase has no named Add...Attributes callback, so this line is the
                // only place its pointer-direction category, default and description are set. The
                // DefaultValue should equal the default the property is registered with, because
                // the property grid compares the current value against it to decide whether the
                // value counts as set.
                builder.AddCustomAttributes(CircularPointerBase.PointerDirectionProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(CircularPointerDirection.Clockwise), new DescriptionAttribute("The moving direction of the circular pointer when sweep angle is 360 degree."));
            });
            // CircularTickBase gets only this inline callback, as do GaugeElement,
            // LinearPointerBase and LinearTickBase further down, so the toolbox setting is the
            // only designer attribute the table gives these types.
            attributeTableBuilder.AddCallback(typeof(CircularTickBase), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(CircularTickLabelBase), delegate(AttributeCallbackBuilder builder)
            {
                // Besides the toolbox setting, EditorBrowsable Never keeps the type out of
                // code-editor completion lists. CircularTickLabelBase is the only type in this
                // table that gets this attribute.
                builder.AddCustomAttributes(new EditorBrowsableAttribute(EditorBrowsableState.Never), new ToolboxBrowsableAttribute(false));
                // The font defaults are read from SystemFonts when this callback runs, which is
                // when the designer first asks about CircularTickLabelBase. They therefore follow
                // the message font of the machine running the designer rather than fixed values.
                builder.AddCustomAttributes(CircularTickLabelBase.FontFamilyProperty, new CategoryAttribute("Text"), new DefaultValueAttribute(SystemFonts.MessageFontFamily), new DescriptionAttribute("The font family."));
                // Category names are plain strings, so the four font properties form one Text
                // group only while each line spells it exactly the same way, and a misspelling
                // would create a separate group.
                builder.AddCustomAttributes(CircularTickLabelBase.FontSizeProperty, new CategoryAttribute("Text"), new DefaultValueAttribute(SystemFonts.MessageFontSize), new DescriptionAttribute("The font size."));
                builder.AddCustomAttributes(CircularTickLabelBase.FontStyleProperty, new CategoryAttribute("Text"), new DefaultValueAttribute(SystemFonts.MessageFontStyle), new DescriptionAttribute("The font style."));
                builder.AddCustomAttributes(CircularTickLabelBase.FontWeightProperty, new CategoryAttribute("Text"), new DefaultValueAttribute(SystemFonts.MessageFontWeight), new DescriptionAttribute("The font weight."));
                // Brushes.Black is a shared, frozen brush, so using it as the default-value object
                // does not create a new brush each time the callback runs.
                builder.AddCustomAttributes(CircularTickLabelBase.ForegroundProperty, new CategoryAttribute("Brushes"), new DefaultValueAttribute(System.Windows.Media.Brushes.Black), new DescriptionAttribute("The foreground brush."));
                // {0:G} is composite-format syntax for the first argument in general format. With
                // string.Format it turns 1234.5 into 1234.5 and 0.00001 into 1E-05.
                builder.AddCustomAttributes(CircularTickLabelBase.TextFormatProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute("{0:G}"), new DescriptionAttribute("The text format."));
                // Enum defaults such as TextOrientation.Normal and TextRounding.NoRounding have to
                // be members of the property's own type. A value of another type never compares
                // equal, so the designer would never treat the current value as the default.
                builder.AddCustomAttributes(CircularTickLabelBase.TextOrientationProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(TextOrientation.Normal), new DescriptionAttribute("The text orientation."));
                builder.AddCustomAttributes(CircularTickLabelBase.TextRoundingProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(TextRounding.NoRounding), new DescriptionAttribute("The text rounding mode."));
            });
            // CircularTickMarkBase is the first type with two callbacks, and both run for it in
            // the order added whenever the designer builds its metadata.
            attributeTableBuilder.AddCallback(typeof(CircularTickMarkBase), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // A method group can stand in for the inline delegate because AddCallback takes an
            // AttributeCallback that receives the same AttributeCallbackBuilder.
            // AddCircularTickMarkBaseAttributes must therefore take that single parameter and
            // return void.
            attributeTableBuilder.AddCallback(typeof(CircularTickMarkBase), AddCircularTickMarkBaseAttributes);
            attributeTableBuilder.AddCallback(typeof(GaugeBase), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // GaugeBase follows the usual pair: the toolbox setting first, then its named method,
            // whose attributes are applied second.
            attributeTableBuilder.AddCallback(typeof(GaugeBase), AddGaugeBaseAttributes);
            attributeTableBuilder.AddCallback(typeof(GaugeElement), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(LinearPointerBase), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(LinearTickBase), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(LinearTickLabelBase), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // LinearTickLabelBase gets its text and format attributes from the named method,
            // unlike the circular label base, whose properties are described inline above.
            attributeTableBuilder.AddCallback(typeof(LinearTickLabelBase), AddLinearTickLabelBaseAttributes);
            attributeTableBuilder.AddCallback(typeof(LinearTickMarkBase), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(LinearTickMarkBase), AddLinearTickMarkBaseAttributes);
            attributeTableBuilder.AddCallback(typeof(PointerBase), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // PointerBase is registered as its own type, separate from the circular and linear
            // pointer bases. Each type key gets only the callbacks added for it here.
            attributeTableBuilder.AddCallback(typeof(PointerBase), AddPointerBaseAttributes);
            attributeTableBuilder.AddCallback(typeof(RangeBase), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // WPF's own RangeBase lives in System.Windows.Controls.Primitives, which this file
            // does not import, so the name here binds to a type from the imported gauge
            // namespaces.
            attributeTableBuilder.AddCallback(typeof(RangeBase), AddRangeBaseAttributes);
            attributeTableBuilder.AddCallback(typeof(RectangularGaugeBase), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(RectangularGaugeBase), AddRectangularGaugeBaseAttributes);
            attributeTableBuilder.AddCallback(typeof(ScaleBase), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // ScaleBase and the TickBase and TickSetBase entries below follow the same two-step
            // pattern as the other base types.
            attributeTableBuilder.AddCallback(typeof(ScaleBase), AddScaleBaseAttributes);
            attributeTableBuilder.AddCallback(typeof(TickBase), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(TickBase), AddTickBaseAttributes);
            attributeTableBuilder.AddCallback(typeof(TickSetBase), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // TickSetBase is the last of the base types. The entries that follow are the concrete
            // controls and their parts.
            attributeTableBuilder.AddCallback(typeof(TickSetBase), AddTickSetBaseAttributes);
            // From here on, concrete types are hidden from the toolbox as well, unless their
            // attribute method shows them (the panel, the gauges, the LED and the switch). Because
            // each type has its own callbacks, whether a type is browsable can be changed by
            // editing its entries alone without touching the others.
            attributeTableBuilder.AddCallback(typeof(AnalogPanel), delegate(AttributeCallbackBuilder builder)
            {
                // This is AnalogPanel's toolbox setting; any further designer attributes for the
                // panel come from AddAnalogPanelAttributes, registered on the next line.
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(AnalogPanel), AddAnalogPanelAttributes);
            attributeTableBuilder.AddCallback(typeof(AnalogCharacter), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // AnalogCharacter has the same two callbacks as AnalogPanel, queued in the same order.
            attributeTableBuilder.AddCallback(typeof(AnalogCharacter), AddAnalogCharacterAttributes);
            // The gauges, their pointers, ranges, scales and ticks are all registered here with
            // toolbox browsing turned off; the gauge, LED and switch methods turn it back on. Any
            // other type that should appear in the toolbox needs its entry changed to
            // ToolboxBrowsable true.
            attributeTableBuilder.AddCallback(typeof(CircularGauge), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // CircularGauge's own attributes come from AddCircularGaugeAttributes, which runs
            // after the inline toolbox setting above.
            attributeTableBuilder.AddCallback(typeof(CircularGauge), AddCircularGaugeAttributes);
            attributeTableBuilder.AddCallback(typeof(CircularPointerBar), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // The four circular pointer kinds (bar, cap, marker and needle) each have their own
            // pair of callbacks, so changing one does not affect the others.
            attributeTableBuilder.AddCallback(typeof(CircularPointerBar), AddCircularPointerBarAttributes);
            attributeTableBuilder.AddCallback(typeof(CircularPointerCap), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(CircularPointerCap), AddCircularPointerCapAttributes);
            attributeTableBuilder.AddCallback(typeof(CircularPointerMarker), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(CircularPointerMarker), AddCircularPointerMarkerAttributes);
            attributeTableBuilder.AddCallback(typeof(CircularPointerNeedle), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(CircularPointerNeedle), AddCircularPointerNeedleAttributes);
            attributeTableBuilder.AddCallback(typeof(CircularRange), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(CircularRange), AddCircularRangeAttributes);
            attributeTableBuilder.AddCallback(typeof(CircularScale), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // CircularScale gets its own callbacks, separate from those for ScaleBase.
            attributeTableBuilder.AddCallback(typeof(CircularScale), AddCircularScaleAttributes);
            attributeTableBuilder.AddCallback(typeof(CircularTickLabelCustom), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // Custom, major and minor tick labels are three separate types, each with its own
            // pair, and the same holds for the tick marks that follow.
            attributeTableBuilder.AddCallback(typeof(CircularTickLabelCustom), AddCircularTickLabelCustomAttributes);
            attributeTableBuilder.AddCallback(typeof(CircularTickLabelMajor), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(CircularTickLabelMajor), AddCircularTickLabelMajorAttributes);
            attributeTableBuilder.AddCallback(typeof(CircularTickLabelMinor), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(CircularTickLabelMinor), AddCircularTickLabelMinorAttributes);
            attributeTableBuilder.AddCallback(typeof(CircularTickMarkCustom), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(CircularTickMarkCustom), AddCircularTickMarkCustomAttributes);
            attributeTableBuilder.AddCallback(typeof(CircularTickMarkMajor), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(CircularTickMarkMajor), AddCircularTickMarkMajorAttributes);
            attributeTableBuilder.AddCallback(typeof(CircularTickMarkMinor), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(CircularTickMarkMinor), AddCircularTickMarkMinorAttributes);
            attributeTableBuilder.AddCallback(typeof(CircularTickSet), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // CircularTickSet is the last circular entry. The linear counterparts follow after the
            // digital gauge.
            attributeTableBuilder.AddCallback(typeof(CircularTickSet), AddCircularTickSetAttributes);
            attributeTableBuilder.AddCallback(typeof(DigitalGauge), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // DigitalGauge is one of three types given a third callback in the middle. The
            // callbacks run as the inline toolbox setting, then HideDigitalGaugeFromToolbox, then
            // AddDigitalGaugeAttributes, so attributes from the last of them are applied after the
            // other two.
            attributeTableBuilder.AddCallback(typeof(DigitalGauge), HideDigitalGaugeFromToolbox);
            attributeTableBuilder.AddCallback(typeof(DigitalGauge), AddDigitalGaugeAttributes);
            attributeTableBuilder.AddCallback(typeof(LinearGauge), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // LinearGauge repeats the three-callback order used for DigitalGauge: the inline
            // setting, then the named hide method, then its attribute method last.
            attributeTableBuilder.AddCallback(typeof(LinearGauge), HideLinearGaugeFromToolbox);
            attributeTableBuilder.AddCallback(typeof(LinearGauge), AddLinearGaugeAttributes);
            attributeTableBuilder.AddCallback(typeof(Led), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // Led is the third type with a middle callback. Every other type in the table has at
            // most the inline delegate plus one named method.
            attributeTableBuilder.AddCallback(typeof(Led), HideLedFromToolbox);
            attributeTableBuilder.AddCallback(typeof(Led), AddLedAttributes);
            attributeTableBuilder.AddCallback(typeof(LinearPointerBar), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // The linear pointer, range, scale, tick and tick-set types from here down use the
            // plain two-callback pattern.
            attributeTableBuilder.AddCallback(typeof(LinearPointerBar), AddLinearPointerBarAttributes);
            attributeTableBuilder.AddCallback(typeof(LinearPointerMarker), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(LinearPointerMarker), AddLinearPointerMarkerAttributes);
            attributeTableBuilder.AddCallback(typeof(LinearRange), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(LinearRange), AddLinearRangeAttributes);
            attributeTableBuilder.AddCallback(typeof(LinearScale), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(LinearScale), AddLinearScaleAttributes);
            attributeTableBuilder.AddCallback(typeof(LinearTickLabelCustom), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(LinearTickLabelCustom), AddLinearTickLabelCustomAttributes);
            attributeTableBuilder.AddCallback(typeof(LinearTickLabelMajor), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(LinearTickLabelMajor), AddLinearTickLabelMajorAttributes);
            attributeTableBuilder.AddCallback(typeof(LinearTickLabelMinor), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(LinearTickLabelMinor), AddLinearTickLabelMinorAttributes);
            attributeTableBuilder.AddCallback(typeof(LinearTickMarkCustom), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(LinearTickMarkCustom), AddLinearTickMarkCustomAttributes);
            attributeTableBuilder.AddCallback(typeof(LinearTickMarkMajor), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(LinearTickMarkMajor), AddLinearTickMarkMajorAttributes);
            attributeTableBuilder.AddCallback(typeof(LinearTickMarkMinor), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // LinearTickMarkMinor completes the linear tick types, each of which has its own pair
            // of callbacks.
            attributeTableBuilder.AddCallback(typeof(LinearTickMarkMinor), AddLinearTickMarkMinorAttributes);
            attributeTableBuilder.AddCallback(typeof(LinearTickSet), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            attributeTableBuilder.AddCallback(typeof(LinearTickSet), AddLinearTickSetAttributes);
            attributeTableBuilder.AddCallback(typeof(ToggleSwitch), delegate(AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
            });
            // ToggleSwitch is the last registration, and it has no middle hide callback, so its
            // named method runs directly after the inline toolbox setting.
            attributeTableBuilder.AddCallback(typeof(ToggleSwitch), AddToggleSwitchAttributes);
            // CreateTable captures only the callbacks queued before it, so an AddCallback placed
            // after this line would never reach the designer. AddAttributeTable then registers the
            // table with the designer's metadata store, where the deferred callbacks run on
            // demand.
            MetadataStore.AddAttributeTable(attributeTableBuilder.CreateTable());
        }
    }
}
