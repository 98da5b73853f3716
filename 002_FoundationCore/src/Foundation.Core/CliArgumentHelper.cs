/*
 * Small static helpers for reading command-line flags, spaced options and positional arguments,
 * plus a formatter for byte counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Foundation.Core
{
    public static class CliArgumentHelper
    {
        /// <summary>
        /// Needs an exact, case-insensitive match, so "--x=1" does not count as "--x"; a null list
        /// gives false.
        /// </summary>
        public static bool HasFlag(IReadOnlyList<string> args, string flag)
        {
            return args != null && args.Any(a => string.Equals(a, flag, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Only the spaced form is read, and the first match wins. The value is returned as is,
        /// without trimming. A name in last position has no value and is not matched.
        /// </summary>
        public static string? GetOption(IReadOnlyList<string> args, string optionName)
        {
            if (args == null) return null;
            for (int i = 0; i < args.Count - 1; i++)
            {
                if (string.Equals(args[i], optionName, StringComparison.OrdinalIgnoreCase))
                    return args[i + 1];
            }
            return null;
        }

        /// <summary>
        /// Every argument starting with "--" is skipped, and the next argument is skipped too when
        /// isValueOption accepts the flag. For example, with ["--out", "x", "file"] and "--out" as
        /// a value option, index 0 gives "file".
        /// </summary>
        public static string? GetPositional(IReadOnlyList<string> args, int index, Func<string, bool>? isValueOption = null)
        {
            if (args == null) return null;
            int positionalIndex = 0;
            for (int i = 0; i < args.Count; i++)
            {
                string arg = args[i];
                if (arg.StartsWith("--", StringComparison.Ordinal))
                {
                    if (isValueOption != null && isValueOption(arg))
                    {
                        if (i + 1 < args.Count) i++;
                    }
                    continue;
                }
                if (positionalIndex == index) return arg;
                positionalIndex++;
            }
            return null;
        }

        /// <summary>
        /// Divides by 1024 until the value is below 1024 or TB is reached. For example, 1536 gives
        /// "1.50 KB" and 500 gives "500 B"; negative counts are always shown in bytes.
        /// </summary>
        public static string FormatBytes(long bytes)
        {
            string[] suffix = ["B", "KB", "MB", "GB", "TB"];
            double val = bytes;
            int i = 0;
            for (; val >= 1024 && i < suffix.Length - 1; val /= 1024, i++) { }
            return i == 0 ? $"{bytes:N0} B" : $"{val:F2} {suffix[i]}";
        }
    }
}
