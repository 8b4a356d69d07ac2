/*
 * Check box for an editable grid that hands keyboard handling to its parent control. Each
 * IKeyPressProcessor method casts Parent to IKeyPressProcessor and forwards the call. The method
 * returns false when there is no parent or the parent does not implement the interface. OnKeyDown
 * first offers every key to ProcessKeyPress and runs the normal CheckBox key handling only when
 * the parent does not claim the key.
 */
using System.Windows.Forms;

using SYDAFEN.Common.UI.Grid.b2kuiGridExpand;
using SYDAFEN.Common.UI.Forms.b2kui;

namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    internal class EditableDataGridCheckBox : CheckBox, IKeyPressProcessor
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The |= keeps a Handled flag that was already set. If the parent returns true,
            // base.OnKeyDown and the KeyDown event it raises are skipped.
            e.Handled |= ProcessKeyPress(e.KeyData);
            if (!e.Handled)
            {
                base.OnKeyDown(e);
            }
        }

        #region IKeyPressProcessor Members

        public bool ProcessBackTabKey()
        {
            // Parent is read at call time, so keys go to whichever container holds the box at that
            // moment. If there is no such container, false marks the key as unhandled.
            IKeyPressProcessor processor = Parent as IKeyPressProcessor;
            if (processor == null)
            {
                return false;
            }
            else
            {
                return processor.ProcessBackTabKey();
            }
        }

        public bool ProcessDialogKey(Keys keyVal)
        {
            IKeyPressProcessor processor = Parent as IKeyPressProcessor;
            if (processor == null)
            {
                return false;
            }
            else
            {
                return processor.ProcessDialogKey(keyVal);
            }
        }

        public bool ProcessKeyPress(Keys keyVal)
        {
            IKeyPressProcessor processor = Parent as IKeyPressProcessor;
            if (processor == null)
            {
                return false;
            }
            else
            {
                return processor.ProcessKeyPress(keyVal);
            }
        }

        public bool ProcessReturnKey()
        {
            IKeyPressProcessor processor = Parent as IKeyPressProcessor;
            if (processor == null)
            {
                return false;
            }
            else
            {
                return processor.ProcessReturnKey();
            }
        }

        public bool ProcessTabKey()
        {
            IKeyPressProcessor processor = Parent as IKeyPressProcessor;

            if (processor == null)
            {
                return false;
            }
            else
            {
                return processor.ProcessTabKey();
            }
        }

        #endregion
    }
}
