/*
 * Names rim styles for circular, fan, semicircular and rectangle-shaped gauges, with custom
 * geometry and image options. Values are alphabetical, so None sits at 11 and the zero default is
 * CircularGearRim.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum CircularRimType : int
    {
        CircularGearRim = 0,
        CircularMediumRim = 1,
        CircularNoRimMediumGradient = 2,
        CircularNoRimSideGradient = 3,
        CircularThickRim = 4,
        CircularThinRim = 5,
        ClippedRectangle = 6,
        CustomRimGeometry = 7,
        CustomRimImage = 8,
        FanClippedRectangle = 9,
        FanRoundedRectangle = 10,
        None = 11,
        RoundedRectangle = 12,
        SemicircularClippedRectangle = 13,
        SemicircularRoundedRectangle = 14,
        SemicircularThickRim = 15,
        SemicircularThinRim = 16
    }
}
