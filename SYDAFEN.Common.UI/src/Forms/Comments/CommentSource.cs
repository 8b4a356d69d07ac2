/*
 * Holds what a comment screen needs for one commented item: its labels, the item to comment on, an
 * optional previous-visit item and an ordering number. The two full constructors assign these
 * directly. The shorter ones chain into them with an empty data description and sequence 0. Apart
 * from assignment, the only work done is choosing whether previous-visit comments show first.
 */
using System;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.UI.Forms.Comments {
    public class CommentSource {
        /// <summary>
        /// Leaves PreviousVisitCommented null and InitialDisplayIsPreviousVisitComments false, so
        /// sources built here never start on previous-visit comments.
        /// </summary>
        public CommentSource(string description, string buttonLabel, ICommented commented, string dataDescription, int sequence) {
            Description = description;
            ButtonLabel = buttonLabel;
            Commented = commented;
            DataDescription = dataDescription;
            Sequence = sequence;
        }

        public CommentSource(string description, string buttonLabel, ICommented commented, ICommented previousVisitCommented, string dataDescription, int sequence, SiteVisitSequence siteVisitSequence) {
            Description = description;
            ButtonLabel = buttonLabel;
            Commented = commented;
            PreviousVisitCommented = previousVisitCommented;
            DataDescription = dataDescription;
            Sequence = sequence;
            // Previous-visit comments show first for every visit sequence except Current.
            InitialDisplayIsPreviousVisitComments = siteVisitSequence !=  SiteVisitSequence.Current;
        }

        /// <summary>
        /// The shorter forms the handheld screens call: no data description, sequence 0, no previous visit
        /// unless given (then shown as for the current visit).
        /// </summary>
        public CommentSource(string description, string buttonLabel, ICommented commented)
            : this(description, buttonLabel, commented, string.Empty, 0) {
        }

        public CommentSource(string description, string buttonLabel, ICommented commented, string dataDescription)
            : this(description, buttonLabel, commented, dataDescription, 0) {
        }

        /// <summary>
        /// Passing Current makes InitialDisplayIsPreviousVisitComments false, so the previous-visit
        /// item is kept but the current comments show first.
        /// </summary>
        public CommentSource(string description, string buttonLabel, ICommented commented, ICommented previousVisitCommented)
            : this(description, buttonLabel, commented, previousVisitCommented, string.Empty, 0, SiteVisitSequence.Current) {
        }

        public string ButtonLabel { get; set; }
        public ICommented Commented { get; set; }
        public string DataDescription { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Delegates to Commented, so reading Id before Commented is set throws a
        /// NullReferenceException.
        /// </summary>
        public Guid Id {
            get { return Commented.Id; }
        }
        public bool InitialDisplayIsPreviousVisitComments { get; set; }
        public ICommented PreviousVisitCommented { get; set; }

        public int Sequence { get; set; }

        /// <summary>
        /// No constructor here assigns this; the seven-argument one reads its parameter only to set
        /// InitialDisplayIsPreviousVisitComments.
        /// </summary>
        public SiteVisitSequence SiteVisitSequence { get; set; }
    }

}
