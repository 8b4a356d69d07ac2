/*
 * Wraps the rpt05Validations Crystal report as a cacheable component. The caching flags and
 * timeout are fixed values, and CreateReport builds a new report document each time it is called.
 */
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace SYDAFEN.BaseStation.UI.Report.Assets
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class Cachedrpt05Validations : Component, ICachedReport
    {
        public Cachedrpt05Validations()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // The empty setters throw away any assignment, so these values stay fixed even when a
            // caller or designer tries to change them.
            get { return true; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // False, so this report does not share its database logon details with other reports.
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            // The timeout comes from the shared CachedReportConstants.DEFAULT_TIMEOUT, not a value
            // specific to this report.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual ReportDocument CreateReport()
        {
            // Passes this component's Site on to the new report, so the report shares its
            // design-time container.
            return new rpt05Validations { Site = Site };
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
