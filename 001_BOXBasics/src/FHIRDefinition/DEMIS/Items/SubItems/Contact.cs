/*
 * Wraps one required Name object; construction fails with ArgumentNullException on null.
 */
using System;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Contact
    {
        public Contact(Name name)
        {
            this.name = name ?? throw new ArgumentNullException(nameof(name));
        }

        public Name name { get; }
    }
}
