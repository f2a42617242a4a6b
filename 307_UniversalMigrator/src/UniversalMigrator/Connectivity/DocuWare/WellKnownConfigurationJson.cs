/*
 * Holds the OpenID discovery fields. AuthenticationEndpoint checks the authorization endpoint to
 * accept a shard and posts grants to the token endpoint. Absent arrays stay null.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare;

public record WellKnownConfigurationJson : JsonRecord
{
	public String Authorization_Endpoint { get; init; }

	public String Token_Endpoint { get; init; }

	public String UserInfo_Endpoint { get; init; }

	public ImmutableArray<String>? Scopes_Supported { get; init; }

	public ImmutableArray<String>? Prompt_Values_Supported { get; init; }

	public ImmutableArray<String>? Grant_Types_Supported { get; init; }
}
