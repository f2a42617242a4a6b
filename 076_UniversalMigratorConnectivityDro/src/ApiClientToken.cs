/*
 * Holds the fields of an OAuth token response, mapped to snake_case JSON names so a response can
 * be deserialized and the record stored and loaded again. The refresh service reads Expires_At to
 * decide when a refresh is due, and AuthorizationEndpoint uses the record when it requests new
 * tokens.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DropBox;

//https://www.dropbox.com/developers/reference/oauth-guide

public record ApiClientToken : JsonRecord
{
	[JsonInclude]
	[JsonPropertyName("access_token")]
	public string Access_Token { get; init; }


	[JsonInclude]
	[JsonPropertyName("refresh_token")]
	public string Refresh_Token { get; init; }


	[JsonInclude]
	[JsonPropertyName("token_type")]
	public string Token_Type { get; init; }

	/// <summary>
	/// in seconds
	/// </summary>
	[JsonInclude]
	[JsonPropertyName("expires_in")]
	public long? Expires_In { get; init; }

	/// <summary>
	/// determined in code, not sent by the API service
	/// </summary>
	[JsonInclude]
	[JsonPropertyName("expires_at")]
	public DateTimeOffset? Expires_At { get; init; }


	[JsonInclude]
	[JsonPropertyName("scope")]
	public string? Scope { get; init; }

	[JsonInclude]
	[JsonPropertyName("uid")]
	public string? Uid { get; init; }

	[JsonInclude]
	[JsonPropertyName("account_id")]
	public string? Account_Id { get; init; }

	/// <summary>
	/// Shows only the token type and account id, leaving the access and refresh tokens out of the
	/// debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Token_Type).Data.Add(Account_Id);
}
