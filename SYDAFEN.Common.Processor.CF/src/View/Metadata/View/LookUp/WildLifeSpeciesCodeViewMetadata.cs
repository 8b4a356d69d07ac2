/*
 * Supplies the view metadata for the lookup that the LookupSource attribute ties to
 * WildlifeSpecies: a fixed prompt label, a tooltip and a default code of "B".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("WildlifeSpecies")]
    public class WildLifeSpeciesCodeViewMetadata : CodeViewMetadata
    {
        #region  Constructors & Destructor.
        public WildLifeSpeciesCodeViewMetadata()
        {
            Label = "Select Wildlife Species";
            DefaultCode = "B";
            ToolTip = new TextToolTip("Select a wildlife species.");
        }
        #endregion
    }
}
