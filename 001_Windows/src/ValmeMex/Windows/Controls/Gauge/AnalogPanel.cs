/*
 * Lays out a row of AnalogCharacter wheels in the face of a rectangular gauge and turns them to
 * show an integer Value. UpdateCharacters builds the row: for each index it takes a customized
 * character with that CharacterIndex, or else a generated one, and adds it as a visual child.
 * ShowValue then splits Value by each character's step count and calls RollTo on each one. Changes
 * to Value, to CharacterCount and to CustomizedCharacters all lead into these two methods. Measure
 * and arrange share GetCharacterRects, which sizes each character from CharacterSize, scales the
 * row to fit and aligns it; Value changes are also reported to an existing automation peer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;

using ValmeMex.Windows.Controls.Gauge.Primitives;

namespace ValmeMex.Windows.Controls.Gauge
{
    /// <summary>
    /// A rectangular gauge that shows its Value on a row of rolling characters, like an odometer.
    /// Each character counts from its Minimum to its Maximum and carries into the one on its left;
    /// the settings of the characters come from the panel unless a character in
    /// CustomizedCharacters sets them itself.
    /// </summary>
    public class AnalogPanel : RectangularGaugeBase
    {
        #region Public Fields

        /// <summary>
        /// Registered with Inherits and shared by AnalogCharacter through AddOwner, so a value set
        /// here reaches each character that does not set its own.
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.Register(
            "BorderBrush", typeof(Brush), typeof(AnalogPanel),
            new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty BorderWidthProperty = DependencyProperty.Register(
            "BorderWidth", typeof(double), typeof(AnalogPanel),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// A change rebuilds the row. A negative count gives no characters at all.
        /// </summary>
        public static readonly DependencyProperty CharacterCountProperty = DependencyProperty.Register(
            "CharacterCount", typeof(int), typeof(AnalogPanel),
            new FrameworkPropertyMetadata(4, (d, e) => ((AnalogPanel)d).UpdateCharacters()));

        public static readonly DependencyProperty CharacterHorizontalAlignmentProperty = DependencyProperty.Register(
            "CharacterHorizontalAlignment", typeof(RollingAnalogCharacterHorizontalAlignment), typeof(AnalogPanel),
            new FrameworkPropertyMetadata(RollingAnalogCharacterHorizontalAlignment.Left, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Read per character in GetCharacterRects, so a customized character can override it to
        /// stand taller or shorter than its neighbours.
        /// </summary>
        public static readonly DependencyProperty CharacterSizeProperty = DependencyProperty.Register(
            "CharacterSize", typeof(Unit), typeof(AnalogPanel),
            new FrameworkPropertyMetadata(Unit.Pixel(100), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The gap between neighbouring characters, scaled along with them when the row is shrunk.
        /// Both measure and arrange depend on it, hence AffectsMeasure.
        /// </summary>
        public static readonly DependencyProperty CharacterSpacingProperty = DependencyProperty.Register(
            "CharacterSpacing", typeof(double), typeof(AnalogPanel),
            new FrameworkPropertyMetadata(5d, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public static readonly DependencyProperty CharacterVerticalAlignmentProperty = DependencyProperty.Register(
            "CharacterVerticalAlignment", typeof(RollingAnalogCharacterVerticalAlignment), typeof(AnalogPanel),
            new FrameworkPropertyMetadata(RollingAnalogCharacterVerticalAlignment.Bottom, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Shared with PointerBase, whose GetDampeningTime the characters use to time their rolls.
        /// </summary>
        public static readonly DependencyProperty DampeningMaximumDurationProperty = PointerBase.DampeningMaximumDurationProperty.AddOwner(
            typeof(AnalogPanel),
            new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(750)), FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty DampeningMinimumDurationProperty = PointerBase.DampeningMinimumDurationProperty.AddOwner(
            typeof(AnalogPanel),
            new FrameworkPropertyMetadata(new Duration(TimeSpan.Zero), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The brush of the characters' background.
        /// </summary>
        public static readonly DependencyProperty DimmedBrushProperty = DigitalGauge.DimmedBrushProperty.AddOwner(
            typeof(AnalogPanel),
            new FrameworkPropertyMetadata(Brushes.White, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The brush of the characters' numbers.
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty = DigitalGauge.ForegroundProperty.AddOwner(
            typeof(AnalogPanel),
            new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Each character's Maximum and Minimum set its Steps, which ShowValue passes to
        /// RollingMath.SplitValue.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(int), typeof(AnalogPanel),
            new FrameworkPropertyMetadata(9, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(int), typeof(AnalogPanel),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Where the row of characters sits in the face, from top to bottom.
        /// </summary>
        public static readonly DependencyProperty PanelVerticalAlignmentProperty = DependencyProperty.Register(
            "PanelVerticalAlignment", typeof(RollingAnalogCharacterVerticalAlignment), typeof(AnalogPanel),
            new FrameworkPropertyMetadata(RollingAnalogCharacterVerticalAlignment.Bottom, FrameworkPropertyMetadataOptions.AffectsArrange));

        public static readonly DependencyProperty RollingDirectionProperty = DependencyProperty.Register(
            "RollingDirection", typeof(RollingAnalogCharacterRollingDirection), typeof(AnalogPanel),
            new FrameworkPropertyMetadata(RollingAnalogCharacterRollingDirection.DiagonalTopLeft, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty RollingMethodProperty = DependencyProperty.Register(
            "RollingMethod", typeof(RollingAnalogCharacterRollingMethod), typeof(AnalogPanel),
            new FrameworkPropertyMetadata(RollingAnalogCharacterRollingMethod.BackAndForth, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Not inherited: characters get only their own part of it, through ShowValue.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(int), typeof(AnalogPanel),
            new FrameworkPropertyMetadata(0, OnValuePropertyChanged));

        #endregion Public Fields

        #region Private Fields

        /// <summary>
        /// A character is 0.6 times as wide as it is high.
        /// </summary>
        private const double CharacterWidthRatio = 0.6;

        /// <summary>
        /// The customized characters, which LogicalChildren reports alongside the base's logical
        /// children.
        /// </summary>
        private readonly LogicalChildrenCollection<AnalogCharacter> _customizedCharacters;

        /// <summary>
        /// The characters made for the indexes that no customized character takes, kept by index
        /// so that they keep their place on the wheel.
        /// </summary>
        private readonly List<AnalogCharacter> _generatedCharacters = new List<AnalogCharacter>();

        /// <summary>
        /// The characters shown, from the left.
        /// </summary>
        private AnalogCharacter[] _characters = new AnalogCharacter[0];

        #endregion Private Fields

        #region Public Constructors

        public AnalogPanel()
        {
            _customizedCharacters = new LogicalChildrenCollection<AnalogCharacter>(this);
            // Any change to the collection rebuilds the whole row, so added, removed or reindexed
            // characters take their places.
            _customizedCharacters.TreeCollectionChanged += (sender, e) => UpdateCharacters();
            // Builds the default row of four generated characters straight away, so _characters
            // matches CharacterCount before any layout pass.
            UpdateCharacters();
        }

        #endregion Public Constructors

        #region Public Properties

        public Brush BorderBrush
        {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }

        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }

        public int CharacterCount
        {
            get { return (int)GetValue(CharacterCountProperty); }
            set { SetValue(CharacterCountProperty, value); }
        }

        public RollingAnalogCharacterHorizontalAlignment CharacterHorizontalAlignment
        {
            get { return (RollingAnalogCharacterHorizontalAlignment)GetValue(CharacterHorizontalAlignmentProperty); }
            set { SetValue(CharacterHorizontalAlignmentProperty, value); }
        }

        public Unit CharacterSize
        {
            get { return (Unit)GetValue(CharacterSizeProperty); }
            set { SetValue(CharacterSizeProperty, value); }
        }

        public double CharacterSpacing
        {
            get { return (double)GetValue(CharacterSpacingProperty); }
            set { SetValue(CharacterSpacingProperty, value); }
        }

        public RollingAnalogCharacterVerticalAlignment CharacterVerticalAlignment
        {
            get { return (RollingAnalogCharacterVerticalAlignment)GetValue(CharacterVerticalAlignmentProperty); }
            set { SetValue(CharacterVerticalAlignmentProperty, value); }
        }

        /// <summary>
        /// Characters that replace the panel's own at their CharacterIndex.
        /// </summary>
        public LogicalChildrenCollection<AnalogCharacter> CustomizedCharacters
        {
            get { return _customizedCharacters; }
        }

        public Duration DampeningMaximumDuration
        {
            get { return (Duration)GetValue(DampeningMaximumDurationProperty); }
            set { SetValue(DampeningMaximumDurationProperty, value); }
        }

        public Duration DampeningMinimumDuration
        {
            get { return (Duration)GetValue(DampeningMinimumDurationProperty); }
            set { SetValue(DampeningMinimumDurationProperty, value); }
        }

        public Brush DimmedBrush
        {
            get { return (Brush)GetValue(DimmedBrushProperty); }
            set { SetValue(DimmedBrushProperty, value); }
        }

        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        public int Maximum
        {
            get { return (int)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public int Minimum
        {
            get { return (int)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public RollingAnalogCharacterVerticalAlignment PanelVerticalAlignment
        {
            get { return (RollingAnalogCharacterVerticalAlignment)GetValue(PanelVerticalAlignmentProperty); }
            set { SetValue(PanelVerticalAlignmentProperty, value); }
        }

        public RollingAnalogCharacterRollingDirection RollingDirection
        {
            get { return (RollingAnalogCharacterRollingDirection)GetValue(RollingDirectionProperty); }
            set { SetValue(RollingDirectionProperty, value); }
        }

        public RollingAnalogCharacterRollingMethod RollingMethod
        {
            get { return (RollingAnalogCharacterRollingMethod)GetValue(RollingMethodProperty); }
            set { SetValue(RollingMethodProperty, value); }
        }

        public int Value
        {
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        #endregion Public Properties

        #region Internal Methods

        /// <summary>
        /// Picks the characters shown: for each index the customized character that has it, else
        /// one of the panel's own.
        /// </summary>
        internal void UpdateCharacters()
        {
            // The old row is detached first because the new row may reuse the same characters, and
            // AddVisualChild would throw for an element that still has a visual parent.
            foreach (AnalogCharacter character in _characters)
            {
                RemoveVisualChild(character);
            }

            // Filled aside, because a character taking the panel's range as it is added asks for
            // ShowValue.
            AnalogCharacter[] characters = new AnalogCharacter[Math.Max(CharacterCount, 0)];
            for (int i = 0; i < characters.Length; i++)
            {
                // If two customized characters claim the same index, the first in the collection
                // wins. Those with an index outside 0 to CharacterCount-1 are not shown.
                AnalogCharacter character = _customizedCharacters.FirstOrDefault(c => c.CharacterIndex == i);
                if (character == null)
                {
                    // Generated characters are only ever added, never dropped. A character left
                    // out by a smaller CharacterCount, or covered by a customized one, comes back
                    // later with its old wheel position.
                    while (_generatedCharacters.Count <= i)
                    {
                        _generatedCharacters.Add(new AnalogCharacter());
                    }
                    character = _generatedCharacters[i];
                }
                characters[i] = character;
                AddVisualChild(character);
            }

            _characters = characters;
            // Every rebuild rolls the row again, so a new character turns to its share of the
            // current Value.
            ShowValue();
        }

        /// <summary>
        /// Hands each character its part of Value; once the panel is initialized they roll to it.
        /// </summary>
        internal void ShowValue()
        {
            // Steps is read from each character, so a customized range changes how Value is split.
            int[] steps = _characters.Select(c => c.Steps).ToArray();
            // SplitValue is given one step count per character, and its result is read by the same
            // index.
            int[] digits = RollingMath.SplitValue(Value, steps);
            for (int i = 0; i < _characters.Length; i++)
            {
                // Before initialization the wheels jump, so a Value set in markup shows without
                // rolling up from position 0.
                _characters[i].RollTo(digits[i], IsInitialized);
            }
        }

        #endregion Internal Methods

        #region Protected Methods

        protected override IEnumerator LogicalChildren
        {
            // Adds the customized characters to the base's logical children, so walks of the
            // logical tree reach them.
            get { return LogicalTreeHelperExtended.Merge(base.LogicalChildren, _customizedCharacters); }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // The base decides the size. The characters are measured in rects cut from that size
            // but do not change it.
            Size size = base.MeasureOverride(availableSize);
            Rect[] rects = GetCharacterRects(size);
            for (int i = 0; i < rects.Length; i++)
            {
                // rects has one entry per shown character, so the indexes match _characters.
                _characters[i].Measure(rects[i].Size);
            }
            return size;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Uses the same rects as measure, now from the final size, so the row follows the
            // space the panel was given.
            Rect[] rects = GetCharacterRects(finalSize);
            for (int i = 0; i < rects.Length; i++)
            {
                _characters[i].Arrange(rects[i]);
            }
            return base.ArrangeOverride(finalSize);
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new RollingAnalogGaugeAutomationPeer(this);
        }

        #endregion Protected Methods

        #region Private Methods

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AnalogPanel panel = (AnalogPanel)d;
            panel.ShowValue();

            // FromElement returns only a peer that already exists; none is created here, so the
            // event is raised only once a peer is in use.
            RollingAnalogGaugeAutomationPeer peer = UIElementAutomationPeer.FromElement(panel) as RollingAnalogGaugeAutomationPeer;
            if (peer != null)
            {
                peer.RaiseValueChanged((int)e.OldValue, (int)e.NewValue);
            }
        }

        /// <summary>
        /// Lays the characters out in a row across the middle of the face (the face is inset as
        /// RectangularGaugeBase draws it), shrunk together if the row does not fit. PanelVerticalAlignment
        /// places the row and each CharacterVerticalAlignment places its character in the row.
        /// </summary>
        private Rect[] GetCharacterRects(Size size)
        {
            Rect face = GetFaceRect(size);

            double spacing = CharacterSpacing;
            Rect[] rects = new Rect[_characters.Length];
            // Spacing counts only between characters: four characters have three gaps, and one or
            // none have no gap.
            double rowWidth = spacing * Math.Max(rects.Length - 1, 0);
            double rowHeight = 0;
            for (int i = 0; i < rects.Length; i++)
            {
                // The height comes from CharacterSize measured against the face height, clamped at
                // 0. The width is 0.6 of the height.
                double height = Math.Max(_characters[i].CharacterSize.GetPixels(face.Height), 0);
                rects[i] = new Rect(0, 0, height * CharacterWidthRatio, height);
                rowWidth += rects[i].Width;
                rowHeight = Math.Max(rowHeight, height);
            }

            // Trace: a face of 200 by 80 with four characters 100 high. Each character is 60 wide
            // and the row is 4 × 60 + 3 × 5 = 255 wide, so scale is 200/255 ≈ 0.784 and the row
            // becomes 78.4 high, which fits.
            double scale = 1;
            if (rowWidth > face.Width)
            {
                scale = face.Width / rowWidth;
            }
            // Checked after the width, this can only shrink the row further, so it fits both ways.
            // A face of 200 by 50 in the trace gives 50/100 = 0.5.
            if (rowHeight * scale > face.Height)
            {
                scale = face.Height / rowHeight;
            }

            // The row is always centred horizontally, while PanelVerticalAlignment's share of the
            // free height places it vertically.
            double x = face.Left + (face.Width - rowWidth * scale) / 2;
            double y = face.Top + (face.Height - rowHeight * scale) * GetShare(PanelVerticalAlignment);
            for (int i = 0; i < rects.Length; i++)
            {
                Rect rect = rects[i];
                // A shorter character moves down inside the row by its own alignment. In a row 100
                // high, a character 80 high with Center sits 10 lower, before scaling.
                double top = y + (rowHeight - rect.Height) * scale * GetShare(_characters[i].CharacterVerticalAlignment);
                rects[i] = new Rect(x, top, rect.Width * scale, rect.Height * scale);
                // Both the width and the spacing are multiplied by scale, matching how rowWidth
                // was shrunk, so the centred row ends where it should.
                x += (rect.Width + spacing) * scale;
            }

            return rects;
        }

        private static double GetShare(RollingAnalogCharacterVerticalAlignment alignment)
        {
            // Returns the share of the free height placed above: Top gets none, Center half, and
            // Bottom or any other value all of it.
            switch (alignment)
            {
                case RollingAnalogCharacterVerticalAlignment.Top:
                    return 0;
                case RollingAnalogCharacterVerticalAlignment.Center:
                    return 0.5;
                default:
                    return 1;
            }
        }

        #endregion Private Methods
    }
}
