/*
 * Exception type with the three usual constructors, each passing its message and inner exception
 * straight to Exception.
 */
using System;

namespace SYDAFEN.Common.Utility.Exceptions
{
    public class TypeCreationException : Exception
    {
        public TypeCreationException()
        {
        }

        public TypeCreationException(string message) :base(message)
        {
        }

        public TypeCreationException(string message, Exception inner) :base (message, inner)
        {
        }
    }
}
