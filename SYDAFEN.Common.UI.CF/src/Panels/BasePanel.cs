/*
 * Panel subclass that disposes its components container along with itself.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Panels
{
    public class BasePanel : Panel
    {
        private readonly IContainer components;

        protected override void Dispose(bool disposing)
        {
            // Skips the container on the finalizer path, where disposing is false, and when no
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // BasePanel
            // 
            Name = "BasePanel";
            ResumeLayout(false);

        }
    }
}
