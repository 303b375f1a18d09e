/*
 * Names bar pointer shapes: plain, circle-bulb and segmented bars, each square or rounded.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum PointerBarType : int
    {
        Rectangle = 0,
        RoundedRectangle = 1,
        CircleBulbRectangle = 2,
        CircleBulbRoundedRectangle = 3,
        SegmentedRectangle = 4,
        SegmentedRoundedRectangle = 5
    }
}
