/*
 * Four flat style values: Flat, Popup, Standard and System, in order.
 */
namespace SYDAFEN.Mobile.Grid.Enums
{
	public enum FlatStyle
	{
		Flat, Popup, Standard, System
	}
}
