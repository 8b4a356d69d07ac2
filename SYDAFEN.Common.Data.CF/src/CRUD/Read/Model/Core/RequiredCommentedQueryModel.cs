/*
 * Extends the Id row mapping by one column: the value after the base columns goes into Comments,
 * and the index past it is returned.
 */
using System;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Core
{
    public abstract class RequiredCommentedQueryModel : IdQueryModel
    {
        public String Comments { get; set; }

        #region Overrides of IdQueryModel

        public override Int32 Map(
            Object[] results)
        {
            Int32 iter = base.Map(results);

            Comments = (String)results[iter++];

            return iter;
        }

        #endregion
    }
}
