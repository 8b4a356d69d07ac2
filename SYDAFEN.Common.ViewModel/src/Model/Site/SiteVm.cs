using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    public class SiteVm
    {
        public SiteVm()
        {
            // Starts with an empty list so callers can add visits without a null check.
            SiteVisits = new List<SiteVisitVm>();
        }

        public Guid ProjectId { get; set; }
        public string ProjectName { get; set; }
        public ICollection<SiteVisitVm> SiteVisits { get; set; } 
    }
   
}
