/*
 * Enumerates four directions, left, down, up and right, in that order.
 */
namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    public enum Direction
    {
        Left,
        Down,
        Up,
        Right
    }
}
