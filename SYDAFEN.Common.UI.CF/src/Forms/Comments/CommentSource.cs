/*
 * Holds what a comments form needs for one commented item: description, button label, data
 * description, sequence and the current commented object. The second constructor also stores the
 * previous visit's commented object and picks which comments show first. Id is read from Commented
 * on each access, so Commented must be set before Id is used. The first constructor leaves
 * InitialDisplayIsPreviousVisitComments false and PreviousVisitCommented null.
 */
using System;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.UI.Forms.Comments
{
	public class CommentSource
	{
		#region Construction and Destruction

		public  CommentSource(string description,string buttonLabel,  ICommented commented, string dataDescription, int sequence)
		{
			Description = description;
			ButtonLabel = buttonLabel;
			Commented = commented;
			DataDescription = dataDescription;
			Sequence = sequence;
		}
		public CommentSource(string description, string buttonLabel, ICommented commented, ICommented previousVisitCommented, string dataDescription, int sequence, SiteVisitSequence siteVisitSequence)
		{
			Description = description;
			ButtonLabel = buttonLabel;
			Commented = commented;
			PreviousVisitCommented = previousVisitCommented;
			DataDescription = dataDescription;
			Sequence = sequence;
			// Any visit sequence other than One opens on the previous visit's comments.
			InitialDisplayIsPreviousVisitComments = siteVisitSequence != SiteVisitSequence.One;
		}
		#endregion Construction and Destruction

		#region Properties

		public  string ButtonLabel { get; set; }

		public ICommented Commented { get; set; }

		public  string DataDescription { get; set; }

		public  string Description { get; set; }

		public  Guid Id { get { return Commented.Id; } }

		public bool InitialDisplayIsPreviousVisitComments { get; set; }

		public ICommented PreviousVisitCommented { get; set; }

		public int Sequence { get; set; }

		public SiteVisitSequence SiteVisitSequence { get; set; }
		#endregion Properties
	}
}
