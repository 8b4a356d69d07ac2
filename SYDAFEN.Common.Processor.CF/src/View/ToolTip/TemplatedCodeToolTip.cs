/*
 * Builds a tooltip for a coded value. The control text is the code, and its description comes from
 * a lookup cache resolved through the injector on first use. Both fill a message template together
 * with the code name after BlankSeparated. GenericCodeToolTip supplies the template "{0} Value:{1}
 * Desc.:{2}".
 */
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Domain.LookUp;

namespace SYDAFEN.Common.Processor.View.ToolTip
{
  public class TemplatedCodeToolTip : TextToolTip
  {
    #region Construct

    #region Protected

    protected TemplatedCodeToolTip(string msgTemplate, string codeName) : base(msgTemplate)
    {
      _codeName = codeName;
    }

    #endregion

    #endregion

    #region Properties

    #region private

    ILookupCache LookupCache
    {
      get { return _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>()); }
    }

    #endregion

    #endregion

    #region Method

    #region private

    string Description(string controlText)
    {
      var desc = LookupCache.Description(_codeName, controlText);

      // An empty or null description is shown as "Not Found".
      if (string.IsNullOrEmpty(desc))
      {
        desc = _NOT_FOUND;
      }
      return desc;
    }

    #endregion

    #endregion

    #region Method

    #region public

    public override string Text(object value, object context)
    {
      var controlTemplate = _codeName.BlankSeparated(false);

      // The value must be a string or null, since any other type makes this cast throw.
      var controlText = (string) value;

      // Empty text asks the user to select a value. Text over 10 characters skips the lookup and
      // shows "Not Found" as its description.
      var text = string.IsNullOrEmpty(controlText)
        ? string.Format("Select a {0}.", controlTemplate)
        : string.Format(_Msg, controlTemplate, controlText, controlText.Length <= 10 ? Description(controlText) : _NOT_FOUND);

      // Adds a trailing period when missing, so the generic template yields text ending "Value:AB
      // Desc.:Not Found."
      if (!string.IsNullOrEmpty(text) && text[text.Length - 1] != '.')
      {
        text += ".";
      }

      return text;
    }

    #endregion

    #endregion

    #region Fields

    #region Private

    const string _NOT_FOUND = "Not Found";

    readonly string _codeName;
    ILookupCache _lookupCache;

    #endregion

    #endregion
  }

  public class GenericCodeToolTip : TemplatedCodeToolTip
  {
    #region Construct

    #region Public

    public GenericCodeToolTip(string codeName) : base("{0} Value:{1} Desc.:{2}", codeName)
    {
    }

    #endregion

    #endregion
  }
}
