/*
 * Holds a project's id and name with its site visits; the constructor starts SiteVisits as an
 * empty list, so it is not null until reassigned.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    public class SiteVm
    {
        public SiteVm()
        {
            SiteVisits = new List<SiteVisitVm>();
        }

        public Guid ProjectId { get; set; }
        public string ProjectName { get; set; }

        public ICollection<SiteVisitVm> SiteVisits { get; set; }
    }
}
