/*
 * One named parameter of a response, wrapping its ReturnResource for deserialization.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.Response
{
    public class ReturnParameter
    {
        public ReturnParameter()
        {
        }

        public string name { get; set; }
        public ReturnResource resource { get; set; }
    }
}
