/*
 * Nine image placements on a three-by-three grid, listed row by row; AbsoluteMiddle is the centre
 * cell.
 */
namespace PrinoVex.UIFramework
{
    public enum ImagePosition
    {
        TopLeft,
        TopCenter,
        TopRight,
        CenterLeft,
        CenterRight,
        AbsoluteMiddle,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
