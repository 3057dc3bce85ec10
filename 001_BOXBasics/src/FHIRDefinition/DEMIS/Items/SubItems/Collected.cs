/*
 * Wraps one collectedDateTime value, which as a DateTime can never be null.
 */
using System;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Collected
    {
        public Collected(DateTime collectedDateTime)
        {
            this.collectedDateTime = collectedDateTime;
        }

        public DateTime collectedDateTime { get; }
    }
}
