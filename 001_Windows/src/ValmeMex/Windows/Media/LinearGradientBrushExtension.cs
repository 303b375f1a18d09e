/*
 * Turns each of eight fixed LinearGradientType values into a start and end point in the brush's
 * relative 0-1 box, then builds a two-stop brush along that line. Any other value goes to WPF's
 * angle constructor instead. The short overload forwards with an angle of 0.
 */
using System.Windows;
using System.Windows.Media;

namespace ValmeMex.Windows.Media
{
    /// <summary>
    /// Builds two-colour linear gradient brushes running in one of the LinearGradientType
    /// directions.
    /// </summary>
    public static class LinearGradientBrushExtension
    {
        public static LinearGradientBrush CreateBrush(Color startColor, Color endColor, LinearGradientType type)
        {
            // An angle of 0 only counts when the type reaches the default branch, where it gives a
            // left-to-right gradient.
            return CreateBrush(startColor, endColor, type, 0);
        }

        /// <summary>
        /// The angle, in degrees clockwise from left-to-right, is used only with CustomAngle; every
        /// other type fixes the direction itself.
        /// </summary>
        public static LinearGradientBrush CreateBrush(Color startColor, Color endColor, LinearGradientType type, double angle)
        {
            Point start;
            Point end;
            switch (type)
            {
                // Points are fractions of the painted area's bounding box; y 0.5 is its horizontal
                // middle, so the gradient runs edge to edge across it.
                case LinearGradientType.LeftToRight: start = new Point(0, 0.5); end = new Point(1, 0.5); break;
                case LinearGradientType.RightToLeft: start = new Point(1, 0.5); end = new Point(0, 0.5); break;
                case LinearGradientType.TopToBottom: start = new Point(0.5, 0); end = new Point(0.5, 1); break;
                case LinearGradientType.BottomToTop: start = new Point(0.5, 1); end = new Point(0.5, 0); break;
                case LinearGradientType.TopLeftToBottomRight: start = new Point(0, 0); end = new Point(1, 1); break;
                case LinearGradientType.BottomRightToTopLeft: start = new Point(1, 1); end = new Point(0, 0); break;
                case LinearGradientType.BottomLeftToTopRight: start = new Point(0, 1); end = new Point(1, 0); break;
                case LinearGradientType.TopRightToBottomLeft: start = new Point(1, 0); end = new Point(0, 1); break;
                // Any other value returns here; WPF reads the angle in degrees, with 90 running
                // top to bottom.
                default: return new LinearGradientBrush(startColor, endColor, angle);
            }

            return new LinearGradientBrush(startColor, endColor, start, end);
        }
    }
}
