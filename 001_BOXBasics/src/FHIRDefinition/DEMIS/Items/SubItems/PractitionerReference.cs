/*
 * Has only a getter-only reference property and the default constructor.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class PractitionerReference
    {
        public string reference { get; }
    }
}
