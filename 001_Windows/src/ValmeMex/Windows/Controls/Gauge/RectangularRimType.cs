/*
 * Names rim styles for rectangular gauges in alphabetical order, covering the frame shapes plus
 * custom geometry or image. The zero default is ClippedRectangle, and None is 3.
 */
using System.Diagnostics.CodeAnalysis;

namespace ValmeMex.Windows.Controls.Gauge
{
    public enum RectangularRimType : int
    {
        ClippedRectangle = 0,
        CustomRimGeometry = 1,
        CustomRimImage = 2,
        None = 3,
        RectangleGradient = 4,
        RoundedRectangleDarkerGradient = 5,
        RoundedRectangleLightGradient = 6,
        RoundedRectangleThinRim = 7,
        RoundedSideThinRim = 8,
        RoundedSideThickRim = 9                    
    }
}
