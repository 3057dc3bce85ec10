/*
 * Pair of system and value, both required and fixed once constructed; null for either throws
 * ArgumentNullException.
 */
using System;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Identifier
    {
        public Identifier(string system, string value)
        {
            this.system = system ?? throw new ArgumentNullException(nameof(system));
            this.value = value ?? throw new ArgumentNullException(nameof(value));
        }

        public string system { get; }
        public string value { get; }
    }
}
