using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Logging;

namespace SYDAFEN.Common.UI.Controller.Core
{
    /// <summary>
    /// Captures the enabled status of function buttons on the custom
    /// command forms.  Typical usage semantics are to store the enabled
    /// status of the individual buttons at the time the command form is
    /// build (In case the state changes while the form is up) so that the
    /// class effectively saves a snapshot of the current state of the 
    /// buttons on the command form.
    /// </summary>
    public class CommandFormStatus
    {
        private readonly Dictionary<string, bool> _status;

        /// <summary>
        /// Shortcut labels of the tree list keys that a form may turn off: insert and delete tree
        /// (keys 1 and 2) and copy down (F4).
        /// </summary>
        public static class FormFunctionId
        {
            public const string SampleTreeInsert = "1";
            public const string SampleTreeDelete = "2";
            public const string CopySample = "F4";
        }

        public CommandFormStatus()
        {            
            _status = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Save the status of an individual button with the given label
        /// </summary>
        /// <param name="label">Text label on the button</param>
        /// <param name="status">Enabled status of the button</param>
        public void AddStatus(string label, bool status)
        {
            // Labels are stored lower-cased so lookups ignore case, and a null label throws here
            // before the try.
            var labelLower = label.ToLower();
            try
            {
                // A duplicate label is logged and skipped, so the first status added for a label
                // wins.
                _status.Add(labelLower, status);
            }
            catch (Exception failed)
            {
                Log.Warning(String.Format("Unable to add Command Form button status label '{0}='{1}' in AddStatus",
                    labelLower, status ? "True" : "False"), failed);
            }
        }

        /// <summary>
        /// Gets the STATUS of the a specific button in the snapshot. Assumes TRUE if not found.
        /// </summary>
        /// <param name="label">The label text of the the button desired</param>
        /// <returns>Status of the named button</returns>
        public bool GetStatus(string label)
        {
            bool status;
            try
            {
                // A label that was never added reads as enabled (true).
                status = _status[label.ToLower()];
            }
            catch (KeyNotFoundException)
            {
                status = true;
            }
            return status;
        }
    }
}
