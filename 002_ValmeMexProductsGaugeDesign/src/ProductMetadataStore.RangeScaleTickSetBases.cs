/*
 * Attaches design-time metadata to the gauge library's base types so a visual designer can show
 * them in its property grid. Each private static method takes an AttributeCallbackBuilder and
 * first marks the builder's type as hidden from the toolbox. It then tags that type's dependency
 * properties with a property-grid category, a default value and a one-line description. The
 * methods share no state and none calls another, so their order does not matter; each writes only
 * to the builder it is given. This metadata changes how the designer groups, resets and explains
 * properties, not the values a control starts with.
 */
namespace ValmeMex.Products.Gauge.Design
{
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Media;
	using Microsoft.Windows.Design.Metadata;
	using Microsoft.Windows.Design;

	/// <summary>
	/// Implements the IRegisterMetadata interface to provide design-time functionality with Microsoft® Expression® Interactive Designer or Visual Studio® 2008.
	/// </summary>
	public sealed partial class ProductMetadataStore : IRegisterMetadata
	{
		/// <summary>
		/// Tags the range primitive's properties: its two value bounds go under Common Properties,
		/// its styling under Brushes and Appearance, and its positioning under Layout.
		/// </summary>
		private static void AddRangeBaseAttributes(AttributeCallbackBuilder builder)
		{
			// With no property named, the attributes apply to the type this builder describes.
			// Passing false keeps the base type off the toolbox, while its properties still get
			// the metadata below.
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			// The designer compares a property's current value to its DefaultValueAttribute to
			// decide whether the property counts as set and what a reset restores. Each default
			// here therefore needs to equal the value the dependency property itself registers.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.RangeBase.BackgroundProperty, new CategoryAttribute("Brushes"), new DefaultValueAttribute(Brushes.DarkGoldenrod), new DescriptionAttribute("The background brush."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.RangeBase.BorderBrushProperty, new CategoryAttribute("Brushes"), new DefaultValueAttribute(Brushes.Black), new DescriptionAttribute("The border brush."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.RangeBase.BorderDashStyleProperty, new CategoryAttribute("Appearance"), new DefaultValueAttribute(DashStyles.Solid), new DescriptionAttribute("The border dash style."));
			// The literal is 0.0 so the stored default is a boxed double. A boxed int 0 does not
			// compare equal to a double property value, so an int literal would make the grid
			// treat the width as always set.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.RangeBase.BorderWidthProperty, new CategoryAttribute("Appearance"), new DefaultValueAttribute(0.0), new DescriptionAttribute("The border width."));
			// StartValue and EndValue share the default 0.0, so the grid reports both bounds as
			// default only while the range spans no values.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.RangeBase.EndValueProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(0.0), new DescriptionAttribute("The end value of the range."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.RangeBase.HasDropShadowProperty, new CategoryAttribute("Appearance"), new DefaultValueAttribute(true), new DescriptionAttribute("Whether this instance has a drop shadow."));
			// Per its description, this offset is measured from the side chosen by ScalePlacement,
			// whose default, Outside, is set on the next line.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.RangeBase.ScaleOffsetProperty, new CategoryAttribute("Layout"), new DefaultValueAttribute(ValmeMex.Windows.Unit.Pixel(0)), new DescriptionAttribute("The offset from the scale based on the ScalePlacement."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.RangeBase.ScalePlacementProperty, new CategoryAttribute("Layout"), new DefaultValueAttribute(ValmeMex.Windows.Controls.Gauge.ScalePlacement.Outside), new DescriptionAttribute("The placement of the range relative to the scale."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.RangeBase.StartValueProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(0.0), new DescriptionAttribute("The start value of the range."));
		}

		/// <summary>
		/// Both the background and the rim get three properties: a custom geometry, a custom image
		/// source and an enumerated built-in type. The frame gets only the built-in type.
		/// </summary>
		private static void AddRectangularGaugeBaseAttributes(AttributeCallbackBuilder builder)
		{
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			// A null default makes an unassigned geometry or image show as default, so any
			// assigned value appears as set.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.RectangularGaugeBase.BackgroundGeometryProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The custom geometry for the frame background."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.RectangularGaugeBase.BackgroundImageSourceProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The source of a custom image for the frame background."));
			// 0.88 is a ratio of the frame, so the background is drawn at 88% of its size.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.RectangularGaugeBase.BackgroundSizeRatioProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(0.88), new DescriptionAttribute("The size ratio of frame background."));
			// The built-in defaults differ by layer: the background uses a light gradient, while
			// the frame and rim use the darker gradient.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.RectangularGaugeBase.BackgroundTypeProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(ValmeMex.Windows.Controls.Gauge.RectangularBackgroundType.RoundedRectangleLightGradient), new DescriptionAttribute("The type of frame background rendered."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.RectangularGaugeBase.FrameTypeProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(ValmeMex.Windows.Controls.Gauge.RectangularFrameType.RoundedRectangleDarkerGradient), new DescriptionAttribute("The type of frame rendered."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.RectangularGaugeBase.RimGeometryProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The custom geometry for the rim."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.RectangularGaugeBase.RimImageSourceProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(null), new DescriptionAttribute("The source of a custom image for the rim."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.RectangularGaugeBase.RimTypeProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(ValmeMex.Windows.Controls.Gauge.RectangularRimType.RoundedRectangleDarkerGradient), new DescriptionAttribute("The type of rim rendered."));
		}

		/// <summary>
		/// Tags the scale primitive's properties. Unlike ranges and ticks, it registers a default
		/// background brush but no drop-shadow, offset or placement properties.
		/// </summary>
		private static void AddScaleBaseAttributes(AttributeCallbackBuilder builder)
		{
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.ScaleBase.BackgroundProperty, new CategoryAttribute("Brushes"), new DefaultValueAttribute(Brushes.DarkGray), new DescriptionAttribute("The background brush."));
			// The bar extent default is built with Percentage(90), where the offsets elsewhere use
			// Pixel(0). The default check compares against the value exactly as constructed here.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.ScaleBase.BarExtentProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(ValmeMex.Windows.Unit.Percentage(90)), new DescriptionAttribute("The extent of the bar."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.ScaleBase.BorderBrushProperty, new CategoryAttribute("Brushes"), new DefaultValueAttribute(Brushes.Black), new DescriptionAttribute("The border brush."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.ScaleBase.BorderDashStyleProperty, new CategoryAttribute("Appearance"), new DefaultValueAttribute(DashStyles.Solid), new DescriptionAttribute("The border dash style."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.ScaleBase.BorderWidthProperty, new CategoryAttribute("Appearance"), new DefaultValueAttribute(0.0), new DescriptionAttribute("The border width."));
			// The bar is visible by default, so the BarExtent default above applies to a bar that
			// is shown.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.ScaleBase.IsBarVisibleProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(true), new DescriptionAttribute("Whether the scale renders an associated bar."));
		}

		/// <summary>
		/// Tags the tick primitive's properties. The list follows the range base's border, shadow,
		/// offset and placement entries, drops the background and the value bounds, and adds Angle.
		/// </summary>
		private static void AddTickBaseAttributes(AttributeCallbackBuilder builder)
		{
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			// Angle defaults to 0.0 as a double for the same equality reason as the widths.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.AngleProperty, new CategoryAttribute("Appearance"), new DefaultValueAttribute(0.0), new DescriptionAttribute("The angle used to render the tick."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.BorderBrushProperty, new CategoryAttribute("Brushes"), new DefaultValueAttribute(Brushes.Black), new DescriptionAttribute("The border brush."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.BorderDashStyleProperty, new CategoryAttribute("Appearance"), new DefaultValueAttribute(DashStyles.Solid), new DescriptionAttribute("The border dash style."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.BorderWidthProperty, new CategoryAttribute("Appearance"), new DefaultValueAttribute(0.0), new DescriptionAttribute("The border width."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.HasDropShadowProperty, new CategoryAttribute("Appearance"), new DefaultValueAttribute(true), new DescriptionAttribute("Whether this instance has a drop shadow."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.ScaleOffsetProperty, new CategoryAttribute("Layout"), new DefaultValueAttribute(ValmeMex.Windows.Unit.Pixel(0)), new DescriptionAttribute("The offset from the scale based on the ScalePlacement."));
			// Only the description text differs from the range's placement entry; the default
			// Outside and the Layout category are the same.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.ScalePlacementProperty, new CategoryAttribute("Layout"), new DefaultValueAttribute(ValmeMex.Windows.Controls.Gauge.ScalePlacement.Outside), new DescriptionAttribute("The placement of the tick relative to the scale."));
		}

		/// <summary>
		/// Tags the tick-set primitive's properties, all under Common Properties. They cover the
		/// value span, the interval spacing and how values map along the scale.
		/// </summary>
		private static void AddTickSetBaseAttributes(AttributeCallbackBuilder builder)
		{
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));
			// The interval origin defaults to IntervalOrigin.Zero.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.IntervalOriginProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(ValmeMex.Windows.Controls.Gauge.IntervalOrigin.Zero), new DescriptionAttribute("The interval origin."));
			// IsLogarithmic defaults to false, so LogarithmicBase below applies only once this is
			// switched on, as its description says.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.IsLogarithmicProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(false), new DescriptionAttribute("Whether this tick-set is logarithmic."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.IsReversedProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(false), new DescriptionAttribute("Whether this instance is reversed."));
			// The default base is 10.0, a double, so the grid matches it against a double property
			// value.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.LogarithmicBaseProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(10.0), new DescriptionAttribute("The log base used this tick-set is logarithmic."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.MajorIntervalProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(10.0), new DescriptionAttribute("The major interval."));
			// With these defaults the span runs from 0.0 to 100.0. Dividing that span by the major
			// interval of 10.0 gives 10 major intervals.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.MaximumProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(100.0), new DescriptionAttribute("The maximum value."));
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.MinimumProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(0.0), new DescriptionAttribute("The minimum value."));
			// The minor default of 2.0 divides each 10.0 major interval into 10 / 2 = 5 minor
			// intervals.
			builder.AddCustomAttributes(ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.MinorIntervalProperty, new CategoryAttribute("Common Properties"), new DefaultValueAttribute(2.0), new DescriptionAttribute("The minor interval."));
		}
	}
}
