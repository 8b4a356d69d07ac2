/*
 * Names a source and a destination view. The class keeps reference equality, and
 * ViewMappingKeyComparer compares the two names instead.
 */
namespace SYDAFEN.Common.Processor.View.Core
{
    public class ViewMappingKey
    {
        public ViewMappingKey()
        {
        }

        public ViewMappingKey(string fromView, string toView)
        {
            FromView = fromView;
            ToView = toView;
        }

        public string FromView { get; set; }

        public string ToView { get; set; }
    }
}
