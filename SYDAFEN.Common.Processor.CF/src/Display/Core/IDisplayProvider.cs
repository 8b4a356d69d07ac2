/*
 * Declares lookup of an IDisplay by Type, with IsRegistered to test a type first.
 */
using System;

namespace SYDAFEN.Common.Processor.Display.Core
{
  public interface IDisplayProvider
  {
    IDisplay this[Type type] { get; }
    bool IsRegistered(Type type);
  }
}
