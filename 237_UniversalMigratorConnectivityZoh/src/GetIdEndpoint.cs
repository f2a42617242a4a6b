/*
 * Base for single-object endpoints that are addressed by one required identifier.
 */
using System.Collections.Immutable;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Zoho;

public abstract class GetIdEndpoint<TJson> : GetEndpoint<TJson>
{
	public required string Id { get; init; }
}
