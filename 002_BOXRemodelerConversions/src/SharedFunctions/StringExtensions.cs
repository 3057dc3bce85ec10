using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BOXRemodeler.Conversions.SharedFunctions
{
    public static class StringExtensions
    {
        public static bool EndsWithNewLine(this string value, bool useEnvironmentNewLine = false)
        {
            return value.EndsWith(useEnvironmentNewLine ? Environment.NewLine : "\n");
        }

        public static IEnumerable<string> GetLines(this string value)
        {
            using var reader = new StringReader(value ?? throw new ArgumentNullException(nameof(value)));
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                yield return line;
            }

            // StringReader does not report a final empty line, so one is added when the text ends
            // with "\n".
            if (value.EndsWithNewLine())
            {
                yield return string.Empty;
            }
        }

        /// <summary>
        /// Wraps the given string to the given width.
        /// </summary>
        /// <param name="value">The string to process.</param>
        /// <param name="width">The width to warp the line at.</param>
        /// <returns>The lines created from wrapping the given string.</returns>
        /// <remarks>
        /// This wraps text similar to the HTML <c>white-space: pre-wrap</c>.
        /// By only wrapping the line when characters are found that aren't letters or digits the word
        /// is not wrapped, so the width is not enforced. So the final line may be a different size.
        /// However by wrapping the text it is guaranteed to never leave a part of the text.
        /// </remarks>
        public static IEnumerable<string> WrapAt(this string value, int width)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            if (width < 1)
            {
                throw new ArgumentException("Must be at least 1.", nameof(width));
            }

            // Check if the line is short enough.
            if (value.Length <= width)
            {
                yield return value;
                yield break;
            }

            // Else we wrap it.
            int start = 0, last = 0;
            while (last < value.Length)
            {
                var chars = value.Skip(start).Take(width).ToArray();
                // Offset is the length up to and including the last non-alphanumeric char. For
                // example "ab cd" with width 5 gives offset 3, "ab ".
                var offset = chars.Length - chars.Reverse().TakeWhile(char.IsLetterOrDigit).Count();

                // If we found a non letter or digit before the end and more text follows. We wrap the line.
                if (offset > 1 && value.Length - start > width)
                {
                    yield return new string(chars.Take(offset).ToArray());
                    start += offset;
                }

                // Otherwise we split the word hard, or take the rest whole.
                else
                {
                    yield return new string(chars);
                    start += chars.Length;
                }
                last = start;
            }

        }
    }
}
