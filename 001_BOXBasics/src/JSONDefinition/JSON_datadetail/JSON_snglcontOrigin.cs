/*
 * Links an origin short code and name to another origin of the same type. This forms a chain that
 * ends at the first instance whose nested origin is null, and code that walks it must stop there.
 */
namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    public class JSON_snglcontOrigin
    {
        private string snglcontOrigin_originShort;
        private string snglcontOrigin_originName;
        private JSON_snglcontOrigin snglcontOrigin_Origin;

        public string scontOrigin_originShort { get => snglcontOrigin_originShort; set => snglcontOrigin_originShort = value; }
        public string scontOrigin_originName { get => snglcontOrigin_originName; set => snglcontOrigin_originName = value; }
        public JSON_snglcontOrigin scontOrigin_Origin { get => snglcontOrigin_Origin; set => snglcontOrigin_Origin = value; }

        public JSON_snglcontOrigin()
        {
        }
    }
}
