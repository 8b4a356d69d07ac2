/*
 * Flattens an exception chain into one message per level, with each inner level indented by one
 * more tab. A null exception yields an empty list.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Exceptions
{
    public static class ExceptionExtensions
    {
        public const string INNER_EXC_PREFIX = "Inner Exception: ";

        public static IEnumerable<string> Messages(this Exception ex)
        {
            var messages = new List<string>();
            int count = 0;
            string prefix = string.Empty;
            while (ex != null)
            {
                messages.Add(prefix + ex.Message);
                // For A wrapping B, the second entry is a new line, one tab, "Inner Exception: "
                // and B's message.
                prefix = Environment.NewLine + new string('\t', ++count) + INNER_EXC_PREFIX;
                ex = ex.InnerException;
            }

            return messages;
        }
    }
}
