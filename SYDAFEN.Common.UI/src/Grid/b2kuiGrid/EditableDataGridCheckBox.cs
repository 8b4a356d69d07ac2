/*
 * A CheckBox used as a grid cell editor that passes every key-processing call to its parent
 * whenever the parent implements IKeyPressProcessor. When the parent does not, each call returns
 * false, meaning the key is unhandled. Key-down events go through ProcessKeyPress first, so the
 * parent can consume a key before the checkbox's own handling sees it.
 */
using SYDAFEN.Common.UI.Forms.b2kui;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    internal class EditableDataGridCheckBox : CheckBox, IKeyPressProcessor
    {
        /// <summary>
        /// The |= keeps Handled true if it was already set. With no processing parent,
        /// ProcessKeyPress returns false and the key reaches the normal CheckBox handling
        /// unchanged.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // A key the parent processed is marked handled, so base handling does not run it again.
            e.Handled |= ProcessKeyPress(e.KeyData);
            if (!e.Handled)
            {
                base.OnKeyDown(e);
            }
        }

        #region IKeyPressProcessor Members

        public bool ProcessBackTabKey()
        {
            // Parent is looked up on every call, so moving the checkbox to another container
            // changes where its keys are sent.
            IKeyPressProcessor processor = Parent as IKeyPressProcessor;
            if (processor == null) return false;
            return processor.ProcessBackTabKey();
        }

        public bool ProcessDialogKey(Keys keyVal)
        {
            IKeyPressProcessor processor = Parent as IKeyPressProcessor;
            if (processor == null) return false;
            return processor.ProcessDialogKey(keyVal);
        }

        public bool ProcessKeyPress(Keys keyVal)
        {
            IKeyPressProcessor processor = Parent as IKeyPressProcessor;
            if (processor == null) return false;
            return processor.ProcessKeyPress(keyVal);
        }

        public bool ProcessReturnKey()
        {
            IKeyPressProcessor processor = Parent as IKeyPressProcessor;
            if (processor == null) return false;
            return processor.ProcessReturnKey();
        }

        public bool ProcessTabKey()
        {
            IKeyPressProcessor processor = Parent as IKeyPressProcessor;
            if (processor == null) return false;
            return processor.ProcessTabKey();
        }

        #endregion
    }
}
