namespace SYDAFEN.Common.ORM.Entity
{
    /// <summary>
    /// A model filled from one result row, read by position.
    /// </summary>
    public interface IQueryModel
    {
        /// <summary>
        /// Fills the model from the row and returns the index of the first column not read.
        /// </summary>
        int Map(object[] results);
    }
}
