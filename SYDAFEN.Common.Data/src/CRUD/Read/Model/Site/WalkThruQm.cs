/*
 * Fills WalkThruQm with a site visit id, an azimuth and a distance read after the base class's
 * columns. All three are unboxed directly, so none may be null or of another type.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using System;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
    internal class WalkThruQm : IdQueryModel
    {
        public int Azimuth { get; set; }

        public float IpcToBoundaryDistance { get; set; }

        public Guid SiteVisitId { get; set; }

        public override int Map(object[] results)
        {
            int index = base.Map(results);
            SiteVisitId = (Guid)results[index++];
            Azimuth = (int)results[index++];
            IpcToBoundaryDistance = (float)results[index++];

            return index;
        }
    }
}
