/*
 * Shows the Windows Mobile camera capture dialog to take one high-quality still picture and
 * reports the outcome through public string fields. When the user confirms, message,
 * originalFileName and pictureFileName all get the dialog's FileName. If the dialog throws,
 * message gets the exception text; any other result sets message to CANCELLED. Both of those cases
 * return null.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using Microsoft.WindowsMobile.Forms;

namespace SYDAFEN.Mobile.UI.Camera
{
    class Camera
    {
        public String message;
        public String originalFileName;
        public String pictureFileName;

        public String TakePicture(Form parent) {
            // Matches each character that is not a digit or uppercase ASCII letter, so the
            // timestamp in the default name keeps only those characters and drops separators and
            // spaces.
            Regex regEx = new Regex("[^0-9A-Z]");


            // Define camera capture dialog, and set for still images.
            using (CameraCaptureDialog cameraCaptureDialog = new CameraCaptureDialog())
            {
                cameraCaptureDialog.Mode = CameraCaptureMode.Still;
                cameraCaptureDialog.StillQuality = CameraCaptureStillQuality.High; // Low, Normal, High
                cameraCaptureDialog.DefaultFileName = "ZENLANIA_" + regEx.Replace(DateTime.Now.ToString(), string.Empty ) + ".jpg";
                cameraCaptureDialog.InitialDirectory = @"\My Documents\My Pictures";
                cameraCaptureDialog.Title = "Take the picture";
                cameraCaptureDialog.Owner = parent;

                // Show camera dialog to user, and get dialog result.
                DialogResult result;
                try {
                    result = cameraCaptureDialog.ShowDialog();
                } catch (Exception e) {
                    message = e.Message;
                    return null;
                }

                // If user took a picture.
                if (result == DialogResult.OK)
                {
                    message = originalFileName = pictureFileName = cameraCaptureDialog.FileName;

                    // The returned path is built from InitialDirectory and DefaultFileName, while
                    // the three fields above hold the dialog's FileName.
                    return Path.Combine(cameraCaptureDialog.InitialDirectory, cameraCaptureDialog.DefaultFileName);   
                }
                message = "CANCELLED";
                return null;
                
            }
        }
    }
}
