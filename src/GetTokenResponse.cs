/*
 * Holds the token string read from the JSON field oauth_token.
 */
using Newtonsoft.Json;

public class GetTokenResponse
{
	[JsonProperty("oauth_token")]
	public string OauthToken { get; set; }
}
