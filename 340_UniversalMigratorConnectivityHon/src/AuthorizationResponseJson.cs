/*
 * Holds an authorization response read from JSON through explicit property names. An extension
 * turns it into an ApiClientToken only when its version, token and user id are all usable.
 */
using UniversalMigrator.Connectivity.Honeybook;
using System.Text.Json.Serialization;
using System.Text.Json;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Honeybook
{
	public record AuthorizationResponseJson : System.Text.Json.JsonRecord
	{
		[JsonPropertyName( "authentication_token" )]
		public string Authentication_Token { get; init; }
		[JsonPropertyName( "_id" )]
		public string User_Id { get; init; }
		[JsonPropertyName( "api_version" )]
		public long? ApiVersion { get; init; }
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
			=> base.GetDebuggerDisplayBuilder( Builder ).Data.Add( User_Id );
	}
	public static class AuthorizationResponseJsonExtensions
	{
		public static ApiClientToken? ToApiClientToken( this AuthorizationResponseJson? This )
		{
			ApiClientToken? x = null;
			// A null response or field, an ApiVersion of 0, or a token or user id failing
			// IsNotBlank leaves x null. For example, ApiVersion 2 with both strings set yields a
			// token whose ApiVersion is "2".
			if( This?.ApiVersion is long nv_as && This?.Authentication_Token is string nv_by && This?.User_Id is string nv_do && nv_as is not 0 && nv_by.IsNotBlank() && nv_do.IsNotBlank() )
				x = new ApiClientToken
				{
					ApiVersion = $"{nv_as}",
					AuthorizationToken = nv_by,
					UserId = nv_do,
					Fingerprint = Connectivity.Honeybook.ApiClientTokens.Fingerprint_Default
				};
			return x;
		}
	}
}
