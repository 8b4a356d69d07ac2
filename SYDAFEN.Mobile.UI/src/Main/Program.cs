/*
 * The application entry point. It builds the Ninject kernel and registers it with Injector,
 * configures log4net from App.Config in the application directory, sets the release title, builds
 * the dataset and runs the main menu form. Any exception that escapes is logged as fatal and
 * reported to the user. ReleaseTitle combines the assembly version, a revision taken from
 * configuration and a build timestamp derived from the version.
 */
namespace SYDAFEN.Mobile.UI.Main
{
    #region Using

    using System;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;

    using SYDAFEN.Common.Utility.Configuration;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Logging;
    using SYDAFEN.Mobile.UI.Data;
    using SYDAFEN.Mobile.UI.DependencyInjection;

    using log4net.Config;

    using Ninject;

    #endregion

    /// <summary>
    /// Program Startup.
    /// </summary>
    internal static class Program
    {
        #region Constants and Fields

        /// <summary>
        /// Null until Main builds it, just before the main menu form runs.
        /// </summary>
        public static DataSet _Data;

        #endregion

        #region Properties

        public static string ReleaseTitle
        {
            get
            {
                // Depends on the kernel that Main registers, so it is valid only after that step.
                IConfigurationManager configurationManager = Injector.Resolve<IConfigurationManager>();

                var softwareVersion = configurationManager.AppSettings["SoftwareVersion"];

                var softwareRevision = softwareVersion.Split('.')[3];

                Version v = Assembly.GetExecutingAssembly().GetName().Version;

                // Convert the assembly release number to a date...

                // Midnight 1st Jan 2000 is the base starting point....

                var buildDateTime = new DateTime(2000, 1, 1);

                // The revision part of the release number is the number of seconds
                // (divide by two) since midnight.

                var version = buildDateTime.AddDays(v.Build).AddSeconds(v.Revision * 2);
                // Build is added as days and Revision times two as seconds. Revision 100, for
                // example, adds 200 seconds. "G" formats the timestamp in the current culture.
                return string.Format("SYDAFEN Mobile v{0}.{1}.{2}.{3} {4:G}", v.Major, v.Minor, v.Build, softwareRevision, version);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Everything is wrapped in try so a failure while logging or showing the box cannot
        /// escape.
        /// </summary>
        private static void HandleFatalError(Exception ex)
        {
            try
            {
                Log.Fatal("A fatal error has occurred.", ex);
                MessageBox.Show(
                    "A fatal error has occurred and the application must restart.",
                    "Fatal Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
            catch
            {
                // Ignore, since this method is called only if something terrible has already happened.
            }
        }

        [MTAThread]
        private static void Main()
        {
            try
            {
                // The kernel must be registered first because every later Resolve depends on it.
                var kernel = new StandardKernel(new MobileDependencyRegistry());
                Injector.Register<IKernel>(kernel);

                var file = new System.IO.FileInfo(System.IO.Path.Combine(Injector.Resolve<Common.Utility.Configuration.ISettings>().ApplicationDirectory, "App.Config"));

                // Logging is configured before the first Log.Info call.
                XmlConfigurator.Configure(file);
                ReleaseVersionInfo.Version = ReleaseTitle;
                Log.Info("Program Start");
                _Data = Database.MakeDs();
                // Blocks until the main form closes, and only then is "Program End" logged.
                Application.Run(Injector.Resolve<FormMainMenu>());

                Log.Info("Program End"); 
            }
            catch (Exception ex)
            {
                // The error is logged here and again inside HandleFatalError.
                Log.Fatal("Main", ex);
                HandleFatalError(ex);
            }
        }

        #endregion
    }
}
