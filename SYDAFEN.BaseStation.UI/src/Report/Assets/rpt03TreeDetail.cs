/*
 * Ties the embedded layout rpt03TreeDetail.rpt to a typed Crystal Reports document with
 * position-based accessors for its sections and parameter fields. The file also holds three
 * ICachedReport components. Each reports the same fixed caching answers. They differ only in which
 * report class their CreateReport instantiates: rpt03TreeDetail, rpt03TreeDetailExcel or
 * rpt04SmallTree. A report source that holds one of these components gets a new document from
 * CreateReport on each call. It then fills the parameters exposed by the report class before
 * running it.
 */
using System;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;


namespace SYDAFEN.BaseStation.UI.Report.Assets {
    /// <summary>
    /// Typed report for rpt03TreeDetail.rpt. ReportClass finds the layout through the two
    /// resource-name overrides, and every section or parameter property reads the loaded definition
    /// by index.
    /// </summary>
    public class rpt03TreeDetail : ReportClass {
        
        public rpt03TreeDetail() {
        }
        
        /// <summary>
        /// Short file name of the embedded layout. Because the setter is empty, assigning a
        /// different name has no effect and the getter keeps returning this constant.
        /// </summary>
        public override string ResourceName {
            get {
                return "rpt03TreeDetail.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Constant true. Assignments are ignored.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// Full manifest name of the embedded .rpt, built from the namespace and the file name. If
        /// the layout is moved or renamed, this string must change with it or the layout will not
        /// be found. The setter ignores values.
        /// </summary>
        public override string FullResourceName {
            get {
                return "SYDAFEN.BaseStation.UI.Report.Assets.rpt03TreeDetail.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Position 0 of ReportDefinition.Sections. All section accessors in this class depend on
        /// the layout keeping its current section order. Adding a section before an existing one
        /// shifts every later name onto the wrong section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Three page header sections sit at positions 1, 2 and 3, named 6, 4 and 2 in that order.
        /// The number in a name gives no hint of its position.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection6 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection4 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Detail sections fill positions 4 through 17, fourteen in all. Their numbers run out of
        /// order: 6, 18, 2, 4, 8, 17, 14, 9, 1, 16, 15, 7, 3, 5. To reach a given detail band, use
        /// the property name, not the digit.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection6 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection18 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection4 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection8 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection17 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection14 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection9 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1 {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection16 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection15 {
            get {
                return this.ReportDefinition.Sections[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection7 {
            get {
                return this.ReportDefinition.Sections[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection3 {
            get {
                return this.ReportDefinition.Sections[16];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection5 {
            get {
                return this.ReportDefinition.Sections[17];
            }
        }
        
        /// <summary>
        /// Section4 and Section5 close the list at positions 18 and 19. This layout has 20 sections
        /// reached by properties, indexes 0 to 19.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[18];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[19];
            }
        }
        
        /// <summary>
        /// Parameter position 0. This report orders its parameters ProjectNo, GraphicsPath,
        /// SampleEventPurpose, ReportTitle. rpt02SiteNavigation uses a different order, so
        /// parameters set by index rather than through these properties would land in the wrong
        /// field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ProjectNo {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_GraphicsPath {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SampleEventPurpose {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        /// <summary>
        /// Last parameter, at position 3.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ReportTitle {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
    }
    
    /// <summary>
    /// Cache descriptor for rpt03TreeDetail. IsCacheable, ShareDBLogonInfo and CacheTimeOut return
    /// constants and ignore assignments, so the caching behaviour is fixed.
    /// </summary>
    [System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedrpt03TreeDetail : Component, CrystalDecisions.ReportSource.ICachedReport {
        
        public Cachedrpt03TreeDetail() {
        }
        
        /// <summary>
        /// Always true, marking the report as cacheable.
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
        /// Always false, so database logon info is not shared with other cached reports.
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
        /// Returns the library's default timeout. A timeout set on the component is discarded.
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
        /// Creates a separate rpt03TreeDetail for each call, so callers never share parameter
        /// values through one instance. The descriptor's Site is copied to the new document so that
        /// both belong to the same container.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            rpt03TreeDetail rptObj = new rpt03TreeDetail();
            rptObj.Site = this.Site;
            return rptObj;
        }
        
        /// <summary>
        /// Returns null, so the key does not vary with the request passed in.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            return key;
        }
    }
    
    /// <summary>
    /// Descriptor with the same fixed flags as Cachedrpt03TreeDetail. Its CreateReport builds
    /// rpt03TreeDetailExcel instead.
    /// </summary>
    [System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedrpt03TreeDetailExcel : Component, CrystalDecisions.ReportSource.ICachedReport {
        
        public Cachedrpt03TreeDetailExcel() {
        }
        
        /// <summary>
        /// Always true.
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
        /// Always false.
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
        /// Library default timeout. Assignments are ignored.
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
        /// Each call returns a new rpt03TreeDetailExcel that carries this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            rpt03TreeDetailExcel rptObj = new rpt03TreeDetailExcel();
            rptObj.Site = this.Site;
            return rptObj;
        }
        
        /// <summary>
        /// Null key, independent of the request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            return key;
        }
    }
    
    /// <summary>
    /// Descriptor for rpt04SmallTree, with caching flags identical to the two descriptors above.
    /// </summary>
    [System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedrpt04SmallTree : Component, CrystalDecisions.ReportSource.ICachedReport {
        
        public Cachedrpt04SmallTree() {
        }
        
        /// <summary>
        /// Always true.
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
        /// Always false.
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
        /// Library default timeout. The setter drops the value.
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
        /// New rpt04SmallTree per call, with Site copied from this component.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            rpt04SmallTree rptObj = new rpt04SmallTree();
            rptObj.Site = this.Site;
            return rptObj;
        }
        
        /// <summary>
        /// Always null, whatever the request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            return key;
        }
    }
}
