/*
 * Exception type for JSON data transfer problems, offering the three usual constructors: none, a
 * message, and a message with an inner exception.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Validation
{
    public class DtoJsonException : Exception
    {
        public DtoJsonException()
        {
        }

        public DtoJsonException(string message) : base(message)
        {
        }

        public DtoJsonException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
