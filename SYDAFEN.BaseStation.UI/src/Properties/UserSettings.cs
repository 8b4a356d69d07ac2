/*
 * Exposes per-user settings built on the shared Configuration.Settings base, which receives the
 * encryptor and configuration manager. PrinterName is passed through to the application's
 * Properties.Settings store.
 */
using System;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Encryption;

namespace SYDAFEN.BaseStation.UI.Properties
{
    /// <summary>
    /// Settings for a user.
    /// </summary>
    public class UserSettings : SYDAFEN.Common.Utility.Configuration.Settings, IUserSettings
    {
        #region Variables

        /// <summary>
        /// Expanded once when the type is first used; if USERPROFILE were undefined, the token
        /// would be left in the string as written.
        /// </summary>
        private static readonly string _defaultDownloadsDirectory = Environment.ExpandEnvironmentVariables(@"%USERPROFILE%\Downloads");

        #endregion

        #region Constructors

        public UserSettings(IEncryptor encryptor, IConfigurationManager configurationManager)
            :base(encryptor, configurationManager)
        {
        }


        #endregion

        #region Properties

       

        /// <summary>
        /// Here `Settings` means Properties.Settings from this namespace, which takes precedence
        /// over the imported Configuration.Settings, so the value lives in the user-scoped store
        /// shown above.
        /// </summary>
        public string PrinterName
        {
            get { return Settings.Default.PrinterName; }
            set { Settings.Default.PrinterName = value; }
        }

        #endregion

    }
}
