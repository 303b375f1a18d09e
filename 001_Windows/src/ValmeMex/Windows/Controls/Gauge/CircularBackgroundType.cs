/*
 * Names the background styles for circular, fan and semicircular gauges, plus custom geometry,
 * custom image and None. None is 9, so a default-initialised value is CircularDarkEdge.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum CircularBackgroundType : int
    {
        CircularDarkEdge = 0,
        CircularEclipseShade = 1,
        CircularOrb = 2,
        CircularSideGradient = 3,
        CircularTopGradient = 4,
        CustomBackgroundGeometry = 5,
        CustomBackgroundImage = 6,
        FanSideGradient = 7,
        FanTopGradient = 8,
        None = 9,
        SemicircularOrb = 10,
        SemicircularSideGradient = 11,
        SemicircularTopGradient = 12
    }
}
