using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.Validation.Event.ValidationTime;
using System;
using System.Drawing;

namespace SYDAFEN.BaseStation.UI.Labels
{
    /// <summary>
    /// The validations last run label.
    /// This label will listen for the 'ValidationRun' event and display the time at which the validations were last run.
    /// </summary>
    public class ValidationTimeLabel : BaseLabel
    {
        /// <summary>
        /// The validation state.
        /// </summary>
        private readonly IValidationTime _validationTime;

        /// <summary>
        /// The disposed flag.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// The filtered flag.
        /// </summary>
        private bool _filtered;

        /// <summary>
        /// Gets or sets a value indicating whether filtered.
        /// </summary>
        public bool Filtered
        {
            get => _filtered;
            set
            {
                if (value != _filtered)
                {
                    _filtered = value;
                    if (_filtered)
                    {
                        // The prefix is checked so it is never added twice, even when the text
                        // already carries it from a validation update.
                        if (!Text.StartsWith("Filtered"))
                        {
                            Text = "Filtered " + Text;
                            BackColor = Color.Yellow;
                        }
                    }
                    else
                    {
                        // The prefix is removed only when it is really there; the background stays
                        // as it is otherwise.
                        if (Text.StartsWith("Filtered "))
                        {
                            Text = Text.Substring("Filtered ".Length);
                            BackColor = Color.Transparent;
                        }
                    }
                }
            }
        }

        #region Constructor

        public ValidationTimeLabel()
        {
            try
            {
                // When the service can't be resolved, for example in the designer, the error is
                // swallowed and the label stays unsubscribed with a null service.
                _validationTime = Injector.Resolve<IValidationTime>();
                _validationTime.Subscribe(OnValidationTimeChanged);
            }
            catch
            {
                // ignored
            }
            TextAlign = ContentAlignment.MiddleCenter;
            // The label is set to a fixed height of 29.
            Height = 29;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // free other state (managed objects).
            if (!_disposed)
            {
                // The flag is set before the service is released, so a repeated Dispose call does
                // no second release.
                _disposed = true;
                _validationTime?.Dispose();
                base.Dispose(disposing);
            }
        }

        #endregion


        private void OnValidationTimeChanged(DateTime? time)
        {
            try
            {
                // A null time means validations never ran, and the default DateTime clears the
                // text; any other time is shown as "Last Run" and keeps the "Filtered" prefix
                // while the filter is on.
                Text = time == null
                    ? "Validations have never been run for this site visit."
                    : time.Value == default(DateTime)
                        ? null
                        : $"{(_filtered ? "Filtered " : string.Empty)}Validation Results (Last Run: {time.Value:M/d/yy h:mm tt})";

                // Forces an immediate repaint so the new text appears without waiting for the
                // message loop.
                Update();
            }
            catch
            {
                // ignored
            }
        }
    }
}
