namespace SYDAFEN.Common.Processor.View.Core
{
    /// <summary>
    /// Moves the caret between numbered sections of controls; the bool return reports whether the
    /// move happened.
    /// </summary>
    public interface ISectionContainer
    {
        /// <summary>
        /// AdvanceToNextSection - Given a container with some controls advance the 
        /// caret to the next control contained in the instance.
        /// </summary>
        /// <param name="fromParent">Flag indicating action was initiated from a parent container event.</param>
        /// <param name="cell">The parent's cell.</param>
        bool AdvanceToNextSection(bool fromParent, object cell);
        /// <summary>
        /// AdvanceToNextSection - Given a container with some controls advance the 
        /// caret to the next control contained in the instance.
        /// </summary>
        /// <param name="fromParent">Flag indicating action was initiated from a parent container event.</param>
        /// <param name="cell">The parent's cell.</param>
        /// <param name="fromSection">Override the section to advance from.</param>
        bool AdvanceToNextSection(bool fromParent, object cell, int? fromSection);

        /// <summary>
        /// Set the key combination to F4 - Used to suppress validation messages when
        /// a user moves from a F4 container control.
        /// </summary>
        bool AllowF4 { get; set; }
        /// <summary>
        /// Steps back one section; fromParent is true when a parent container's event started the
        /// move.
        /// </summary>
        bool ReverseToPriorSection(bool fromParent);

        /// <summary>
        /// Null means no section is current.
        /// </summary>
        int? CurrentSection { get; set; }
    }

   
}
