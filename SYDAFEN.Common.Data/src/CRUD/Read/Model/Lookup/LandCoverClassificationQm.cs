/*
 * Query model for land cover classification rows. It fills seven properties from one result row
 * after the base class has read its own leading columns.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
    public class LandCoverClassificationQm : IdQueryModel
    {
        public string HotKey { get; set; }
        [LookupSource("LandBaseType")]
        public string LandBaseType { get; set; }
        [LookupSource("LandCoverComponent")]
        public string LandCoverComponent { get; set; }
        [LookupSource("LandCoverType")]
        public string LandCoverType { get; set; }
        [LookupSource("LandscapePosition")]
        public string LandscapePosition { get; set; }
        [LookupSource("NonVegetatedCategory")]
        public string NonVegetatedCategory { get; set; }
        public int? Sort { get; set; }
        /// <summary>
        /// Reads seven columns after the base columns and returns the next unread index. The read
        /// order is land base type, cover type, landscape position, cover component, non-vegetated
        /// category, sort, hot key. This differs from the property order, so the query's columns
        /// must follow these lines, not the declarations.
        /// </summary>
        public override int Map(object[] results)
        {
            var index = base.Map(results);
            LandBaseType = (string) results[index++].DbNullable();
            LandCoverType = (string) results[index++].DbNullable();
            LandscapePosition = (string) results[index++].DbNullable();
            LandCoverComponent = (string) results[index++].DbNullable();
            NonVegetatedCategory = (string) results[index++].DbNullable();
            // Unboxing to int? accepts a boxed int or null, and any other boxed numeric type
            // throws InvalidCastException.
            Sort = (int?) results[index++].DbNullable();
            HotKey = (string) results[index++].DbNullable();
            return index;
        }
    }
}
