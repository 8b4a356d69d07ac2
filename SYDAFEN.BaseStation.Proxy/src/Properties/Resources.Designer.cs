using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace SYDAFEN.BaseStation.Proxy.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("SYDAFEN.BaseStation.Proxy.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static byte[] Ground_Call_Contractor_Import =>
            (byte[])ResourceManager.GetObject("Ground_Call_Contractor_Import", resourceCulture);

        internal static string HandheldAlreadyConnected =>
            ResourceManager.GetString("HandheldAlreadyConnected", resourceCulture);

        internal static string HandheldAlreadyConnectedShort =>
            ResourceManager.GetString("HandheldAlreadyConnectedShort", resourceCulture);

        internal static string HandheldUnavailable =>
            ResourceManager.GetString("HandheldUnavailable", resourceCulture);

        internal static string HandheldUnavailableShort =>
            ResourceManager.GetString("HandheldUnavailableShort", resourceCulture);
    }
}
