/*
 * Holds one small-tree tally row read by position from a query result array. After the base Map
 * consumes its columns, six more are read in a fixed order that the query's select list must
 * match, and the returned index points past them.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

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
            int i = base.Map(results);
            // Column order differs from property order: the measurement id comes first and the
            // grid and plot ids come last.
            PlotMeasurementId = (Guid)results[i++];
            Class = (string)results[i++];
            TreeCount = (int)results[i++];
            TreeSpecies = (string)results[i++];
            GridId = (Guid)results[i++];
            PlotId = (Guid)results[i++];

            return i;
        }
    }
}
