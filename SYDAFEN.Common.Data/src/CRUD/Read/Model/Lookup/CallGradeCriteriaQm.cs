/*
 * Query model for call grade criteria rows. It fills its properties from one result row after the
 * base class has read its own leading columns.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
    public class CallGradeCriteriaQm : IdQueryModel
    {
        public string HotKey { get; set; }
        public string LogGrade { get; set; }
        public float MaximumTreeDiameter { get; set; }
        public float MinimumLogLength { get; set; }
        public float MinimumNetFactor { get; set; }
        public float MinimumTreeDiameter { get; set; }
        public int? Sort { get; set; }
        [LookupSource("TreeSpeciesGrading")]
        public string TreeSpeciesGrading { get; set; }
        /// <summary>
        /// Reads eight consecutive columns, starting at the index base.Map returns and in the order
        /// below, then returns the index just past them so a derived model can carry on. For
        /// example, a start of 1 reads columns 1 to 8 and returns 9.
        /// </summary>
        public override int Map(object[] results)
        {
            var index = base.Map(results);
            TreeSpeciesGrading = (string) results[index++].DbNullable();
            LogGrade = (string) results[index++];
            // These four unboxing casts throw InvalidCastException unless the column holds a boxed
            // float, and unlike the other fields they are not passed through DbNullable.
            MinimumLogLength = (float) results[index++];
            MinimumNetFactor = (float) results[index++];
            MinimumTreeDiameter = (float) results[index++];
            MaximumTreeDiameter = (float) results[index++];
            Sort = (int?) results[index++].DbNullable();
            HotKey = (string) results[index++].DbNullable();
            return index;
        }
    }
}
