/*
 * Draws one character as a 5-column by 7-row grid of dots inside the rectangle it is given.
 * DrawCharacter picks a fixed dot pattern for the character and paints all 35 dot positions with
 * the unlit brush. It then paints the pattern's lit dots over them with the lit brush, under the
 * animated opacity supplied by the base class. DrawCharacterItem turns a grid position into a dot
 * rectangle inside that area and draws it either square or rounded, according to the ShapeStyle
 * given at construction. That style is the only state kept between calls; each call builds a fresh
 * grid, so one drawn character never affects the next.
 */
using System.Windows;
using System.Windows.Media;

/// <summary>
/// Overrides the base class's character hooks with a dot-matrix look; the lit, unlit and opacity
/// values it paints with come from inherited members, and only the dot shape is chosen here.
/// </summary>
internal sealed class DotMatrixGlyph: DigitalDisplayBase
{
    /// <summary>
    /// Passed unchanged to every DrawCharacterItem call, for both the unlit background dots and the
    /// lit pattern dots, so both layers always have the same shape; only ShapeStyle.Circle changes
    /// the corner rounding, and any other value gives square dots.
    /// </summary>
    private ShapeStyle _dotStyle;

    /// <summary>
    /// Only stores the style; there is no per-character setup, and the grid for a character is
    /// built anew inside each DrawCharacter call.
    /// </summary>
    internal DotMatrixGlyph(ShapeStyle dotStyle)
    {
        _dotStyle = dotStyle;
    }

    /// <summary>
    /// Reports no character as a separator, so ':' and '.' are not singled out by this hook; here
    /// they have their own dot patterns in DrawCharacter, like any other character.
    /// </summary>
    protected override bool IsSeparatorChar(char c)
    {
        return false;
    }

    /// <summary>
    /// Works in three steps: fill a 5x7 grid from the switch, paint every position as an unlit dot,
    /// then scan the grid row by row and paint the lit dots at the animated opacity. The grid uses
    /// marker values as well as lit cells, and the scan order decides which cells are ever read, so
    /// a pattern can only be changed safely with the loop below in mind.
    /// </summary>
    protected override void DrawCharacter(DrawingContext drawingContext, Rect rect, char c)
    {
        // The first index is the column x (0 to 4) and the second is the row y (0 to 6). Cell
        // values: 0 is unlit, 1 is lit, 3 ends the scan of the current row, and 2 ends the scan of
        // the whole glyph. A new int array is zero-filled, so every cell a case does not set stays
        // unlit.
        int[,] Character = new int[5, 7];
        // Upper- and lower-case letters share one pattern. A character with no case here, such as
        // a tab or an accented letter, leaves the grid all zeros and is drawn like the space: all
        // 35 unlit dots and nothing lit.
        switch (c)
        {
            // Has no marker cells, so the scan reads all 35 cells; every lit cell set here is
            // drawn.
            case 'A':
            case 'a':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 1;
                Character[1, 4] = 1;
                Character[2, 4] = 1;
                Character[3, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[0, 6] = 1;
                Character[4, 6] = 1;
                break;
            // The 2 sits in the last cell of the last row, [4,6], so it only ends the scan where
            // it would end anyway; that cell itself is not lit.
            case 'B':
            case 'b':
                Character[0, 0] = 1;
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[0, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[0, 6] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // On rows 2 to 4 the 3 at column 1 ends the row right after the column-0 dot, so
            // columns 2 to 4 are never read; the 2 at [4,6] falls after every lit cell.
            case 'C':
            case 'c':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[1, 2] = 3;
                Character[0, 3] = 1;
                Character[1, 3] = 3;
                Character[0, 4] = 1;
                Character[1, 4] = 3;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // [3,0] = 3 ends row 0 after its three dots. [3,6] = 2 ends the glyph after columns 0
            // to 2 of row 6, so [4,6] is never read.
            case 'D':
            case 'd':
                Character[0, 0] = 1;
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 3;
                Character[0, 1] = 1;
                Character[3, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[3, 5] = 1;
                Character[0, 6] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 2;
                break;
            // The 3 markers at column 1 on rows 1, 2 and 5 cut those rows after the edge dot. Row
            // 4 has no marker, so its zero cells are still read through to column 4, which changes
            // nothing drawn.
            case 'E':
            case 'e':
                Character[0, 0] = 1;
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[4, 0] = 1;
                Character[0, 1] = 1;
                Character[1, 1] = 3;
                Character[0, 2] = 1;
                Character[1, 2] = 3;
                Character[0, 3] = 1;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[0, 4] = 1;
                Character[0, 5] = 1;
                Character[1, 5] = 3;
                Character[0, 6] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 1;
                break;
            // Same row markers as 'E' on rows 1, 2, 4 and 5; [1,6] = 2 ends the glyph after the
            // single dot in row 6 at column 0.
            case 'F':
            case 'f':
                Character[0, 0] = 1;
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[4, 0] = 1;
                Character[0, 1] = 1;
                Character[1, 1] = 3;
                Character[0, 2] = 1;
                Character[1, 2] = 3;
                Character[0, 3] = 1;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[0, 4] = 1;
                Character[1, 4] = 3;
                Character[0, 5] = 1;
                Character[1, 5] = 3;
                Character[0, 6] = 1;
                Character[1, 6] = 2;
                break;
            // Only row 2 is cut short, by [1,2] = 3 after its column-0 dot; rows 3 and 6 run their
            // lit cells out to column 4 with no marker.
            case 'G':
            case 'g':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[1, 2] = 3;
                Character[0, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 1;
                break;
            // No markers, so every row is scanned to column 4; the lit cells are the two edge
            // columns plus a full row 3.
            case 'H':
            case 'h':
                Character[0, 0] = 1;
                Character[4, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[0, 6] = 1;
                Character[4, 6] = 1;
                break;
            // Rows 1 to 5 each hold one dot at column 2, followed by a 3 at column 3; [4,6] = 2
            // comes after the three dots of the last row.
            case 'I':
            case 'i':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[2, 2] = 1;
                Character[3, 2] = 3;
                Character[2, 3] = 1;
                Character[3, 3] = 3;
                Character[2, 4] = 1;
                Character[3, 4] = 3;
                Character[2, 5] = 1;
                Character[3, 5] = 3;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // Rows 1 to 4 have no marker and are read to the end. [3,6] = 2 follows the dots at
            // columns 1 and 2 of row 6, so column 3 of that row is not lit.
            case 'J':
            case 'j':
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[4, 0] = 1;
                Character[3, 1] = 1;
                Character[3, 2] = 1;
                Character[3, 3] = 1;
                Character[3, 4] = 1;
                Character[0, 5] = 1;
                Character[3, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 2;
                break;
            // On rows 2, 3 and 4 the 3 comes directly after the rightmost lit cell of the row, so
            // none of the dots is hidden by it.
            case 'K':
            case 'k':
                Character[0, 0] = 1;
                Character[4, 0] = 1;
                Character[0, 1] = 1;
                Character[3, 1] = 1;
                Character[0, 2] = 1;
                Character[2, 2] = 1;
                Character[3, 2] = 3;
                Character[0, 3] = 1;
                Character[1, 3] = 1;
                Character[2, 3] = 3;
                Character[0, 4] = 1;
                Character[2, 4] = 1;
                Character[3, 4] = 3;
                Character[0, 5] = 1;
                Character[3, 5] = 1;
                Character[0, 6] = 1;
                Character[4, 6] = 1;
                break;
            // Rows 0 to 5 each end at column 1 with a 3 after their column-0 dot; row 6 is fully
            // lit and has no marker.
            case 'L':
            case 'l':
                Character[0, 0] = 1;
                Character[1, 0] = 3;
                Character[0, 1] = 1;
                Character[1, 1] = 3;
                Character[0, 2] = 1;
                Character[1, 2] = 3;
                Character[0, 3] = 1;
                Character[1, 3] = 3;
                Character[0, 4] = 1;
                Character[1, 4] = 3;
                Character[0, 5] = 1;
                Character[1, 5] = 3;
                Character[0, 6] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 1;
                break;
            // No markers; the middle rows light one or two inner columns in addition to both
            // edges.
            case 'M':
            case 'm':
                Character[0, 0] = 1;
                Character[4, 0] = 1;
                Character[0, 1] = 1;
                Character[1, 1] = 1;
                Character[3, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[2, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[2, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[0, 6] = 1;
                Character[4, 6] = 1;
                break;
            // No markers; rows 2 to 4 each add one inner dot, at columns 1, 2 and 3 in turn.
            case 'N':
            case 'n':
                Character[0, 0] = 1;
                Character[4, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[1, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[2, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 1;
                Character[3, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[0, 6] = 1;
                Character[4, 6] = 1;
                break;
            // The 2 at [4,6] follows the three dots of row 6 and is itself unlit.
            case 'O':
            case 'o':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // [1,4] and [1,5] = 3 cut those rows after column 0; [1,6] = 2 ends the glyph after
            // the last column-0 dot.
            case 'P':
            case 'p':
                Character[0, 0] = 1;
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[0, 4] = 1;
                Character[1, 4] = 3;
                Character[0, 5] = 1;
                Character[1, 5] = 3;
                Character[0, 6] = 1;
                Character[1, 6] = 2;
                break;
            // Unlike 'O', [4,6] is a lit cell rather than a 2, and the glyph has no markers, so
            // the scan runs through every cell.
            case 'Q':
            case 'q':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 1;
                Character[2, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[3, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[4, 6] = 1;
                break;
            // [3,4] = 3 ends row 4 after its dots at columns 0 and 2; no other markers.
            case 'R':
            case 'r':
                Character[0, 0] = 1;
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[0, 4] = 1;
                Character[2, 4] = 1;
                Character[3, 4] = 3;
                Character[0, 5] = 1;
                Character[3, 5] = 1;
                Character[0, 6] = 1;
                Character[4, 6] = 1;
                break;
            // Row markers at [1,1] and [1,2] keep the scan from reading the rest of those rows;
            // [4,6] = 2 closes the glyph after four dots in row 6.
            case 'S':
            case 's':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[4, 0] = 1;
                Character[0, 1] = 1;
                Character[1, 1] = 3;
                Character[0, 2] = 1;
                Character[1, 2] = 3;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[4, 4] = 1;
                Character[4, 5] = 1;
                Character[0, 6] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // Rows 1 to 5 each draw only column 2 and then stop at the 3 in column 3; [3,6] = 2
            // does the same for row 6 and ends the glyph.
            case 'T':
            case 't':
                Character[0, 0] = 1;
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[4, 0] = 1;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[2, 2] = 1;
                Character[3, 2] = 3;
                Character[2, 3] = 1;
                Character[3, 3] = 3;
                Character[2, 4] = 1;
                Character[3, 4] = 3;
                Character[2, 5] = 1;
                Character[3, 5] = 3;
                Character[2, 6] = 1;
                Character[3, 6] = 2;
                break;
            // Same closing as 'O': [4,6] = 2 follows the last lit dots.
            case 'U':
            case 'u':
                Character[0, 0] = 1;
                Character[4, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // [3,6] = 2 comes right after the single dot of row 6 at column 2.
            case 'V':
            case 'v':
                Character[0, 0] = 1;
                Character[4, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 1;
                Character[4, 4] = 1;
                Character[1, 5] = 1;
                Character[3, 5] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 2;
                break;
            // [4,6] = 2 comes after the two dots of row 6 at columns 1 and 3.
            case 'W':
            case 'w':
                Character[0, 0] = 1;
                Character[4, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[2, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 1;
                Character[2, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[2, 5] = 1;
                Character[4, 5] = 1;
                Character[1, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // Only row 3 is cut, by [3,3] = 3 after its centre dot.
            case 'X':
            case 'x':
                Character[0, 0] = 1;
                Character[4, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[1, 2] = 1;
                Character[3, 2] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 3;
                Character[1, 4] = 1;
                Character[3, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[0, 6] = 1;
                Character[4, 6] = 1;
                break;
            // Rows 3 to 5 and row 6 use the same centre-dot-then-marker form as 'T'.
            case 'Y':
            case 'y':
                Character[0, 0] = 1;
                Character[4, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[1, 2] = 1;
                Character[3, 2] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 3;
                Character[2, 4] = 1;
                Character[3, 4] = 3;
                Character[2, 5] = 1;
                Character[3, 5] = 3;
                Character[2, 6] = 1;
                Character[3, 6] = 2;
                break;
            // Rows 3, 4 and 5 each end one column after their single dot, which steps left by one
            // column per row.
            case 'Z':
            case 'z':
                Character[0, 0] = 1;
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[4, 0] = 1;
                Character[4, 1] = 1;
                Character[3, 2] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 3;
                Character[1, 4] = 1;
                Character[2, 4] = 3;
                Character[0, 5] = 1;
                Character[1, 5] = 3;
                Character[0, 6] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 1;
                break;
            // Every row up to 5 is cut by a 3 at column 3; rows 0 and 1 set that marker after
            // their dots. [4,6] = 2 follows the four dots of row 6.
            case '1':
                Character[2, 0] = 1;
                Character[3, 0] = 3;
                Character[1, 1] = 1;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[2, 2] = 1;
                Character[3, 2] = 3;
                Character[2, 3] = 1;
                Character[3, 3] = 3;
                Character[2, 4] = 1;
                Character[3, 4] = 3;
                Character[2, 5] = 1;
                Character[3, 5] = 3;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // [3,4] = 3 and [2,5] = 3 each sit one column to the right of that row's single dot.
            case '2':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[4, 2] = 1;
                Character[3, 3] = 1;
                Character[2, 4] = 1;
                Character[3, 4] = 3;
                Character[1, 5] = 1;
                Character[2, 5] = 3;
                Character[0, 6] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 1;
                break;
            // [3,2] = 3 follows the dot at [2,2]; [4,6] = 2 is the last cell read.
            case '3':
                Character[0, 0] = 1;
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[4, 0] = 1;
                Character[3, 1] = 1;
                Character[2, 2] = 1;
                Character[3, 2] = 3;
                Character[3, 3] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // No row markers; [4,6] = 2 comes right after the single dot of row 6 at column 3.
            case '4':
                Character[3, 0] = 1;
                Character[2, 1] = 1;
                Character[3, 1] = 1;
                Character[1, 2] = 1;
                Character[3, 2] = 1;
                Character[0, 3] = 1;
                Character[3, 3] = 1;
                Character[0, 4] = 1;
                Character[1, 4] = 1;
                Character[2, 4] = 1;
                Character[3, 4] = 1;
                Character[4, 4] = 1;
                Character[3, 5] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // [1,1] = 3 cuts row 1 after its column-0 dot; [4,6] = 2 ends the glyph.
            case '5':
                Character[0, 0] = 1;
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[4, 0] = 1;
                Character[0, 1] = 1;
                Character[1, 1] = 3;
                Character[0, 2] = 1;
                Character[1, 2] = 1;
                Character[2, 2] = 1;
                Character[3, 2] = 1;
                Character[4, 3] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // [2,1] = 3 and [1,2] = 3 each follow that row's only dot.
            case '6':
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[1, 1] = 1;
                Character[2, 1] = 3;
                Character[0, 2] = 1;
                Character[1, 2] = 3;
                Character[0, 3] = 1;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[0, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // Rows 3 to 5 are cut one column after their dot; [2,6] = 2 ends the glyph after
            // [1,6].
            case '7':
                Character[0, 0] = 1;
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[4, 0] = 1;
                Character[4, 1] = 1;
                Character[3, 2] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 3;
                Character[1, 4] = 1;
                Character[2, 4] = 3;
                Character[1, 5] = 1;
                Character[2, 5] = 3;
                Character[1, 6] = 1;
                Character[2, 6] = 2;
                break;
            // No row markers; [4,6] = 2 follows the three dots of row 6.
            case '8':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[0, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // [3,6] = 2 follows the dots at columns 1 and 2 of the last row.
            case '9':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[4, 3] = 1;
                Character[4, 4] = 1;
                Character[3, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 2;
                break;
            // [4,6] = 2 follows the three dots of row 6; rows 2 to 4 each add one inner dot.
            case '0':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[3, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 1;
                Character[2, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 1;
                Character[1, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[4, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // Rows 0 to 3 stop at column 3. Rows 4 and 5 have no cells set and no marker, so they
            // are read through with nothing drawn; [3,6] = 2 follows the last dot.
            case '!':
                Character[2, 0] = 1;
                Character[3, 0] = 3;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[2, 2] = 1;
                Character[3, 2] = 3;
                Character[2, 3] = 1;
                Character[3, 3] = 3;
                Character[2, 6] = 1;
                Character[3, 6] = 2;
                break;
            // Only the final [4,6] = 2 is a marker; rows 3 to 5 each light column 2 as well as
            // edge columns.
            case '@':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[4, 2] = 1;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 1;
                Character[2, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[2, 5] = 1;
                Character[4, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // No row markers; [4,6] = 2 comes after the dots at columns 1 and 3 of row 6.
            case '#':
                Character[1, 0] = 1;
                Character[3, 0] = 1;
                Character[1, 1] = 1;
                Character[3, 1] = 1;
                Character[0, 2] = 1;
                Character[1, 2] = 1;
                Character[2, 2] = 1;
                Character[3, 2] = 1;
                Character[4, 2] = 1;
                Character[1, 3] = 1;
                Character[3, 3] = 1;
                Character[0, 4] = 1;
                Character[1, 4] = 1;
                Character[2, 4] = 1;
                Character[3, 4] = 1;
                Character[4, 4] = 1;
                Character[1, 5] = 1;
                Character[3, 5] = 1;
                Character[1, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // [3,0] and [3,2] = 3 cut rows 0 and 2; [3,6] = 2 comes after the centre dot of the
            // last row.
            case '$':
                Character[2, 0] = 1;
                Character[3, 0] = 3;
                Character[1, 1] = 1;
                Character[2, 1] = 1;
                Character[3, 1] = 1;
                Character[4, 1] = 1;
                Character[0, 2] = 1;
                Character[2, 2] = 1;
                Character[3, 2] = 3;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[2, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[1, 5] = 1;
                Character[2, 5] = 1;
                Character[3, 5] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 2;
                break;
            // Rows 0, 3 and 4 are cut by a 3 placed just after their dots; row 6 ends with a lit
            // [4,6], so the scan reads to the last cell.
            case '%':
                Character[0, 0] = 1;
                Character[1, 0] = 1;
                Character[2, 0] = 3;
                Character[0, 1] = 1;
                Character[1, 1] = 1;
                Character[4, 1] = 1;
                Character[3, 2] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 3;
                Character[1, 4] = 1;
                Character[2, 4] = 3;
                Character[0, 5] = 1;
                Character[3, 5] = 1;
                Character[4, 5] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 1;
                break;
            // [0,3] = 2 is the first cell of row 3, so rows 3 to 6 are never read and the pattern
            // sits in rows 0 to 2.
            case '^':
                Character[2, 0] = 1;
                Character[3, 0] = 3;
                Character[1, 1] = 1;
                Character[3, 1] = 1;
                Character[0, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 2;
                break;
            // Rows 0, 2 and 3 end with a 3 after their dots; [4,6] is lit, so there is no
            // glyph-ending marker and the scan reads to the last cell.
            case '&':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 3;
                Character[0, 1] = 1;
                Character[3, 1] = 1;
                Character[0, 2] = 1;
                Character[2, 2] = 1;
                Character[3, 2] = 3;
                Character[1, 3] = 1;
                Character[2, 3] = 3;
                Character[0, 4] = 1;
                Character[2, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 1;
                Character[3, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[4, 6] = 1;
                break;
            // Row 0 has no cells set and no marker and is read through empty; [3,5] = 2 ends the
            // glyph, so row 6 is never read.
            case '*':
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[0, 2] = 1;
                Character[2, 2] = 1;
                Character[4, 2] = 1;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[0, 4] = 1;
                Character[2, 4] = 1;
                Character[4, 4] = 1;
                Character[2, 5] = 1;
                Character[3, 5] = 2;
                break;
            // Each of rows 1 to 5 is cut one column after its dot; [4,6] = 2 follows the dot at
            // [3,6].
            case '(':
                Character[3, 0] = 1;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[1, 2] = 1;
                Character[2, 2] = 3;
                Character[1, 3] = 1;
                Character[2, 3] = 3;
                Character[1, 4] = 1;
                Character[2, 4] = 3;
                Character[2, 5] = 1;
                Character[3, 5] = 3;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // Rows 0, 1 and 5 are cut after their dots; [2,6] = 2 follows [1,6].
            case ')':
                Character[1, 0] = 1;
                Character[2, 0] = 3;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[3, 2] = 1;
                Character[3, 3] = 1;
                Character[3, 4] = 1;
                Character[2, 5] = 1;
                Character[3, 5] = 3;
                Character[1, 6] = 1;
                Character[2, 6] = 2;
                break;
            // [0,0] and [0,1] = 3 end rows 0 and 1 at their first cell, so both stay unlit. [0,4]
            // = 2 ends the glyph at the start of row 4, so rows 4 to 6 are not read.
            case '~':
                Character[0, 0] = 3;
                Character[0, 1] = 3;
                Character[1, 2] = 1;
                Character[2, 2] = 1;
                Character[3, 2] = 3;
                Character[0, 3] = 1;
                Character[3, 3] = 1;
                Character[4, 3] = 1;
                Character[0, 4] = 2;
                break;
            // [4,2] = 2 ends the glyph after three single-dot rows, so rows 3 to 6 are never read.
            case '`':
                Character[1, 0] = 1;
                Character[2, 0] = 3;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[3, 2] = 1;
                Character[4, 2] = 2;
                break;
            // Rows 0 to 5 each end at column 0, so only row 6, which is fully lit, is drawn.
            case '_':
                Character[0, 0] = 3;
                Character[0, 1] = 3;
                Character[0, 2] = 3;
                Character[0, 3] = 3;
                Character[0, 4] = 3;
                Character[0, 5] = 3;
                Character[0, 6] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 1;
                break;
            // Rows 0 to 3 end at column 0; row 4 is fully lit; rows 5 and 6 have no marker and are
            // read through with nothing drawn.
            case '-':
                Character[0, 0] = 3;
                Character[0, 1] = 3;
                Character[0, 2] = 3;
                Character[0, 3] = 3;
                Character[0, 4] = 1;
                Character[1, 4] = 1;
                Character[2, 4] = 1;
                Character[3, 4] = 1;
                Character[4, 4] = 1;
                break;
            // [0,0] = 3 leaves row 0 empty. Rows 1, 2 and 4 are cut after their centre dot; [3,5]
            // = 2 ends the glyph, so row 6 is not read.
            case '+':
                Character[0, 0] = 3;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[2, 2] = 1;
                Character[3, 2] = 3;
                Character[0, 3] = 1;
                Character[1, 3] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 1;
                Character[4, 3] = 1;
                Character[2, 4] = 1;
                Character[3, 4] = 3;
                Character[2, 5] = 1;
                Character[3, 5] = 2;
                break;
            // Rows 0, 1 and 3 end at column 0, rows 2 and 4 are fully lit, and [0,5] = 2 ends the
            // glyph before rows 5 and 6.
            case '=':
                Character[0, 0] = 3;
                Character[0, 1] = 3;
                Character[0, 2] = 1;
                Character[1, 2] = 1;
                Character[2, 2] = 1;
                Character[3, 2] = 1;
                Character[4, 2] = 1;
                Character[0, 3] = 3;
                Character[0, 4] = 1;
                Character[1, 4] = 1;
                Character[2, 4] = 1;
                Character[3, 4] = 1;
                Character[4, 4] = 1;
                Character[0, 5] = 2;
                break;
            // Rows 1 to 5 are cut one column after their dot; [4,6] = 2 follows the dots at
            // columns 2 and 3 of row 6.
            case '{':
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[1, 1] = 1;
                Character[2, 1] = 3;
                Character[1, 2] = 1;
                Character[2, 2] = 3;
                Character[0, 3] = 1;
                Character[1, 3] = 3;
                Character[1, 4] = 1;
                Character[2, 4] = 3;
                Character[1, 5] = 1;
                Character[2, 5] = 3;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // Rows 1 to 5 stop at column 2 after the column-1 dot; [4,6] = 2 follows the three
            // dots of row 6.
            case '[':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[1, 1] = 1;
                Character[2, 1] = 3;
                Character[1, 2] = 1;
                Character[2, 2] = 3;
                Character[1, 3] = 1;
                Character[2, 3] = 3;
                Character[1, 4] = 1;
                Character[2, 4] = 3;
                Character[1, 5] = 1;
                Character[2, 5] = 3;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // [3,0] = 3 follows the two dots of row 0; rows 1 to 5 have no marker; [3,6] = 2 ends
            // the glyph.
            case '}':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 3;
                Character[3, 1] = 1;
                Character[3, 2] = 1;
                Character[4, 3] = 1;
                Character[3, 4] = 1;
                Character[3, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 2;
                break;
            // No row markers; [4,6] = 2 follows the three dots of row 6.
            case ']':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[3, 1] = 1;
                Character[3, 2] = 1;
                Character[3, 3] = 1;
                Character[3, 4] = 1;
                Character[3, 5] = 1;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // [0,3] = 3 is the first cell of row 3, so that row is ended before column 2 is read
            // and has no lit dot; the other rows each draw column 2 and stop at column 3.
            case '|':
                Character[2, 0] = 1;
                Character[3, 0] = 3;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[2, 2] = 1;
                Character[3, 2] = 3;
                Character[0, 3] = 3;
                Character[2, 4] = 1;
                Character[3, 4] = 3;
                Character[2, 5] = 1;
                Character[3, 5] = 3;
                Character[2, 6] = 1;
                Character[3, 6] = 2;
                break;
            // [0,0] = 3 leaves row 0 empty; rows 1 to 3 are cut one column after their dot. [0,6]
            // = 2 ends the glyph at the start of row 6, so that row stays unlit.
            case '\\':
                Character[0, 0] = 3;
                Character[0, 1] = 1;
                Character[1, 1] = 3;
                Character[1, 2] = 1;
                Character[2, 2] = 3;
                Character[2, 3] = 1;
                Character[3, 3] = 3;
                Character[3, 4] = 1;
                Character[4, 5] = 1;
                Character[0, 6] = 2;
                break;
            // [0,0] = 3 leaves row 0 empty. Row 3 has no marker and is read through empty. [4,4] =
            // 3 is in the last column, so it ends the row where the loop would anyway; [3,5] = 2
            // ends the glyph before row 6.
            case ':':
                Character[0, 0] = 3;
                Character[1, 1] = 1;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[1, 2] = 1;
                Character[2, 2] = 1;
                Character[3, 2] = 3;
                Character[1, 4] = 1;
                Character[2, 4] = 1;
                Character[4, 4] = 3;
                Character[1, 5] = 1;
                Character[2, 5] = 1;
                Character[3, 5] = 2;
                break;
            // Rows 0 and 3 end at their first cell; the other rows are cut just after their dots;
            // [2,6] = 2 follows [1,6].
            case ';':
                Character[0, 0] = 3;
                Character[1, 1] = 1;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[1, 2] = 1;
                Character[2, 2] = 1;
                Character[3, 2] = 3;
                Character[0, 3] = 3;
                Character[1, 4] = 1;
                Character[2, 4] = 1;
                Character[3, 4] = 3;
                Character[2, 5] = 1;
                Character[3, 5] = 3;
                Character[1, 6] = 1;
                Character[2, 6] = 2;
                break;
            // [4,2] = 2 ends the glyph after the third row of dot pairs, so rows 3 to 6 are never
            // read.
            case '"':
                Character[1, 0] = 1;
                Character[3, 0] = 1;
                Character[1, 1] = 1;
                Character[3, 1] = 1;
                Character[1, 2] = 1;
                Character[3, 2] = 1;
                Character[4, 2] = 2;
                break;
            // Three single-dot rows; [3,2] = 2 ends the glyph after the third, skipping rows 3 to
            // 6.
            case '\'':
                Character[2, 0] = 1;
                Character[3, 0] = 3;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[2, 2] = 1;
                Character[3, 2] = 2;
                break;
            // Rows 1 to 5 are each cut one column after their dot; [4,6] = 2 follows [3,6].
            case '<':
                Character[3, 0] = 1;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[1, 2] = 1;
                Character[2, 2] = 3;
                Character[0, 3] = 1;
                Character[1, 3] = 3;
                Character[1, 4] = 1;
                Character[2, 4] = 3;
                Character[2, 5] = 1;
                Character[3, 5] = 3;
                Character[3, 6] = 1;
                Character[4, 6] = 2;
                break;
            // Rows 0 to 3 end at column 0 and stay unlit; [3,4] = 3 follows two dots; [3,6] = 2
            // follows [2,6].
            case ',':
                Character[0, 0] = 3;
                Character[0, 1] = 3;
                Character[0, 2] = 3;
                Character[0, 3] = 3;
                Character[1, 4] = 1;
                Character[2, 4] = 1;
                Character[3, 4] = 3;
                Character[3, 5] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 2;
                break;
            // Rows 0, 1 and 5 end with a 3 after their dot; [2,6] = 2 follows [1,6].
            case '>':
                Character[1, 0] = 1;
                Character[2, 0] = 3;
                Character[2, 1] = 1;
                Character[3, 1] = 3;
                Character[3, 2] = 1;
                Character[4, 3] = 1;
                Character[3, 4] = 1;
                Character[2, 5] = 1;
                Character[3, 5] = 3;
                Character[1, 6] = 1;
                Character[2, 6] = 2;
                break;
            // Rows 0 to 4 end at column 0, so the lit dots are only in rows 5 and 6, where 3 and
            // then 2 close them off after column 2.
            case '.':
                Character[0, 0] = 3;
                Character[0, 1] = 3;
                Character[0, 2] = 3;
                Character[0, 3] = 3;
                Character[0, 4] = 3;
                Character[1, 5] = 1;
                Character[2, 5] = 1;
                Character[3, 5] = 3;
                Character[1, 6] = 1;
                Character[2, 6] = 1;
                Character[3, 6] = 2;
                break;
            // [3,4] = 3 follows the dot at [2,4]; [0,5] = 3 leaves row 5 empty; [3,6] = 2 follows
            // the single dot of row 6.
            case '?':
                Character[1, 0] = 1;
                Character[2, 0] = 1;
                Character[3, 0] = 1;
                Character[0, 1] = 1;
                Character[4, 1] = 1;
                Character[4, 2] = 1;
                Character[3, 3] = 1;
                Character[2, 4] = 1;
                Character[3, 4] = 3;
                Character[0, 5] = 3;
                Character[2, 6] = 1;
                Character[3, 6] = 2;
                break;
            // [0,0] = 3 leaves row 0 empty; [1,5] = 2 ends the glyph after [0,5], so row 6 is
            // never read.
            case '/':
                Character[0, 0] = 3;
                Character[4, 1] = 1;
                Character[3, 2] = 1;
                Character[2, 3] = 1;
                Character[3, 3] = 3;
                Character[1, 4] = 1;
                Character[2, 4] = 3;
                Character[0, 5] = 1;
                Character[1, 5] = 2;
                break;
            // Sets nothing, so the grid stays all zeros and only the unlit dots are drawn.
            case ' ':
                break;
        }


        // Paints all 35 positions with the unlit brush before any lit dot, whatever the character.
        // This happens outside the opacity push, so the unlit layer is drawn at full strength and
        // the lit dots are drawn over the same rectangles afterwards.
        for (int x = 0; x < 5; x++)
        {
            for (int y = 0; y < 7; y++)
            {
                DrawCharacterItem(drawingContext, rect, GetUnlitBrush(), x, y, _dotStyle);
            }
        }

        // Every lit dot below is drawn at the base class's animated opacity. The push must be
        // matched by exactly one Pop on the same DrawingContext.
        drawingContext.PushOpacity(GetAnimatedOpacity());
        try
        {
            // break in the inner loop only leaves that loop, so this flag carries a 2 marker out
            // to the row loop.
            bool stop = false;
            // Rows are scanned top to bottom and each row left to right. The markers rely on this
            // order: a 3 hides every cell to its right in that row, and a 2 hides those cells and
            // every later row. A lit cell added after a marker would therefore not be drawn.
            for (int y = 0; y < 7; y++)
            {
                // Tested at the start of the next row, after a 2 has ended the previous one. A 2
                // in row 6 has no later row to skip, so the loop simply ends.
                if (stop)
                {
                    break;
                }

                for (int x = 0; x < 5; x++)
                {
                    // Only the value 1 draws anything; 0, and any value other than 1, 2 and 3, is
                    // passed over and the scan goes on to the next cell.
                    if (Character[x, y] == 1)
                    {
                        DrawCharacterItem(drawingContext, rect, GetLitBrush(), x, y, _dotStyle);
                    }
                    else if (Character[x, y] == 3)
                    {
                        // Ends this row only; the columns to the right are never read and the scan
                        // moves on to column 0 of the next row.
                        break;
                    }
                    else if (Character[x, y] == 2)
                    {
                        // Both steps are needed: the flag tells the row loop to stop, and the
                        // break leaves this row at once so no cell to the right is read.
                        stop = true;
                        break;
                    }
                }
            }
        }
        finally
        {
            // Runs even if a draw call throws, so the opacity pushed above is always removed and
            // the DrawingContext's push and pop stay balanced for whatever is drawn after this
            // character.
            drawingContext.Pop();
        }
    }

    /// <summary>
    /// Draws the single dot at grid position (x, y). The rectangle is split into 5 equal columns
    /// and 7 equal rows, and the dot fills the middle 90% of its cell in each direction. Called for
    /// both the unlit and the lit layer, so both land on identical rectangles.
    /// </summary>
    private static void DrawCharacterItem(DrawingContext drawingContext, Rect rect, Brush brush, int x, int y, ShapeStyle figureStyle)
    {
        // Each dot is 90% of one cell's width and height, which leaves a gap between neighbouring
        // dots.
        double width = (rect.Width / 5) * 0.9;
        double height = (rect.Height / 7) * 0.9;
        // The cell pitch; a dot's position is its index times this step, measured from the
        // rectangle's top-left corner.
        double deltaX = rect.Width / 5;
        double deltaY = rect.Height / 7;
        // A 5% margin on each side (5 + 90 + 5 = 100%) centres the dot in its cell. Example: for a
        // 50 x 70 rectangle the cells are 10 x 10, so dots are 9 x 9 with a 0.5 offset.
        double hOffset = (rect.Width / 5) * 0.05;
        double vOffset = (rect.Height / 7) * 0.05;

        // Continuing that example with rect at (0, 0) and the dot at x = 2, y = 3: Left = 0 + 0.5
        // + 10 * 2 = 20.5, Top = 0 + 0.5 + 10 * 3 = 30.5, and the size is 9 x 9.
        Rect r = new Rect(rect.Left + hOffset + deltaX * x, rect.Top + vOffset + deltaY * y, width, height);
        // Zero corner radii give a plain rectangle, which is what every style other than Circle
        // gets.
        double rX = 0D;
        double rY = 0D;
        // Radii of half the width and height make the rounded rectangle an ellipse inscribed in
        // the dot rectangle; it is a true circle only when the cells are square, that is when
        // rect.Width / 5 equals rect.Height / 7.
        if (figureStyle == ShapeStyle.Circle)
        {
            rX = (width / 2);
            rY = (height / 2);
        }
        // The null pen means the dot is filled with the brush and has no outline.
        drawingContext.DrawRoundedRectangle(brush, null, r, rX, rY);


    }
}
