/*
 * A plain TabControl subclass whose Dispose also disposes a components container, when one is
 * present, before the base disposal.
 */
using System.Windows.Forms;
namespace SYDAFEN.Common.UI.Tabs
{
    public class BaseTabControl : TabControl
    {
      #region Fields (1) 

      private readonly System.ComponentModel.IContainer components;

      #endregion Fields 

      #region Constructors (1) 

      /// <summary>
        /// This is a base tab control.
        /// </summary>
        public BaseTabControl()
            : base()
        {
        }

        #endregion Constructors 

        #region Methods (2) 

        // Protected Methods (1) 

        protected override void Dispose(bool disposing) {
            // The container is disposed only on explicit disposal and only when present;
            // base.Dispose must still run in every case to release the control.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        // Private Methods (1) 

        private void InitializeComponent() {
          this.SuspendLayout();
          // 
          // BaseTabControl
          // 
          this.Name = "BaseTabControl";
          this.ResumeLayout(false);

        }

        #endregion Methods 
    }
}
