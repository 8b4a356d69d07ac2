/*
 * Starts the desktop application unless another instance is already running. It registers a
 * Ninject kernel built from the base station registry with Injector, configures log4net, sets up
 * Windows Forms rendering, then runs the container-resolved MainForm until it closes. Version also
 * resolves settings through Injector, so it only works after Main has registered the kernel.
 */
using SYDAFEN.BaseStation.UI.DependencyInjection;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using log4net.Config;
using Ninject;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.UI.Main;

internal static class Program
{
    // Under Mono every program runs as a process named "mono" and user32 is absent, so the
    // one-instance check (by process name, through user32) is left off there.
    private static readonly bool lim2One = Type.GetType("Mono.Runtime") == null;

    // This prevents another instance from starting.
    [DllImport("user32.dll")]
    private static extern bool SetForegroundWindow(
        IntPtr hWnd);

    [DllImport("user32.dll")]
    private static extern bool ShowWindowAsync(
        IntPtr hWnd,
        int nCmdShow);

    [DllImport("user32.dll")]
    private static extern bool IsIconic(
        IntPtr hWnd);

    /// <summary>
    /// Win32 ShowWindow command that restores a minimized window to its former size and place.
    /// </summary>
    private const int SW_RESTORE = 9;

    public static string Version
    {
        get
        {
            // Takes the fourth dot-separated part of SoftwareVersion, so that setting must have at
            // least four parts.
            var buildDate = Injector.Resolve<Common.Utility.Configuration.ISettings>().SoftwareVersion.Split('.')[3];

            var version = Assembly.GetExecutingAssembly().GetName().Version;
            // Build counts days from the base day and Revision counts two-second steps; for
            // example, Revision 21600 adds 43200 seconds, which is noon.
            var buildDateTime = new DateTime(2000, 1, 1).AddDays(version.Build).AddSeconds(version.Revision * 2);
            return $"{version.Major}.{version.Minor}.{version.Build}.{buildDate} - {"6.2"} {buildDateTime:G}";
        }
    }

    /// <summary>
    ///     Entry point for the application.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        if (lim2One && IsAlreadyRunning())
        {
            return; // exit silently
        }

        // Setup DependnecyInjection
        Injector.Register<IKernel>(new StandardKernel(new BaseStationDependencyRegistry()));

        XmlConfigurator.Configure();

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        Application.Run(Injector.Resolve<MainForm>());

        Log.Info("Program End.");
    }

    private static bool IsAlreadyRunning()
    {
        var processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);

        if (processes.Length > 1)
        {
            // Picks a process other than this one: index 1 when the current process is listed
            // first, otherwise index 0.
            var i = processes[0].Id == Process.GetCurrentProcess().Id ? 1 : 0;
            IntPtr hWnd = processes[i].MainWindowHandle;

            if (IsIconic(hWnd))
            {
                ShowWindowAsync(hWnd, SW_RESTORE);
            }

            SetForegroundWindow(hWnd);

            return true;
        }

        return false;
    }
}
