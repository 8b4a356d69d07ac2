namespace SYDAFEN.BaseStation.Installer.Permissions
{
    using System.ComponentModel;
    using System.Configuration.Install;
    using System.ServiceProcess;

    public partial class SydafenInstaller
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
