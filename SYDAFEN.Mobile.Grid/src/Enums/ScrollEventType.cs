namespace SYDAFEN.Mobile.Grid.Enums
{
	/// <summary>
	/// What kind of scroll bar move raised a scroll event.
	/// </summary>
	public enum ScrollEventType
	{
		SmallDecrement, SmallIncrement, LargeDecrement, LargeIncrement, ThumbPosition, ThumbTrack, First, Last, EndScroll
	}
}
