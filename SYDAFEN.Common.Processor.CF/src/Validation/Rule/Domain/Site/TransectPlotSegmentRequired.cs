/*
 * Applies the inherited code check for the "PlotSegment" field, labelled "Plot Size", only when
 * the site purpose has no transects.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
	public class TransectPlotSegmentRequired : CodeValid
	{
		private readonly IDataGlobal _dataGlobal;

		public TransectPlotSegmentRequired( IDataGlobal dataGlobal ) : base( "PlotSegment", "Plot Size" )
		{
			_dataGlobal = dataGlobal;
		}

		public override RuleResult Validate( ValidationData data, object instance, object property )
		{
			// When the purpose has transects, null is returned and the plot segment is not checked
			// at all.
			if( !_dataGlobal.SitePurpose.HasTransects() )
			{
				return base.Validate( data, instance, property );
			}
			return null;
		}
	}
}
