// Stand-in for the chart control of the maker's separate charting product (ValmeMex.Graph.WPF30):
// only the members the chart samples use. It draws each series' points plainly, as bars or as a
// line; 3D, mouse tracking and themes are stored settings only.
namespace ValmeMex.Windows.Controls.Graph
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using ValmeMex.Windows.Controls.Graph.Enumerations;

    /// <summary>
    /// A chart drawing its series within its bounds. The X range is the primary X axis's
    /// Minimum and Maximum where set, else the points' X values; the Y range spans 0 and every value.
    /// </summary>
    public class Chart : Control
    {
        public static readonly DependencyProperty Enable3DProperty = DependencyProperty.Register("Enable3D", typeof(bool), typeof(Chart), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty Enable3DMouseTrackingProperty = DependencyProperty.Register("Enable3DMouseTracking", typeof(bool), typeof(Chart), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty ThemeProperty = DependencyProperty.Register("Theme", typeof(Theme), typeof(Chart), new FrameworkPropertyMetadata(Theme.Generic));

        public static readonly DependencyProperty PrimaryXAxisProperty = DependencyProperty.Register("PrimaryXAxis", typeof(Axis), typeof(Chart), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnPrimaryXAxisChanged));

        /// <summary>
        /// The size, in each direction, that a chart asks for when it is given no size.
        /// </summary>
        internal const double DefaultSize = 200;

        private static readonly Brush[] Palette = { Brushes.SteelBlue, Brushes.Orange, Brushes.SeaGreen, Brushes.Crimson, Brushes.MediumPurple };

        private readonly SeriesCollection series;

        /// <summary>
        /// The area of each drawn point, from the last rendering, for HitTest.
        /// </summary>
        private readonly List<KeyValuePair<Rect, DataPoint>> hitAreas = new List<KeyValuePair<Rect, DataPoint>>();

        private DataPoint animatedPoint;
        private DispatcherTimer animationTimer;

        public Chart()
        {
            this.series = new SeriesCollection(this);
        }

        /// <summary>
        /// The series of the chart, drawn in order.
        /// </summary>
        public SeriesCollection Series
        {
            get { return this.series; }
        }

        public Axis PrimaryXAxis
        {
            get { return (Axis)this.GetValue(PrimaryXAxisProperty); }
            set { this.SetValue(PrimaryXAxisProperty, value); }
        }

        public bool Enable3D
        {
            get { return (bool)this.GetValue(Enable3DProperty); }
            set { this.SetValue(Enable3DProperty, value); }
        }

        public bool Enable3DMouseTracking
        {
            get { return (bool)this.GetValue(Enable3DMouseTrackingProperty); }
            set { this.SetValue(Enable3DMouseTrackingProperty, value); }
        }

        public Theme Theme
        {
            get { return (Theme)this.GetValue(ThemeProperty); }
            set { this.SetValue(ThemeProperty, value); }
        }

        /// <summary>
        /// Returns the point drawn under the mouse, or null when the mouse is over no point.
        /// </summary>
        public DataPoint HitTest(MouseButtonEventArgs e)
        {
            Point position = e.GetPosition(this);
            for (int i = this.hitAreas.Count - 1; i >= 0; i--)
            {
                if (this.hitAreas[i].Key.Contains(position))
                {
                    return this.hitAreas[i].Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Outlines the point for the given duration.
        /// </summary>
        public void AnimatePoint(DataPoint point, Duration duration)
        {
            if (this.animationTimer == null)
            {
                this.animationTimer = new DispatcherTimer();
                this.animationTimer.Tick += delegate
                {
                    this.animationTimer.Stop();
                    this.animatedPoint = null;
                    this.InvalidateVisual();
                };
            }
            this.animationTimer.Stop();
            this.animatedPoint = point;
            this.InvalidateVisual();
            if (duration.HasTimeSpan)
            {
                this.animationTimer.Interval = duration.TimeSpan;
                this.animationTimer.Start();
            }
        }

        private static void OnPrimaryXAxisChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != null)
            {
                ((Axis)e.OldValue).Owner = null;
            }
            if (e.NewValue != null)
            {
                ((Axis)e.NewValue).Owner = (Chart)d;
            }
        }

        private static double X(DataPoint point, int index)
        {
            return point.CustomPointData != null && !double.IsNaN(point.CustomPointData.ValueX) ? point.CustomPointData.ValueX : index;
        }

        private static bool IsLine(ChartType type)
        {
            switch (type)
            {
                case ChartType.Area:
                case ChartType.Line:
                case ChartType.RadarArea:
                case ChartType.RadarLine:
                case ChartType.ScatterLine:
                case ChartType.Spline:
                case ChartType.SplineArea:
                case ChartType.StackedArea:
                case ChartType.StackedArea100:
                case ChartType.StepLine:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A chart with no Width or Height asks for DefaultSize, or less where less room is offered;
        /// a stretching parent (a Grid cell) still arranges it over the whole cell.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            return new Size(Math.Min(constraint.Width, DefaultSize), Math.Min(constraint.Height, DefaultSize));
        }

        protected override void OnRender(DrawingContext dc)
        {
            Rect bounds = new Rect(this.RenderSize);
            dc.DrawRectangle(this.Background ?? Brushes.Transparent, null, bounds);
            this.hitAreas.Clear();

            double xMin = double.PositiveInfinity, xMax = double.NegativeInfinity, yMin = 0, yMax = 0;
            foreach (var s in this.series)
            {
                for (int i = 0; i < s.DataPoints.Count; i++)
                {
                    double x = X(s.DataPoints[i], i);
                    xMin = Math.Min(xMin, x);
                    xMax = Math.Max(xMax, x);
                    yMin = Math.Min(yMin, s.DataPoints[i].Value);
                    yMax = Math.Max(yMax, s.DataPoints[i].Value);
                }
            }
            Axis axis = this.PrimaryXAxis;
            if (axis != null && !double.IsNaN(axis.Minimum))
            {
                xMin = axis.Minimum;
            }
            if (axis != null && !double.IsNaN(axis.Maximum))
            {
                xMax = axis.Maximum;
            }
            if (double.IsInfinity(xMin) || double.IsInfinity(xMax) || xMax < xMin)
            {
                return;
            }
            if (yMax <= yMin)
            {
                yMax = yMin + 1;
            }

            // Each X value gets a slot of equal width; a point sits in the middle of its slot.
            Rect plot = new Rect(4, 4, Math.Max(0, bounds.Width - 8), Math.Max(0, bounds.Height - 8));
            double slot = plot.Width / (xMax - xMin + 1);
            double baseLine = plot.Bottom + yMin / (yMax - yMin) * plot.Height;
            dc.PushClip(new RectangleGeometry(bounds));
            for (int k = 0; k < this.series.Count; k++)
            {
                var s = this.series[k];
                Brush brush = Palette[k % Palette.Length];
                bool line = IsLine(s.ChartType);
                Pen pen = line || s.BorderWidth > 0 ? new Pen(line ? brush : Brushes.Black, s.BorderWidth > 0 ? s.BorderWidth : 1) : null;
                StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext context = geometry.Open())
                {
                    bool first = true;
                    for (int i = 0; i < s.DataPoints.Count; i++)
                    {
                        DataPoint point = s.DataPoints[i];
                        double x = X(point, i);
                        if (x < xMin || x > xMax)
                        {
                            continue;
                        }
                        Point at = new Point(plot.Left + (x - xMin + 0.5) * slot, plot.Bottom - (point.Value - yMin) / (yMax - yMin) * plot.Height);
                        Rect area;
                        if (line)
                        {
                            if (first)
                            {
                                context.BeginFigure(at, false, false);
                            }
                            else
                            {
                                context.LineTo(at, true, false);
                            }
                            first = false;
                            area = new Rect(at.X - 4, at.Y - 4, 8, 8);
                            if (s.Marker == MarkerType.Circle || s.Marker == MarkerType.Star)
                            {
                                dc.DrawEllipse(point.Background ?? brush, null, at, 3, 3);
                            }
                        }
                        else
                        {
                            double width = slot * 0.8 / this.series.Count;
                            area = new Rect(new Point(plot.Left + (x - xMin + 0.1) * slot + k * width, at.Y), new Point(plot.Left + (x - xMin + 0.1) * slot + (k + 1) * width, baseLine));
                            dc.DrawRectangle(point.Background ?? brush, pen, area);
                        }
                        this.hitAreas.Add(new KeyValuePair<Rect, DataPoint>(area, point));
                        if (point == this.animatedPoint)
                        {
                            dc.DrawRectangle(null, new Pen(Brushes.Red, 2), area);
                        }
                    }
                }
                if (line)
                {
                    dc.DrawGeometry(null, pen, geometry);
                }
            }
            dc.Pop();
        }
    }
}
