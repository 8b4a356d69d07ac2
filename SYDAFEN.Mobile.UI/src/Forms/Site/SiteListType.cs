/*
 * Names three kinds of site list: SiteList, Qa and Nsample.
 */
using System.Windows.Forms;


namespace SYDAFEN.Mobile.UI.Forms.Site
{
    public enum SiteListType
    {
        SiteList,
        Qa,
        Nsample
    }
}
