namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Base of the ticks of a linear scale: each value from GetValues is drawn at its place along
    /// the scale bar, inside, outside or over it.
    /// </summary>
    public abstract class LinearTickBase : TickBase
    {
        /// <summary>
        /// Draws one tick whose middle lies at the point.
        /// </summary>
        protected abstract void RenderTick(DrawingContext drawingContext, double value, Point point);

        /// <summary>
        /// The size of a tick across the scale, used to keep it clear of the bar.
        /// </summary>
        protected abstract double GetTickAscent(double value);

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            LinearScale scale = LinearScale.FromElement(this);
            if (scale == null || TickSet == null)
            {
                return;
            }

            Vector outward = LinearScale.GetOutward(this);
            double offset = ScaleOffset.GetPixels(LinearScale.GetLength(this, false));
            foreach (double value in GetValues())
            {
                double distance = scale.GetDistance(ScalePlacement, offset, GetTickAscent(value));
                RenderTick(drawingContext, value, scale.GetPoint(TickSet.GetFraction(value)) + outward * distance);
            }
        }
    }
}
