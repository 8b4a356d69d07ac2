/*
 * Turns announcer messages into message boxes. The constructor subscribes OnAnnouncement to the
 * announcer. Information payloads go to Msg.Info, Warning payloads to Msg.Warn, and both
 * Validation and Processor payloads to Msg.Error. The title is passed only when it is non-blank. A
 * blank message shows nothing, and an unlisted error type throws.
 */
using System;

using SYDAFEN.Common.Processor.EventAggregator.Announcer;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.UI.Textboxes;

namespace SYDAFEN.Common.UI.Dialogs.Core
{
    public class TownCrier
    {
        public TownCrier(IAnnouncer announcer)
        {
            // Only the handler delegate is registered. The constructor stores no reference to the
            // announcer, and announcements published before construction are not seen.
            announcer.Subscribe(OnAnnouncement);
        }

        private void OnAnnouncement(AnnouncerPayload payload)
        {
            // The blank-message check comes before the switch, so a whitespace-only message is
            // dropped even when its ErrorType has no matching case, and nothing is thrown.
            if (!payload.Message.IsNullOrWhiteSpace())
            {
                switch (payload.ErrorType)
                {
                    case ErrorType.Information:

                        if (payload.Title.IsNullOrWhiteSpace())
                        {
                            Msg.Info(payload.Message);
                        }
                        else
                        {
                            Msg.Info(payload.Message, payload.Title);
                        }
                        break;
                    case ErrorType.Warning:

                        if (payload.Title.IsNullOrWhiteSpace())
                        {
                            Msg.Warn(payload.Message);
                        }
                        else
                        {
                            Msg.Warn(payload.Message, payload.Title);
                        }
                        break;
                    // Both Validation and Processor errors fall through to the same error box.
                    case ErrorType.Validation:
                    case ErrorType.Processor:

                        if (payload.Title.IsNullOrWhiteSpace())
                        {
                            Msg.Error(payload.Message);
                        }
                        else
                        {
                            Msg.Error(payload.Message, payload.Title);
                        }

                        break;

                    default:
                        // Any other ErrorType value with a non-blank message raises
                        // ArgumentOutOfRangeException from inside the subscribed handler.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
    }
}
