/*
 * Receives one resource inside a response parameter, with setters Json.NET can fill. It reuses the
 * request-side Meta and Identifier types. Entries become ReturnEntry items whose resources stay
 * raw JObjects. It adds the text block and issue list that Resource lacks.
 */
using BOXBasics.FHIRDefinition.DEMIS.Items.SubItems;
using System;
using System.Collections.Generic;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.Response
{
    public class ReturnResource
    {
        public ReturnResource()
        {
        }

        public string resourceType { get; set; }
        public Meta meta { get; set; }
        public Identifier identifier { get; set; }
        public string type { get; set; }
        /// <summary>
        /// Not nullable, so a response without a timestamp reads as default(DateTime).
        /// </summary>
        public DateTime timestamp { get; set; }
        public List<ReturnEntry> entry { get; set; }
        public TextResponse text { get; set; }
        public List<Issues> issue { get; set; }

    }

    public class TextResponse
    {
        public TextResponse()
        {
        }

        public string status { get; set; }
        public string div { get; set; }
    }
}
