using System.Text.RegularExpressions;

namespace BOXRemodeler.Conversions.SharedFunctions
{
    public static class Tools
    {
        /// <summary>
        /// Cleans an input string of Datenvault Formatting by removing each ¿ and the character following it
        /// </summary>
        /// <returns>A clean string, or null if the input is null</returns>
        public static string RemoveVaultFormat(string text)
        {
            if (text == null)
                return null;
            // Read from the left, a '¿' takes the char after it along, even a second '¿'.
            return Regex.Replace(text, "¿.?", "", RegexOptions.Singleline);
        }
    }
}
