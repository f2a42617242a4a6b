/*
 * Holds the identity-service response: the URL used to fetch the discovery document, and a flag
 * for refresh-token support.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare;

public record IdentityServiceJson : JsonRecord
{
	public String IdentityServiceUrl { get; init; }

	public Boolean RefreshTokenSupported { get; init; }

	#region DisplayClass

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(IdentityServiceUrl);

	#endregion
}
