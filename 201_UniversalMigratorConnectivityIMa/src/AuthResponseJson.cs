/*
 * Holds an authentication token response: access and refresh tokens, token type, scope, expiry
 * values and an optional error, with a debugger display showing the token type, access token and
 * error.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.IManageWork;

public record AuthResponseJson : DisplayRecord
{
	public string? Access_Token { get; init; }

	public string? Refresh_Token { get; init; }

	public string? Token_Type { get; init; }

	public string? Scope { get; init; }

	public long? Expires_In { get; init; }

	public DateTimeOffset? Expires_At { get; init; }

	/// <summary>
	/// Error is read through a custom JSON converter rather than the default one.
	/// </summary>
	[JsonConverter(typeof(StringToErrorJsonConverter))]
	public ErrorJson? Error { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Token_Type).Data.Add(Access_Token).Data.Add(Error);
	}
}
