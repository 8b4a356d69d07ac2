/*
 * Holds one site's transfer data. Assigning SitePurposeName is what fills SitePurpose,
 * SitePurposeCategory and MustMerge. PspSitePurpose is derived from PspSitePurposeName each time
 * it is read.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Strings;
using System;

namespace SYDAFEN.BaseStation.Domain.Model
{
    public class TransferableSite
    {
        private string _sitePurposeName;
        public bool MustMerge { get; private set; }
        public string Path { get; set; }
        public string Project { get; set; }
        /// <summary>
        /// Parsed anew on every read, so a changed PspSitePurposeName shows at once; Enum.Parse
        /// throws if the name is not a PspSitePurpose member.
        /// </summary>
        public PspSitePurpose? PspSitePurpose 
        { 
            get
            {
                if (!PspSitePurposeName.IsNullOrWhiteSpace())
                    return (PspSitePurpose)Enum.Parse(typeof(PspSitePurpose), PspSitePurposeName);

                return null;                
            }
        }
        public string PspSitePurposeName { get; set; }
        public int? SiteIdentifier { get; set; }
        public SitePurpose SitePurpose { get; private set; }
        public string SitePurposeCategory { get; set; }
        public string SitePurposeName 
        { 
            get 
            { return _sitePurposeName; }
            set
            {
                _sitePurposeName = value;
                SitePurpose sitePurpose;
                // When the name is null or does not parse, SitePurpose and SitePurposeCategory
                // keep their earlier values.
                if (SitePurposeName != null && Enum.TryParse(SitePurposeName, out sitePurpose))
                {
                    SitePurpose = sitePurpose;
                    SitePurposeCategory = SitePurpose.SitePurposeCategoryName();
                }
                // Runs even after a failed parse, so MustMerge then follows the previously held
                // SitePurpose.
                MustMerge = SitePurpose == SitePurpose.Y || SitePurpose == SitePurpose.D;
			}
        }
        public string SiteVisitPurpose { get; set; }
        public string SiteVisitStatus { get; set; }
    }
}
