/*
 * Maps an access note row by letting CommentedQueryModel consume its leading columns, then reading
 * site id, sequence number, odometer reading and odometer increment in that fixed order.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
    /// <summary>
    /// AccessNoteQm is used to map the results of access note queries.
    /// </summary>
    internal class AccessNoteQm : CommentedQueryModel, IQueryModel
    {
        public float? OdometerIncrement { get; set; }

        public float? OdometerReading { get; set; }

        public int SequenceNumber { get; set; }

        public System.Guid SiteId { get; set; }

        public override int Map(object[] results)
        {
            // The base returns the next unread position, so these four reads depend on the base's
            // column count and on the query selecting columns in this order.
            int index = base.Map(results);
            SiteId = (System.Guid)results[index++];
            SequenceNumber = (int)results[index++];
            OdometerReading = (float?)results[index++].DbNullable();
            OdometerIncrement = (float?)results[index++].DbNullable();
            return index;
        }
    }
}
