namespace ValmeMex.Windows.Media
{
    /// <summary>
    /// Zero and the default is CustomAngle, not a fixed direction.
    /// </summary>
    public enum LinearGradientType : int
    {
        CustomAngle = 0,
        LeftToRight = 1,
        RightToLeft = 2,
        TopToBottom = 3,
        BottomToTop = 4,
        TopLeftToBottomRight = 5,
        BottomRightToTopLeft = 6,
        BottomLeftToTopRight = 7,
        TopRightToBottomLeft = 8
    }
}
