/*
 * Holds one reference string, and the constructor throws ArgumentNullException for null.
 */
using System;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Collector
    {
        public Collector(string reference)
        {
            this.reference = reference ?? throw new ArgumentNullException(nameof(reference));
        }

        public string reference { get; }
    }
}
