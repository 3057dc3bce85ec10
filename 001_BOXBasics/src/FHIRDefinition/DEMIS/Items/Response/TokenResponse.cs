/*
 * Holds a token endpoint reply. Every field, including the lifetimes, is a string, so the caller
 * must parse numeric values such as expires_in.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.Response
{
    public class TokenResponse
    {
        public TokenResponse()
        {
        }

        public string access_token { get; set; }
        public string expires_in { get; set; }
        public string refresh_expires_in { get; set; }
        public string refresh_token { get; set; }
        public string token_type { get; set; }
        public string not_before_policy { get; set; }
        public string session_state { get; set; }
        public string scope { get; set; }
    }
}
