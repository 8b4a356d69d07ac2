/*
 * Labels an exposed bark length, adding its value to the base name only when a value is set.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel.Utility;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.ViewModel.TreeDetail;

public class ExposedBarkLengthDisplay : Display<ExposedBarkLength>
{
    public ExposedBarkLengthDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
    {
    }

    public override string Name(ISelfTracking instance)
    {
        var detail = (ExposedBarkLength)instance;
            
        // With a value set and a base name X, the label is X, a colon, then the value formatted by
        // SingleDecimal. A null value leaves X unchanged.
        return detail.Value.HasValue ? $"{base.Name(instance)}:{detail.Value.SingleDecimal()}" : base.Name(instance);
    }
}
