/*
 * Templated code tooltip whose fixed template shows the code name, the value and its description.
 */
namespace SYDAFEN.Common.Processor.View.ToolTip
{
    public class GenericCodeToolTip : TemplatedCodeToolTip
    {
        public GenericCodeToolTip(string codeName)
            : base("{0} Value:{1} Desc.:{2}", codeName)
        {

        }
    }
}
