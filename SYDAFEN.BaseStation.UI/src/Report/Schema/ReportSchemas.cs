using System.Data;
using System.Xml;

namespace SYDAFEN.BaseStation.UI.Report.Schema
{
    /// <summary>
    /// The typed report datasets. The .xsd files they were generated from are not in the repo: the
    /// tables are those of the report XML itself (each report's nested Rpt..Schema.. class, written
    /// by XmlSerializer), taken from it on the first read, since an empty set would load nothing in
    /// ReadSchema mode.
    /// </summary>
    public abstract class ReportSchemaDataSet : DataSet
    {
        protected ReportSchemaDataSet()
        {
            DataSetName = GetType().Name;
        }

        public new XmlReadMode ReadXml(XmlReader reader, XmlReadMode mode)
        {
            return base.ReadXml(reader, Tables.Count == 0 && mode == XmlReadMode.ReadSchema ? XmlReadMode.InferSchema : mode);
        }
    }

    public class Rpt02SchemaSiteNavigation : ReportSchemaDataSet { }

    public class Rpt03SchemaTreeDetails : ReportSchemaDataSet { }

    public class Rpt04SchemaSmallTrees : ReportSchemaDataSet { }

    public class Rpt05SchemaValidationErrors : ReportSchemaDataSet { }

    public class Rpt06SuccessionInterpretation : ReportSchemaDataSet { }

    public class Rpt07SchemaSuccessionHistory : ReportSchemaDataSet { }

    public class Rpt08SchemaSuccessionNatDist : ReportSchemaDataSet { }

    public class Rpt09SchemaCwdTransect : ReportSchemaDataSet { }

    public class Rpt11SchemaRangeMicroPlot : ReportSchemaDataSet { }

    public class Rpt12SchemaTreeAndShrub : ReportSchemaDataSet { }

    public class Rpt13SchemaHerbAndMoss : ReportSchemaDataSet { }

    public class Rpt14SchemaShrubs : ReportSchemaDataSet { }

    public class Rpt15SchemaSiteClassification : ReportSchemaDataSet { }

    public class Rpt16SchemaSiteFeatureAssessments : ReportSchemaDataSet { }

    public class Rpt17SchemaSoils : ReportSchemaDataSet { }

    public class Rpt18SchemaGroundCall : ReportSchemaDataSet { }

    public class Rpt19SchemaCoreLogs : ReportSchemaDataSet
    {
        public DataTable Parms => Tables["Parms"];
    }

    public class Rpt20SchemaSampleCompletionLogs : ReportSchemaDataSet { }

    public class Rpt21SchemaDamageAgent : ReportSchemaDataSet
    {
        public DataTable Parms => Tables["Parms"];
    }

    public class Rpt22SchemaCoordinateComparison : ReportSchemaDataSet { }
}
