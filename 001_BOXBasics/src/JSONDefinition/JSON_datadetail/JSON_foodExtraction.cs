/*
 * Groups a title with two free-text content values; each property is backed by one private field,
 * and all start as null.
 */
namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Field description to prepare a food probe 
    /// </summary>
    public class JSON_foodExtraction
    {
        private string foodExtraction_title;
        private string foodExtraction_Content;
        private string foodExtraction_Content2;
        public string extraction_title { get => foodExtraction_title; set => foodExtraction_title = value; }
        public string extraction_Content { get => foodExtraction_Content; set => foodExtraction_Content = value; }
        /// <summary>
        /// The second content value is independent of the first: setting one never changes the
        /// other.
        /// </summary>
        public string extraction_Content2 { get => foodExtraction_Content2; set => foodExtraction_Content2 = value; }

        public JSON_foodExtraction()
        {
        }
    }
}
