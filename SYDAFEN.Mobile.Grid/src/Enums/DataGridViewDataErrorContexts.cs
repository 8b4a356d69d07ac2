namespace SYDAFEN.Mobile.Grid.Enums
{
	/// <summary>
	/// The stage of a cell edit at which a data error occurred or a commit is asked for.
	/// </summary>
	public enum DataGridViewDataErrorContexts
	{
		Formatting = 1, Display = 2, PreferredSize = 4, RowDeletion = 8, Parsing = 256, Commit = 512,
		InitialValueRestoration = 1024, LeaveControl = 2048, CurrentCellChange = 4096, Scroll = 8192, ClipboardContent = 16384
	}
}
