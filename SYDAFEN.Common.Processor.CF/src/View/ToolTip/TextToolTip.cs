using SYDAFEN.Mobile.Utility.StringExtensions;

namespace SYDAFEN.Common.Processor.View.ToolTip
{
	/// <summary>
	/// Tooltip whose text is fixed at construction; Text ignores the value and the context, and
	/// overrides can use them.
	/// </summary>
	public class TextToolTip : IToolTip
	{
		protected readonly string _Msg;

		public TextToolTip(string msgTemplate)
		: base()
		{
			_Msg = msgTemplate;
		}

		public virtual string Text(object value, object context)
		{
			return _Msg;
		}
	}
}
