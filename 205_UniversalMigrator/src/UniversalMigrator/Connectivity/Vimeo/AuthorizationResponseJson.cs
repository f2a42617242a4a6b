using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Represents the response of the "authorization/token" endpoint.
/// </summary>
/// <seealso href="https://developer.vimeo.com/api/authentication#getting-the-access-token"/>
[Serializable]
public record AuthorizationResponseJson : DisplayRecord, IEquatable<AuthorizationResponseJson>
{
	/// <summary>
	/// Gets access token created by the authorization code grant. The access token can be used for authenticated requests.
	/// </summary>
	public string? Access_Token { get; init; }

	/// <summary>
	/// Gets access token created by the authorization code grant. The refresh token will work for the authentication
	/// method that requested it. This field is only visible on pre-authenticated applications. It is currently
	/// deprecated and replaced by the use of code to refresh access tokens.
	/// </summary>
	public string? Refresh_Token { get; init; }

	/// <summary>
	/// Gets the type of token, this will always be bearer.
	/// </summary>
	public string? Token_Type { get; init; }

	/// <summary>
	/// Gets the time when the token refresh attempt was made.
	/// </summary>
	public long? Create_At { get; init; }

	/// <summary>
	/// Gets the time when the token will expire. null indicates that the token doesn't expire and the expires_at is set
	/// to 0.
	/// </summary>
	public long? Expires_At { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Token_Type)
		.Data.Add(Access_Token);
}
