/*
 * Status image indexes start at 4, with each later member one higher, so UnknownStatus is 18;
 * indexes 0 to 3 have no name here.
 */
namespace SYDAFEN.BaseStation.UI.Images
{
    public enum StatusImageIndex
    {
        Accepted = 4,
        Approved,
        CheckedOut,
        Downloaded,
        Draft,
        Inactive,
        Locked,
        Project,
        ReadyForDownload,
        Rejected,
        ReturnedForCorrection,
        Submitted,
        UnderReviewByDc,
        UnderReviewByFis,
        UnknownStatus
    }
}
