/*
 * Plain settable holders for issue entries: Issues carries severity, code and diagnostics strings
 * plus a nested Details with free text.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.Response
{
    public class Details
    {
        public Details()
        {
        }

        public string text { get; set; }
    }

    public class Issues
    {
        public Issues()
        {
        }

        public string severity { get; set; }
        public string code { get; set; }
        public string diagnostics { get; set; }
        public Details details { get; set; }
    }
}
