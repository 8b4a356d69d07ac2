/*
 * Registers the ExposedBarkLength type under the label Exposed Bark Length, adding no per-property
 * entries.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.ViewModel.Metadata.TreeDetail
{
    public class ExposedBarkLengthMetadata : ClassMetadata<ExposedBarkLength>
    {
        public ExposedBarkLengthMetadata()
            : base("Exposed Bark Length")
        {
        }
    }
}
