/*
 * Maps one row of call grade criteria. After the Id in slot 0, eight columns are read in a fixed
 * order, so the query's select list must follow that same order.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
    public class CallGradeCriteriaQm : IdQueryModel
    {
        [LookupSource("TreeSpeciesGrading")]
        public string TreeSpeciesGrading { get; set; }

        public string LogGrade { get; set; }

        public float MinimumLogLength { get; set; }
        public float MinimumNetFactor { get; set; }
        public float MinimumTreeDiameter { get; set; }
        public float MaximumTreeDiameter { get; set; }
        
        public int? Sort { get; set; }
        public string HotKey { get; set; }

        public override int Map(object[] results)
        {
            int index = base.Map(results);

            // order of fields in provider comes into play here
            TreeSpeciesGrading = (string)results[index++].DbNullable();
            // LogGrade and the four floats are unboxed directly. A DBNull, or a boxed type other
            // than the exact one (such as a double for a float), throws InvalidCastException.
            LogGrade = (string)results[index++];
            MinimumLogLength = (float)results[index++];
            MinimumNetFactor = (float)results[index++];
            MinimumTreeDiameter = (float)results[index++];
            MaximumTreeDiameter = (float)results[index++];
            Sort = (int?)results[index++].DbNullable();
            HotKey = (string)results[index++].DbNullable();

            // Slots 1 to 8 are consumed here, so a full row returns 9.
            return index;
        }
    }
}
