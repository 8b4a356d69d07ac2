/*
 * Treats two sites as equal when Project, SiteIdentifier and SiteVisitPurpose all match, so
 * duplicates can be found in hashed collections.
 */
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.Domain.Model
{
    public class TransferableSiteComparer : IEqualityComparer<TransferableSite>
    {
        public bool Equals(TransferableSite x, TransferableSite y)
        {
            return (x.Project == y.Project &&
                    x.SiteIdentifier == y.SiteIdentifier &&
                    x.SiteVisitPurpose == y.SiteVisitPurpose);
        }

        public int GetHashCode(TransferableSite obj)
        {
            // Project must not be null here. SiteVisitPurpose is added only when SiteIdentifier
            // has a value; equal sites still get equal hashes.
            int hashCode = obj.Project.GetHashCode();

            if (obj.SiteIdentifier.HasValue)
                hashCode += obj.SiteIdentifier.GetHashCode() + (obj.SiteVisitPurpose?.GetHashCode() ?? 0);

            return hashCode;
        }
    }
}
