/*
 * Draws a round toggle switch on top of the circular gauge base and keeps its three-state
 * IsChecked value in step with an animated lever position. A change to IsChecked runs
 * OnIsCheckedChanged, which calls UpdateSwitchOffset to move the protected SwitchOffset toward -1
 * (checked), 1 (unchecked) or -0.3 (indeterminate), then notifies the automation peer and raises
 * the matching routed event. SwitchOffset and most other properties are registered with
 * AffectsRender, so each animation frame re-runs OnRender. OnRender layers the base disc, the
 * octagon and the ball, then draws a circular or flat lever shifted by SwitchOffset. A left mouse
 * press advances the state through OnToggle.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ValmeMex.Windows.Controls.Gauge.Automation.Peers;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.Windows.Data;

namespace ValmeMex.Windows.Controls.Gauge
{
	public class ToggleSwitch : CircularGaugeBase
	{
		public static readonly RoutedEvent CheckedEvent;
		public static readonly RoutedEvent IndeterminateEvent;
		public static readonly RoutedEvent UncheckedEvent;
		public static readonly DependencyProperty BallBrushProperty;
		public static readonly DependencyProperty BaseAccentBrushProperty;
		public static readonly DependencyProperty BaseBackgroundProperty;
		public static readonly DependencyProperty FocusBrushProperty;
		public static readonly DependencyProperty FocusExtentProperty;
		public static readonly DependencyProperty IsCheckedProperty;
		public static readonly DependencyProperty IsSwitchEffectEnabledProperty;
		public static readonly DependencyProperty IsThreeStateProperty;
		/// <summary>
		/// Bound in the constructor to the OR of two properties of this control, so it is not meant
		/// to be set by hand; AffectsRender makes the focus border appear or vanish whenever it
		/// flips.
		/// </summary>
		protected static readonly DependencyProperty RenderedFocusedProperty;
		public static readonly DependencyProperty ShaftBrushProperty;
		public static readonly DependencyProperty SwitchIntervalProperty;
		/// <summary>
		/// Lever position, kept in [-1, 1] by ValidateSwitchOffset: negative moves the lever up,
		/// positive moves it down, and exactly 0 draws no shaft. Only UpdateSwitchOffset sets it
		/// here, either by animation or directly.
		/// </summary>
		protected static readonly DependencyProperty SwitchOffsetProperty;
		public static readonly DependencyProperty SwitchRadiusRatioProperty;
		public static readonly DependencyProperty SwitchTypeProperty;
		public static readonly DependencyProperty TipBrushProperty;
		/// <summary>
		/// Created on first use and then reused, with its children cleared, so each IsChecked
		/// change replaces the previous animation rather than adding another one.
		/// </summary>
		private Storyboard switchStoryboard;
		
		static ToggleSwitch()
		{
			// AddOwner reuses ToggleButton's RoutedEvent objects, so these three events are the
			// same identities as ToggleButton's Checked, Indeterminate and Unchecked.
			CheckedEvent = ToggleButton.CheckedEvent.AddOwner(typeof(ToggleSwitch));
			IndeterminateEvent = ToggleButton.IndeterminateEvent.AddOwner(typeof(ToggleSwitch));
			UncheckedEvent = ToggleButton.UncheckedEvent.AddOwner(typeof(ToggleSwitch));
			// AffectsRender on these registrations invalidates the drawing whenever a value
			// changes; for SwitchOffset this gives a repaint on every animation frame.
			BallBrushProperty = DependencyProperty.Register(StringResolver.LookupString(-346968115), typeof(Brush), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Brushes.DarkGray, FrameworkPropertyMetadataOptions.AffectsRender));
			BaseAccentBrushProperty = DependencyProperty.Register(StringResolver.LookupString(-346968099), typeof(Brush), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));
			BaseBackgroundProperty = DependencyProperty.Register(StringResolver.LookupString(-346970061), typeof(Brush), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Brushes.DarkGray, FrameworkPropertyMetadataOptions.AffectsRender));
			FocusBrushProperty = DependencyProperty.Register(StringResolver.LookupString(-346970104), typeof(Brush), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Brushes.DarkGoldenrod, FrameworkPropertyMetadataOptions.AffectsRender));
			// The default of 3 percent is resolved against the switch radius in
			// RenderToggleSwitch, and Unit.ValidateIsPositive rejects invalid values before they
			// are stored.
			FocusExtentProperty = DependencyProperty.Register(StringResolver.LookupString(-346970087), typeof(Unit), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Unit.Percentage(3.0), FrameworkPropertyMetadataOptions.AffectsRender), Unit.ValidateIsPositive);
			// The default is null (indeterminate), and every change routes through
			// OnIsCheckedChanged.
			IsCheckedProperty = ToggleButton.IsCheckedProperty.AddOwner(typeof(ToggleSwitch), new FrameworkPropertyMetadata(null, OnIsCheckedChanged));
			IsSwitchEffectEnabledProperty = DependencyProperty.Register(StringResolver.LookupString(-346970005), typeof(bool), typeof(ToggleSwitch), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
			IsThreeStateProperty = ToggleButton.IsThreeStateProperty.AddOwner(typeof(ToggleSwitch), new FrameworkPropertyMetadata(false));
			RenderedFocusedProperty = DependencyProperty.Register(StringResolver.LookupString(-346970041), typeof(bool), typeof(ToggleSwitch), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
			ShaftBrushProperty = DependencyProperty.Register(StringResolver.LookupString(-346970019), typeof(Brush), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Brushes.Gray, FrameworkPropertyMetadataOptions.AffectsRender));
			// The default lever travel time is 250 ms, and ValidateDurationIsPositiveTimeSpan
			// rejects values that fail its check.
			SwitchIntervalProperty = DependencyProperty.Register(StringResolver.LookupString(-346969938), typeof(Duration), typeof(ToggleSwitch), new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(250.0)), FrameworkPropertyMetadataOptions.AffectsRender), ValidationHelper.ValidateDurationIsPositiveTimeSpan);
			SwitchOffsetProperty = DependencyProperty.Register(StringResolver.LookupString(-346969981), typeof(double), typeof(ToggleSwitch), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender), ValidateSwitchOffset);
			SwitchRadiusRatioProperty = DependencyProperty.Register(StringResolver.LookupString(-346969962), typeof(double), typeof(ToggleSwitch), new FrameworkPropertyMetadata(0.75, FrameworkPropertyMetadataOptions.AffectsRender), ValidateSwitchRadiusRatio);
			SwitchTypeProperty = DependencyProperty.Register(StringResolver.LookupString(-346969874), typeof(ToggleSwitchType), typeof(ToggleSwitch), new FrameworkPropertyMetadata(ToggleSwitchType.Circular, FrameworkPropertyMetadataOptions.AffectsRender));
			TipBrushProperty = DependencyProperty.Register(StringResolver.LookupString(-346969857), typeof(Brush), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Brushes.Gray, FrameworkPropertyMetadataOptions.AffectsRender));
			// Changes the inherited background default to None for this type only, so the base
			// draws no background unless one is set.
			BackgroundTypeProperty.OverrideMetadata(typeof(ToggleSwitch), new FrameworkPropertyMetadata(CircularBackgroundType.None, FrameworkPropertyMetadataOptions.AffectsRender));
		}
		
		/// <summary>
		/// The binding is set up before UpdateSwitchOffset. At this point IsInitialized is still
		/// false, so the offset is set directly: -0.3 for the default null IsChecked, with no
		/// animation.
		/// </summary>
		public ToggleSwitch()
		{
			// BooleanOrConverter ORs the two bound values and ignores unset ones, so
			// RenderedFocused is true when either source property is true.
			MultiBinding multiBinding = new MultiBinding();
			multiBinding.Converter = new BooleanOrConverter();
			multiBinding.Bindings.Add(new Binding(StringResolver.LookupString(-346969906)) { Source = this });
			multiBinding.Bindings.Add(new Binding(StringResolver.LookupString(-346969824)) { Source = this });
			SetBinding(RenderedFocusedProperty, multiBinding);
			UpdateSwitchOffset();
		}
		
		[Description("Occurs when the IsChecked property is changed to true.")]
		public event RoutedEventHandler Checked
		{
			add
			{
				AddHandler(CheckedEvent, value);
			}
			remove
			{
				RemoveHandler(CheckedEvent, value);
			}
		}
		
		[Description("Occurs when the IsChecked property is changed to null.")]
		public event RoutedEventHandler Indeterminate
		{
			add
			{
				AddHandler(IndeterminateEvent, value);
			}
			remove
			{
				RemoveHandler(IndeterminateEvent, value);
			}
		}
		
		[Description("Occurs when the IsChecked property is changed to false.")]
		public event RoutedEventHandler Unchecked
		{
			add
			{
				AddHandler(UncheckedEvent, value);
			}
			remove
			{
				RemoveHandler(UncheckedEvent, value);
			}
		}
		
		/// <summary>
		/// The order matters: the lever animation starts first, then the automation peer is told
		/// old and new states, then exactly one routed event is raised.
		/// </summary>
		private static void OnIsCheckedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			ToggleSwitch ts = dependencyObject as ToggleSwitch;
			if (ts != null)
			{
				ts.UpdateSwitchOffset();
				bool? oldValue = (bool?)e.OldValue;
				bool? newValue = (bool?)e.NewValue;
				// FromElement returns a peer only if one has already been created, so the
				// notification is skipped when no automation client has asked for this control.
				ToggleSwitchAutomationPeer peer = UIElementAutomationPeer.FromElement(ts) as ToggleSwitchAutomationPeer;
				if (peer != null)
				{
					peer.RaiseToggleStateChanged(oldValue, newValue);
				}
				// true raises Checked; false fails this test, and `!(false ?? true)` raises
				// Unchecked; null falls through both tests and raises Indeterminate.
				if (newValue ?? false)
				{
					ts.OnChecked(new RoutedEventArgs(ToggleSwitch.CheckedEvent));
					return;
				}
				if (!(newValue ?? true))
				{
					ts.OnUnchecked(new RoutedEventArgs(ToggleSwitch.UncheckedEvent));
					return;
				}
				ts.OnIndeterminate(new RoutedEventArgs(ToggleSwitch.IndeterminateEvent));
			}
		}
		
		public Brush BallBrush
		{
			get
			{
				return (Brush)GetValue(ToggleSwitch.BallBrushProperty);
			}
			set
			{
				SetValue(ToggleSwitch.BallBrushProperty, value);
			}
		}
		
		public Brush BaseAccentBrush
		{
			get
			{
				return (Brush)GetValue(ToggleSwitch.BaseAccentBrushProperty);
			}
			set
			{
				SetValue(ToggleSwitch.BaseAccentBrushProperty, value);
			}
		}
		
		public Brush BaseBackground
		{
			get
			{
				return (Brush)GetValue(ToggleSwitch.BaseBackgroundProperty);
			}
			set
			{
				SetValue(ToggleSwitch.BaseBackgroundProperty, value);
			}
		}
		
		public Brush FocusBrush
		{
			get
			{
				return (Brush)GetValue(ToggleSwitch.FocusBrushProperty);
			}
			set
			{
				SetValue(ToggleSwitch.FocusBrushProperty, value);
			}
		}
		
		public Unit FocusExtent
		{
			get
			{
				return (Unit)GetValue(ToggleSwitch.FocusExtentProperty);
			}
			set
			{
				SetValue(ToggleSwitch.FocusExtentProperty, value);
			}
		}
		
		public bool? IsChecked
		{
			get
			{
				return (bool?)GetValue(ToggleSwitch.IsCheckedProperty);
			}
			set
			{
				SetValue(ToggleSwitch.IsCheckedProperty, value);
			}
		}
		
		public bool IsSwitchEffectEnabled
		{
			get
			{
				return (bool)GetValue(ToggleSwitch.IsSwitchEffectEnabledProperty);
			}
			set
			{
				SetValue(ToggleSwitch.IsSwitchEffectEnabledProperty, value);
			}
		}
		
		public bool IsThreeState
		{
			get
			{
				return (bool)GetValue(ToggleSwitch.IsThreeStateProperty);
			}
			set
			{
				SetValue(ToggleSwitch.IsThreeStateProperty, value);
			}
		}
		
		protected virtual void OnChecked(RoutedEventArgs e)
		{
			RaiseEvent(e);
		}
		
		protected override AutomationPeer OnCreateAutomationPeer()
		{
			return new ToggleSwitchAutomationPeer(this);
		}
		
		protected virtual void OnIndeterminate(RoutedEventArgs e)
		{
			RaiseEvent(e);
		}
		
		/// <summary>
		/// Only a pressed left button toggles. The event is marked handled and the control takes
		/// focus first, and base.OnMouseDown still runs for every button.
		/// </summary>
		protected override void OnMouseDown(MouseButtonEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed)
			{
				e.Handled = true;
				Focus();
				OnToggle();
			}
			base.OnMouseDown(e);
		}
		
		protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);
			RenderToggleSwitch(drawingContext);
		}
		
		/// <summary>
		/// Cycle when IsThreeState is true: true → null → false → true. When it is false: true →
		/// false → true. A null start becomes false because `IsChecked != null` is false.
		/// </summary>
		protected internal virtual void OnToggle()
		{
			if (IsChecked ?? false)
			{
				IsChecked = (IsThreeState ? new bool?() : false);
				return;
			}
			IsChecked = IsChecked != null;
		}
		
		protected virtual void OnUnchecked(RoutedEventArgs e)
		{
			RaiseEvent(e);
		}
		
		protected bool RenderedFocused
		{
			get
			{
				return (bool)GetValue(ToggleSwitch.RenderedFocusedProperty);
			}
			set
			{
				SetValue(ToggleSwitch.RenderedFocusedProperty, value);
			}
		}
		
		/// <summary>
		/// Draws back to front: a disc with an optional focus border, an octagon at 95% of the
		/// radius, a ball at 60%, then the lever chosen by SwitchType.
		/// </summary>
		protected virtual void RenderToggleSwitch(DrawingContext drawingContext)
		{
			Point origin = new Point(base.ActualWidth / 2.0, base.ActualHeight / 2.0);
			// The Radius is resolved against the smaller half-size, so a wide control stays round,
			// and is then scaled by SwitchRadiusRatio (default 0.75, limited to [0, 1]).
			double radius = Radius.GetPixels(Math.Min(origin.X, origin.Y)) * SwitchRadiusRatio;
			Pen borderPen = null;
			// The border pen exists only while RenderedFocused is true and FocusBrush is set; its
			// width is FocusExtent resolved against the radius.
			if (RenderedFocused && FocusBrush != null)
			{
				borderPen = new Pen(FocusBrush, FocusExtent.GetPixels(radius));
			}
			drawingContext.DrawGeometry(BaseBackground, borderPen, new EllipseGeometry(origin, radius, radius));
			drawingContext.DrawGeometry(BaseAccentBrush, null, new OctagonShape(origin, radius * 0.95));
			Brush brush = BallBrush;
			SolidColorBrush solidBrush = brush as SolidColorBrush;
			// The glossy effect applies only to a SolidColorBrush: white at the centre fading to
			// the brush colour by stop 0.75. Any other brush type is drawn unchanged.
			if (IsSwitchEffectEnabled && solidBrush != null)
			{
				brush = new RadialGradientBrush
				{
					GradientOrigin = new Point(0.375, 0.333),
					GradientStops =
					{
						new GradientStop(Colors.White, 0.0),
						new GradientStop(solidBrush.Color, 0.75)
					}
				};
			}
			drawingContext.DrawGeometry(brush, null, new EllipseGeometry(origin, radius * 0.6, radius * 0.6));
			switch (SwitchType)
			{
			// For r = 100 and checked (offset -1): switchYOffset = -55, the tip is an 80×80 circle
			// centred 55 px above the origin, and the shaft is 40 px wide.
			case ToggleSwitchType.Circular:
				{
					double circularSwitchRadius = radius * 0.55;
					double switchYOffset = circularSwitchRadius * SwitchOffset;
					double tipRadius = radius * 0.8;
					double tipXOffset = tipRadius / 2.0;
					double tipYOffset = 0.0;
					Rect switchRect = new Rect(origin.X - tipRadius / 2.0, origin.Y + switchYOffset - tipRadius / 2.0, tipRadius, tipRadius);
					// tipYOffset is 0, so shaftRect has zero height at origin.Y; the shaft runs
					// from there to the tip's centre line.
					Rect shaftRect = new Rect(origin.X - tipXOffset / 2.0, origin.Y - tipYOffset / 2.0, tipXOffset, tipYOffset);
					PathFigure pathFigure = null;
					// Lever up: a quad from the tip's level down to the origin, closed with a
					// rounded arc of radius tipRadius/3 at the origin end. The lever-down branch
					// mirrors it.
					if (switchYOffset < 0.0)
					{
						pathFigure = new PathFigure();
						pathFigure.StartPoint = new Point(shaftRect.Left, origin.Y + switchYOffset);
						pathFigure.Segments.Add(new LineSegment(new Point(shaftRect.Right, origin.Y + switchYOffset), true));
						pathFigure.Segments.Add(new LineSegment(shaftRect.BottomRight, true));
						pathFigure.Segments.Add(new ArcSegment(shaftRect.BottomLeft, new Size(tipRadius / 3.0, tipRadius / 3.0), 0.0, false, SweepDirection.Clockwise, true));
						pathFigure.IsClosed = true;
					}
					else if (switchYOffset > 0.0)
					{
						pathFigure = new PathFigure();
						pathFigure.StartPoint = new Point(shaftRect.Right, origin.Y + switchYOffset);
						pathFigure.Segments.Add(new LineSegment(new Point(shaftRect.Left, origin.Y + switchYOffset), true));
						pathFigure.Segments.Add(new LineSegment(shaftRect.TopLeft, true));
						pathFigure.Segments.Add(new ArcSegment(shaftRect.TopRight, new Size(tipRadius / 3.0, tipRadius / 3.0), 0.0, false, SweepDirection.Clockwise, true));
						pathFigure.IsClosed = true;
					}
					if (pathFigure != null)
					{
						brush = ShaftBrush;
						solidBrush = brush as SolidColorBrush;
						if (IsSwitchEffectEnabled && solidBrush != null)
						{
							LinearGradientBrush lb = new LinearGradientBrush();
							lb.StartPoint = new Point(0.0, 1.0);
							lb.EndPoint = new Point(1.0, 1.0);
							// The gradient stops differ by direction: lever down puts the white
							// highlight a third of the way across, while lever up starts white and
							// ends in the colour scaled by 2.
							if (switchYOffset > 0.0)
							{
								lb.GradientStops.Add(new GradientStop(solidBrush.Color, 0.0));
								lb.GradientStops.Add(new GradientStop(Colors.White, 0.333));
								lb.GradientStops.Add(new GradientStop(solidBrush.Color, 1.0));
							}
							else
							{
								lb.GradientStops.Add(new GradientStop(Colors.White, 0.0));
								lb.GradientStops.Add(new GradientStop(solidBrush.Color, 0.3));
								lb.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(solidBrush.Color, 2.0f), 1.0));
							}
							brush = lb;
						}
						drawingContext.DrawGeometry(brush, null, new PathGeometry(new PathFigure[]
						{
							pathFigure
						}));
					}
					brush = TipBrush;
					solidBrush = (brush as SolidColorBrush);
					if (IsSwitchEffectEnabled && solidBrush != null)
					{
						// Maps the offset from [-1, 1] to [0, 1], so the highlight moves from
						// (0.35, 0.1) when checked to (0.40, 0.3) when unchecked.
						double fraction = (SwitchOffset + 1.0) / 2.0;
						brush = new RadialGradientBrush
						{
							GradientOrigin = new Point(0.35 + fraction * 0.05, 0.1 + fraction * 0.2),
							GradientStops =
							{
								new GradientStop(Colors.White, 0.0),
								new GradientStop(solidBrush.Color, 0.812)
							}
						};
					}
					drawingContext.DrawGeometry(brush, null, new EllipseGeometry(switchRect));
					return;
				}
			// For r = 100: the tip is 70×28 and travels up to 70 px, and the shaft base is a 35×14
			// rectangle centred on the origin.
			case ToggleSwitchType.Flat:
				{
					double flatSwitchHeight = radius * 0.7;
					double switchYOffset = flatSwitchHeight * SwitchOffset;
					double tipWidth = radius * 0.7;
					double tipHeight = tipWidth * 0.4;
					Rect switchRect = new Rect(origin.X - tipWidth / 2.0, origin.Y + switchYOffset - tipHeight / 2.0, tipWidth, tipHeight);
					Rect shaftRect = new Rect(origin.X - tipWidth / 4.0, origin.Y - tipHeight / 4.0, tipWidth / 2.0, tipHeight / 2.0);
					PathFigure pathFigure = null;
					// Lever up: a trapezoid from the tip's bottom edge to the shaft rectangle's
					// bottom edge, so the lever narrows toward the pivot. The lever-down branch
					// mirrors it using top edges.
					if (switchYOffset < 0.0)
					{
						pathFigure = new PathFigure();
						pathFigure.StartPoint = switchRect.BottomLeft;
						pathFigure.Segments.Add(new LineSegment(switchRect.BottomRight, true));
						pathFigure.Segments.Add(new LineSegment(shaftRect.BottomRight, true));
						pathFigure.Segments.Add(new LineSegment(shaftRect.BottomLeft, true));
						pathFigure.IsClosed = true;
					}
					else if (switchYOffset > 0.0)
					{
						pathFigure = new PathFigure();
						pathFigure.StartPoint = switchRect.TopRight;
						pathFigure.Segments.Add(new LineSegment(switchRect.TopLeft, true));
						pathFigure.Segments.Add(new LineSegment(shaftRect.TopLeft, true));
						pathFigure.Segments.Add(new LineSegment(shaftRect.TopRight, true));
						pathFigure.IsClosed = true;
					}
					if (pathFigure != null)
					{
						brush = ShaftBrush;
						solidBrush = (brush as SolidColorBrush);
						if (IsSwitchEffectEnabled && solidBrush != null)
						{
							// Same start and end points as the tip gradient, but with the stop
							// offsets swapped, so the shaft shading runs opposite to the tip's.
							brush = new LinearGradientBrush
							{
								StartPoint = new Point(-0.188, 0.985),
								EndPoint = new Point(1.23, 0.833),
								GradientStops =
								{
									new GradientStop(ColorScaling.ScaleColor(solidBrush.Color, 2.0f), 0.491),
									new GradientStop(ColorScaling.ShadeColor(solidBrush.Color, 2.0f), 0.0)
								}
							};
						}
						drawingContext.DrawGeometry(brush, null, new PathGeometry(new PathFigure[]
						{
							pathFigure
						}));
					}
					brush = TipBrush;
					solidBrush = (brush as SolidColorBrush);
					if (IsSwitchEffectEnabled && solidBrush != null)
					{
						brush = new LinearGradientBrush
						{
							StartPoint = new Point(-0.188, 0.985),
							EndPoint = new Point(1.23, 0.833),
							GradientStops =
							{
								new GradientStop(ColorScaling.ScaleColor(solidBrush.Color, 2.0f), 0.0),
								new GradientStop(ColorScaling.ShadeColor(solidBrush.Color, 2.0f), 0.491)
							}
						};
					}
					drawingContext.DrawGeometry(brush, null, new RectangleGeometry(switchRect));
					return;
				}
			// Any other SwitchType draws only the base, octagon and ball.
			default:
				return;
			}
		}
		
		public Brush ShaftBrush
		{
			get
			{
				return (Brush)GetValue(ToggleSwitch.ShaftBrushProperty);
			}
			set
			{
				SetValue(ToggleSwitch.ShaftBrushProperty, value);
			}
		}
		
		public Duration SwitchInterval
		{
			get
			{
				return (Duration)GetValue(ToggleSwitch.SwitchIntervalProperty);
			}
			set
			{
				SetValue(ToggleSwitch.SwitchIntervalProperty, value);
			}
		}
		
		public double SwitchRadiusRatio
		{
			get
			{
				return (double)GetValue(ToggleSwitch.SwitchRadiusRatioProperty);
			}
			set
			{
				SetValue(ToggleSwitch.SwitchRadiusRatioProperty, value);
			}
		}
		
		protected double SwitchOffset
		{
			get
			{
				return (double)GetValue(ToggleSwitch.SwitchOffsetProperty);
			}
			set
			{
				SetValue(ToggleSwitch.SwitchOffsetProperty, value);
			}
		}
		
		public ToggleSwitchType SwitchType
		{
			get
			{
				return (ToggleSwitchType)GetValue(ToggleSwitch.SwitchTypeProperty);
			}
			set
			{
				SetValue(ToggleSwitch.SwitchTypeProperty, value);
			}
		}
		
		public Brush TipBrush
		{
			get
			{
				return (Brush)GetValue(ToggleSwitch.TipBrushProperty);
			}
			set
			{
				SetValue(ToggleSwitch.TipBrushProperty, value);
			}
		}
		
		/// <summary>
		/// Picks a target offset from IsChecked and either animates to it or, before
		/// initialization, assigns it at once.
		/// </summary>
		protected virtual void UpdateSwitchOffset()
		{
			if (switchStoryboard == null)
			{
				switchStoryboard = new Storyboard();
			}
			else
			{
				switchStoryboard.Children.Clear();
			}
			// -0.3 is the indeterminate position, slightly above centre. true overrides it with -1
			// (up) and false with 1 (down).
			double switchOffset = -0.3;
			bool? isChecked = IsChecked;
			if (isChecked ?? false)
			{
				switchOffset = -1.0;
			}
			else
			{
				if (!(isChecked ?? true))
				{
					switchOffset = 1.0;
				}
			}
			if (IsInitialized)
			{
				DoubleAnimation da = new DoubleAnimation();
				da.To = switchOffset;
				da.Duration = SwitchInterval;
				Storyboard.SetTargetProperty(da, new PropertyPath(ToggleSwitch.SwitchOffsetProperty));
				switchStoryboard.Children.Add(da);
				// SnapshotAndReplace starts from the current animated value, so a toggle in
				// mid-travel reverses smoothly; the final true makes the storyboard controllable.
				switchStoryboard.Begin(this, HandoffBehavior.SnapshotAndReplace, true);
				return;
			}
			// Clearing any animation first lets the local value set on the next line take effect.
			BeginAnimation(ToggleSwitch.SwitchOffsetProperty, null);
			SwitchOffset = switchOffset;
		}
		
		/// <summary>
		/// Limits SwitchOffset to [-1, 1] inclusive, matching the positions that UpdateSwitchOffset
		/// sets.
		/// </summary>
		private static bool ValidateSwitchOffset(object value)
		{
			return ValidationHelper.ValidateDoubleIsBetweenInclusive(value, -1.0, 1.0);
		}
		
		/// <summary>
		/// Limits SwitchRadiusRatio to [0, 1] inclusive, so the switch never draws larger than the
		/// resolved Radius.
		/// </summary>
		private static bool ValidateSwitchRadiusRatio(object value)
		{
			return ValidationHelper.ValidateDoubleIsBetweenInclusive(value, 0.0, 1.0);
		}
	}
}
