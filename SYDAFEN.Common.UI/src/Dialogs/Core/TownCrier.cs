/*
 * Shows announcer messages as message boxes. The constructor subscribes OnAnnouncement, which
 * drops blank messages and picks an info, warning or error box from the payload's ErrorType.
 */
using System;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.EventAggregator.Announcer;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.UI.Dialogs.Core
{
	public class TownCrier
	{
		public TownCrier(IAnnouncer announcer)
		{
			// Every later announcement reaches OnAnnouncement through this subscription.
			announcer.Subscribe(OnAnnouncement);
		}

		private void OnAnnouncement(AnnouncerPayload payload)
		{
			if (!payload.Message.IsNullOrWhiteSpace())
			{
				switch (payload.ErrorType)
				{
					case ErrorType.None:
						// A blank title falls back to the overload without a title, and the same
						// rule holds for each box type.
						if (payload.Title.IsNullOrWhiteSpace())
							Msg.Info(payload.Message);
						else
							Msg.Info(payload.Message, payload.Title);
						break;
					case ErrorType.Warning:
						if (payload.Title.IsNullOrWhiteSpace())
							Msg.Warn(payload.Message);
						else
							Msg.Warn(payload.Message, payload.Title);
						break;
					// Fatal and Error both show as an error box; an error type not listed
					// here throws.
					case ErrorType.Fatal:
					case ErrorType.Error:
						if (payload.Title.IsNullOrWhiteSpace())
							Msg.Error(payload.Message);
						else
							Msg.Error(payload.Message, payload.Title);
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}
	}
}
