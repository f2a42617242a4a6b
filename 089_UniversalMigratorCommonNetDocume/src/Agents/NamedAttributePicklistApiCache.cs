/*
 * Feeds a picklist cache its attribute definition from a named attribute cache and its repository
 * from the resolved cabinet; without a cabinet the repository is null.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public abstract class NamedAttributePicklistApiCache(
	NamedAttributeApiCache Attribute) :
	AttributePicklistApiCache
{
	protected NamedAttributeApiCache Attribute { get; } = Attribute;

	protected override async Task<CabinetAttributeDefinitionJson> GetAttributeDefinitionAsync(ApiClient ApiClient)
	{
		return Attribute.Value;
	}

	protected override async Task<string?> GetRepositoryAsync(ApiClient ApiClient)
	{
		return ResolvedCabinet.Value?.RepositoryId;
	}
}
