/*
 * Links one site visit's Guid to its measurement number, site purpose and visit intent;
 * ReportSelectVm holds a sequence of these per sample.
 */
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.ViewModel.Model.Report
{
    public class SiteVisitMap
    {
        /// <summary>
        /// Takes the measurement number first, then the visit id.
        /// </summary>
        public SiteVisitMap(int measureNo, System.Guid siteVistiId, SitePurpose sitePurpose, SiteVisitPurpose intent)
        {
            this.SiteVisitId = siteVistiId;
            this.MeasurementNo = measureNo;
            this.SitePurpose = sitePurpose;
            this.Intent = intent;
        }

        public int MeasurementNo { get; set; }
        public SitePurpose SitePurpose { get; set; }
        public System.Guid SiteVisitId { get; set; }
        public SiteVisitPurpose Intent { get; set; }
    }
}
