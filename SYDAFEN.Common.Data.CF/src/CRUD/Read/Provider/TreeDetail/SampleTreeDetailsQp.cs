/*
 * Builds the tree measurement query for one site visit: the constructor fixes the row filter once
 * from the site purpose in the injected IDataGlobal, and Sql fills the visit id into that filter
 * and passes it to the base with the shared tree columns.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.TreeDetail
{
    /// <summary>
    /// Selects all tree details for a sampleId
    /// </summary>
    internal class SampleTreeDetailsQp : AllRecordsWhereQueryProvider
    {
        private readonly string _whereFormat;

        public SampleTreeDetailsQp()
        {
            var dataGlobal = Injector.Resolve<IDataGlobal>();
            if (dataGlobal.SitePurpose.IsGroundCall())
            {
                _whereFormat = "TM.SiteVisitId = '{0}' AND (TM.MicroscopeAge is not null OR TM.BoringAge is not null)";
            }
            else
            {
                // Any tree flagged for a role qualifies, and for PSP purposes aged trees also
                // qualify; the closing parenthesis comes from whichever branch of the ternary
                // runs.
                _whereFormat =
                    "TM.SiteVisitId = '{0}' AND \r\n                (TM.IsTopHeightTree = 1 OR TM.IsLeadingSpeciesTree = 1 OR \r\n" +
                    "\t            TM.IsSecondSpeciesTree = 1 OR TM.IsOtherTree = 1 OR TM.IsExtraTree = 1 OR TM.IsVeteran = 1" +
                        (dataGlobal.SitePurpose.IsPsp() ? " OR TM.MicroscopeAge is not null OR TM.BoringAge is not null)" : ")");
            }
        }
        public override string Sql(params string[] queryTemplateParameters)
        {
            // For example, the parameter "42" gives "TM.SiteVisitId = '42' AND (...)", with the
            // value placed inside the quotes as plain text.
            var sql = base.Sql(AllTreeDetailsQp.TreeFields, "TreeMeasurement AS TM", string.Format(_whereFormat, queryTemplateParameters[0]));

            return sql;
        }
    }
}
