/*
 * Attaches design-time metadata to the circular gauge part types so a visual designer can show and
 * edit their properties. Each private static method takes an AttributeCallbackBuilder and works
 * only through it. It first hides the type from the toolbox with ToolboxBrowsableAttribute(false),
 * then gives each listed property a category, a default value, a description, or some of these.
 * DefaultValueAttribute is how a designer decides whether a property still holds its default. If a
 * default here differs from the control's real default, the designer can misjudge which values
 * were changed.
 */
#region Using Directives
using System.ComponentModel;

using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.PropertyEditing;
using ValmeMex.Windows;
using GaugeControls = ValmeMex.Windows.Controls.Gauge;
using Primitives = ValmeMex.Windows.Controls.Gauge.Primitives;
#endregion

namespace ValmeMex.Products.Gauge.Design
{
	public sealed partial class ProductMetadataStore : IRegisterMetadata
	{
		#region Private Methods
		/// <summary>
		/// The cap gets only a PointerExtent default and no PointerAscent default, unlike the
		/// marker and needle methods below.
		/// </summary>
		private static void AddCircularPointerCapAttributes(AttributeCallbackBuilder builder)
		{
			// CircularPointerCap
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			// The string "Common Properties" is repeated on every categorised property in this
			// file, so the designer groups them together only while the spellings match exactly.
			builder.AddCustomAttributes(GaugeControls.CircularPointerCap.CapTypeProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(GaugeControls.PointerCapType.CircleConcave), new DescriptionAttribute("The type of cap rendered."));
			// A null default means the designer treats an unset geometry as unchanged. The same
			// pattern is used for the image source below.
			builder.AddCustomAttributes(GaugeControls.CircularPointerCap.GeometryProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The custom geometry."));
			builder.AddCustomAttributes(GaugeControls.CircularPointerCap.ImageSourceProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The source of a custom image."));
			// This flag is filed under "Appearance" rather than "Common Properties", so it shows
			// in a different property-grid group.
			builder.AddCustomAttributes(GaugeControls.CircularPointerCap.IsBackgroundEffectEnabledProperty, new CategoryAttribute("Appearance"), new DefaultValueAttribute(true), new DescriptionAttribute("Whether a special effect should be rendered for the background of the cap."));
			// PointerExtentProperty belongs to the shared PointerBase, but the default is added
			// through this builder. That lets the same base property show a different default on
			// each pointer type: 20 pixels for the cap and the marker, and 100 percent for the
			// needle.
			builder.AddCustomAttributes(Primitives.PointerBase.PointerExtentProperty, new DefaultValueAttribute(Unit.Pixel(20d)));
		}

		/// <summary>
		/// Same shape as the cap method, with MarkerType in place of CapType and an added
		/// PointerAscent default.
		/// </summary>
		private static void AddCircularPointerMarkerAttributes(AttributeCallbackBuilder builder)
		{
			// CircularPointerMarker
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			builder.AddCustomAttributes(GaugeControls.CircularPointerMarker.GeometryProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The custom geometry."));
			builder.AddCustomAttributes(GaugeControls.CircularPointerMarker.ImageSourceProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The source of a custom image."));
			builder.AddCustomAttributes(GaugeControls.CircularPointerMarker.MarkerTypeProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(GaugeControls.PointerMarkerType.Diamond), new DescriptionAttribute("The type of marker rendered."));
			// Ascent and extent are attached with no category or description, so only the
			// designer's default value changes for them.
			builder.AddCustomAttributes(Primitives.PointerBase.PointerAscentProperty, new DefaultValueAttribute(Unit.Pixel(10d)));
			builder.AddCustomAttributes(Primitives.PointerBase.PointerExtentProperty, new DefaultValueAttribute(Unit.Pixel(20d)));
		}

		/// <summary>
		/// The needle is the only pointer here whose size defaults use Unit.Percentage rather than
		/// Unit.Pixel.
		/// </summary>
		private static void AddCircularPointerNeedleAttributes(AttributeCallbackBuilder builder)
		{
			// CircularPointerNeedle
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			builder.AddCustomAttributes(GaugeControls.CircularPointerNeedle.GeometryProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The custom geometry."));
			builder.AddCustomAttributes(GaugeControls.CircularPointerNeedle.ImageSourceProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The source of a custom image."));
			builder.AddCustomAttributes(GaugeControls.CircularPointerNeedle.NeedleTypeProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(GaugeControls.PointerNeedleType.Rectangle), new DescriptionAttribute("The type of needle rendered."));
			// Percentage units make the default size relative rather than a fixed pixel count. For
			// example, 10 percent ascent and 100 percent extent here, against 10 pixels and 20
			// pixels on the marker.
			builder.AddCustomAttributes(Primitives.PointerBase.PointerAscentProperty, new DefaultValueAttribute(Unit.Percentage(10d)));
			builder.AddCustomAttributes(Primitives.PointerBase.PointerExtentProperty, new DefaultValueAttribute(Unit.Percentage(100d)));
		}

		/// <summary>
		/// Both extents default to 5 pixels, so an unedited range has the same thickness at its
		/// start value and its end value.
		/// </summary>
		private static void AddCircularRangeAttributes(AttributeCallbackBuilder builder)
		{
			// CircularRange
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			builder.AddCustomAttributes(GaugeControls.CircularRange.EndExtentProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(Unit.Pixel(5d)), new DescriptionAttribute("The extent of the range at the end value."));
			builder.AddCustomAttributes(GaugeControls.CircularRange.StartExtentProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(Unit.Pixel(5d)), new DescriptionAttribute("The extent of the range at the start value."));
		}

		/// <summary>
		/// The scale's angle defaults describe a full circle: start at 0 degrees and sweep 360
		/// degrees.
		/// </summary>
		private static void AddCircularScaleAttributes(AttributeCallbackBuilder builder)
		{
			// CircularScale
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			// BarExtent comes from ScaleBase and gets only a 5-pixel default here, with no
			// category or description.
			builder.AddCustomAttributes(Primitives.ScaleBase.BarExtentProperty, new DefaultValueAttribute(Unit.Pixel(5d)));
			builder.AddCustomAttributes(GaugeControls.CircularScale.RadiusProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(Unit.Pixel(30d)), new DescriptionAttribute("The radius of the scale."));
			builder.AddCustomAttributes(GaugeControls.CircularScale.StartAngleProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(0d), new DescriptionAttribute("The start angle of the scale."));
			builder.AddCustomAttributes(GaugeControls.CircularScale.SweepAngleProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(360d), new DescriptionAttribute("The sweep angle of the scale."));
			// TickSets is named by a string rather than a dependency-property field.
			// DesignerSerializationVisibility.Content tells the designer to write out the items
			// inside the collection instead of replacing the collection object. It has no
			// DefaultValueAttribute.
			builder.AddCustomAttributes("TickSets", new CategoryAttribute("Common Properties"), new DescriptionAttribute("The tick-set elements within the scale."), new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content));
		}

		/// <summary>
		/// A custom label pairs a single Value, defaulting to 0, with its Text, defaulting to null.
		/// </summary>
		private static void AddCircularTickLabelCustomAttributes(AttributeCallbackBuilder builder)
		{
			// CircularTickLabelCustom
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			builder.AddCustomAttributes(GaugeControls.CircularTickLabelCustom.TextProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The text that should be rendered at the specified value."));
			builder.AddCustomAttributes(GaugeControls.CircularTickLabelCustom.ValueProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(0d), new DescriptionAttribute("The value where the custom tick label should be placed."));
		}

		private static void AddCircularTickLabelMajorAttributes(AttributeCallbackBuilder builder)
		{
			// CircularTickLabelMajor
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			// double.NaN is the default for StartValue and EndValue. Double.Equals treats NaN as
			// equal to itself, so a designer comparing through Equals still sees an untouched NaN
			// as the default, which an == comparison would not.
			builder.AddCustomAttributes(GaugeControls.CircularTickLabelMajor.EndValueProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(double.NaN), new DescriptionAttribute("The last value that should be rendered."));
			// Ticks at the minimum and maximum values default to Always, and only the major label
			// and major tick mark types expose these two properties.
			builder.AddCustomAttributes(GaugeControls.CircularTickLabelMajor.MaximumTickVisibilityProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(GaugeControls.TickVisibility.Always), new DescriptionAttribute("Whether a tick should be rendered at the maximum value."));
			builder.AddCustomAttributes(GaugeControls.CircularTickLabelMajor.MinimumTickVisibilityProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(GaugeControls.TickVisibility.Always), new DescriptionAttribute("Whether a tick should be rendered at the minimum value."));
			// NewItemTypesAttribute(typeof(double)) tells the designer's collection editor to
			// create double items when entries are added to SkipValues.
			builder.AddCustomAttributes(GaugeControls.CircularTickLabelMajor.SkipValuesProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The values that should not be rendered."), new NewItemTypesAttribute(typeof(double)));
			builder.AddCustomAttributes(GaugeControls.CircularTickLabelMajor.StartValueProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(double.NaN), new DescriptionAttribute("The first value that should be rendered."));
		}

		/// <summary>
		/// Same as the major label method minus the two tick-visibility properties.
		/// </summary>
		private static void AddCircularTickLabelMinorAttributes(AttributeCallbackBuilder builder)
		{
			// CircularTickLabelMinor
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			// The minor label keeps the NaN defaults for its start and end values.
			builder.AddCustomAttributes(GaugeControls.CircularTickLabelMinor.EndValueProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(double.NaN), new DescriptionAttribute("The last value that should be rendered."));
			builder.AddCustomAttributes(GaugeControls.CircularTickLabelMinor.SkipValuesProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The values that should not be rendered."), new NewItemTypesAttribute(typeof(double)));
			builder.AddCustomAttributes(GaugeControls.CircularTickLabelMinor.StartValueProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(double.NaN), new DescriptionAttribute("The first value that should be rendered."));
		}

		/// <summary>
		/// The Geometry field is taken from CircularTickMarkBase through the GaugeControls alias.
		/// GaugeControls.Primitives names the same namespace as the Primitives alias.
		/// </summary>
		private static void AddCircularTickMarkCustomAttributes(AttributeCallbackBuilder builder)
		{
			// CircularTickMarkCustom
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			// Registering the base-class Geometry property through this builder gives the custom
			// tick mark the same category, null default and description as the major tick mark
			// below.
			builder.AddCustomAttributes(GaugeControls.Primitives.CircularTickMarkBase.GeometryProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The custom geometry."));
			// The single Value defaults to 0, matching CircularTickLabelCustom, so an unedited
			// custom mark and custom label share a position.
			builder.AddCustomAttributes(GaugeControls.CircularTickMarkCustom.ValueProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(0d), new DescriptionAttribute("The value where the custom tick mark should be placed."));
		}

		/// <summary>
		/// The major tick mark combines the major label's range, visibility and skip properties
		/// with the base tick-mark geometry and size defaults.
		/// </summary>
		private static void AddCircularTickMarkMajorAttributes(AttributeCallbackBuilder builder)
		{
			// CircularTickMarkMajor
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			builder.AddCustomAttributes(GaugeControls.CircularTickMarkMajor.EndValueProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(double.NaN), new DescriptionAttribute("The last value that should be rendered."));
			builder.AddCustomAttributes(GaugeControls.Primitives.CircularTickMarkBase.GeometryProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The custom geometry."));
			// Minimum and maximum visibility default to the same TickVisibility member, so both
			// ends of the range are treated alike unless edited.
			builder.AddCustomAttributes(GaugeControls.CircularTickMarkMajor.MaximumTickVisibilityProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(GaugeControls.TickVisibility.Always), new DescriptionAttribute("Whether a tick should be rendered at the maximum value."));
			builder.AddCustomAttributes(GaugeControls.CircularTickMarkMajor.MinimumTickVisibilityProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(GaugeControls.TickVisibility.Always), new DescriptionAttribute("Whether a tick should be rendered at the minimum value."));
			// SkipValues defaults to null, so the designer treats an absent collection, not an
			// empty one, as unchanged.
			builder.AddCustomAttributes(GaugeControls.CircularTickMarkMajor.SkipValuesProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The values that should not be rendered."), new NewItemTypesAttribute(typeof(double)));
			builder.AddCustomAttributes(GaugeControls.CircularTickMarkMajor.StartValueProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(double.NaN), new DescriptionAttribute("The first value that should be rendered."));
			// Ascent and extent come from CircularTickMarkBase and get only pixel defaults here: 3
			// pixels and 8 pixels. They have no category or description, so these properties keep
			// whatever grouping and text they otherwise have in the designer.
			builder.AddCustomAttributes(GaugeControls.Primitives.CircularTickMarkBase.TickMarkAscentProperty, new DefaultValueAttribute(Unit.Pixel(3d)));
			builder.AddCustomAttributes(GaugeControls.Primitives.CircularTickMarkBase.TickMarkExtentProperty, new DefaultValueAttribute(Unit.Pixel(8d)));
		}
		#endregion
	}
}
