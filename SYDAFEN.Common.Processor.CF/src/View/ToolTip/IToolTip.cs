namespace SYDAFEN.Common.Processor.View.ToolTip
{
    public static class CodeToolTipConsts
    {
        /// <summary>
        /// Placeholders: {0} label, {1} code value, {2} description; for example "Species Value:FD
        /// Desc.:Douglas-fir".
        /// </summary>
        public const string DEFAULT_TEMPLATE = "{0} Value:{1} Desc.:{2}";
    }
    /// <summary>
    /// Provide an IToolTip.
    /// </summary>
    public interface IToolTip
    {
        /// <summary>
        /// Provide the text for the IToolTip.
        /// </summary>
        /// <param name="value">The value of the control associated with the tool tip.</param>
        /// <param name="context">Context to use while retrieving the specific tool tip.</param>
        string Text(object value, object context);
    }
}
