/*
 * Holds one tree-species-to-grading row read from a query result array; Map continues after the
 * columns IdQueryModel.Map consumes, so if that consumed k columns, this reads k to k+3 and
 * returns k+4.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
    public class TreeSpeciesGradingXRefQm : IdQueryModel
    {
        public string HotKey { get; set; }
        public int? Sort { get; set; }
        public string TreeSpecies { get; set; }
        public string TreeSpeciesGrading { get; set; }

        public override int Map(object[] results)
        {
            var index = base.Map(results);
            TreeSpecies = (string)results[index++];
            TreeSpeciesGrading = (string)results[index++];
            Sort = (int?) results[index++].DbNullable();
            HotKey = (string) results[index++].DbNullable();
            return index;
        }
    }
}
