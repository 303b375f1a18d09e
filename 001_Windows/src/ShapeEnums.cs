/// <summary>
/// The side a shape points to or opens towards. Up and Down are other names for Top and Bottom.
/// </summary>
internal enum PointerSide
{
    Top,
    Bottom,
    Left,
    Right,
    Up = Top,
    Down = Bottom
}

/// <summary>
/// Whether a pointed shape ends in a sharp tip or a blunt one.
/// </summary>
internal enum Bluntness
{
    Sharp,
    Blunt
}

/// <summary>
/// The shape of one dot of a dot-matrix character; any value other than Circle draws square dots.
/// </summary>
internal enum ShapeStyle
{
    Circle,
    Rectangle
}
