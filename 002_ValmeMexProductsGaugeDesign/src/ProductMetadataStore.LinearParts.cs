/*
 * Supplies design-time metadata for the linear gauge parts. Each private static method receives an
 * AttributeCallbackBuilder bound to one part type and attaches attributes to that type and its
 * properties. Every method first hides the type from the toolbox, then gives properties a
 * category, a default value and a description for the property grid. For collection properties it
 * also names the item types that can be added and asks the designer to serialize the collection's
 * contents. The methods share no state and can run in any order, since each one only adds
 * attributes to the builder it is given.
 */
namespace ValmeMex.Products.Gauge.Design
{
    using Windows.Controls.Gauge;
    using Windows.Controls.Gauge.Primitives;
    using System.ComponentModel;
    using System.Windows;
    using Microsoft.Windows.Design;
    using Microsoft.Windows.Design.Metadata;
    using Microsoft.Windows.Design.PropertyEditing;
    using Windows;

    public sealed partial class ProductMetadataStore : IRegisterMetadata
    {
        #region Internal Members
        /// <summary>
        /// Describes LinearPointerBar. The last call targets PointerBase.PointerAscentProperty, a
        /// property declared on the base class, so the 10 px default given here applies through
        /// this builder's type, while the marker method below gives the same property a 20 px
        /// default.
        /// </summary>
        private static void AddLinearPointerBarAttributes(AttributeCallbackBuilder builder)
        {
            // Passed with no property, the attribute lands on the type itself; false keeps the
            // type off the toolbox, although the tick-set's Pointers collection still lists it as
            // an item type that can be added.
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));

            // The designer compares a property's value with its DefaultValueAttribute to decide
            // whether the property counts as set, so the defaults given here need to agree with
            // the properties' own defaults or unchanged values show as changed.
            builder.AddCustomAttributes(
                LinearPointerBar.BarOriginProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(PointerBarOrigin.Minimum),
                new DescriptionAttribute("The origin of the bar."));
            builder.AddCustomAttributes(
                LinearPointerBar.BarTypeProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(PointerBarType.Rectangle),
                new DescriptionAttribute("The type of bar rendered."));

            // Only a default is attached here, with no category or description, so this call does
            // not place the property under Common Properties.
            builder.AddCustomAttributes(
                PointerBase.PointerAscentProperty,
                new DefaultValueAttribute(Unit.Pixel(10d)));
        }

        /// <summary>
        /// Describes LinearPointerMarker: Geometry and ImageSource default to null, MarkerType to
        /// Circle, and the size comes from the two base-class properties at the end.
        /// </summary>
        private static void AddLinearPointerMarkerAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));

            builder.AddCustomAttributes(
                LinearPointerMarker.GeometryProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(null),
                new DescriptionAttribute("The custom geometry."));
            builder.AddCustomAttributes(
                LinearPointerMarker.ImageSourceProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(null),
                new DescriptionAttribute("The source of a custom image."));
            builder.AddCustomAttributes(
                LinearPointerMarker.MarkerTypeProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(PointerMarkerType.Circle),
                new DescriptionAttribute("The type of marker rendered."));

            // Through the base-class properties the marker gets a 20 px ascent and a 10 px extent,
            // against the bar's 10 px ascent and no extent entry at all.
            builder.AddCustomAttributes(
                PointerBase.PointerAscentProperty,
                new DefaultValueAttribute(Unit.Pixel(20d)));
            builder.AddCustomAttributes(
                PointerBase.PointerExtentProperty,
                new DefaultValueAttribute(Unit.Pixel(10d)));
        }

        /// <summary>
        /// Describes LinearRange. Start and end ascent both default to 5 px, so by this metadata a
        /// range that has not been edited has the same ascent at both ends.
        /// </summary>
        private static void AddLinearRangeAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));

            builder.AddCustomAttributes(
                LinearRange.EndAscentProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(Unit.Pixel(5d)),
                new DescriptionAttribute("The ascent of the range at the end value."));
            builder.AddCustomAttributes(
                LinearRange.StartAscentProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(Unit.Pixel(5d)),
                new DescriptionAttribute("The ascent of the range at the start value."));
        }

        /// <summary>
        /// Describes LinearScale: a 5 px default for the bar ascent and metadata for the TickSets
        /// collection.
        /// </summary>
        private static void AddLinearScaleAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));

            builder.AddCustomAttributes(
                LinearScale.BarAscentProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(Unit.Pixel(5d)),
                new DescriptionAttribute("The ascent of the bar."));
            // TickSets is named by its string rather than by a property field, like the three
            // collections in the tick-set method. Content visibility makes the designer write out
            // the collection's items instead of the collection object; no NewItemTypesAttribute is
            // given for it.
            builder.AddCustomAttributes(
                "TickSets",
                new CategoryAttribute("Common Properties"),
                new DescriptionAttribute("The tick-set elements within the scale."),
                new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content));
        }

        /// <summary>
        /// Describes LinearTickLabelCustom. Text defaults to null and Value to 0, so by this
        /// metadata a new custom label sits at value 0 with no text until both are set.
        /// </summary>
        private static void AddLinearTickLabelCustomAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));

            builder.AddCustomAttributes(
                LinearTickLabelCustom.TextProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(null),
                new DescriptionAttribute("The text that should be rendered at the specified value."));
            builder.AddCustomAttributes(
                LinearTickLabelCustom.ValueProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(0d),
                new DescriptionAttribute("The value where the custom tick label should be placed."));
        }

        /// <summary>
        /// Describes LinearTickLabelMajor. Start and end default to double.NaN rather than 0, so a
        /// start or end of 0 entered in the designer differs from the default and counts as set.
        /// </summary>
        private static void AddLinearTickLabelMajorAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));

            builder.AddCustomAttributes(
                LinearTickLabelMajor.EndValueProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(double.NaN),
                new DescriptionAttribute("The last value that should be rendered."));
            // Both tick-visibility defaults are TickVisibility.Always, one for the maximum end of
            // the range and one for the minimum end.
            builder.AddCustomAttributes(
                LinearTickLabelMajor.MaximumTickVisibilityProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(TickVisibility.Always),
                new DescriptionAttribute("Whether a tick should be rendered at the maximum value."));
            builder.AddCustomAttributes(
                LinearTickLabelMajor.MinimumTickVisibilityProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(TickVisibility.Always),
                new DescriptionAttribute("Whether a tick should be rendered at the minimum value."));
            // NewItemTypesAttribute with typeof(double) lets the collection editor for SkipValues
            // create new double items, the type of the values to leave out; the default for the
            // collection itself is null.
            builder.AddCustomAttributes(
                LinearTickLabelMajor.SkipValuesProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(null),
                new DescriptionAttribute("The values that should not be rendered."),
                new NewItemTypesAttribute(typeof(double)));
            builder.AddCustomAttributes(
                LinearTickLabelMajor.StartValueProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(double.NaN),
                new DescriptionAttribute("The first value that should be rendered."));
        }

        /// <summary>
        /// Describes LinearTickLabelMinor with the same start, end and skip-values entries as the
        /// major label method, but without the two tick-visibility properties.
        /// </summary>
        private static void AddLinearTickLabelMinorAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));

            builder.AddCustomAttributes(
                LinearTickLabelMinor.EndValueProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(double.NaN),
                new DescriptionAttribute("The last value that should be rendered."));
            builder.AddCustomAttributes(
                LinearTickLabelMinor.SkipValuesProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(null),
                new DescriptionAttribute("The values that should not be rendered."),
                new NewItemTypesAttribute(typeof(double)));
            builder.AddCustomAttributes(
                LinearTickLabelMinor.StartValueProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(double.NaN),
                new DescriptionAttribute("The first value that should be rendered."));
        }

        /// <summary>
        /// Describes LinearTickMarkCustom. Geometry is registered through
        /// LinearTickMarkBase.GeometryProperty, the base-class field, while Value comes from
        /// LinearTickMarkCustom itself and defaults to 0.
        /// </summary>
        private static void AddLinearTickMarkCustomAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));

            builder.AddCustomAttributes(
                LinearTickMarkBase.GeometryProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(null),
                new DescriptionAttribute("The custom geometry."));
            builder.AddCustomAttributes(
                LinearTickMarkCustom.ValueProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(0d),
                new DescriptionAttribute("The value where the custom tick mark should be placed."));
        }

        /// <summary>
        /// Describes LinearTickMarkMajor: the same start, end, skip-values and tick-visibility
        /// entries as the major label, plus Geometry through the base-class field and the two mark
        /// size defaults.
        /// </summary>
        private static void AddLinearTickMarkMajorAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));

            builder.AddCustomAttributes(
                LinearTickMarkMajor.EndValueProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(double.NaN),
                new DescriptionAttribute("The last value that should be rendered."));
            builder.AddCustomAttributes(
                LinearTickMarkBase.GeometryProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(null),
                new DescriptionAttribute("The custom geometry."));
            builder.AddCustomAttributes(
                LinearTickMarkMajor.MaximumTickVisibilityProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(TickVisibility.Always),
                new DescriptionAttribute("Whether a tick should be rendered at the maximum value."));
            builder.AddCustomAttributes(
                LinearTickMarkMajor.MinimumTickVisibilityProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(TickVisibility.Always),
                new DescriptionAttribute("Whether a tick should be rendered at the minimum value."));
            builder.AddCustomAttributes(
                LinearTickMarkMajor.SkipValuesProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(null),
                new DescriptionAttribute("The values that should not be rendered."),
                new NewItemTypesAttribute(typeof(double)));
            builder.AddCustomAttributes(
                LinearTickMarkMajor.StartValueProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(double.NaN),
                new DescriptionAttribute("The first value that should be rendered."));
            // Major marks default to 8 px ascent and 3 px extent; the minor method uses 4 px and 2
            // px, so a new major mark has twice the minor ascent. As with the pointer sizes, no
            // category or description is attached.
            builder.AddCustomAttributes(
                LinearTickMarkMajor.TickMarkAscentProperty,
                new DefaultValueAttribute(Unit.Pixel(8d)));
            builder.AddCustomAttributes(
                LinearTickMarkMajor.TickMarkExtentProperty,
                new DefaultValueAttribute(Unit.Pixel(3d)));
        }

        /// <summary>
        /// Describes LinearTickMarkMinor. Unlike the major and custom mark methods, Geometry here
        /// comes from LinearTickMarkMinor.GeometryProperty, and there are no tick-visibility
        /// entries.
        /// </summary>
        private static void AddLinearTickMarkMinorAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));

            builder.AddCustomAttributes(
                LinearTickMarkMinor.EndValueProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(double.NaN),
                new DescriptionAttribute("The last value that should be rendered."));
            builder.AddCustomAttributes(
                LinearTickMarkMinor.GeometryProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(null),
                new DescriptionAttribute("The custom geometry."));
            builder.AddCustomAttributes(
                LinearTickMarkMinor.SkipValuesProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(null),
                new DescriptionAttribute("The values that should not be rendered."),
                new NewItemTypesAttribute(typeof(double)));
            builder.AddCustomAttributes(
                LinearTickMarkMinor.StartValueProperty,
                new CategoryAttribute("Common Properties"),
                new DefaultValueAttribute(double.NaN),
                new DescriptionAttribute("The first value that should be rendered."));
            builder.AddCustomAttributes(
                LinearTickMarkMinor.TickMarkAscentProperty,
                new DefaultValueAttribute(Unit.Pixel(4d)));
            builder.AddCustomAttributes(
                LinearTickMarkMinor.TickMarkExtentProperty,
                new DefaultValueAttribute(Unit.Pixel(2d)));
        }

        /// <summary>
        /// Describes the three collections of a tick-set, each named by string and each serialized
        /// by content.
        /// </summary>
        private static void AddLinearTickSetAttributes(AttributeCallbackBuilder builder)
        {
            builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));

            // Pointers offers exactly two item types, the bar and the marker, which are the two
            // pointer types described above.
            builder.AddCustomAttributes(
                "Pointers",
                new CategoryAttribute("Common Properties"),
                new DescriptionAttribute("The pointer elements within the tick-set."),
                new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content),
                new NewItemTypesAttribute(typeof(LinearPointerBar), typeof(LinearPointerMarker)));
            // Ranges lists no item types, unlike Pointers and Ticks.
            builder.AddCustomAttributes(
                "Ranges",
                new CategoryAttribute("Common Properties"),
                new DescriptionAttribute("The range elements within the tick-set."),
                new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content));
            // Ticks offers all six label and mark types, the custom, major and minor label and the
            // custom, major and minor mark, so one collection holds both labels and marks.
            builder.AddCustomAttributes(
                "Ticks",
                new CategoryAttribute("Common Properties"),
                new DescriptionAttribute("The tick mark and label elements within the tick-set."),
                new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content),
                new NewItemTypesAttribute(typeof(LinearTickLabelCustom), typeof(LinearTickLabelMajor), typeof(LinearTickLabelMinor), typeof(LinearTickMarkCustom), typeof(LinearTickMarkMajor), typeof(LinearTickMarkMinor)));
        }
        #endregion
    }
}
