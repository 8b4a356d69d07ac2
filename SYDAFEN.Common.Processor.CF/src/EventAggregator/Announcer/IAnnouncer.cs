/*
 * Declares a payload event for user messages at four levels (error, fatal, inform and warn). Each
 * level has an overload that adds a title.
 */
using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.EventAggregator.Announcer
{
  public interface IAnnouncer : IPayloadEvent<AnnouncerEvent, AnnouncerPayload>, IDisposable
  {
    void Error(string message);
    void Error(string message, string title);
    void Fatal(string message);
    void Fatal(string message, string title);
    void Inform(string message);
    void Inform(string message, string title);
    void Warn(string message);
    void Warn(string message, string title);
  }
}
