/*
 * Holds one small tree tally row and fills it from a positional result array, reading six columns
 * after the base class's own in the order the producing query must use.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using System;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
    internal class SmallTreeTallyQm : CommentedQueryModel
    {
        public string Class { get; set; }

        public Guid GridId { get; set; }

        public Guid PlotId { get; set; }

        public Guid PlotMeasurementId { get; set; }

        public int TreeCount { get; set; }

        public string TreeSpecies { get; set; }

        public override int Map(object[] results)
        {
            int index = base.Map(results);
            // These are direct casts with no null handling, so each column must hold a non-null
            // value of exactly the cast type.
            PlotMeasurementId = (Guid)results[index++];
            Class = (string)results[index++];
            TreeCount = (int)results[index++];
            TreeSpecies = (string)results[index++];
            GridId = (Guid)results[index++];
            PlotId = (Guid)results[index++];

            return index;
        }
    }
}
