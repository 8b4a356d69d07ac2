/*
 * Describes the small woody debris view model's fields for display by reusing domain metadata for
 * decay class and piece counts. Each of the three piece-count properties takes the tally
 * metadata's PieceCount description and relabels it for one size band. That binds it to
 * PieceCount1, PieceCount2 or PieceCount3.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.ViewModel.Metadata.Ecology
{
    public class SmallWoodyDebrisVmMetadata : ClassMetadata<SmallWoodyDebrisVm>
    {
        private readonly SmallWoodyDebrisTallyMetadata _tallyMetadata = new SmallWoodyDebrisTallyMetadata();

        public PropertyMetadata DecayClass
        {
            // A new measurement metadata object is built on every read, only to take its
            // DecayClass description.
            get { return new SmallWoodyDebrisMeasurementMetadata().DecayClass; }
        }

        public PropertyMetadata PieceCount1
        {
            get
            {
                var p = _tallyMetadata.PieceCount;
                p.Name = string.Format("Piece Count (1.1 to 3.0)");
                p.Property = "PieceCount1";
                return p;
            }
        }

        public PropertyMetadata PieceCount2
        {
            get
            {
                var p = _tallyMetadata.PieceCount;
                p.Name = string.Format("Piece Count (3.1 to 5.0)");
                p.Property = "PieceCount2";
                return p;
            }
        }

        public PropertyMetadata PieceCount3
        {
            get
            {
                var p = _tallyMetadata.PieceCount;
                p.Name = string.Format("Piece Count (5.1 to 7.5)");
                p.Property = "PieceCount3";
                return p;
            }
        }
    }
}
