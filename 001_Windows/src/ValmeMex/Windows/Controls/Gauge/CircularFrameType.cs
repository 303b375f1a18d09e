/*
 * Names the frame shapes for circular, fan and semicircular gauges. None is the last value, 15, so
 * an unset field of this type defaults to CircularOrb rather than None.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum CircularFrameType : int
    {
        CircularOrb = 0,
        RoundedRectangle = 1,
        ClippedRectangle = 2,
        CircularThickRim = 3,
        CircularTopGradient = 4,
        CircularEclipseShade = 5,
        CircularThickRimEclipse = 6,
        CircularDarkEdge = 7,
        CircularGear = 8,
        FanRoundedRectangle = 9,
        FanClippedRectangle = 10,
        SemicircularThickRim = 11,
        SemicircularThinRim = 12,
        SemicircularRoundedRectangle = 13,
        SemicircularClippedRectangle = 14,
        None = 15
    }
}
