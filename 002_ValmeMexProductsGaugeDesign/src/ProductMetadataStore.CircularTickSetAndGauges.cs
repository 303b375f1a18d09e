namespace ValmeMex.Products.Gauge.Design
{
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using Microsoft.Windows.Design;
	using Microsoft.Windows.Design.Metadata;
	using Microsoft.Windows.Design.PropertyEditing;
	using ValmeMex.Windows;
	using ValmeMex.Windows.Controls.Gauge;
	using ValmeMex.Windows.Controls.Gauge.Primitives;

	/// <summary>
	/// Class to register attribute tables.
	/// </summary>
	public sealed partial class ProductMetadataStore : IRegisterMetadata
	{
		#region Attribute Callbacks

		/// <summary>
		/// Attribute callback for non-browsable members.
		/// </summary>
		private static void AddCircularTickMarkMinorAttributes(AttributeCallbackBuilder builder)
		{
			// Hide members from the toolbox.
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));

			// Gets or sets a value that represents the last value that should be rendered.
			builder.AddCustomAttributes(CircularTickMarkMinor.EndValueProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(double.NaN),
				new DescriptionAttribute("The last value that should be rendered."));

			// Gets or sets the custom geometry.
			builder.AddCustomAttributes(CircularTickMarkBase.GeometryProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(null),
				new DescriptionAttribute("The custom geometry."));

			// Gets or sets the values that should not be rendered.
			builder.AddCustomAttributes(CircularTickMarkMinor.SkipValuesProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(null),
				new DescriptionAttribute("The values that should not be rendered."),
				new NewItemTypesAttribute(typeof(double)));

			// Gets or sets a value that represents the first value that should be rendered.
			builder.AddCustomAttributes(CircularTickMarkMinor.StartValueProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(double.NaN),
				new DescriptionAttribute("The first value that should be rendered."));

			// Gets or sets the tick height.
			builder.AddCustomAttributes(CircularTickMarkBase.TickMarkAscentProperty,
				new DefaultValueAttribute(Unit.Pixel(2)));

			// Gets or sets the tick thickness.
			builder.AddCustomAttributes(CircularTickMarkBase.TickMarkExtentProperty,
				new DefaultValueAttribute(Unit.Pixel(4)));
		}

		/// <summary>
		/// Attribute callback for non-browsable members.
		/// </summary>
		private static void AddCircularTickSetAttributes(AttributeCallbackBuilder builder)
		{
			// Hide members from the toolbox.
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(false));

			// Gets the child pointer elements within the tick set.
			builder.AddCustomAttributes("Pointers",
				new CategoryAttribute("Common Properties"),
				new DescriptionAttribute("The pointer elements within the tick-set."),
				new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content),
				new NewItemTypesAttribute(typeof(CircularPointerBar),
					typeof(CircularPointerCap),
					typeof(CircularPointerMarker),
					typeof(CircularPointerNeedle)));

			// Gets the range elements within the tick set.
			builder.AddCustomAttributes("Ranges",
				new CategoryAttribute("Common Properties"),
				new DescriptionAttribute("The range elements within the tick-set."),
				new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content));

			// Gets the tick elements within the tick set.
			builder.AddCustomAttributes("Ticks",
				new CategoryAttribute("Common Properties"),
				new DescriptionAttribute("The tick mark and label elements within the tick-set."),
				new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content),
				new NewItemTypesAttribute(typeof(CircularTickLabelCustom),
					typeof(CircularTickLabelMajor),
					typeof(CircularTickLabelMinor),
					typeof(CircularTickMarkCustom),
					typeof(CircularTickMarkMajor),
					typeof(CircularTickMarkMinor)));
		}

		/// <summary>
		/// Attribute callback for browsable members.
		/// </summary>
		private static void AddDigitalGaugeAttributes(AttributeCallbackBuilder builder)
		{
			// Show members in the toolbox.
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(true));

			// Gets or sets the blinking interval of Led.
			builder.AddCustomAttributes(DigitalGauge.BlinkIntervalProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(new Duration(TimeSpan.FromMilliseconds(500))),
				new DescriptionAttribute("The blinking interval of Led to be rendered."));

			// Gets or sets the number of characters.
			builder.AddCustomAttributes(DigitalGauge.CharacterCountProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(10),
				new DescriptionAttribute("The number of characters displayed."));

			// Gets or sets the height of the characters.
			builder.AddCustomAttributes(DigitalGauge.CharacterHeightProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(double.NaN),
				new DescriptionAttribute("The height of the characters."));

			// Gets or sets the padding of the characters.
			builder.AddCustomAttributes(DigitalGauge.CharacterPaddingProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(new Thickness()),
				new DescriptionAttribute("The padding of the characters displayed."));

			// Gets or sets the alignment of the characters in the case that actual number of characters
			// displayed is larger than the number that is defined.
			builder.AddCustomAttributes(DigitalGauge.CharacterOverflowAlignmentProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(DigitalCharacterOverflowAlignment.Left),
				new DescriptionAttribute("The alignment of the characters when the text is longer than what can be displayed."));

			// Gets or sets the spacing between characters.
			builder.AddCustomAttributes(DigitalGauge.CharacterSpacingProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(5.0),
				new DescriptionAttribute("The spacing between characters."));

			// Gets or sets the type of the characters.
			builder.AddCustomAttributes(DigitalGauge.CharacterTypeProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(DigitalCharacterType.Segment14Normal),
				new DescriptionAttribute("The type of the characters displayed."));

			// Gets or sets the width of the characters as a ratio of the height.
			builder.AddCustomAttributes(DigitalGauge.CharacterWidthRatioProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(0.4),
				new DescriptionAttribute("The width of the characters as a ratio of the height."));

			// Gets or sets the dim brush for the Led.
			builder.AddCustomAttributes(DigitalGauge.DimmedBrushProperty,
				new CategoryAttribute("Brushes"),
				new DefaultValueAttribute(new SolidColorBrush(Color.FromArgb(30, 0x00, 0x00, 0x00))),
				new DescriptionAttribute("The dimmed brush, which is used to render the unlit character segments."));

			// Gets or sets the foreground brush for the Led.
			builder.AddCustomAttributes(DigitalGauge.ForegroundProperty,
				new CategoryAttribute("Brushes"),
				new DefaultValueAttribute(Brushes.WhiteSmoke),
				new DescriptionAttribute("The foreground brush, which is used to render the lit character segments."));

			// Gets or sets the type of glass effect.
			builder.AddCustomAttributes(DigitalGauge.GlassTypeProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(RectangularGlassType.None),
				new DescriptionAttribute("The glass rendered for the digital gauge."));

			// Gets or sets the state of Led.
			builder.AddCustomAttributes(DigitalGauge.LedStateProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(LedState.On),
				new DescriptionAttribute("The state of Led rendered."));

			// Gets or sets the refresh rate.
			builder.AddCustomAttributes(DigitalGauge.RefreshRateProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(new Duration(TimeSpan.Zero)),
				new DescriptionAttribute("The refresh rate, which indicates the minimum interval between updates to the value currently being displayed."));

			// Gets or sets the scrolling interval of text.
			builder.AddCustomAttributes(DigitalGauge.ScrollingIntervalProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(new Duration(TimeSpan.FromMilliseconds(500))),
				new DescriptionAttribute("The scrolling interval of text to be rendered."));

			// Gets or sets the state of scrolling text.
			builder.AddCustomAttributes(DigitalGauge.ScrollStateProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(DigitalCharacterScrollState.None),
				new DescriptionAttribute("The state of scrolling text rendered."));

			// Gets or sets the skew angle about the X-axis.
			builder.AddCustomAttributes(DigitalGauge.SkewAngleXProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(0.0),
				new DescriptionAttribute("The skew angle along the X-axis."));

			// Gets or sets the skew angle about the Y-axis.
			builder.AddCustomAttributes(DigitalGauge.SkewAngleYProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(0.0),
				new DescriptionAttribute("The skew angle along the Y-axis."));

			// Gets or sets the text to be displayed by the gauge.
			builder.AddCustomAttributes(DigitalGauge.ValueProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(null),
				new DescriptionAttribute("The value displayed by the gauge."),
				new TypeConverterAttribute(typeof(StringConverter)));
		}

		/// <summary>
		/// Attribute callback for browsable members.
		/// </summary>
		private static void AddLinearGaugeAttributes(AttributeCallbackBuilder builder)
		{
			// Show members in the toolbox.
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(true));

			// Gets or sets the glass effect of the gauge.
			builder.AddCustomAttributes(LinearGauge.GlassTypeProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(RectangularGlassType.None),
				new DescriptionAttribute("The glass effect of the gauge."));

			// Gets or sets the orientation of a linear gauge.
			builder.AddCustomAttributes(LinearGauge.OrientationProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(Orientation.Horizontal),
				new DescriptionAttribute("The orientation of the gauge."));

			// Gets the scale elements within the gauge.
			builder.AddCustomAttributes("Scales",
				new CategoryAttribute("Common Properties"),
				new DescriptionAttribute("The scale elements within the gauge."),
				new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content));
		}

		/// <summary>
		/// Attribute callback for browsable members.
		/// </summary>
		private static void AddLedAttributes(AttributeCallbackBuilder builder)
		{
			// Show members in the toolbox.
			builder.AddCustomAttributes(new ToolboxBrowsableAttribute(true));

			// Gets or sets the background brush.
			builder.AddCustomAttributes(Led.BackgroundProperty,
				new CategoryAttribute("Brushes"),
				new DefaultValueAttribute(Brushes.Gray),
				new DescriptionAttribute("The background brush."));

			// Gets or sets the custom geometry of Led background.
			builder.AddCustomAttributes(Led.BackgroundGeometryProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(null),
				new DescriptionAttribute("The custom geometry for the Led background."));

			// Gets or sets the background radius ratio.
			builder.AddCustomAttributes(Led.BackgroundRadiusRatioProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(0.7846),
				new DescriptionAttribute("The radius ratio of Led background."));

			// Gets or sets the type of Led background.
			builder.AddCustomAttributes(Led.BackgroundTypeProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(CircularBackgroundType.None),
				new DescriptionAttribute("The type of Led background rendered."));

			// Gets or sets the blinking interval of Led.
			builder.AddCustomAttributes(Led.BlinkIntervalProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(new Duration(TimeSpan.FromMilliseconds(500))),
				new DescriptionAttribute("The blinking interval of Led to be rendered."));

			// Gets or sets the type of glass effect.
			builder.AddCustomAttributes(Led.GlassTypeProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(CircularGlassType.None),
				new DescriptionAttribute("The type of glass effect rendered."));

			// Gets or sets whether a special effect should be rendered for the background of the segment.
			builder.AddCustomAttributes(Led.IsBackgroundEffectEnabledProperty,
				new CategoryAttribute("Appearance"),
				new DefaultValueAttribute(true),
				new DescriptionAttribute("Whether a special effect should be rendered for the background of the led."));

			// Gets or sets whether a special effect should be rendered for the rim of the led.
			builder.AddCustomAttributes(Led.IsRimEffectEnabledProperty,
				new CategoryAttribute("Appearance"),
				new DefaultValueAttribute(true),
				new DescriptionAttribute("Whether a special effect should be rendered for the rim portion of the led."));

			// Gets or sets the state of the Led.
			builder.AddCustomAttributes(Led.LedStateProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(LedState.On),
				new DescriptionAttribute("The state of Led rendered."));

			// Gets or sets the radius of the Led.
			builder.AddCustomAttributes(Led.RadiusProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(Unit.Percentage(100)),
				new DescriptionAttribute("The radius of the Led."));

			// Gets or sets the rim brush.
			builder.AddCustomAttributes(Led.RimBrushProperty,
				new CategoryAttribute("Brushes"),
				new DefaultValueAttribute(Brushes.DarkGray),
				new DescriptionAttribute("The rim brush."));

			// Gets or sets the custom geometry of Led rim.
			builder.AddCustomAttributes(Led.RimGeometryProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(null),
				new DescriptionAttribute("The custom geometry for the Led rim."));

			// Gets or sets the source of a custom image for the rim of Led.
			builder.AddCustomAttributes(Led.RimImageSourceProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(null),
				new DescriptionAttribute("The source of a custom image for the Led rim."));

			// Gets or sets the type of Led rim.
			builder.AddCustomAttributes(Led.RimTypeProperty,
				new CategoryAttribute("Common Properties"),
				new DefaultValueAttribute(CircularRimType.CircularMediumRim),
				new DescriptionAttribute("The type of Led rim rendered."));
		}

		#endregion
	}
}
