/*
 * Declares metadata for ExposedBarkLength and passes the label "Exposed Bark Length" to its
 * ClassMetadata base, adding no property entries.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.ViewModel.Metadata.TreeDetail
{
    public class ExposedBarkLengthMetadata : ClassMetadata<ExposedBarkLength>
    {
        public ExposedBarkLengthMetadata() : base("Exposed Bark Length")
        {
        }
    }
}
