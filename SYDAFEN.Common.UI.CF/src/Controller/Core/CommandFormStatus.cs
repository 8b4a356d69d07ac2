/*
 * Keeps a case-insensitive map from button labels to on/off flags. AddStatus stores a flag under
 * the lowercased label, and GetStatus lowercases the label the same way to read it back. A label
 * that was never added reads as true, so only labels added as false report false.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Logging;

namespace SYDAFEN.Common.UI.Controller.Core
{
    public class CommandFormStatus
    {
        #region Fields (1)

        private readonly Dictionary<string, bool> _status;

        #endregion Fields

        #region Constructors (1)

        public CommandFormStatus()
        {
            _status = new Dictionary<string, bool>();
        }

        #endregion Constructors

        #region Methods (2)

        public void AddStatus(string label, bool status)
        {
            var labelKey = label.ToLower();
            
            try
            {
                // A duplicate label makes Add throw; the warning is logged and the first value
                // stays.
                _status.Add(labelKey, status);
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format("Unable to add Command Form button status label '{0}='{1}' in AddStatus", labelKey, status ? "True" : "False"), ex);
            } 
        }

        public bool GetStatus(string label)
        {
            var rtn = false;

            try
            {
                rtn = _status[label.ToLower()];
            }
            catch (KeyNotFoundException)
            {
                // An unknown label counts as enabled.
                rtn = true;
            }
            
            return rtn;
        }

        #endregion Methods
    }
}
