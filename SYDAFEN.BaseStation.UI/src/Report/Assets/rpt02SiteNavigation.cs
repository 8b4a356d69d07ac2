/*
 * Ties the embedded report layout rpt02SiteNavigation.rpt to a typed Crystal Reports document. It
 * exposes that layout's sections and parameter fields as properties. Each property reads its item
 * from ReportDefinition.Sections or DataDefinition.ParameterFields by a fixed position, so the
 * property order must match the order of items in the .rpt layout. A companion component
 * implements ICachedReport. Through it, a report source can ask for a new rpt02SiteNavigation from
 * CreateReport and read fixed answers about caching.
 */
using System;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;


namespace SYDAFEN.BaseStation.UI.Report.Assets {
    /// <summary>
    /// Strongly typed report document. The base ReportClass locates the layout through ResourceName
    /// and FullResourceName, and the properties below index into the loaded definition.
    /// </summary>
    public class rpt02SiteNavigation : ReportClass {
        
        public rpt02SiteNavigation() {
        }
        
        /// <summary>
        /// Short name of the embedded .rpt file. The setter discards any assigned value, so the
        /// getter always returns this constant.
        /// </summary>
        public override string ResourceName {
            get {
                return "rpt02SiteNavigation.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Always true. An assigned value is ignored because the setter is empty.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// Namespace-qualified resource name of the layout. It must match the manifest name under
        /// which the .rpt is embedded in the assembly. Like the other overrides, its setter ignores
        /// the value.
        /// </summary>
        public override string FullResourceName {
            get {
                return "SYDAFEN.BaseStation.UI.Report.Assets.rpt02SiteNavigation.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Position 0 of the layout's sections. Every section property here resolves by index
        /// alone. If sections are reordered in the .rpt, a name returns a different section. If
        /// sections are removed, the higher indexes fall out of range.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Position 1, ahead of PageHeaderSection2 at position 2. The digits in these names do not
        /// follow the layout order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Positions 5 through 12 hold DetailSection2, 3 and 9 to 14. DetailSection5 and 6 come
        /// later, at 13 and 14.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection3 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection9 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection10 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection11 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection12 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection13 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection14 {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection5 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection6 {
            get {
                return this.ReportDefinition.Sections[14];
            }
        }
        
        /// <summary>
        /// Section4 and Section5 are the last two, at positions 15 and 16. This layout therefore
        /// has 17 sections reached by properties, indexes 0 to 16.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[16];
            }
        }
        
        /// <summary>
        /// Parameter position 0. The order here is SampleEventPurpose, ProjectNo, ReportTitle,
        /// GraphicsPath. This differs from rpt03TreeDetail, where ProjectNo is first, so code that
        /// fills parameters by index cannot be shared between the two reports.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SampleEventPurpose {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ProjectNo {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ReportTitle {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        /// <summary>
        /// Last parameter, at position 3.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_GraphicsPath {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
    }
    
    /// <summary>
    /// Cache descriptor for rpt02SiteNavigation. Its flags are constants and its setters are empty,
    /// so nothing set on this component changes how the report is cached.
    /// </summary>
    [System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedrpt02SiteNavigation : Component, CrystalDecisions.ReportSource.ICachedReport {
        
        public Cachedrpt02SiteNavigation() {
        }
        
        /// <summary>
        /// Always reports that the report may be cached.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// Always false, so the cached report does not share database logon info with other
        /// reports.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        /// <summary>
        /// Uses the library's default cache timeout. An assigned value is dropped.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Builds a new report on every call rather than reusing one. Copying Site places the new
        /// document in the same component container as this descriptor.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            rpt02SiteNavigation rptObj = new rpt02SiteNavigation();
            rptObj.Site = this.Site;
            return rptObj;
        }
        
        /// <summary>
        /// Always returns null instead of a request-specific key, so the request context plays no
        /// part in the key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            return key;
        }
    }
}
