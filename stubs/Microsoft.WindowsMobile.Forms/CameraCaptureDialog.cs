// Stands in for Microsoft.WindowsMobile.Forms' CameraCaptureDialog (the Windows Mobile camera capture dialog) and
// its mode and still-quality enums: the members the handheld program's Camera class sets and reads. This machine
// has no camera attached, so ShowDialog fails as the device does when it has none, with an exception that says
// so; FileName stays empty, as no picture is ever taken.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.WindowsMobile.Forms
{
    public enum CameraCaptureMode
    {
        Still = 0
    }

    public enum CameraCaptureStillQuality
    {
        Low = 1,
        Normal = 2,
        High = 3
    }

    public class CameraCaptureDialog : Component
    {
        public CameraCaptureMode Mode { get; set; }

        public CameraCaptureStillQuality StillQuality { get; set; }

        public string DefaultFileName { get; set; }

        public string InitialDirectory { get; set; }

        public string Title { get; set; }

        public Control Owner { get; set; }

        /// <summary>The path of the picture taken; empty until one is.</summary>
        public string FileName { get; } = string.Empty;

        public DialogResult ShowDialog()
        {
            throw new InvalidOperationException("No camera is present on this device.");
        }
    }
}
