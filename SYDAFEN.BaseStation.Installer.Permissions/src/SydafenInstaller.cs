/*
 * Runs custom actions for the setup package. Install saves the TARGET_DIR parameter. After a
 * successful install, Commit gives the Everyone group full control of a SYDAFEN folder under
 * common application data, then tries to start a device connectivity service. If that fails,
 * Commit finds the msiexec window whose title matches the ProductName parameter and shows a
 * warning owned by it, so the message appears over the setup dialog. Rollback and Uninstall only
 * call the base installer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.Installer.Permissions
{
    [RunInstaller(true)]
    public partial class SydafenInstaller : System.Configuration.Install.Installer
    {
        public SydafenInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true if the service is already running or Start returns without throwing. Any
        /// exception, including a missing service, gives false. Start only asks the service to
        /// start and does not wait for the Running state.
        /// </summary>
        private bool ActivateWi10MobileConnectionService()
        {
            bool retVal = true;
            try
            {
                ServiceController sc = new ServiceController("Windows Mobile-2003-based device connectivity");
                if (sc.Status != ServiceControllerStatus.Running)
                {
                    sc.Start();
                }
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Commit(IDictionary savedState)
        {
            var folder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"SYDAFEN");
            // SetFolderPermission throws if the folder does not exist, which stops Commit before
            // the service check and base.Commit.
            SetFolderPermission(folder);

            if (!ActivateWi10MobileConnectionService())
            {
                // The custom action must receive ProductName, because Trim on a missing parameter
                // throws. Trimming matters because the window title check below is an exact,
                // case-sensitive match.
                var productName = Context.Parameters["ProductName"].Trim();
                var mainWindowHandle = IntPtr.Zero;

                var processes = Process.GetProcessesByName("msiexec");
                if (processes != null && processes.Length > 0)
                {
                    foreach (Process p in processes)
                    {
                        // The first matching process wins. If no msiexec process has this title,
                        // no warning is shown at all.
                        if (p.MainWindowTitle == productName)
                        {
                            mainWindowHandle = p.MainWindowHandle;
                            break;
                        }
                    }

                    if (mainWindowHandle != IntPtr.Zero)
                    {
                        var handler = new WindowWrapper(mainWindowHandle);
                        if (handler != null)
                        {
                            MessageBox.Show(handler,
                                "Could not find Windows Mobile Device Center.\r\nSYDAFEN will not connect to EFRs.");
                        }
                        else
                        {
                            MessageBox.Show(
                                "Could not find Windows Mobile Device Center.\r\nSYDAFEN will not connect to EFRs.");
                        }
                    }
                }
            }

            base.Commit(savedState);
        }

        /// <summary>
        /// Wraps a raw window handle as IWin32Window so MessageBox.Show can use a native window
        /// from another process as its owner.
        /// </summary>
        public class WindowWrapper : IWin32Window
        {
            private readonly IntPtr _hwnd;

            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }

            public IntPtr Handle
            {
                get { return _hwnd; }
            }
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            var targetDir = Context.Parameters[@"TARGET_DIR"];
            // Stored as TargetDir so later Commit, Rollback or Uninstall calls receive it in
            // savedState; this class never reads it back.
            stateSaver.Add(@"TargetDir", targetDir);
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }

        private void SetFolderPermission(string folder)
        {
            // WorldSid is the Everyone group. A null domain is accepted for well-known SIDs that
            // need no domain.
            var sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            if (sid == null)
            {
                throw new Exception("Security Identifier is null.");
            }

            if (!Directory.Exists(folder))
            {
                throw new Exception(string.Format("Folder {0} doesn't exist.", folder));
            }

            var accessControl = Directory.GetAccessControl(folder);
            if (accessControl == null)
            {
                throw new Exception(string.Format("Access control for {0} is null.", folder));
            }

            // ContainerInherit and ObjectInherit with PropagationFlags.None apply the rule to the
            // folder, its subfolders and files, including ones created later. AddAccessRule adds
            // to the existing rules instead of replacing them.
            accessControl.AddAccessRule(new FileSystemAccessRule(sid, FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None,
                AccessControlType.Allow));
            Directory.SetAccessControl(folder, accessControl);
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
        }
    }
}
