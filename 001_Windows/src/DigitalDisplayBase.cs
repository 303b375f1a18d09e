/*
 * Shows a value as a right-aligned row of fixed-width character cells, with LED-style blinking,
 * throttled text refresh and optional wrap-around scrolling. Setting Value passes through
 * DelayedOnFullTextChanged, which may hold the update back for MinimumRefreshInterval, before
 * ToDisplayString produces the read-only displayed text. Each text, digit-count, alignment or
 * scroll-state change re-coerces the private ScrollOffset. GetFullTextForStart uses that offset to
 * cut the visible window out of the text, and OnRender lays the window out from the right edge
 * through the abstract DrawCharacter. A DispatcherTimer steps the offset while scrolling, and a
 * Storyboard animates AnimatedOpacity according to LedState.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.Windows.Data;
using System.Windows.Threading;

#region DigitalDisplayBase

/// <summary>
/// 文字表示を行うコントロールです。
/// </summary>
abstract class DigitalDisplayBase : GaugeElement {

    #region Constructors

    protected DigitalDisplayBase() {
        // Forced to left-to-right so an inherited right-to-left direction does not mirror the
        // layout that OnRender builds from the right edge.
        this.FlowDirection = System.Windows.FlowDirection.LeftToRight;
        // IsInitialized is still false here, so this only sets AnimatedOpacity directly with no
        // storyboard. With the default LedState of Blinking (not On), it starts at the off opacity
        // of 0.0.
        this.UpdateAnimation();
        // The scroll timer stops while the display is out of its window, and runs again when the
        // display is loaded again.
        this.Unloaded += (sender, e) => { if (this._scrollIntervalTimer != null) this._scrollIntervalTimer.IsEnabled = false; };
        this.Loaded += (sender, e) => { if (this._scrollIntervalTimer != null) this._scrollIntervalTimer.IsEnabled = true; };
    }

    /// <summary>
    /// Once initialized, the storyboard for the current LED state starts (blinking included).
    /// </summary>
    protected override void OnInitialized(EventArgs e) {
        base.OnInitialized(e);
        this.UpdateAnimation();
    }

    #endregion

    #region Dependency Properties

    /// <summary>
    /// Read-only key behind DisplayedTextProperty. Only SetDisplayedText writes it, from
    /// DelayedOnFullTextChanged or the refresh timer tick. A change re-coerces the scroll offset
    /// and raises an automation text event.
    /// </summary>
    private static readonly DependencyPropertyKey FullTextPropertyKey =
        DependencyProperty.RegisterReadOnly(
            StringResolver.LookupString(-346971931),
            typeof(string),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                string.Empty,
                FrameworkPropertyMetadataOptions.AffectsRender,
                OnFullTextChanged));

    /// <summary>
    /// Shared with Led. The value is the time spent on, and again off, in one blink cycle. It also
    /// sets the fade length in UpdateAnimation.
    /// </summary>
    public static readonly DependencyProperty BlinkIntervalProperty =
        Led.BlinkIntervalProperty.AddOwner(
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                new Duration(TimeSpan.FromMilliseconds(500)),
                new PropertyChangedCallback(OnBlinkIntervalChanged)));

    /// <summary>
    /// Number of digit cells. Separator characters do not use a cell. A change re-coerces
    /// ScrollOffset, because the visible count is part of its bounds.
    /// </summary>
    public static readonly DependencyProperty DigitCountProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346970199),
            typeof(int),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                10,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                new PropertyChangedCallback(OnCharacterCountChanged)),
            new ValidateValueCallback(ValidationHelper.ValidateInt32IsPositive));

    /// <summary>
    /// NaN means the height is derived: from the available width in MeasureOverride, and from
    /// RenderSize.Height in OnRender.
    /// </summary>
    public static readonly DependencyProperty DigitHeightProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346971920),
            typeof(double),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                double.NaN,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender),
            new ValidateValueCallback(ValidationHelper.ValidateDoubleIsPositiveOrNaN));

    /// <summary>
    /// Used only while ScrollState is None, to choose which end of overlong text stays visible (see
    /// CoerceScrollOffset).
    /// </summary>
    public static readonly DependencyProperty OverflowAlignmentProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346971962),
            typeof(DigitalCharacterOverflowAlignment),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                DigitalCharacterOverflowAlignment.Left,
                new PropertyChangedCallback(OnCharacterOverflowAlignmentChanged)));

    /// <summary>
    /// Gap between digit cells, and also the width of the rectangle given to a separator character.
    /// </summary>
    public static readonly DependencyProperty DigitSpacingProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346970178),
            typeof(double),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                5d,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender),
            new ValidateValueCallback(ValidationHelper.ValidateDoubleIsPositive));

    /// <summary>
    /// Cell width is digit height times this ratio. For example, a 50-pixel-tall digit at the
    /// default 0.4 gets a 20-pixel-wide cell.
    /// </summary>
    public static readonly DependencyProperty DigitWidthRatioProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346971865),
            typeof(double),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                0.4d,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender),
            new ValidateValueCallback(ValidationHelper.ValidateDoubleIsPositive));

    /// <summary>
    /// Default is black with alpha 30 out of 255, a faint fill.
    /// </summary>
    public static readonly DependencyProperty UnlitBrushProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346971903),
            typeof(Brush),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                new SolidColorBrush(
                    Color.FromArgb(30, 0, 0, 0)),
                FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Reuses the ForegroundProperty of CircularTickLabelBase through AddOwner, so it shares that
    /// property's identity.
    /// </summary>
    public static readonly DependencyProperty LitBrushProperty =
        CircularTickLabelBase.ForegroundProperty.AddOwner(
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                Brushes.WhiteSmoke,
                FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Opacity that the LED animation fades to when off. A change rebuilds the storyboard.
    /// </summary>
    public static readonly DependencyProperty OffOpacityProperty =
        Led.LedOffOpacityProperty.AddOwner(
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                0.0,
                new PropertyChangedCallback(OnLedOffOpacityChanged)));

    public static readonly DependencyProperty OnOpacityProperty =
        Led.LedOnOpacityProperty.AddOwner(
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(1.0, new PropertyChangedCallback(OnLedOnOpacityChanged)));

    /// <summary>
    /// Animated target for the LED storyboard, validated to the range 0 to 1. It is marked
    /// AffectsRender, so each animated step invalidates rendering.
    /// </summary>
    protected static readonly DependencyProperty AnimatedOpacityProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346972037),
            typeof(double),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender),
            o => ValidationHelper.ValidateDoubleIsBetweenInclusive(o, 0d, 1d));

    /// <summary>
    /// Defaults to Blinking. Each change rebuilds and restarts the LED storyboard.
    /// </summary>
    public static readonly DependencyProperty LedStateProperty =
        Led.LedStateProperty.AddOwner(
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                LedState.Blinking,
                new PropertyChangedCallback(OnLedStateChanged)));

    /// <summary>
    /// The minimum time between two displayed-text updates. The default of zero lets every Value
    /// change show at once.
    /// </summary>
    public static readonly DependencyProperty MinimumRefreshIntervalProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346971885),
            typeof(Duration),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                new Duration(TimeSpan.Zero),
                FrameworkPropertyMetadataOptions.AffectsRender),
            new ValidateValueCallback(ValidationHelper.ValidateDurationIsPositiveTimeSpan));

    /// <summary>
    /// Tick period of the scroll timer. A change is applied to a timer that already exists in
    /// OnScrollIntervalChanged.
    /// </summary>
    public static readonly DependencyProperty ScrollIntervalProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346971803),
            typeof(Duration),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                new Duration(TimeSpan.FromMilliseconds(500)),
                FrameworkPropertyMetadataOptions.AffectsRender,
                new PropertyChangedCallback(OnScrollIntervalChanged)),
            new ValidateValueCallback(ValidationHelper.ValidateDurationIsPositiveTimeSpan));

    /// <summary>
    /// None keeps the text still, aligned by OverflowAlignment. Any other state creates the scroll
    /// timer in OnScrollStateChanged. Left decrements the offset; every other state increments it.
    /// </summary>
    public static readonly DependencyProperty ScrollStateProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346971782),
            typeof(DigitalCharacterScrollState),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                DigitalCharacterScrollState.None,
                new PropertyChangedCallback(OnScrollStateChanged)));

    public static readonly DependencyProperty SkewXProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346971828),
            typeof(double),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                0.0,
                FrameworkPropertyMetadataOptions.AffectsRender));

    public static readonly DependencyProperty SkewYProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346971811),
            typeof(double),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                0.0,
                FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Number of non-separator characters dropped from the right end of the text. A negative value
    /// pads that many blank cells on the right instead. All writes pass through CoerceScrollOffset.
    /// </summary>
    private static readonly DependencyProperty ScrollOffsetProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346971730),
            typeof(int),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                0,
                FrameworkPropertyMetadataOptions.AffectsRender,
                null,
                CoerceScrollOffset));

    public static readonly DependencyProperty DisplayedTextProperty = FullTextPropertyKey.DependencyProperty;

    /// <summary>
    /// Arbitrary value. ToDisplayString turns it into the displayed text, subject to the refresh
    /// throttle.
    /// </summary>
    public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register(
            StringResolver.LookupString(-346970126),
            typeof(object),
            typeof(DigitalDisplayBase),
            new FrameworkPropertyMetadata(
                null,
                OnValueChanged));

    #endregion

    #region Static Members

    /// <summary>
    /// Clamps or wraps the proposed offset, which arrives as baseValue and is held in
    /// numTotalCharacters. Without scrolling the offset is fixed. For example, with 12 digits, 10
    /// cells and Left alignment it returns 2, which drops the two rightmost digits so the leftmost
    /// ten show. With Right alignment it returns 0.
    /// </summary>
    private static object CoerceScrollOffset(DependencyObject d, object baseValue) {
        var dc = d as DigitalDisplayBase;

        if (dc != null) {
            var numTotalCharacters = (int)baseValue;
            var numCharactersWhole = dc.GetNumberOfCharacters(false);
            var numCharactersVisible = dc.GetDigitCount();

            if (dc.GetScrollState() == DigitalCharacterScrollState.None) {
                if (numCharactersWhole <= numCharactersVisible || DigitalCharacterOverflowAlignment.Right == dc.GetOverflowAlignment()) {
                    return 0;
                }
                return numCharactersWhole - numCharactersVisible;
            }

            // While scrolling, the offset wraps. Passing the last digit jumps to minus the visible
            // count, which is an all-blank window. Going below that jumps to whole minus 1, where
            // only the leftmost digit shows in the rightmost cell. This lets the text scroll fully
            // out and back in.
            if (numTotalCharacters >= numCharactersWhole) {
                return -numCharactersVisible;
            }
            if (numTotalCharacters < -numCharactersVisible) {
                return numCharactersWhole - 1;
            }
        }

        return baseValue;
    }

    /// <summary>
    /// With false, counts only characters that occupy a cell, skipping separators. Null or empty
    /// text counts as 0.
    /// </summary>
    private int GetNumberOfCharacters(bool includeUnavailableCharacters) {
        var text = this.GetDisplayedText();
        if (string.IsNullOrEmpty(text)) {
            return 0;
        }

        if (includeUnavailableCharacters) {
            return text.Length;
        }

        var count = 0;
        for (var i = 0; i < text.Length; i++) {
            if (!IsSeparatorChar(text[i])) {
                count++;
            }
        }
        return count;
    }

    private static void OnBlinkIntervalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        var dc = d as DigitalDisplayBase;

        if (dc != null) {
            dc.UpdateAnimation();
        }
    }

    /// <summary>
    /// Re-coercing keeps the offset within the bounds computed from the new cell count.
    /// </summary>
    private static void OnCharacterCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        var dc = (DigitalDisplayBase)d;
        dc.CoerceValue(ScrollOffsetProperty);
    }

    private static void OnCharacterOverflowAlignmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        var dc = (DigitalDisplayBase)d;
        dc.CoerceValue(ScrollOffsetProperty);
    }

    private static void OnLedOffOpacityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        var dc = d as DigitalDisplayBase;

        if (dc != null) {
            dc.UpdateAnimation();
        }
    }

    private static void OnLedOnOpacityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        var dc = d as DigitalDisplayBase;

        if(dc != null) {
            dc.UpdateAnimation();
        }
    }

    private static void OnLedStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        var dc = d as DigitalDisplayBase;

        if (dc != null) {
            dc.UpdateAnimation();
        }
    }

    /// <summary>
    /// Ignores Durations without a TimeSpan. The timer is stopped around the change and restarted
    /// only if it was running, so a timer paused by Unloaded stays paused.
    /// </summary>
    private static void OnScrollIntervalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        var dc = d as DigitalDisplayBase;
        var value = (Duration)e.NewValue;

        if (dc != null && dc._scrollIntervalTimer != null) {
            if (value.HasTimeSpan) {
                var enable = dc._scrollIntervalTimer.IsEnabled;
                if (enable) {
                    dc._scrollIntervalTimer.IsEnabled = false;
                }
                dc._scrollIntervalTimer.Interval = value.TimeSpan;
                if (enable) {
                    dc._scrollIntervalTimer.IsEnabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Any old timer is stopped and dropped, so at most one scroll timer exists. A new one is made
    /// whenever the state is not None.
    /// </summary>
    private static void OnScrollStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        var dc = (DigitalDisplayBase)d;

        if (dc._scrollIntervalTimer != null) {
            dc._scrollIntervalTimer.IsEnabled = false;
            dc._scrollIntervalTimer = null;
        }

        if (dc.GetScrollState() != DigitalCharacterScrollState.None) {
            dc._scrollIntervalTimer = new DispatcherTimer();
            dc._scrollIntervalTimer.Interval = dc.GetScrollInterval().TimeSpan;
            dc._scrollIntervalTimer.Tick += new EventHandler(dc.ScrollIntervalTimer_Tick);
            dc._scrollIntervalTimer.IsEnabled = true;
        } else {
            // Back to None: re-coercion snaps the offset to the aligned position.
            dc.CoerceValue(ScrollOffsetProperty);
        }
    }

    /// <summary>
    /// The new value is run through CoerceScrollOffset, which handles the wrap-around at
    /// either end.
    /// </summary>
    private void ScrollIntervalTimer_Tick(object sender, EventArgs e) {
        // Moves by one cell per tick. Coercion turns out-of-range results into the opposite end.
        var newScrollOffset = this.ScrollOffset;
        if (this.GetScrollState() == DigitalCharacterScrollState.Left) {
            newScrollOffset--;
        }
        else {
            newScrollOffset++;
        }

        if (this.ScrollOffset != newScrollOffset) {
            this.ScrollOffset = newScrollOffset;
        }
    }

    /// <summary>
    /// The number of non-separator characters may have changed, so the offset bounds are rechecked.
    /// The automation event is raised only when a GaugeValueAutomationPeer already exists for this
    /// element.
    /// </summary>
    private static void OnFullTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        var dc = (DigitalDisplayBase)d;
        dc.CoerceValue(ScrollOffsetProperty);
        var peer = UIElementAutomationPeer.FromElement(dc) as GaugeValueAutomationPeer;
        if (peer != null) {
            peer.RaiseTextChangedEvent((string)e.OldValue, (string)e.NewValue);
        }
    }

    /// <summary>
    /// Deferred refresh. It reads Value when the tick fires, so changes that arrived while the
    /// timer was pending show up in one update.
    /// </summary>
    private void OnFullTextChangeStoppingTimerTick(object sender, EventArgs e) {
        this._fullTextChangeStoppingTimer.IsEnabled = false;
        this._fullTextLastChangingTime = DateTime.Now;
        this.SetDisplayedText(this.ToDisplayString(this.GetItemValue()));
    }

    private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        var dc = (DigitalDisplayBase)d;
        dc.DelayedOnFullTextChanged();
    }

    #endregion

    #region Member Variables

    private Storyboard _ledStoryboard;
    /// <summary>
    /// MinValue makes the first refresh always immediate.
    /// </summary>
    private DateTime _fullTextLastChangingTime = DateTime.MinValue;
    /// <summary>
    /// One-shot throttle timer. It is disabled inside its own tick handler.
    /// </summary>
    private DispatcherTimer _fullTextChangeStoppingTimer;
    private DispatcherTimer _scrollIntervalTimer;

    #endregion

    #region Private Members

    private int ScrollOffset {
        get { return (int)this.GetValue(ScrollOffsetProperty); }
        set { this.SetValue(ScrollOffsetProperty, value); }
    }

    /// <summary>
    /// Reuses one Storyboard and clears its children on each call. Before initialization no
    /// animation runs: any animation on AnimatedOpacity is removed and the value is set directly.
    /// </summary>
    protected virtual void UpdateAnimation() {
        if(this._ledStoryboard == null) {
            this._ledStoryboard = new Storyboard();
        } else {
            this._ledStoryboard.Children.Clear();
        }

        if (!this.IsInitialized) {
            this.BeginAnimation(DigitalDisplayBase.AnimatedOpacityProperty, null);
            this.SetAnimatedOpacity(LedState.On == this.GetLedState() ? this.GetOnOpacity() : this.GetOffOpacity());
        } else {
            // Durations without a TimeSpan give a 0 ms interval.
            var blinkInterval = 0.0;
            var blinkIntervalDuration = this.GetBlinkInterval();
            if (blinkIntervalDuration.HasTimeSpan) {
                blinkInterval = this.GetBlinkInterval().TimeSpan.TotalMilliseconds;
            }
            // Fades take 20% of the interval but at least 50 ms. For example, 500 ms gives a 100
            // ms fade; 100 ms gives 50 ms.
            var transitionDuration = new Duration(TimeSpan.FromMilliseconds(Math.Max(blinkInterval * 0.2, 50)));

            // Blinking: fade on at time 0, fade off at blinkInterval, with a cycle twice as long,
            // repeated forever. With 500 ms that is 500 ms on and 500 ms off per 1000 ms cycle.
            if (LedState.Blinking == this.GetLedState()) {
                var animationOn = new DoubleAnimation();
                animationOn.To = this.GetOnOpacity();
                animationOn.Duration = transitionDuration;
                Storyboard.SetTargetProperty(animationOn, new PropertyPath(AnimatedOpacityProperty));
                this._ledStoryboard.Children.Add(animationOn);

                var animationOff = new DoubleAnimation();
                animationOff.BeginTime = TimeSpan.FromMilliseconds(blinkInterval);
                animationOff.To = this.GetOffOpacity();
                animationOff.Duration = transitionDuration;
                Storyboard.SetTargetProperty(animationOff, new PropertyPath(AnimatedOpacityProperty));
                this._ledStoryboard.Children.Add(animationOff);

                this._ledStoryboard.Duration = new Duration(TimeSpan.FromMilliseconds(blinkInterval * 2));
                this._ledStoryboard.RepeatBehavior = RepeatBehavior.Forever;
            } else if (LedState.Off == this.GetLedState()) {
                var animationOff = new DoubleAnimation();
                animationOff.To = this.GetOffOpacity();
                animationOff.Duration = transitionDuration;
                Storyboard.SetTargetProperty(animationOff, new PropertyPath(AnimatedOpacityProperty));
                this._ledStoryboard.Children.Add(animationOff);

                // Clearing these removes the cycle length and repeat left over from an earlier
                // Blinking setup, so the single fade runs once and holds.
                this._ledStoryboard.ClearValue(Timeline.DurationProperty);
                this._ledStoryboard.ClearValue(Timeline.RepeatBehaviorProperty);
            } else if (LedState.On == this.GetLedState()) {
                var animationOn = new DoubleAnimation();
                animationOn.To = this.GetOnOpacity();
                animationOn.Duration = transitionDuration;
                Storyboard.SetTargetProperty(animationOn, new PropertyPath(AnimatedOpacityProperty));
                this._ledStoryboard.Children.Add(animationOn);

                this._ledStoryboard.ClearValue(Timeline.DurationProperty);
                this._ledStoryboard.ClearValue(Timeline.RepeatBehaviorProperty);
            }

            // SnapshotAndReplace starts the new fade from the current animated value, so switching
            // states does not jump.
            this._ledStoryboard.Begin(this, HandoffBehavior.SnapshotAndReplace, true);
        }
    }

    /// <summary>
    /// Throttles display updates. While a deferred update is pending, further calls return at once.
    /// Otherwise, if the last update was less than MinimumRefreshInterval ago, the timer is armed
    /// for the remaining time. For example, a 200 ms minimum with an update 50 ms ago waits 150 ms.
    /// </summary>
    private void DelayedOnFullTextChanged() {

        if (this._fullTextChangeStoppingTimer != null && this._fullTextChangeStoppingTimer.IsEnabled) {
            return;
        }

        var transition = this.GetMinimumRefreshInterval();
        var transitionInterval = TimeSpan.Zero;
        if (transition.HasTimeSpan) {
            transitionInterval = transition.TimeSpan;
        }

        var d = DateTime.Now - this._fullTextLastChangingTime;
        if (d < transitionInterval) {
            if (this._fullTextChangeStoppingTimer == null) {
                this._fullTextChangeStoppingTimer = new DispatcherTimer();
                this._fullTextChangeStoppingTimer.Tick += this.OnFullTextChangeStoppingTimerTick;
            }

            this._fullTextChangeStoppingTimer.Interval = transitionInterval - d;
            this._fullTextChangeStoppingTimer.IsEnabled = true;
        } else {
            this._fullTextLastChangingTime = DateTime.Now;
            this.SetDisplayedText(this.ToDisplayString(this.GetItemValue()));
        }
    }

    public Duration GetBlinkInterval() {
        return (Duration)this.GetValue(BlinkIntervalProperty);
    }

    public void SetBlinkInterval(Duration value) {
        this.SetValue(BlinkIntervalProperty, value);
    }

    public int GetDigitCount() {
        return (int)this.GetValue(DigitCountProperty);
    }

    public void SetDigitCount(int value) {
        this.SetValue(DigitCountProperty, value);
    }

    public double GetDigitHeight() {
        return (double)this.GetValue(DigitHeightProperty);
    }

    public void SetDigitHeight(double value) {
        this.SetValue(DigitHeightProperty, value);
    }

    public DigitalCharacterOverflowAlignment GetOverflowAlignment() {
        return (DigitalCharacterOverflowAlignment)this.GetValue(OverflowAlignmentProperty);
    }

    public void SetOverflowAlignment(DigitalCharacterOverflowAlignment value) {
        this.SetValue(OverflowAlignmentProperty, value);
    }

    public double GetDigitSpacing() {
        return (double)this.GetValue(DigitSpacingProperty);
    }

    public void SetDigitSpacing(double value) {
        this.SetValue(DigitSpacingProperty, value);
    }

    public double GetDigitWidthRatio() {
        return (double)this.GetValue(DigitWidthRatioProperty);
    }

    public void SetDigitWidthRatio(double value) {
        this.SetValue(DigitWidthRatioProperty, value);
    }

    /// <summary>
    /// Null input or an empty string both give null, which the text helpers treat as no characters.
    /// </summary>
    protected virtual string ToDisplayString(object text) {
        if (text == null) {
            return null;
        }

        var s = text.ToString();
        if (s.Length == 0) {
            return null;
        }

        return s;
    }

    public Brush GetUnlitBrush() {
        return (Brush)this.GetValue(UnlitBrushProperty);
    }

    public void SetUnlitBrush(Brush value) {
        this.SetValue(UnlitBrushProperty, value);
    }

    public Brush GetLitBrush() {
        return (Brush)this.GetValue(LitBrushProperty);
    }

    public void SetLitBrush(Brush value) {
        this.SetValue(LitBrushProperty, value);
    }

    public double GetOffOpacity() {
        return (double)this.GetValue(OffOpacityProperty);
    }

    public void SetOffOpacity(double value) {
        this.SetValue(OffOpacityProperty, value);
    }

    public double GetOnOpacity() {
        return (double)this.GetValue(OnOpacityProperty);
    }

    public void SetOnOpacity(double value) {
        this.SetValue(OnOpacityProperty, value);
    }

    protected double GetAnimatedOpacity() {
        return (double)this.GetValue(AnimatedOpacityProperty);
    }

    protected void SetAnimatedOpacity(double value) {
        this.SetValue(AnimatedOpacityProperty, value);
    }

    public LedState GetLedState() {
        return (LedState)this.GetValue(LedStateProperty);
    }

    public void SetLedState(LedState value) {
        this.SetValue(LedStateProperty, value);
    }

    /// <summary>
    /// Returns Size.Empty when there are no cells or the ratio is zero. When DigitHeight is NaN,
    /// the height is chosen so the cells and gaps fill the width. For example, width 200, spacing
    /// 5, 10 cells and ratio 0.4 give (200 - 55) / 4 = 36.25, then a 14.5-wide cell and a total
    /// width of 145 + 45 = 190.
    /// </summary>
    protected override Size MeasureOverride(Size availableSize) {
        var characterCount = this.GetDigitCount();
        var widthRatio = this.GetDigitWidthRatio();
        if (0 == characterCount || 0 == widthRatio) {
            return Size.Empty;
        }

        var digitHeight = this.GetDigitHeight();
        if (double.IsNaN(digitHeight)) {
            digitHeight = (availableSize.Width - this.GetDigitSpacing() * (characterCount + 1)) / (widthRatio * characterCount);
            // The derived height is capped by the available height and floored at 0 when the
            // spacing alone exceeds the width.
            if (digitHeight > availableSize.Height) {
                digitHeight = availableSize.Height;
            } else if (digitHeight < 0) {
                digitHeight = 0;
            }
        }
        var w = Math.Max(digitHeight * widthRatio, 0);
        var totalLength = (w * characterCount) + (this.GetDigitSpacing() * (characterCount - 1));

        var result = new Size(Math.Min(totalLength, availableSize.Width), Math.Min(digitHeight, availableSize.Height));
        // Infinite results come from unbounded available space. They are reported as 0 because a
        // measured size cannot be infinite.
        if (double.IsInfinity(result.Height)) {
            result.Height = 0;
        }
        if (double.IsInfinity(result.Width)) {
            result.Width = 0;
        }

        return result;
    }

    protected override AutomationPeer OnCreateAutomationPeer() {
        return new GaugeValueAutomationPeer(this);
    }

    /// <summary>
    /// Fills the cells from the right edge leftward, reading the windowed text from its last
    /// character. When the text runs out, the remaining cells get a space.
    /// </summary>
    protected override void OnRender(DrawingContext drawingContext) {
        var characterCount = this.GetDigitCount();
        if (0 != characterCount) {
            var text = this.GetFullTextForStart();

            var digitHeight = this.GetDigitHeight();
            if (double.IsNaN(digitHeight)) {
                digitHeight = this.RenderSize.Height;
            }
            var w = Math.Max(digitHeight * this.GetDigitWidthRatio(), 0);
            var spacing = this.GetDigitSpacing();

            // Skew is centered on the middle of the digit band. The finally block pops it even if
            // drawing throws.
            drawingContext.PushTransform(new SkewTransform(this.GetSkewX(), this.GetSkewY(), this.RenderSize.Width / 2, digitHeight / 2));
            try {
                var x = this.RenderSize.Width;
                var textPosition = (string.IsNullOrEmpty(text) ? -1 : text.Length - 1);
                for (var i = 0; i < characterCount; ) {
                    var character = ' ';
                    if (0 <= textPosition) {
                        character = text[textPosition];
                    }
                    textPosition--;

                    // A separator uses no cell and does not move x. It is drawn in the
                    // spacing-wide gap just left of the digit drawn before it, which is the digit
                    // that follows it in the text.
                    if (IsSeparatorChar(character)) {
                        this.DrawCharacter(drawingContext, new Rect(x, 0, spacing, digitHeight), character);
                    } else {
                        x -= w;
                        this.DrawCharacter(drawingContext, new Rect(x, 0, w, digitHeight), character);
                        x -= spacing;
                        i++;
                    }
                }
            } finally {
                drawingContext.Pop();
            }
        }

        base.OnRender(drawingContext);
    }

    public Duration GetMinimumRefreshInterval() {
        return (Duration)this.GetValue(MinimumRefreshIntervalProperty);
    }

    public void SetMinimumRefreshInterval(Duration value) {
        this.SetValue(MinimumRefreshIntervalProperty, value);
    }

    public Duration GetScrollInterval() {
        return (Duration)this.GetValue(ScrollIntervalProperty);
    }

    public void SetScrollInterval(Duration value) {
        this.SetValue(ScrollIntervalProperty, value);
    }

    public DigitalCharacterScrollState GetScrollState() {
        return (DigitalCharacterScrollState)this.GetValue(ScrollStateProperty);
    }

    public void SetScrollState(DigitalCharacterScrollState value) {
        this.SetValue(ScrollStateProperty, value);
    }

    public double GetSkewX() {
        return (double)this.GetValue(SkewXProperty);
    }

    public void SetSkewX(double value) {
        this.SetValue(SkewXProperty, value);
    }

    public double GetSkewY() {
        return (double)this.GetValue(SkewYProperty);
    }

    public void SetSkewY(double value) {
        this.SetValue(SkewYProperty, value);
    }

    public string GetDisplayedText() {
        return (string)this.GetValue(DisplayedTextProperty);
    }

    private void SetDisplayedText(string value) {
        this.SetValue(FullTextPropertyKey, value);
    }

    public object GetItemValue() {
        return this.GetValue(ValueProperty);
    }

    public void SetItemValue(object value) {
        this.SetValue(ValueProperty, value);
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Derived classes decide which characters are separators. Separators are skipped when counting
    /// cells and scrolling. DrawCharacter receives a spacing-wide rectangle for them and a full
    /// cell-wide rectangle for every other character, spaces included.
    /// </summary>
    protected abstract bool IsSeparatorChar(char c);

    /// <summary>
    /// 文字を描画します。
    /// </summary>
    /// <param name="drawingContext">描画することに使用される <see cref="DrawingContext"/> です。</param>
    /// <param name="rect">描画領域。</param>
    /// <param name="character">描画対象の文字。</param>
    protected abstract void DrawCharacter(DrawingContext drawingContext, Rect rect, char character);

    #endregion

    #region Alignment Methods

    /// <summary>
    /// Returns the slice of the displayed text that fits the cells at the current ScrollOffset. It
    /// walks from the right end, first discarding offset non-separator characters along with any
    /// separators met while discarding. It then keeps characters until count digits are collected.
    /// For example, "12345" with 3 cells and offset 1 gives "234".
    /// </summary>
    protected virtual string GetFullTextForStart() {
        var fullText = this.GetDisplayedText();
        if (string.IsNullOrEmpty(fullText)) {
            return null;
        }

        var count = this.GetDigitCount();
        var offset = this.ScrollOffset;

        var shift = 0;
        // A negative offset pads blank cells on the right. For example, "12345" with 3 cells and
        // offset -2 keeps one digit and returns "5" followed by two spaces.
        if (offset < 0) {
            shift = -offset;
            count -= shift;
            offset = 0;
        }

        var endPos = fullText.Length;
        var numChars = 0;
        var numAvailableChars = 0;
        while (0 < endPos && numAvailableChars < count) {
            if (!IsSeparatorChar(fullText[endPos - 1])) {
                if (0 < offset) {
                    offset--;
                    endPos--;
                    continue;
                } else {
                    numAvailableChars++;
                }
            } else if (0 < offset) {
                endPos--;
                continue;
            }
            endPos--;
            numChars++;
        }

        // numChars is 0 when the offset skips every digit or no cells are left. The result is then
        // null, and every cell renders blank.
        if (endPos < 0 || numChars == 0) {
            return null;
        }

        fullText = fullText.Substring(endPos, numChars);
        if (shift != 0) {
            fullText += new string(' ', shift);
        }

        return fullText;
    }
    #endregion
}

#endregion
