namespace SYDAFEN.Common.Utility.Map
{
    /// <summary>
    /// Table mapping information
    /// </summary>
    public class TableMappingKey
    {

        /// <summary>
        /// Entity identifier for current mapping
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Entity name 
        /// </summary>
        public string Name { get; set; }
    }
}
