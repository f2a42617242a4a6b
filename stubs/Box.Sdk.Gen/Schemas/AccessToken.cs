// Stands in for Box.Sdk.Gen.Schemas.AccessToken (Box.Sdk.Gen, not served): the token answer of
// Box's OAuth 2.0 token endpoint.
using System.Text.Json.Serialization;

namespace Box.Sdk.Gen.Schemas;

public class AccessToken
{
	[JsonPropertyName("access_token")]
	public string? AccessTokenField { get; set; }

	/// <summary>
	/// Seconds the access token lives from its issue.
	/// </summary>
	[JsonPropertyName("expires_in")]
	public long? ExpiresIn { get; set; }

	[JsonPropertyName("token_type")]
	public StringEnum<AccessTokenTokenTypeField>? TokenType { get; set; }

	[JsonPropertyName("refresh_token")]
	public string? RefreshToken { get; set; }
}

public enum AccessTokenTokenTypeField
{
	Bearer,
}
