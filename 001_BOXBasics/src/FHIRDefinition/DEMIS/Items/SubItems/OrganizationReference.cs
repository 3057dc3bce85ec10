/*
 * Holds one reference string; unlike the other reference types here, its constructor accepts null.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class OrganizationReference
    {
        public OrganizationReference(string reference)
        {
            
            this.reference = reference;
        }

        public string reference { get; }
        
    }
}
