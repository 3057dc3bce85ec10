/*
 * Returns the text a caller-supplied regular expression matches in the input, or null when the
 * pattern is invalid or nothing matches.
 */
using System;
using System.Text.RegularExpressions;

namespace BOXRemodeler.Conversions.SharedFunctions
{
    public class RegexHelper
    {
        public string ExtractValue(string input, string pattern)
        {
            bool globalFlag = false;
            // A leading \g is stripped and switches to concatenating every match. For example,
            // "\g\d+" on "a1b22" returns "122".
            if (pattern.StartsWith(@"\g"))
            {
                globalFlag = true;
                pattern = pattern[2..^0];
            }
            var regex = CreateRegex(pattern);
            if (regex == null)
            {
                return null;
            }
            if (globalFlag)
            {
                var matches = regex.Matches(input);
                if (matches.Count > 0)
                {
                    string returnString = "";
                    foreach (Match match in matches)
                        returnString += match.Value;
                    return returnString;
                }
            }
            else
            {
                var match = regex.Match(input);
                if (match.Success)
                {
                    return match.Value;
                }
            }
            return null;
        }
        /// <summary>
        /// A pattern that Regex rejects gives null instead of an exception, and ExtractValue passes
        /// that on as its result.
        /// </summary>
        private Regex CreateRegex(string pattern)
        {
            try
            {
                return new Regex(pattern);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
