/*
 * Wraps a required Coding list, stored as given, so later edits to that list show through.
 */
using System;
using System.Collections.Generic;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Interpretation
    {
        public Interpretation(List<Coding> coding)
        {
            this.coding = coding ?? throw new ArgumentNullException(nameof(coding));
        }

        public List<Coding> coding { get; }
    }
}
