/*
 * Selects the tree measurements of one site visit that meet a sample-tree rule, and the rule is
 * chosen once from the site purpose at construction.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.TreeDetail
{
	internal class SampleTreeDetailsQp : AllRecordsWhereQueryProvider
	{
		private readonly string _whereFormat;

		/// <summary>
		/// The site purpose is read only here, so the chosen rule stays fixed for the life of the
		/// instance.
		/// </summary>
		public SampleTreeDetailsQp()
		{
			Domain.Core.IDataGlobal data = Injector.Resolve<Domain.Core.IDataGlobal>();
			// When IsGroundCall holds, only rows with a microscope age or a boring age are kept;
			// otherwise rows with any sample flag set are kept, plus the aged rows when IsPsp
			// holds.
			if (data.SitePurpose.IsGroundCall())
			{
				_whereFormat = "TM.SiteVisitId = '{0}' AND (TM.MicroscopeAge is not null OR TM.BoringAge is not null)";
			}
			else
			{
				_whereFormat = "TM.SiteVisitId = '{0}' AND \r\n                (TM.IsTopHeightTree = 1 OR TM.IsLeadingSpeciesTree = 1 OR \r\n\t            TM.IsSecondSpeciesTree = 1 OR TM.IsOtherTree = 1 OR TM.IsExtraTree = 1 OR TM.IsVeteran = 1" +
                ( data.SitePurpose.IsPsp() ? " OR TM.MicroscopeAge is not null OR TM.BoringAge is not null)" : ")");
			}

		}

		public override string Sql(params string[] queryTemplateParameters)
		{
			// Single quotes in the id are doubled so that the value stays inside the quoted
			// literal.
			return base.Sql(
				AllTreeDetailsQp.TreeFields,
				"TreeMeasurement AS TM",
				string.Format(_whereFormat, queryTemplateParameters[0]?.Replace("'", "''")));
		}
	}
}
