/*
 * Wraps a required list of text strings; only null is rejected, not an empty list.
 */
using System;
using System.Collections.Generic;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Note
    {
        public Note(List<string> text)
        {
            this.text = text ?? throw new ArgumentNullException(nameof(text));
        }

        public List<string> text { get; }
    }
}
