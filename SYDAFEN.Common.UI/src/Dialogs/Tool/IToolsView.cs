namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    /// <summary>
    /// The tools dialog each program binds (BaseStation's ToolsDlg, Mobile's DlgTool); callers resolve it and
    /// show it as a MetadataDialog.
    /// </summary>
    public interface IToolsView
    {
    }
}
