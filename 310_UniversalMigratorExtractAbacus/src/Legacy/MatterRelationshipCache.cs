/*
 * Indexes relationships by MatterId. GetId supplies the key for each relationship, and
 * GetValuesAsync streams the values held in the RelationshipCache, which must be set at
 * initialization.
 */
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.Abacus.Legacy;

internal class MatterRelationshipCache : AsyncLookup<string, Relationship>
{
	public required RelationshipCache Relationships { protected get; init; }

	protected override string GetId(Relationship Input) => Input.MatterId;

	protected override IAsyncEnumerable<Relationship> GetValuesAsync() => Relationships.Values.ToAsyncEnumerable();
}
