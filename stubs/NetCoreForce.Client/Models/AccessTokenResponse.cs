// Stands in for NetCoreForce.Client.Models.AccessTokenResponse (not served here): the token
// endpoint's answer, read by its JSON names.
using System.Text.Json.Serialization;

namespace NetCoreForce.Client.Models;

public class AccessTokenResponse
{
	[JsonPropertyName("access_token")]
	public string? AccessToken { get; set; }

	[JsonPropertyName("instance_url")]
	public string? InstanceUrl { get; set; }

	[JsonPropertyName("id")]
	public string? Id { get; set; }

	[JsonPropertyName("token_type")]
	public string? TokenType { get; set; }

	[JsonPropertyName("issued_at")]
	public string? IssuedAt { get; set; }

	[JsonPropertyName("signature")]
	public string? Signature { get; set; }
}
