/*
 * Holds a registered Dropbox app's shard, name, key, secret and redirect URI. All are required
 * when the record is created and mapped to JSON names for storage. ApiClient takes its shard from
 * here and passes the app to AuthorizationEndpoint for code exchange and token refresh.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DropBox;

///<remarks>Called a client app on their website</remarks>
public record Application : DisplayRecord
{
	[JsonInclude]
	[JsonPropertyName("shard")]
	public required Shard Shard { get; init; }

	[JsonInclude]
	[JsonPropertyName("name")]
	public required string Name { get; init; }

	///<remarks>Called AppKey on the 'Bigtent' website</remarks>
	[JsonInclude]
	[JsonPropertyName("key")]
	public required string Key { get; init; }

	[JsonInclude]
	[JsonPropertyName("secret")]
	public required string Secret { get; init; }

	[JsonInclude]
	[JsonPropertyName("redirect_uri")]
	public required string RedirectUri { get; init; }

	/// <summary>
	/// The secret is left out of the debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Shard.ApiHost).Id.Add(Key).Data.Add(Name).Postfix.Add(RedirectUri);
}
