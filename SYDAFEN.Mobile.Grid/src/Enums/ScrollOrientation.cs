/*
 * Two scroll orientations, numbered 0 for horizontal and 1 for vertical.
 */
namespace SYDAFEN.Mobile.Grid.Enums
{
	public enum ScrollOrientation
	{
		HorizontalScroll, VerticalScroll
	}
}
