/*
 * Gives field metadata for the small woody debris view model by reusing measurement and tally
 * metadata. DecayClass comes straight from a new measurement metadata object. Each of the three
 * piece-count entries takes the tally's PieceCount metadata and relabels it with a size range and
 * a numbered property name, so one tally field describes three columns.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.ViewModel.Metadata.Ecology
{
    public class SmallWoodyDebrisVmMetadata : ClassMetadata<SmallWoodyDebrisVm>
    {
        private readonly SmallWoodyDebrisTallyMetadata _tallyMetadata = new SmallWoodyDebrisTallyMetadata();

        public PropertyMetadata DecayClass => new SmallWoodyDebrisMeasurementMetadata().DecayClass;

        public PropertyMetadata PieceCount1
        {
            get
            {
                // Name and Property are overwritten on the object that PieceCount returns. The
                // range label and the PieceCount1 property name set how this column is shown and
                // matched.
                var meta = _tallyMetadata.PieceCount;
                meta.Name = "Piece Count (1.1 to 3.0)";
                meta.Property = "PieceCount1";
                return meta;
            }
        }

        public PropertyMetadata PieceCount2
        {
            get
            {
                var meta = _tallyMetadata.PieceCount;
                meta.Name = "Piece Count (3.1 to 5.0)";
                meta.Property = "PieceCount2";
                return meta;
            }
        }

        public PropertyMetadata PieceCount3
        {
            get
            {
                var meta = _tallyMetadata.PieceCount;
                meta.Name = "Piece Count (5.1 to 7.5)";
                meta.Property = "PieceCount3";
                return meta;
            }
        }
    }
}
