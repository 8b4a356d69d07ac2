namespace SYDAFEN.Common.UI.Undo
{
	/// <summary>
	/// This class is used to store data change data to be used to undo data.
	/// </summary>
	public class ControlData
	{
		/// <summary>
		///Field The data entity (data-grid view cell) or control for which data has changed in order to undo the changed data that is 
		/// returned from the undo manager.
		/// </summary>
		public DgvCell DgvCell { get; set; }

		/// <summary>
		/// Field The changed data for a data entity (data-grid view cell) or control that is returned from the undo manager.
		/// </summary>
		public object Value { get; set; }
	}
}
