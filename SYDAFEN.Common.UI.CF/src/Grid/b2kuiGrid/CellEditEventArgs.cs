namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    /// <summary>
    /// Provides data about Cell Edit event.
    /// </summary>
    public class CellEditEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CellEditEventArgs"/> class.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="col">The col.</param>
        public CellEditEventArgs(int row, int col)
        {
            // Row and column are stored as given, with no range check; callers must pass valid
            // cell indices.
            this.Row = row;
            this.Column = col;
        }

        /// <summary>
        /// Gets the column of the affected cell.
        /// </summary>        
        public int Column { get; private set; }

        /// <summary>
        /// Gets the row of the affected cell.
        /// </summary>        
        public int Row { get; private set; }
    }
}
