/*
 * Base tooltip storing a message template; by default Text returns it unchanged, and subclasses
 * override Text and read _Msg.
 */
namespace SYDAFEN.Common.Processor.View.ToolTip
{
    public class TextToolTip : IToolTip
    {
        protected readonly string _Msg;

        public TextToolTip(string msgTemplate)
        {
            _Msg = msgTemplate;
        }

        public virtual string Text(object value, object context)
        {
            return _Msg;
        }
    }
}
