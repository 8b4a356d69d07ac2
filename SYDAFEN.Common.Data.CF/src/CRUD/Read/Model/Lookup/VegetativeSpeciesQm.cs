/*
 * Fills a vegetative species lookup row from a positional result array, reading seven columns from
 * index 0 and returning 7, so a subclass overriding the virtual Map can continue at 7.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
    public class VegetativeSpeciesQm : IQueryModel
    {
        public string Description { get; set; }
        public string HotKey { get; set; }
        public string LatinName { get; set; }
        public string Lifeform { get; set; }
        public int? Sort { get; set; }
        public string TreeSpecies { get; set; }
        public string Value { get; set; }

        public virtual int Map(object[] results)
        {
            var index = 0;
            // Value, LatinName, Lifeform and TreeSpecies are cast directly, so DBNull.Value in any
            // of those columns throws.
            Value = (string)results[index++];
            Description = (string)results[index++].DbNullable();
            LatinName = (string)results[index++];
            Lifeform = (string)results[index++];            
            TreeSpecies = (string)results[index++];            
            Sort = (int?)results[index++].DbNullable();
            HotKey = (string)results[index++].DbNullable();    
            return index;
        }
    }
}
