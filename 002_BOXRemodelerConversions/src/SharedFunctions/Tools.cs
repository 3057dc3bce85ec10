using System.Linq;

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
            // Each segment after a '¿' loses its first char. An empty segment from "¿¿" is dropped
            // whole, so only one char is removed there.
            string[] result = text.Split("¿");
            return string.Concat(result.Skip(1).Where(x => x.Length > 0).Select(x=> x.Substring(1)).Prepend(result[0]));
        }
    }
}
