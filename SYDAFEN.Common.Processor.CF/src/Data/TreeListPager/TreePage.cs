/*
 * Holds settable values for one page of a tree list: a site visit id, tree count, page number and
 * three optional sector numbers.
 */
using System;
namespace SYDAFEN.Common.Processor.Data.TreeListPager {
  public class TreePage {
    #region Properties
    public Guid SiteVisitId { get; set; }
    public int TreeCount { get; set; }
    public int? TaggingSector { get; set; }
    public int? StartSector { get; set; }
    public int? EndSector { get; set; }


    public int PageNumber { get; set; }
    #endregion Properties
  }
}
