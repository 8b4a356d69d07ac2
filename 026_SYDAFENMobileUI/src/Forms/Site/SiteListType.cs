using System.Windows.Forms;
using SYDAFEN.Common.UI.CF;
using SYDAFEN.Mobile.UI.Controls.Command;
using SYDAFEN.Mobile.UI.Controls.Site;
using SYDAFEN.Mobile.UI.Controls.Staff;
using SYDAFEN.Mobile.UI.Controls.SummaryReport;
using SYDAFEN.Mobile.UI.Grids.Sample;


namespace SYDAFEN.Mobile.UI.Forms.Site
{
    /// <summary>
    /// Members carry no explicit values, so SiteList is 0, Qa 1 and Nsample 2; inserting or
    /// reordering members shifts any stored number.
    /// </summary>
    public enum SiteListType
    {
        SiteList,
        Qa,
        Nsample
    }
}
