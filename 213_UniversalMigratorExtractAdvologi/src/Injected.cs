/*
 * Adds required init-only members to two content agents: a cache, an association source, a
 * table-name resolver and an include switch. An object initializer that omits any of them does not
 * compile. The protected getters limit reading to the agent and its subclasses.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;

namespace UniversalMigrator.Extract.Advologix.Agents;

// The members that the [Inject<T>(name)] attributes on these agents name.

internal partial class ContentDocumentAgent
{
	public required ContentDocumentApiQuery Cache { protected get; init; }
	public required ContentDocumentAssociationLookup_ByContentDocumentId Relationships { protected get; init; }
	public required TableNameResolver TableNames { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
}

internal partial class ContentDocumentLinkAgent
{
	public required ContentDocumentAssociationApiQuery Cache { protected get; init; }
	public required TableNameResolver TableNames { protected get; init; }
	public required Include_UnmappedRelationship Include_UnmappedRelationship { protected get; init; }
}
