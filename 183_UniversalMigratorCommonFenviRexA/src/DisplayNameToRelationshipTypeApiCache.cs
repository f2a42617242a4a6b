/*
 * Indexes the relationship types enumerated from Cache by their DisplayName, so a type can be
 * found from its display label.
 */
namespace UniversalMigrator.Common.FenviRex.Agents
{
	public class DisplayNameToRelationshipTypeApiCache : AsyncLookup<string, RelationshipTypeJson>
	{
		public required RelationshipTypeApiCache Cache { protected get; init; }

		protected override IAsyncEnumerable<RelationshipTypeJson> GetValuesAsync() => Cache;

		protected override string GetId(RelationshipTypeJson Input) => Input.DisplayName;
		/// <summary>
		/// Display names differing only in case, such as "Opposing Party" and "opposing party",
		/// match the same key.
		/// </summary>
		protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
	}
}
