/*
 * Checks species codes through BufferedCodeValid, passing it the "TreeSpecies" name.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Code;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
	public class SpeciesCodeValid : BufferedCodeValid
	{
		public SpeciesCodeValid() : base("TreeSpecies")
		{
		}
	}
}
